using QuavaNorSharp.CPL.Views.Converters;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

using NetBase.Views;
using NetBase.VMs;

/*
    This class extends the standard WPF TextBox.
    Because the standard TextBox updates it's binding source with every single change of the text, validation
    during editing is not practical.
    This lead to the creation of this class. Your view model will only be updated if you hit enter or leave
    the control with the focus.
*/
namespace QuavaNorSharp.CPL.Views
{
    /// <summary>
    /// Provides a TextBox with more control of the timing of the binding update.
    /// </summary>

    public class ExtendedTextBox : TextBox
    {
        /// <summary>
        /// This is the text at the moment focus arrived; Escape restores it.
        /// </summary>
        private string _TextBeforeFocus = "";
        public ExtendedTextBox()
            : base()
        {
            // The weak event manager keeps DocumentSettingsVM.Instance from holding this control
            // alive. The empty property name subscribes to every property change.
            PropertyChangedEventManager.AddHandler(DocumentSettingsVM.Instance, this.DocumentSettingsVM_PropertyChanged, string.Empty);

            // Converters are attached on Loaded, because ContentType and the Text binding come
            // from XAML and are only in place by then.
            this.Loaded += new RoutedEventHandler(this.AttachNecessaryConverter);
            this.GotKeyboardFocus += OnGotKeyboardFocus;
            this.LostKeyboardFocus += OnLostKeyboardFocus;
            this.TextChanged += OnTextChanged;
        }

        ~ExtendedTextBox()
        {
            PropertyChangedEventManager.RemoveHandler(DocumentSettingsVM.Instance, this.DocumentSettingsVM_PropertyChanged, string.Empty);
        }

        #region DependencyProperties

        /// <summary>
        ///     Type of the content. This is not validated so be careful.
        /// </summary>
        public static readonly DependencyProperty ContentTypeProperty =
            DependencyProperty.Register("ContentType", typeof(TextBoxContentType), typeof(ExtendedTextBox),
                    new FrameworkPropertyMetadata(TextBoxContentType.NotSpecified));

        /// <summary>
        ///     Clears the text if the control gets focused.
        /// </summary>
        public static readonly DependencyProperty ClearOnFocusProperty =
            DependencyProperty.Register("ClearOnFocus", typeof(bool), typeof(ExtendedTextBox),
                    new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Binding property to determine if the TextBox is the active Source of the set value.
        /// This is required for some rotation settings.
        /// </summary>
        public static readonly DependencyProperty IsActiveProperty =
            DependencyProperty.Register("IsActive", typeof(bool), typeof(ExtendedTextBox),
                    new FrameworkPropertyMetadata(IsActiveChangedCallback, IsActiveValueCallback));
        #endregion

        #region Properties
        public TextBoxContentType ContentType
        {
            get
            {
                return (TextBoxContentType)GetValue(ContentTypeProperty);
            }
            set
            {
                SetValue(ContentTypeProperty, value);
            }
        }

        public bool ClearOnFocus
        {
            get
            {
                return (bool)GetValue(ClearOnFocusProperty);
            }
            set
            {
                SetValue(ClearOnFocusProperty, value);
            }
        }

        public bool IsActive
        {
            get
            {
                return (bool)GetValue(IsActiveProperty);
            }
            set
            {
                SetValue(IsActiveProperty, value);
            }
        }
        
        /// <summary>
        /// After every change of IsActive, the bound value is read back from the source, so the
        /// property ends up matching what the source holds. Without a binding, nothing happens.
        /// </summary>
        private static void IsActiveChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            var expr = BindingOperations.GetBindingExpression(d, IsActiveProperty);
            if (expr == null)
                return;
            expr.UpdateTarget();
        }

        private static object IsActiveValueCallback(DependencyObject d, object baseValue) {
            return baseValue;
        }

        private bool TextEdited { set; get; }
        #endregion

        #region FormatBinding
        // Attach required converters
        private void AttachNecessaryConverter(object sender, RoutedEventArgs e)
        {
            // NotSpecified leaves the binding untouched. An enum value without a case here throws
            // when the control loads.
            switch (ContentType)
            {
                case TextBoxContentType.Length:
                    SetTextConverter(new LengthToStringConverter());
                    break;
                case TextBoxContentType.Weight:
                    SetTextConverter(new WeightToStringConverter());
                    break;
                case TextBoxContentType.Area:
                    SetTextConverter(new AreaToStringConverter());
                    break;
                case TextBoxContentType.ModifiedArea:
                    SetTextConverter(new ModifiedAreaToStringConverter());
                    break;
                case TextBoxContentType.Volume:
                    SetTextConverter(new VolumeToStringConverter());
                    break;
                case TextBoxContentType.ModifiedVolume:
                    SetTextConverter(new ModifiedVolumeToStringConverter());
                    break;
                case TextBoxContentType.NotSpecified:
                    break;
                default:
                    throw new NotImplementedException("A converter for type " + ContentType.ToString() + " is not implemented in ExtendedTextBox yet!");
            }
        }

        /// <summary>
        /// Changes the content of the TextBox to the unit system which is selected in the SettingsVM.
        /// </summary>
        /// <param name="converter">BindingConverter for the updating the TextBox</param>
        private void SetTextConverter(IValueConverter converter)
        {
            // Get the current binding of the TextProperty of the TextBox. 
            // Create a copy of it with CopyTextBinding() and give it the new required converter
            // Reset the binding with the new binding including the new converter.
            Binding newTextCopy = NetBase.Views.WPFHelper.CopyBinding(this, TextProperty);

            // Without a Text binding the text is left unconverted.
            if (newTextCopy != null)
            {
                newTextCopy.Converter = converter;
                this.SetBinding(TextProperty, newTextCopy);
            }
        }

        /// <summary>
        /// Only formatting settings re-read the source so the displayed text follows the new unit
        /// or precision. This overwrites any text being typed and clears TextEdited.
        /// </summary>
        private void DocumentSettingsVM_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            var source = DocumentSettingsVM.Instance;
            switch (e.PropertyName) {
                case nameof(source.Format):
                case nameof(source.IsUnitImperial):
                case nameof(source.Precision):
                case nameof(source.Unit):
                    UpdateTextBindingTarget();
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region "Update text only on enter or focus loss"
        private void OnGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Text is captured before clearing. The clear happens before IsActive becomes true, so
            // it does not count as an edit.
            _TextBeforeFocus = this.Text;
            if (ClearOnFocus == true)
            {
                Text = "";
            }
            else
            {
                TextBox TextBox = (TextBox)sender;
                // SelectAll is queued on the dispatcher so it runs after the current focus
                // handling has finished.
                TextBox.Dispatcher.BeginInvoke((System.Action)delegate()
                {
                    TextBox.SelectAll();
                });
            }
            TextEdited = false;
            IsActive = true;
        }

        /// <summary>
        /// The source is written only if the user changed the text. With ClearOnFocus, the text is
        /// then re-read from the source so an untouched box shows its value again instead of
        /// staying empty.
        /// </summary>
        private void OnLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (TextEdited)
            {
                UpdateTextBindingSource();
            }
            if (ClearOnFocus == true)
            {
                UpdateTextBindingTarget();
            }
            TextEdited = false;
            IsActive = false;
        }

        /// <summary>
        /// Sign that the text changed
        /// </summary>
        private void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            // Text changes made while unfocused, such as binding updates, are not treated as
            // edits.
            if (IsActive)
            {
                TextEdited = true;
            }
        }

        /// <summary>
        /// Update the target of the binding
        /// </summary>
        private void UpdateTextBindingTarget()
        {
            /// Get the binding for the property 'Text' 
            var bindingExpression = BindingOperations.GetBindingExpression(this, TextBox.TextProperty);
            /// If the binding exists update the target
            if (bindingExpression != null)
            {
                bindingExpression.UpdateTarget();
            }
            TextEdited = false;
        }

        /// <summary>
        /// Update the source or the binding
        /// </summary>
        private void UpdateTextBindingSource()
        {
            /// Get the binding for the property 'Text' 
            var bindingExpression = BindingOperations.GetBindingExpression(this, TextBox.TextProperty);
            /// If the binding exists update the source
            if (bindingExpression != null)
            {
                bindingExpression.UpdateSource();
            }
            TextEdited = false;
        }

        /// <summary>
        /// Enter moves focus down to the next ExtendedTextBox, or drops focus if there is none.
        /// Either way OnLostKeyboardFocus commits the edit. e.Handled stops the TextBox from acting
        /// on the key itself.
        /// </summary>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if ((e.Key == Key.Enter) || (e.Key == Key.Return))
            {
                FrameworkElement nextControl = this.PredictFocus(FocusNavigationDirection.Down) as FrameworkElement;
                List<FrameworkElement> previousControls = new List<FrameworkElement>();
                while (nextControl != null)
                {
                    if (nextControl is ExtendedTextBox)
                    {
                        (nextControl).Focus();
                        break;
                    }
                    else
                    {
                        previousControls.Add(nextControl);
                        nextControl = nextControl.PredictFocus(FocusNavigationDirection.Down) as FrameworkElement;
                        // PredictFocus can cycle back to a visited control, so any repeat ends the
                        // search and falls back to unfocusing.
                        if (previousControls.Contains(nextControl))
                        {
                            nextControl = null;
                            break;
                        }
                        /// Otherwise the while loops forever
                    }
                }
                if (nextControl == null)
                {
                    this.UnfocusElement();
                }
                e.Handled = true;
            }
            else if (e.Key == Key.Escape)
            {
                // Assigning Text raises TextChanged, which sets TextEdited while IsActive is true.
                // TextEdited must therefore be reset after the assignment and before unfocusing,
                // or the restored text would be written to the source.
                this.Text = _TextBeforeFocus;
                TextEdited = false;
                this.UnfocusElement();
                e.Handled = true;
            }
            base.OnPreviewKeyDown(e);
        }
        #endregion
    }
}
