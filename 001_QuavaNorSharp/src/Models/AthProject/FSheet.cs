/*
 * Describes a sheet element as a Linear model object that differs from its base only in the
 * property flags it offers for labels and in how its preview is drawn. The base class asks for
 * flag lists through the three overridden getters. The values in those lists come from the
 * PropType bits below, and GdxPreviewImage draws the whole preview.
 */
using System.Collections.Generic;

using BRAVATEC;
using Cpl_Net;

using NetBase.GdxFolder;

namespace QuavaNorSharp.Models.AthProject {
    public class FSheet : Linear {
        public FSheet(Ename build, bool solidBinding) : base(build, solidBinding) { }

        #region Label ---
        private enum PropType : int {
            Bezeichnung = 0x1,
            Material = 0x2,
            Nennmass = 0x4,
            Laenge = 0x8,
            Dicke = 0x10,
            Position = 0x20,
            Auftrag = 0x40,
            Serie = 0x80,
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
        /// Property flags offered for this type, one PropType bit per entry: 4 is Nennmass, 16 is
        /// Dicke, 128 is Serie, and 0x400 and 0x800 are Praefix and Suffix.
        /// </summary>
        private static readonly int[] _TypePropBits = {
                                                        1, 2, 4, 16, 128, 0x200000, 0x400000, 0x400, 0x800, 0x2000000, 0x4000000, 0x8000000, 0x10000000 };
        /// <summary>
        /// The default label reads Position (32), Anzahl (16384), Bezeichnung (1) and Nennmass (4),
        /// and the short form keeps only the last two.
        /// </summary>
        private static readonly int[] _LabelBitsDefault = { 32, 16384, 1, 4 };
        private static readonly int[] _LabelBitsShort = { 1, 4 };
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
        public override System.Drawing.Bitmap GetPreview(PreviewOptions options) {
            return GdxPreviewImage.GeneratePreview(this, options);
        }
        #endregion
    }
}
