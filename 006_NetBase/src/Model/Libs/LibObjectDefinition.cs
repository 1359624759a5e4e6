using Cpl_Net;
using NetBase.Model.General;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NetBase.Model.Libs
{
    /// <summary>
    /// Enthalt die Metadata der Definition aus der Bibliothek.
    /// </summary>
    public class LibObjectDefinition
    {
        /// <summary>
        /// Liste mit den Objekt Ids, die auf diese Definition verweisen.
        /// </summary>
        private readonly List<Guid> _IsReferencedBy;

        /// <summary>
        /// Liste mit den Objekt Ids, die von dieser Definition referenziert werden.
        /// </summary>
        private readonly List<Guid> _IsReferencing;

        private static readonly Message _MessageNoName = new Message("ATH_OBJ_234", "unbenannt");

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="LibObjectDefinition"/>-Klasse.
        /// </summary>
        /// <param name="parent">Der Ordner, in dem die Definition liegt.</param>
        /// <param name="id">Die Guid der Definition.</param>
        /// <param name="data">Die Meta-Data der Defintion.</param>
        /// <param name="referencedBy">Die Source-Objekt-Ids, die auf diese Definition referenzieren.</param>
        /// <param name="references">Die Ids der Definitionen, auf die diese Definition verweist.</param>
        /// <param name="isUsed">Gibt an, ob die Bibliotheksdefinition verwendet wird.</param>
        public LibObjectDefinition(LibraryFolder parent, Guid id, LibMetaData data, IReadOnlyCollection<Guid> referencedBy, IReadOnlyCollection<Guid> references, bool isUsed)
        {
            // Parent may be null; the Path getter and MoveTo then throw, while UpdateName skips
            // its duplicate check.
            Parent = parent;
            Id = id;
            Name = data.Name;
            IsUsed = isUsed;

            // The label is parsed once here; Update and UpdateDescription later re-parse into this
            // same Label instance, because Description has no setter.
            Description = Label.Parse(data.Label);
            ObjectType = data.Type;
            CreationTime = data.CreationTime;
            ChangedTime = data.ChangedTime;
            ItemNumber = data.ItemNumber;

            // The incoming collections are copied, so later changes by the caller do not reach
            // this definition; null becomes an empty list.
            _IsReferencedBy = referencedBy?.ToList() ?? new List<Guid>();
            _IsReferencing = references?.ToList() ?? new List<Guid>();

            // Must run last: the display name reads IsReferenced, Name and Description, which are
            // all set above.
            DisplayName = GenerateDisplayName();
        }

        /// <summary>
        /// Aktualisiert die Meta-Data und die Referenzen der Definition.
        /// </summary>
        /// <param name="data">Die Meta-Data der Defintion.</param>
        /// <param name="referencedBy">Die Source-Objekt-Ids, die auf diese Definition referenzieren.</param>
        /// <param name="references">Die Ids der Definitionen, auf die diese Definition verweist.</param>
        /// <param name="isUsed">Gibt an, ob die Bibliotheksdefinition verwendet wird.</param>
        public void Update(LibMetaData data, IReadOnlyCollection<Guid> referencedBy, IReadOnlyCollection<Guid> references, bool isUsed)
        {
            // Name and ObjectType are not refreshed here; only UpdateName changes the name, and
            // the type is fixed at construction.
            Description.ParseFormattedLabel(data.Label);
            CreationTime = data.CreationTime;
            ChangedTime = data.ChangedTime;
            ItemNumber = data.ItemNumber;
            IsUsed = isUsed;

            // Both lists are replaced in place rather than merged; a null argument leaves the list
            // empty.
            _IsReferencedBy.Clear();
            if (referencedBy != null)
                _IsReferencedBy.AddRange(referencedBy);

            _IsReferencing.Clear();
            if (references != null)
                _IsReferencing.AddRange(references);

            // Recomputed because the reference count and label may have changed, and both are part
            // of the display name.
            DisplayName = GenerateDisplayName();
        }

        /// <summary>
        /// Gets die Id einer Definition.
        /// </summary>
        /// <value>
        /// Die Id einer Definition.
        /// </value>
        public Guid Id { get; }

        /// <summary>
        /// Gets den Name der Definition. 
        /// </summary>
        /// <value>
        /// Der Name der Definition.
        /// </value>
        public string Name { get; private set; }

        /// <summary>
        /// Gets den Anzeige-Name einer Definition, der sich aus den Namen, Etikett und Status zusammensetzt..
        /// </summary>
        /// <value>
        /// Der Anzeige-Name.
        /// </value>
        public string DisplayName { get; private set; }

        /// <summary>
        /// Gets das Etiketten der Definition.
        /// </summary>
        /// <value>
        /// Das Etiketten der Definition.
        /// </value>
        public Label Description { get; }

        /// <summary>
        /// Gets oder setzt die Artikelnummer der Definition.
        /// </summary>
        /// <value>
        /// Die Artikelnummer der Definition.
        /// </value>
        public string ItemNumber { get; private set; }

        /// <summary>
        /// Gets den Objekt-Typ einer Definition, der aus den Bibliothekstypen ist. (Siehe <see cref="LibraryObjectType" />).
        /// </summary>
        /// <value>
        /// Der Objekt-Typ der Definition.
        /// </value>
        public LibraryObjectType ObjectType { get; }

        /// <summary>
        /// Gets einen Wert, der angibt, ob die Definition verwendet wird.
        /// </summary>
        /// <value>
        /// <c>true</c>.
        /// </value>
        public bool IsUsed { get; private set; }

        /// <summary>
        /// Gets das Wert, der angibt, ob die Definition von einen Objekt im aktiven Dokument referenziert wird.
        /// </summary>
        /// <value>
        /// <c>true</c>.
        /// </value>
        public bool IsReferenced => ReferencedByCount > 0;

        /// <summary>
        /// Gets einen Wert, der angibt, ob diese Definition auf andere Definitionen verweist.
        /// </summary>
        /// <value>
        /// <c>true</c>.
        /// </value>
        public bool HasReferences => IsReferencing.Count > 0;

        /// <summary>
        /// Gets das Erstellungsdatum der Definition.
        /// </summary>
        /// <value>
        /// Das Erstellungsdatum der Definition.
        /// </value>
        public DateTime CreationTime { get; private set; }

        /// <summary>
        /// Gets das Datum der letzten Änderung der Definition.
        /// </summary>
        /// <value>
        /// Das Datum der letzten Änderung der Definition.
        /// </value>
        public DateTime ChangedTime { get; private set; }

        /// <summary>
        /// Gets die Anzahl der Objekte im aktiven Dokument, die auf der Definition referenzieren.
        /// </summary>
        /// <value>
        /// Die Anzahl der Referenz.
        /// </value>
        public int ReferencedByCount => _IsReferencedBy.Count;

        /// <summary>
        /// Gets die Ids der Objekte im aktiven Dokument, die auf diese Definition verweisen.
        /// </summary>
        /// <value>
        /// Die Ids der Objekte im aktiven Dokument, die auf der Definition referenzieren.
        /// </value>
        public IReadOnlyCollection<Guid> IsReferencedBy => _IsReferencedBy;

        /// <summary>
        /// Gets die Ids der Definitionen, auf die diese Definition verweist.
        /// </summary>
        /// <value>
        /// Die Ids der Definitionen, die von dieser Definition verwendet werden.
        /// </value>
        public IReadOnlyCollection<Guid> IsReferencing => _IsReferencing;

        /// <summary>
        /// Gets den Ordner in der die Definition liegt.
        /// </summary>
        /// <value>
        /// Den Ordner in der die Definition liegt.
        /// </value>
        public LibraryFolder Parent { get; private set; }

        /// <summary>
        /// Gets einen Wert, der angibt, ob eine Definition vom TYP FILESET zusammengesetzt werden kann.
        /// </summary>
        /// <value>
        /// <c>true</c>.
        /// </value>
        public bool IsEditable => (LibraryHelper.IsEditable(ObjectType));

        /// <summary>
        /// Gets den Pfad einer Definition in der Library.
        /// </summary>
        /// <value>
        /// Der Pfad einer Definition in der Library.
        /// </value>
        /// <exception cref="System.InvalidOperationException">definition is not part of a library</exception>
        public string Path
        {
            get
            {
                // A detached definition has no path; callers must check Parent first or catch
                // this.
                if (Parent == null)
                    throw new InvalidOperationException("definition is not part of a library");

                // Parent.Path ends with a backslash, so for folder "A" under "Lib" and name "X"
                // this gives "Lib\A\X".
                return Parent.Path + Name;
            }
        }

        /// <summary>
        /// Gets einen Wert, der angibt, ob die Definition einen Namen besitzt.
        /// </summary>
        /// <value>
        /// <c>true</c>.
        /// </value>
        public bool IsNamed
        {
            get
            {
                // Null, empty or blank names count as unnamed.
                if (string.IsNullOrWhiteSpace(Name))
                    return false;

                Guid nameAsGuid;
                // A name that parses as a Guid counts as unnamed, so the label or the placeholder
                // text is shown instead.
                if (Guid.TryParse(Name, out nameAsGuid))
                    return false;

                return true;
            }
        }

        /// <summary>
        /// Generiert einen Anzeigename zu einer Definition.
        /// </summary>
        /// <returns>Eine neue DisplayName.</returns>
        private string GenerateDisplayName()
        {
            string displayName = string.Empty;

            // A leading dot marks a definition that some object references; it is shown in front
            // of the name or label.
            if (IsReferenced)
                displayName += ".";

            string defaultLabel = Description.GetDefaultLocalization();
            bool hasValidLabel = !string.IsNullOrWhiteSpace(defaultLabel);
            // Unnamed: show the label, or the localized placeholder when there is no label. Named:
            // show the name, then a space and the label if there is one. Example: referenced,
            // named "Pump", label "Main" gives ".Pump Main".
            if (!IsNamed)
            {
                if (hasValidLabel)
                    displayName += defaultLabel;
                else
                    displayName += $"{_MessageNoName}";
            }
            else
            {
                displayName += Name;
                if (hasValidLabel)
                    displayName += " " + defaultLabel;
            }

            return displayName;
        }


        /// <summary>
        /// Entfernt ein referenziertes Objekt.
        /// </summary>
        /// <param name="id">Die Id des referenzierten Source-Objektes.</param>
        internal void RemoveReferencingDefinition(Guid id)
        {
            // Removing an id that is not in the list does nothing, but the display name is still
            // rebuilt, because the dot prefix may drop away.
            _IsReferencedBy.Remove(id);
            DisplayName = GenerateDisplayName();
        }

        /// <summary>
        /// Fügt ein referenziertes Objekt hinzu, sofern die Id noch nicht vorhanden ist.
        /// </summary>
        /// <param name="id">Die Id des referenzierten Source-Objektes.</param>
        internal void AddReferencingDefinition(Guid id)
        {
            // Keeps the list free of duplicates, so ReferencedByCount counts distinct referencing
            // ids.
            if (_IsReferencedBy.Contains(id))
                return;

            _IsReferencedBy.Add(id);
            DisplayName = GenerateDisplayName();
        }

        /// <summary>
        /// Aktualisiert den Namen der Definition, sofern der Name im Ziel noch nicht existiert.
        /// </summary>
        /// <param name="newName">Der neue Name.</param>
        /// <exception cref="System.InvalidOperationException">duplicate definition name</exception>
        internal void UpdateName(string newName)
        {
            // The duplicate check is case-insensitive, because ContainsDefinition compares
            // upper-case names. It also finds this definition itself, so renaming to a name that
            // differs only in case throws.
            if (Parent != null && Parent.ContainsDefinition(newName))
                throw new InvalidOperationException("duplicate definition name");

            Name = newName;
            DisplayName = GenerateDisplayName();
        }

        /// <summary>
        /// Aktualisiert den übergeordneten Ordner.
        /// </summary>
        /// <param name="target">Der neue übergeordnete Ordner.</param>
        /// <exception cref="System.InvalidOperationException">definition is not part of a library</exception>
        internal void MoveTo(LibraryFolder target)
        {
            if (Parent == null)
                throw new InvalidOperationException("definition is not part of a library");

            // Order matters: detach from the old folder before adding to the target, and change
            // Parent only after both. Target must not be null.
            Parent.Remove(this);
            target.Add(this);

            Parent = target;
        }

        /// <summary>
        /// Aktualisiert des Etikett.
        /// </summary>
        /// <param name="newDescription">Das neue Etikett.</param>
        internal void UpdateDescription(string newDescription)
        {
            // Only definitions whose type LibraryHelper reports as editable may change their label
            // or item number; all others throw.
            if (!IsEditable)
                throw new InvalidOperationException();

            Description.ParseFormattedLabel(newDescription);
            DisplayName = GenerateDisplayName();
        }

        /// <summary>
        /// Aktualisiert die Artikelnummer.
        /// </summary>
        /// <param name="newItemNumber">Die neue Artikelnummer.</param>
        internal void UpdateItemNumber(string newItemNumber)
        {
            if (!IsEditable)
                throw new InvalidOperationException();

            // The display name does not include the item number, but it is rebuilt here anyway.
            ItemNumber = newItemNumber;
            DisplayName = GenerateDisplayName();
        }
    }
}
