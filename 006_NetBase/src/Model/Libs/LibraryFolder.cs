using NetBase.Model.General;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NetBase.Model.Libs
{
    /// <summary>
    /// Benutzerdefinierte Ordner zur Ordnung der Arbeitsmittel innerhalb der Bibliothek.
    /// </summary>
    public class LibraryFolder : Tree<LibObjectDefinition>, ILibFolderCollection
    {
        /// <summary>
        /// Gets das Etikett des Ordners.
        /// </summary>
        /// <value>
        /// Die Etikett des Ordners.
        /// </value>
        public Label Description { get; } = new Label();

        public LibraryFolder() { }

        /// <summary>
        /// Guid.Empty marks the root library folder.
        /// </summary>
        public LibraryFolder(string name) : this(Guid.Empty, name)
        {
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="LibraryFolder"/>-Klasse.
        /// </summary>
        /// <param name="id">Die Guid des Ordners.</param>
        /// <param name="name">Der Name des Ordners.</param>
        public LibraryFolder(Guid id, string name)
        {
            Id = id;
            Name = name;
            DisplayName = name;
        }

        /// <summary>
        /// Gets die Guid des Ordners.
        /// </summary>
        /// <value>
        /// Die Guid des Ordners.
        /// </value>
        public Guid Id { get; private set; }     // id == guid.empty => Root-Library-Order

        /// <summary>
        /// Gets die Sub-Ordner des Ordners.
        /// </summary>
        /// <value>
        /// Die Subordner des Ordners.
        /// </value>
        public IEnumerable<LibraryFolder> Folders => Nodes.Cast<LibraryFolder>();

        /// <summary>
        /// Gets den Name des Ordners.
        /// </summary>
        /// <value>
        /// Der Name des Ordners.
        /// </value>
        public string Name { get; private set; }

        /// <summary>
        /// Gets den übergeordneten Ordner.
        /// </summary>
        /// <value>
        /// Der übergeordnete Ordner.
        /// </value>
        public new LibraryFolder Parent => base.Parent as LibraryFolder;

        /// <summary>
        /// Gets das Erstellungsdatum des Ordners.
        /// </summary>
        /// <value>
        /// Das Erstellungsdatum der Ordner.
        /// </value>
        public DateTime CreationTime { get; private set; }

        /// <summary>
        /// Gets das Datum der letzten Änderung des Ordners.
        /// </summary>
        /// <value>
        /// Das Datum der letzten Änderung des Ordners.
        /// </value>
        public DateTime ChangedTime { get; private set; }

        /// <summary>
        /// Gets der gesamte Pfad des Ordners mit allen Subordner.
        /// </summary>
        /// <value>
        /// Der gesamte Pfad des Ordners.
        /// </value>
        public string Path
        {
            get
            {
                // A nameless folder, like the root, contributes nothing, so paths start below it.
                if (string.IsNullOrWhiteSpace(Name))
                    return null;

                // Each segment ends with a backslash, e.g. "A\B\". Definition paths rely on this
                // when they append the name.
                var path = Name + "\\";

                if (Parent == null)
                    return path;

                var parentPath = Parent.Path;

                return !string.IsNullOrWhiteSpace(parentPath) ? parentPath + path : path;
            }
        }

        /// <summary>
        /// Fügt ein neuen init. Ordner ein.
        /// </summary>
        /// <param name="displayName">Der Name des Ordners.</param>
        /// <returns>Der neue init. Ordner.</returns>
        public LibraryFolder AddFolder(string displayName)
        {
            // Get with true presumably finds or creates the child folder by this name; the times
            // are set to the current time on every call.
            var folder = Get<LibraryFolder>(displayName, true);
            folder.Name = displayName;
            folder.CreationTime = DateTime.Now;
            folder.ChangedTime = DateTime.Now;
            return folder;
        }

        /// <summary>
        /// Fügt emn neuen Ordner in einen bestehenden Ordner ein.
        /// </summary>
        /// <param name="id">Die Guid.</param>
        /// <param name="data">Die Metadata.</param>
        /// <returns>Der neue Ordner.</returns>
        public LibraryFolder AddFolder(Guid id, LibMetaData data)
        {
            // The same call with stored metadata sets the id, label and times from the data
            // instead of the current time.
            var folder = Get<LibraryFolder>(data.Name, true);
            folder.Id = id;
            folder.Name = data.Name;
            folder.Description.ParseFormattedLabel(data.Label);
            folder.CreationTime = data.CreationTime;
            folder.ChangedTime = data.ChangedTime;
            return folder;
        }

        /// <summary>
        /// Normalisiert ein Array.
        /// </summary>
        /// <param name="path">Der Pfad.</param>
        /// <returns>Ein Zeichenfolgearray.</returns>
        private string[] SplitPath(string path)
        {
            // One trailing backslash is dropped, so "A\B\" and "A\B" split alike. An empty path
            // gives one empty segment, not zero.
            if (path.EndsWith("\\"))
                path = path.Substring(0, path.Length - 1);
            return path.Split(new[] { '\\' });
        }

        /// <summary>
        /// Sucht den Ordner anhand den übergebene Pfad.
        /// </summary>
        /// <param name="folderPath">Der zu suchende Ordnerpfad.</param>
        /// <returns>Der gefundene Order.</returns>
        public LibraryFolder FindFolder(string folderPath)
        {
            var path = SplitPath(folderPath);
            return FindFolder(path, 0);
        }

        /// <summary>
        /// Sucht die Bibliotheksdefinition mit dein übergebenn Pfad.
        /// </summary>
        /// <param name="definitionPath">Der Pfad.</param>
        /// <returns>Der Bibliotheksdefintion.</returns>
        internal LibObjectDefinition FindDefinition(string definitionPath)
        {
            var path = SplitPath(definitionPath);

            if (path.Length == 0)
                return null;

            var definitionName = path.Last();

            // All segments but the last name folders; the last names the definition. A single
            // segment is searched only in this folder.
            if (path.Length > 1)
            {
                // wurde ein Ordner bestimmt
                var folderPath = path.Take(path.Length - 1).ToArray();
                var folder = FindFolder(folderPath, 0);
                return folder?.FindDefinitionByName(definitionName);
            }

            return FindDefinitionByName(definitionName);
        }

        /// <summary>
        /// Sucht den Ordner anhand dem übergebenen Arraypfad.
        /// </summary>
        /// <param name="path">Der Arraypfad.</param>
        /// <param name="currentIndex">Ist Liste der Pfade arbeitet.</param>
        /// <returns>Der Ordner.</returns>
        private LibraryFolder FindFolder(string[] path, int currentIndex)
        {
            if (currentIndex >= path.Length)
                return null;

            // Matching is case-insensitive. Only the first folder with a matching name is
            // followed, and a miss lower down is not tried against other folders.
            var folderName = path[currentIndex].ToUpper();
            foreach (var folder in Folders)
            {
                if (folder.Name.ToUpper() != folderName)
                    continue;

                var nextIndex = currentIndex + 1;

                if (nextIndex == path.Length)
                    return folder;

                return folder.FindFolder(path, nextIndex);
            }

            return null;
        }

        /// <summary>
        /// Sucht das Bibliotheks-Objekt-Defintion anhand den Defintionname.
        /// </summary>
        /// <param name="definitionName">Der ObjektDefintionsname.</param>
        /// <returns>Die Objekt-Defintion.</returns>
        private LibObjectDefinition FindDefinitionByName(string definitionName)
        {
            var name = definitionName.ToUpper();
            foreach (var def in Items)
            {
                if (def.Name.ToUpper() == name)
                    return def;
            }
            return null;
        }

        /// <summary>
        /// Sammlelt die Definitionen in aktuelle Ordner basier auf DFS.
        /// </summary>
        /// <returns>Die Aufzählung von Libraydefinition.</returns>
        public IEnumerable<LibObjectDefinition> CollectDefinitions()
        {
            // Definitions in subfolders come before this folder's own definitions, depth first.
            foreach (var subFolder in Folders)
            {
                foreach (var def in subFolder.CollectDefinitions())
                {
                    yield return def;
                }
            }

            foreach (var def in Items)
            {
                yield return def;
            }
        }

        /// <summary>
        /// Entfernt ein bestimmter Ordner aus der Liste der Ordner.
        /// </summary>
        /// <param name="folder">Der entfernende Ordner.</param>
        public void Remove(LibraryFolder folder)
        {
            // Detaches only the folder node; the definitions in it keep their Parent reference.
            Nodes.Remove(folder);
        }

        /// <summary>
        /// Wird aufgerufen, wenn prüft werden soll ob der Ordner die neue Name enthält.
        /// </summary>
        /// <param name="newName">Der neue Name.</param>
        /// <returns>True, wenn die Ordner mit dem neuen Name existiert, sonst false.</returns>
        public bool ContainsDefinition(string newName)
        {
            var uppper = newName.ToUpper();
            return Items.Any(def => def.Name.ToUpper() == uppper);
        }

        /// <summary>
        /// Prüft, ob ein Ordner dein neuen Namen enthält.
        /// </summary>
        /// <param name="newName">Der neue Name.</param>
        /// <returns><c> True</c>, wenn die Ordner existiert, sonst <c> False</c>.</returns>
        public bool ContainsFolder(string newName)
        {
            var uppper = newName.ToUpper();
            return Folders.Any(folder => folder.Name.ToUpper() == uppper);
        }

        /// <summary>
        /// Sucht ein freien Name für ein neuen Bibliotheksdefinition.
        /// </summary>
        /// <param name="newName">Der neue Name.</param>
        /// <returns>Der freie Name.</returns>
        public string FindFreeDefinitionName(string newName)
        {
            return FindFreeName(newName, true);
        }

        /// <summary>
        /// Sucht ein freien Namen für ein neuen Order.
        /// </summary>
        /// <param name="newName">Der neue Name.</param>
        /// <returns>Der freie Name.</returns>
        public string FindFreeFolderName(string newName)
        {
            return FindFreeName(newName, false);
        }

        /// <summary>
        /// Sucht der neue Freie Pfad in definitio oder init. Ordner.
        /// </summary>
        /// <param name="newName">Die neue Name.</param>
        /// <param name="ItemOrFolder">Falls <c> True</c>, es Wird beinflusst die Definition , sonst der Ordner.</param>
        /// <returns>Der Freie Name.</returns>
        private string FindFreeName(string newName, bool ItemOrFolder)
        {
            var counter = 1;
            var name = newName;

            // Numbering starts at 2, e.g. "X", "X (2)", "X (3)". Matching is case-insensitive.
            while (ItemOrFolder ? ContainsDefinition(name) : ContainsFolder(name))
            {
                counter++;
                name = $"{newName} ({counter})";
            }

            return name;
        }

        /// <summary>
        /// Aktualisiert der Pfad des Ordners.
        /// </summary>
        /// <param name="newName">Der neue Name.</param>
        /// <exception cref="System.InvalidOperationException">duplicate folder name</exception>
        internal void UpdateName(string newName)
        {
            // Parent must not be null, so the root cannot be renamed. The check also finds this
            // folder itself, so a change only in case throws.
            if (Parent.ContainsFolder(newName))
                throw new InvalidOperationException("duplicate folder name");

            Name = newName;
            DisplayName = newName;
        }

        /// <summary>
        /// Aktualisiert der übergeordneten Ordner.
        /// </summary>
        /// <param name="target">Der Ziel-Ordner.</param>
        internal void MoveTo(LibraryFolder target)
        {
            base.MoveTo(target);
        }

        /// <summary>
        /// Prüft der Ordner referenzierte Definitionen enthält.
        /// </summary>
        /// <returns><c>True</c>, wenn es Ordner referenzierte Definitionen, sonst <c>False</c>.</returns>
        public bool ContainsReferencedDefinitions()
        {
            if (Items.Any(item => item.IsReferenced))
                return true;

            // Recursive: true as soon as any definition in the subtree is referenced.
            return Folders.Any(folder => folder.ContainsReferencedDefinitions());
        }

        /// <summary>
        /// Aktualisiert das Etikett des Ordners.
        /// </summary>
        /// <param name="newDescription">die neue Etikete.</param>
        internal void UpdateDescription(string newDescription)
        {
            Description.ParseFormattedLabel(newDescription);
        }
    }
}
