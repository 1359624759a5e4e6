using System.ComponentModel;

namespace QuavaNorSharp.CPL.VMs
{
    /// <summary>
    /// Interface which interacts between model and view in mvvm-pattern (Model-View-ViewModel)
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface IVMProperty<T> : INotifyPropertyChanged
    {
        /// <summary>
        /// Determines if the value are editable or not is enabled or not.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is enabled; otherwise, <c>false</c>.
        /// </value>
        bool IsEnabled { get; set; }

        /// <summary>
        /// Determines if the value are visible or not.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is visible; otherwise, <c>false</c>.
        /// </value>
        bool IsVisible { get; set; }

        /// <summary>
        /// The value of the VMProperty.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        T Value { get; set; }

        /// <summary>
        /// Sets the value of the VMProperty.
        /// </summary>
        /// <param name="value">The value.</param>
        void SetValue(T value);
    }
}
