// Stand-in for WPF's WindowsBase at run time: the property system (values kept per object, defaults and change
// callbacks from the metadata), the dispatcher (work runs at once on the calling thread) and the weak event
// managers (handlers kept until removed). Written from the parts' calls.
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Runtime.CompilerServices;

namespace System.Windows
{
    public sealed class DependencyProperty
    {
        private readonly PropertyMetadata _Metadata;
        private readonly Dictionary<Type, PropertyMetadata> _Overrides = new Dictionary<Type, PropertyMetadata>();

        private DependencyProperty(string name, Type propertyType, Type ownerType, PropertyMetadata metadata)
        {
            Name = name; PropertyType = propertyType; OwnerType = ownerType;
            _Metadata = metadata ?? new PropertyMetadata();
            if (_Metadata.DefaultValue == null && propertyType.IsValueType) _Metadata.DefaultValue = Activator.CreateInstance(propertyType);
        }

        public string Name { get; }
        public Type PropertyType { get; }
        public Type OwnerType { get; }

        /// <summary>
        /// Registration in this stub keeps no table of names, so registering the same name twice on
        /// one owner gives a second property, where WPF throws ArgumentException.
        /// </summary>
        public static DependencyProperty Register(string name, Type propertyType, Type ownerType, PropertyMetadata typeMetadata) => new DependencyProperty(name, propertyType, ownerType, typeMetadata);
        public static DependencyProperty Register(string name, Type propertyType, Type ownerType) => Register(name, propertyType, ownerType, null);
        public static DependencyProperty RegisterAttached(string name, Type propertyType, Type ownerType, PropertyMetadata defaultMetadata) => new DependencyProperty(name, propertyType, ownerType, defaultMetadata);
        public static DependencyProperty RegisterAttached(string name, Type propertyType, Type ownerType) => RegisterAttached(name, propertyType, ownerType, null);

        /// <summary>
        /// The override here replaces the base metadata outright, so a base PropertyChangedCallback
        /// or CoerceValueCallback is lost when the override omits it. WPF merges them, runs the
        /// base change callback too, and throws on a second override for the same type.
        /// </summary>
        public void OverrideMetadata(Type forType, PropertyMetadata typeMetadata)
        {
            if (typeMetadata.DefaultValue == null) typeMetadata.DefaultValue = _Metadata.DefaultValue;
            _Overrides[forType] = typeMetadata;
        }

        internal PropertyMetadata GetMetadata(Type forType)
        {
            for (var t = forType; t != null; t = t.BaseType)
                if (_Overrides.TryGetValue(t, out var m)) return m;
            return _Metadata;
        }

        public override string ToString() => Name;
    }

    public class PropertyMetadata
    {
        public PropertyMetadata() { }
        public PropertyMetadata(object defaultValue) { DefaultValue = defaultValue; }
        public PropertyMetadata(PropertyChangedCallback propertyChangedCallback) { PropertyChangedCallback = propertyChangedCallback; }
        public PropertyMetadata(object defaultValue, PropertyChangedCallback propertyChangedCallback) { DefaultValue = defaultValue; PropertyChangedCallback = propertyChangedCallback; }
        public PropertyMetadata(object defaultValue, PropertyChangedCallback propertyChangedCallback, CoerceValueCallback coerceValueCallback)
        { DefaultValue = defaultValue; PropertyChangedCallback = propertyChangedCallback; CoerceValueCallback = coerceValueCallback; }

        public object DefaultValue { get; set; }
        public PropertyChangedCallback PropertyChangedCallback { get; set; }
        public CoerceValueCallback CoerceValueCallback { get; set; }
    }

    public struct DependencyPropertyChangedEventArgs
    {
        public DependencyPropertyChangedEventArgs(DependencyProperty property, object oldValue, object newValue) { Property = property; OldValue = oldValue; NewValue = newValue; }
        public DependencyProperty Property { get; }
        public object OldValue { get; }
        public object NewValue { get; }
    }

    public class DependencyObject : Threading.DispatcherObject
    {
        private readonly Dictionary<DependencyProperty, object> _Values = new Dictionary<DependencyProperty, object>();

        public object GetValue(DependencyProperty dp) => _Values.TryGetValue(dp, out var v) ? v : dp.GetMetadata(GetType()).DefaultValue;

        /// <summary>
        /// Unlike WPF, this stub does not check the calling thread or the value's type. A frozen
        /// Freezable also accepts the value here, where WPF throws InvalidOperationException.
        /// </summary>
        public void SetValue(DependencyProperty dp, object value)
        {
            var metadata = dp.GetMetadata(GetType());
            if (metadata.CoerceValueCallback != null) value = metadata.CoerceValueCallback(this, value);
            var old = GetValue(dp);
            _Values[dp] = value;
            if (!Equals(old, value)) OnPropertyChanged(new DependencyPropertyChangedEventArgs(dp, old, value));
        }

        public void SetCurrentValue(DependencyProperty dp, object value) => SetValue(dp, value);

        public void ClearValue(DependencyProperty dp)
        {
            var old = GetValue(dp);
            _Values.Remove(dp);
            var now = GetValue(dp);
            if (!Equals(old, now)) OnPropertyChanged(new DependencyPropertyChangedEventArgs(dp, old, now));
        }

        protected virtual void OnPropertyChanged(DependencyPropertyChangedEventArgs e) => e.Property.GetMetadata(GetType()).PropertyChangedCallback?.Invoke(this, e);
    }

    public abstract class Freezable : DependencyObject
    {
        protected abstract Freezable CreateInstanceCore();
        public bool IsFrozen { get; private set; }
        /// <summary>
        /// Only the flag is set here. WPF also freezes sub-objects, throws when the object cannot
        /// be frozen, and makes later writes fail.
        /// </summary>
        public void Freeze() { IsFrozen = true; }
    }
}

namespace System.Windows.Threading
{
    public abstract class DispatcherObject
    {
        protected DispatcherObject() { Dispatcher = Dispatcher.CurrentDispatcher; }
        public Dispatcher Dispatcher { get; }
    }

    public sealed class Dispatcher
    {
        [ThreadStatic] private static Dispatcher _Current;
        public static Dispatcher CurrentDispatcher => _Current ?? (_Current = new Dispatcher());

        public DispatcherOperation InvokeAsync(Action callback) => InvokeAsync(callback, DispatcherPriority.Normal);
        public DispatcherOperation InvokeAsync(Action callback, DispatcherPriority priority)
        {
            callback();
            return new DispatcherOperation();
        }
    }

    public sealed class DispatcherOperation { }
}

namespace System.ComponentModel
{
    public class PropertyChangedEventManager : System.Windows.WeakEventManager
    {
        private static readonly ConditionalWeakTable<INotifyPropertyChanged, List<KeyValuePair<EventHandler<PropertyChangedEventArgs>, PropertyChangedEventHandler>>> _Handlers =
            new ConditionalWeakTable<INotifyPropertyChanged, List<KeyValuePair<EventHandler<PropertyChangedEventArgs>, PropertyChangedEventHandler>>>();

        public static void AddHandler(INotifyPropertyChanged source, EventHandler<PropertyChangedEventArgs> handler, string propertyName)
        {
            PropertyChangedEventHandler relay = (s, e) =>
            {
                if (string.IsNullOrEmpty(propertyName) || string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == propertyName) handler(s, e);
            };
            source.PropertyChanged += relay;
            _Handlers.GetOrCreateValue(source).Add(new KeyValuePair<EventHandler<PropertyChangedEventArgs>, PropertyChangedEventHandler>(handler, relay));
        }

        /// <summary>
        /// The propertyName argument is ignored in this stub, so the first entry with this handler
        /// is removed whatever property it was added for.
        /// </summary>
        public static void RemoveHandler(INotifyPropertyChanged source, EventHandler<PropertyChangedEventArgs> handler, string propertyName)
        {
            if (!_Handlers.TryGetValue(source, out var list)) return;
            var i = list.FindIndex(p => p.Key == handler);
            if (i < 0) return;
            source.PropertyChanged -= list[i].Value;
            list.RemoveAt(i);
        }
    }
}

namespace System.Collections.Specialized
{
    public class CollectionChangedEventManager : System.Windows.WeakEventManager
    {
        private static readonly ConditionalWeakTable<INotifyCollectionChanged, List<KeyValuePair<EventHandler<NotifyCollectionChangedEventArgs>, NotifyCollectionChangedEventHandler>>> _Handlers =
            new ConditionalWeakTable<INotifyCollectionChanged, List<KeyValuePair<EventHandler<NotifyCollectionChangedEventArgs>, NotifyCollectionChangedEventHandler>>>();

        public static void AddHandler(INotifyCollectionChanged source, EventHandler<NotifyCollectionChangedEventArgs> handler)
        {
            NotifyCollectionChangedEventHandler relay = (s, e) => handler(s, e);
            source.CollectionChanged += relay;
            _Handlers.GetOrCreateValue(source).Add(new KeyValuePair<EventHandler<NotifyCollectionChangedEventArgs>, NotifyCollectionChangedEventHandler>(handler, relay));
        }

        public static void RemoveHandler(INotifyCollectionChanged source, EventHandler<NotifyCollectionChangedEventArgs> handler)
        {
            if (!_Handlers.TryGetValue(source, out var list)) return;
            var i = list.FindIndex(p => p.Key == handler);
            if (i < 0) return;
            source.CollectionChanged -= list[i].Value;
            list.RemoveAt(i);
        }
    }
}
