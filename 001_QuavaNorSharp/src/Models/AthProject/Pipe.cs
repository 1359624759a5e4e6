/*
 * Represents a pipe item. It sets up no dimension fields and defines only which PropType flags
 * make up its type properties and its labels. The base Item uses these bit lists, and previews
 * come from GdxPreviewImage.
 */
using System.Collections.Generic;
using System.Drawing;
using Ath_Net;
using Cpl_Net;
using NetBase.GdxFolder;

namespace QuavaNorSharp.Models.AthProject
{
    public class Pipe : Item
    {
        #region types

        /// <summary>
        /// Each member is a single bit. The _NotUsed members hold their bit positions open so the
        /// later flags keep their values.
        /// </summary>
        private enum PropType
        {
            Bezeichnung = 0x1,
            Material = 0x2,
            Nennmass = 0x4,
            Laenge = 0x8,
            _NotUsed16 = 0x10,
            Position = 0x20,
            Auftrag = 0x40,
            Serie = 0x80,
            Hersteller = 0x100,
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
            _NotUsed1048576 = 0x100000,
            _NotUsed2097152 = 0x200000,
            _NotUsed4194304 = 0x400000,
            Gruppe = 0x800000,
            _NotUsed16777216 = 0x1000000,
            Zusatztext3 = 0x2000000,
            Zusatztext4 = 0x4000000,
            Zusatztext5 = 0x8000000,
            Zusatztext6 = 0x10000000
        }

        #endregion

        /// <summary>
        /// These are the bits the base class treats as type properties. Position, Anzahl, Auftrag,
        /// Gewicht and Gruppe are not included.
        /// </summary>
        private static readonly int[] _TypePropBits = new int[]
        {
            (int)PropType.Bezeichnung,
            (int)PropType.Material,
            (int)PropType.Nennmass,
            (int)PropType.Laenge,
            (int)PropType.Serie,
            (int)PropType.Hersteller,
            (int)PropType.Masseinheit,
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
            (int)PropType.Laenge,
            (int)PropType.Nennmass
        };

        private static readonly int[] _LabelBitsShort = new int[]
        {
            (int)PropType.Bezeichnung,
            (int)PropType.Laenge,
            (int)PropType.Nennmass
        };

        /// <summary>
        /// All state and data reading come from the base Item.
        /// </summary>
        public Pipe(Ename build, bool solidBinding)
            : base(build, solidBinding)
        {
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
    }
}
