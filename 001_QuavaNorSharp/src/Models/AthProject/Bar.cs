/*
 * Bar.UpdateFrom lets the Linear base read the record first. It then rebuilds Parts from the PARTS
 * entry of the original's generic data, and each sub-item becomes a BarPart that takes its LABEL,
 * ORDER, CPOS and TAG values. When the base read fails, Parts is left as it was; otherwise it is
 * refilled on every read. The other overrides hand fixed bit lists to the base and build previews
 * through GdxPreviewImage.
 */
using System.Collections.Generic;
using System.Drawing;
using Cpl_Net;
using NetBase.Model.General;
using NetBase.Model.General.Interfaces;
using NetBase.GdxFolder;

namespace QuavaNorSharp.Models.AthProject
{
	/// <summary>One part of a bar as its generic data lists it under PARTS.</summary>
	public sealed class BarPart
	{
		private static readonly DataKey _KeyLABEL = new DataKey("LABEL");
		private static readonly DataKey _KeyORDER = new DataKey("ORDER");
		private static readonly DataKey _KeyCPOS = new DataKey("CPOS");
		private static readonly DataKey _KeyTAG = new DataKey("TAG");

		public BarPart(DataItem data)
		{
			string text = "";
			// An empty label stays null, as for the edge parts of sheets.
			var label = data.get(_KeyLABEL, ref text) ? NetBase.Model.General.Label.Parse(text) : null;
			// A missing LABEL gives null, and a parsed label with no entries also becomes null, so
			// callers need only test Label for null.
			Label = label != null && label.Count > 0 ? label : null;
			text = "";
			// A missing ORDER or CPOS gives "" rather than null.
			ItemNumber = data.get(_KeyORDER, ref text) ? text : "";
			text = "";
			PositionNumber = data.get(_KeyCPOS, ref text) ? text : "";
			var tags = new string[0];
			// A missing TAG or a null array gives an empty list. The copy is a new List, so Tags
			// never wraps the array that was read.
			Tags = data.get(_KeyTAG, ref tags) && tags != null ? new List<string>(tags) : new List<string>();
		}

		public IReadonlyLabel Label { get; }

		public string ItemNumber { get; }

		public string PositionNumber { get; }

		public IList<string> Tags { get; }
	}

	/// <summary>Bar position (BAR): a linear item with the parts of its bar definition.</summary>
	public class Bar : Linear
	{
		private static readonly DataKey _KeyPARTS = new DataKey("PARTS");
		private static readonly DataKey _KeySHEET = new DataKey("SHEET");
		/// <summary>
		/// The default list is the short list with 0x20 and 0x4000 in front. The base decides what
		/// each bit selects.
		/// </summary>
		private static readonly int[] _LabelBitsDefault = { 0x20, 0x4000, 0x1, 0x8 };
		private static readonly int[] _LabelBitsShort = { 0x1, 0x8 };
		private static readonly int[] _TypePropBits = { 0x1, 0x2 };

		private readonly List<BarPart> _Parts = new List<BarPart>();

		public Bar(Ename build, bool solidBinding) : base(build, solidBinding)
		{
		}

		public IList<BarPart> Parts => _Parts;

		/// <summary>True when the bar's generic data list sheet parts (SHEET).</summary>
		public bool ContainsSheet()
		{
			return HasEntries(_GenData, _KeySHEET);
		}

		protected override int[] GetLabelBits()
		{
			// Every Bar returns the same static array, so it must be treated as read-only.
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

		public override Bitmap GetPreview(PreviewOptions options)
		{
			return GdxPreviewImage.GeneratePreview(this, options);
		}

		public override bool UpdateFrom(DataItem xrOrig, DataItem genOrig, DataItem xrRef, DataItem genRef)
		{
			if (!base.UpdateFrom(xrOrig, genOrig, xrRef, genRef))
			{
				return false;
			}
			// Clearing first keeps a second read from appending duplicates. Without PARTS, Parts
			// ends up empty.
			_Parts.Clear();
			// genOrig is the original's generic data, so a reference shows its original's parts,
			// not its own.
			var parts = genOrig?.get(_KeyPARTS);
			object[] keys = new object[0];
			if (parts != null && parts.getKeyList(ref keys))
			{
				foreach (var key in keys)
				{
					var part = parts.get(key);
					// A key with no sub-item is skipped, so Parts can have fewer entries than
					// PARTS has keys.
					if (part != null)
					{
						_Parts.Add(new BarPart(part));
					}
				}
			}
			return true;
		}
	}
}
