/*
 * Matches item definitions, keyed by objKey, against item numbers, kept as a two-sided graph of
 * candidate links. AddDBEntry creates or reuses both sides and links every listed number to the
 * definition in both directions. Assign fixes one definition–number pair, calls RemoveNumber and
 * RemoveItem on the partners each side reports as detached, and records both sides so neither can
 * be assigned again. UnAssign frees both sides, resets them and rebuilds their links, except to
 * partners that are still assigned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cpl_Net;
namespace QuavaNorSharp.Models.BuildAudit {
	public class ItemNumberDBChecker {
		private readonly Dictionary<string, ItemDefinition> _ItemDefinitions = new Dictionary<string, ItemDefinition>();
		private readonly Dictionary<string, ItemNumber> _ItemNumbers = new Dictionary<string, ItemNumber>();

		/// <summary>
		/// A repeated objKey returns the stored definition, and the new label and class are
		/// ignored.
		/// </summary>
		public ItemDefinition CreateItemDefinition(string objKey, string withLabel, string objectClass) {
			if(this._ItemDefinitions.ContainsKey(objKey)) {
				return this._ItemDefinitions[objKey];
			}
			ItemDefinition item = new ItemDefinition(objKey, objectClass, withLabel);
			this._ItemDefinitions.Add(objKey, item);
			return item;
		}

		public ItemNumber CreateItemNumber(string itemNumber) {
			if(this._ItemNumbers.ContainsKey(itemNumber)) {
				return this._ItemNumbers[itemNumber];
			}
			ItemNumber number = new ItemNumber(itemNumber);
			this._ItemNumbers.Add(itemNumber, number);
			return number;
		}

		public ICollection<ItemDefinition> ItemDefinitions => this._ItemDefinitions.Values;
		
		public ICollection<ItemNumber> ItemNumbers => this._ItemNumbers.Values;

		public void AddDBEntry(string objKey, string objectClass, string label, string[] itemNumbers, Ename[] objectIds) {
			ItemDefinition definition = this.CreateItemDefinition(objKey, label, objectClass);
			foreach (Ename objectID in objectIds) {
				definition.ObjectIDs.Add(objectID);
			}
			foreach (string itemNumber in itemNumbers) {
				ItemNumber number = this.CreateItemNumber(itemNumber);
				definition.AddNumber(number);
				number.AddItem(definition);
			}
		}
		
		/// <summary>
		/// Each set holds one side of every fixed pair; Assign checks them to refuse a second
		/// pairing for either side.
		/// </summary>
		private readonly HashSet<ItemNumber> AssignedNumbers = new HashSet<ItemNumber>();
		private readonly HashSet<ItemDefinition> AssignedItems = new HashSet<ItemDefinition>();

		/// <summary>
		/// Creates the number if it is unseen, and discards the result, so a refused assignment
		/// passes silently.
		/// </summary>
		public void Assign(ItemDefinition item, string itemNumber) {
			ItemNumber number = this.CreateItemNumber(itemNumber);
			this.Assign(item, number);
		}

		public bool Assign(ItemDefinition item, ItemNumber number) {
			// Refused when the definition or the number is already paired, or when the number
			// reports IsEmpty.
			if(this.AssignedItems.Contains(item) || this.AssignedNumbers.Contains(number) || number.IsEmpty) {
				return false;
			}

			item.Assign(number);
			number.Assign(item);

			foreach (ItemDefinition detachedItem in number.DetachedItems) {
				detachedItem.RemoveNumber(number);
			}
			foreach (ItemNumber detachedNumber in item.DetachedNumbers) {
				detachedNumber.RemoveItem(item);
			}

			this.AssignedNumbers.Add(number);
			this.AssignedItems.Add(item);
			return true;

			
		}

		/// <summary>
		/// Both sides are removed from the assigned sets first, so the loops below test the
		/// remaining assignments only.
		/// </summary>
		public void UnAssign(ItemDefinition itemDefinition, ItemNumber itemNumber) {
			this.AssignedItems.Remove(itemDefinition);
			this.AssignedNumbers.Remove(itemNumber);

			itemDefinition.Reset();
			itemNumber.Reset();

			// Iterates a copy so removals during the loop cannot invalidate the enumeration;
			// numbers still paired elsewhere are unlinked, and the others get the back link
			// re-added.
			foreach (ItemNumber number in new HashSet<ItemNumber>(itemDefinition.AttachedNumbers)) {
				if(this.AssignedNumbers.Contains(number)) {
					itemDefinition.RemoveNumber(number);
				} else {
					number.AddItem(itemDefinition);
				}
			}

			foreach (ItemDefinition item in new HashSet<ItemDefinition>(itemNumber.AttachedItems)) {
				if(this.AssignedItems.Contains(item)) {
					itemNumber.RemoveItem(item);
				} else {
					item.AddNumber(itemNumber);
				}
			}
		}


	}
}
