/*
 * Exposes the library objects of the current drawing as a writable library source, keyed by Ename
 * through a LibContainer of LObjTreeExt trees. Import brings in definitions from a LibraryReader
 * or the catalogue through Main.lib_obj_import. It then rebuilds the tree and refills the target
 * library so the new objects appear as definitions; the current drawing itself is refused as a
 * source. Moves, copies, folder creation and deletes act on the drawing's dictionaries through
 * Main helpers and the container. SaveAs clears the "*OBJ_LIB*" and "*LIB_TREE*" config items,
 * exports every leaf into a new file and then restores both items. Purging drops the container so
 * that ReadLibrary rebuilds it.
 */
using NetBase.Model.Libs;
using Cpl_Net;
using NetBase.Model.General;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using static NetBase.Model.Libs.LibraryHelper;
using static NetBase.Model.General.DataHelper;

namespace RalvoNor.Model.Libs
{
    /// <summary>
    /// Reads Current Dwg libraries
    /// </summary>
    public class CurrentDwgLibReader : ILibraryReader
    {
        /// <summary>
        /// Being initialised means only that the container exists. Setting _LibContainer to null,
        /// as both Purge methods do, makes the next ReadLibrary rebuild it.
        /// </summary>
        private bool IsInitialized => _LibContainer != null;

        private LibContainer<LObjTreeExt, Ename, Ename> _LibContainer;
        /// <summary>
        /// Holds the ContainsHiddenItems answer for each folder Guid. Entries are never removed, so
        /// each folder's answer is worked out once for the life of the reader.
        /// </summary>
        private readonly Dictionary<Guid, bool> _HiddenItemsCache = new Dictionary<Guid, bool>();

        public CurrentDwgLibReader(Bitmask<LibraryType> typeFilter)
        {
            TypeFilter = typeFilter;
        }

        public Bitmask<LibraryType> TypeFilter { get; }

        public LibSourceType SourceType => LibSourceType.CurrentDwg;

        public FileInfo File => throw new InvalidOperationException("CurrentDwg doesn't have a file reference");

        public bool IsReadOnly => false;

        internal void Init()
        {
            if (IsInitialized) return;
            // Passes true as the second argument, where the catalogue reader passes false.
            _LibContainer = new LibContainer<LObjTreeExt, Ename, Ename>(TypeFilter, true);
        }

        public void ReadLibrary(Library lib)
        {
            if (!IsInitialized) Init();
            if (!IsInitialized) throw new Exception("Reader not initialized");
            _LibContainer.AddToLibrary(lib);
        }

        /// <summary>
        /// These members map both ways between definition Guids and drawing Enames. All of them
        /// need the container that ReadLibrary builds.
        /// </summary>
        public LibObjectDefinition GetObjectDefinition(Guid id) => _LibContainer.GetObjectDefinition(id);
        public LibObjectDefinition GetObjectDefinition(Ename sourceId) => _LibContainer.GetObjectDefinition(sourceId);
        public Ename GetSourceId(Guid definitionId) => _LibContainer.GetLeafSourceId(definitionId);
        public Ename GetSourceId(LibObjectDefinition definition) => _LibContainer.GetLeafSourceId(definition.Id);

        /// <summary>
        /// Import the specified definition into the <paramref name="targetLibrary"/>
        /// The target library must be already loaded in before atempting to import and the definitions trees must match. 
        /// </summary>
        /// <param name="targetLibrary"></param>
        /// <param name="sourceLibrary"></param>
        /// <param name="definition"></param>
        /// <param name="enableOverwrite"></param>
        /// <returns></returns>
        public LibObjectDefinition Import(Library targetLibrary, Library sourceLibrary, LibObjectDefinition definition, IntPtr enableOverwrite)
        {
            // The source id is read before importing. For a LibraryReader source, this also calls
            // SetActive(false) on that reader.
            if (!IsInitialized) throw new InvalidOperationException("Library not initialized");
            string id = GetSourceId(sourceLibrary, definition);
            DataItem newDefitions = new DataItem();
            try
            {
                SetOwrite(OWrite.allLib);
                Import(sourceLibrary, definition, newDefitions, enableOverwrite);
            }
            finally
            {
                SetOwrite(OWrite.allLib);
            }
            // The tree is rebuilt and the target library refilled before the lookup below, so the
            // newly imported object already exists as a definition.
            _LibContainer.RefreshTree();
            _LibContainer.AddToLibrary(targetLibrary);
            // The "ATE@" prefix is swapped for "LIB@" because that is the key read back from
            // newDefitions; for example, "ATE@x" becomes "LIB@x". If no Ename is stored under that
            // key, the method returns null.
            id = id.Replace("ATE@", "LIB@");
            Ename newDefinitionId = null;
            newDefitions.get(id, ref newDefinitionId);
            if (Ename.isNullOrEmpty(newDefinitionId)) return null;
            return _LibContainer.GetObjectDefinition(newDefinitionId);
        }

        private void Import(Library sourceLibrary, LibObjectDefinition definition, DataItem newDefinitions, IntPtr enableOverwrite)
        {
            // Definitions of unknown type are skipped without error, and newDefinitions is left
            // unchanged.
            if (definition.ObjectType == LibraryObjectType.Unknown)
                return;
            string id = GetSourceId(sourceLibrary, definition);
            // The object type is turned into its library string form, which lib_obj_import takes
            // together with the source id.
            string objType = LibraryHelper.ToLibraryStringType(definition.ObjectType);
            Main.lib_obj_import(objType, id, newDefinitions, enableOverwrite);
        }


        /// <summary>
        /// Import the specified definition into the <paramref name="targetLibrary"/>
        /// The target library must be already loaded in before atempting to import and the definitions trees must match. 
        /// The definitions in the map must be sorted by library.
        /// </summary>
        /// <param name="targetLibrary"></param>
        /// <param name="sortedItems"></param>
        /// <param name="enableOverwrite"></param>
        public void Import(Library targetLibrary, Dictionary<Library, List<LibObjectDefinition>> sortedItems, IntPtr enableOverwrite)
        {
            // Each source library is imported as one batch with its own newDefitions item, and
            // those results are not read back. The tree is rebuilt only once, after all batches.
            foreach (var item in sortedItems)
            {
                switch (item.Key.Reader)
                {
                    case LibraryReader _:
                    case CatalogueReader _:
                        try
                        {
                            SetOwrite(OWrite.allLib);
                            DataItem newDefitions = new DataItem();
                            foreach (LibObjectDefinition d in item.Value)
                                Import(item.Key, d, newDefitions, enableOverwrite);
                        }
                        finally
                        {
                            SetOwrite(OWrite.allLib);
                        }
                        break;
                    // Importing from another current-drawing reader is refused here, as it is in
                    // GetSourceId.
                    case CurrentDwgLibReader _:
                        throw new InvalidOperationException();
                    default:
                        throw new NotImplementedException("Unknown library type");
                }
            }
            _LibContainer.RefreshTree();
            _LibContainer.AddToLibrary(targetLibrary);
        }

        /// <summary>
        /// Resolves the string id through the source reader's own type. Only LibraryReader and
        /// CatalogueReader sources are accepted.
        /// </summary>
        private string GetSourceId(Library sourceLibrary, LibObjectDefinition definition)
        {
            string id;
            switch (sourceLibrary.Reader)
            {
                case LibraryReader libReader:
                    libReader.SetActive(false);
                    id = libReader.GetSourceId(definition);
                    break;

                case CatalogueReader catReader:
                    id = catReader.GetSourceId(definition);
                    break;

                case CurrentDwgLibReader _:
                    throw new ArgumentException("Cannot import from current document");

                default:
                    throw new NotImplementedException("Unknown library type");
            }
            return id;
        }

        /// <summary>
        /// Returns null when the definition has no Ename. Otherwise it opens the object read-write
        /// and returns what get(null) yields.
        /// </summary>
        public DataItem GetDefinitionData(LibObjectDefinition definition)
        {
            Ename sourceId = _LibContainer.GetLeafSourceId(definition.Id);
            if (Ename.isNullOrEmpty(sourceId))
                return null;
            using (var lib = DtaFilePointer.open(DtaType.LibObject, DtaFilePointer.kReadWrite, sourceId))
                return lib.get(null);
        }

        public bool Save()
        {
            throw new InvalidOperationException();
        }

        public bool SaveAs(FileInfo file)
        {
            //It's only possible to export from tree so we need to cache some things.
            DataItem cachedObjLib = Main.cfgGet("*OBJ_LIB*");
            DataItem cachedLibTree = Main.cfgGet("*LIB_TREE*");
            //Clear the info from the current session
            Main.cfgSet("*LIB_TREE*", null);
            Main.cfgSet("*OBJ_LIB*", null);
            try
            {
                //Exports the definitions of the current drawing into the object library.
                ExportToLib();
                // Builds one library string per flag set in TypeFilter. For each type, the
                // exported "LIB" entry under "*OBJ_LIB*" is merged into a header made for the
                // target file.
                string[] libTypes = TypeFilter.GetFlags().Select(type => LibraryHelper.ToStringType(type)).ToArray();
                DataItem headerInfo = LibraryReader.CreateLibDataHeader(file);
                foreach (string type in libTypes)
                    //Adds the exported library to a new file. 
                    LibraryReader.MergeData(headerInfo, Main.cfgGet(new string[] { "*OBJ_LIB*", type, "LIB" }));
                // Returns the result of writing the merged data. Any exception is logged and
                // reported as false, and the finally block restores both cached config items
                // either way.
                return Main.d_bwrite(null, file.FullName, headerInfo);
            }
            catch (Exception e)
            {
                ExceptionLogger.logException(e);
                return false;
            }
            finally
            {
                //After export has been completed, restore the info
                Main.cfgSet("*OBJ_LIB*", cachedObjLib);
                Main.cfgSet("*LIB_TREE*", cachedLibTree);
            }
        }

        /// <summary>
        /// Purges the drawing, clears the library and drops the container, so ReadLibrary rebuilds
        /// the library from the purged drawing.
        /// </summary>
        public void PurgeAll(Library library)
        {
            Main.lib_dwg_purge();
            library.Clear();
            _LibContainer = null;
            ReadLibrary(library);
        }

        public void Purge(Library library)
        {
            // A LibraryType whose integer value is int.MaxValue is passed to lib_dwg_purge as null
            // instead of being converted to a type string.
            string type = (int)library.LibraryType.Value == int.MaxValue ?
                null :
                LibraryHelper.ToStringType(library.LibraryType.Value);
            Main.lib_dwg_purge(type);
            library.Clear();
            _LibContainer = null;
            ReadLibrary(library);
        }

        public bool Delete(LibObjectDefinition definition)
        {
            // A used or referenced definition throws rather than returning false. False is
            // returned only when the definition has no source Ename.
            if (definition.IsReferenced || definition.IsUsed)
                throw new InvalidOperationException("Definition is used and cannot be removed");
            Ename sourceId = GetSourceId(definition);
            if (Ename.isNullOrEmpty(sourceId))
                return false;
            _LibContainer.Remove(definition);
            return true;
        }

        public bool Delete(LibraryFolder folder)
        {
            // Refuses the delete if any definition anywhere under the folder is used or
            // referenced, or if the drawing holds entries the folder does not list.
            if (folder.CollectDefinitions().Any(x => x.IsReferenced || x.IsUsed))
                throw new InvalidOperationException("A definition in this folder is used and cannot be removed");
            if (ContainsHiddenItems(folder))
                throw new InvalidOperationException("This folder contains hidden definitions and cannot be removed");
            _LibContainer.Remove(folder);
            return true;
        }

        /// <summary>
        /// Exports every leaf of every type with OWrite.onlyDwg set and "*OBJ_LIB*"/"ATTACH" set to
        /// 2, then sets OWrite.allLib again. SaveAs reads the exported data back from "*OBJ_LIB*".
        /// </summary>
        internal void ExportToLib()
        {
            var leaves = _LibContainer.GetAllLeaves();
            SetOwrite(OWrite.onlyDwg);
            Main.cfgSet(new string[] {"*OBJ_LIB*", "ATTACH"}, 2);
            foreach (var item in leaves)
            {
                var type = LibraryHelper.ToStringType(item.Key);
                foreach (var id in item.Value)
                    Main.lib_obj_export(type, id, new Cpl_Net.DataItem(), IntPtr.Zero);
            }
            SetOwrite(OWrite.allLib);
        }

        public void Rename(LibObjectDefinition definition, string newName)
        {
            _LibContainer.Rename(definition, newName);
        }

        public void Rename(LibraryFolder folder, string newName)
        {
            _LibContainer.Rename(folder, newName);
        }

        public void Move(LibObjectDefinition definition, LibraryFolder target, string newName)
        {
            // When a new name is given, the definition is first renamed to a fresh Guid string,
            // which frees the final name during the move. It is renamed to newName only after the
            // move.
            bool hasNewName = newName != null;
            if (hasNewName)
            {
                string tmpName = Guid.NewGuid().ToString();
                _LibContainer.Rename(definition, tmpName);
            }
            Ename leafId = _LibContainer.GetLeafSourceId(definition.Id);
            Ename targetNodeId = _LibContainer.GetNodeSourceId(target.Id);
            string[] path = new string[0];
            // objDictPath returns the target's dictionary path, and its first segment is dropped
            // before objDictPathSet; for example, {A, B, C} becomes {B, C}. If the lookup fails or
            // returns an empty path, the path is passed on as objDictPath left it.
            if (Main.objDictPath(targetNodeId, ref path) && path.Length != 0)
                path = path.Skip(1).ToArray();
            Main.objDictPathSet(leafId, path);
            if (hasNewName)
                _LibContainer.Rename(definition, newName);
        }

        public void Move(LibraryFolder folder, LibraryFolder target, string newName)
        {
            bool hasNewName = newName != null;
            Ename sourceId = _LibContainer.GetNodeSourceId(folder.Id);
            // A target Guid of Guid.Empty means the root: the null node id that results leads to
            // the path { "CPL_OBJ" }.
            Ename targetNodeId = target.Id == Guid.Empty ?
                null :
                _LibContainer.GetNodeSourceId(target.Id);
            string[] targetDictPath = null;
            // Otherwise the target's dictionary path is used without its first segment. A failed
            // or empty lookup throws before anything is renamed or moved.
            if (Ename.isNullOrEmpty(targetNodeId))
            {
                targetDictPath = new string[] { "CPL_OBJ" };
            }
            else if (Main.objDictPath(targetNodeId, ref targetDictPath) && targetDictPath.Length != 0)
            {
                targetDictPath = targetDictPath.Skip(1).ToArray();
            }
            else throw new Exception("targetId is not a valid dictionary");
            //Make name free
            if (hasNewName)
            {
                string tmpName = Guid.NewGuid().ToString();
                _LibContainer.Rename(folder, tmpName);
            }
            Main.objDictPathSet(sourceId, targetDictPath);

            // Rename only if successfull.
            if (hasNewName)
                _LibContainer.Rename(folder, newName);
        }

        public LibraryFolder CreateFolder(LibraryFolder target, string name)
        {
            // Joins target.Path and name, then splits on backslashes, so target.Path needs to end
            // with a separator; for example, "A\B\" + "C" gives {A, B, C}.
            string[] path = (target.Path + name).Split('\\');
            string folderRef = Main.ateRef("FOLDER", path);
            string[] paths = new string[0];
            Main.atePath(folderRef, ref paths, false);
            // A path shorter than two segments gives null. The first segment is then replaced with
            // "CPL_OBJ" before the path goes to dictObj with true.
            if (paths.Length < 2)
                return null;
            //Change path type
            paths[0] = "CPL_OBJ";
            Ename newItem = Main.dictObj(paths, true);
            if (Ename.isNullOrEmpty(newItem))
                return null;
            // Both timestamp arguments get the same UtcNow value, and the description is empty.
            // The result is written as the folder's stored data.
            DateTime now = DateTime.UtcNow;
            DataItem data = LibraryReader.CreateFolderData(now, now, string.Empty);
            using (var s = DtaFilePointer.open(DtaType.LibDict, DtaFilePointer.kReadWrite, newItem))
                s.set(string.Empty, data);
            //Refresh the library tree, so object existrs within a library. 
            _LibContainer.LibTrees.First().Value.Refresh();
            return _LibContainer.AddFolder(target, newItem);
        }

        /// <summary>
        /// Compares the number of entries dictDir returns for the folder's dictionary with the
        /// folder's Items count, and any difference counts as hidden items; for example, 5 entries
        /// against 4 listed items gives true. The answer is cached, so later changes to the folder
        /// are not picked up.
        /// </summary>
        public bool ContainsHiddenItems(LibraryFolder folder)
        {
            if (_HiddenItemsCache.TryGetValue(folder.Id, out bool contains))
                return contains;
            Ename sourceId = _LibContainer.GetNodeSourceId(folder.Id);
            var objects = Main.dictDir(sourceId, false);
            int contentCount = objects.Count;
            int tabblelCount = folder.Items.Count;
            contains = contentCount != tabblelCount;

            _HiddenItemsCache.Add(folder.Id, contains);

            return contains;
        }

        /// <summary>
        /// Returns null if no tree exists for the definition's library type or the leaf copy fails.
        /// Otherwise the copy takes the source's references, the tree is refreshed, and the new
        /// Ename is added as a definition under target.
        /// </summary>
        public LibObjectDefinition Copy(LibObjectDefinition definition, LibraryFolder target, string newName)
        {
            LibraryType type = LibraryHelper.ToLibraryType(definition.ObjectType);
            if (!_LibContainer.LibTrees.TryGetValue(type, out LObjTreeExt tree))
                return null;
            Ename tgtNodeId = _LibContainer.GetNodeSourceId(target.Id);
            Ename newLeafId = CopyLeaf(definition, tgtNodeId, newName);
            if (Ename.isNullOrEmpty(newLeafId))
                return null;
            var refItems = definition.IsReferencing;
            _LibContainer.AddReferences(newLeafId, refItems);
            tree.Refresh();
            return _LibContainer.AddDefinition(newLeafId, target, type);
        }

        private Ename CopyLeaf(LibObjectDefinition definition, Ename targetNodeId, string newName)
        {
            LibraryType type = LibraryHelper.ToLibraryType(definition.ObjectType);
            if (!_LibContainer.LibTrees.TryGetValue(type, out LObjTreeExt tree))
                return null;
            Ename sourceLeafId = _LibContainer.GetLeafSourceId(definition.Id);
            // A blank or whitespace newName falls back to the source definition's name.
            string name = string.IsNullOrWhiteSpace(newName) ? definition.Name : newName;
            return tree.CopyLeaf(sourceLeafId, targetNodeId, name);
        }

        public LibraryFolder Copy(LibraryFolder folder, LibraryFolder target, string newName, ISet<LibraryObjectType> objectFilter)
        {
            Ename tgtNodeId = _LibContainer.GetNodeSourceId(target.Id);
            Ename newNodeId = CopyNode(folder, tgtNodeId, newName, objectFilter);
            if (Ename.isNullOrEmpty(newNodeId)) return null;
            _LibContainer.RefreshTree();
            return _LibContainer.AddFolder(target, newNodeId);
        }

        /// <summary>
        /// Copies the folder node, then each item whose type passes the filter (null means all
        /// types). It then copies each subfolder recursively under its own name. Items whose
        /// library type has no tree are skipped, because CopyLeaf returns null for them.
        /// </summary>
        private Ename CopyNode(LibraryFolder folder, Ename targetNodeId, string newName, ISet<LibraryObjectType> objectFilter)
        {
            Ename sourceNodeId = _LibContainer.GetNodeSourceId(folder.Id);
            string name = string.IsNullOrWhiteSpace(newName) ? folder.Name : newName;
            Ename newNode = LObjTreeExt.CopyNode(sourceNodeId, targetNodeId, name);
            if (Ename.isNullOrEmpty(newNode)) return null;

            foreach (var item in folder.Items)
                if (objectFilter == null || objectFilter.Contains(item.ObjectType))
                    CopyLeaf(item, newNode, null);

            foreach (var child in folder.Folders)
                CopyNode(child, newNode, null, objectFilter);

            return newNode;
        }

        /// <summary>
        /// The description is written under DataKeys.EmptyLabel on the object. A definition without
        /// an Ename is ignored.
        /// </summary>
        public void UpdateDescription(LibObjectDefinition definition, string newDescription)
        {
            Ename sourceId = _LibContainer.GetLeafSourceId(definition.Id);
            if (Ename.isNullOrEmpty(sourceId))
                return;
            using (var s = DtaFilePointer.open(DtaType.LibObject, DtaFilePointer.kReadWrite, sourceId))
                s.SetValue(DataKeys.EmptyLabel, newDescription);
        }

        /// <summary>
        /// Same as for definitions, but written on the folder's dictionary rather than on an
        /// object.
        /// </summary>
        public void UpdateDescription(LibraryFolder folder, string newDescription)
        {
            Ename sourceId = _LibContainer.GetNodeSourceId(folder.Id);
            if (Ename.isNullOrEmpty(sourceId))
                return;
            using (var s = DtaFilePointer.open(DtaType.LibDict, DtaFilePointer.kReadWrite, sourceId))
                s.SetValue(DataKeys.EmptyLabel, newDescription);
        }
    }
}
