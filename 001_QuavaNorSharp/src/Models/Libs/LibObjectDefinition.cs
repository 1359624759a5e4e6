/*
 * Holds one entry of a library tree: its identity, metadata copied from a LibMetaData, and two
 * lists of Guids for the definitions that reference it and that it references. Every change to
 * name, description, item number or the referenced-by list goes through a method that then
 * rebuilds DisplayName, so the cached text stays in step with IsReferenced, IsNamed and the
 * description. Library makes the mutating calls and keeps its reader in step. Parent links the
 * entry to the LibraryFolder that holds it and is changed only through MoveTo.
 */
using QuavaNorSharp.Models.General;
using Cpl_Net;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuavaNorSharp.Models.Libs
{
    public class LibObjectDefinition
    {
        /// <summary>
        /// Ids of definitions that reference this one; a non-empty list marks the entry as
        /// referenced and adds the leading dot to DisplayName.
        /// </summary>
        private readonly List<Guid> _IsReferencedBy;
        /// <summary>
        /// Ids of the definitions this one references; Library resolves them through its reader.
        /// </summary>
        private readonly List<Guid> _IsReferencing;
        /// <summary>
        /// Fallback text shown when the entry has neither a real name nor a description.
        /// </summary>
        private static readonly Message _MessageNoName = new Message("ATH_OBJ_234", "unbenannt");

        public LibObjectDefinition(LibraryFolder parent, Guid id, LibMetaData data, IReadOnlyCollection<Guid> referencedBy, IReadOnlyCollection<Guid> references, bool isUsed)
        {
            Parent = parent;
            Id = id;
            Name = data.Name;
            IsUsed = isUsed;
            Description = NetBase.Model.General.Label.Parse(data.Label);
            ObjectType = data.Type;
            CreationTime = data.CreationTime;
            ChangedTime = data.ChangedTime;
            ItemNumber = data.ItemNumber;
            // The incoming collections are copied into private lists, so later changes through
            // Update or Add/RemoveReferencingDefinition never touch the caller's collections; null
            // becomes an empty list.
            _IsReferencedBy = (referencedBy != null) ? referencedBy.ToList() : new List<Guid>();
            _IsReferencing = (references != null) ? references.ToList() : new List<Guid>();
            // Must run last, after Name, Description and the referenced-by list are set, because
            // the display text is built from them.
            DisplayName = this.GenerateDisplayName();
        }

        /// <summary>
        /// Refreshes metadata in place; Name and ObjectType keep their current values, and the
        /// existing Label object is re-parsed rather than replaced.
        /// </summary>
        public void Update(LibMetaData data, IReadOnlyCollection<Guid> referencedBy, IReadOnlyCollection<Guid> references, bool isUsed)
        {
            this.Description.ParseFormattedLabel(data.Label);
            CreationTime = data.CreationTime;
            ChangedTime = data.ChangedTime;
            ItemNumber = data.ItemNumber;
            IsUsed = isUsed;

            // The lists are cleared and refilled instead of reassigned because they are readonly
            // and IsReferencedBy and IsReferencing hand out these same list instances.
            _IsReferencedBy.Clear();
            if (referencedBy != null)
            {
                _IsReferencedBy.AddRange(referencedBy);
            }
            _IsReferencing.Clear();
            if (references != null)
            {
                _IsReferencing.AddRange(references);
            }

            DisplayName = this.GenerateDisplayName();
        }

        /// <summary>
        /// Builds the text as a '.' prefix when referenced, then either the name followed by a
        /// space and the description, or, for an unnamed entry, the description alone or the
        /// fallback message. Example: name "Beam", description "Steel" and one referrer give ".Beam
        /// Steel"; a Guid-shaped name with an empty description and no referrers gives the fallback
        /// message text alone.
        /// </summary>
        private string GenerateDisplayName()
        {
            string displayName = String.Empty;

            if (IsReferenced)
            {
                displayName += ".";
            }

            // A description that is only whitespace counts as absent.
            string desc = this.Description.GetDefaultLocalization();
            bool hasDesc = !String.IsNullOrWhiteSpace(desc);

            if (!IsNamed)
            {
                if (hasDesc)
                {
                    displayName += desc;
                }
                else
                {
                    displayName += $"{_MessageNoName}";
                }
            }
            else
            {
                displayName += this.Name;

                if (hasDesc)
                {
                    displayName = displayName + " " + desc;
                }
            }

            return displayName;
        }

        /// <summary>
        /// Removes one occurrence of the id and does nothing if it is absent; when the last
        /// referrer goes, the rebuilt DisplayName loses its dot.
        /// </summary>
        internal void RemoveReferencingDefinition(Guid id)
        {
            this._IsReferencedBy.Remove(id);
            this.DisplayName = this.GenerateDisplayName();
        }

        /// <summary>
        /// An id already in the list is ignored, so this method never adds the same referrer twice.
        /// </summary>
        internal void AddReferencingDefinition(Guid id)
        {
            if (_IsReferencedBy.Contains(id))
            {
                return;
            }
            this._IsReferencedBy.Add(id);
            this.DisplayName = this.GenerateDisplayName();
        }

        /// <summary>
        /// Throws when the parent folder already holds a definition with newName, so callers pick a
        /// free name through FindFreeDefinitionName first; without a parent no check is made.
        /// </summary>
        public void UpdateName(string newName)
        {
            if (Parent != null && Parent.ContainsDefinition(newName))
            {
                throw new InvalidOperationException("duplicate definition name");
            }
            this.Name = newName;
            this.DisplayName = this.GenerateDisplayName();
        }

        /// <summary>
        /// Only changes the in-memory tree: removes the entry from the old folder, adds it to the
        /// target, then repoints Parent. Name clashes in the target are not resolved here.
        /// </summary>
        internal void MoveTo(LibraryFolder target)
        {
            if (Parent == null)
            {
                throw new InvalidOperationException("definition is not part of a library");
            }
            this.Parent.Remove(this);
            target.Add(this);
            this.Parent = target;
        }

        /// <summary>
        /// Non-editable object types reject the change before the label is touched.
        /// </summary>
        public void UpdateDescription(string newDescription)
        {
            if (!this.IsEditable)
            {
                throw new InvalidOperationException();
            }
            this.Description.ParseFormattedLabel(newDescription);
            this.DisplayName = this.GenerateDisplayName();
        }

        public void UpdateItemNumber(string newItemNumber)
        {
            if (!this.IsEditable)
            {
                throw new InvalidOperationException();
            }
            ItemNumber = newItemNumber;
            this.DisplayName = this.GenerateDisplayName();
        }

        public Guid Id { get; }

        public string Name { get; private set; }

        public string DisplayName { get; private set; }

        public NetBase.Model.General.Label Description { get; }

        public string ItemNumber { get; private set; }

        public LibraryObjectType ObjectType { get; }

        public bool IsUsed { get; private set; }

        public bool IsReferenced => this.ReferencedByCount > 0;

        public bool HasReferences => (this.IsReferencing.Count > 0);

        public DateTime CreationTime { get; private set; }

        public DateTime ChangedTime { get; private set; }

        public int ReferencedByCount => this._IsReferencedBy.Count;

        public IReadOnlyCollection<Guid> IsReferencedBy => this._IsReferencedBy;

        public IReadOnlyCollection<Guid> IsReferencing => this._IsReferencing;

        public LibraryFolder Parent { get; private set; }

        public bool IsEditable => LibraryHelper.IsEditable(this.ObjectType);

        /// <summary>
        /// The parent path and the name are joined directly, with no separator inserted here; a
        /// null parent path yields just the name. Throws for a definition that has no folder.
        /// </summary>
        public string Path
        {
            get
            {
                if (this.Parent == null)
                {
                    throw new InvalidOperationException("definition is not part of a library");
                }
                string parentPath = this.Parent.Path;
                return (parentPath != null) ? parentPath + this.Name : this.Name;
            }
        }

        /// <summary>
        /// A name that is empty, whitespace or parses as a Guid counts as unnamed, so an entry
        /// whose name is Guid text is displayed by its description instead.
        /// </summary>
        public bool IsNamed
        {
            get
            {
                if (string.IsNullOrWhiteSpace(this.Name))
                {
                    return false;
                }
                Guid _;
                return !Guid.TryParse(this.Name, out _);
            }
        }
    }
}
