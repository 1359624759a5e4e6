/*
 * Holds one exported part with its kind, item number, occurrence count and parsed multilingual
 * label, plus two attribute maps: one of string values and one of per-key flags.
 */
using NetBase.Model.General;
using NetBase.Model.BimExport;
using NetBase.VMs;
using System.Collections.Generic;

namespace QuavaNorSharp.Models.BimExport {
	public sealed class BimItem {
		public IDictionary<string, string> Attributes { get; set; } = new Dictionary<string, string>();
		/// <summary>
		/// BimProject.Add fills these flags: true or false per key, and null once repeated
		/// occurrences of the same item number disagree.
		/// </summary>
		public IDictionary<string, bool?> ReadOnlyAttributes { get; } = new Dictionary<string, bool?>();

		public BimItem(ItemKind itemKind, string label, string itemNumber, uint count = 1) {
			ItemKind = itemKind;
			ItemNumber = itemNumber;
			Count = count;

			Label = Label.Parse(label);
		}

		/// <summary>
		/// The constructor body runs after this initializer, so the parsed label always replaces
		/// this empty one.
		/// </summary>
		public Label Label { get; set; } = new Label();
		public string CurrentLabel => Label.GetLocalization(ApplicationSettingsVM.Instance.CountryCode);

		public string ItemNumber { get; set; }
		public uint Count { get; set; }

		public ItemKind ItemKind { get; }
	}
}
