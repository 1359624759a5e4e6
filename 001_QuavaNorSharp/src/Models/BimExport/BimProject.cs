/*
 * Collects BIM items into one dictionary per item kind, keyed by item number. Add creates an item
 * on its first occurrence. On a repeat it raises the item's Count and merges per-key flags that
 * record whether an attribute had a non-blank value in every occurrence (true), in none (false) or
 * in some (null). Dictionaries are created lazily by GetDictionary, so a kind's collection getter
 * returns null until something is added, searched or set for it. ModifyAttributes later replaces
 * an item's string attributes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NetBase.Model.BimExport;

namespace QuavaNorSharp.Models.BimExport {
	public class BimProject { 

		/// <summary>
		/// Each map stays null until GetDictionary or a collection setter assigns it, so one item
		/// number can exist under several kinds but only once per kind.
		/// </summary>
		private IDictionary<string, BimItem> _AssemblyDict;
		private IDictionary<string, BimItem> _BarDict;
		private IDictionary<string, BimItem> _PanelDict;
		private IDictionary<string, BimItem> _ElemDict;
		private IDictionary<string, BimItem> _LogiElemDict;
		private IDictionary<string, BimItem> _FrontDict;
		private IDictionary<string, BimItem> _GroupDict;
		private IDictionary<string, BimItem> _EasySheetDict;
		private IDictionary<string, BimItem> _StandardPartDict;
		private IDictionary<string, BimItem> _SolidDict;

		public Dictionary<string, string> Attributes { get; set; } = new Dictionary<string, string>();

		/// <summary>
		/// Matching is exact and case-sensitive; any other code, including null, falls to the
		/// default branch and throws NotImplementedException.
		/// </summary>
		public static ItemKind GetItemKind(string type) {
			switch (type) {
				case "PANEL": return ItemKind.Panel;
				case "BAR": return ItemKind.Bar;
				case "FRONT": return ItemKind.Front;
				case "ELEM": return ItemKind.Element;
				case "LOGI_ELEM": return ItemKind.LogiElement;
				case "GROUP": return ItemKind.Group;
				case "BGR": return ItemKind.Assembly;
				case "SOLID": return ItemKind.Solid;
				case "ESHEET": return ItemKind.EasySheet;
				case "DIN": return ItemKind.StandardPart;
				default: throw new NotImplementedException();
			}
		}

		/// <summary>
		/// All ten collection properties work alike: the getter exposes the live Values of the
		/// kind's dictionary (null if never created), and the setter replaces the whole dictionary,
		/// with null clearing it.
		/// </summary>
		public IReadOnlyCollection<BimItem> Assemblies {
			get => this._AssemblyDict?.Values as IReadOnlyCollection<BimItem>;
			set => this._AssemblyDict = this.ConvertToDictionary(value);
		}

		public IReadOnlyCollection<BimItem> Bars {
			get => this._BarDict?.Values as IReadOnlyCollection<BimItem>;
			set => this._BarDict = this.ConvertToDictionary(value);
		}

		public IReadOnlyCollection<BimItem> Panels {
			get => this._PanelDict?.Values as IReadOnlyCollection<BimItem>;
			set => this._PanelDict = this.ConvertToDictionary(value);
		}

		public IReadOnlyCollection<BimItem> Elements {
			get => this._ElemDict?.Values as IReadOnlyCollection<BimItem>;
			set => this._ElemDict = this.ConvertToDictionary(value);
		}

		public IReadOnlyCollection<BimItem> LogiElements {
			get => this._LogiElemDict?.Values as IReadOnlyCollection<BimItem>;
			set => this._LogiElemDict = this.ConvertToDictionary(value);
		}

		public IReadOnlyCollection<BimItem> Fronts {
			get => this._FrontDict?.Values as IReadOnlyCollection<BimItem>;
			set => this._FrontDict = this.ConvertToDictionary(value);
		}

		public IReadOnlyCollection<BimItem> Groups {
			get => this._GroupDict?.Values as IReadOnlyCollection<BimItem>;
			set => this._GroupDict = this.ConvertToDictionary(value);
		}		
		
		public IReadOnlyCollection<BimItem> EasySheets {
			get => this._EasySheetDict?.Values as IReadOnlyCollection<BimItem>;
			set => this._EasySheetDict = this.ConvertToDictionary(value);
		}
			
		public IReadOnlyCollection<BimItem> StandardParts {
			get => this._StandardPartDict?.Values as IReadOnlyCollection<BimItem>;
			set => this._StandardPartDict = this.ConvertToDictionary(value);
		}
		public IReadOnlyCollection<BimItem> Solids {
			get => this._SolidDict?.Values as IReadOnlyCollection<BimItem>;
			set => this._SolidDict = this.ConvertToDictionary(value);
		}

		/// <summary>
		/// Creates the kind's dictionary on first request and stores it in its field, so later
		/// calls return the same instance; an ItemKind not listed throws.
		/// </summary>
		private IDictionary<string, BimItem> GetDictionary(ItemKind kind) {
			switch (kind) {
				case ItemKind.Assembly: return _AssemblyDict = _AssemblyDict ?? new Dictionary<string, BimItem>();
				case ItemKind.Bar: return _BarDict = _BarDict ?? new Dictionary<string, BimItem>();
				case ItemKind.EasySheet: return _EasySheetDict = _EasySheetDict ?? new Dictionary<string, BimItem>();
				case ItemKind.Element: return _ElemDict = _ElemDict ?? new Dictionary<string, BimItem>();
				case ItemKind.Group: return _GroupDict = _GroupDict ?? new Dictionary<string, BimItem>();
				case ItemKind.Front: return _FrontDict = _FrontDict ?? new Dictionary<string, BimItem>();
				case ItemKind.LogiElement: return _LogiElemDict = _LogiElemDict ?? new Dictionary<string, BimItem>();
				case ItemKind.Panel: return _PanelDict = _PanelDict ?? new Dictionary<string, BimItem>();
				case ItemKind.Solid: return _SolidDict = _SolidDict ?? new Dictionary<string, BimItem>();
				case ItemKind.StandardPart: return _StandardPartDict = _StandardPartDict ?? new Dictionary<string, BimItem>();

				default: throw new NotImplementedException();
			}
		}

		/// <summary>
		/// ToDictionary throws on two items with the same ItemNumber or on a null ItemNumber, so a
		/// collection with duplicates cannot be set.
		/// </summary>
		private IDictionary<string, BimItem> ConvertToDictionary(IReadOnlyCollection<BimItem> values) {
			if(values == null) {
				return null;
			}

			return values.ToDictionary(item => item.ItemNumber);
		}

		/// <summary>
		/// Example: first call with Color="red", Finish="" gives Count 1 and flags Color=true,
		/// Finish=false; a second call with the same number and Color="", Finish="oak" gives Count
		/// 2 and both flags null. On repeats the label argument is ignored.
		/// </summary>
		public BimItem Add(ItemKind kind, string itemNumber, string label, IDictionary<string, string>readonlyAttributes) {
			IDictionary<string, BimItem> dict = this.GetDictionary(kind);
			if(dict.ContainsKey(itemNumber)) {
				BimItem item = dict[itemNumber];
				item.Count++;
				this.MergeAttributes(item.ReadOnlyAttributes, readonlyAttributes);
				return item;
			}
			BimItem newitem = new BimItem(kind, label, itemNumber);
			dict[itemNumber] = newitem;
			this.InitializeAttributes(newitem.ReadOnlyAttributes, readonlyAttributes);
			return newitem;
		}

		/// <summary>
		/// Non-blank values become true, and null, empty or whitespace values become false.
		/// </summary>
		private void InitializeAttributes(IDictionary<string, bool?> target, IDictionary<string, string> source) {
			foreach(KeyValuePair<string, string> attr in source) {
				if(this.IsValueValid(attr.Value)) {
					target[attr.Key] = true;
				} else {
					target[attr.Key] = false;
				}
			}
		}

		/// <summary>
		/// A flag only moves toward null: true or false turns null when an occurrence disagrees,
		/// and null never changes back.
		/// </summary>
		private void MergeAttributes(IDictionary<string, bool?> target, IDictionary<string, string> source) {
			if(source == null) {
				return;
			}

			// Starts with every key already known; keys this occurrence lacks are left here and
			// are treated as blank below.
			List<string> notfound = new List<string>(target.Keys);
			foreach(KeyValuePair<string, string> attr in source) {
				notfound.Remove(attr.Key);
				// Known key: a non-blank value breaks an all-blank (false) flag, and a blank value
				// breaks an all-filled (true) flag.
				if(target.ContainsKey(attr.Key)) {
					if(this.IsValueValid(attr.Value)) {
						if(target[attr.Key] == false) {
							target[attr.Key] = null;
						}
					} else {
						if(target[attr.Key] == true) {
							target[attr.Key] = null;
						}
					}
				} else {
					// New key: earlier occurrences lacked it and so count as blank, so a non-blank
					// value here means mixed (null) and a blank one keeps false.
					if(this.IsValueValid(attr.Value)) {
						target[attr.Key] = null;
					} else {
						target[attr.Key] = false;
					}
				}
			}

			// A key missing from this occurrence breaks an all-filled flag; false stays false.
			foreach(string key in notfound) {
				if(target[key] == true) {
					target[key] = null;
				}
			}
			
		}

		private bool IsValueValid(string value) {
			return !string.IsNullOrWhiteSpace(value);
		}
		/// <summary>
		/// Korrektur der Attribute für ein bereit ausgelesenes Teil!
		/// </summary>
		/// <param name="itemNumber">Artikelnummer, die gesucht wird</param>
		/// <param name="oldattributes">Bisherigen Parameter, die ausgelesen wurden!</param>
		public bool ModifyAttributes(string itemNumber, IDictionary<string, string> oldattributes) {
			// Kinds are tried in this fixed order, and only the first kind holding the number is
			// changed, so the same number under a later kind keeps its attributes.
			if (this.ModifyItem(ItemKind.Assembly, itemNumber, oldattributes)) { return true; }
			if (this.ModifyItem(ItemKind.Bar, itemNumber, oldattributes)) { return true; }
			if (this.ModifyItem(ItemKind.Panel, itemNumber, oldattributes)) { return true; }
			if (this.ModifyItem(ItemKind.Element, itemNumber, oldattributes)) { return true; }
			if (this.ModifyItem(ItemKind.EasySheet, itemNumber, oldattributes)) { return true; }
			if (this.ModifyItem(ItemKind.Front, itemNumber, oldattributes)) { return true; }
			if (this.ModifyItem(ItemKind.Group, itemNumber, oldattributes)) { return true; }
			if (this.ModifyItem(ItemKind.Solid, itemNumber, oldattributes)) { return true; }
			if (this.ModifyItem(ItemKind.LogiElement, itemNumber, oldattributes)) { return true; }
			if (this.ModifyItem(ItemKind.StandardPart, itemNumber, oldattributes)) { return true; }
			return false;
		}
		/// <summary>
		/// Korrektur der Attribute für ein bereit ausgelesenes Teil!
		/// </summary>
		/// <param name="kind">Itemkind, der gefunden wurde (Panel, ...)</param>
		/// <param name="itemNumber">Artikelnummer, die gesucht wird</param>
		/// <param name="oldattributes">Bisherigen Parameter, die ausgelesen wurden!</param>
		public bool ModifyItem(ItemKind kind, string itemNumber,  IDictionary<string, string> oldattributes) {
			// GetDictionary creates empty dictionaries for searched kinds, so after a search those
			// kinds' getters return empty collections instead of null.
			IDictionary<string, BimItem> dict = this.GetDictionary(kind);
			if (dict.ContainsKey(itemNumber)) {
				// Replaces the map by reference rather than merging it, and leaves
				// ReadOnlyAttributes and Count untouched.
				dict[itemNumber].Attributes = oldattributes;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Overwrites any item with the same number in that kind without raising Count or merging
		/// flags; a null ItemNumber throws.
		/// </summary>
		public void Add(BimItem item) {
			IDictionary<string, BimItem> dict = this.GetDictionary(item.ItemKind);
			dict[item.ItemNumber] = item;
		}
	}
}
