/*
 * Represents a panel item. It adds width, height and thickness read from the generic data under
 * the keys X, Y and D, plus an Area derived from width times height. The PropType flags pick which
 * properties the base Item treats as type properties and which appear in the full and short
 * labels. Previews are produced by GdxPreviewImage. Until UpdateFrom finds a value, each dimension
 * stays at -1.0.
 */
using QuavaNorSharp.VMs;
using NetBase.GdxFolder;
using System.Drawing;
using System.Windows;

namespace QuavaNorSharp.Models.AthProject
{
    using Ath_Net;
    using Cpl_Net;
    using QuavaNorSharp.Models.AthProject.Interfaces;
    using System.Collections.Generic;

    public class Panel : Item
    {
        public const string NameOfArea = "Area";
        public const string NameOfWidth = "Width";
        public const string NameOfHeight = "Height";
        public const string NameOfThickness = "Thickness";

        #region types

        /// <summary>
        /// Each member is a single bit, so lists of these values can be combined as flags. Bit 0x1
        /// means Name here, whereas in Pipe the same bit means Bezeichnung.
        /// </summary>
        private enum PropType
        {
            Name = 0x1,
            Material = 0x2,
            Breite = 0x4,
            Hoehe = 0x8,
            Dicke = 0x10,
            Position = 0x20,
            Auftrag = 0x40,
            /// <summary>
            /// Bits 0x80 and 0x100 are placeholders, so later members keep their bit positions.
            /// </summary>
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
            //Wert nicht verwendet
            _NotUsed16777216 = 0x1000000,
            Zusatztext3 = 0x2000000,
            Zusatztext4 = 0x4000000,
            Zusatztext5 = 0x8000000,
            Zusatztext6 = 0x10000000
        }

        #endregion

        /// <summary>
        /// These are the bits the base class treats as type properties. Position, Anzahl, Auftrag
        /// and Gewicht are not included.
        /// </summary>
        private static readonly int[] _TypePropBits = new int[]
        {
            (int)PropType.Bezeichnung,
            (int)PropType.Name,
            (int)PropType.Material,
            (int)PropType.Breite,
            (int)PropType.Hoehe,
            (int)PropType.Dicke,
            (int)PropType.Masseinheit,
            (int)PropType.Flaeche,
            (int)PropType.Oberflaeche,
            (int)PropType.Beschichtung,
            (int)PropType.Praefix,
            (int)PropType.Suffix,
            (int)PropType.Zusatztext3,
            (int)PropType.Zusatztext4,
            (int)PropType.Zusatztext5,
            (int)PropType.Zusatztext6
        };

        /// <summary>
        /// The full label adds Position and Anzahl in front of the short label's three bits.
        /// </summary>
        private static readonly int[] _LabelBitsDefault = new int[]
        {
            (int)PropType.Position,
            (int)PropType.Anzahl,
            (int)PropType.Bezeichnung,
            (int)PropType.Breite,
            (int)PropType.Hoehe
        };

        private static readonly int[] _LabelBitsShort = new int[]
        {
            (int)PropType.Bezeichnung,
            (int)PropType.Breite,
            (int)PropType.Hoehe
        };

        private double _Width;
        private double _Height;
        private double _Thickness;

        private static readonly DataKey _KeyWidth = new DataKey(
            "X");
        private static readonly DataKey _KeyHeight = new DataKey(
            "Y");
        private static readonly DataKey _KeyThickness = new DataKey(
            "D");

        public Panel(Ename build, bool solidBinding)
            : base(build, solidBinding)
        {
            // -1.0 marks a dimension that has not been read yet.
            _Width = -1.0;
            _Height = -1.0;
            _Thickness = -1.0;
        }

        public double Width
        {
            get
            {
                return _Width;
            }
            set
            {
                // Width and Height both notify Area as well, so bindings to the derived value
                // refresh whenever either dimension changes.
                if (_Width != value)
                {
                    _Width = value;
                    NotifyPropertyChanged(NameOfWidth);
                    NotifyPropertyChanged(NameOfArea);
                }
            }
        }

        public double Height
        {
            get
            {
                return _Height;
            }
            set
            {
                if (_Height != value)
                {
                    _Height = value;
                    NotifyPropertyChanged(NameOfHeight);
                    NotifyPropertyChanged(NameOfArea);
                }
            }
        }

        public double Thickness
        {
            get
            {
                return _Thickness;
            }
            set
            {
                if (_Thickness != value)
                {
                    _Thickness = value;
                    NotifyPropertyChanged(NameOfThickness);
                }
            }
        }

        /// <summary>
        /// Computed on every read rather than stored. Example: width 2 and height 3 give 6. While
        /// both dimensions are still unset, the result is 1.0, because -1.0 times -1.0 is 1.0.
        /// </summary>
        public double Area
        {
            get
            {
                return Height * Width;
            }
        }

        protected override int[] GetLabelBits()
        {
            return _LabelBitsDefault;
        }

        protected override IList<int> GetLabelBitsShort()
        {
            return _LabelBitsShort;
        }

        protected override IList<int> GetTypePropBits()
        {
            return _TypePropBits;
        }

        public override Bitmap GetPreview(NetBase.GdxFolder.PreviewOptions options)
        {
            return GdxPreviewImage.GeneratePreview(this, options);
        }

        public override bool UpdateFrom(
            DataItem xrOrig, DataItem genOrig, DataItem xrRef, DataItem genRef)
        {
            // If the base update fails, the dimensions are not touched.
            if (!base.UpdateFrom(xrOrig, genOrig, xrRef, genRef))
            {
                return false;
            }
            if (genOrig != null)
            {
                // A single variable is reused for all three reads. Each dimension is assigned only
                // when its own read returns true, so a missing key leaves the previous value in
                // place.
                double val = -1.0;
                if (genOrig.get(_KeyWidth, ref val))
                {
                    Width = val;
                }
                if (genOrig.get(_KeyHeight, ref val))
                {
                    Height = val;
                }
                if (genOrig.get(_KeyThickness, ref val))
                {
                    Thickness = val;
                }
            }
            return true;
        }
    }
}
