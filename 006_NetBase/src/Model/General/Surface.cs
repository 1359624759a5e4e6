/*
 * Describes a named surface with a color, an item number and a label, compared by value. Four
 * shared instances mark special states: NoColor, Multiple and Undefined carry a null color, and
 * Choosable carries a black one. Equality and hashing use Color, Name and ItemNumber but ignore
 * Label, so two surfaces that differ only in their labels are equal.
 */
using Cpl_Net;
using NetBase.Model.General;
using System;
using System.Collections.Generic;

namespace NetBase.Model.General
{
    public sealed class Surface : IEquatable<Surface>
    {
        public Surface(string name, Cpl_Net.Color color, string itemNumber, Label label)
        {
            this.Name = name;
            this.Color = color;
            this.Label = label;
            this.ItemNumber = itemNumber;
        }
        /// <summary>
        /// Fills in an empty item number and a fresh Label.
        /// </summary>
        public Surface(string name, Cpl_Net.Color color) : this(name, color, String.Empty, new Label())
        {
        }
        /// <summary>
        /// Builds new Color and Label objects from the other surface's values, while the name and
        /// item number strings are assigned directly.
        /// </summary>
        public Surface(Surface other)
        {
            this.Name = other.Name;
            this.Color = new Cpl_Net.Color(other.Color);
            this.Label = new Label(other.Label);
            this.ItemNumber = other.ItemNumber;
        }
        public Color Color { get; private set; }
        public string Name { get; private set; }
        public string ItemNumber { get; private set; }
        public Label Label { get; private set; }
        /// <summary>
        /// Compared by value, not by identity: new Surface("NoColor", null) equals this instance,
        /// because both have a null color, equal names and empty item numbers.
        /// </summary>
        private static readonly Surface _NoColor = new Surface("NoColor", null);
        public static Surface NoColor
        {
            get { return _NoColor; }
        }
        private static readonly Surface _MultipleColors = new Surface("Multiple", null);
        public static Surface MultipleColors
        {
            get { return _MultipleColors; }
        }
        private static readonly Surface _UndefinedColor = new Surface("Undefined", null);
        public static Surface UndefinedColor
        {
            get { return _UndefinedColor; }
        }
        private static readonly Surface _ChoosableColor = new Surface("Choosable", new Color() {Red = 0, Green = 0, Blue = 0 });
        public static Surface ChoosableColor
        {
            get { return _ChoosableColor; }
        }
        public override bool Equals(object obj)
        {
            return Equals(obj as Surface);
        }
        /// <summary>
        /// Two null colors match through ReferenceEquals, and a null color against a non-null one
        /// fails. Otherwise the color() results are compared, so distinct Color objects holding the
        /// same value match.
        /// </summary>
        public bool Equals(Surface other)
        {
            return other != null &&
                   (ReferenceEquals(Color, other.Color) ||
                        (Color != null && other.Color != null && Color.color() == other.Color.color())) &&
                   Name == other.Name &&
                   ItemNumber == other.ItemNumber;
        }
        /// <summary>
        /// Folds the hashes of Color, Name and ItemNumber in that order with a fixed multiplier,
        /// and leaves out Label just as Equals does.
        /// </summary>
        public override int GetHashCode()
        {
            var hashCode = -837634618;
            hashCode = hashCode * -1521134295 + EqualityComparer<Cpl_Net.Color>.Default.GetHashCode(Color);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Name);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ItemNumber);
            return hashCode;
        }
    }
}
