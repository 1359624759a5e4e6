/*
 * Describes a grid as an Item with fixed label and property flag lists taken from the PropType
 * bits below, and a preview drawn by GdxPreviewImage. Bit 1 has no meaning here, and Bezeichnung
 * is 0x8000.
 */
using System.Collections.Generic;

using BRAVATEC;
using Cpl_Net;

namespace QuavaNorSharp.Models.AthProject {
    public class Grid : Item {
        public Grid(Ename build, bool solidBinding) : base(build, solidBinding) { }

        #region Label ---
        private enum PropType : int {
            _NotUsed1 = 0x1,
            Material = 0x2,
            Breite = 0x4,
            Hoehe = 0x8,
            Dicke = 0x10,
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
            Bezeichnung = 0x8000,
            zweisprachig = 0x10000,
            Teilauftrag = 0x20000,
            Angebot = 0x40000,
            Gewicht = 0x80000,
            Flaeche = 0x100000,
            Oberflaeche = 0x200000,
            Beschichtung = 0x400000,
            Gruppe = 0x800000,
            _NotUsed16777216 = 0x1000000,
            Zusatztext3 = 0x2000000,
            Zusatztext4 = 0x4000000,
            Zusatztext5 = 0x8000000,
            Zusatztext6 = 0x10000000,
        }

        /// <summary>
        /// Property flags start with Bezeichnung (0x8000), then Material, Breite, Hoehe and Dicke
        /// (2, 4, 8, 16). They also include Flaeche, Oberflaeche and Beschichtung (0x100000,
        /// 0x200000, 0x400000).
        /// </summary>
        private static readonly int[] _TypePropBits = { 0x8000, 2, 4, 8, 16, 512, 0x100000, 0x200000, 0x400000, 0x400, 0x800, 0x2000000, 0x4000000, 0x8000000, 0x10000000 };
        /// <summary>
        /// Labels show Position (32), Anzahl (16384), Bezeichnung, Breite and Hoehe, and the short
        /// form drops the first two. Unlike Gasket, this type returns the same list whether or not
        /// it is valid.
        /// </summary>
        private static readonly int[] _LabelBitsDefault = { 32, 16384, 0x8000, 4, 8 };
        private static readonly int[] _LabelBitsShort = { 0x8000, 4, 8 };
        protected override int[] GetLabelBits() {
            return _LabelBitsDefault;
        }
        protected override IList<int> GetLabelBitsShort() {
            return _LabelBitsShort;
        }
        protected override IList<int> GetTypePropBits() {
            return _TypePropBits;
        }
        #endregion

        #region Preview ---
        public override System.Drawing.Bitmap GetPreview(NetBase.GdxFolder.PreviewOptions options) {
            return GdxPreviewImage.GeneratePreview(this, options);
        }
        #endregion
    }
}
