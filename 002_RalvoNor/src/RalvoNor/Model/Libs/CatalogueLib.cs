/*
 * Exposes the catalogue as a read-only library source. AteTreeExt adapts an AteTree to
 * ITree<string, string>, reading its cross-reference and reference maps from the "*ATE_XREF*"
 * config item and turning leaf and node paths from Main.atePath into LibMetaData. CatalogueReader
 * wraps a LibContainer of AteTreeExt trees, limited by its TypeFilter and created on the first
 * ReadLibrary call. Definition data is found by mapping a definition Guid back to its string
 * source id, expanding that id to a path and reading the config item at that path. Every modifying
 * member of ILibraryReader throws InvalidOperationException, and ContainsHiddenItems always
 * answers false.
 */
using NetBase.Model.General;
using NetBase.Model.Libs;
using Cpl_Net;
using System;
using System.Collections.Generic;
using System.IO;
using static NetBase.Model.Libs.LibraryHelper;
using static NetBase.Model.General.DataHelper;

namespace RalvoNor.Model.Libs
{
    /// <summary>
    /// String-keyed tree over the catalogue: node and leaf ids are the strings AteTree uses, and
    /// the two reference maps are held next to the tree.
    /// </summary>
    internal class AteTreeExt : ITree<string, string>
    {
        /// <summary>
        /// Refresh swaps in a new instance and re-runs Init with the stored library type, so the
        /// tree and both maps are rebuilt together.
        /// </summary>
        private AteTree Tree { get; set; } = new AteTree();
        /// <summary>
        /// Stored so that Refresh can re-run Init with the same library type.
        /// </summary>
        private string _LibType;
        /// <summary>
        /// Both maps are built in Init from one config item and are handed out read-only by
        /// GetXRefMap and GetRefMap. They stay null until Init has run.
        /// </summary>
        private Dictionary<string, HashSet<string>> _XRefData, _RefData;

        /// <summary>
        /// Initialises the tree first, then reads "*ATE_XREF*" once and builds both maps from that
        /// one DataItem, so the two maps come from the same snapshot.
        /// </summary>
        public void Init(string libType)
        {
            Tree.Init(libType);
            _LibType = libType;
            DataItem refMaps = Main.cfgGet("*ATE_XREF*");
            _XRefData = LObjTreeExt.CreateXRefMap<string>(refMaps);
            _RefData = LObjTreeExt.CreateRefMap<string>(refMaps);
        }

        public string[] Leaves(string node) => Tree.Leaves(node);

        public string[] Nodes() => Tree.Nodes();

        public string[] Nodes(string node) => Tree.Nodes(node);

        public IReadOnlyDictionary<string, HashSet<string>> GetXRefMap() => _XRefData;

        public IReadOnlyDictionary<string, HashSet<string>> GetRefMap() => _RefData;

        public string NodeText(string node) => Tree.ItemText(node);

        /// <summary>
        /// Resolves the leaf's full path with atePath (flag true) and passes the segments to
        /// LibTreeExt.GetMetaData. Unlike GetNodeMetaData, the name stays as GetMetaData set it.
        /// </summary>
        public LibMetaData GetLeafMetaData(string leaf)
        {
            string[] pathLifs = GetLeafPath(leaf);
            return LibTreeExt.GetMetaData(pathLifs);
        }

        /// <summary>
        /// Does the same path lookup with the flag false. A non-empty path replaces the metadata
        /// name with Main.strLibName of the last segment, so a three-segment path names the node
        /// after its third segment. An empty path keeps the name GetMetaData produced.
        /// </summary>
        public LibMetaData GetNodeMetaData(string node)
        {
            string[] pathNodes = GetNodePath(node);
            LibMetaData libData = LibTreeExt.GetMetaData(pathNodes);
            if (pathNodes.Length != 0)
                libData.Name = Main.strLibName(pathNodes[pathNodes.Length - 1]);
            return libData;
        }

        /// <summary>
        /// atePath fills the array passed by ref. If it writes nothing, the caller gets an empty
        /// array, not null.
        /// </summary>
        private string[] GetLeafPath(string leaf)
        {
            string[] path = new string[0];
            Main.atePath(leaf, ref path, true);
            return path;
        }

        private string[] GetNodePath(string node)
        {
            string[] path = new string[0];
            Main.atePath(node, ref path, false);
            return path;
        }

        /// <summary>
        /// Drops the old tree and initialises again, which also re-reads both reference maps from
        /// config.
        /// </summary>
        public void Refresh()
        {
            Tree = new AteTree();
            Init(_LibType);
        }

        public void RemoveLeaf(string sourceId)
        {
            throw new NotImplementedException();
        }

        public void RemoveNode(string sourceId)
        {
            throw new NotImplementedException();
        }

        public string RenameLeaf(string oldLeafId, string newName)
        {
            throw new NotImplementedException();
        }

        public string RenameNode(string oldNodeId, string newName)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Reads catalogue libraries
    /// </summary>
    public class CatalogueReader : ILibraryReader
    {
        /// <summary>
        /// Set once in Init and never cleared, so the container is built only on the first
        /// ReadLibrary call.
        /// </summary>
        public bool IsInitialized { get; private set; } = false;

        /// <summary>
        /// Created in Init with the type filter and false as its second argument;
        /// CurrentDwgLibReader passes true there.
        /// </summary>
        private LibContainer<AteTreeExt, string, string> _LibContainer;

        public CatalogueReader(Bitmask<LibraryType> typeFilter)
        {
            TypeFilter = typeFilter;
        }

        public Bitmask<LibraryType> TypeFilter { get; }

        public LibSourceType SourceType => LibSourceType.Catalogue;

        /// <summary>
        /// No file lies behind the catalogue, so reading this property throws rather than returning
        /// null.
        /// </summary>
        public FileInfo File => throw new InvalidOperationException("Catalogue doesn't have a file reference");

        public bool IsReadOnly => true;

        private void Init()
        {
            if (IsInitialized) return;
            _LibContainer = new LibContainer<AteTreeExt, string, string>(TypeFilter, false);
            IsInitialized = true;
        }

        /// <summary>
        /// Builds the container on first use, then fills lib from it. Later calls reuse the same
        /// container.
        /// </summary>
        public void ReadLibrary(Library lib)
        {
            if (!IsInitialized) Init();
            if (!IsInitialized) throw new Exception("Reader not initialized");
            _LibContainer.AddToLibrary(lib);
        }

        /// <summary>
        /// Needs ReadLibrary to have run first, because _LibContainer is only created there.
        /// </summary>
        public LibObjectDefinition GetObjectDefinition(Guid id)
        {
            return _LibContainer.GetObjectDefinition(id);
        }

        private static FileInfo GetCatalogueFile(LibraryType typeFilter)
        {
            string libPathname = string.Empty;
            Main.cfgGet("*APPL*", ref libPathname);
            string path = Main.regRead(libPathname, "DataGroup");
            path = Environment.ExpandEnvironmentVariables(path);
            string file;
            switch (typeFilter)
            {
                case LibraryType.Surface:
                    file = System.IO.Path.Combine(path, "ath_surface.olbx");
                    break;
                case LibraryType.Template:
                default:
                    file = System.IO.Path.Combine(path, "ath_template.olbx");
                    break;
            }

            return new FileInfo(file);
        }

        /// <summary>
        /// Import, and every other change operation below, throws, in line with IsReadOnly
        /// returning true.
        /// </summary>
        public LibObjectDefinition Import(Library library, Library sourceLibrary, LibObjectDefinition definition, IntPtr enableOverwrite)
        {
            throw new InvalidOperationException("Catalogue is readonly");
        }

        public void Import(Library library, Dictionary<Library, List<LibObjectDefinition>> sortedItems, IntPtr enableOverwrite)
        {
            throw new InvalidOperationException("Catalogue is readonly");
        }

        /// <summary>
        /// Maps the definition Guid to its catalogue source id and expands it to a leaf path with
        /// atePath (flag true, as for leaves in AteTreeExt). Returns the config item stored at that
        /// path.
        /// </summary>
        public DataItem GetDefinitionData(LibObjectDefinition definition)
        {
            string sourceId = _LibContainer.GetLeafSourceId(definition.Id);
            string[] path = new string[0];
            Main.atePath(sourceId, ref path, true);
            return Main.cfgGet(path);
        }

        /// <summary>
        /// CurrentDwgLibReader uses this to get the string id it passes to Main.lib_obj_import.
        /// </summary>
        internal string GetSourceId(LibObjectDefinition definition)
        {
            return _LibContainer.GetLeafSourceId(definition.Id);
        }

        public bool Save()
        {
            throw new InvalidOperationException("Catalogue is readonly");
        }

        public bool SaveAs(FileInfo file)
        {
            throw new InvalidOperationException("Catalogue is readonly");
        }

        public void PurgeAll(Library library)
        {
            throw new InvalidOperationException("Catalogue is readonly");
        }

        public void Purge(Library library)
        {
            throw new InvalidOperationException("Catalogue is readonly");
        }

        public bool Delete(LibObjectDefinition definition)
        {
            throw new InvalidOperationException("Catalogue is readonly");
        }

        public bool Delete(LibraryFolder folder)
        {
            throw new InvalidOperationException("Catalogue is readonly");
        }

        public void Rename(LibObjectDefinition definition, string newName)
        {
            throw new InvalidOperationException("Catalogue is readonly");
        }

        public void Rename(LibraryFolder folder, string freeName)
        {
            throw new InvalidOperationException("Catalogue is readonly");
        }

        public void Move(LibObjectDefinition what, LibraryFolder target, string newName)
        {
            throw new InvalidOperationException("Catalogue is readonly");
        }

        public void Move(LibraryFolder folder, LibraryFolder target, string newName)
        {
            throw new InvalidOperationException("Catalogue is readonly");
        }

        public LibraryFolder CreateFolder(LibraryFolder target, string name)
        {
            throw new InvalidOperationException("Catalogue is readonly");
        }

        public LibObjectDefinition Copy(LibObjectDefinition definition, LibraryFolder target, string newName)
        {
            throw new InvalidOperationException("Catalogue is readonly");
        }

        public LibraryFolder Copy(LibraryFolder folder, LibraryFolder target, string newName, ISet<LibraryObjectType> objectFilter)
        {
            throw new InvalidOperationException("Catalogue is readonly");
        }

        public void UpdateDescription(LibObjectDefinition definition, string newDescription)
        {
            throw new InvalidOperationException("Catalogue is readonly");
        }

        public void UpdateDescription(LibraryFolder folder, string newDescription)
        {
            throw new InvalidOperationException("Catalogue is readonly");
        }

        /// <summary>
        /// Catalogue folders are reported as having no hidden items, so this check never blocks an
        /// operation that relies on it.
        /// </summary>
        public bool ContainsHiddenItems(LibraryFolder folder)
        {
            return false;
        }
    }
}
