// Stand-in for WPF's WindowsBase at run time: Mono's own lacks members the parts call. Plain members: properties keep what is set,
// events are raised where the code's own calls imply it, nothing is drawn. Written from the parts' calls.
using System.Reflection;

[assembly: AssemblyVersion("4.0.0.0")]

namespace System.ComponentModel
{
    public partial interface ICollectionView
    {
    }
    public partial struct SortDescription
    {
        public SortDescription(string propertyName, global::System.ComponentModel.ListSortDirection direction) { PropertyName = propertyName; Direction = direction; }
        public string PropertyName { get; }
        public global::System.ComponentModel.ListSortDirection Direction { get; }
    }
    public partial class SortDescriptionCollection : global::System.Collections.ObjectModel.Collection<global::System.ComponentModel.SortDescription>
    {
        public SortDescriptionCollection() { }
    }
}

namespace System.Windows
{
    public delegate object CoerceValueCallback(global::System.Windows.DependencyObject d, object baseValue);
    public delegate void DependencyPropertyChangedEventHandler(object sender, global::System.Windows.DependencyPropertyChangedEventArgs e);
    public partial class Expression
    {
        public Expression() { }
    }
    public partial struct Int32Rect
    {
        public static global::System.Windows.Int32Rect Empty { get; private set; }
    }
    public partial struct Point
    {
        public Point(double x, double y) { X = x; Y = y; }
        public static global::System.Windows.Vector operator -(global::System.Windows.Point point1, global::System.Windows.Point point2) { return new global::System.Windows.Vector { X = point1.X - point2.X, Y = point1.Y - point2.Y }; }
        public double X { get; set; }
        public double Y { get; set; }
    }
    public delegate void PropertyChangedCallback(global::System.Windows.DependencyObject d, global::System.Windows.DependencyPropertyChangedEventArgs e);
    public partial struct Rect
    {
        /// <summary>
        /// Negative width or height is stored as given here, whereas WPF's Rect constructor throws
        /// ArgumentException; a negative Width then makes IsEmpty true.
        /// </summary>
        public Rect(double x, double y, double width, double height) { Left = x; Top = y; Width = width; Height = height; }
        public static global::System.Windows.Rect Empty { get; } = new global::System.Windows.Rect(double.PositiveInfinity, double.PositiveInfinity, double.NegativeInfinity, double.NegativeInfinity);
        public double Height { get; set; }
        public bool IsEmpty => Width < 0;
        public double Left { get; private set; }
        public double Top { get; private set; }
        /// <summary>
        /// Setting Width is never checked here, while WPF throws InvalidOperationException when the
        /// rect is Empty and ArgumentException for a negative value.
        /// </summary>
        public double Width { get; set; }
    }
    public partial struct Size
    {
        public double Height { get; set; }
        public double Width { get; set; }
    }
    public partial struct Vector
    {
        public double X { get; set; }
        public double Y { get; set; }
    }
    public abstract partial class WeakEventManager : global::System.Windows.Threading.DispatcherObject
    {
        protected WeakEventManager() { }
    }
}

namespace System.Windows.Input
{
    public enum FocusNavigationDirection
    {
        Next = 0,
        First = 2,
        Last = 3,
        Left = 4,
        Right = 5,
        Up = 6,
        Down = 7,
    }
    public enum Key
    {
        None = 0,
        Cancel = 1,
        Back = 2,
        Tab = 3,
        Clear = 5,
        Return = 6,
        Enter = 6,
        Escape = 13,
        Space = 18,
        Next = 20,
        End = 21,
        Left = 23,
        Up = 24,
        Right = 25,
        Down = 26,
        Select = 27,
        Print = 28,
        Execute = 29,
        Snapshot = 30,
        Insert = 31,
        Delete = 32,
        Help = 33,
        D1 = 35,
        D8 = 42,
        A = 44,
        B = 45,
        C = 46,
        D = 47,
        E = 48,
        F = 49,
        G = 50,
        H = 51,
        I = 52,
        K = 54,
        L = 55,
        M = 56,
        N = 57,
        O = 58,
        P = 59,
        Q = 60,
        R = 61,
        S = 62,
        T = 63,
        U = 64,
        V = 65,
        W = 66,
        X = 67,
        Y = 68,
        Z = 69,
        Multiply = 84,
        Add = 85,
        Separator = 86,
        Subtract = 87,
        Decimal = 88,
        F1 = 90,
        F2 = 91,
        F4 = 93,
        LeftShift = 116,
        RightShift = 117,
        LeftCtrl = 118,
        RightCtrl = 119,
        LeftAlt = 120,
        RightAlt = 121,
        System = 156,
        Zoom = 168,
    }
    [global::System.Flags]
    public enum ModifierKeys
    {
        None = 0,
        Control = 2,
        Shift = 4,
        Windows = 8,
    }
    public partial class TraversalRequest
    {
        public TraversalRequest() { }
        public TraversalRequest(global::System.Windows.Input.FocusNavigationDirection focusNavigationDirection) { FocusNavigationDirection = focusNavigationDirection; }
        public global::System.Windows.Input.FocusNavigationDirection FocusNavigationDirection { get; }
    }
}

namespace System.Windows.Markup
{
    public abstract partial class InternalTypeHelper
    {
        protected InternalTypeHelper() { }
        /// <summary>
        /// These five helpers do nothing or return null in this stub, whereas WPF declares them
        /// abstract, so a subclass that leaves one out still compiles here and gets null.
        /// </summary>
        protected virtual void AddEventHandler(global::System.Reflection.EventInfo eventInfo, object target, global::System.Delegate handler) { }
        protected virtual global::System.Delegate CreateDelegate(global::System.Type delegateType, object target, string handler) { return default; }
        protected virtual object CreateInstance(global::System.Type type, global::System.Globalization.CultureInfo culture) { return default; }
        protected virtual object GetPropertyValue(global::System.Reflection.PropertyInfo propertyInfo, object target, global::System.Globalization.CultureInfo culture) { return default; }
        protected virtual void SetPropertyValue(global::System.Reflection.PropertyInfo propertyInfo, object target, object value, global::System.Globalization.CultureInfo culture) { }
    }
}

namespace System.Windows.Threading
{
    public enum DispatcherPriority
    {
        Invalid = -1,
        Background = 4,
        Input = 5,
        Loaded = 6,
        Normal = 9,
        Send = 10,
    }
}

