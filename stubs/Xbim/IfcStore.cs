// Stand-in for xBIM's Xbim.Ifc.IfcStore: opens an IFC file (STEP text), keeps its entities in memory
// and gives its header, its instances and the type metadata.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Xbim.Common;
using Xbim.Common.Metadata;
using Xbim.Common.Step21;
using Xbim.Ifc4;
using Xbim.Ifc4.Interfaces;
using Xbim.IO.Step21;

namespace Xbim.Common.Step21
{
    public class StepFileName
    {
        public string AuthorizationName { get; internal set; }
    }

    public class StepFileHeader
    {
        public StepFileName FileName { get; } = new StepFileName();
    }
}

namespace Xbim.Ifc
{
    public class XbimEditorCredentials
    {
    }

    /// <summary>The entities of an opened file, by label and by type.</summary>
    public class EntityCollection : IEnumerable<IPersistEntity>
    {
        private readonly List<IPersistEntity> entities;

        internal EntityCollection(List<IPersistEntity> entities) { this.entities = entities; }

        public IEnumerable<T> OfType<T>() => entities.OfType<T>();

        public IEnumerator<IPersistEntity> GetEnumerator() => entities.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class IfcStore : IDisposable
    {
        private readonly Dictionary<int, IfcEntity> byLabel = new Dictionary<int, IfcEntity>();
        private ILookup<int, IIfcStyledItem> styledItems;

        private IfcStore() { }

        public StepFileHeader Header { get; } = new StepFileHeader();

        public EntityCollection Instances { get; private set; }

        public ExpressMetaData Metadata => IfcSchema.Metadata;

        /// <summary>Reads the file; progress is reported in percent of the text read.</summary>
        public static IfcStore Open(string path, XbimEditorCredentials editorDetails = null, double? ifcDatabaseSizeThreshHold = null,
            ReportProgressDelegate progDelegate = null)
        {
            // Only the path and the progress callback are used: editor details and the size
            // threshold are ignored, whereas xBIM uses the threshold to choose between an
            // in-memory and a database-backed model; progress is passed on with a null user state.
            StepFile file = StepFileReader.Read(path, progDelegate == null ? null : new Action<int>(p => progDelegate(p, null)));
            var store = new IfcStore();
            foreach (var record in file.Header)
            {
                if (record.TypeName == "FILE_NAME" && record.Args.Count > 6)
                    store.Header.FileName.AuthorizationName = record.Args[6] as string;
            }

            var entities = new List<IPersistEntity>();
            foreach (var record in file.Data)
            {
                var entity = IfcSchema.Create(record, store);
                if (entity == null)
                    continue;
                store.byLabel[record.Label] = entity;
                entities.Add(entity);
            }
            store.Instances = new EntityCollection(entities);
            return store;
        }

        internal IfcEntity Resolve(object value) =>
            value is StepRef r && byLabel.TryGetValue(r.Label, out var entity) ? entity : null;

        internal IEnumerable<IIfcStyledItem> StyledItemsOf(int label)
        {
            styledItems ??= Instances.OfType<IfcStyledItem>().ToLookup(s => s.ItemLabel, s => (IIfcStyledItem)s);
            return styledItems[label];
        }

        public void Dispose()
        {
            byLabel.Clear();
        }
    }
}
