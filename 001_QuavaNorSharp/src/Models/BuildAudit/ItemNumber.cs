/*
 * Mirrors ItemDefinition from the number side: an item number value and the item definitions
 * linked to it, kept in attached and detached sets. Equality and hashing use Value only. Assign,
 * Reset, AddItem and RemoveItem follow the same rules as their counterparts on ItemDefinition, and
 * none of them touch the linked items' own sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cpl_Net;

namespace QuavaNorSharp.Models.BuildAudit
{
    public class ItemNumber
    {
        public override bool Equals(object obj)
        {
            if (obj is ItemNumber value == false)
            {
                return false;
            }
            return this == value;
        }
        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }
        public static bool operator ==(ItemNumber me, ItemNumber other) => string.Equals(me?.Value, other?.Value);
        public static bool operator !=(ItemNumber me, ItemNumber other) => ! (me == other );
        public string Value { get; } = string.Empty;
        public HashSet<ItemDefinition> AttachedItems { get; } = new HashSet<ItemDefinition>();
        public HashSet<ItemDefinition> DetachedItems { get; } = new HashSet<ItemDefinition>();

        public ItemNumber(string value)
        {
            // IsEmpty is fixed here from the value passed in; null and "" both count as empty.
            IsEmpty = string.IsNullOrEmpty(value);
            Value = value;
        }

        /// <summary>
        /// Counts attached items only; unlike ItemDefinition.IsValid, detached entries do not
        /// affect it.
        /// </summary>
        public bool IsValid => AttachedItems.Count == 1;
        public bool IsUndefined => AttachedItems.Count == 0;
        public bool IsAssigned => AssignedItem != null;
        public bool IsEmpty { get; }
        public bool HasMultipleItems => AttachedItems.Count > 1;
        public ItemDefinition AssignedItem { get; private set; } = null;
        private bool IsNewItem { get; set; }

        public void Reset()
        {
            AttachedItems.UnionWith(DetachedItems);
            if (IsNewItem)
            {
                AttachedItems.Remove(AssignedItem);
            }
            AssignedItem = null;
            IsNewItem = false;
            DetachedItems.Clear();
        }

        public void AddItem(ItemDefinition item)
        {
            DetachedItems.Remove(item);
            AttachedItems.Add(item);
        }

        /// <summary>
        /// Items that are not currently attached are ignored, so this call never puts them into the
        /// detached set.
        /// </summary>
        public void RemoveItem(ItemDefinition item)
        {
            if (AttachedItems.Contains(item))
            {
                AttachedItems.Remove(item);
                DetachedItems.Add(item);
            }
        }

        /// <summary>
        /// Example: with attached {X}, Assign(Y) gives attached {Y} and detached {X}, and marks Y
        /// as new, so Reset restores attached {X}.
        /// </summary>
        public void Assign(ItemDefinition item)
        {
            AssignedItem = item;
            if (!AttachedItems.Contains(item))
            {
                IsNewItem = true;
            }
            DetachedItems.UnionWith(AttachedItems);
            DetachedItems.Remove(item);
            AttachedItems.Clear();
            AttachedItems.Add(item);
        }
    }
}
