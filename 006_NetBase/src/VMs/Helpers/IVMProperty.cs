/*
 * A view-model value with enabled and visible flags that raises property change notices.
 */
using System.ComponentModel;

namespace NetBase.VMs.Helpers
{
    public interface IVMProperty<T> : INotifyPropertyChanged
    {
        bool IsEnabled { get; set; }
        bool IsVisible { get; set; }
        T Value { get; set; }

        void SetValue(T value);
    }
}
