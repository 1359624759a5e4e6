/*
 * Base for the project tree: each item holds an optional child list, a parent link and a list of
 * the items that reference it. Children exist only after InitSubItems runs. Add, Remove and Clear
 * keep each child's Parent in step and raise change notifications, while the Find and Has methods
 * walk the tree depth-first. Property changes call Update(false) on registered references unless
 * FastMode is set, and FastMode is pushed down to all descendants. CreateLabel turns property bits
 * into text through Main.objTxtString.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using QuavaNorSharp.Models.AthProject.Interfaces;
using Cpl_Net;

namespace QuavaNorSharp.Models.AthProject
{
	public abstract class TreeItem : DBItem
	{
		protected static readonly DataKey _KeyTXTGEN = new DataKey("TXTGEN");
		protected static readonly DataKey _KeyTXTSEQU = new DataKey("TXTSEQU");
		protected static readonly DataKey _KeyCPOS = new DataKey("CPOS");
		protected static readonly DataKey _KeyNBR = new DataKey("NBR");
		/// <summary>
		/// Shared by every instance and returned by Items and References before their lists exist,
		/// so callers never see null.
		/// </summary>
		private static ReadOnlyCollection<TreeItem> _Items_ro_empty = new ReadOnlyCollection<TreeItem>(new List<TreeItem>());
		/// <summary>
		/// Set by Init and read back through Operations. It stays null until Init runs, and one
		/// value serves all items.
		/// </summary>
		private static IDBItemOperations _ops = null;
		public const string NameOfLabel = "Label";
		public const string NameOfReferences = "References";
		public const string NameOfItems = "Items";
		private Node _Parent;
		protected DataItem _LabelData;
		private IList<TreeItem> _Items;
		private ReadOnlyCollection<TreeItem> _Items_ro;
		private TreeItem _ReferencedItem;
		private IList<TreeItem> _References;
		private ReadOnlyCollection<TreeItem> _References_ro;
		protected static readonly string _CountryCodeDefault = "-1";

		public abstract string Label { get; }

		public static IDBItemOperations Operations()
		{
			return _ops;
		}

		public static void Init(IDBItemOperations ops)
		{
			_ops = ops;
		}

		protected TreeItem(Ename build) : base(build)
		{
		}

		/// <summary>
		/// Add writes to _Items without a null check, so a node must call this before adding
		/// children. Calling it again replaces the list and drops the existing children.
		/// </summary>
		protected void InitSubItems()
		{
			_Items = new List<TreeItem>();
			_Items_ro = new ReadOnlyCollection<TreeItem>(_Items);
		}

		/// <summary>
		/// In FastMode nothing is raised and referencing items are not updated. Otherwise each item
		/// in References gets Update(false) after the base notification.
		/// </summary>
		protected override void NotifyPropertyChanged(string propertyName)
		{
			if (FastMode)
			{
				return;
			}
			base.NotifyPropertyChanged(propertyName);
			foreach (var item in References)
			{
				item.Update(false);
			}
		}

		public virtual Node Parent
		{
			get
			{
				return _Parent;
			}
			set
			{
				_Parent = value;
			}
		}

		public ReadOnlyCollection<TreeItem> Items
		{
			get {
				return _Items_ro == null ? _Items_ro_empty : _Items_ro;
			}
		}

		public TreeItem ReferencedItem
		{
			get
			{
				return _ReferencedItem;
			}
			// Ignored unless this item is a reference. A non-null value is accepted only when its
			// Id equals RefObjectId, and other values are dropped silently. Clearing to null
			// raises no notification.
			set
			{
				if (IsReference)
				{
					if (value != null && RefObjectId.Equals(value.Id))
					{
						_ReferencedItem = value;
						NotifyPropertyChanged(NameOfHasAttachment);
					}
					else if (value == null)
					{
						_ReferencedItem = null;
					}
				}
			}
		}

		public ReadOnlyCollection<TreeItem> References
		{
			get
			{
				return _References_ro == null ? _Items_ro_empty : _References_ro;
			}
		}

		/// <summary>
		/// Hides the base property, so the push down to children happens only when it is set
		/// through a TreeItem-typed reference.
		/// </summary>
		public new bool FastMode
		{
			get
			{
				return base.FastMode;
			}
			set
			{
				base.FastMode = value;
				if (_Items != null)
				{
					foreach (var child in _Items)
					{
						child.FastMode = value;
					}
				}
			}
		}

		/// <summary>
		/// Pre-order depth-first search that returns the first match. FindItems below collects
		/// every match, because one Ename may occur more than once.
		/// </summary>
		public TreeItem FindItem(Ename build)
		{
			if (build == null)
			{
				return null;
			}
			if (build.Equals(Id))
			{
				return this;
			}
			if (_Items != null)
			{
				TreeItem item = null;

				foreach (var child in _Items)
				{
					item = child.FindItem(build);
					if (item != null)
					{
						return item;
					}
				}
			}
			return null;
		}

		public void FindItems(Ename build, ref IList<TreeItem> items)
		{
			if (build == null || items == null)
			{
				return;
			}
			if (object.Equals(build, Id))
			{
				items.Add(this);
			}
			if (_Items != null)
			{
				foreach (var item in _Items)
				{
					item.FindItems(build, ref items);
				}
			}
		}

		public TreeItem GetChild(Ename build)
		{
			if (_Items == null)
			{
				return null;
			}
			foreach (var item in _Items)
			{
				if (object.Equals(item.Id, build))
				{
					return item;
				}
			}
			return null;
		}

		public override DBItem FindEntity(Ename e)
		{
			var item = base.FindEntity(e);
			if (item == null && _Items != null)
			{
				foreach (var child in _Items)
				{
					item = child.FindEntity(e);
					if (item != null)
					{
						break;
					}
				}
			}
			return item;
		}

		public ISet<Ename> GetEntities(ref ISet<Ename> enames, bool withChildren)
		{
			if (enames == null)
			{
				return null;
			}
			base.GetEntities(ref enames);
			if (_Items != null && withChildren)
			{
				foreach (var item in _Items)
				{
					item.GetEntities(ref enames, withChildren);
				}
			}
			return enames;
		}

		protected void Add(TreeItem item)
		{
			if (item == null)
			{
				return;
			}
			// Parent is assigned before the check. When this item is not a Node, the added item is
			// left with a null Parent and the exception stops the add.
			item.Parent = this as Node;
			if (item.Parent == null)
			{
				throw new Exception("Wrong item type");
			}
			_Items.Add(item);
			NotifyPropertyChanged(NameOfItems);
		}

		/// <summary>
		/// Like the single Add, this sets Parent on the added items.
		/// </summary>
		protected void Add(ISet<TreeItem> itemsToAdd)
		{
			if (!(this is Node))
			{
				throw new Exception("Wrong item type");
			}
			if (itemsToAdd == null || itemsToAdd.Count == 0)
			{
				return;
			}
			foreach (var item in itemsToAdd)
			{
				item.Parent = this as Node;
				_Items.Add(item);
			}
			NotifyPropertyChanged(NameOfItems);
		}

		/// <summary>
		/// Searches the whole subtree, testing each child before descending into it, and returns on
		/// the first item of type T. This item itself is not tested.
		/// </summary>
		public bool ContainsAny<T>(bool includeSubTree)
		{
			foreach (var item in Items)
			{
				if (item is T)
				{
					return true;
				}
				if (item.ContainsAny<T>(includeSubTree))
				{
					return true;
				}
			}
			return false;
		}

		public virtual bool Has(TreeItem item)
		{
			if (_Items == null)
			{
				return false;
			}
			if (_Items.Contains(item))
			{
				return true;
			}
			foreach (var child in _Items)
			{
				if(child.Has(item))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Throws when this item's Id is not unique. The list is created on first use, duplicates
		/// are skipped, and only a real addition raises a notification.
		/// </summary>
		public void RegisterReference(TreeItem reference)
		{
			if (!IsIdUnique)
			{
				throw new Exception("Referenced object is not unique.");
			}
			if (_References == null)
			{
				_References = new List<TreeItem>();
				_References_ro = new ReadOnlyCollection<TreeItem>(_References);
			}
			if (!_References.Contains(reference))
			{
				_References.Add(reference);
				NotifyPropertyChanged(NameOfReferences);
			}
		}

		public void RemoveReference(TreeItem reference)
		{
			if (_References != null && _References.Remove(reference))
			{
				NotifyPropertyChanged(NameOfReferences);
			}
		}

		public void Remove(TreeItem item)
		{
			if (_Items == null)
			{
				return;
			}
			if (_Items.Remove(item))
			{
				item.Parent = null;
				NotifyPropertyChanged(NameOfItems);
				return;
			}
			// When the item is not a direct child, the first child whose subtree Has it removes
			// it, and that call raises the notification on the item's actual parent.
			foreach (var child in _Items)
			{
				if (child.Has(item))
				{
					child.Remove(item);
					item.Parent = null;
					return;
				}
			}
		}

		/// <summary>
		/// Only direct children are removed; deeper items stay in place. One notification is raised
		/// if anything was removed.
		/// </summary>
		public void Remove(ISet<TreeItem> itemsToRemove)
		{
			if (_Items == null || itemsToRemove == null)
			{
				return;
			}
			var flag = false;
			foreach (var item in itemsToRemove)
			{
				if (_Items.Remove(item))
				{
					item.Parent = null;
					flag = true;
				}
			}
			if (flag)
			{
				NotifyPropertyChanged(NameOfItems);
			}
		}

		public void Clear()
		{
			var notify = Items.Count != 0;
			if (_Items != null)
			{
				foreach (TreeItem child in _Items)
				{
					child.Parent = null;
				}
				_Items.Clear();
			}
			if (notify)
			{
				NotifyPropertyChanged(NameOfItems);
			}
		}

		protected String CreateLabel(DataItem genOrig, IList<int> labelBits, string posNumber, uint count)
		{
			if (genOrig == null || labelBits == null)
			{
				return "";
			}
			// The bits are distinct powers of two, so summing them equals OR-ing them: [0x20,
			// 0x4000, 0x8000] gives 0xC020. The list is also stored under TXTSEQU, keeping its
			// order next to the mask.
			int txtGen = 0;
			foreach (int bit in labelBits)
			{
				txtGen += bit;
			}
			var dataItem = new DataItem(genOrig);
			dataItem.set(_KeyTXTGEN, txtGen);
			dataItem.set(_KeyTXTSEQU, labelBits);
			dataItem.set(_KeyNBR, (int)count);
			dataItem.set(_KeyCPOS, posNumber);
			return Main.objTxtString(dataItem, _CountryCodeDefault) ?? string.Empty;
		}

		public override bool UpdateFrom(DataItem xrOrig, DataItem genOrig, DataItem xrRef, DataItem genRef)
		{
			if (!base.UpdateFrom(xrOrig, genOrig, xrRef, genRef))
			{
				return false;
			}
			
			// A null genOrig keeps the previously stored _LabelData.
			if (genOrig != null)
				_LabelData = new DataItem(genOrig);
			
			return true;
		}
	}
}
