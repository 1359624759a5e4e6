using System;
using System.Collections.Generic;
using System.Linq;
using NetBase.Model.General.Interfaces;

namespace NetBase.Model.General
{
    public sealed class CutClass: IEquatable< CutClass >
    {
        /// <summary>
        /// None has a null Name and Undefined an empty one; both bypass the public constructor's
        /// check, so they are the only instances whose Name is not upper case and non-blank.
        /// </summary>
        private static readonly CutClass _None = new CutClass() { Name = null };
        private static readonly CutClass _Undefined = new CutClass() { Name = string.Empty };
        private static readonly CutClass _Basic = new CutClass("BASIC");
        private static readonly CutClass _Base = new CutClass("BASE");
        private static readonly CutClass _Sealing = new CutClass("SEALING");
        private static readonly CutClass _Cover = new CutClass("COVER");
        private static readonly CutClass _Isolator = new CutClass("ISOLATOR");
        private static readonly CutClass _Sheet = new CutClass("SHEET");
        private static readonly CutClass _Additional = new CutClass("ADDITIONAL");

        public static CutClass None { get { return _None; } }
        public static CutClass Undefined { get { return _Undefined; } }
        public static CutClass Basic { get { return _Basic; } }
        public static CutClass Base { get { return _Base; } }
        public static CutClass Sealing { get { return _Sealing; } }
        public static CutClass Cover { get { return _Cover; } }
        public static CutClass Isolator { get { return _Isolator; } }
        public static CutClass Sheet { get { return _Sheet; } }
        public static CutClass Additional { get { return _Additional; } }

        public CutClass(string name)
        {
            if(string.IsNullOrWhiteSpace(name))
                throw new ArgumentException("name cannot be null, empty or white space.");

            // Names are stored upper case so that equality and hashing ignore case, e.g. "Cover"
            // and "COVER" are equal.
            Name = name.ToUpper();
        }

        //for none and undefined constants
        private CutClass() { }

        public string Name { get; private set; }

        public static bool operator ==(CutClass first, CutClass second)
        {
            // Equality is by Name only; two null references compare equal, and a null reference
            // also equals None because both sides yield a null Name.
            return first?.Name == second?.Name;
        }

        public static bool operator !=(CutClass first, CutClass second)
        {
            return first?.Name != second?.Name;
        }

        public override bool Equals(object obj)
            => Equals(obj as CutClass);

        public bool Equals(CutClass other)
            => !ReferenceEquals(other, null) && Name == other.Name;

        public override int GetHashCode()
        {
            // Consistent with Equals: equal names give equal hashes, and a null Name hashes as the
            // constant plus zero.
            return 2108858624 + EqualityComparer<string>.Default.GetHashCode(Name);
        }

        public override string ToString() => Name;
    }

    /// <summary>
    /// Provides methods to get all cut classes and their information (<see cref="Label"/> for now).
    /// </summary>
    public sealed class CutClassLibrary
    {
        /// <summary>
        /// BASIC is not part of the default set.
        /// </summary>
        private static readonly CutClass[] _DefaultClasses = new[] {
            CutClass.Base, CutClass.Sealing, CutClass.Cover, CutClass.Isolator, CutClass.Sheet, CutClass.Additional
        };

        private readonly Dictionary<CutClass, IReadonlyLabel> _Labels;
        private readonly HashSet<CutClass> _LibraryClasses;

        private readonly HashSet<CutClass> _ContextClasses;

        private CutClassLibrary()
        {
            _Labels = new Dictionary<CutClass, IReadonlyLabel>();
            _LibraryClasses = new HashSet<CutClass>();
            _ContextClasses = new HashSet<CutClass>();
        }

        private CutClassLibrary(IEnumerable<CutClass> libClasses, IEnumerable<CutClass> contextClasses, Dictionary<CutClass,IReadonlyLabel> labels)
        {
            // The labels dictionary is taken as given, not copied, so later SetLabel and Remove
            // calls change the caller's dictionary.
            _Labels = labels ?? new Dictionary<CutClass, IReadonlyLabel>();
            _LibraryClasses = libClasses!=null ? new HashSet<CutClass>(libClasses): new HashSet<CutClass>();
            _ContextClasses = contextClasses != null ? new HashSet<CutClass>(contextClasses) : new HashSet<CutClass>();
        }

        /// <summary>
        /// Gets all <see cref="CutClass"/>es of this <see cref="CutClassLibrary"/>.
        /// </summary>
        public ISet<CutClass> CutClasses => new HashSet<CutClass>(_LibraryClasses.Union(_ContextClasses));

        /// <summary>
        /// Gets a read only collection of all <see cref="CutClass"/>es of this <see cref="CutClassLibrary"/>.
        /// </summary>
        public IReadOnlyCollection<CutClass> LibraryClasses => _LibraryClasses.ToList().AsReadOnly();

        /// <summary>
        /// Gets a read only collection of all temporary (context) <see cref="CutClass"/>es of this <see cref="CutClassLibrary"/>.
        /// </summary>
        public IReadOnlyCollection<CutClass> ContextClasses => _ContextClasses.ToList().AsReadOnly();

        /// <summary>
        /// Gets an instance of <see cref="CutClassLibrary"/> with some predefined <see cref="CutClass"/>es.
        /// See <see cref="CutClass.Base"/>, <see cref="CutClass.Sealing"/>, <see cref="CutClass.Cover"/>, <see cref="CutClass.Isolator"/>, <see cref="CutClass.Sheet"/> and <see
        /// cref="CutClass.Additional"/> for details.
        /// </summary>
        /// <returns>the corresponding <see cref="CutClassLibrary"/>.</returns>
        public static CutClassLibrary GetDefault() 
            => new(_DefaultClasses, null, null);

        /// <summary>
        /// Init a <see cref="CutClassLibrary"/> with a set of <see cref="CutClass" />.
        /// </summary>
        /// <param name="libClasses">library classes.</param>
        /// <param name="contextClasses">temporary (context) classes</param>
        /// <returns>the corresponding <see cref="CutClassLibrary"/>.</returns>
        public static CutClassLibrary InitFrom(Dictionary<CutClass, ILabel> libClasses, Dictionary<CutClass, ILabel> contextClasses)
        {
            var classes = new Dictionary<CutClass, IReadonlyLabel>();
            // Context labels are written first so that a class present in both inputs ends up with
            // its library label.
            foreach (var kvp in contextClasses)
                classes[kvp.Key] = kvp.Value;
            foreach (var kvp in libClasses) 
                classes[kvp.Key] = kvp.Value;

            return new CutClassLibrary(libClasses.Keys, contextClasses.Keys, classes);
        }

        public static CutClassLibrary InitFrom(string matDexFullPath)
        {
            return new CutClassLibrary();
        }

        public static bool SaveTo(CutClassLibrary lib, string matDexFullPath)
        {
            return false;
        }

        /// <summary>
        /// Adds a new temporary cut class a <see cref="CutClassLibrary"/>.
        /// </summary>
        /// <param name="cutId">needed to add a <see cref="CutClass"/> using its name.</param>
        /// <exception cref="InvalidOperationException">if the supplied cut class already exists.</exception>
        public CutClass AddContextClass(string cutId)
        {
            // Contains upper-cases cutId, so the duplicate check ignores case; a null or blank
            // cutId fails here or in the CutClass constructor.
            if(Contains(cutId)) throw new InvalidOperationException($"cut class '{cutId}' already exists");

            var cut = new CutClass(cutId);
            _ContextClasses.Add(cut);
            return cut;
        }

        /// <summary>
        /// Adds a new cut class a <see cref="CutClassLibrary"/>.
        /// </summary>
        /// <param name="cutId">needed to add a <see cref="CutClass"/> using its name.</param>
        /// <exception cref="InvalidOperationException">if the supplied cut class already exists.</exception>
        public CutClass AddLibraryClass(string cutId)
        {
            if (Contains(cutId)) throw new InvalidOperationException($"cut class '{cutId}' already exists");

            var cut = new CutClass(cutId);
            _LibraryClasses.Add(cut);
            return cut;
        }

        /// <summary>
        /// Removes a <see cref="CutClass"/> from this <see cref="CutClassLibrary"/>.
        /// </summary>
        /// <param name="cut">the <see cref="CutClass"/> to remove.</param>
        public void Remove(CutClass cut)
        {
            // Removing is a no-op for a class that is absent from either set.
            _LibraryClasses.Remove(cut);
            _ContextClasses.Remove(cut);
            if(_Labels.ContainsKey(cut))
                _Labels.Remove(cut);
        }

        /// <summary>
        /// Sets a <see cref="Label"/> for a cut class of thtis <see cref="CutClassLibrary"/>.
        /// </summary>
        /// <param name="cut">the <see cref="CutClass"/> which get where the <see cref="Label"/> should be set.</param>
        /// <param name="label">the new <see cref="Label"/> for <paramref name="cut"/>.</param>
        /// <exception cref="InvalidOperationException">if the supplied cut class doesn't exist.</exception>
        public void SetLabel(CutClass cut, IReadonlyLabel label)
        {
            if (!Contains(cut)) throw new InvalidOperationException($"cut class '{cut.Name}' doesn't exist");

            // A null label clears any existing label instead of storing null.
            if (label == null) _Labels.Remove(cut);
            else _Labels[cut] = label;
        }

        /// <summary>
        /// Gets the <see cref="Label"/> of a specified <see cref="CutClass"/>.
        /// </summary>
        /// <param name="cut">the <see cref="CutClass"/> of which the label is needed.</param>
        /// <returns>the <paramref name="cut"/>s <see cref="Label"/>, or null if the specified <see cref="CutClass"/> doesn't exist.</returns>
        public IReadonlyLabel GetLabel(CutClass cut)
        {
            _Labels.TryGetValue(cut, out var lbl);
            return lbl;
        }

        /// <summary>
        /// Gets a <see cref="CutClass"/> with a specified cut id.
        /// </summary>
        /// <returns>a <see cref="CutClass"/> with the specified <paramref name="cutId"/>,
        /// or null if no <see cref="CutClass"/> with the specified <paramref name="cutId"/> exists.</returns>
        public CutClass Get(string cutId)
        {
            // A null cutId yields null and matches only a class with a null Name; library classes
            // are searched before context classes.
            var idAsUpper = cutId?.ToUpper();
            
            return _LibraryClasses.FirstOrDefault(cut => cut.Name == idAsUpper ) ??
                   _ContextClasses.FirstOrDefault(cut => cut.Name == idAsUpper);
        }

        public bool Contains(CutClass cut)
            => _LibraryClasses.Contains(cut) || _ContextClasses.Contains(cut);

        public bool Contains(string cutId)
            => _LibraryClasses.Any(cut => cut.Name == cutId.ToUpper()) || _ContextClasses.Any(cut => cut.Name == cutId.ToUpper());
    }
}
