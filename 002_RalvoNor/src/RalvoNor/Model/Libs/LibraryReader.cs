using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Cpl_Net;
using NetBase.Model.General;
using NetBase.Model.Libs;

namespace RalvoNor.Model.Libs
{
    /// <summary>
    /// Reads and writes an object library file (written: held nowhere in the tree; CurrentDwgLibReader
    /// and LibraryFactory name it). The file's folders are loaded into the configuration
    /// (*OBJ_LIB*/&lt;TYPE&gt;/LIB, its name under LBR) and walked there through LibTreeExt.
    /// </summary>
    public class LibraryReader : ILibraryReader
    {
        /// <summary>
        /// Null until the first ReadLibrary builds it; members that use it without a null check
        /// need that call first.
        /// </summary>
        private LibContainer<LibTreeExt, string, string> _LibContainer;

        public LibraryReader(Bitmask<LibraryType> typeFilter, FileInfo file)
        {
            TypeFilter = typeFilter;
            File = file;
        }

        public Bitmask<LibraryType> TypeFilter { get; }

        /// <summary>
        /// The extension is compared ignoring case, so ".DWG" also counts as a drawing; every other
        /// extension counts as an object library file.
        /// </summary>
        public LibSourceType SourceType =>
            string.Equals(File.Extension, ".dwg", StringComparison.OrdinalIgnoreCase) ? LibSourceType.DWG : LibSourceType.OLBX;

        /// <summary>
        /// Changes only when SaveAs has written successfully, so a failed Save As keeps the old
        /// file.
        /// </summary>
        public FileInfo File { get; private set; }

        /// <summary>
        /// A file not yet on disk is not read-only, so a new library can be saved.
        /// </summary>
        public bool IsReadOnly => File.Exists && File.IsReadOnly;

        /// <summary>
        /// The filter's flags as the type names used as keys under *OBJ_LIB*.
        /// </summary>
        private IEnumerable<string> Types => TypeFilter.GetFlags().Select(t => LibraryHelper.ToStringType(t));

        /// <summary>The file's data under *OBJ_LIB*/&lt;TYPE&gt; for each type of the filter.</summary>
        private void LoadFile()
        {
            // A file not on disk loads as empty data, so a new library starts with no folders and
            // objects.
            var data = File.Exists ? Main.d_bread(null, File.FullName) : new DataItem();
            foreach (var type in Types)
            {
                // Each type of the filter gets the file's whole LIB tree; a file without one gets
                // an empty tree.
                Main.cfgSet(new[] { "*OBJ_LIB*", type, "LIB" }, data.get("LIB") ?? new DataItem());
                Main.cfgSet(new[] { "*OBJ_LIB*", type, "LBR" }, File.FullName);
            }
        }

        public void ReadLibrary(Library lib)
        {
            if (_LibContainer == null)
            {
                // Runs once per reader: later calls skip loading and building and only fill the
                // given library from the container.
                LoadFile();
                _LibContainer = new LibContainer<LibTreeExt, string, string>(TypeFilter, false);
                foreach (var tree in _LibContainer.LibTrees.Values) tree.Init(File);
            }
            _LibContainer.AddToLibrary(lib);
        }

        /// <summary>Makes this file the active library of its types again (another may have been loaded since).</summary>
        internal void SetActive(bool forceOverride)
        {
            // Before ReadLibrary there are no trees, so this does nothing.
            if (_LibContainer == null) return;
            foreach (var tree in _LibContainer.LibTrees.Values) tree.SetActive(forceOverride);
        }

        /// <summary>
        /// Empty or null when the definition has no entry in this file's trees; callers check for
        /// that.
        /// </summary>
        internal string GetSourceId(LibObjectDefinition definition) => _LibContainer.GetLeafSourceId(definition.Id);

        public LibObjectDefinition GetObjectDefinition(Guid id) => _LibContainer.GetObjectDefinition(id);

        public LibObjectDefinition Import(Library targetLibrary, Library sourceLibrary, LibObjectDefinition definition, IntPtr enableOverwrite)
        {
            // A source that gives no data for the definition imports nothing, and the result is
            // null.
            var data = sourceLibrary.GetDefinitionData(definition);
            if (data == null) return null;
            var tree = Tree(definition);
            SetActive(false);
            var path = FolderPath(definition.Parent);
            // For example, parent folder "Profiles\" and name "A" give "Profiles\A"; a definition
            // in no folder, or at the root, gives just "A".
            tree.ImportDefinition(string.IsNullOrEmpty(path) ? definition.Name : path + "\\" + definition.Name, data);
            // The tree is refreshed and the target refilled so the import is listed; it is then
            // found by the source's path, which is null if it is not there.
            _LibContainer.RefreshTree();
            _LibContainer.AddToLibrary(targetLibrary);
            return targetLibrary.FindDefinition(definition.Path);
        }

        public void Import(Library targetLibrary, Dictionary<Library, List<LibObjectDefinition>> sortedItems, IntPtr enableOverwrite)
        {
            // Each definition is imported on its own, library by library; the single results are
            // dropped.
            foreach (var item in sortedItems)
                foreach (var d in item.Value) Import(targetLibrary, item.Key, d, enableOverwrite);
        }

        public DataItem GetDefinitionData(LibObjectDefinition definition)
        {
            var sourceId = GetSourceId(definition);
            // A definition with no entry in this file has no data here.
            if (string.IsNullOrEmpty(sourceId)) return null;
            SetActive(false);
            return Main.cfgGet(LibTreeExt.GetPath(sourceId, true, true));
        }

        public bool Save() => SaveAs(File);

        public bool SaveAs(FileInfo file)
        {
            SetActive(false);
            // The header is taken from the target file, so Save As names the data after the new
            // file.
            var header = CreateLibDataHeader(file);
            // All types' LIB trees are merged under the one LIB key, in the filter's order.
            foreach (var type in Types)
                MergeData(header, Main.cfgGet(new[] { "*OBJ_LIB*", type, "LIB" }));
            if (!Main.d_bwrite(null, file.FullName, header)) return false;
            File = file;
            return true;
        }

        /// <summary>A library file's head: its name and times.</summary>
        internal static DataItem CreateLibDataHeader(FileInfo file)
        {
            // One time for both entries, so a file not yet on disk gets equal create and change
            // times.
            var now = DateTime.UtcNow;
            var header = new DataItem();
            header.set(new[] { "", "NAME" }, Path.GetFileNameWithoutExtension(file.Name));
            header.set(new[] { "", "CREATE" }, file.Exists ? file.CreationTimeUtc : now);
            header.set(new[] { "", "CHANGE" }, now);
            return header;
        }

        /// <summary>Adds the folders and objects of `data` (a type's LIB tree) under the file's LIB.</summary>
        internal static void MergeData(DataItem header, DataItem data)
        {
            // Null data, or data whose keys cannot be listed, adds nothing.
            if (data == null) return;
            object[] keys = null;
            if (!data.getKeyList(ref keys)) return;
            foreach (var key in keys)
                if (!(key is string s && s.Length == 0)) header.set(new[] { "LIB", key }, data.get(key));
        }

        /// <summary>The data of a new folder: its times and description.</summary>
        internal static DataItem CreateFolderData(DateTime created, DateTime changed, string label)
        {
            var data = new DataItem();
            data.set("TYPE", "FOLDER");
            data.set("CREATE", created);
            data.set("CHANGE", changed);
            data.set("LABEL", label);
            return data;
        }

        private LibTreeExt Tree(LibObjectDefinition definition)
            => _LibContainer.LibTrees[LibraryHelper.ToLibraryType(definition.ObjectType)];

        /// <summary>
        /// A trailing backslash is dropped; a null folder or path gives "", the root.
        /// </summary>
        private static string FolderPath(LibraryFolder folder) => folder?.Path?.TrimEnd('\\') ?? "";

        public void PurgeAll(Library library) => Purge(library);

        /// <summary>Removes the definitions that no other one refers to.</summary>
        public void Purge(Library library)
        {
            // The list is taken before deleting so the collection is not walked while it changes;
            // only unreferenced definitions are deleted, so Delete does not throw here.
            foreach (var d in library.CollectDefinitions().Where(d => !d.IsReferenced).ToList()) Delete(d);
            library.Clear();
            _LibContainer.RefreshTree();
            _LibContainer.AddToLibrary(library);
        }

        public bool Delete(LibObjectDefinition definition)
        {
            // A referenced definition throws; false means only that it has no entry in this file.
            if (definition.IsReferenced)
                throw new InvalidOperationException("Definition is used and cannot be removed");
            if (string.IsNullOrEmpty(GetSourceId(definition))) return false;
            _LibContainer.Remove(definition);
            return true;
        }

        public bool Delete(LibraryFolder folder)
        {
            // One referenced definition anywhere in the folder throws before anything is removed.
            if (folder.CollectDefinitions().Any(x => x.IsReferenced))
                throw new InvalidOperationException("A definition in this folder is used and cannot be removed");
            _LibContainer.Remove(folder);
            return true;
        }

        public void Rename(LibObjectDefinition definition, string newName) => _LibContainer.Rename(definition, newName);

        public void Rename(LibraryFolder folder, string freeName) => _LibContainer.Rename(folder, freeName);

        public void Move(LibObjectDefinition what, LibraryFolder target, string newName)
        {
            // A null new name keeps the old name; the old id is looked up again below, and the
            // container then maps it to the id the tree returns.
            var newId = Tree(what).MoveLeaf(GetSourceId(what), FolderPath(target), newName ?? what.Name);
            _LibContainer.UpdateLeafId(GetSourceId(what), newId);
        }

        public void Move(LibraryFolder folder, LibraryFolder target, string newName)
        {
            var oldPath = _LibContainer.GetNodeSourceId(folder.Id);
            // Each type's tree moves its node at the same path, and the container's id is updated
            // after each move.
            foreach (var tree in _LibContainer.LibTrees.Values)
            {
                var newPath = tree.MoveNode(oldPath, FolderPath(target), newName ?? folder.Name);
                _LibContainer.UpdateNodeId(oldPath, newPath);
            }
        }

        public LibraryFolder CreateFolder(LibraryFolder target, string name)
        {
            // Joined as in Import: the bare name at the root, otherwise "folder\name".
            var path = string.IsNullOrEmpty(FolderPath(target)) ? name : FolderPath(target) + "\\" + name;
            var now = DateTime.UtcNow;
            // The folder is made in every type's tree, with equal create and change times and an
            // empty label.
            foreach (var tree in _LibContainer.LibTrees.Values) tree.CreateFolder(path, CreateFolderData(now, now, string.Empty));
            _LibContainer.RefreshTree();
            return _LibContainer.AddFolder(target, path);
        }

        public LibObjectDefinition Copy(LibObjectDefinition definition, LibraryFolder target, string newName)
        {
            var tree = Tree(definition);
            // A blank or whitespace-only new name keeps the definition's name.
            var newId = tree.Copy(GetSourceId(definition), FolderPath(target), string.IsNullOrWhiteSpace(newName) ? definition.Name : newName);
            _LibContainer.RefreshTree();
            _LibContainer.AddNode(target, tree, FolderPath(target));
            // The copy is found as the first item in the target with that name; null if none
            // matches.
            return target.Items.FirstOrDefault(i => i.Name == (string.IsNullOrWhiteSpace(newName) ? definition.Name : newName));
        }

        public LibraryFolder Copy(LibraryFolder folder, LibraryFolder target, string newName, ISet<LibraryObjectType> objectFilter)
        {
            var name = string.IsNullOrWhiteSpace(newName) ? folder.Name : newName;
            string newPath = null;
            foreach (var tree in _LibContainer.LibTrees.Values)
                newPath = tree.CopyNode(_LibContainer.GetNodeSourceId(folder.Id), FolderPath(target), name);
            _LibContainer.RefreshTree();
            // The path is rebuilt from the target and name as CreateFolder does, and the new
            // folder is found by it.
            var path = string.IsNullOrEmpty(FolderPath(target)) ? name : FolderPath(target) + "\\" + name;
            return _LibContainer.AddFolder(target, path);
        }

        public void UpdateDescription(LibObjectDefinition definition, string newDescription)
            => Tree(definition).UpdateLeafDescription(GetSourceId(definition), newDescription);

        public void UpdateDescription(LibraryFolder folder, string newDescription)
        {
            // The folder's node gets the description in every type's tree.
            foreach (var tree in _LibContainer.LibTrees.Values)
                tree.UpdateNodeDescription(_LibContainer.GetNodeSourceId(folder.Id), newDescription);
        }

        public bool ContainsHiddenItems(LibraryFolder folder) => false;
    }
}
