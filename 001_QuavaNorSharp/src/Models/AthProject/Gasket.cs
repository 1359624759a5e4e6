/*
 * Describes a gasket as a NormBar whose label flags depend on validity and whose preview comes
 * from GdxPreviewImage. The base class calls the flag getters. The values follow the PropType bits
 * below, where 4 is Breite, 8 is Hoehe and 16 is Laenge.
 */
using System.Collections.Generic;

using BRAVATEC;
using Cpl_Net;

using NetBase.GdxFolder;

namespace QuavaNorSharp.Models.AthProject {
    public class Gasket : NormBar {
        public Gasket(Ename build, bool solidBinding) : base(build, solidBinding) { }

        #region Label ---
        private enum PropType : int {
            Bezeichnung = 0x1,
            Material = 0x2,
            Breite = 0x4,
            Hoehe = 0x8,
            Laenge = 0x10,
            Position = 0x20,
            Auftrag = 0x40,
            _NotUsed128 = 0x80,
            _NotUsed256 = 0x100,
            Masseinheit = 0x200,
            Praefix = 0x400,
            Suffix = 0x800,
            einzeilig = 0x1000,
            Artikel = 0x2000,
            Anzahl = 0x4000,
            _NotUsed32768 = 0x8000,
            zweisprachig = 0x10000,
            Teilauftrag = 0x20000,
            Angebot = 0x40000,
            Gewicht = 0x80000,
            Flaeche = 0x100000,
            _NotUsed2097152 = 0x200000,
            _NotUsed4194304 = 0x400000,
            Gruppe = 0x800000,
            _NotUsed16777216 = 0x1000000,
            Zusatztext3 = 0x2000000,
            Zusatztext4 = 0x4000000,
            Zusatztext5 = 0x8000000,
            Zusatztext6 = 0x10000000,
        }

        /// <summary>
        /// Property flags: Bezeichnung, Material, Breite, Hoehe and Masseinheit (1, 2, 4, 8, 512),
        /// then Praefix, Suffix and the four extra text flags.
        /// </summary>
        private static readonly int[] _TypePropBits = {
                                                        1, 2, 4, 8, 512, 0x400, 0x800, 0x2000000, 0x4000000, 0x8000000, 0x10000000 };
        /// <summary>
        /// A valid gasket is labelled with Position, Anzahl, Bezeichnung, Breite, Hoehe and Laenge
        /// (32, 16384, 1, 4, 8, 16). When it is invalid, the Laenge flag 16 is left off, and the
        /// short form has only 1, 4 and 8.
        /// </summary>
        private static readonly int[] _LabelBitsDefault = { 32, 16384, 1, 4, 8, 16 };
        private static readonly int[] _LabelBitsInvalid = { 32, 16384, 1, 4, 8 };
        private static readonly int[] _LabelBitsShort = { 1, 4, 8 };
        protected override int[] GetLabelBits() {
            if (IsValid) {
                return _LabelBitsDefault;
            } else {
                return _LabelBitsInvalid;
            }
        }
        protected override IList<int> GetLabelBitsShort() {
            return _LabelBitsShort;
        }
        protected override IList<int> GetTypePropBits() {
            return _TypePropBits;
        }
        #endregion

        #region Preview ---
        public override System.Drawing.Bitmap GetPreview(PreviewOptions options) {
            return GdxPreviewImage.GeneratePreview(this, options);
        }
        #endregion
    }
}
