using Cpl_Net;
using NetBase.Model.General;
using NetBase.Views;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace NetBase.Model.Libs
{
    /// <summary>
    /// Enthält eine Bibliothek von Tabellarbeitsmittelobjektdefinitionen.
    /// </summary>
    public sealed class Library : ILibFolderCollection
    {
        /// <summary>
        /// The root folder has an empty name and Guid.Empty id, so its Path is null and child paths
        /// start at the first real folder.
        /// </summary>
        private LibraryFolder MainFolder { get; } = new LibraryFolder(string.Empty);

        /// <summary>
        /// Initialisiert eine neue Instanz der "<see cref="Library"/>-Klasse.
        /// </summary>
        /// <param name="displayName">Der Anzeige-Name der Library</param>
        /// <param name="reader">Der Library-Leser.</param>
        public Library(string displayName, ILibraryReader reader)
        {
            Reader = reader;
            DisplayName = displayName;

            IsInitialized = false;

            // File is only valid for file sources and throws otherwise, so the times are read only
            // in that case.
            if (SourceType == LibSourceType.DWG || SourceType == LibSourceType.OLBX)
            {
                var file = File;
                if (file != null)
                {
                    CreationTime = file.CreationTime;
                    ChangedTime = file.LastWriteTime;
                }
            }
        }

        /// <summary>
        /// Gets den Library-Leser.
        /// </summary>
        /// <value>
        /// Der Library-Leser.
        /// </value>
        public ILibraryReader Reader { get; }

        /// <summary>
        /// Gets die Library-Typ. (Siehe <see cref="LibraryType" />).
        /// </summary>
        /// <value>
        /// Der Bibliotheks-Typ.
        /// </value>
        public Bitmask<LibraryType> LibraryType => Reader.TypeFilter;

        /// <summary>
        /// Gets den Library-Quell-Typ. (Siehe <see cref="LibSourceType" />).
        /// </summary>
        /// <value>
        /// Der Bibliotheks-Quell-Typ.
        /// </value>
        public LibSourceType SourceType => Reader.SourceType;

        /// <summary>
        /// Gets den Anzeigename der Library.
        /// </summary>
        /// <value>
        /// Der Anzeigename der Library.
        /// </value>
        public string DisplayName { get; private set; }

        /// <summary>
        /// Gets das Erstellungsdatum der Bibliothek.
        /// </summary>
        /// <value>
        /// Das Erstellungsdatum der Bibliothek.
        /// </value>
        public DateTime CreationTime { get; private set; }

        /// <summary>
        /// Gets das Änderungsdatum der Bibliothek.
        /// </summary>
        /// <value>
        /// Das Änderungsdatum der Bibliothek.
        /// </value>
        public DateTime ChangedTime { get; private set; }

        /// <summary>
        /// Gets die Datei der Bibliothek, sofern der FileInfo nicht <c>null</c> ist.
        /// </summary>
        /// <value>
        /// Die Datei der Bibliothek.
        /// </value>
        /// <exception cref="System.InvalidOperationException">Library doesn't have a file reference.</exception>
        public FileInfo File
        {
            get
            {
                if (SourceType != LibSourceType.DWG && SourceType != LibSourceType.OLBX)
                    throw new InvalidOperationException("Library doesn't have a file reference.");

                // The getter throws for non-file sources rather than returning null.
                return Reader.File;
            }
        }

        /// <summary>
        /// Gets einen Wert, der angibt, ob die Library über eine File verfügt und das richtige SourceType hat.
        /// </summary>
        /// <value>
        /// <c>true</c>.
        /// </value>
        public bool HasFileSource => 
            (SourceType == LibSourceType.DWG || SourceType == LibSourceType.OLBX) && File != null;

        /// <summary>
        /// Gets einen Wert, der angibt, ob die Bibliothek bereits geladen wurde.
        /// </summary>
        /// <value>
        /// <c>true</c>.
        /// </value>
        public bool IsInitialized { get; private set; }

        /// <summary>
        /// Gets den Wert, der angibt, ob die Bibliothek Readonly ist.
        /// </summary>
        /// <value>
        /// <c>true</c>.
        /// </value>
        public bool IsReadOnly => Reader.IsReadOnly;

        /// <summary>
        /// Die Obekttyp enthalten.
        /// </summary>
        /// <returns>Die Obekttypen.</returns>
        public ISet<LibraryObjectType> GetContainedObjectTypes()
        {
            // Duplicates from the recursive walk are collapsed by the set; Undefined types are
            // left out.
            return new HashSet<LibraryObjectType>(GetContainedObjectTypes(MainFolder));
        }

        /// <summary>
        /// Die Obekttypen aus einen Ordner entnehmen.
        /// </summary>
        /// <param name="folder">Der Ordner, aus den die Obekttypen entnommen werden.</param>
        /// <returns>Eine Aufzählung von Obekttypen.</returns>
        private static IEnumerable<LibraryObjectType> GetContainedObjectTypes(LibraryFolder folder)
        {
            foreach (var item in folder.Items)
            {
                if (item.ObjectType != LibraryObjectType.Undefined)
                {
                    yield return item.ObjectType;
                }
            }

            foreach (var subFolder in folder.Folders)
            {
                foreach (var type in GetContainedObjectTypes(subFolder))
                {
                    yield return type;
                }
            }
        }

        /// <summary>
        /// Liest die Bibliothek mit dem Bibliotheks-Leser.
        /// </summary>
        public void Load()
        {
            // Reads only once; a second call does nothing even if the source has changed. Clear
            // does not reset this flag.
            if (IsInitialized)
                return;

            // The flag is set only after a successful read, so an exception from the reader leaves
            // the library unloaded.
            Reader.ReadLibrary(this);
            IsInitialized = true;
        }

        /// <summary>
        /// Bestimmt die referenzierten Objekte.
        /// </summary>
        /// <param name="referencedDefinition">Die referenzierte Definition.</param>
        /// <returns>Die referenzierten Objekte.</returns>
        public IEnumerable<LibObjectDefinition> GetReferencingDefinitions(LibObjectDefinition referencedDefinition)
        {
            foreach (var defId in referencedDefinition.IsReferencedBy)
            {
                // Ids that the reader cannot resolve are skipped silently.
                var def = Reader.GetObjectDefinition(defId);
                if (def != null)
                    yield return def;
            }
        }

        /// <summary>
        /// Bestimmt die Definitionen von den Referenzierten Objekten eines Definition.
        /// </summary>
        /// <param name="referencingDefinition">Die Definition, die das referenzierte Objekt bestimmt.</param>
        /// <returns>Die Definitionen von den Referenzierten Objekten.</returns>
        public IEnumerable<LibObjectDefinition> GetReferencedDefinitions(LibObjectDefinition referencingDefinition)
        {
            foreach (var defId in referencingDefinition.IsReferencing)
            {
                var def = Reader.GetObjectDefinition(defId);
                if (def != null)
                    yield return def;
            }
        }

        /// <summary>
        /// Bestimmt die Definitionen von den Referenzierten Objekten eines Ordner.
        /// </summary>
        /// <param name="folder">Der Ordner, die das referenzierte Objekt bestimmt.</param>
        /// <returns>Die Definitionen von den Referenzierten Objekten.</returns>
        public ISet<LibObjectDefinition> CollectReferencedDefinitions(LibraryFolder folder)
        {
            // A set, so a definition that several definitions in the folder reference appears
            // once.
            var def = new HashSet<LibObjectDefinition>();

            foreach (var d in folder.CollectDefinitions())
            {
                def.UnionWith(GetReferencedDefinitions(d));
            }

            return def;
        }

        /// <summary>
        /// Sammlelt die Definitionen in aktuelle Ordner basier auf DFS.
        /// </summary>
        /// <returns>Die Aufzählung von Libraydefinition.</returns>
        public IEnumerable<LibObjectDefinition> CollectDefinitions()
        {
            return MainFolder.CollectDefinitions();
        }

        /// <summary>
        /// Importiert eine Definition aus der gewählten Library.
        /// </summary>
        /// <param name="sourceLibrary">Die Quell-Library.</param>
        /// <param name="definition">Die Definition, die importiert wird.</param>
        /// <param name="enableOverwrite">Der Zahl, mit dem bitweise abgeprüft wird, ob leere Werte übertragen werden sollen.</param>
        /// <returns> Die importierte Definition.</returns>
        public LibObjectDefinition ImportFrom(Library sourceLibrary, LibObjectDefinition definition, IntPtr enableOverwrite)
        {
            return Reader.Import(this, sourceLibrary, definition, enableOverwrite);
        }

        /// <summary>
        /// Importiert mehrere Definitionen von unterschiedliche Bibliotheke in der gewählten Lirary.
        /// </summary>
        /// <param name="sortedItems">Der Wörterbuch, der die Bibliotheken mit der Definitionenliste enthält, sortiert nach Quell-Bibliothek.</param>
        /// <param name="enableOverwrite">Der Zahl, mit dem bitweise abgeprüft wird, ob leere Werte übertragen werden sollen.</param>
        public void Import(Dictionary<Library, List<LibObjectDefinition>> sortedItems, IntPtr enableOverwrite)
        {
            // An empty dictionary never reaches the reader.
            if (sortedItems.Count == 0)
                return;

            Reader.Import(this, sortedItems, enableOverwrite);
        }

        /// <summary>
        /// Speichert die Bibliothek am gewählten Ort.
        /// </summary>
        /// <returns> <c>true</c>, wenn die Bibliothek erfolgreich gespeichert wurde, sonst <c>false</c>.</returns>
        /// <exception cref="System.InvalidOperationException">Library is readonly</exception>
        /// <exception cref="System.InvalidOperationException">Library doesn't have a file reference.</exception>
        public bool Save()
        {
            if (IsReadOnly)
                throw new InvalidOperationException("Library is readonly");

            // ChangedTime is refreshed only after a successful save. File throws if the source is
            // not a file.
            if (!Reader.Save())
                return false;

            ChangedTime = File.LastWriteTime;
            return true;
        }

        /// <summary>
        /// Speichert die Bibliothek unter einem neuen Namen am gewählten Ort.
        /// </summary>
        /// <param name="file">Die Datei der Bibliothek.</param>
        /// <returns>
        /// <c>true</c>, wenn die Bibliothek erfolgreich gespeichert wurde, sonst <c>false</c>.
        /// </returns>
        public bool SaveAs(FileInfo file)
        {
            // A target that does not exist yet is allowed; only an existing read-only file is
            // refused.
            if (file.Exists && file.IsReadOnly)
                throw new ArgumentException("target file is readonly");

            var result = Reader.SaveAs(file);
            if (result)
            {
                // The reader may have switched the file, so name and times are read again from
                // File after saving.
                if (HasFileSource)
                {
                    DisplayName = File.Name;
                    ChangedTime = File.LastWriteTime;
                    CreationTime = File.CreationTime;
                }
            }

            return result;
        }

        /// <summary>
        /// Aktualisiert das Etikett einer Definition.
        /// </summary>
        /// <param name="definition">Die zu ändernde Definition.</param>
        /// <param name="newDescription">Das neue Etikett.</param>
        internal void UpdateDescription(LibObjectDefinition definition, string newDescription)
        {
            // The in-memory definition is updated first; if it is not editable it throws, and the
            // reader is never called.
            definition.UpdateDescription(newDescription);
            Reader.UpdateDescription(definition, newDescription);
        }

        /// <summary>
        /// Aktualisiert das Etikett eine Order.
        /// </summary>
        /// <param name="folder">Der Ordner.</param>
        /// <param name="newDescription">Die neue Etikette.</param>
        internal void UpdateDescription(LibraryFolder folder, string newDescription)
        {
            folder.UpdateDescription(newDescription);
            Reader.UpdateDescription(folder, newDescription);
        }

        /// <summary>
        /// Bereinigt die gesamte Bibliothek über den Bibliotheks-Leser.
        /// </summary>
        public void PurgeAll()
        {
            Reader.PurgeAll(this);
        }

        /// <summary>
        /// Bereinigt die Bibliothek über den Bibliotheks-Leser.
        /// </summary>
        public void Purge()
        {
            Reader.Purge(this);
        }

        /// <summary>
        /// Gets die Eigenschaften eines Definitions.
        /// </summary>
        /// <param name="definition">Die Definition, dessen Metadata benötigt wird.</param>
        /// <returns>Die DataItem, die die Metadata der Definition enthält.</returns>
        public DataItem GetDefinitionData(LibObjectDefinition definition)
        {
            return Reader.GetDefinitionData(definition);
        }

        /// <summary>
        /// Looks up a definition by a backslash-separated path, case-insensitive; the library must
        /// be loaded first.
        /// </summary>
        public LibObjectDefinition FindDefinition(string definitionPath)
        {
            if (!IsInitialized)
                throw new InvalidOperationException("Library is not initialized.");

            return MainFolder.FindDefinition(definitionPath);
        }

        /// <summary>
        /// Sucht den Ordner im aktuellen Pfad anhand von den Pfad.
        /// </summary>
        /// <param name="folderPath">Der Folder-Pfad.</param>
        /// <returns>Der gefundene Ordner, sonst <c>null</c>.</returns>
        public LibraryFolder FindFolder(string folderPath)
        {
            if (!IsInitialized)
                throw new InvalidOperationException("Library is not initialized.");

            return MainFolder.FindFolder(folderPath);
        }

        /// <summary>
        /// Cleared die Bibliothek.
        /// </summary>
        public void Clear()
        {
            MainFolder.Clear();
        }

        /// <summary>
        /// Löscht die gesamte Definition aus der Library.
        /// </summary>
        /// <param name="definition">Die Definition.</param>
        /// <returns><c>True</c>, wenn die Bibliotheksdefinition gelöscht wurde, sonst <c>False</c>.</returns>
        internal bool Delete(LibObjectDefinition definition)
        {
            // Guard: OLBX always allows deleting, DWG and Catalogue never do, and other sources
            // need an unused, unreferenced definition.
            if (!CanDelete(definition))
                return false;

            // Referenzen merken
            var referencedDefinitions = GetReferencedDefinitions(definition).ToList();

            // If the reader refuses, the in-memory tree and references are left unchanged.
            if (!Reader.Delete(definition))
                return false;

            definition.Parent.Remove(definition);

            // alte Referenzen aktualisieren
            foreach (var def in referencedDefinitions)
            {
                // This definition no longer refers to them, so its id is taken out of their
                // back-reference lists.
                def.RemoveReferencingDefinition(definition.Id);
            }

            return true;
        }

        /// <summary>
        /// Löscht den gesamten Ordner mit seiner definition aus der Library.
        /// </summary>
        /// <param name="folder">Der Ordner.</param>
        /// <returns><c>True</c>, wenn der Bibliotheksordner gelöscht wurde, sonst <c>False</c>.</returns>
        internal bool Delete(LibraryFolder folder)
        {
            if (!CanDelete(folder))
                return false;

            // Ids der Referenzierten Objekten merken
            var referencingDefinitionIds =
                folder.CollectDefinitions().Select(def => def.Id).ToList();

            // referenzierte Defintionen des Ordners sammeln
            var referencedDefinitions = CollectReferencedDefinitions(folder);

            if (!Reader.Delete(folder))
                return false;

            // The root has no parent folder; deleting it would fail here.
            folder.Parent.Remove(folder);

            // SourceObjekt-id aus den referenzierten Defintionen entfernen
            foreach (var def in referencedDefinitions)
            {
                // Every deleted id is removed from every collected target; ids that target did not
                // hold are ignored.
                foreach (var id in referencingDefinitionIds)
                {
                    def.RemoveReferencingDefinition(id);
                }
            }
            return true;
        }

        /// <summary>
        /// Bestimmt, ob die Definition gelöscht werden kann.
        /// </summary>
        /// <param name="definition">Die Definition.</param>
        /// <returns> <c>True</c>, wenn die Bibliotheksdefinition gelöscht werden kann, sonst <c>False</c>.</returns>
        internal bool CanDelete(LibObjectDefinition definition)
        {
            if (SourceType == LibSourceType.OLBX)
                return true;

            if (SourceType == LibSourceType.DWG || SourceType == LibSourceType.Catalogue)
                return false;

            return !definition.IsReferenced && !definition.IsUsed;
        }

        /// <summary>
        /// Bestimmt, ob der Ordner gelöscht werden kann.
        /// </summary>
        /// <param name="folder">Der Bibliotheksordner.</param>
        /// <returns> <c>True</c>, wenn der Bibliotheksordner gelöscht werden kann, sonst <c>False</c>.</returns>
        internal bool CanDelete(LibraryFolder folder)
        {
            if (SourceType == LibSourceType.OLBX)
                return true;

            if (SourceType == LibSourceType.DWG || SourceType == LibSourceType.Catalogue)
                return false;

            // Items the reader hides block deletion, because this check cannot see them.
            if (Reader.ContainsHiddenItems(folder))
                return false;

            // Recursive: every definition and subfolder in the subtree must be deletable.
            return folder.Items.All(CanDelete) && folder.Folders.All(CanDelete);
        }

        /// <summary>
        /// Bestimmt, ob die Definition umbenannt werden kann.
        /// </summary>
        /// <param name="definition">Die Definition</param>
        /// <returns> <c>True</c>, wenn die Bibliotheksdefinition umbenannt werden kann, sonst <c>False</c>.</returns>
        internal bool CanRename(LibObjectDefinition definition)
        {
            // The same order is used in CanRename and CanMove: DWG and Catalogue are refused, the
            // current document is always allowed, and other sources are refused if a referencing
            // definition has a different object type.
            if (SourceType == LibSourceType.DWG || SourceType == LibSourceType.Catalogue)
                return false;

            if (SourceType == LibSourceType.CurrentDocument)
                return true;

            if (IsReferencedByDifferentType(definition))
                return false;

            return true;
        }


        /// <summary>
        /// Bestimmt, ob der Ordner umbenannt werden kann.
        /// </summary>
        /// <param name="folder">Der Bibliotheksordner.</param>
        /// <returns> <c>True</c>, wenn der Bibliotheksordner umbenannt werden kann, sonst <c>False</c>.</returns>
        internal bool CanRename(LibraryFolder folder)
        {
            if (SourceType == LibSourceType.DWG || SourceType == LibSourceType.Catalogue)
                return false;

            if (SourceType == LibSourceType.CurrentDocument)
                return true;

            if (ContainsMixedDefinitions(folder))
                return false;

            return true;
        }

        private bool IsReferencedByDifferentType(LibObjectDefinition definition)
        {
            // Resolving references goes through the reader, so this costs one lookup per
            // referencing id.
            return GetReferencingDefinitions(definition).Any(x => x.ObjectType != definition.ObjectType);
        }

        private bool ContainsMixedDefinitions(LibraryFolder folder)
        {
            foreach (var def in folder.CollectDefinitions())
            {
                if (IsReferencedByDifferentType(def))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Benennt die Defiinition um.
        /// </summary>
        /// <param name="definition">Die Defiinition.</param>
        /// <param name="newName"> Der neue Name.</param>
        /// <returns><c>True</c>, wenn der Name der Bibliotheksdefinition aktualisiert wurde, sonst <c>False</c>.</returns>
        internal bool Rename(LibObjectDefinition definition, string newName)
        {
            if (!IsNameValid(newName))
                return false;

            // A name that differs only in case counts as no change and returns false without
            // renaming.
            if (definition.Name.ToUpper() == newName.ToUpper())
                return false;

            // If the name is taken, a suffix is added, e.g. "Pump" becomes "Pump (2)". The name
            // actually used can differ from newName.
            var name = definition.Parent.FindFreeDefinitionName(newName);

            // The in-memory update comes before the reader call; if UpdateName throws, the reader
            // never changes.
            definition.UpdateName(name);
            Reader.Rename(definition, name);
            return true;
        }

        /// <summary>
        /// Benennt den Ordner um.
        /// </summary>
        /// <param name="folder">Den Ordner.</param>
        /// <param name="newName"> Der neue Name.</param>
        /// <returns><c>True</c>, wenn der Name des Bibliotheksordners aktualisiert wurde, sonst <c>False</c>.</returns>
        internal bool Rename(LibraryFolder folder, string newName)
        {
            if (!IsNameValid(newName))
                return false;

            // Folder renames follow the same case-insensitive no-change rule as definitions.
            // Parent must not be null, so the root cannot be renamed.
            if (folder.Name.ToUpper() == newName.ToUpper())
                return false;

            var name = folder.Parent.FindFreeFolderName(newName);

            folder.UpdateName(name);
            Reader.Rename(folder, name);
            return true;
        }

        /// <summary>
        /// Bestimmt, ob die Defintion in einen andere Ordner verschoben werden kann.
        /// </summary>
        /// <param name="definition">Die Definition.</param>
        /// <returns><c>True</c>, wenn die Bibliotheksdefinition verschoben werden kann, sonst <c>False</c>.</returns>
        internal bool CanMove(LibObjectDefinition definition)
        {
            if (SourceType == LibSourceType.DWG || SourceType == LibSourceType.Catalogue)
                return false;

            if (SourceType == LibSourceType.CurrentDocument)
                return true;

            if (IsReferencedByDifferentType(definition))
                return false;

            return true;
        }

        /// <summary>
        /// Bestimmt, ob der Ordner in einen andere Ordner verschoben werden kann.
        /// </summary>
        /// <param name="folder">Den Ordner.</param>
        /// <returns><c>True</c>, wenn der Bibliotheksordner verschoben werden kann, sonst <c>False</c>.</returns>
        internal bool CanMove(LibraryFolder folder)
        {
            if (SourceType == LibSourceType.DWG || SourceType == LibSourceType.Catalogue)
                return false;

            if (SourceType == LibSourceType.CurrentDocument)
                return true;

            if (ContainsMixedDefinitions(folder))
                return false;

            return true;
        }

        /// <summary>
        /// Verschix die übergebene Defition in einen anderen Ordner.
        /// </summary>
        /// <param name="definition">Die Defintion.</param>
        /// <param name="target">Der Ziel-Ordner.</param>
        /// <returns><c>True</c>, wenn sich die Bibliotheksdefinition in eine andere Ordner verschoben wurde, sonst <c>False</c>.</returns>
        /// <exception cref="System.InvalidOperationException">Root folder cannot contain definitions</exception>
        internal bool Move(LibObjectDefinition definition, LibraryFolder target)
        {
            // Definitions may only live in subfolders, never directly in the root.
            if (target == MainFolder)
                throw new InvalidOperationException("Root folder cannot contain definitions");

            if (definition.Parent == target)
                return false;

            // Null means keep the current name; a free name is picked only when the target already
            // has the same name.
            string name = null;
            if (target.ContainsDefinition(definition.Name))
                name = target.FindFreeDefinitionName(definition.Name);

            // The reader moves first; then the tree is updated. The name changes only after
            // MoveTo, so the duplicate check runs inside the target.
            Reader.Move(definition, target, name);

            definition.MoveTo(target);

            if (name != null)
                definition.UpdateName(name);

            return true;
        }

        /// <summary>
        /// Verschix die übergebene Ordner in den Root-Ordner.
        /// </summary>
        /// <param name="folder">Den Ordner.</param>
        /// <returns><c>True</c>, wenn sich der Bibliotheksordner in den Root-Ordner verschoben wurde, sonst <c>False</c>.</returns>
        internal bool MoveToRoot(LibraryFolder folder)
        {
            return Move(folder, MainFolder);
        }

        /// <summary>
        /// Verschix die übergebene Ordner in einen anderen Ordner.
        /// </summary>
        /// <param name="folder">Die Defintion.</param>
        /// <param name="target">Der Ziel-Ordner.</param>
        /// <returns> <c>True</c>, wenn die Bibliotheksordner verschoben wurde, sonst <c>False</c>.</returns>
        internal bool Move(LibraryFolder folder, LibraryFolder target)
        {
            // Moving into the current parent does nothing and returns false. Moving a folder into
            // its own subtree is refused the same way.
            if (folder.Parent == target)
                return false;

            for (LibraryFolder f = target; f != null; f = f.Parent)
            {
                if (f == folder)
                    return false;
            }

            string name = null;
            if (target.ContainsFolder(folder.Name))
                name = target.FindFreeFolderName(folder.Name);

            Reader.Move(folder, target, name);

            folder.MoveTo(target);

            if (name != null)
                folder.UpdateName(name);

            return true;
        }

        /// <summary>
        /// Kopiert die übergebene Ordner in den Root-Ordner.
        /// </summary>
        /// <param name="folder">Den Ordner.</param>
        /// <param name="objectFilter">Der Wörterbuch, der die Objektfilter enthält.</param>
        /// <returns> Der Ordner, sofern die Kopieren erfolgreich am Ziel kopiert wurde ,sonst <c>Null</c>.</returns>
        internal LibraryFolder CopyToRoot(LibraryFolder folder, ISet<LibraryObjectType> objectFilter)
        {
            return Copy(folder, MainFolder, objectFilter);
        }

        /// <summary>
        /// Kopiert die übergebene Ordner in ein neuen Ordner.
        /// </summary>
        /// <param name="folder">Der Ordner.</param>
        /// <param name="target">Der Ziel-Ordner.</param>
        /// <param name="objectFilter">Der Wörterbuch, der die Objektfilter enthält.</param>
        /// <returns> Der Bibliotheksordner, sofern die Kopieren erfolgreich am Ziel kopiert wurde ,sonst <c>Null</c>.</returns>
        internal LibraryFolder Copy(LibraryFolder folder, LibraryFolder target, ISet<LibraryObjectType> objectFilter)
        {
            // A null target means the root.
            var companyFolder = target ?? MainFolder;

            string folderName = null;
            if (companyFolder.ContainsFolder(folder.Name))
                folderName = companyFolder.FindFreeFolderName(folder.Name);

            // Referenzen aktualisieren
            void UpdateRefs(LibraryFolder f)
            {
                foreach (var def in f.Items)
                {
                    foreach (var refDef in GetReferencedDefinitions(def))
                    {
                        refDef.AddReferencingDefinition(def.Id);
                    }
                }

                foreach (var sub in f.Folders)
                {
                    UpdateRefs(sub);
                }
            }

            // The reader may leave out types per objectFilter; null means the copy failed.
            var newFolder = Reader.Copy(folder, companyFolder, folderName, objectFilter);

            if (newFolder == null)
                return null;

            UpdateRefs(newFolder);
            return newFolder;
        }

        /// <summary>
        /// Kopierts die ausgewählte Definition aus der Library in einen anderen Ordner.
        /// </summary>
        /// <param name="definition">Die Defintion.</param>
        /// <param name="target">Der Ziel-Ordner.</param>
        /// <returns>Die Bibliotheksdefinition, sofern die Kopieren erfolgreich am Ziel kopiert wurde, sonst <c>Null</c>.</returns>
        /// <exception cref="System.ArgumentException">Cannot copy to root</exception>
        internal LibObjectDefinition Copy(LibObjectDefinition definition, LibraryFolder target)
        {
            // Definitions cannot be copied into the root, so a null target is refused here; folder
            // copies instead treat null as the root.
            if (target == null)
                throw new ArgumentException("Cannot copy to root");

            string name = null;

            if (target.ContainsDefinition(definition.Name))
                name = target.FindFreeDefinitionName(definition.Name);

            var newDefinition = Reader.Copy(definition, target, name);

            if (newDefinition == null)
                return null;

            // Referenzen aktualisieren
            foreach (var refDef in GetReferencedDefinitions(newDefinition))
            {
                refDef.AddReferencingDefinition(newDefinition.Id);
            }

            return newDefinition;
        }

        /// <summary>
        /// A name containing any of these characters is refused; the backslash is also the path
        /// separator.
        /// </summary>
        private static readonly string[] _InvalidCharacters =
        {
            "/", "\\", ":", "*", "?", "\"", "<", ">", "|", "@"
        };

        /// <summary>
        /// Bestimmt, ob die gewählte Name valid ist.
        /// </summary>
        /// <param name="name">Der überprüfte Name.</param>
        /// <returns> <c>True</c>, wenn die Name valid ist, sonst <c>False</c>.</returns>
        public static bool IsNameValid(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
                return false;

            if (_InvalidCharacters.Any(c => name.Contains(c)))
                return false;
            return true;
        }

        #region ILibFolderCollection

        public IEnumerable<LibraryFolder> Folders => MainFolder.Folders;

        /// <summary>
        /// Fügt ein neuen Ordner alss Subordner ein.
        /// </summary>
        /// <param name="displayName">Der Name.</param>
        /// <returns>Der neue Ordner.</returns>
        public LibraryFolder AddFolder(string displayName)
        {
            return MainFolder.AddFolder(displayName);
        }

        /// <summary>
        /// Fügt ein neuen Ordner alss Subordner ein.
        /// </summary>
        /// <param name="id">Die Id.</param>
        /// <param name="data">Die Metadata.</param>
        /// <returns>Der neue Ordner.</returns>
        public LibraryFolder AddFolder(Guid id, LibMetaData data)
        {
            return MainFolder.AddFolder(id, data);
        }

        /// <summary>
        /// Normalisiert das Ordners und legt ein neues Ordner unter seine übergebene Übergeordnete.
        /// </summary>
        /// <param name="targetFolder">Der Bibliotheksordner.</param>
        /// <param name="folderName">Der Ordnername</param>
        /// <returns>Der neue Ordner.</returns>
        /// <exception cref="System.ArgumentException">unknown target folder</exception>
        internal LibraryFolder CreateFolder(ILibFolderCollection targetFolder, string folderName)
        {
            LibraryFolder parentFolder;

            // The library itself stands for its root folder.
            if (targetFolder is Library)
                parentFolder = MainFolder;
            else if (targetFolder is LibraryFolder)
                parentFolder = (LibraryFolder)targetFolder;
            else
                throw new ArgumentException("unknown target folder");

            // A folder name that is already taken gets a numbered suffix before the reader creates
            // the folder.
            var name = parentFolder.FindFreeFolderName(folderName);

            return Reader.CreateFolder(parentFolder, name);
        }

        #endregion

        /// <summary>
        /// Wird aufgerufen, wenn prüft werden soll ob die Bibliothek die Definition enthält.
        /// </summary>
        /// <param name="newName">Der neue Name</param>
        /// <returns> <c>true</c>, wenn die Bibliothek die Definition beinhaltet, sonst <c>false</c>.</returns>
        public bool ContainsDefinition(string newName)
        {
            return MainFolder.ContainsDefinition(newName);
        }

        /// <summary>
        /// Prüft, ob vorhandene Bibliothek die init. Order beinhaltet .
        /// </summary>
        /// <param name="newName"> Der neue Name.</param>
        /// <returns><c>true</c>, wenn die Ordner existiert, sonst <c>false</c>.</returns>
        public bool ContainsFolder(string newName)
        {
            return MainFolder.ContainsFolder(newName);
        }

        /// <summary>
        /// Sucht den freien Ordnername in den übergebene Ordnername.
        /// </summary>
        /// <param name="name">Der Name.</param>
        /// <returns> Der freie Ordnername.</returns>
        public string FindFreeFolderName(string name)
        {
            return MainFolder.FindFreeFolderName(name);
        }
    }
}
