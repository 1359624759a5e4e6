/*
 * Models a bar definition built from keyed parts, with per-referenced-definition variants,
 * optional planar angle data and a set of glazings keyed by clamping thickness. BarDef funnels
 * every change to parts, variants or glazings through its NotifyPropertyChanged override, which
 * recomputes GlazingStatus each time. That status gates EnableGlazing, which builds a default
 * BarGlazing from the current parts; later glazings are copied from that default. Each BarGlazing
 * holds one BarGlazingPart per bar part key, and each glazing part owns or shares an observable
 * transformation whose changes it re-raises as its own property changes.
 */
using Cpl_Net;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using NetBase.Model.General.Interfaces;

using NetBase.Model.General;
using NetBase.Model.Bar.Interfaces;

namespace NetBase.Model.Bar
{
	public class BarDef : NotifyPropertyChangedObject, ILabel
	{
		public const string NameOfParts = "Parts";
		public const string NameOfLabel = "Label";
		public const string NameOfItemNumber = "ItemNumber";
		public const string NameOfVariants = "Variants";
		public const string NameOfName = "Name";

		private readonly Dictionary<string, IBarPartDef> _Parts = new Dictionary<string, IBarPartDef>();
		/// <summary>
		/// Groups variants by the referenced definition they override; a group is dropped once its
		/// last variant is removed or its last reference part is removed.
		/// </summary>
		private readonly Dictionary<BarDef, System.Collections.Generic.HashSet<BarDefVariant>> _Variants = new Dictionary<BarDef, System.Collections.Generic.HashSet<BarDefVariant>>();
		private readonly ReadOnlyDictionary<BarDef, System.Collections.Generic.HashSet<BarDefVariant>> _VariantsRO;
		private GlazingStatus _GlazingStatus;
		private PlanarAngleDescription _PlanarAngle;

		public lUnit DefinitionUnit { get; set; } = lUnit.None;

		private string _Name = string.Empty;
		public string Name
		{
			get => _Name;
			set
			{
				if (_Name != value)
				{
					_Name = value;
					NotifyPropertyChanged(NameOfName);
				}
			}
		}
		public string Supplier { get; set; } = string.Empty;
		public ILabel Label { get; } = new NetBase.Model.General.Label();

		private string _ItemNumber = string.Empty;

		/// <summary>
		/// Keys come from Main.strGdKey of the clamping thickness, so each clamping value can
		/// appear at most once.
		/// </summary>
		private Dictionary<string, BarGlazing> _GlazingDefinitions { get; } = new Dictionary<string, BarGlazing>();
		public string DefaultGlazingKey { get; set; } = string.Empty;

		public BarDef()
		{
			// Both read-only wrappers wrap the live dictionaries, so readers see later additions
			// and removals without re-fetching.
			_VariantsRO = new ReadOnlyDictionary<BarDef, System.Collections.Generic.HashSet<BarDefVariant>>(_Variants);
			GlazingDefinitions = new ReadOnlyDictionary<string, BarGlazing>(_GlazingDefinitions);
		}

		public string DisplayName
		{
			get
			{
				// A non-empty Name that parses as a Guid is not shown as is; the label text for
				// the configured country is used instead.
				if (string.IsNullOrEmpty(Name) || !Guid.TryParse(Name, out Guid _))
				{
					return Name;
				}
				string localization = "49";
				// The _COUNTRY setting is read by ref, with "49" as the starting value of the
				// variable passed in.
				Main.cfgGet("_COUNTRY", ref localization);
				return this.GetLocalization(localization);
			}
		}
		public string ItemNumber
		{
			get => _ItemNumber;
			set
			{
				if (_ItemNumber != value)
				{
					_ItemNumber = value;
					NotifyPropertyChanged(NameOfItemNumber);
				}
			}
		}

		public CutClass Cut
		{
			get
			{
				// A cut is reported only when exactly one main part exists; with zero or several
				// main parts the result is CutClass.None.
				if (MainParts.Count() == 1)
				{
					return MainParts.First().Cut;
				}
				return CutClass.None;
			}
		}
		public string Material
		{
			get
			{
				// Axis parts are skipped, but extensions and reference parts still count. For
				// example, materials {"A","A"} give "A", while {"A","B"} or no parts give an empty
				// string.
				var materialGroup = Parts.Where(p => !(p.Value is BarAxisPart)).Select(p => p.Value.Material).Distinct();
				if (materialGroup.Count() == 1)
				{
					return materialGroup.First();
				}
				return string.Empty;
			}
		}

		/// <summary>
		/// A main part is any part that is neither an extension nor an axis part.
		/// </summary>
		private bool IsMainPart(IBarPartDef what)
		{
			if (what.IsExtension)
			{
				return false;
			}
			if (what is BarAxisPart)
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// Lazily yields in Parts enumeration order, so it must not be enumerated while Parts is
		/// being modified.
		/// </summary>
		public IEnumerable<IBarPartDef> MainParts
		{
			get
			{
				foreach (KeyValuePair<string, IBarPartDef> def in Parts)
				{
					if (IsMainPart(def.Value))
					{
						yield return def.Value;
					}
				}
			}
		}

		public Dictionary<string, IBarPartDef> Parts => _Parts;
		public ReadOnlyDictionary<BarDef, System.Collections.Generic.HashSet<BarDefVariant>> Variants => _VariantsRO;
		public System.Collections.Generic.HashSet<BarDef> ReferencedBarDefinitions
		{
			get
			{
				// The set collapses repeated references to the same definition into one entry.
				HashSet<BarDef> hashSet = new HashSet<BarDef>();
				foreach (KeyValuePair<string, IBarPartDef> part in Parts)
				{
					if (part.Value is BarReferencePartDef)
					{
						hashSet.Add((part.Value as BarReferencePartDef).ReferencedDefinition);
					}
				}
				return hashSet;
			}
		}
		public bool HasReferences
		{
			get
			{
				foreach (KeyValuePair<string, IBarPartDef> part in Parts)
				{
					if (part.Value is BarReferencePartDef)
					{
						return true;
					}
				}
				return false;
			}
		}
		public ReadOnlyDictionary<string, BarGlazing> GlazingDefinitions { get; }
		public BarGlazing DefaultGlazing
		{
			get
			{
				// Returns null unless glazing is enabled and DefaultGlazingKey names an existing
				// glazing, for example after ClearGlazingDefinitions has emptied the key.
				if (GlazingStatus == GlazingStatus.Enabled && GlazingDefinitions.ContainsKey(DefaultGlazingKey))
				{
					return GlazingDefinitions[DefaultGlazingKey];
				}
				return null;
			}
		}
		public GlazingStatus GlazingStatus
		{
			get => _GlazingStatus;
			private set
			{
				if (_GlazingStatus != value)
				{
					_GlazingStatus = value;
					NotifyPropertyChanged(nameof(GlazingStatus));
				}
			}
		}
		/// <summary>
		/// Checks run in a fixed order. Any glazing means Enabled. Otherwise reference parts are
		/// ignored, and any part that is not an axis part gives ContainsWrongPartType. If no axis
		/// part has clamping, the result is ContainsNoInfill. Otherwise any null variant gives
		/// ContainsNullVariant, and only then does Disabled result. For example, one clamping axis
		/// part plus one reference whose variants all have replacements yields Disabled.
		/// </summary>
		private void UpdateGlazingStatus()
		{
			if(GlazingDefinitions.Count > 0)
			{
				GlazingStatus = GlazingStatus.Enabled;
			}
			else
			{
				bool hasClamping = false;
				foreach(IBarPartDef part in _Parts.Values)
				{
					if(part is BarReferencePartDef)
					{
						continue;
					}
					if (part is BarAxisPart clampPart)
					{
						hasClamping = hasClamping || clampPart.HasClamping;
					}
					else
					{
						GlazingStatus = GlazingStatus.ContainsWrongPartType;
						return;
					}
				}
				if (!hasClamping)
				{
					GlazingStatus = GlazingStatus.ContainsNoInfill;
				}
				else
				{
					foreach (KeyValuePair<BarDef, System.Collections.Generic.HashSet<BarDefVariant>> variantGroup in Variants)
					{
						if (variantGroup.Value.Any(v => v.IsNullVariant))
						{
							GlazingStatus = GlazingStatus.ContainsNullVariant;
							return;
						}
					}
					GlazingStatus = GlazingStatus.Disabled;
				}
			}
		}

		/// <summary>
		/// Only allowed from Disabled, which guarantees at least one clamping axis part and no
		/// foreign part types.
		/// </summary>
		public string EnableGlazing()
		{
			if (GlazingStatus != GlazingStatus.Disabled)
			{
				throw new InvalidOperationException("Verglasung nicht möglich");
			}
			// The first axis part with clamping supplies the thickness used as the default
			// glazing's clamping value.
			if(!(Parts.Values.FirstOrDefault(p =>
			{ 
				if(p is BarAxisPart part)
				{
					return part.HasClamping;
				}
				return false;
			}) is BarAxisPart refPart))
			{
				throw new InvalidOperationException("Verglasung nicht möglich");
			}
			// Passing true shares each bar part's transformation with its glazing part, so moving
			// either one moves both.
			BarGlazing defaultGlazing = new BarGlazing(Parts.Values, refPart.Thickness, DefinitionUnit, true);
			FastMode = true;
			// Adding the glazing raises a GlazingDefinitions change, which recomputes
			// GlazingStatus to Enabled before the default key is set.
			string key = this.AddGlazing(defaultGlazing);
			FastMode = false;
			this.DefaultGlazingKey = key;
			// Raised again after DefaultGlazingKey is assigned, so listeners see the status
			// together with a resolvable DefaultGlazing.
			NotifyPropertyChanged(nameof(GlazingStatus));
			return key;
		}
		public bool HasGlazing(double clamping)
		{
			string key = Main.strGdKey(clamping);
			return GlazingDefinitions.ContainsKey(key);
		}
		/// <summary>
		/// Copies the default glazing's parts with fresh transformations; DefaultGlazing is null
		/// unless glazing is enabled with a valid default key.
		/// </summary>
		public string AddGlazing(double clamping)
		{
			BarGlazing glazing = new BarGlazing(DefaultGlazing, clamping, true);
			return AddGlazing(glazing);
		}
		public string AddGlazing(BarGlazing glazing)
		{
			// A second glazing with a clamping value that maps to an existing key is rejected with
			// an exception rather than replacing the first.
			string key = Main.strGdKey(glazing.Clamping);
			if (_GlazingDefinitions.ContainsKey(key))
			{
				throw new InvalidOperationException("Einspannstärke bereits vorhanden");
			}
			_GlazingDefinitions.Add(key, glazing);

			NotifyPropertyChanged(nameof(GlazingDefinitions));
			return key;
		}
		public void RemoveGlazing(BarGlazing glazing)
		{
			// Membership and the key lookup below compare BarGlazing instances by reference, since
			// BarGlazing defines no equality of its own.
			if (!_GlazingDefinitions.ContainsValue(glazing))
			{
				throw new InvalidOperationException("Einspannstärke nicht vorhanden");
			}
			if(glazing == DefaultGlazing)
			{
				throw new InvalidOperationException("Die Standardverglasung kann nicht entfernt werden");
			}
			string key = _GlazingDefinitions.First(pair => pair.Value == glazing).Key;

			_GlazingDefinitions.Remove(key);

			NotifyPropertyChanged(nameof(GlazingDefinitions));
		}
		public void RemoveGlazing(string glazingKey)
		{
			if (!_GlazingDefinitions.ContainsKey(glazingKey))
			{
				throw new InvalidOperationException(string.Format("Einspannstärke {0} nicht vorhanden", glazingKey));
			}
			if (_GlazingDefinitions[glazingKey] == DefaultGlazing)
			{
				throw new InvalidOperationException("Die Standardverglasung kann nicht entfernt werden");
			}

			_GlazingDefinitions.Remove(glazingKey);

			NotifyPropertyChanged(nameof(GlazingDefinitions));
		}
		public void ClearGlazingDefinitions()
		{
			_GlazingDefinitions.Clear();
			// Clearing also forgets the default key, so DefaultGlazing returns null until
			// EnableGlazing runs again.
			DefaultGlazingKey = string.Empty;
			NotifyPropertyChanged(nameof(GlazingDefinitions));
		}


		public PlanarAngleDescription PlanarAngle
		{
			get => _PlanarAngle;
			set
			{
				if (_PlanarAngle != value)
				{
					// IsPlanarAngleEnabled is re-announced only when switching between null and
					// non-null, not when one description replaces another.
					bool activeChanged = _PlanarAngle == null || value == null;
					_PlanarAngle = value;
					if (activeChanged)
					{
						NotifyPropertyChanged(nameof(IsPlanarAngleEnabled));
					}
					NotifyPropertyChanged(nameof(PlanarAngle));
				}
			}
		}

		public bool IsPlanarAngleEnabled => PlanarAngle != null;

		public void AddPart(IBarPartDef part, string key)
		{
			// A key that already exists is ignored silently, leaving the existing part in place.
			if (!_Parts.ContainsKey(key))
			{
				_Parts.Add(key, part);
				NotifyPropertyChanged(NameOfParts);
				// While glazing is enabled, only reference parts may be added, and each one is
				// mirrored into every glazing as an unattached glazing part.
				if (GlazingStatus == GlazingStatus.Enabled)
				{
					if(!(part is BarReferencePartDef refPart))
					{
						throw new InvalidOperationException("Nur Referenzen können zu Verglasungen hinzugefügt werden");
					}
					foreach (BarGlazing glazing in GlazingDefinitions.Values)
					{
						bool isDefaultGlazing = glazing == DefaultGlazing;
						BarGlazingPart glazingPart = new BarGlazingPart(refPart, isDefaultGlazing)
						{
							Attach = AttachmentState.No
						};
						glazing.AddPart(glazingPart);
					}
				}
			}
		}
		public void RemovePart(string key)
		{
			RemoveParts(new string[] { key });
		}
		public void RemoveParts(IEnumerable<string> partKeys)
		{
			// The count is remembered so that one Parts notification covers the whole batch, and
			// none fires if no key matched.
			int startCount = _Parts.Count;
			foreach (string key in partKeys)
			{
				if (_Parts.ContainsKey(key))
				{
					IBarPartDef toRemoveDef = _Parts[key];
					_Parts.Remove(key);
					// Parts that extended the removed part are detached by clearing their
					// ExtendedPartId through SetPartExtension.
					if(toRemoveDef is Interfaces.IExtendablePart extendablePart && extendablePart.HasExtension)
					{
						// Entferne alle Erweiterungen
						foreach (IBarPartDef extension in
							from pair in Parts
							where extendablePart.Extensions.Contains(pair.Key)
							select pair.Value)
						{
							SetPartExtension(extension, null);
						}
					}
					foreach (KeyValuePair<string, BarGlazing> glazingPair in GlazingDefinitions)
					{
						// Uses the BarPartBase overload of RemovePart, which matches glazing parts
						// by key.
						glazingPair.Value.RemovePart(toRemoveDef as BarPartBase);
					}
					if (IsPlanarAngleEnabled)
					{
						PlanarAngle.RemovePartOperation(toRemoveDef.Key);
					}
					if (toRemoveDef is BarReferencePartDef toRemoveRefPart)
					{
						BarDef referencedBarDef = toRemoveRefPart.ReferencedDefinition;
						// The variant group is dropped only when no other reference part still
						// points at the same definition.
						if (referencedBarDef != null && !ContainsReferencePart(referencedBarDef))
						{
							_Variants.Remove(referencedBarDef);
						}
					}
				}
			}
			if (startCount != _Parts.Count)
			{
				NotifyPropertyChanged(NameOfParts);
			}
		}
		public bool ContainsReferencePart(BarDef referencedDefinition)
		{
			if (referencedDefinition == null)
			{
				return false;
			}
			foreach (KeyValuePair<string, IBarPartDef> pair in _Parts)
			{
				if (pair.Value is BarReferencePartDef refPart && refPart.ReferencedDefinition == referencedDefinition)
				{
					return true;
				}
			}
			return false;
		}

		public void AddVariant(BarDef defToOverride, BarDefVariant variant)
		{
			if(defToOverride == null || variant == null)
			{
				throw new ArgumentNullException();
			}
			System.Collections.Generic.HashSet<BarDefVariant> variants = null;
			// Because the set uses BarDefVariant equality, a variant with the same original and
			// replacement as an existing one is not added again, even if its transformation
			// differs.
			if (_Variants.TryGetValue(defToOverride, out variants) && variants != null)
			{
				if (!variants.Contains(variant))
				{
					variants.Add(variant);
					NotifyPropertyChanged(nameof(Variants));
				}
			}
			else
			{
				variants = new HashSet<BarDefVariant>() { variant };
				_Variants[defToOverride] = variants;
				NotifyPropertyChanged(nameof(Variants));
			}
		}
		public void RemoveVariant(BarDef defToOverride, BarDefVariant variant)
		{
			if (defToOverride == null || variant == null)
			{
				throw new ArgumentNullException();
			}
			System.Collections.Generic.HashSet<BarDefVariant> variants;
			if (_Variants.TryGetValue(defToOverride, out variants) && variants.Contains(variant))
			{
				variants.Remove(variant);
				// Empty groups are removed so that Variants only holds definitions with at least
				// one variant.
				if (variants.Count <= 0)
				{
					_Variants.Remove(defToOverride);
				}
				NotifyPropertyChanged(nameof(Variants));
			}
		}
		public void ClearVariants()
		{
			_Variants.Clear();
			NotifyPropertyChanged(nameof(Variants));
		}

		public void SetPartExtension(IBarPartDef what, Interfaces.IExtendablePart extendablePart)
		{
			// An extension already attached to another extendable part is taken from that part
			// first, unless it is being reattached to the same part.
			if(what.IsExtension && Parts.ContainsKey(what.ExtendedPartId))
			{
				// Test, ob es bereits einen Erweiterer gibt, diesen ggf. überschreiben
				if(Parts[what.ExtendedPartId] is Interfaces.IExtendablePart oldExtendable && oldExtendable != extendablePart)
				{
					oldExtendable.RemoveExtension(what);
				}
			}
			if(extendablePart != null)
			{
				extendablePart.AddExtension(what);
			}
			else
			{
				// A null extendable part means detaching, which leaves the part with an empty
				// ExtendedPartId.
				what.ExtendedPartId = string.Empty;
			}
		}

		protected override void NotifyPropertyChanged(string propertyName)
		{
			base.NotifyPropertyChanged(propertyName);
			// Every change to variants, parts or glazings recomputes GlazingStatus; setting
			// GlazingStatus raises its own name, which does not trigger another recomputation.
			if(propertyName == NameOfVariants || propertyName == NameOfParts || propertyName == nameof(GlazingDefinitions))
			{
				UpdateGlazingStatus();
			}
		}

		public string ToFormattedLabel()
		{
			return this.Label.ToFormattedLabel();
		}

		public void ParseFormattedLabel(string formattedLabel)
		{
			this.Label.ParseFormattedLabel(formattedLabel);
			NotifyPropertyChanged(NameOfLabel);
		}

		public void SetLocalization(string countryCode, string localization)
		{
			// A notification is raised only when the text for that country actually changes.
			if (this.Label.GetLocalization(countryCode) != localization)
			{
				this.Label.SetLocalization(countryCode, localization);
				NotifyPropertyChanged(NameOfLabel);

			}
		}
		public string GetLocalization(string countryCode)
		{
			return this.Label.GetLocalization(countryCode);
		}
	}
	/// <summary>
	/// Describes how one bar definition is replaced by another inside a referencing definition,
	/// with its own transformation applied.
	/// </summary>
	public class BarDefVariant : NetBase.Model.General.Interfaces.ITransformable
	{
		/// <summary>
		/// Every public constructor chains here, so each variant gets its own Transformation
		/// instance.
		/// </summary>
		private BarDefVariant()
		{
			Transformation = new NetBase.Model.General.Transformation();
		}

		public BarDefVariant(BarDef original) : this()
		{ 
			Original = original;
		}
		public BarDefVariant(BarDef original, BarDef replacement) : this(original)
		{
			Replacement = replacement;
		}

		public BarDef Original { get; }
		public BarDef Replacement { get; }

		private NetBase.Model.General.Interfaces.ITransformable Transformation { get; }
		/// <summary>
		/// A null replacement stands for leaving the referenced definition out, and its presence
		/// blocks enabling glazing.
		/// </summary>
		public bool IsNullVariant => Replacement == null;
		public bool IsOriginal => Original == Replacement;
		public Point3d Scale
		{
			get => Transformation.Scale;
			set => Transformation.Scale = value;
		}
		public Radians Rotation
		{
			get => Transformation.Rotation;
			set => Transformation.Rotation = value;
		}
		public Vector3d Translation
		{
			get => Transformation.Translation;
			set => Transformation.Translation = value;
		}
		public Matrix3d Matrix => Transformation.Matrix;

		public override bool Equals(object obj)
		{
			// Equality considers only Original and Replacement; the transformation is ignored.
			return obj is BarDefVariant variant &&
				   EqualityComparer<BarDef>.Default.Equals(Replacement, variant.Replacement) &&
				   EqualityComparer<BarDef>.Default.Equals(Original, variant.Original);
		}
		public override int GetHashCode()
		{
			// The sum is order-insensitive and null members add 0, so (A,B) and (B,A) hash alike
			// while still comparing unequal.
			var hashCode = -1296319296;
			hashCode = hashCode + EqualityComparer<BarDef>.Default.GetHashCode(Replacement);
			hashCode = hashCode + EqualityComparer<BarDef>.Default.GetHashCode(Original);
			return hashCode;
		}
	}

	/// <summary>
	/// Holds the glazing parts for one clamping thickness, keyed by the bar part key they mirror.
	/// </summary>
	public class BarGlazing
	{
		private Dictionary<string, BarGlazingPart> _Parts = new Dictionary<string, BarGlazingPart>();
		public double Clamping { get; }

		public BarGlazing(double clamping, lUnit definitionUnit)
		{
			Clamping = clamping;
			DefinitionUnit = definitionUnit;
		}
		public BarGlazing(IEnumerable<IBarPartDef> barParts, double clamping, lUnit definitionUnit, bool shareTransformation = false) : this(clamping, definitionUnit)
		{
			foreach (IBarPartDef barPart in barParts)
			{
				AddPart(barPart, shareTransformation);
			}
		}
		/// <summary>
		/// Copies every glazing part from another glazing; resetTransformation gives each copy a
		/// fresh transformation instead of a copy of the original's.
		/// </summary>
		public BarGlazing(BarGlazing other, double clamping, bool resetTransformation) : this(clamping, other.DefinitionUnit)
		{ 
			foreach(KeyValuePair<string, BarGlazingPart> pair in other.Parts)
			{
				_Parts[pair.Key] = new BarGlazingPart(pair.Value, resetTransformation);
			}
		}

		public lUnit DefinitionUnit { get; }

		public ReadOnlyDictionary<string, BarGlazingPart> Parts
		{
			// Builds a new read-only wrapper on each call over the live dictionary, so callers
			// cannot add or remove parts through it.
			get => new ReadOnlyDictionary<string, BarGlazingPart>(_Parts);
		}

		public void AddPart(IBarPartDef barPart, bool shareTransformation = false)
		{
			// An existing key is kept, so adding the same bar part twice has no effect.
			if (!_Parts.ContainsKey(barPart.Key))
			{
				_Parts[barPart.Key] = new BarGlazingPart(barPart as BarPartBase, shareTransformation);
			}
		}
		public void AddPart(BarGlazingPart part)
		{
			if (!_Parts.ContainsKey(part.Key))
			{
				_Parts[part.Key] = part;
			}
		}
		public void RemovePart(BarPartBase barPart)
		{
			if (_Parts.ContainsKey(barPart.Key))
			{
				_Parts.Remove(barPart.Key);
			}
		}
		public void RemovePart(BarGlazingPart part)
		{
			if (_Parts.ContainsKey(part.Key))
			{
				_Parts.Remove(part.Key);
			}
		}
		public void ClearParts()
		{
			_Parts.Clear();
		}
	}
	/// <summary>
	/// Mirrors one bar part inside a glazing and re-raises transformation changes as its own
	/// property changes.
	/// </summary>
	public sealed class BarGlazingPart : NotifyPropertyChangedObject, NetBase.Model.General.Interfaces.ITransformable
	{
		public GlazingSide Orientation { get; set; } = GlazingSide.Right;

		private GlazingSide _Side;
		private bool _IsAxisPart;
		private BarDef _Reference;
		private AttachmentState _Attach = AttachmentState.Always;
		public BarGlazingPart(BarPartBase part, bool shareTransformation = false)
		{
			Key = part.Key;
			_IsAxisPart = part is BarAxisPart;
			DefinitionUnit = part.DefinitionUnit;
			// A negative x component of the part's first matrix axis selects Left, so x = -1 gives
			// Left, while x = 0 or 1 gives Right.
			Orientation = part.Matrix.axis(0).x < 0d ? GlazingSide.Left : GlazingSide.Right;

			if (part is BarReferencePartDef refPart)
			{
				Reference = refPart.ReferencedDefinition;
			}
			// When sharing, the bar part's own ObservableTransformation object is used; any other
			// transformation type cannot be shared and throws.
			NetBase.Model.General.ObservableTransformation transformation = (shareTransformation) ? part.Transformation as ObservableTransformation : new NetBase.Model.General.ObservableTransformation();
			if(transformation == null)
			{
				throw new Exception("Transformation cannot be shared, it's not of type ObservableTransformation");
			}
			AddHandler(transformation);
			Transformation = transformation;
		}
		public BarGlazingPart(BarGlazingPart other, bool resetTransformation)
		{
			Key = other.Key;
			_Side = other.Side;
			_Attach = other.Attach;
			DefinitionUnit = other.DefinitionUnit;
			Orientation = other.Orientation;
			_IsAxisPart = other.IsAxisPart;
			// The reference is copied only for non-axis parts because the Reference setter throws
			// while IsAxisPart is true.
			if(!_IsAxisPart)
			{
				Reference = other.Reference;
			}
			NetBase.Model.General.ObservableTransformation transformation = (resetTransformation) ?
				new ObservableTransformation() : new ObservableTransformation(other.Transformation);
			AddHandler(transformation);
			Transformation = transformation;
		}
		public BarGlazingPart(string key, lUnit definitionUnit, bool isAxisPart = false)
		{
			Key = key;
			_IsAxisPart = isAxisPart;
			DefinitionUnit = definitionUnit;
			NetBase.Model.General.ObservableTransformation transformation = new NetBase.Model.General.ObservableTransformation();
			AddHandler(transformation);
			Transformation = transformation;
		}

		private void AddHandler(ObservableTransformation transformation)
		{
			// Transformation property names such as Scale or Translation are raised unchanged on
			// this part.
			transformation.PropertyChanged += (sender, e) =>
			{
				NotifyPropertyChanged(e.PropertyName);
			};
		}

		public lUnit DefinitionUnit { get; }
		public string Key { get; }
		public GlazingSide Side
		{
			get => _Side;
			set
			{
				if (_Side != value)
				{
					_Side = value;
					NotifyPropertyChanged(nameof(Side));
				}
			}
		}
		public AttachmentState Attach
		{
			get => _Attach;
			set
			{
				if (_Attach != value)
				{
					_Attach = value;
					NotifyPropertyChanged(nameof(Attach));
				}
			}
		}
		public bool IsAxisPart
		{
			get => _IsAxisPart;
			set
			{
				if (_IsAxisPart != value)
				{
					// When switching to an axis part, the reference is cleared before the flag is
					// set, because the Reference setter throws once the flag is true.
					if (!_IsAxisPart)
					{
						Reference = null;
					}
					_IsAxisPart = value;
					NotifyPropertyChanged(nameof(IsAxisPart));
				}
			}
		}
		public BarDef Reference
		{
			get => _Reference;
			set
			{
				if (IsAxisPart)
				{
					throw new InvalidOperationException();
				}
				if (_Reference != value)
				{
					_Reference = value;
					NotifyPropertyChanged(nameof(Reference));
				}
			}
		}

		private NetBase.Model.General.Interfaces.ITransformable Transformation { get; }
		public Point3d Scale
		{
			get => Transformation.Scale;
			set => Transformation.Scale = value;
		}
		public Radians Rotation
		{
			get => Transformation.Rotation;
			set => Transformation.Rotation = value;
		}
		public Vector3d Translation
		{
			get => Transformation.Translation;
			set => Transformation.Translation = value;
		}
		public Matrix3d Matrix => Transformation.Matrix;
	}
}
