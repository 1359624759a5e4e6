// Stand-in for System.Windows.Interactivity (Blend SDK): Behavior and Behavior<T> with
// AssociatedObject, OnAttached and OnDetaching. No view attaches a behavior, so none is attached here.
// At run time it sits on the WPF stand-ins of stubs/Wpf.
using System.Windows;
using System.Windows.Media.Animation;

namespace System.Windows.Interactivity
{
    public abstract class Behavior : Animatable
    {
        protected DependencyObject AssociatedObject { get; }

        protected virtual void OnAttached() { }

        protected virtual void OnDetaching() { }

        protected override Freezable CreateInstanceCore() => (Freezable)Activator.CreateInstance(GetType());
    }

    public abstract class Behavior<T> : Behavior where T : DependencyObject
    {
        protected new T AssociatedObject => (T)base.AssociatedObject;
    }
}
