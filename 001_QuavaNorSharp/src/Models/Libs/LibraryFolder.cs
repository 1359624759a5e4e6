/*
 * Keeps a named hierarchy of library folders that hold object definitions, and resolves
 * backslash-separated paths through it. Folders are created through the base tree's Get with
 * creation enabled. Adding a folder whose display name already exists therefore reuses that child
 * and overwrites its fields. Lookups split a path into segments and walk child folders one segment
 * at a time, comparing names case-insensitively. They then search the final folder's items.
 * CollectDefinitions and ContainsReferencedDefinitions recurse through every subfolder.
 */
using Cpl_Net;
using NetBase.Model.General;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuavaNorSharp.Models.Libs
{
    public class LibraryFolder : Tree<LibObjectDefinition>, ILibFolderCollection
    {
        
        public LibraryFolder()
        {
        }

        /// <summary>
        /// Delegates with an empty Guid, so folders made from a name alone all share the same Id.
        /// </summary>
        public LibraryFolder(string name) : this(Guid.Empty, name)
        {
            
        }

        /// <summary>
        /// Name and DisplayName start equal. DisplayName is what the base tree matches when adding
        /// children, while Name is what the path lookups compare.
        /// </summary>
        public LibraryFolder(Guid id, string name)
        {
            Id = id;
            Name = name;
            DisplayName = name;
        }
        
        public Guid Id { get; private set; }

        public IEnumerable<LibraryFolder> Folders => Nodes.Cast<LibraryFolder>();

        public Label Description { get; } = new Label();

        public string Name { get; private set; }

        /// <summary>
        /// Hides the base Parent. It is null for the root, and also when the parent is not a
        /// LibraryFolder.
        /// </summary>
        public new LibraryFolder Parent => base.Parent as LibraryFolder;

        public DateTime CreationTime { get; private set; }

        public DateTime ChangedTime { get; private set; }

        /// <summary>
        /// Built recursively from the root down, with each segment followed by a backslash; a root
        /// "Lib" with child "Motors" gives "Lib\Motors\". A blank name yields null, and a blank
        /// parent path is skipped, so an unnamed root adds nothing.
        /// </summary>
        public string Path
        {
            get
            {
                if (string.IsNullOrWhiteSpace(Name)) return null;
                string folderName = string.Concat(Name, @"\");
                if (Parent == null) return folderName;
                string parentName = Parent.Path;
                return string.IsNullOrWhiteSpace(parentName) ? folderName : string.Concat(parentName, folderName);
            }
        }

        /// <summary>
        /// Both timestamps are reset to now even when a child with this display name already
        /// existed and is reused.
        /// </summary>
        public LibraryFolder AddFolder(string displayName)
        {
            LibraryFolder folder = Get<LibraryFolder>(displayName, true);
            folder.Name = displayName;
            folder.CreationTime = DateTime.Now;
            folder.ChangedTime = DateTime.Now;
            return folder;
        }

        /// <summary>
        /// Restores a folder from stored metadata. The id, description and timestamps come from
        /// data rather than being generated.
        /// </summary>
        public LibraryFolder AddFolder(Guid id, LibMetaData data)
        {
            LibraryFolder folder = Get<LibraryFolder>(data.Name, true);
            folder.Id = id;
            folder.Name = data.Name;
            folder.Description.ParseFormattedLabel(data.Label);
            folder.CreationTime = data.CreationTime;
            folder.ChangedTime = data.ChangedTime;
            return folder;
        }

        /// <summary>
        /// Drops one trailing backslash so "A\B\" and "A\B" split into the same two segments.
        /// </summary>
        private string[] SplitPath(string path)
        {
            if (path.EndsWith(@"\")) path = path.Substring(0, path.Length - 1);
            return path.Split('\\');
        }
        
        /// <summary>
        /// Searches only below this folder: the first segment must match a direct child, so this
        /// folder's own name is not part of the path.
        /// </summary>
        public LibraryFolder FindFolder(string folderPath)
        {

            var path = SplitPath(folderPath);
            return FindFolder(path, 0);

        }

        /// <summary>
        /// The last segment names the definition and the earlier segments name the folder; with one
        /// segment this folder's own items are searched. For example, "Sub\Valve" finds child Sub
        /// and then its definition Valve, and a missing folder gives null.
        /// </summary>
        public LibObjectDefinition FindDefinition(string definitionPath)
        {
            var path = SplitPath(definitionPath);
            if (path.Length == 0) return null;
            string name = path.Last();
            if (path.Length > 1)
            {
                string[] rest = path.Take(path.Length - 1).ToArray();
                LibraryFolder folder = FindFolder(rest, 0);
                return folder?.FindDefinitionByName(name);
            }

            return FindDefinitionByName(name);
        }


        /// <summary>
        /// Returns the matching folder at the last segment and otherwise recurses into it. The
        /// first child whose upper-cased name matches wins, with no backtracking to other children.
        /// </summary>
        private LibraryFolder FindFolder(string[] path, int currentIndex)
        {

            if (currentIndex >= path.Length) return null;
            var folderName = path[currentIndex].ToUpper();

            foreach (var folder in Folders)
            {
                if (folder.Name.ToUpper() == folderName)
                {
                    var next = currentIndex + 1;
                    if (next == path.Length) return folder;
                    return folder.FindFolder(path, next);
                }
                
            }

            return null;
        }

        /// <summary>
        /// Only this folder's own items are searched, not its subfolders.
        /// </summary>
        private LibObjectDefinition FindDefinitionByName(string definitionName)
        {
            var def_name = definitionName.ToUpper();
            foreach (var def in Items)
            {
                if (def.Name.ToUpper() == def_name) return def;
            }

            return null;
        }

        /// <summary>
        /// Lazily yields subfolder definitions depth-first before this folder's own items, so
        /// deeper definitions come first.
        /// </summary>
        public IEnumerable<LibObjectDefinition> CollectDefinitions()
        {
            foreach (var folder in Folders)
            {
                foreach (var def in folder.CollectDefinitions())
                {
                    yield return def;
                }
            }
            foreach (var def in Items) yield return def;
            
            
        }

        /// <summary>
        /// Only detaches the folder from this folder's child list; the removed folder's Parent is
        /// left as it was.
        /// </summary>
        public void Remove(LibraryFolder folder)
        {
            Nodes.Remove(folder);
        }

        public bool ContainsDefinition(string newName)
        {
            string name = newName.ToUpper();
            return this.Items.Any(def => def.Name.ToUpper() == name);
        }

        public bool ContainsFolder(string newName)
        {
            string name = newName.ToUpper();
            return this.Folders.Any(folder => folder.Name.ToUpper() == name);
        }

        public string FindFreeDefinitionName(string newName)
        {
            return FindFreeName(newName, true);
        }

        public string FindFreeFolderName(string newName)
        {
            return FindFreeName(newName, false);
        }

        /// <summary>
        /// Tries newName, then "newName (2)", "newName (3)" and so on, until the name is unused
        /// among definitions (true) or direct subfolders (false). With "Pump" and "Pump (2)" taken,
        /// it returns "Pump (3)".
        /// </summary>
        private string FindFreeName(string newName, bool ItemOrFolder)
        {
            int counter = 1;
            string result = newName;
            while (ItemOrFolder ? ContainsDefinition(result) : ContainsFolder(result))
            {
                counter += 1;
                result = $"{newName} ({counter})";
            }

            return result;
        }

        
        /// <summary>
        /// Rejects a name that another sibling already uses, ignoring case. This folder is
        /// excluded, so a change of casing alone is allowed. Both names are updated so the base
        /// tree's display-name lookup stays in step with Name.
        /// </summary>
        internal void UpdateName(string newName)
        {
            if (Parent.Folders.Any(folder => folder != this && folder.Name.ToUpper() == newName.ToUpper())) throw new InvalidOperationException("duplicate folder name");
            Name = newName;
            DisplayName = newName;
        }

        /// <summary>
        /// Limits moves to LibraryFolder targets and internal callers.
        /// </summary>
        internal new void MoveTo(LibraryFolder target)
        {
            base.MoveTo(target);
        }

        /// <summary>
        /// Checks this folder's own items first, then recurses through subfolders, stopping at the
        /// first referenced definition.
        /// </summary>
        public bool ContainsReferencedDefinitions()
        {
            if (Items.Any(item => item.IsReferenced)) return true;
            return Folders.Any(folder => folder.ContainsReferencedDefinitions());
        }

        internal void UpdateDescription(string newDescription)
        {
            Description.ParseFormattedLabel(newDescription);
        }
    }
}
