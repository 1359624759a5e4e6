// Stand-in for WPF's PresentationFramework at run time: Mono has no WPF. Plain members: properties keep what is set,
// events are raised where the code's own calls imply it, nothing is drawn. Written from the parts' calls.
using System.Reflection;

[assembly: AssemblyVersion("4.0.0.0")]

namespace Microsoft.Win32
{
    public abstract partial class CommonDialog
    {
        protected CommonDialog() { }
        public virtual global::System.Nullable<bool> ShowDialog() { return default; }
    }
    public abstract partial class FileDialog : global::Microsoft.Win32.CommonDialog
    {
        protected FileDialog() { }
        public string FileName { get; set; }
        public string Filter { get; set; }
        public string InitialDirectory { get; set; }
        internal abstract global::System.Windows.Forms.FileDialog CreateDialog();
        /// <summary>Asked as a WinForms file dialog.</summary>
        public override global::System.Nullable<bool> ShowDialog()
        {
            using (var dlg = CreateDialog())
            {
                dlg.FileName = FileName; dlg.Filter = Filter; dlg.InitialDirectory = InitialDirectory;
                // Only FileName is copied back, so with Multiselect the other chosen files are not
                // kept, where WPF exposes them in FileNames.
                if (dlg.ShowDialog() != global::System.Windows.Forms.DialogResult.OK) return false;
                FileName = dlg.FileName;
                return true;
            }
        }
    }
    public partial class OpenFileDialog : global::Microsoft.Win32.FileDialog
    {
        public OpenFileDialog() { }
        public bool Multiselect { get; set; }
        internal override global::System.Windows.Forms.FileDialog CreateDialog() { return new global::System.Windows.Forms.OpenFileDialog { Multiselect = Multiselect }; }
    }
    public partial class SaveFileDialog : global::Microsoft.Win32.FileDialog
    {
        public SaveFileDialog() { }
        internal override global::System.Windows.Forms.FileDialog CreateDialog() { return new global::System.Windows.Forms.SaveFileDialog(); }
    }
}

namespace System.Windows
{
    public partial class Application : global::System.Windows.Threading.DispatcherObject
    {
        public Application() { }
    }
    public partial class Condition
    {
        public Condition() { }
        /// <summary>
        /// The binding and value are dropped, and no condition, trigger or setter here is ever
        /// applied to an element.
        /// </summary>
        public Condition(global::System.Windows.Data.BindingBase binding, object conditionValue) { /* binding */ /* conditionValue */ }
    }
    public partial class ConditionCollection : global::System.Collections.ObjectModel.Collection<global::System.Windows.Condition>
    {
        public ConditionCollection() { }
    }
    public partial class DataTemplate : global::System.Windows.FrameworkTemplate
    {
        public DataTemplate() { }
    }
    public partial class DataTrigger : global::System.Windows.TriggerBase
    {
        public DataTrigger() { }
        public global::System.Windows.Data.BindingBase Binding { get; set; }
        public global::System.Windows.SetterBaseCollection Setters { get; private set; } = new global::System.Windows.SetterBaseCollection();
        public object Value { get; set; }
    }
    public partial class EventSetter : global::System.Windows.SetterBase
    {
        public EventSetter() { }
        public global::System.Windows.RoutedEvent Event { get; set; }
        public global::System.Delegate Handler { get; set; }
    }
    public partial class FrameworkContentElement : global::System.Windows.ContentElement
    {
        public FrameworkContentElement() { }
    }
    public partial class FrameworkElement : global::System.Windows.UIElement
    {
        public FrameworkElement() { }
        public event global::System.Windows.DependencyPropertyChangedEventHandler DataContextChanged;
        /// <summary>
        /// No member here raises Initialized, Loaded or SizeChanged, where WPF raises them as the
        /// element is built, shown and laid out.
        /// </summary>
        public event global::System.EventHandler Initialized;
        public event global::System.Windows.RoutedEventHandler Loaded;
        public event global::System.Windows.SizeChangedEventHandler SizeChanged;
        public event global::System.EventHandler<global::System.Windows.Data.DataTransferEventArgs> SourceUpdated;
        public event global::System.EventHandler<global::System.Windows.Data.DataTransferEventArgs> TargetUpdated;
        public static readonly global::System.Windows.DependencyProperty ActualHeightProperty = global::System.Windows.DependencyProperty.Register("ActualHeight", typeof(double), typeof(FrameworkElement), new global::System.Windows.PropertyMetadata(default(double)));
        public static readonly global::System.Windows.DependencyProperty ActualWidthProperty = global::System.Windows.DependencyProperty.Register("ActualWidth", typeof(double), typeof(FrameworkElement), new global::System.Windows.PropertyMetadata(default(double)));
        public static readonly global::System.Windows.DependencyProperty ContextMenuProperty = global::System.Windows.DependencyProperty.Register("ContextMenu", typeof(global::System.Windows.Controls.ContextMenu), typeof(FrameworkElement), new global::System.Windows.PropertyMetadata(default(global::System.Windows.Controls.ContextMenu)));
        public static readonly global::System.Windows.DependencyProperty DataContextProperty = global::System.Windows.DependencyProperty.Register("DataContext", typeof(object), typeof(FrameworkElement), new global::System.Windows.PropertyMetadata(default(object)));
        /// <summary>
        /// Width and Height default to 0 here, where WPF defaults them to NaN for automatic size,
        /// so double.IsNaN(Width) is false on a new element.
        /// </summary>
        public static readonly global::System.Windows.DependencyProperty HeightProperty = global::System.Windows.DependencyProperty.Register("Height", typeof(double), typeof(FrameworkElement), new global::System.Windows.PropertyMetadata(default(double)));
        /// <summary>
        /// HorizontalAlignment defaults to Left here, where WPF's default is Stretch.
        /// </summary>
        public static readonly global::System.Windows.DependencyProperty HorizontalAlignmentProperty = global::System.Windows.DependencyProperty.Register("HorizontalAlignment", typeof(global::System.Windows.HorizontalAlignment), typeof(FrameworkElement), new global::System.Windows.PropertyMetadata(default(global::System.Windows.HorizontalAlignment)));
        public static readonly global::System.Windows.DependencyProperty MarginProperty = global::System.Windows.DependencyProperty.Register("Margin", typeof(global::System.Windows.Thickness), typeof(FrameworkElement), new global::System.Windows.PropertyMetadata(default(global::System.Windows.Thickness)));
        /// <summary>
        /// MaxHeight and MaxWidth default to 0 here, where WPF defaults them to positive infinity.
        /// </summary>
        public static readonly global::System.Windows.DependencyProperty MaxHeightProperty = global::System.Windows.DependencyProperty.Register("MaxHeight", typeof(double), typeof(FrameworkElement), new global::System.Windows.PropertyMetadata(default(double)));
        public static readonly global::System.Windows.DependencyProperty MaxWidthProperty = global::System.Windows.DependencyProperty.Register("MaxWidth", typeof(double), typeof(FrameworkElement), new global::System.Windows.PropertyMetadata(default(double)));
        public static readonly global::System.Windows.DependencyProperty MinHeightProperty = global::System.Windows.DependencyProperty.Register("MinHeight", typeof(double), typeof(FrameworkElement), new global::System.Windows.PropertyMetadata(default(double)));
        public static readonly global::System.Windows.DependencyProperty MinWidthProperty = global::System.Windows.DependencyProperty.Register("MinWidth", typeof(double), typeof(FrameworkElement), new global::System.Windows.PropertyMetadata(default(double)));
        public static readonly global::System.Windows.DependencyProperty NameProperty = global::System.Windows.DependencyProperty.Register("Name", typeof(string), typeof(FrameworkElement), new global::System.Windows.PropertyMetadata(default(string)));
        public static readonly global::System.Windows.DependencyProperty StyleProperty = global::System.Windows.DependencyProperty.Register("Style", typeof(global::System.Windows.Style), typeof(FrameworkElement), new global::System.Windows.PropertyMetadata(default(global::System.Windows.Style)));
        public static readonly global::System.Windows.DependencyProperty TagProperty = global::System.Windows.DependencyProperty.Register("Tag", typeof(object), typeof(FrameworkElement), new global::System.Windows.PropertyMetadata(default(object)));
        public static readonly global::System.Windows.DependencyProperty WidthProperty = global::System.Windows.DependencyProperty.Register("Width", typeof(double), typeof(FrameworkElement), new global::System.Windows.PropertyMetadata(default(double)));
        public bool ApplyTemplate() { return default; }
        public void BringIntoView() { }
        /// <summary>
        /// This returns null for a missing key, where WPF's FindResource throws
        /// ResourceReferenceKeyNotFoundException.
        /// </summary>
        public object FindResource(object resourceKey) { return TryFindResource(resourceKey); }
        /// <summary>
        /// GetBindingExpression always gives null, and SetBinding binds nothing and returns null.
        /// </summary>
        public global::System.Windows.Data.BindingExpression GetBindingExpression(global::System.Windows.DependencyProperty dp) { return default; }
        public global::System.Windows.Data.BindingExpressionBase SetBinding(global::System.Windows.DependencyProperty dp, global::System.Windows.Data.BindingBase binding) { return default; }
        /// <summary>The resource under the key in this element's resources or its parents'.</summary>
        public object TryFindResource(object resourceKey)
        {
            // The walk stops at the top element, so the application's resources, which WPF also
            // searches, are never looked at.
            for (var e = this; e != null; e = e.Parent as global::System.Windows.FrameworkElement)
                if (e.Resources?[resourceKey] is object found) return found;
            return null;
        }
        public double ActualHeight { get { return (double)GetValue(ActualHeightProperty); } set { SetValue(ActualHeightProperty, value); } }
        public double ActualWidth { get { return (double)GetValue(ActualWidthProperty); } set { SetValue(ActualWidthProperty, value); } }
        public global::System.Windows.Controls.ContextMenu ContextMenu { get { return (global::System.Windows.Controls.ContextMenu)GetValue(ContextMenuProperty); } set { SetValue(ContextMenuProperty, value); } }
        public object DataContext { get { return (object)GetValue(DataContextProperty); } set { SetValue(DataContextProperty, value); } }
        public double Height { get { return (double)GetValue(HeightProperty); } set { SetValue(HeightProperty, value); } }
        public global::System.Windows.HorizontalAlignment HorizontalAlignment { get { return (global::System.Windows.HorizontalAlignment)GetValue(HorizontalAlignmentProperty); } set { SetValue(HorizontalAlignmentProperty, value); } }
        public global::System.Windows.Thickness Margin { get { return (global::System.Windows.Thickness)GetValue(MarginProperty); } set { SetValue(MarginProperty, value); } }
        public double MaxHeight { get { return (double)GetValue(MaxHeightProperty); } set { SetValue(MaxHeightProperty, value); } }
        public double MaxWidth { get { return (double)GetValue(MaxWidthProperty); } set { SetValue(MaxWidthProperty, value); } }
        public double MinHeight { get { return (double)GetValue(MinHeightProperty); } set { SetValue(MinHeightProperty, value); } }
        public double MinWidth { get { return (double)GetValue(MinWidthProperty); } set { SetValue(MinWidthProperty, value); } }
        public string Name { get { return (string)GetValue(NameProperty); } set { SetValue(NameProperty, value); } }
        public global::System.Windows.DependencyObject Parent { get; private set; }
        public global::System.Windows.ResourceDictionary Resources { get; set; } = new global::System.Windows.ResourceDictionary();
        public global::System.Windows.Style Style { get { return (global::System.Windows.Style)GetValue(StyleProperty); } set { SetValue(StyleProperty, value); } }
        public object Tag { get { return (object)GetValue(TagProperty); } set { SetValue(TagProperty, value); } }
        public double Width { get { return (double)GetValue(WidthProperty); } set { SetValue(WidthProperty, value); } }
    }
    public partial class FrameworkPropertyMetadata : global::System.Windows.UIPropertyMetadata
    {
        public FrameworkPropertyMetadata(object defaultValue) { /* defaultValue */ }
        /// <summary>
        /// Every argument is dropped. Flags that include BindsTwoWayByDefault leave that property
        /// false, where WPF sets it true, and no callback is ever called.
        /// </summary>
        public FrameworkPropertyMetadata(object defaultValue, global::System.Windows.FrameworkPropertyMetadataOptions flags) { /* defaultValue */ /* flags */ }
        public FrameworkPropertyMetadata(object defaultValue, global::System.Windows.PropertyChangedCallback propertyChangedCallback) { /* defaultValue */ /* propertyChangedCallback */ }
        public FrameworkPropertyMetadata(object defaultValue, global::System.Windows.PropertyChangedCallback propertyChangedCallback, global::System.Windows.CoerceValueCallback coerceValueCallback) { /* defaultValue */ /* propertyChangedCallback */ /* coerceValueCallback */ }
        public FrameworkPropertyMetadata(object defaultValue, global::System.Windows.FrameworkPropertyMetadataOptions flags, global::System.Windows.PropertyChangedCallback propertyChangedCallback) { /* defaultValue */ /* flags */ /* propertyChangedCallback */ }
        public FrameworkPropertyMetadata(global::System.Windows.PropertyChangedCallback propertyChangedCallback) { /* propertyChangedCallback */ }
        public FrameworkPropertyMetadata() { }
        public bool BindsTwoWayByDefault { get; set; }
        public global::System.Windows.Data.UpdateSourceTrigger DefaultUpdateSourceTrigger { get; set; }
    }
    [global::System.Flags]
    public enum FrameworkPropertyMetadataOptions
    {
        None = 0,
        Inherits = 32,
        BindsTwoWayByDefault = 256,
    }
    public abstract partial class FrameworkTemplate : global::System.Windows.Threading.DispatcherObject
    {
        protected FrameworkTemplate() { }
        /// <summary>
        /// This always gives null because templates are not built, so no named part is found.
        /// </summary>
        public object FindName(string name, global::System.Windows.FrameworkElement templatedParent) { return default; }
    }
    public partial struct GridLength
    {
        /// <summary>
        /// The unit type is dropped, so a star length and an auto length with the same value
        /// compare equal.
        /// </summary>
        public GridLength(double value, global::System.Windows.GridUnitType type) { Value = value; /* type */ }
        public static bool operator ==(global::System.Windows.GridLength gl1, global::System.Windows.GridLength gl2) => gl1.Equals(gl2);
        public static bool operator !=(global::System.Windows.GridLength gl1, global::System.Windows.GridLength gl2) => !gl1.Equals(gl2);
        public double Value { get; private set; }
    }
    public enum GridUnitType
    {
        Auto = 0,
        Star = 2,
    }
    public enum HorizontalAlignment
    {
        Left = 0,
        Center = 1,
        Right = 2,
        Stretch = 3,
    }
    public static partial class LogicalTreeHelper
    {
        public static global::System.Collections.IEnumerable GetChildren(global::System.Windows.DependencyObject current)
        {
            // Only a Panel's children and a ContentControl's content are listed. An ItemsControl's
            // items and a header, which WPF lists as logical children, give nothing.
            if (current is global::System.Windows.Controls.Panel p) return p.Children;
            if (current is global::System.Windows.Controls.ContentControl c && c.Content != null) return new[] { c.Content };
            return new object[0];
        }
    }
    public partial class MessageBox
    {
        public MessageBox() { }
        // Shown as a WinForms message box (the numbers of buttons, icons and results are the same).
        public static global::System.Windows.MessageBoxResult Show(string messageBoxText) { return Show(messageBoxText, "", global::System.Windows.MessageBoxButton.OK, global::System.Windows.MessageBoxImage.None); }
        public static global::System.Windows.MessageBoxResult Show(string messageBoxText, string caption, global::System.Windows.MessageBoxButton button) { return Show(messageBoxText, caption, button, global::System.Windows.MessageBoxImage.None); }
        public static global::System.Windows.MessageBoxResult Show(string messageBoxText, string caption, global::System.Windows.MessageBoxButton button, global::System.Windows.MessageBoxImage icon)
        {
            return (global::System.Windows.MessageBoxResult)global::System.Windows.Forms.MessageBox.Show(messageBoxText, caption, (global::System.Windows.Forms.MessageBoxButtons)button, (global::System.Windows.Forms.MessageBoxIcon)icon);
        }
        public static global::System.Windows.MessageBoxResult Show(string messageBoxText, string caption) { return Show(messageBoxText, caption, global::System.Windows.MessageBoxButton.OK, global::System.Windows.MessageBoxImage.None); }
    }
    public enum MessageBoxButton
    {
        OK = 0,
        OKCancel = 1,
        YesNoCancel = 3,
        YesNo = 4,
    }
    public enum MessageBoxImage
    {
        None = 0,
        Hand = 16,
        Question = 32,
        Exclamation = 48,
        Asterisk = 64,
        Stop = 16,
        Error = 16,
        Warning = 48,
        Information = 64,
    }
    public enum MessageBoxResult
    {
        None = 0,
        OK = 1,
        Cancel = 2,
        Yes = 6,
        No = 7,
    }
    public partial class MultiDataTrigger : global::System.Windows.TriggerBase
    {
        public MultiDataTrigger() { }
        public global::System.Windows.ConditionCollection Conditions { get; private set; } = new global::System.Windows.ConditionCollection();
        public global::System.Windows.SetterBaseCollection Setters { get; private set; } = new global::System.Windows.SetterBaseCollection();
    }
    public partial class PropertyPath
    {
        public PropertyPath() { }
        public string Path { get; set; }
    }
    public partial class ResourceDictionary
    {
        public ResourceDictionary() { }
        private readonly global::System.Collections.Generic.Dictionary<object, object> _Items = new global::System.Collections.Generic.Dictionary<object, object>();
        public void Add(object key, object value) { _Items.Add(key, value); }
        public object this[object key]
        {
            get
            {
                if (_Items.TryGetValue(key, out var v)) return v;
                // Merged dictionaries are searched first to last and the first hit wins. WPF
                // searches them last to first, so that a later dictionary overrides an earlier
                // one.
                foreach (var d in MergedDictionaries) { v = d[key]; if (v != null) return v; }
                return null;
            }
            set { _Items[key] = value; }
        }
        public global::System.Collections.ObjectModel.Collection<global::System.Windows.ResourceDictionary> MergedDictionaries { get; private set; } = new global::System.Collections.ObjectModel.Collection<global::System.Windows.ResourceDictionary>();
        /// <summary>
        /// Setting Source only stores the Uri, where WPF loads that dictionary's resources. Here
        /// only the markup reader loads them, from a Source attribute.
        /// </summary>
        public global::System.Uri Source { get; set; }
    }
    public partial class Setter : global::System.Windows.SetterBase
    {
        public Setter(global::System.Windows.DependencyProperty property, object value) { Property = property; Value = value; }
        public Setter() { }
        public global::System.Windows.DependencyProperty Property { get; set; }
        public object Value { get; set; }
    }
    public abstract partial class SetterBase
    {
        protected SetterBase() { }
    }
    public partial class SetterBaseCollection : global::System.Collections.ObjectModel.Collection<global::System.Windows.SetterBase>
    {
        public SetterBaseCollection() { }
    }
    public partial class SizeChangedEventArgs : global::System.Windows.RoutedEventArgs
    {
        public SizeChangedEventArgs() { }
        public global::System.Windows.Size NewSize { get; private set; }
    }
    public delegate void SizeChangedEventHandler(object sender, global::System.Windows.SizeChangedEventArgs e);
    public partial class Style : global::System.Windows.Threading.DispatcherObject
    {
        public Style() { }
        /// <summary>
        /// The target type and the base style are dropped, and the setters and triggers are kept
        /// but never applied.
        /// </summary>
        public Style(global::System.Type targetType, global::System.Windows.Style basedOn) { /* targetType */ /* basedOn */ }
        public global::System.Windows.SetterBaseCollection Setters { get; private set; } = new global::System.Windows.SetterBaseCollection();
        public global::System.Windows.TriggerCollection Triggers { get; private set; } = new global::System.Windows.TriggerCollection();
    }
    public static partial class SystemParameters
    {
        /// <summary>
        /// Both are 0 here, not the system's drag distances, so any nonzero move passes a threshold
        /// check against them.
        /// </summary>
        public static double MinimumHorizontalDragDistance { get; private set; }
        public static double MinimumVerticalDragDistance { get; private set; }
    }
    public partial struct Thickness
    {
        /// <summary>
        /// The length is dropped, so every side stays 0.
        /// </summary>
        public Thickness(double uniformLength) { /* uniformLength */ }
    }
    public abstract partial class TriggerBase : global::System.Windows.DependencyObject
    {
        protected TriggerBase() { }
    }
    public partial class TriggerCollection : global::System.Collections.ObjectModel.Collection<global::System.Windows.TriggerBase>
    {
        public TriggerCollection() { }
    }
    public partial class Window : global::System.Windows.Controls.ContentControl
    {
        public Window() { }
        public event global::System.EventHandler Closed;
        public event global::System.ComponentModel.CancelEventHandler Closing;
        public event global::System.EventHandler ContentRendered;
        public static readonly global::System.Windows.DependencyProperty IconProperty = global::System.Windows.DependencyProperty.Register("Icon", typeof(global::System.Windows.Media.ImageSource), typeof(Window), new global::System.Windows.PropertyMetadata(default(global::System.Windows.Media.ImageSource)));
        /// <summary>
        /// Left and Top default to 0 here, where WPF's default is NaN.
        /// </summary>
        public static readonly global::System.Windows.DependencyProperty LeftProperty = global::System.Windows.DependencyProperty.Register("Left", typeof(double), typeof(Window), new global::System.Windows.PropertyMetadata(default(double)));
        /// <summary>
        /// ShowInTaskbar defaults to false here, where WPF's default is true.
        /// </summary>
        public static readonly global::System.Windows.DependencyProperty ShowInTaskbarProperty = global::System.Windows.DependencyProperty.Register("ShowInTaskbar", typeof(bool), typeof(Window), new global::System.Windows.PropertyMetadata(default(bool)));
        public static readonly global::System.Windows.DependencyProperty SizeToContentProperty = global::System.Windows.DependencyProperty.Register("SizeToContent", typeof(global::System.Windows.SizeToContent), typeof(Window), new global::System.Windows.PropertyMetadata(default(global::System.Windows.SizeToContent)));
        /// <summary>
        /// Title defaults to null here, where WPF's default is the empty string.
        /// </summary>
        public static readonly global::System.Windows.DependencyProperty TitleProperty = global::System.Windows.DependencyProperty.Register("Title", typeof(string), typeof(Window), new global::System.Windows.PropertyMetadata(default(string)));
        public static readonly global::System.Windows.DependencyProperty TopProperty = global::System.Windows.DependencyProperty.Register("Top", typeof(double), typeof(Window), new global::System.Windows.PropertyMetadata(default(double)));
        private bool _Shown;
        /// <summary>Closes the window: Closing may cancel it, then Closed.</summary>
        public void Close()
        {
            if (!_Shown) return;
            var e = new global::System.ComponentModel.CancelEventArgs();
            Closing?.Invoke(this, e);
            if (e.Cancel) return;
            _Shown = false;
            Closed?.Invoke(this, global::System.EventArgs.Empty);
        }
        /// <summary>
        /// This gives the object itself only if it is a Window, and null for any element inside
        /// one. WPF returns the window that holds the element.
        /// </summary>
        public static global::System.Windows.Window GetWindow(global::System.Windows.DependencyObject dependencyObject) { return dependencyObject as global::System.Windows.Window; }
        protected virtual void OnSourceInitialized(global::System.EventArgs e) { }
        public void Show()
        {
            if (_Shown) return;
            _Shown = true;
            // Only SourceInitialized and ContentRendered happen here. Activated and Loaded, which
            // WPF raises on showing, are not raised.
            OnSourceInitialized(global::System.EventArgs.Empty);
            ContentRendered?.Invoke(this, global::System.EventArgs.Empty);
        }
        /// <summary>Nothing is drawn and nobody can answer: the window opens and closes at once, as cancelled.</summary>
        public global::System.Nullable<bool> ShowDialog()
        {
            Show();
            Close();
            return false;
        }
        public global::System.Windows.Media.ImageSource Icon { get { return (global::System.Windows.Media.ImageSource)GetValue(IconProperty); } set { SetValue(IconProperty, value); } }
        public double Left { get { return (double)GetValue(LeftProperty); } set { SetValue(LeftProperty, value); } }
        public global::System.Windows.Window Owner { get; set; }
        public bool ShowInTaskbar { get { return (bool)GetValue(ShowInTaskbarProperty); } set { SetValue(ShowInTaskbarProperty, value); } }
        public global::System.Windows.SizeToContent SizeToContent { get { return (global::System.Windows.SizeToContent)GetValue(SizeToContentProperty); } set { SetValue(SizeToContentProperty, value); } }
        public string Title { get { return (string)GetValue(TitleProperty); } set { SetValue(TitleProperty, value); } }
        public double Top { get { return (double)GetValue(TopProperty); } set { SetValue(TopProperty, value); } }
        public global::System.Windows.WindowStartupLocation WindowStartupLocation { get; set; }
    }
    public enum WindowStartupLocation
    {
        Manual = 0,
        CenterScreen = 1,
        CenterOwner = 2,
    }
}

namespace System.Windows.Controls
{
    public partial class Border : global::System.Windows.Controls.Decorator
    {
        public Border() { }
    }
    public partial class Button : global::System.Windows.Controls.Primitives.ButtonBase
    {
        public Button() { }
        public static readonly global::System.Windows.DependencyProperty IsDefaultProperty = global::System.Windows.DependencyProperty.Register("IsDefault", typeof(bool), typeof(Button), new global::System.Windows.PropertyMetadata(default(bool)));
        public bool IsDefault { get { return (bool)GetValue(IsDefaultProperty); } set { SetValue(IsDefaultProperty, value); } }
    }
    public partial class CheckBox : global::System.Windows.Controls.Primitives.ToggleButton
    {
        public CheckBox() { }
    }
    public partial class ColumnDefinition : global::System.Windows.Controls.DefinitionBase
    {
        public ColumnDefinition() { }
        public static readonly global::System.Windows.DependencyProperty MaxWidthProperty = global::System.Windows.DependencyProperty.Register("MaxWidth", typeof(double), typeof(ColumnDefinition), new global::System.Windows.PropertyMetadata(default(double)));
        public static readonly global::System.Windows.DependencyProperty MinWidthProperty = global::System.Windows.DependencyProperty.Register("MinWidth", typeof(double), typeof(ColumnDefinition), new global::System.Windows.PropertyMetadata(default(double)));
        /// <summary>
        /// Width defaults to a GridLength of 0 here, where WPF's default is one star, and MaxWidth
        /// defaults to 0 rather than infinity.
        /// </summary>
        public static readonly global::System.Windows.DependencyProperty WidthProperty = global::System.Windows.DependencyProperty.Register("Width", typeof(global::System.Windows.GridLength), typeof(ColumnDefinition), new global::System.Windows.PropertyMetadata(default(global::System.Windows.GridLength)));
        public double ActualWidth { get; private set; }
        public double MaxWidth { get { return (double)GetValue(MaxWidthProperty); } set { SetValue(MaxWidthProperty, value); } }
        public double MinWidth { get { return (double)GetValue(MinWidthProperty); } set { SetValue(MinWidthProperty, value); } }
        public global::System.Windows.GridLength Width { get { return (global::System.Windows.GridLength)GetValue(WidthProperty); } set { SetValue(WidthProperty, value); } }
    }
    public partial class ColumnDefinitionCollection : global::System.Collections.ObjectModel.Collection<global::System.Windows.Controls.ColumnDefinition>
    {
        public ColumnDefinitionCollection() { }
    }
    public partial class ComboBox : global::System.Windows.Controls.Primitives.Selector
    {
        public ComboBox() { }
    }
    public partial class ComboBoxItem : global::System.Windows.Controls.ListBoxItem
    {
        public ComboBoxItem() { }
    }
    public partial class ContentControl : global::System.Windows.Controls.Control
    {
        public ContentControl() { }
        public static readonly global::System.Windows.DependencyProperty ContentProperty = global::System.Windows.DependencyProperty.Register("Content", typeof(object), typeof(ContentControl), new global::System.Windows.PropertyMetadata(default(object)));
        public static readonly global::System.Windows.DependencyProperty ContentTemplateProperty = global::System.Windows.DependencyProperty.Register("ContentTemplate", typeof(global::System.Windows.DataTemplate), typeof(ContentControl), new global::System.Windows.PropertyMetadata(default(global::System.Windows.DataTemplate)));
        public object Content { get { return (object)GetValue(ContentProperty); } set { SetValue(ContentProperty, value); } }
        public global::System.Windows.DataTemplate ContentTemplate { get { return (global::System.Windows.DataTemplate)GetValue(ContentTemplateProperty); } set { SetValue(ContentTemplateProperty, value); } }
    }
    public partial class ContextMenu : global::System.Windows.Controls.Primitives.MenuBase
    {
        public ContextMenu() { }
        public static readonly global::System.Windows.DependencyProperty IsOpenProperty = global::System.Windows.DependencyProperty.Register("IsOpen", typeof(bool), typeof(ContextMenu), new global::System.Windows.PropertyMetadata(default(bool)));
        public static readonly global::System.Windows.DependencyProperty PlacementProperty = global::System.Windows.DependencyProperty.Register("Placement", typeof(global::System.Windows.Controls.Primitives.PlacementMode), typeof(ContextMenu), new global::System.Windows.PropertyMetadata(default(global::System.Windows.Controls.Primitives.PlacementMode)));
        public static readonly global::System.Windows.DependencyProperty PlacementTargetProperty = global::System.Windows.DependencyProperty.Register("PlacementTarget", typeof(global::System.Windows.UIElement), typeof(ContextMenu), new global::System.Windows.PropertyMetadata(default(global::System.Windows.UIElement)));
        public bool IsOpen { get { return (bool)GetValue(IsOpenProperty); } set { SetValue(IsOpenProperty, value); } }
        public global::System.Windows.Controls.Primitives.PlacementMode Placement { get { return (global::System.Windows.Controls.Primitives.PlacementMode)GetValue(PlacementProperty); } set { SetValue(PlacementProperty, value); } }
        public global::System.Windows.UIElement PlacementTarget { get { return (global::System.Windows.UIElement)GetValue(PlacementTargetProperty); } set { SetValue(PlacementTargetProperty, value); } }
    }
    public partial class Control : global::System.Windows.FrameworkElement
    {
        public Control() { }
        public event global::System.Windows.Input.MouseButtonEventHandler MouseDoubleClick;
        public static readonly global::System.Windows.DependencyProperty FontFamilyProperty = global::System.Windows.DependencyProperty.Register("FontFamily", typeof(global::System.Windows.Media.FontFamily), typeof(Control), new global::System.Windows.PropertyMetadata(default(global::System.Windows.Media.FontFamily)));
        public static readonly global::System.Windows.DependencyProperty FontSizeProperty = global::System.Windows.DependencyProperty.Register("FontSize", typeof(double), typeof(Control), new global::System.Windows.PropertyMetadata(default(double)));
        public static readonly global::System.Windows.DependencyProperty TemplateProperty = global::System.Windows.DependencyProperty.Register("Template", typeof(global::System.Windows.Controls.ControlTemplate), typeof(Control), new global::System.Windows.PropertyMetadata(default(global::System.Windows.Controls.ControlTemplate)));
        public global::System.Windows.Media.FontFamily FontFamily { get { return (global::System.Windows.Media.FontFamily)GetValue(FontFamilyProperty); } set { SetValue(FontFamilyProperty, value); } }
        public double FontSize { get { return (double)GetValue(FontSizeProperty); } set { SetValue(FontSizeProperty, value); } }
        public global::System.Windows.Controls.ControlTemplate Template { get { return (global::System.Windows.Controls.ControlTemplate)GetValue(TemplateProperty); } set { SetValue(TemplateProperty, value); } }
    }
    public partial class ControlTemplate : global::System.Windows.FrameworkTemplate
    {
        public ControlTemplate() { }
    }
    public partial class DataGrid : global::System.Windows.Controls.Primitives.MultiSelector
    {
        public DataGrid() { }
        public event global::System.EventHandler<global::System.Windows.Controls.DataGridCellEditEndingEventArgs> CellEditEnding;
        /// <summary>
        /// This commits nothing and returns false, and CellEditEnding is never raised here.
        /// </summary>
        public bool CommitEdit(global::System.Windows.Controls.DataGridEditingUnit editingUnit, bool exitEditingMode) { return default; }
        public global::System.Collections.ObjectModel.ObservableCollection<global::System.Windows.Controls.DataGridColumn> Columns { get; private set; } = new global::System.Collections.ObjectModel.ObservableCollection<global::System.Windows.Controls.DataGridColumn>();
    }
    public abstract partial class DataGridBoundColumn : global::System.Windows.Controls.DataGridColumn
    {
        protected DataGridBoundColumn() { }
        public virtual global::System.Windows.Data.BindingBase Binding { get; set; }
    }
    public partial class DataGridCell : global::System.Windows.Controls.ContentControl
    {
        public DataGridCell() { }
    }
    public partial class DataGridCellEditEndingEventArgs : global::System.EventArgs
    {
        public DataGridCellEditEndingEventArgs() { }
    }
    public partial class DataGridCheckBoxColumn : global::System.Windows.Controls.DataGridBoundColumn
    {
        public DataGridCheckBoxColumn() { }
    }
    public abstract partial class DataGridColumn : global::System.Windows.DependencyObject
    {
        protected DataGridColumn() { }
        public static readonly global::System.Windows.DependencyProperty HeaderProperty = global::System.Windows.DependencyProperty.Register("Header", typeof(object), typeof(DataGridColumn), new global::System.Windows.PropertyMetadata(default(object)));
        public static readonly global::System.Windows.DependencyProperty WidthProperty = global::System.Windows.DependencyProperty.Register("Width", typeof(global::System.Windows.Controls.DataGridLength), typeof(DataGridColumn), new global::System.Windows.PropertyMetadata(default(global::System.Windows.Controls.DataGridLength)));
        public object Header { get { return (object)GetValue(HeaderProperty); } set { SetValue(HeaderProperty, value); } }
        public global::System.Windows.Controls.DataGridLength Width { get { return (global::System.Windows.Controls.DataGridLength)GetValue(WidthProperty); } set { SetValue(WidthProperty, value); } }
    }
    public partial class DataGridComboBoxColumn : global::System.Windows.Controls.DataGridColumn
    {
        public DataGridComboBoxColumn() { }
    }
    public enum DataGridEditingUnit
    {
        Row = 1,
    }
    public partial struct DataGridLength
    {
        /// <summary>
        /// The width is dropped, so every length built this way equals the default.
        /// </summary>
        public DataGridLength(double pixels) { /* pixels */ }
    }
    public partial class DataGridTextColumn : global::System.Windows.Controls.DataGridBoundColumn
    {
        public DataGridTextColumn() { }
    }
    public partial class DataTemplateSelector
    {
        public DataTemplateSelector() { }
        public virtual global::System.Windows.DataTemplate SelectTemplate(object item, global::System.Windows.DependencyObject container) { return default; }
    }
    public partial class Decorator : global::System.Windows.FrameworkElement
    {
        public Decorator() { }
    }
    public abstract partial class DefinitionBase : global::System.Windows.FrameworkContentElement
    {
        protected DefinitionBase() { }
    }
    public enum Dock
    {
        Left = 0,
        Top = 1,
        Right = 2,
        Bottom = 3,
    }
    public partial class DockPanel : global::System.Windows.Controls.Panel
    {
        public DockPanel() { }
        /// <summary>
        /// The dock is dropped and nothing is stored on the element, where WPF sets the
        /// DockPanel.Dock attached property.
        /// </summary>
        public static void SetDock(global::System.Windows.UIElement element, global::System.Windows.Controls.Dock dock) { }
    }
    public partial class Expander : global::System.Windows.Controls.HeaderedContentControl
    {
        public Expander() { }
    }
    public partial class Grid : global::System.Windows.Controls.Panel
    {
        public Grid() { }
        public static readonly global::System.Windows.DependencyProperty ColumnProperty = global::System.Windows.DependencyProperty.RegisterAttached("Column", typeof(int), typeof(Grid), new global::System.Windows.PropertyMetadata(default(int)));
        public static readonly global::System.Windows.DependencyProperty RowProperty = global::System.Windows.DependencyProperty.RegisterAttached("Row", typeof(int), typeof(Grid), new global::System.Windows.PropertyMetadata(default(int)));
        public global::System.Windows.Controls.ColumnDefinitionCollection ColumnDefinitions { get; private set; } = new global::System.Windows.Controls.ColumnDefinitionCollection();
        public global::System.Windows.Controls.RowDefinitionCollection RowDefinitions { get; private set; } = new global::System.Windows.Controls.RowDefinitionCollection();
    }
    public partial class GridSplitter : global::System.Windows.Controls.Primitives.Thumb
    {
        public GridSplitter() { }
    }
    public partial class GroupBox : global::System.Windows.Controls.HeaderedContentControl
    {
        public GroupBox() { }
    }
    public partial class HeaderedContentControl : global::System.Windows.Controls.ContentControl
    {
        public HeaderedContentControl() { }
        public static readonly global::System.Windows.DependencyProperty HeaderProperty = global::System.Windows.DependencyProperty.Register("Header", typeof(object), typeof(HeaderedContentControl), new global::System.Windows.PropertyMetadata(default(object)));
        public object Header { get { return (object)GetValue(HeaderProperty); } set { SetValue(HeaderProperty, value); } }
    }
    public partial class HeaderedItemsControl : global::System.Windows.Controls.ItemsControl
    {
        public HeaderedItemsControl() { }
        public static readonly global::System.Windows.DependencyProperty HeaderProperty = global::System.Windows.DependencyProperty.Register("Header", typeof(object), typeof(HeaderedItemsControl), new global::System.Windows.PropertyMetadata(default(object)));
        public object Header { get { return (object)GetValue(HeaderProperty); } set { SetValue(HeaderProperty, value); } }
    }
    public partial class Image : global::System.Windows.FrameworkElement
    {
        public Image() { }
        public static readonly global::System.Windows.DependencyProperty SourceProperty = global::System.Windows.DependencyProperty.Register("Source", typeof(global::System.Windows.Media.ImageSource), typeof(Image), new global::System.Windows.PropertyMetadata(default(global::System.Windows.Media.ImageSource)));
        public global::System.Windows.Media.ImageSource Source { get { return (global::System.Windows.Media.ImageSource)GetValue(SourceProperty); } set { SetValue(SourceProperty, value); } }
    }
    public partial class ItemCollection : global::System.Windows.Data.CollectionView
    {
        public ItemCollection() { }
    }
    public partial class ItemContainerGenerator
    {
        public ItemContainerGenerator() { }
        /// <summary>
        /// ContainerFromIndex and ContainerFromItem give null, and IndexFromContainer gives 0,
        /// where WPF gives -1 for an element that is not a container.
        /// </summary>
        public global::System.Windows.DependencyObject ContainerFromIndex(int index) { return default; }
        public global::System.Windows.DependencyObject ContainerFromItem(object item) { return default; }
        public int IndexFromContainer(global::System.Windows.DependencyObject container) { return default; }
        public global::System.Collections.ObjectModel.ReadOnlyCollection<object> Items { get; private set; } = new global::System.Collections.ObjectModel.ReadOnlyCollection<object>(new object[0]);
    }
    public partial class ItemsControl : global::System.Windows.Controls.Control
    {
        public ItemsControl() { }
        public static readonly global::System.Windows.DependencyProperty ItemsSourceProperty = global::System.Windows.DependencyProperty.Register("ItemsSource", typeof(global::System.Collections.IEnumerable), typeof(ItemsControl), new global::System.Windows.PropertyMetadata(default(global::System.Collections.IEnumerable)));
        public static readonly global::System.Windows.DependencyProperty ItemTemplateProperty = global::System.Windows.DependencyProperty.Register("ItemTemplate", typeof(global::System.Windows.DataTemplate), typeof(ItemsControl), new global::System.Windows.PropertyMetadata(default(global::System.Windows.DataTemplate)));
        /// <summary>
        /// This always gives null, not the ItemsControl that owns the container.
        /// </summary>
        public static global::System.Windows.Controls.ItemsControl ItemsControlFromItemContainer(global::System.Windows.DependencyObject container) { return default; }
        public global::System.Windows.Controls.ItemContainerGenerator ItemContainerGenerator { get; private set; }
        /// <summary>
        /// Items has no source collection, so it counts 0 and lists nothing even after ItemsSource
        /// is set, where WPF's Items reflects the ItemsSource.
        /// </summary>
        public global::System.Windows.Controls.ItemCollection Items { get; private set; } = new global::System.Windows.Controls.ItemCollection();
        public global::System.Collections.IEnumerable ItemsSource { get { return (global::System.Collections.IEnumerable)GetValue(ItemsSourceProperty); } set { SetValue(ItemsSourceProperty, value); } }
        public global::System.Windows.DataTemplate ItemTemplate { get { return (global::System.Windows.DataTemplate)GetValue(ItemTemplateProperty); } set { SetValue(ItemTemplateProperty, value); } }
    }
    public partial class ItemsPresenter : global::System.Windows.FrameworkElement
    {
        public ItemsPresenter() { }
    }
    public partial class Label : global::System.Windows.Controls.ContentControl
    {
        public Label() { }
    }
    public partial class ListBox : global::System.Windows.Controls.Primitives.Selector
    {
        public ListBox() { }
        public void SelectAll() { }
    }
    public partial class ListBoxItem : global::System.Windows.Controls.ContentControl
    {
        public ListBoxItem() { }
        public static readonly global::System.Windows.DependencyProperty IsSelectedProperty = global::System.Windows.DependencyProperty.Register("IsSelected", typeof(bool), typeof(ListBoxItem), new global::System.Windows.PropertyMetadata(default(bool)));
        public bool IsSelected { get { return (bool)GetValue(IsSelectedProperty); } set { SetValue(IsSelectedProperty, value); } }
    }
    public partial class ListView : global::System.Windows.Controls.ListBox
    {
        public ListView() { }
    }
    public partial class ListViewItem : global::System.Windows.Controls.ListBoxItem
    {
        public ListViewItem() { }
    }
    public enum Orientation
    {
        Horizontal = 0,
        Vertical = 1,
    }
    public partial class Page : global::System.Windows.FrameworkElement
    {
        public Page() { }
    }
    public abstract partial class Panel : global::System.Windows.FrameworkElement
    {
        protected Panel() { }
        public global::System.Windows.Controls.UIElementCollection Children { get; private set; } = new global::System.Windows.Controls.UIElementCollection();
    }
    public partial class RadioButton : global::System.Windows.Controls.Primitives.ToggleButton
    {
        public RadioButton() { }
    }
    public partial class RowDefinition : global::System.Windows.Controls.DefinitionBase
    {
        public RowDefinition() { }
        public static readonly global::System.Windows.DependencyProperty MaxHeightProperty = global::System.Windows.DependencyProperty.Register("MaxHeight", typeof(double), typeof(RowDefinition), new global::System.Windows.PropertyMetadata(default(double)));
        public static readonly global::System.Windows.DependencyProperty MinHeightProperty = global::System.Windows.DependencyProperty.Register("MinHeight", typeof(double), typeof(RowDefinition), new global::System.Windows.PropertyMetadata(default(double)));
        public double ActualHeight { get; private set; }
        public double MaxHeight { get { return (double)GetValue(MaxHeightProperty); } set { SetValue(MaxHeightProperty, value); } }
        public double MinHeight { get { return (double)GetValue(MinHeightProperty); } set { SetValue(MinHeightProperty, value); } }
    }
    public partial class RowDefinitionCollection : global::System.Collections.ObjectModel.Collection<global::System.Windows.Controls.RowDefinition>
    {
        public RowDefinitionCollection() { }
    }
    public partial class ScrollViewer : global::System.Windows.Controls.ContentControl
    {
        public ScrollViewer() { }
        public static readonly global::System.Windows.DependencyProperty VerticalOffsetProperty = global::System.Windows.DependencyProperty.Register("VerticalOffset", typeof(double), typeof(ScrollViewer), new global::System.Windows.PropertyMetadata(default(double)));
        /// <summary>
        /// This scrolls nothing, so VerticalOffset keeps its value.
        /// </summary>
        public void ScrollToVerticalOffset(double offset) { }
        public double VerticalOffset { get { return (double)GetValue(VerticalOffsetProperty); } internal set { SetValue(VerticalOffsetProperty, value); } }
    }
    public partial class SelectionChangedEventArgs : global::System.Windows.RoutedEventArgs
    {
        public SelectionChangedEventArgs() { }
    }
    public delegate void SelectionChangedEventHandler(object sender, global::System.Windows.Controls.SelectionChangedEventArgs e);
    public partial class StackPanel : global::System.Windows.Controls.Panel
    {
        public StackPanel() { }
        public static readonly global::System.Windows.DependencyProperty OrientationProperty = global::System.Windows.DependencyProperty.Register("Orientation", typeof(global::System.Windows.Controls.Orientation), typeof(StackPanel), new global::System.Windows.PropertyMetadata(default(global::System.Windows.Controls.Orientation)));
        public global::System.Windows.Controls.Orientation Orientation { get { return (global::System.Windows.Controls.Orientation)GetValue(OrientationProperty); } set { SetValue(OrientationProperty, value); } }
    }
    public partial class TabControl : global::System.Windows.Controls.Primitives.Selector
    {
        public TabControl() { }
    }
    public partial class TabItem : global::System.Windows.Controls.HeaderedContentControl
    {
        public TabItem() { }
    }
    public partial class TextBlock : global::System.Windows.FrameworkElement
    {
        public TextBlock() { }
        public static readonly global::System.Windows.DependencyProperty TextProperty = global::System.Windows.DependencyProperty.Register("Text", typeof(string), typeof(TextBlock), new global::System.Windows.PropertyMetadata(default(string)));
        public string Text { get { return (string)GetValue(TextProperty); } set { SetValue(TextProperty, value); } }
    }
    public partial class TextBox : global::System.Windows.Controls.Primitives.TextBoxBase
    {
        public TextBox() { }
        public static readonly global::System.Windows.DependencyProperty TextProperty = global::System.Windows.DependencyProperty.Register("Text", typeof(string), typeof(TextBox), new global::System.Windows.PropertyMetadata(default(string)));
        public int CaretIndex { get; set; }
        /// <summary>
        /// SelectedText and CaretIndex are plain values not tied to Text. Setting SelectedText
        /// leaves Text unchanged, where WPF replaces the selection, and setting Text raises no
        /// TextChanged.
        /// </summary>
        public string SelectedText { get; set; }
        public string Text { get { return (string)GetValue(TextProperty); } set { SetValue(TextProperty, value); } }
    }
    public partial class TextChangedEventArgs : global::System.Windows.RoutedEventArgs
    {
        public TextChangedEventArgs() { }
    }
    public delegate void TextChangedEventHandler(object sender, global::System.Windows.Controls.TextChangedEventArgs e);
    public partial class TreeView : global::System.Windows.Controls.ItemsControl
    {
        public TreeView() { }
        public static readonly global::System.Windows.DependencyProperty SelectedItemProperty = global::System.Windows.DependencyProperty.Register("SelectedItem", typeof(object), typeof(TreeView), new global::System.Windows.PropertyMetadata(default(object)));
        /// <summary>
        /// SelectedItem can be set here, where WPF's TreeView.SelectedItem is read-only and follows
        /// the selected TreeViewItem.
        /// </summary>
        public object SelectedItem { get { return (object)GetValue(SelectedItemProperty); } set { SetValue(SelectedItemProperty, value); } }
    }
    public partial class TreeViewItem : global::System.Windows.Controls.HeaderedItemsControl
    {
        public TreeViewItem() { }
        public static readonly global::System.Windows.DependencyProperty IsExpandedProperty = global::System.Windows.DependencyProperty.Register("IsExpanded", typeof(bool), typeof(TreeViewItem), new global::System.Windows.PropertyMetadata(default(bool)));
        public bool IsExpanded { get { return (bool)GetValue(IsExpandedProperty); } set { SetValue(IsExpandedProperty, value); } }
    }
    public partial class UIElementCollection : global::System.Collections.IEnumerable
    {
        public UIElementCollection() { }
        private readonly global::System.Collections.Generic.List<global::System.Windows.UIElement> _Items = new global::System.Collections.Generic.List<global::System.Windows.UIElement>();
        public virtual int Add(global::System.Windows.UIElement element) { _Items.Add(element); return _Items.Count - 1; }
        public virtual void Clear() { _Items.Clear(); }
        public virtual global::System.Collections.IEnumerator GetEnumerator() { return _Items.GetEnumerator(); }
    }
    public partial class UserControl : global::System.Windows.Controls.ContentControl
    {
        public UserControl() { }
    }
    public partial class ValidationResult
    {
        public ValidationResult() { }
        public ValidationResult(bool isValid, object errorContent) { IsValid = isValid; /* errorContent */ }
        public bool IsValid { get; private set; }
    }
    public abstract partial class ValidationRule
    {
        protected ValidationRule() { }
        public virtual global::System.Windows.Controls.ValidationResult Validate(object value, global::System.Globalization.CultureInfo cultureInfo) { return default; }
    }
    public abstract partial class VirtualizingPanel : global::System.Windows.Controls.Panel
    {
        protected VirtualizingPanel() { }
        protected virtual void BringIndexIntoView(int index) { }
    }
    public partial class VirtualizingStackPanel : global::System.Windows.Controls.VirtualizingPanel
    {
        public VirtualizingStackPanel() { }
    }
    public partial class WrapPanel : global::System.Windows.Controls.Panel
    {
        public WrapPanel() { }
    }
}

namespace System.Windows.Controls.Primitives
{
    public abstract partial class ButtonBase : global::System.Windows.Controls.ContentControl
    {
        protected ButtonBase() { }
        public event global::System.Windows.RoutedEventHandler Click;
        public static readonly global::System.Windows.DependencyProperty CommandProperty = global::System.Windows.DependencyProperty.Register("Command", typeof(global::System.Windows.Input.ICommand), typeof(ButtonBase), new global::System.Windows.PropertyMetadata(default(global::System.Windows.Input.ICommand)));
        /// <summary>
        /// OnClick does nothing and Click is never raised here, where WPF's OnClick raises Click
        /// and runs Command.
        /// </summary>
        protected virtual void OnClick() { }
    }
    public partial class DragCompletedEventArgs : global::System.Windows.RoutedEventArgs
    {
        public DragCompletedEventArgs() { }
    }
    public delegate void DragCompletedEventHandler(object sender, global::System.Windows.Controls.Primitives.DragCompletedEventArgs e);
    public partial class DragStartedEventArgs : global::System.Windows.RoutedEventArgs
    {
        public DragStartedEventArgs() { }
    }
    public delegate void DragStartedEventHandler(object sender, global::System.Windows.Controls.Primitives.DragStartedEventArgs e);
    public abstract partial class MenuBase : global::System.Windows.Controls.ItemsControl
    {
        protected MenuBase() { }
    }
    public abstract partial class MultiSelector : global::System.Windows.Controls.Primitives.Selector
    {
        protected MultiSelector() { }
    }
    public enum PlacementMode
    {
        Relative = 1,
        Bottom = 2,
        Center = 3,
        Right = 4,
        Mouse = 7,
        MousePoint = 8,
        Left = 9,
        Top = 10,
        Custom = 11,
    }
    public abstract partial class RangeBase : global::System.Windows.Controls.Control
    {
        protected RangeBase() { }
    }
    public partial class ScrollBar : global::System.Windows.Controls.Primitives.RangeBase
    {
        public ScrollBar() { }
    }
    public abstract partial class Selector : global::System.Windows.Controls.ItemsControl
    {
        protected Selector() { }
        public event global::System.Windows.Controls.SelectionChangedEventHandler SelectionChanged;
        /// <summary>
        /// SelectedIndex defaults to 0 here, where WPF's default is -1 for no selection.
        /// SelectedIndex and SelectedItem are tied neither to each other nor to the items, and
        /// SelectionChanged is never raised.
        /// </summary>
        public static readonly global::System.Windows.DependencyProperty SelectedIndexProperty = global::System.Windows.DependencyProperty.Register("SelectedIndex", typeof(int), typeof(Selector), new global::System.Windows.PropertyMetadata(default(int)));
        public static readonly global::System.Windows.DependencyProperty SelectedItemProperty = global::System.Windows.DependencyProperty.Register("SelectedItem", typeof(object), typeof(Selector), new global::System.Windows.PropertyMetadata(default(object)));
        protected virtual void OnSelectionChanged(global::System.Windows.Controls.SelectionChangedEventArgs e) { }
        public int SelectedIndex { get { return (int)GetValue(SelectedIndexProperty); } set { SetValue(SelectedIndexProperty, value); } }
        public object SelectedItem { get { return (object)GetValue(SelectedItemProperty); } set { SetValue(SelectedItemProperty, value); } }
    }
    public abstract partial class TextBoxBase : global::System.Windows.Controls.Control
    {
        protected TextBoxBase() { }
        public event global::System.Windows.RoutedEventHandler SelectionChanged;
        public event global::System.Windows.Controls.TextChangedEventHandler TextChanged;
        public void SelectAll() { }
    }
    public partial class Thumb : global::System.Windows.Controls.Control
    {
        public Thumb() { }
        public static readonly global::System.Windows.RoutedEvent DragCompletedEvent = new global::System.Windows.RoutedEvent("DragCompleted");
        public static readonly global::System.Windows.RoutedEvent DragStartedEvent = new global::System.Windows.RoutedEvent("DragStarted");
    }
    public partial class ToggleButton : global::System.Windows.Controls.Primitives.ButtonBase
    {
        public ToggleButton() { }
        /// <summary>
        /// IsChecked defaults to null here, where WPF's default is false.
        /// </summary>
        public static readonly global::System.Windows.DependencyProperty IsCheckedProperty = global::System.Windows.DependencyProperty.Register("IsChecked", typeof(global::System.Nullable<bool>), typeof(ToggleButton), new global::System.Windows.PropertyMetadata(default(global::System.Nullable<bool>)));
        public global::System.Nullable<bool> IsChecked { get { return (global::System.Nullable<bool>)GetValue(IsCheckedProperty); } set { SetValue(IsCheckedProperty, value); } }
    }
}

namespace System.Windows.Data
{
    public partial class Binding : global::System.Windows.Data.BindingBase
    {
        public override object ProvideValue(global::System.IServiceProvider serviceProvider) { return this; }
        public Binding() { }
        /// <summary>
        /// The path is dropped, so Path stays null.
        /// </summary>
        public Binding(string path) { /* path */ }
        /// <summary>
        /// DoNothing is null here, where WPF makes it a distinct object, so a converter that
        /// returns it is read as returning null.
        /// </summary>
        public static readonly object DoNothing;
        public object AsyncState { get; set; }
        public bool BindsDirectlyToSource { get; set; }
        public global::System.Windows.Data.IValueConverter Converter { get; set; }
        public global::System.Globalization.CultureInfo ConverterCulture { get; set; }
        public object ConverterParameter { get; set; }
        public string ElementName { get; set; }
        public bool IsAsync { get; set; }
        public global::System.Windows.Data.BindingMode Mode { get; set; }
        public bool NotifyOnSourceUpdated { get; set; }
        public bool NotifyOnTargetUpdated { get; set; }
        public bool NotifyOnValidationError { get; set; }
        public global::System.Windows.PropertyPath Path { get; set; }
        public global::System.Windows.Data.RelativeSource RelativeSource { get; set; }
        public object Source { get; set; }
        public global::System.Windows.Data.UpdateSourceExceptionFilterCallback UpdateSourceExceptionFilter { get; set; }
        public global::System.Windows.Data.UpdateSourceTrigger UpdateSourceTrigger { get; set; }
        public bool ValidatesOnDataErrors { get; set; }
        public bool ValidatesOnExceptions { get; set; }
        public bool ValidatesOnNotifyDataErrors { get; set; }
        public global::System.Collections.ObjectModel.Collection<global::System.Windows.Controls.ValidationRule> ValidationRules { get; private set; } = new global::System.Collections.ObjectModel.Collection<global::System.Windows.Controls.ValidationRule>();
    }
    public abstract partial class BindingBase : global::System.Windows.Markup.MarkupExtension
    {
        protected BindingBase() { }
        public string BindingGroupName { get; set; }
        public int Delay { get; set; }
        public object FallbackValue { get; set; }
        public string StringFormat { get; set; }
        public object TargetNullValue { get; set; }
    }
    public partial class BindingExpression : global::System.Windows.Data.BindingExpressionBase
    {
        public BindingExpression() { }
        public global::System.Windows.Data.Binding ParentBinding { get; private set; }
    }
    public abstract partial class BindingExpressionBase : global::System.Windows.Expression
    {
        protected BindingExpressionBase() { }
        public virtual void UpdateSource() { }
    }
    public enum BindingMode
    {
        TwoWay = 0,
        OneWay = 1,
        Default = 4,
    }
    public static partial class BindingOperations
    {
        /// <summary>
        /// No binding is kept: ClearBinding and SetBinding do nothing, and GetBindingExpression
        /// gives null.
        /// </summary>
        public static void ClearBinding(global::System.Windows.DependencyObject target, global::System.Windows.DependencyProperty dp) { }
        public static global::System.Windows.Data.BindingExpression GetBindingExpression(global::System.Windows.DependencyObject target, global::System.Windows.DependencyProperty dp) { return default; }
        public static global::System.Windows.Data.BindingExpressionBase SetBinding(global::System.Windows.DependencyObject target, global::System.Windows.DependencyProperty dp, global::System.Windows.Data.BindingBase binding) { return default; }
        /// <summary>
        /// DisconnectedSource is null here, where WPF makes it a distinct object that stands for a
        /// container no longer connected to an item.
        /// </summary>
        public static object DisconnectedSource { get; private set; }
    }
    public partial class CollectionContainer : global::System.Windows.DependencyObject
    {
        public CollectionContainer() { }
        public static readonly global::System.Windows.DependencyProperty CollectionProperty = global::System.Windows.DependencyProperty.Register("Collection", typeof(global::System.Collections.IEnumerable), typeof(CollectionContainer), new global::System.Windows.PropertyMetadata(default(global::System.Collections.IEnumerable)));
        public global::System.Collections.IEnumerable Collection { get { return (global::System.Collections.IEnumerable)GetValue(CollectionProperty); } set { SetValue(CollectionProperty, value); } }
    }
    public partial class CollectionView : global::System.Windows.Threading.DispatcherObject, global::System.ComponentModel.ICollectionView, global::System.Collections.IEnumerable
    {
        public CollectionView() { }
        public CollectionView(global::System.Collections.IEnumerable collection) { SourceCollection = collection; }
        public global::System.Collections.IEnumerable SourceCollection { get; }
        /// <summary>
        /// Refresh does nothing and SortDescriptions are never applied, so the view always lists
        /// the source in its own order, where WPF sorts it.
        /// </summary>
        public virtual void Refresh() { }
        public virtual int Count { get { int n = 0; if (SourceCollection != null) foreach (var x in SourceCollection) n++; return n; } }
        public global::System.Collections.IEnumerator GetEnumerator() { return (SourceCollection ?? new object[0]).GetEnumerator(); }
        public virtual global::System.ComponentModel.SortDescriptionCollection SortDescriptions { get; private set; } = new global::System.ComponentModel.SortDescriptionCollection();
    }
    public partial class CollectionViewSource : global::System.Windows.DependencyObject
    {
        public CollectionViewSource() { }
        private static readonly global::System.Runtime.CompilerServices.ConditionalWeakTable<object, global::System.Windows.Data.CollectionView> _Views = new global::System.Runtime.CompilerServices.ConditionalWeakTable<object, global::System.Windows.Data.CollectionView>();
        /// <summary>One view a collection, kept as long as the collection lives.</summary>
        public static global::System.ComponentModel.ICollectionView GetDefaultView(object source)
        {
            if (!(source is global::System.Collections.IEnumerable e)) return null;
            return _Views.GetValue(source, s => s is global::System.Collections.IList l ? new global::System.Windows.Data.ListCollectionView(l) : new global::System.Windows.Data.CollectionView(e));
        }
    }
    public partial class CompositeCollection
    {
        public CompositeCollection() { }
        private readonly global::System.Collections.ArrayList _Items = new global::System.Collections.ArrayList();
        public int Add(object newItem) { return _Items.Add(newItem); }
    }
    public partial class DataTransferEventArgs : global::System.Windows.RoutedEventArgs
    {
        public DataTransferEventArgs() { }
        public global::System.Windows.DependencyProperty Property { get; private set; }
    }
    public partial interface IMultiValueConverter
    {
        object Convert(object[] values, global::System.Type targetType, object parameter, global::System.Globalization.CultureInfo culture);
        object[] ConvertBack(object value, global::System.Type[] targetTypes, object parameter, global::System.Globalization.CultureInfo culture);
    }
    public partial interface IValueConverter
    {
        object Convert(object value, global::System.Type targetType, object parameter, global::System.Globalization.CultureInfo culture);
        object ConvertBack(object value, global::System.Type targetType, object parameter, global::System.Globalization.CultureInfo culture);
    }
    public partial class ListCollectionView : global::System.Windows.Data.CollectionView
    {
        public ListCollectionView() { }
        public ListCollectionView(global::System.Collections.IList list) : base(list) { }
        /// <summary>
        /// CustomSort and the live sorting settings are kept but never applied to the order.
        /// </summary>
        public global::System.Collections.IComparer CustomSort { get; set; }
        public global::System.Nullable<bool> IsLiveSorting { get; set; }
        public global::System.Collections.ObjectModel.ObservableCollection<string> LiveSortingProperties { get; private set; } = new global::System.Collections.ObjectModel.ObservableCollection<string>();
    }
    public partial class RelativeSource : global::System.Windows.Markup.MarkupExtension
    {
        public override object ProvideValue(global::System.IServiceProvider serviceProvider) { return this; }
        public RelativeSource() { }
        /// <summary>
        /// The mode is dropped here, and so are the ancestor type and level in the next
        /// constructor.
        /// </summary>
        public RelativeSource(global::System.Windows.Data.RelativeSourceMode mode) { /* mode */ }
        public RelativeSource(global::System.Windows.Data.RelativeSourceMode mode, global::System.Type ancestorType, int ancestorLevel) { /* mode */ /* ancestorType */ /* ancestorLevel */ }
    }
    public enum RelativeSourceMode
    {
        Self = 2,
        FindAncestor = 3,
    }
    public delegate object UpdateSourceExceptionFilterCallback(object bindExpression, global::System.Exception exception);
    public enum UpdateSourceTrigger
    {
        Default = 0,
        PropertyChanged = 1,
        LostFocus = 2,
    }
    public partial class ValueConversionAttribute : global::System.Attribute
    {
        public ValueConversionAttribute() { }
        public ValueConversionAttribute(global::System.Type sourceType, global::System.Type targetType) { /* sourceType */ /* targetType */ }
    }
}

namespace System.Windows.Interop
{
    public partial class WindowInteropHelper
    {
        public WindowInteropHelper() { }
        public WindowInteropHelper(global::System.Windows.Window window) { /* window */ }
        /// <summary>
        /// No window handle is made, so EnsureHandle and Handle give IntPtr.Zero, where WPF creates
        /// the window's handle.
        /// </summary>
        public global::System.IntPtr EnsureHandle() { return default; }
        public global::System.IntPtr Handle { get; private set; }
        public global::System.IntPtr Owner { get; set; }
    }
}

namespace System.Windows.Markup
{
    public partial interface IStyleConnector
    {
        void Connect(int connectionId, object target);
    }
}

