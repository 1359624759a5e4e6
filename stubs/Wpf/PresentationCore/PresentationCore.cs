// Stand-in for WPF's PresentationCore at run time: Mono has no WPF. Plain members: properties keep what is set,
// events are raised where the code's own calls imply it, nothing is drawn. Written from the parts' calls.
using System.Reflection;

[assembly: AssemblyVersion("4.0.0.0")]

namespace System.Windows
{
    public static partial class Clipboard
    {
        // The clipboard of this process: what was put on it last.
        private static global::System.Windows.IDataObject _Data;
        public static global::System.Windows.IDataObject GetDataObject() { return _Data; }
        public static string GetText() { return _Data?.GetData("Text") as string ?? ""; }
        public static void SetDataObject(object data) { _Data = data as global::System.Windows.IDataObject ?? new global::System.Windows.DataObject(data); }
    }
    public partial class ContentElement : global::System.Windows.DependencyObject
    {
        public ContentElement() { }
    }
    public partial class DataObject : global::System.Windows.IDataObject
    {
        private readonly global::System.Collections.Generic.Dictionary<string, object> _Formats = new global::System.Collections.Generic.Dictionary<string, object>();
        /// <summary>The data under its type's name, a text also as "Text".</summary>
        public DataObject(object data) { SetData(data is string ? "Text" : data.GetType().FullName, data); }
        public DataObject() { }
        public void SetData(string format, object data) { _Formats[format] = data; }
        /// <summary>
        /// Formats are matched by exact name with no conversion, so data stored under "Text" is not
        /// found under another text format. WPF's DataObject converts between text formats by
        /// default.
        /// </summary>
        public object GetData(string format) { return _Formats.TryGetValue(format, out var data) ? data : null; }
        public string[] GetFormats() { return new global::System.Collections.Generic.List<string>(_Formats.Keys).ToArray(); }
    }
    public static partial class DragDrop
    {
        /// <summary>
        /// This returns None at once and moves no data. WPF runs the drag until the drop ends and
        /// returns the effect that was chosen.
        /// </summary>
        public static global::System.Windows.DragDropEffects DoDragDrop(global::System.Windows.DependencyObject dragSource, object data, global::System.Windows.DragDropEffects allowedEffects) { return default; }
    }
    [global::System.Flags]
    public enum DragDropEffects
    {
        None = 0,
        Copy = 1,
        Move = 2,
        Link = 4,
        All = -2147483645,
    }
    public partial class DragEventArgs : global::System.Windows.RoutedEventArgs
    {
        public DragEventArgs() { }
        /// <summary>
        /// This is always the point (0,0) here.
        /// </summary>
        public global::System.Windows.Point GetPosition(global::System.Windows.IInputElement relativeTo) { return default; }
        /// <summary>
        /// Data is never set here, so a drop handler gets null rather than the dragged data.
        /// </summary>
        public global::System.Windows.IDataObject Data { get; private set; }
        public global::System.Windows.DragDropEffects Effects { get; set; }
    }
    public delegate void DragEventHandler(object sender, global::System.Windows.DragEventArgs e);
    public static partial class EventManager
    {
        /// <summary>
        /// This registers nothing, so a class handler given here is never called. WPF calls class
        /// handlers before instance handlers.
        /// </summary>
        public static void RegisterClassHandler(global::System.Type classType, global::System.Windows.RoutedEvent routedEvent, global::System.Delegate handler) { }
    }
    public enum FlowDirection
    {
        LeftToRight = 0,
        RightToLeft = 1,
    }
    public partial struct FontWeight
    {
    }
    public static partial class FontWeights
    {
        /// <summary>
        /// Bold and Normal are both the default FontWeight here and so compare equal, while WPF
        /// gives them weights 700 and 400.
        /// </summary>
        public static global::System.Windows.FontWeight Bold { get; private set; }
        public static global::System.Windows.FontWeight Normal { get; private set; }
    }
    public partial interface IDataObject
    {
        object GetData(string format);
        string[] GetFormats();
    }
    public partial interface IInputElement
    {
        bool Focusable { get; set; }
    }
    public abstract partial class PresentationSource : global::System.Windows.Threading.DispatcherObject
    {
        protected PresentationSource() { }
        public virtual global::System.Windows.Media.Visual RootVisual { get; set; }
    }
    public partial class QueryContinueDragEventArgs : global::System.Windows.RoutedEventArgs
    {
        public QueryContinueDragEventArgs() { }
    }
    public delegate void QueryContinueDragEventHandler(object sender, global::System.Windows.QueryContinueDragEventArgs e);
    public partial class RoutedEvent
    {
        public RoutedEvent(string name) { Name = name; }
        public string Name { get; }
        public RoutedEvent() { }
    }
    public partial class RoutedEventArgs : global::System.EventArgs
    {
        public RoutedEventArgs() { }
        public bool Handled { get; set; }
        /// <summary>
        /// OriginalSource is never set here and stays null, where WPF holds the element that raised
        /// the event.
        /// </summary>
        public object OriginalSource { get; private set; }
    }
    public delegate void RoutedEventHandler(object sender, global::System.Windows.RoutedEventArgs e);
    public enum SizeToContent
    {
        Manual = 0,
        Width = 1,
        Height = 2,
        WidthAndHeight = 3,
    }
    public partial class UIElement : global::System.Windows.Media.Visual
    {
        public UIElement() { }
        public event global::System.Windows.DragEventHandler DragEnter;
        public event global::System.Windows.DragEventHandler DragLeave;
        public event global::System.Windows.DragEventHandler DragOver;
        public event global::System.Windows.DragEventHandler Drop;
        public event global::System.Windows.RoutedEventHandler GotFocus;
        public event global::System.Windows.DependencyPropertyChangedEventHandler IsKeyboardFocusWithinChanged;
        public event global::System.Windows.Input.KeyEventHandler KeyDown;
        public event global::System.EventHandler LayoutUpdated;
        public event global::System.Windows.RoutedEventHandler LostFocus;
        public event global::System.Windows.Input.MouseButtonEventHandler MouseLeftButtonDown;
        public event global::System.Windows.Input.KeyEventHandler PreviewKeyDown;
        public event global::System.Windows.Input.MouseButtonEventHandler PreviewMouseDown;
        public event global::System.Windows.Input.MouseButtonEventHandler PreviewMouseLeftButtonDown;
        public event global::System.Windows.Input.MouseEventHandler PreviewMouseMove;
        public event global::System.Windows.Input.MouseButtonEventHandler PreviewMouseRightButtonDown;
        public event global::System.Windows.QueryContinueDragEventHandler PreviewQueryContinueDrag;
        /// <summary>
        /// IsEnabled defaults to false here, where WPF's default is true, so an element never given
        /// a value reads as disabled.
        /// </summary>
        public static readonly global::System.Windows.DependencyProperty IsEnabledProperty = global::System.Windows.DependencyProperty.Register("IsEnabled", typeof(bool), typeof(UIElement), new global::System.Windows.PropertyMetadata(default(bool)));
        public static readonly global::System.Windows.DependencyProperty IsKeyboardFocusedProperty = global::System.Windows.DependencyProperty.Register("IsKeyboardFocused", typeof(bool), typeof(UIElement), new global::System.Windows.PropertyMetadata(default(bool)));
        public static readonly global::System.Windows.DependencyProperty IsKeyboardFocusWithinProperty = global::System.Windows.DependencyProperty.Register("IsKeyboardFocusWithin", typeof(bool), typeof(UIElement), new global::System.Windows.PropertyMetadata(default(bool)));
        public static readonly global::System.Windows.DependencyProperty IsVisibleProperty = global::System.Windows.DependencyProperty.Register("IsVisible", typeof(bool), typeof(UIElement), new global::System.Windows.PropertyMetadata(default(bool)));
        /// <summary>
        /// Opacity defaults to 0 here, where WPF's default is 1.
        /// </summary>
        public static readonly global::System.Windows.DependencyProperty OpacityProperty = global::System.Windows.DependencyProperty.Register("Opacity", typeof(double), typeof(UIElement), new global::System.Windows.PropertyMetadata(default(double)));
        public static readonly global::System.Windows.RoutedEvent PreviewMouseDownEvent = new global::System.Windows.RoutedEvent("PreviewMouseDown");
        public static readonly global::System.Windows.DependencyProperty VisibilityProperty = global::System.Windows.DependencyProperty.Register("Visibility", typeof(global::System.Windows.Visibility), typeof(UIElement), new global::System.Windows.PropertyMetadata(default(global::System.Windows.Visibility)));
        /// <summary>
        /// This moves no focus and returns false, where WPF returns true once the element has
        /// keyboard focus.
        /// </summary>
        public bool Focus() { return default; }
        public global::System.Windows.IInputElement InputHitTest(global::System.Windows.Point point) { return default; }
        public void InvalidateVisual() { }
        public virtual bool MoveFocus(global::System.Windows.Input.TraversalRequest request) { return default; }
        protected virtual void OnKeyDown(global::System.Windows.Input.KeyEventArgs e) { }
        protected virtual void OnKeyUp(global::System.Windows.Input.KeyEventArgs e) { }
        protected virtual void OnMouseDown(global::System.Windows.Input.MouseButtonEventArgs e) { }
        protected virtual void OnPreviewKeyDown(global::System.Windows.Input.KeyEventArgs e) { }
        protected virtual void OnPreviewMouseLeftButtonDown(global::System.Windows.Input.MouseButtonEventArgs e) { }
        protected virtual void OnPreviewMouseLeftButtonUp(global::System.Windows.Input.MouseButtonEventArgs e) { }
        protected virtual void OnPreviewMouseRightButtonDown(global::System.Windows.Input.MouseButtonEventArgs e) { }
        protected virtual void OnPreviewMouseRightButtonUp(global::System.Windows.Input.MouseButtonEventArgs e) { }
        public void UpdateLayout() { }
        protected virtual bool HasEffectiveKeyboardFocus { get; private set; }
        public bool IsEnabled { get { return (bool)GetValue(IsEnabledProperty); } set { SetValue(IsEnabledProperty, value); } }
        public bool IsKeyboardFocused { get { return (bool)GetValue(IsKeyboardFocusedProperty); } set { SetValue(IsKeyboardFocusedProperty, value); } }
        public bool IsKeyboardFocusWithin { get { return (bool)GetValue(IsKeyboardFocusWithinProperty); } set { SetValue(IsKeyboardFocusWithinProperty, value); } }
        public bool IsVisible { get { return (bool)GetValue(IsVisibleProperty); } set { SetValue(IsVisibleProperty, value); } }
        public global::System.Windows.Visibility Visibility { get { return (global::System.Windows.Visibility)GetValue(VisibilityProperty); } set { SetValue(VisibilityProperty, value); } }
    }
    public partial class UIPropertyMetadata : global::System.Windows.PropertyMetadata
    {
        public UIPropertyMetadata() { }
        /// <summary>
        /// The callback and the default value are dropped and not passed to the base metadata, so
        /// the callback is never called.
        /// </summary>
        public UIPropertyMetadata(global::System.Windows.PropertyChangedCallback propertyChangedCallback) { /* propertyChangedCallback */ }
        public UIPropertyMetadata(object defaultValue) { /* defaultValue */ }
        public UIPropertyMetadata(object defaultValue, global::System.Windows.PropertyChangedCallback propertyChangedCallback) { /* defaultValue */ /* propertyChangedCallback */ }
    }
    public enum Visibility : byte
    {
        Visible = 0,
        Hidden = 1,
        Collapsed = 2,
    }
}

namespace System.Windows.Input
{
    public partial class CommandManager
    {
        public CommandManager() { }
        public static event global::System.EventHandler RequerySuggested;
    }
    public static partial class FocusManager
    {
        public static global::System.Windows.IInputElement GetFocusedElement(global::System.Windows.DependencyObject element) { return default; }
        public static global::System.Windows.DependencyObject GetFocusScope(global::System.Windows.DependencyObject element) { return default; }
        public static void SetFocusedElement(global::System.Windows.DependencyObject element, global::System.Windows.IInputElement value) { }
    }
    public abstract partial class InputDevice : global::System.Windows.Threading.DispatcherObject
    {
        protected InputDevice() { }
    }
    public partial class InputEventArgs : global::System.Windows.RoutedEventArgs
    {
        public InputEventArgs() { }
    }
    public static partial class Keyboard
    {
        /// <summary>
        /// ClearFocus and Focus change nothing, and Focus returns null. IsKeyDown is always false,
        /// and FocusedElement and Modifiers stay null and 0, where WPF reports the live keyboard
        /// state.
        /// </summary>
        public static void ClearFocus() { }
        public static global::System.Windows.IInputElement Focus(global::System.Windows.IInputElement element) { return default; }
        public static bool IsKeyDown(global::System.Windows.Input.Key key) { return default; }
        public static global::System.Windows.IInputElement FocusedElement { get; private set; }
        public static global::System.Windows.Input.ModifierKeys Modifiers { get; private set; }
    }
    public abstract partial class KeyboardDevice : global::System.Windows.Input.InputDevice
    {
        protected KeyboardDevice() { }
        public global::System.Windows.Input.ModifierKeys Modifiers { get; private set; }
    }
    public partial class KeyboardEventArgs : global::System.Windows.Input.InputEventArgs
    {
        public KeyboardEventArgs() { }
        public global::System.Windows.Input.KeyboardDevice KeyboardDevice { get; private set; }
    }
    public partial class KeyEventArgs : global::System.Windows.Input.KeyboardEventArgs
    {
        public KeyEventArgs() { }
        public global::System.Windows.Input.Key Key { get; private set; }
    }
    public delegate void KeyEventHandler(object sender, global::System.Windows.Input.KeyEventArgs e);
    public static partial class Mouse
    {
        public static global::System.Windows.Point GetPosition(global::System.Windows.IInputElement relativeTo) { return default; }
    }
    public enum MouseButton
    {
        Left = 0,
        Middle = 1,
        Right = 2,
    }
    public partial class MouseButtonEventArgs : global::System.Windows.Input.MouseEventArgs
    {
        public MouseButtonEventArgs() { }
        public global::System.Windows.Input.MouseButtonState ButtonState { get; private set; }
        public global::System.Windows.Input.MouseButton ChangedButton { get; private set; }
        public int ClickCount { get; internal set; }
    }
    public delegate void MouseButtonEventHandler(object sender, global::System.Windows.Input.MouseButtonEventArgs e);
    public enum MouseButtonState
    {
        Pressed = 1,
    }
    public partial class MouseEventArgs : global::System.Windows.Input.InputEventArgs
    {
        public MouseEventArgs() { }
        public global::System.Windows.Point GetPosition(global::System.Windows.IInputElement relativeTo) { return default; }
        /// <summary>
        /// LeftButton is never set, so it is 0, which names no member here; WPF calls 0 Released.
        /// </summary>
        public global::System.Windows.Input.MouseButtonState LeftButton { get; private set; }
    }
    public delegate void MouseEventHandler(object sender, global::System.Windows.Input.MouseEventArgs e);
}

namespace System.Windows.Interop
{
    public partial class HwndSource : global::System.Windows.PresentationSource
    {
        public HwndSource() { }
        /// <summary>
        /// This returns null for every handle, where WPF returns the source behind a WPF window's
        /// handle.
        /// </summary>
        public static global::System.Windows.Interop.HwndSource FromHwnd(global::System.IntPtr hwnd) { return default; }
    }
    public static partial class Imaging
    {
        public static global::System.Windows.Media.Imaging.BitmapSource CreateBitmapSourceFromHIcon(global::System.IntPtr icon, global::System.Windows.Int32Rect sourceRect, global::System.Windows.Media.Imaging.BitmapSizeOptions sizeOptions) { return default; }
    }
}

namespace System.Windows.Media
{
    public abstract partial class Brush : global::System.Windows.Media.Animation.Animatable
    {
        protected Brush() { }
    }
    public partial class Brushes
    {
        public Brushes() { }
        public static global::System.Windows.Media.SolidColorBrush Black { get; } = new global::System.Windows.Media.SolidColorBrush(global::System.Windows.Media.Colors.Black);
        public static global::System.Windows.Media.SolidColorBrush Blue { get; } = new global::System.Windows.Media.SolidColorBrush(global::System.Windows.Media.Color.FromRgb(0, 0, 255));
        public static global::System.Windows.Media.SolidColorBrush LightGray { get; } = new global::System.Windows.Media.SolidColorBrush(global::System.Windows.Media.Color.FromRgb(211, 211, 211));
        public static global::System.Windows.Media.SolidColorBrush White { get; } = new global::System.Windows.Media.SolidColorBrush(global::System.Windows.Media.Colors.White);
    }
    public partial struct Color
    {
        public static global::System.Windows.Media.Color FromArgb(byte a, byte r, byte g, byte b) { return new global::System.Windows.Media.Color { A = a, R = r, G = g, B = b }; }
        public static global::System.Windows.Media.Color FromRgb(byte r, byte g, byte b) { return FromArgb(255, r, g, b); }
        public byte A { get; set; }
        public byte B { get; set; }
        public byte G { get; set; }
        public byte R { get; set; }
    }
    public partial class Colors
    {
        public Colors() { }
        public static global::System.Windows.Media.Color Black { get; } = global::System.Windows.Media.Color.FromRgb(0, 0, 0);
        public static global::System.Windows.Media.Color Gray { get; } = global::System.Windows.Media.Color.FromRgb(128, 128, 128);
        public static global::System.Windows.Media.Color White { get; } = global::System.Windows.Media.Color.FromRgb(255, 255, 255);
    }
    public partial class FontFamily
    {
        public FontFamily() { }
        public FontFamily(string familyName) { /* familyName */ }
        public global::System.Collections.Generic.ICollection<global::System.Windows.Media.Typeface> GetTypefaces() { return default; }
    }
    public partial class FormattedText
    {
        public FormattedText() { }
        public FormattedText(string textToFormat, global::System.Globalization.CultureInfo culture, global::System.Windows.FlowDirection flowDirection, global::System.Windows.Media.Typeface typeface, double emSize, global::System.Windows.Media.Brush foreground) { /* textToFormat */ /* culture */ /* flowDirection */ /* typeface */ /* emSize */ /* foreground */ }
        /// <summary>
        /// Width is always 0 here because no text is measured, so any width computed from it comes
        /// out 0.
        /// </summary>
        public double Width { get; private set; }
    }
    public abstract partial class ImageSource : global::System.Windows.Media.Animation.Animatable
    {
        protected ImageSource() { }
    }
    public partial class SolidColorBrush : global::System.Windows.Media.Brush
    {
        protected override global::System.Windows.Freezable CreateInstanceCore() { return new SolidColorBrush(); }
        public SolidColorBrush(global::System.Windows.Media.Color color) { Color = color; }
        public SolidColorBrush() { }
        public static readonly global::System.Windows.DependencyProperty ColorProperty = global::System.Windows.DependencyProperty.Register("Color", typeof(global::System.Windows.Media.Color), typeof(SolidColorBrush), new global::System.Windows.PropertyMetadata(default(global::System.Windows.Media.Color)));
        public global::System.Windows.Media.Color Color { get { return (global::System.Windows.Media.Color)GetValue(ColorProperty); } set { SetValue(ColorProperty, value); } }
    }
    public partial class Typeface
    {
        public Typeface() { }
    }
    public abstract partial class Visual : global::System.Windows.DependencyObject
    {
        protected Visual() { }
    }
    public static partial class VisualTreeHelper
    {
        /// <summary>
        /// No visual tree is kept: GetChildrenCount gives 0 and GetChild and GetParent give null.
        /// WPF's GetChild throws for an index out of range.
        /// </summary>
        public static global::System.Windows.DependencyObject GetChild(global::System.Windows.DependencyObject reference, int childIndex) { return default; }
        public static int GetChildrenCount(global::System.Windows.DependencyObject reference) { return default; }
        public static global::System.Windows.DependencyObject GetParent(global::System.Windows.DependencyObject reference) { return default; }
    }
}

namespace System.Windows.Media.Animation
{
    public abstract partial class Animatable : global::System.Windows.Freezable
    {
        protected Animatable() { }
    }
}

namespace System.Windows.Media.Imaging
{
    public enum BitmapCacheOption
    {
        Default = 0,
        OnLoad = 1,
        None = 2,
    }
    public partial class BitmapImage : global::System.Windows.Media.Imaging.BitmapSource
    {
        protected override global::System.Windows.Freezable CreateInstanceCore() { return new BitmapImage(); }
        public BitmapImage() { }
        public static readonly global::System.Windows.DependencyProperty CacheOptionProperty = global::System.Windows.DependencyProperty.Register("CacheOption", typeof(global::System.Windows.Media.Imaging.BitmapCacheOption), typeof(BitmapImage), new global::System.Windows.PropertyMetadata(default(global::System.Windows.Media.Imaging.BitmapCacheOption)));
        public static readonly global::System.Windows.DependencyProperty StreamSourceProperty = global::System.Windows.DependencyProperty.Register("StreamSource", typeof(global::System.IO.Stream), typeof(BitmapImage), new global::System.Windows.PropertyMetadata(default(global::System.IO.Stream)));
        /// <summary>
        /// BeginInit and EndInit do nothing, so StreamSource is kept but never read and no image is
        /// decoded. WPF with CacheOption OnLoad reads the whole stream at EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
        public global::System.Windows.Media.Imaging.BitmapCacheOption CacheOption { get { return (global::System.Windows.Media.Imaging.BitmapCacheOption)GetValue(CacheOptionProperty); } set { SetValue(CacheOptionProperty, value); } }
        public global::System.IO.Stream StreamSource { get { return (global::System.IO.Stream)GetValue(StreamSourceProperty); } set { SetValue(StreamSourceProperty, value); } }
    }
    public partial class BitmapSizeOptions
    {
        public BitmapSizeOptions() { }
        public static global::System.Windows.Media.Imaging.BitmapSizeOptions FromEmptyOptions() { return default; }
    }
    public abstract partial class BitmapSource : global::System.Windows.Media.ImageSource
    {
        protected BitmapSource() { }
    }
}

namespace System.Windows.Media.Media3D
{
    public abstract partial class Geometry3D : global::System.Windows.Media.Animation.Animatable
    {
        protected Geometry3D() { }
    }
    public partial class MeshGeometry3D : global::System.Windows.Media.Media3D.Geometry3D
    {
        protected override global::System.Windows.Freezable CreateInstanceCore() { return new MeshGeometry3D(); }
        public MeshGeometry3D() { }
    }
}

