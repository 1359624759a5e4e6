/*
 * Describes a foil as a Planar model object whose length and width keys are exchanged and whose
 * label and property flags are drawn from the PropType bits below. The base class reads the key
 * properties and calls the three flag getters, and GdxPreviewImage produces the preview.
 */
using System.Collections.Generic;
using System.Drawing;

using BRAVATEC;
using Cpl_Net;

using NetBase.GdxFolder;

namespace QuavaNorSharp.Models.AthProject {
    public class Foil : Planar {
        public Foil(Ename build, bool solidBinding) : base(build, solidBinding) { }
        
        /// <summary>
        /// Length lookups go to the WIDTH info key and KeyWidth goes to LEN, so any code reading
        /// through these properties gets the two values already exchanged.
        /// </summary>
        protected override DataKey KeyLength {
            get { return _KeyWIDTH; }
        }

        protected override DataKey KeyWidth {
            get { return _KeyLEN; }
        }
        
        #region Laengen- und Breitenachse ---
        // Die Infowert-Keys LEN und WIDTH stehen bei der Folie gerade verkehrt!
        #endregion


        #region Label ---
        private enum PropType : int {
            Bezeichnung = 0x1,
            Material = 0x2,
            Dicke = 0x4,
            Laenge = 0x8,
            Breite = 0x10,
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
            Oberflaeche = 0x200000,
            _NotUsed4194304 = 0x400000,
            Gruppe = 0x800000,
            _NotUsed16777216 = 0x1000000,
            Zusatztext3 = 0x2000000,
            Zusatztext4 = 0x4000000,
            Zusatztext5 = 0x8000000,
            Zusatztext6 = 0x10000000,
        }

        /// <summary>
        /// Property flags for a foil, one PropType bit each: here 4 is Dicke, 512 is Masseinheit
        /// and 0x200000 is Oberflaeche.
        /// </summary>
        private static readonly int[] _TypePropBits = {
                                                        1, 2, 4, 512, 0x200000, 0x400, 0x800, 0x2000000, 0x4000000, 0x8000000, 0x10000000 };
        /// <summary>
        /// Labels read Position (32), Anzahl (16384), Bezeichnung (1), Laenge (8) and Dicke (4),
        /// and the short form keeps the last three.
        /// </summary>
        private static readonly int[] _LabelBitsDefault = { 32, 16384, 1, 8, 4 };
        private static readonly int[] _LabelBitsInvalid = { 32, 16384, 1, 8, 4 };
        private static readonly int[] _LabelBitsShort = { 1, 8, 4 };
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

        #region Previerer ---
        public override Bitmap GetPreview(PreviewOptions options) {
            return GdxPreviewImage.GeneratePreview(this, options);
        }
        #endregion
    }
}
