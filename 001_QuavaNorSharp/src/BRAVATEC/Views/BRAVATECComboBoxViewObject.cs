using System;
using System.Collections.Generic;
using System.Linq;

namespace QuavaNorSharp.BRAVATEC.Views
{
    public class CPLComboBoxViewObject : IEquatable<CPLComboBoxViewObject>
    {
        /// <summary>
        /// Lite type to represent elements that populate ComboBox views. Used for MVVM purposes.
        /// Please note that this class overrides .Equals(), such that it becomes easier to avoid pick
        /// the same element multiple times from a ComboBox
        /// </summary>
        public CPLComboBoxViewObject(string name, string label, bool isSelectable, object value)
        {
            Name = name;
            Label = label;
            IsSelectable = isSelectable;
            Value = value;
        }
        public string Name { get; }
        public string Label { get; }
        public object Value { get; }
        public bool IsSelectable { get; }
        public override bool Equals(object obj)
        {
            // Null or another type casts to null and compares unequal.
            return Equals(obj as CPLComboBoxViewObject);
        }

        public bool Equals(CPLComboBoxViewObject other)
        {
            // Only Value decides; Name, Label and IsSelectable are ignored, and two null Values
            // match.
            return other != null &&
                   EqualityComparer<object>.Default.Equals(Value, other.Value);
        }

        public override int GetHashCode()
        {
            // Hashes only Value, so equal items always get equal hashes.
            return -1937169414 + EqualityComparer<object>.Default.GetHashCode(Value);
        }
    }
}
