/*
 * Models one item, identified by its key, and the item numbers linked to it, split into attached
 * and detached sets so that a number assignment can be tried and rolled back. Equality and hashing
 * use only ObjKey, so two instances with the same key are one entry in a HashSet. Assign keeps
 * just the chosen number attached and moves the rest to detached; Reset merges them back and drops
 * a number that was attached only through Assign. The status properties read their state from the
 * two sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cpl_Net;

namespace QuavaNorSharp.Models.BuildAudit
{
    public class ItemDefinition
    {
        public override bool Equals(object obj)
        {
            if (obj is ItemDefinition id == false)
            {
                return false;
            }
            return this == id;
        }
        public override int GetHashCode()
        {
            return ObjKey.GetHashCode();
        }
        /// <summary>
        /// A null reference and an instance whose ObjKey is null compare equal, since both sides
        /// reduce to null keys.
        /// </summary>
        public static bool operator ==(ItemDefinition me, ItemDefinition other) => string.Equals(me?.ObjKey, other?.ObjKey);
        public static bool operator !=(ItemDefinition me, ItemDefinition other) => !(me == other);

        public string Label { get; } = string.Empty;
        public string ObjKey { get; } = string.Empty;
        public string ObjectClass { get; } = string.Empty;
        public HashSet<Ename> ObjectIDs { get; set; } = new HashSet<Ename>();
        public HashSet<ItemNumber> AttachedNumbers { get; } = new HashSet<ItemNumber>();
        public HashSet<ItemNumber> DetachedNumbers { get; } = new HashSet<ItemNumber>();

        public ItemDefinition(string objKey, string objectClass, string label)
        {
            ObjKey = objKey;
            Label = label;
            ObjectClass = objectClass;
        }

        public ItemNumber AssignedNumber { get; private set; } = null;
        /// <summary>
        /// Set when Assign brought in a number that was not already attached, so Reset knows to
        /// take it out again.
        /// </summary>
        private bool IsNewNumber { get; set; }

        public void Reset()
        {
            AttachedNumbers.UnionWith(DetachedNumbers);
            if (IsNewNumber)
            {
                AttachedNumbers.Remove(AssignedNumber);
            }
            AssignedNumber = null;
            IsNewNumber = false;
            DetachedNumbers.Clear();
        }

        public void AddNumber(ItemNumber number)
        {
            DetachedNumbers.Remove(number);
            AttachedNumbers.Add(number);
        }

        public void RemoveNumber(ItemNumber number)
        {
            if (AttachedNumbers.Contains(number))
            {
                AttachedNumbers.Remove(number);
                DetachedNumbers.Add(number);
            }
        }

        /// <summary>
        /// Example: with attached {A, B}, Assign(C) gives attached {C} and detached {A, B}, and
        /// marks C as new; Reset then yields attached {A, B} and an empty detached set.
        /// </summary>
        public void Assign(ItemNumber number)
        {
            AssignedNumber = number;
            if (!AttachedNumbers.Contains(number))
            {
                IsNewNumber = true;
            }
            DetachedNumbers.UnionWith(AttachedNumbers);
            DetachedNumbers.Remove(number);
            AttachedNumbers.Clear();
            AttachedNumbers.Add(number);
        }

        /// <summary>
        /// IsValid also requires the single number to be linked to exactly one item, so a number
        /// shared by two items makes both of them invalid.
        /// </summary>
        public bool IsValid => AttachedNumbers.Count == 1 && !DetachedNumbers.Any() && AttachedNumbers.First().IsValid;
        public bool IsUndefined => !AttachedNumbers.Any();
        public bool IsChanged => AttachedNumbers.Count == 1 && DetachedNumbers.Count > 0;
        public bool HasMultipleNumbers => AttachedNumbers.Count > 1;
        public bool IsAssigned => AssignedNumber != null;
    }
}
