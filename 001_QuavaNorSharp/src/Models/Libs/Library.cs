/*
 * Represents one library as an in-memory folder tree under a nameless root LibraryFolder, paired
 * with an ILibraryReader that loads, stores and edits the underlying source. Load fills the tree
 * through the reader once, and FindDefinition and FindFolder require that to have happened. Delete
 * checks CanDelete itself, while CanRename and CanMove are offered to callers; Rename, Move and
 * Copy pick a free name when the target already holds the name, then update both the reader and
 * the in-memory objects. After deletes and copies the code patches the referenced-by lists of the
 * affected definitions, so IsReferenced and the dotted display names stay correct.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using QuavaNorSharp.Models.General;
using Cpl_Net;

namespace QuavaNorSharp.Models.Libs
{
    public sealed class Library : ILibFolderCollection
    {
        /// <summary>
        /// Characters not allowed anywhere in a name; IsNameValid rejects a name containing any of
        /// them.
        /// </summary>
        private static readonly string[] _InvalidCharacters = new string[10] { "/", "\\", ":", "*", "?", "\"", "<", ">", "|", "@" };

        /// <summary>
        /// Root of the tree. Moving or copying a definition refuses it as a target, while folders
        /// may be moved or copied into it.
        /// </summary>
        private LibraryFolder MainFolder { get; } = new LibraryFolder(string.Empty);

        public Library(string displayName, ILibraryReader reader)
        {
            this.Reader = reader;
            this.DisplayName = displayName;
            this.IsInitialized = false;
            // SourceType is read from the reader, so Reader must be assigned first; file times are
            // taken only for file-backed sources, because File throws for the others.
            if (this.SourceType == LibSourceType.DWG || this.SourceType == LibSourceType.OLBX)
            {
                FileInfo fileInfo = this.File;
                this.CreationTime = fileInfo.CreationTime;
                this.ChangedTime = fileInfo.LastWriteTime;
            }
        }

        public ILibraryReader Reader { get; }

        public Bitmask<LibraryType> LibraryType => this.Reader.TypeFilter;

        public LibSourceType SourceType => this.Reader.SourceType;

        public string DisplayName { get; private set; }

        public DateTime CreationTime { get; private set; }

        public DateTime ChangedTime { get; private set; }

        /// <summary>
        /// Throws for sources other than DWG and OLBX instead of returning null.
        /// </summary>
        public FileInfo File
        {
            get
            {
                if (this.SourceType != LibSourceType.DWG && this.SourceType != LibSourceType.OLBX)
                {
                    throw new InvalidOperationException("Library doesn't have a file reference.");
                }
                return this.Reader.File;
            }
        }

        /// <summary>
        /// Uses the same source check as File but answers false instead of throwing, and also
        /// answers false when the reader has no file.
        /// </summary>
        public bool HasFileSource
        {
            get
            {
                if (this.SourceType != LibSourceType.DWG && this.SourceType != LibSourceType.OLBX)
                {
                    return false;
                }
                return this.File != null;
            }
        }

        public bool IsInitialized { get; private set; }

        public bool IsReadOnly => this.Reader.IsReadOnly;

        /// <summary>
        /// Walks the whole tree recursively; the HashSet drops repeated types, so each type appears
        /// once.
        /// </summary>
        public ISet<LibraryObjectType> GetContainedObjectTypes() => new HashSet<LibraryObjectType>(Library.GetContainedObjectTypes(this.MainFolder));

        private static IEnumerable<LibraryObjectType> GetContainedObjectTypes(LibraryFolder folder)
        {
            foreach (LibObjectDefinition item in folder.Items)
            {
                // Items whose type is the zero enum value are left out.
                if (item.ObjectType != 0)
                {
                    yield return item.ObjectType;
                }
            }
            foreach (LibraryFolder subFolder in folder.Folders)
            {
                foreach (LibraryObjectType subFolderObj in Library.GetContainedObjectTypes(subFolder))
                {
                    yield return subFolderObj;
                }
            }
        }

        /// <summary>
        /// Runs the reader once. IsInitialized is set only after ReadLibrary returns, so an
        /// exception leaves the library unloaded and a later Load tries again.
        /// </summary>
        public void Load()
        {
            if (this.IsInitialized)
            {
                return;
            }
            this.Reader.ReadLibrary(this);
            this.IsInitialized = true;
        }

        /// <summary>
        /// Lazily resolves each referrer id through the reader on every enumeration and skips ids
        /// the reader cannot resolve.
        /// </summary>
        public IEnumerable<LibObjectDefinition> GetReferencingDefinitions(LibObjectDefinition referencedDefinition)
        {
            foreach (Guid refDefId in referencedDefinition.IsReferencedBy)
            {
                LibObjectDefinition def = this.Reader.GetObjectDefinition(refDefId);
                if (def != null)
                {
                    yield return def;
                }
            }
        }

        public IEnumerable<LibObjectDefinition> GetReferencedDefinitions(LibObjectDefinition referencingDefinition)
        {
            foreach (Guid refDefId in referencingDefinition.IsReferencing)
            {
                LibObjectDefinition def = this.Reader.GetObjectDefinition(refDefId);
                if (def != null)
                {
                    yield return def;
                }
            }
        }

        /// <summary>
        /// Unions the referenced definitions of every definition that the folder's
        /// CollectDefinitions returns; a definition referenced from several places appears once.
        /// </summary>
        public ISet<LibObjectDefinition> CollectReferencedDefinitions(LibraryFolder folder)
        {
            HashSet<LibObjectDefinition> allReferences = new HashSet<LibObjectDefinition>();
            foreach (LibObjectDefinition def in folder.CollectDefinitions())
            {
                allReferences.UnionWith(this.GetReferencedDefinitions(def));
            }
            return allReferences;
        }

        public IEnumerable<LibObjectDefinition> CollectDefinitions()
        {
            return this.MainFolder.CollectDefinitions();
        }

        /// <summary>
        /// The overwrite flag is passed to the reader untouched.
        /// </summary>
        public LibObjectDefinition ImportFrom(Library sourceLibrary, LibObjectDefinition definition, IntPtr enableOverwrite)
        {
            return this.Reader.Import(this, sourceLibrary, definition, enableOverwrite);
        }

        public void Import(Dictionary<Library, List<LibObjectDefinition>> sortedItems, IntPtr enableOverwrite)
        {
            // An empty batch never reaches the reader.
            if (sortedItems.Count == 0)
            {
                return;
            }
            this.Reader.Import(this, sortedItems, enableOverwrite);
        }

        /// <summary>
        /// Throws for read-only libraries. When the reader fails it returns false and leaves
        /// ChangedTime alone; otherwise it refreshes ChangedTime from the file for file-backed
        /// sources.
        /// </summary>
        public bool Save()
        {
            if (this.IsReadOnly)
            {
                throw new InvalidOperationException("Library is readonly");
            }

            if (!this.Reader.Save())
            {
                return false;
            }
            if (this.HasFileSource)
            {
                this.ChangedTime = this.File.LastWriteTime;
            }
            return true;
        }

        public bool SaveAs(FileInfo file)
        {
            // Only an existing read-only file is rejected; a target that does not exist yet is
            // left to the reader.
            if (file.Exists && file.IsReadOnly)
            {
                throw new ArgumentException("target file is readonly");
            }
            bool isSuccessful = this.Reader.SaveAs(file);
            // On success, and only for file-backed sources, DisplayName and both times are taken
            // from File, which reads the reader's file.
            if (isSuccessful && this.HasFileSource)
            {
                this.DisplayName = this.File.Name;
                this.ChangedTime = this.File.LastWriteTime;
                this.CreationTime = this.File.CreationTime;
            }
            return isSuccessful;
        }

        /// <summary>
        /// The model is updated first because the definition's UpdateDescription throws for
        /// non-editable types, which stops the call before the reader is changed.
        /// </summary>
        public void UpdateDescription(LibObjectDefinition definition, string newDescription)
        {
            definition.UpdateDescription(newDescription);
            this.Reader.UpdateDescription(definition, newDescription);
        }

        public void UpdateDescription(LibraryFolder folder, string newDescription)
        {
            folder.UpdateDescription(newDescription);
            this.Reader.UpdateDescription(folder, newDescription);
        }

        public void PurgeAll()
        {
            this.Reader.PurgeAll(this);
        }

        public void Purge()
        {
            this.Reader.Purge(this);
        }

        public DataItem GetDefinitionData(LibObjectDefinition definition)
        {
            return this.Reader.GetDefinitionData(definition);
        }

        public LibObjectDefinition FindDefinition(string definitionPath)
        {
            if (!this.IsInitialized)
            {
                throw new InvalidOperationException("Library is not initialized.");
            }
            return this.MainFolder.FindDefinition(definitionPath);
        }

        public LibraryFolder FindFolder(string folderPath)
        {
            if (!this.IsInitialized)
            {
                throw new InvalidOperationException("Library is not initialized.");
            }
            return this.MainFolder.FindFolder(folderPath);
        }

        public void Clear()
        {
            this.MainFolder.Clear();
        }

        /// <summary>
        /// Returns false when the rules forbid deletion or the reader reports failure; in both
        /// cases the in-memory tree is unchanged.
        /// </summary>
        public bool Delete(LibObjectDefinition definition)
        {
            if (!this.CanDelete(definition))
            {
                return false;
            }
            // Materialized before the reader deletes, because GetReferencedDefinitions is lazy and
            // looks definitions up through the reader.
            List<LibObjectDefinition> references = this.GetReferencedDefinitions(definition).ToList();
            if (!this.Reader.Delete(definition))
            {
                return false;
            }
            definition.Parent.Remove(definition);
            // Each definition this one referenced forgets it as a referrer, which can clear
            // IsReferenced and the dot in that definition's DisplayName.
            foreach (LibObjectDefinition reference in references)
            {
                reference.RemoveReferencingDefinition(definition.Id);
            }
            return true;
        }

        public bool Delete(LibraryFolder folder)
        {
            if (!this.CanDelete(folder))
            {
                return false;
            }
            // The ids and references are gathered before deletion, while the folder's contents can
            // still be collected and resolved.
            List<Guid> containingDefIDs = (from def in folder.CollectDefinitions()
                                           select def.Id).ToList();
            ISet<LibObjectDefinition> references = this.CollectReferencedDefinitions(folder);
            if (!this.Reader.Delete(folder))
            {
                return false;
            }

            folder.Parent.Remove(folder);

            // Every referenced definition drops every contained id, and ids it never held are
            // simply not found. Example: for a folder with A and B where only A references C, C
            // loses A from its referrer list and nothing else changes.
            foreach (LibObjectDefinition reference in references)
            {
                foreach (Guid id in containingDefIDs)
                {
                    reference.RemoveReferencingDefinition(id);
                }
            }
            return true;
        }

        /// <summary>
        /// OLBX always allows deletion, DWG and Catalogue never do, and any other source allows it
        /// only for a definition that is neither referenced nor used.
        /// </summary>
        public bool CanDelete(LibObjectDefinition definition)
        {
            if (this.SourceType == LibSourceType.OLBX)
            {
                return true;
            }
            if (this.SourceType == LibSourceType.DWG || this.SourceType == LibSourceType.Catalogue)
            {
                return false;
            }
            return !(definition.IsReferenced || definition.IsUsed);
        }

        public bool CanDelete(LibraryFolder folder)
        {
            if (this.SourceType == LibSourceType.OLBX)
            {
                return true;
            }
            if (this.SourceType == LibSourceType.DWG || this.SourceType == LibSourceType.Catalogue)
            {
                return false;
            }
            // A folder holding items the reader reports as hidden cannot be deleted.
            if (this.Reader.ContainsHiddenItems(folder))
            {
                return false;
            }
            // Recurses through both CanDelete overloads; an empty folder passes.
            return folder.Items.All(this.CanDelete) && folder.Folders.All(this.CanDelete);
        }

        /// <summary>
        /// DWG and Catalogue never allow it and the current document always does; other sources
        /// refuse when some referrer has a different object type. CanMove applies the same rules.
        /// </summary>
        public bool CanRename(LibObjectDefinition definition)
        {
            if (this.SourceType == LibSourceType.DWG || this.SourceType == LibSourceType.Catalogue)
            {
                return false;
            }
            if (this.SourceType == LibSourceType.CurrentDocument)
            {
                return true;
            }
            if (this.IsReferencedByDifferentType(definition))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// For a folder, other sources refuse when any contained definition is referenced by a
        /// definition of another type.
        /// </summary>
        public bool CanRename(LibraryFolder folder)
        {
            if (this.SourceType == LibSourceType.DWG || this.SourceType == LibSourceType.Catalogue)
            {
                return false;
            }
            if (this.SourceType == LibSourceType.CurrentDocument)
            {
                return true;
            }
            if (this.ContainsMixedDefinitions(folder))
            {
                return false;
            }
            return true;
        }

        private bool IsReferencedByDifferentType(LibObjectDefinition definition)
        {
            // Referrers the reader cannot resolve are not counted.
            return this.GetReferencingDefinitions(definition).Any((LibObjectDefinition x) => x.ObjectType != definition.ObjectType);
        }

        private bool ContainsMixedDefinitions(LibraryFolder folder)
        {
            foreach (LibObjectDefinition def in folder.CollectDefinitions())
            {
                if (this.IsReferencedByDifferentType(def))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns false for an invalid name or for one equal to the current name ignoring case, so
        /// a change of letter case alone is refused; for example, renaming "beam" to "BEAM" returns
        /// false.
        /// </summary>
        public bool Rename(LibObjectDefinition definition, string newName)
        {
            if (!Library.IsNameValid(newName))
            {
                return false;
            }
            if (definition.Name.ToUpper() == newName.ToUpper())
            {
                return false;
            }
            // FindFreeDefinitionName supplies a name the parent does not hold yet, which
            // UpdateName requires; the model is renamed before the reader is told.
            string validDef = definition.Parent.FindFreeDefinitionName(newName);
            definition.UpdateName(validDef);
            this.Reader.Rename(definition, validDef);
            return true;
        }

        public bool Rename(LibraryFolder folder, string newName)
        {
            if (!Library.IsNameValid(newName))
            {
                return false;
            }
            if (folder.Name.ToUpper() == newName.ToUpper())
            {
                return false;
            }
            string validFolder = folder.Parent.FindFreeFolderName(newName);
            folder.UpdateName(validFolder);
            this.Reader.Rename(folder, validFolder);
            return true;
        }

        public bool CanMove(LibObjectDefinition definition)
        {
            if (this.SourceType == LibSourceType.DWG || this.SourceType == LibSourceType.Catalogue)
            {
                return false;
            }
            if (this.SourceType == LibSourceType.CurrentDocument)
            {
                return true;
            }
            if (this.IsReferencedByDifferentType(definition))
            {
                return false;
            }
            return true;
        }

        public bool CanMove(LibraryFolder folder)
        {
            if (this.SourceType == LibSourceType.DWG || this.SourceType == LibSourceType.Catalogue)
            {
                return false;
            }
            if (this.SourceType == LibSourceType.CurrentDocument)
            {
                return true;
            }
            if (this.ContainsMixedDefinitions(folder))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The reader moves first, then the model. A clashing name in the target is replaced by a
        /// free one, and that name is applied after MoveTo, so UpdateName checks it against the
        /// target folder.
        /// </summary>
        public bool Move(LibObjectDefinition definition, LibraryFolder target)
        {
            if (target == this.MainFolder)
            {
                throw new InvalidOperationException("Root folder cannot contain definitions");
            }
            // Moving an entry into the folder it is already in counts as no change.
            if (definition.Parent == target)
            {
                return false;
            }
            string validName = null;
            if (target.ContainsDefinition(definition.Name))
            {
                validName = target.FindFreeDefinitionName(definition.Name);
            }
            this.Reader.Move(definition, target, validName);
            definition.MoveTo(target);
            if (validName != null)
            {
                definition.UpdateName(validName);
            }
            return true;
        }

        public bool MoveToRoot(LibraryFolder folder)
        {
            return this.Move(folder, this.MainFolder);
        }

        /// <summary>
        /// Follows the same order as the definition overload, but folders may be moved into the
        /// root.
        /// </summary>
        public bool Move(LibraryFolder folder, LibraryFolder target)
        {
            if (folder.Parent == target)
            {
                return false;
            }
            string validName = null;
            if (target.ContainsFolder(folder.Name))
            {
                validName = target.FindFreeFolderName(folder.Name);
            }
            this.Reader.Move(folder, target, validName);
            folder.MoveTo(target);
            if (validName != null)
            {
                folder.UpdateName(validName);
            }
            return true;
        }

        public LibraryFolder CopyToRoot(LibraryFolder folder, ISet<LibraryObjectType> objectFilter)
        {
            return this.Copy(folder, this.MainFolder, objectFilter);
        }

        /// <summary>
        /// A null target means the root. Returns null when the reader produces no copy.
        /// </summary>
        public LibraryFolder Copy(LibraryFolder folder, LibraryFolder target, ISet<LibraryObjectType> objectFilter)
        {
            LibraryFolder cpTarget = target ?? this.MainFolder;
            string validName = null;
            if (cpTarget.ContainsFolder(folder.Name))
            {
                validName = cpTarget.FindFreeFolderName(folder.Name);
            }
            LibraryFolder cp = this.Reader.Copy(folder, cpTarget, validName, objectFilter);
            if (cp == null)
            {
                return null;
            }
            UpdateRefs(cp);
            return cp;
            // Walks the copied tree and adds each new definition's id to the referrer lists of the
            // definitions it references, so those count as referenced by the copies too. Example:
            // a copied X' that references C makes C.IsReferencedBy gain X'.Id.
            void UpdateRefs(LibraryFolder f)
            {
                foreach (LibObjectDefinition def in f.Items)
                {
                    foreach (LibObjectDefinition reference in GetReferencedDefinitions(def))
                    {
                        reference.AddReferencingDefinition(def.Id);
                    }
                }
                foreach (LibraryFolder subFolder in f.Folders)
                {
                    UpdateRefs(subFolder);
                }
            }
        }

        public LibObjectDefinition Copy(LibObjectDefinition definition, LibraryFolder target)
        {
            // Definitions cannot sit in the root, so a null target is rejected instead of being
            // mapped to the root as the folder overload does.
            if (target == null)
            {
                throw new ArgumentException("Cannot copy to root");
            }
            string validName = null;
            if (target.ContainsDefinition(definition.Name))
            {
                validName = target.FindFreeDefinitionName(definition.Name);
            }
            LibObjectDefinition cp = this.Reader.Copy(definition, target, validName);
            if (cp == null)
            {
                return null;
            }
            // Registers the copy as a referrer of every definition it references.
            foreach (LibObjectDefinition reference in GetReferencedDefinitions(cp))
            {
                reference.AddReferencingDefinition(cp.Id);
            }
            return cp;
        }

        /// <summary>
        /// Rejects null, empty or whitespace names and any name containing one of the invalid
        /// characters, such as "a/b".
        /// </summary>
        public static bool IsNameValid(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                return false;
            }
            if (Library._InvalidCharacters.Any((string c) => name.Contains(c)))
            {
                return false;
            }
            return true;
        }

        public IEnumerable<LibraryFolder> Folders => this.MainFolder.Folders;

        /// <summary>
        /// Adds to the in-memory root only; unlike CreateFolder, the reader is not involved.
        /// </summary>
        public LibraryFolder AddFolder(string displayName)
        {
            return this.MainFolder.AddFolder(displayName);
        }

        public LibraryFolder AddFolder(Guid id, LibMetaData data)
        {
            return this.MainFolder.AddFolder(id, data);
        }

        /// <summary>
        /// A Library target stands for the root folder, and any target that is neither a Library
        /// nor a LibraryFolder throws. The reader creates the folder under a free name derived from
        /// folderName.
        /// </summary>
        public LibraryFolder CreateFolder(ILibFolderCollection targetFolder, string folderName)
        {
            LibraryFolder folder;
            if (targetFolder is Library)
            {
                folder = this.MainFolder;
            }
            else
            {
                if (!(targetFolder is LibraryFolder parent))
                {
                    throw new ArgumentException("unknown target folder");
                }
                folder = parent;
            }
            string name = folder.FindFreeFolderName(folderName);
            return this.Reader.CreateFolder(folder, name);
        }

        /// <summary>
        /// Checks only the top level of the tree.
        /// </summary>
        public bool ContainsDefinition(string newName)
        {
            return this.MainFolder.ContainsDefinition(newName);
        }

        public bool ContainsFolder(string newName)
        {
            return this.MainFolder.ContainsFolder(newName);
        }

        public string FindFreeFolderName(string name)
        {
            return this.MainFolder.FindFreeFolderName(name);
        }
    }
}
