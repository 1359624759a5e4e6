/*
 * Wraps one value for data binding together with enabled and visible flags, raising
 * PropertyChanged for every change a view can observe. Instances come only from the Create
 * factories, because the constructor is private. Writes through the Value setter are accepted only
 * while the property is enabled and the value differs from the stored one; they notify and then
 * hand the new value to the callback. SetValue stores and notifies without any check and without
 * calling the callback. IsEnabled reads false whenever the property is hidden, so a visibility
 * change also notifies IsEnabled.
 */
using System;
using System.ComponentModel;
using System.Windows;

namespace QuavaNorSharp.CPL.VMs
{
    public sealed class VMProperty<T> : IVMProperty<T>
    {
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private T _Value;

        /// <summary>
        /// Starts from default(T), so Value reads default until SetValue or the setter stores
        /// something.
        /// </summary>
        public static IVMProperty<T> Create(Action<T>? valueChangedCallback, bool isEnabled = true, bool isVisible = true) => Create(default(T), valueChangedCallback, isEnabled, isVisible);
        public static IVMProperty<T> Create(T getModelValue, Action<T>? setViewModelValue, bool isEnabled = true, bool isVisible = true) => new VMProperty<T>(getModelValue, setViewModelValue) { IsEnabled = isEnabled, IsVisible = isVisible };
        /// <summary>
        /// The form the multi-selection editors call: Value's setter already skips a value equal to
        /// the stored one, which is what both prevent flags ask for.
        /// </summary>
        public static IVMProperty<T> Create(Action<T> action, bool preventSetSameValue, bool preventCompleteSetSameValue, bool isEnabled = true, bool isVisible = true) => Create(action, isEnabled, isVisible);

        private bool _IsEnabled = true;
        private bool _IsVisible = true;

        private VMProperty(T value, Action<T> valueChangedCallback)
        {
            this.ValueChangedCallback = valueChangedCallback;
            this._Value = value;
        }

        private Action<T> ValueChangedCallback { get; }

        /// <summary>
        /// Skips the IsEnabled and equality checks, so a value stored here is never passed to
        /// ValueChangedCallback, even while disabled or when it equals the old one.
        /// </summary>
        public void SetValue(T value)
        {
            this._Value = value;
            NotifyPropertyChanged(nameof(Value));
        }
        public T Value
        {
            get => _Value;
            set
            {
                // The static object.Equals treats two nulls as equal. A hidden or disabled
                // property silently ignores assignments.
                if (this.IsEnabled && !(Equals(this._Value, value)))
                {
                    this._Value = value;
                    NotifyPropertyChanged(nameof(Value));
                    // Runs only after listeners have seen the new Value.
                    ValueChangedCallback?.Invoke(value);
                }
            }
        }
        public bool IsEnabled
        {
            // Hidden implies disabled: with _IsVisible false this is false whatever _IsEnabled
            // holds.
            get => _IsVisible && _IsEnabled;
            set
            {
                if (_IsEnabled != value)
                {
                    _IsEnabled = value;
                    NotifyPropertyChanged(nameof(IsEnabled));
                }
            }
        }
        public bool IsVisible
        {
            get => _IsVisible;
            set
            {
                if (_IsVisible != value)
                {
                    _IsVisible = value;
                    NotifyPropertyChanged(nameof(IsVisible));
                    // Needed because the IsEnabled getter depends on _IsVisible.
                    NotifyPropertyChanged(nameof(IsEnabled));
                }
            }
        }
    }
}
