/*
 * Defines an Item subtype whose label and type-description bit tables are fixed, with no separate
 * list for invalid items. Its UpdateFrom first lets the base refresh the item and then widens the
 * entity set. Each entity already held is opened for reading, and any enames stored under the
 * SCORD/CORD key are appended to _Entities.
 */
using System.Collections.Generic;
using System.Drawing;
using NetBase.GdxFolder;
using Cpl_Net;
using NetBase.Model.General;

namespace QuavaNorSharp.Models.AthProject
{
	public class Scord : Item
	{
		private enum PropType
		{
			_NotUsed1       = 0x00000001,
			_NotUsed2       = 0x00000002,
			_NotUsed4       = 0x00000004,
			_NotUsed8       = 0x00000008,
			_NotUsed16      = 0x00000010,
			Position		= 0x00000020,
			Auftrag			= 0x00000040,
			_NotUsed128     = 0x00000080,
			_NotUsed256     = 0x00000100,
			_NotUsed512     = 0x00000200,
			Praefix			= 0x00000400,
			Suffix			= 0x00000800,
			einzeilig		= 0x00001000,
			Artikel			= 0x00002000,
			Anzahl			= 0x00004000,
			Bezeichnung     = 0x00008000,
			_NotUsed65536   = 0x00010000,
			Teilauftrag     = 0x00020000,
			Angebot			= 0x00040000,
			Gewicht			= 0x00080000,
			_NotUsed1048576	= 0x00100000,
			_NotUsed2097152	= 0x00200000,
			_NotUsed4194304	= 0x00400000,
			Gruppe			= 0x00800000,
			_NotUsed16777216 = 0x01000000,
			Zusatztext3		= 0x02000000,
			Zusatztext4		= 0x04000000,
			Zusatztext5		= 0x08000000,
			Zusatztext6		= 0x10000000
		}

		private static readonly int[] _TypePropBits = new int[]
		{
			(int)PropType.Bezeichnung,
			(int)PropType.Praefix,
			(int)PropType.Suffix,
			(int)PropType.Zusatztext3,
			(int)PropType.Zusatztext4,
			(int)PropType.Zusatztext5,
			(int)PropType.Zusatztext6
		};

		private static readonly int[] _LabelBitsDefault = new int[]
		{
			(int)PropType.Position,
			(int)PropType.Anzahl,
			(int)PropType.Bezeichnung
		};

		private static readonly int[] _LabelBitsShort = new int[]
		{
			(int)PropType.Bezeichnung
		};

		private static readonly DataKey _KeySCORD = new DataKey(new string[]
			{ "SCORD", "CORD" });

		public Scord(Ename build, bool solidBinding) : base(build, solidBinding)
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

		/// <summary>
		/// Returns false without touching _Entities when the base update fails. Otherwise the loop
		/// walks a snapshot, so appended enames are not opened in turn. If _Entities holds A and B
		/// and A lists C and D, the result is A, B, C, D, and C and D are left unexamined.
		/// </summary>
		public override bool UpdateFrom(DataItem xrOrig, DataItem genOrig, DataItem xrRef, DataItem genRef)
		{
			if (!base.UpdateFrom(xrOrig, genOrig, xrRef, genRef))
			{
				return false;
			}

			var newEntities = new List<Cpl_Net.Ename>(_Entities);
			foreach (var ename in newEntities)
			{
				var ptr = DtaFilePointer.open(DtaType.CABINET, DtaFilePointer.kRead, ename);
				// Starts empty, so an entity without the key contributes nothing.
				Cpl_Net.Ename[] enames = new Cpl_Net.Ename[0];
				if (ptr.get(_KeySCORD, ref enames))
				{
					foreach (var rename in enames)
					{
						_Entities.Add(rename);
					}

				}

				DtaFilePointer.close(ref ptr);
			}

			return true;
		}

		public override Bitmap GetPreview(PreviewOptions options)
		{
			return GdxPreviewImage.GeneratePreview(this, options);
		}
	}
}
