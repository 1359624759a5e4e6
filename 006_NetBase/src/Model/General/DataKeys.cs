/*
 * Exposes a fixed set of DataKey values as static properties. Each property is backed by its own
 * nested holder class, whose auto-property initializer builds the key once, no later than the
 * first read. Every read of a property therefore returns the same shared instance. Most keys are
 * built from one uppercase name. Later keys pass two or three parts to the DataKey constructor,
 * several of them with an empty leading part. The holder properties have no setter, so no key can
 * be replaced at run time.
 */
using System;
using System.Collections.Generic;
using Cpl_Net;

namespace NetBase.Model.General
{
	/// <summary>
	/// Label of geometric data
	/// </summary>
	public static class DataKeys
	{
		/// <summary>SNr.: Nr pro CutClass (Ermittlung) </summary>
		public static DataKey Empty => KeyEmpty.Value;
		/// <summary>
		/// Built from an empty string. The holder class is internal, so code in the same assembly
		/// can also reach this instance through KeyEmpty.Value, which is the same object Empty
		/// returns.
		/// </summary>
		internal static class KeyEmpty { public static DataKey Value { get; } = new DataKey(""); }

		public static DataKey Label => KeyLabel.Value;
		/// <summary>
		/// Single-part "LABEL". EmptyLabel further down is a separate instance built from an empty
		/// part followed by "LABEL".
		/// </summary>
		internal static class KeyLabel { public static DataKey Value { get; } = new DataKey("LABEL"); }

		public static DataKey Order => KeyOrder.Value;
		internal static class KeyOrder { public static DataKey Value { get; } = new DataKey("ORDER"); }

		/// <summary>
		/// Name des Boardes
		/// </summary>
		public static DataKey Name => KeyName.Value;
		/// <summary>
		/// "NAME" also appears as the second part of GenName and EmptyName, which are separate
		/// instances built with different leading parts.
		/// </summary>
		internal static class KeyName { public static DataKey Value { get; } = new DataKey("NAME"); }

		public static DataKey Bgr => KeyBgr.Value;
		/// <summary>
		/// Single-part "BGR". GenBgr pairs the same name with "GEN", while BgrCalc is a different
		/// single-part name, "BGR_CALC", not a composite key.
		/// </summary>
		internal static class KeyBgr { public static DataKey Value { get; } = new DataKey("BGR"); }

		/// <summary>
		/// Taperung: Welche Objekt welchem zugeord werden
		/// </summary>
		public static DataKey Parts => KeyParts.Value;
		internal static class KeyParts { public static DataKey Value { get; } = new DataKey("PARTS"); }

		/// <summary>
		/// Schnittklasse
		/// </summary>
		public static DataKey Cut => KeyCut.Value;
		internal static class KeyCut { public static DataKey Value { get; } = new DataKey("CUT"); }

		/// <summary>
		/// Materialnummer
		/// </summary>
		public static DataKey Mat => KeyMat.Value;
		internal static class KeyMat { public static DataKey Value { get; } = new DataKey("MAT"); }

		/// <summary>
		/// Nummer im Satz
		/// </summary>
		public static DataKey Nbr => KeyNbr.Value;
		internal static class KeyNbr { public static DataKey Value { get; } = new DataKey("NBR"); }

		public static DataKey Type => KeyType.Value;
		/// <summary>
		/// "TYPE" also ends GenType, BtType, EmptyType and XrEmptyType. Each of these is
		/// constructed with a different leading part, so picking the wrong property passes a
		/// different DataKey.
		/// </summary>
		internal static class KeyType { public static DataKey Value { get; } = new DataKey("TYPE"); }

		public static DataKey Attach => KeyAttach.Value;
		internal static class KeyAttach { public static DataKey Value { get; } = new DataKey("ATTACH"); }

		public static DataKey FromObj => KeyFromObj.Value;
		/// <summary>
		/// Two parts, an empty one then "FROMOBJ". It has the same shape as the Empty-prefixed keys
		/// at the end of the class, even though its name lacks that prefix.
		/// </summary>
		internal static class KeyFromObj { public static DataKey Value { get; } = new DataKey("", "FROMOBJ"); }

		/// <summary>
		/// Nummer des Fertigungsbildes
		/// </summary>
		public static DataKey Sheet => KeySheet.Value;
		internal static class KeySheet { public static DataKey Value { get; } = new DataKey("SHEET"); }

		/// <summary>
		/// Nummer, gestapelte Bretter gleiche Nr
		/// </summary>
		public static DataKey Stack => KeyStack.Value;
		internal static class KeyStack { public static DataKey Value { get; } = new DataKey("STACK"); }

		/// <summary>
		/// Level auf gleicher Ebene waagerechte Anordnungen
		/// </summary>
		public static DataKey Bt => KeyBt.Value;
		/// <summary>
		/// Single-part "BT". BtType below reuses it as the first of two parts.
		/// </summary>
		internal static class KeyBt { public static DataKey Value { get; } = new DataKey("BT"); }

		/// <summary>
		/// Versionsdatum
		/// </summary>
		public static DataKey Vers => KeyVers.Value;
		internal static class KeyVers { public static DataKey Value { get; } = new DataKey("VERS"); }

		/// <summary>
		/// Beschreibung Tapering
		/// </summary>
		public static DataKey Xr => KeyXr.Value;
		/// <summary>
		/// Single-part "XR". XrEmptyType below starts with the same name.
		/// </summary>
		internal static class KeyXr { public static DataKey Value { get; } = new DataKey("XR"); }

		/// <summary>
		/// Projektname
		/// </summary>
		public static DataKey XRef => KeyXRef.Value;
		internal static class KeyXRef { public static DataKey Value { get; } = new DataKey("XREF"); }

		/// <summary>
		/// 4 x 4 Matrizen, Norm
		/// </summary>
		public static DataKey Mtx => KeyMtx.Value;
		/// <summary>
		/// DataHelper can read a Matrix3d through TryGetValue under any DataKey it is given.
		/// Nothing in this class ties that reader to this key.
		/// </summary>
		internal static class KeyMtx { public static DataKey Value { get; } = new DataKey("MTX"); }

		/// <summary>
		/// bei MTX Norm
		/// </summary>
		public static DataKey Mov => KeyMov.Value;
		internal static class KeyMov { public static DataKey Value { get; } = new DataKey("MOV"); }

		/// <summary>
		/// bei MTX Norm
		/// </summary>
		public static DataKey Scal => KeyScal.Value;
		internal static class KeyScal { public static DataKey Value { get; } = new DataKey("SCAL"); }

		/// <summary>
		/// bei MTX Norm
		/// </summary>
		public static DataKey Rot => KeyRot.Value;
		/// <summary>
		/// Single-part "ROT", built like "MOV" and "SCAL" above. The RotationAngles readers in
		/// DataHelper accept either a Point3d of three angles or an axis-code string under whatever
		/// key they receive.
		/// </summary>
		internal static class KeyRot { public static DataKey Value { get; } = new DataKey("ROT"); }

		public static DataKey Hvc => KeyHvc.Value;
		internal static class KeyHvc { public static DataKey Value { get; } = new DataKey("HVC"); }

		/// <summary>
		/// bei HVC Spiegelung,sonst leer
		/// </summary>
		public static DataKey Xmir => KeyXmir.Value;
		internal static class KeyXmir { public static DataKey Value { get; } = new DataKey("XMIR"); }

		/// <summary>
		/// Rotation, Referenzpunkt Ursprung
		/// </summary>
		public static DataKey Orig => KeyOrig.Value;
		internal static class KeyOrig { public static DataKey Value { get; } = new DataKey("ORIG"); }

		/// <summary>
		/// Rotation, Rotationsachse
		/// </summary>
		public static DataKey Angle => KeyAngle.Value;
		internal static class KeyAngle { public static DataKey Value { get; } = new DataKey("ANGLE"); }

		/// <summary>
		/// Rotation
		/// </summary>
		public static DataKey Base => KeyBase.Value;
		internal static class KeyBase { public static DataKey Value { get; } = new DataKey("BASE"); }

		public static DataKey S => KeyS.Value;
		internal static class KeyS { public static DataKey Value { get; } = new DataKey("S"); }

		public static DataKey Id => KeyId.Value;
		internal static class KeyId { public static DataKey Value { get; } = new DataKey("ID"); }

		/// <summary>
		/// Knotenlaenge
		/// </summary>
		public static DataKey Len => KeyLen.Value;
		internal static class KeyLen { public static DataKey Value { get; } = new DataKey("LEN"); }

		public static DataKey Taper => KeyTaper.Value;
		internal static class KeyTaper { public static DataKey Value { get; } = new DataKey("TAPER"); }

		/// <summary>
		/// Dicken
		/// </summary>
		public static DataKey Height => KeyHeight.Value;
		internal static class KeyHeight { public static DataKey Value { get; } = new DataKey("HEIGHT"); }

		/// <summary>
		/// Abbundgebiet auf dem Brett
		/// </summary>
		public static DataKey Region => KeyRegion.Value;
		internal static class KeyRegion { public static DataKey Value { get; } = new DataKey("REGION"); }

		public static DataKey View => KeyView.Value;
		internal static class KeyView { public static DataKey Value { get; } = new DataKey("VIEW"); }

		public static DataKey Full => KeyFull.Value;
		internal static class KeyFull { public static DataKey Value { get; } = new DataKey("FULL"); }

		public static DataKey Help => KeyHelp.Value;
		internal static class KeyHelp { public static DataKey Value { get; } = new DataKey("HELP"); }

		public static DataKey Parm1 => KeyParm1.Value;
		internal static class KeyParm1 { public static DataKey Value { get; } = new DataKey("PARM1"); }

		public static DataKey Parm2 => KeyParm2.Value;
		internal static class KeyParm2 { public static DataKey Value { get; } = new DataKey("PARM2"); }

		public static DataKey Insunit => KeyInsunit.Value;
		internal static class KeyInsunit { public static DataKey Value { get; } = new DataKey("INSUNIT"); }

		/// <summary>
		/// Bit-Wert für echte Masse in einem Material, also Ergebnis kommt aus Gewichtung
		/// </summary>
		public static DataKey BgrCalc => KeyBgrCalc.Value;
		/// <summary>
		/// A single name containing an underscore, not a two-part key built from "BGR" and "CALC".
		/// </summary>
		internal static class KeyBgrCalc { public static DataKey Value { get; } = new DataKey("BGR_CALC"); }

		//
		//// Initialmerker für Solidkonstruktion
		//
		/// <summary>
		/// Die JOIN sind die positiven Objekte, die SUBTRACT sind die negativen, von ihm wird JOIN subtrahiert.
		/// </summary>
		public static DataKey Subtract => KeySubtract.Value;
		/// <summary>
		/// "SUBTRACT", "SECTION" and "UNION" are three separate single-part keys, each with its own
		/// holder, rather than parts of one composite key.
		/// </summary>
		internal static class KeySubtract { public static DataKey Value { get; } = new DataKey("SUBTRACT"); }

		public static DataKey Section => KeySection.Value;
		internal static class KeySection { public static DataKey Value { get; } = new DataKey("SECTION"); }

		public static DataKey Union => KeyUnion.Value;
		internal static class KeyUnion { public static DataKey Value { get; } = new DataKey("UNION"); }

		/// <summary>
		/// Das Stuetze-Zuteilobjekt hat eine kleinere Grundflaeche als das naechstuebergeordnete Fachgrundflaeche hat. Also solche Zuteilobjekte sollen besonders abgefangen werden.
		/// </summary>
		public static DataKey NoCalc => KeyNoCalc.Value;
		internal static class KeyNoCalc { public static DataKey Value { get; } = new DataKey("NOCALC"); }

		/// <summary>
		/// Konstruktionsgrunflaeche (2D - Objekt)
		/// </summary>
		public static DataKey V2D => KeyV2D.Value;
		internal static class KeyV2D { public static DataKey Value { get; } = new DataKey("V2D"); }

		public static DataKey V3D => KeyV3D.Value;
		internal static class KeyV3D { public static DataKey Value { get; } = new DataKey("V3D"); }

		public static DataKey IsCompound => KeyIsCompound.Value;
		/// <summary>
		/// Single-part "ISCOMPOUND", following the same holder pattern as every other key here.
		/// </summary>
		internal static class KeyIsCompound { public static DataKey Value { get; } = new DataKey("ISCOMPOUND"); }

		//
		//// Begriffsdefinition des Netbase Modells.
		//

		public static DataKey Project => KeyProject.Value;
		internal static class KeyProject { public static DataKey Value { get; } = new DataKey("PROJECT"); }

		public static DataKey Gen => KeyGen.Value;
		/// <summary>
		/// Single-part "GEN". The next three keys reuse it as their first part.
		/// </summary>
		internal static class KeyGen { public static DataKey Value { get; } = new DataKey("GEN"); }

		public static DataKey GenBgr => KeyGenBgr.Value;
		/// <summary>
		/// Two parts passed in the order "GEN", then "BGR".
		/// </summary>
		internal static class KeyGenBgr { public static DataKey Value { get; } = new DataKey("GEN", "BGR"); }

		public static DataKey GenType => KeyGenType.Value;
		internal static class KeyGenType { public static DataKey Value { get; } = new DataKey("GEN", "TYPE"); }

		public static DataKey GenName => KeyGenName.Value;
		internal static class KeyGenName { public static DataKey Value { get; } = new DataKey("GEN", "NAME"); }

		public static DataKey BtType => KeyBtType.Value;
		/// <summary>
		/// Two parts passed in the order "BT", then "TYPE".
		/// </summary>
		internal static class KeyBtType { public static DataKey Value { get; } = new DataKey("BT", "TYPE"); }

		public static DataKey XrEmptyType => KeyXrEmptyType.Value;
		/// <summary>
		/// The only three-part key in the class: "XR", an empty middle part, then "TYPE".
		/// </summary>
		internal static class KeyXrEmptyType { public static DataKey Value { get; } = new DataKey("XR", "", "TYPE"); }

		public static DataKey EmptyObj => KeyEmptyObj.Value;
		/// <summary>
		/// From here to the end, every key starts with an empty first part followed by one name.
		/// Each is a separate instance from any single-part key sharing that name, for example Name
		/// versus EmptyName.
		/// </summary>
		internal static class KeyEmptyObj { public static DataKey Value { get; } = new DataKey("", "OBJ"); }

		public static DataKey EmptyName => KeyEmptyName.Value;
		internal static class KeyEmptyName { public static DataKey Value { get; } = new DataKey("", "NAME"); }

		public static DataKey EmptyType => KeyEmptyType.Value;
		internal static class KeyEmptyType { public static DataKey Value { get; } = new DataKey("", "TYPE"); }

		public static DataKey EmptyLabel => KeyEmptyLabel.Value;
		internal static class KeyEmptyLabel { public static DataKey Value { get; } = new DataKey("", "LABEL"); }

		public static DataKey EmptyLastEdited => KeyEmptyLastEdited.Value;
		/// <summary>
		/// The only key using "LAST_EDITED", and it exists only in the empty-prefixed form, with no
		/// single-part counterpart.
		/// </summary>
		internal static class KeyEmptyLastEdited { public static DataKey Value { get; } = new DataKey("", "LAST_EDITED"); }

		public static DataKey EmptyInsunit => KeyEmptyInsunit.Value;
		/// <summary>
		/// A new key needs its own holder class. Reusing an existing holder would make two
		/// properties return the same instance.
		/// </summary>
		internal static class KeyEmptyInsunit { public static DataKey Value { get; } = new DataKey("", "INSUNIT"); }
	}
}
