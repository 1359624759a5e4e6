/*
 * A modal WPF message box reached through static ShowMessage overloads, all of which forward to
 * Show. Show fills in the text, title and icon and picks an owner. That owner is the given parent
 * handle, or the foreground window when no handle is given, used as a WPF Window if it belongs to
 * this process and as a Win32 owner otherwise. Show then displays the button grid for the chosen
 * type and the status image, blocks in ShowDialog, and returns Result. Button_Click sets Result
 * from the clicked button's name and closes the box. For types without a Cancel button, the
 * system-menu Close item is grayed and Alt+F4 is swallowed.
 */
using Cpl_Net;
using NetBase.VMs;
using NetBase.Extensions;
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace NetBase.Views.Controls
{
    public partial class GeneralMessageBox : Window
    {
        /// <summary>
        /// SC_CLOSE is the Win32 system-menu command for Close, and MF_GRAYED is the flag that
        /// disables and grays a menu item; MessageBox_Loaded passes both to EnableMenuItem.
        /// </summary>
        private const uint SC_CLOSE = 0xF060;
        private const int MF_GRAYED = 0x00000001;

        /// <summary>
        /// GetForegroundWindow gives Show a fallback owner when the caller passes no parent handle.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr GetForegroundWindow(); //added to find current windows' handle using DllImport    
        /// <summary>
        /// With bRevert set to false, GetSystemMenu returns the window's existing system menu so
        /// that it can be changed in place.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hWnd, Boolean bRevert);

        [DllImport("user32.dll")]
        private static extern Boolean EnableMenuItem(IntPtr hMenu, UInt32 uIDEnableItem, UInt32 uEnable);

        /// <summary>
        /// Stays Cancel unless a button click sets it, so a box closed any other way, for example
        /// by the title-bar close button where it is allowed, reports Cancel.
        /// </summary>
        private MessageBoxResult Result { get; set; } = MessageBoxResult.Cancel;

        private GeneralMessageBox()
        {
            InitializeComponent();
        }

        public enum MessageBoxType { YesNo, YesNoCancel, OkCancel, Ok, Custom }
        /// <summary>
        /// None is the result when a clicked button matches none of the known button names.
        /// </summary>
        public enum MessageBoxResult { Ok, Cancel, Yes, No, CustomButton1, CustomButton2, CustomButton3, None }
        public enum MessageBoxImage { None, Warning, Question, Information, Error, Alert }

        /// <summary>
        /// Read by SetVisibilityOfButtons and IsCloseButtonActive, so it must be set before either
        /// runs; Show sets it in its object initializer.
        /// </summary>
        private MessageBoxType MsgBoxType { get; set; }


        /// <summary>
        /// These overloads only fill in defaults, such as an empty title, the Ok type and no image,
        /// and forward to Show; the default zero parent pointer means the foreground window is used
        /// as owner.
        /// </summary>
        public static MessageBoxResult ShowMessage(string message, System.Drawing.Icon windowIcon = null, IntPtr parent = new IntPtr())
            => Show(string.Empty, message, MessageBoxType.Ok, MessageBoxImage.None, windowIcon, parent);

        public static MessageBoxResult ShowMessage(string title, string message, System.Drawing.Icon windowIcon = null, IntPtr parent = new IntPtr())
            => Show(title, message, MessageBoxType.Ok, MessageBoxImage.None, windowIcon, parent);

        public static MessageBoxResult ShowMessage(string message, MessageBoxType type, System.Drawing.Icon windowIcon = null, IntPtr parent = new IntPtr())
            => Show(string.Empty, message, type, MessageBoxImage.None, windowIcon, parent);

        public static MessageBoxResult ShowMessage(string title, string message, MessageBoxType type, System.Drawing.Icon windowIcon = null, IntPtr parent = new IntPtr())
            => Show(title, message, type, MessageBoxImage.None, windowIcon, parent);

        public static MessageBoxResult ShowMessage(string title, string message, MessageBoxType type, MessageBoxImage image, System.Drawing.Icon windowIcon = null, IntPtr parent = new IntPtr())
            => Show(title, message, type, image, windowIcon, parent);

        /// <summary>
        /// Forces the Custom type and casts each Message to a string to serve as the caption of one
        /// of the three custom buttons.
        /// </summary>
        public static MessageBoxResult ShowMessage(string title, string message, Message buttonText1, Message buttonText2, Message buttonText3, MessageBoxImage image = MessageBoxImage.None, System.Drawing.Icon windowIcon = null, IntPtr parent = new IntPtr())
            => Show(title, message, MessageBoxType.Custom, image, windowIcon, parent, (string)buttonText1, (string)buttonText2, (string)buttonText3);


        /// <summary>
        /// Shows a message box
        /// </summary>
        /// <param name="caption">messageBox title text</param>
        /// <param name="text">Content of message box</param>
        /// <param name="button">Type of message box (MessageBoxType)</param>
        /// <param name="image">Image of message box (MessageBoxImage)</param>
        /// <param name="windowIcon">Custom icon for messageBox windows</param>
        /// <param name="parent">Parent window IntPtr</param>
        /// <param name="buttonText1">buttonled 1</param>
        /// <param name="buttonText2">buttonled 2</param>
        /// <param name="buttonText3">buttonled 3</param>
        /// <returns>Returns MessageBoxResults of used button</returns>
        private static MessageBoxResult Show(string caption, string text, MessageBoxType button, MessageBoxImage image, System.Drawing.Icon windowIcon = null, IntPtr parent = new IntPtr(), string buttonText1 = null, string buttonText2 = null, string buttonText3 = null)
        {

            // The initializer sets properties on named elements that already exist in the window
            // (TextMessage.Text, MessageTitle.Title); with no windowIcon, the application icon
            // from ApplicationSettingsVM is used instead.
            GeneralMessageBox mb = new GeneralMessageBox
            {
                TextMessage = { Text = text },
                MessageTitle = { Title = caption },
                MsgBoxType = button,
                Icon = windowIcon == null ? ApplicationSettingsVM.Icon.ToImageSource() : windowIcon.ToImageSource()
            };
            // Read before the new box is shown, so it refers to the window that was active when
            // Show was called.
            var foreground = GetForegroundWindow();
            Window mainWindow;

            // HwndSource.FromHwnd finds the handle only if it belongs to a WPF window in this
            // process, and that Window then becomes Owner. Otherwise the owner is set at the Win32
            // level through WindowInteropHelper, which needs EnsureHandle to create the box's
            // handle first.
            if (parent != IntPtr.Zero)
            {
                var hwnd = HwndSource.FromHwnd(parent);
                if (hwnd == null)
                {
                    var wih = new WindowInteropHelper(mb);
                    wih.EnsureHandle();
                    wih.Owner = parent;
                    mainWindow = null;
                }
                else
                {
                    // If RootVisual is not a Window, mainWindow ends up null and no WPF owner is
                    // set.
                    mainWindow = HwndSource.FromHwnd(parent).RootVisual as Window;
                }
            }
            else
            {
                // Same test as above, applied to the window that was in the foreground when Show
                // began.
                if (HwndSource.FromHwnd(foreground) == null)
                {
                    var wih = new WindowInteropHelper(mb);
                    wih.EnsureHandle();
                    wih.Owner = foreground;
                    mainWindow = null;
                }
                else
                {
                    mainWindow = HwndSource.FromHwnd(foreground).RootVisual as Window;
                }
            }
            
            if (mainWindow != null)
            {
                mb.Owner = mainWindow;
            }
            // Both handlers are static and get the box through sender, since they are attached to
            // each new instance.
            mb.Loaded += MessageBox_Loaded;
            mb.PreviewKeyDown += MessageBox_PreviewKeyDown;

            // Only the Custom type gets caller-supplied captions; the other types use the fixed
            // buttons defined in the XAML.
            if (button == MessageBoxType.Custom)
            {
                mb.CustomButton1.Content = buttonText1;
                mb.CustomButton2.Content = buttonText2;
                mb.CustomButton3.Content = buttonText3;
            }

            mb.SetVisibilityOfButtons();
            mb.SetImageOfMessageBox(image);
            // Blocks until the box closes, either through Button_Click or by another route, and
            // only then is Result read.
            mb.ShowDialog();

            return mb.Result;
        }

        /// <summary>
        /// Only for types whose close is disabled (Ok, YesNo and Custom), marks the key event
        /// handled when an Alt key and F4 are both down, which stops Alt+F4 from dismissing the
        /// box.
        /// </summary>
        private static void MessageBox_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if ((sender as GeneralMessageBox).IsCloseButtonActive() == false)
            {
                if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftAlt) || System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.RightAlt))
                {
                    if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.F4))
                    {
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// When the type does not allow closing, grays the Close item of the system menu, which
        /// also disables the title-bar close button. The return value of EnableMenuItem is not
        /// used.
        /// </summary>
        private static void MessageBox_Loaded(object sender, RoutedEventArgs e)
        {
            GeneralMessageBox msgBx = sender as GeneralMessageBox;
            var hWnd = new WindowInteropHelper(msgBx).Handle;
            var menu = GetSystemMenu(hWnd, false);

            if (menu != IntPtr.Zero)
            {
                if (msgBx.IsCloseButtonActive() == false)
                {
                    var ignore = EnableMenuItem(menu, SC_CLOSE, MF_GRAYED);
                }
            }
        }

        /// <summary>
        /// Closing is allowed only for YesNoCancel and OkCancel; both have a Cancel button, which
        /// matches the Cancel that Result holds if the box is closed without a click.
        /// </summary>
        private bool IsCloseButtonActive()
        {
            if (MsgBoxType == MessageBoxType.YesNoCancel || MsgBoxType == MessageBoxType.OkCancel)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Collapses all five grids first, then shows and focuses the one for MsgBoxType, so
        /// exactly one grid is visible for every defined type.
        /// </summary>
        private void SetVisibilityOfButtons()
        {
            OkButtonGrid.Visibility = Visibility.Collapsed;
            OkCancelButtonGrid.Visibility = Visibility.Collapsed;
            YesNoButtonGrid.Visibility = Visibility.Collapsed;
            YesNoCancelButtonGrid.Visibility = Visibility.Collapsed;
            CustomButtonGrid.Visibility = Visibility.Collapsed;

            switch (MsgBoxType)
            {
                default:
                    break;
                case MessageBoxType.OkCancel:
                    OkCancelButtonGrid.Visibility = Visibility.Visible;
                    OkCancelButtonGrid.Focus();
                    break;
                case MessageBoxType.Ok:
                    OkButtonGrid.Visibility = Visibility.Visible;
                    OkButtonGrid.Focus();
                    break;
                case MessageBoxType.YesNo:
                    YesNoButtonGrid.Visibility = Visibility.Visible;
                    YesNoButtonGrid.Focus();
                    break;
                case MessageBoxType.YesNoCancel:
                    YesNoCancelButtonGrid.Visibility = Visibility.Visible;
                    YesNoCancelButtonGrid.Focus();
                    break;
                case MessageBoxType.Custom:
                    CustomButtonGrid.Visibility = Visibility.Visible;
                    CustomButtonGrid.Focus();
                    break;
            }
        }

        /// <summary>
        /// Each image other than None goes to SetImage; None collapses img and leaves its Source
        /// unchanged.
        /// </summary>
        private void SetImageOfMessageBox(MessageBoxImage image)
        {
            switch (image)
            {
                case MessageBoxImage.Warning:
                    SetImage(MessageBoxImage.Warning);
                    break;
                case MessageBoxImage.Question:
                    SetImage(MessageBoxImage.Question);
                    break;
                case MessageBoxImage.Information:
                    SetImage(MessageBoxImage.Information);
                    break;
                case MessageBoxImage.Error:
                    SetImage(MessageBoxImage.Error);
                    break;
                case MessageBoxImage.Alert:
                    SetImage(MessageBoxImage.Alert);
                    break;
                default:
                    img.Visibility = Visibility.Collapsed;
                    break;
            }
        }

        /// <summary>
        /// Identifies the clicked button by Name, comparing it with the Names of buttons found in
        /// resources under OkButtonKey, YesButtonKey, NoButtonKey and CancelButtonKey, then with
        /// the three custom buttons; the first match wins. For example, clicking Yes sets Result to
        /// Yes, Close ends ShowDialog, and Show returns Yes.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as System.Windows.Controls.Button;

            if (button.Name == (TryFindResource("OkButtonKey") as System.Windows.Controls.Button).Name)
            {
                Result = MessageBoxResult.Ok;
            }
            else if (button.Name == (TryFindResource("YesButtonKey") as System.Windows.Controls.Button).Name)
            {
                Result = MessageBoxResult.Yes;
            }
            else if (button.Name == (TryFindResource("NoButtonKey") as System.Windows.Controls.Button).Name)
            {
                Result = MessageBoxResult.No;
            }
            else if (button.Name == (TryFindResource("CancelButtonKey") as System.Windows.Controls.Button).Name)
            {
                Result = MessageBoxResult.Cancel;
            }
            else if (button.Name == CustomButton1.Name)
            {
                Result = MessageBoxResult.CustomButton1;
            }
            else if (button.Name == CustomButton2.Name)
            {
                Result = MessageBoxResult.CustomButton2;
            }
            else if (button.Name == CustomButton3.Name)
            {
                Result = MessageBoxResult.CustomButton3;
            }
            else
            {
                Result = MessageBoxResult.None;
            }

            Close();
        }

        /// <summary>
        /// Maps each image type to a status icon in Properties.Resources and converts it with
        /// ToImageSource for the img element.
        /// </summary>
        private void SetImage(MessageBoxImage imageType)
        {
            System.Drawing.Icon icon = null;

            switch (imageType)
            {
                case MessageBoxImage.Warning:
                    icon = Properties.Resources.StatusWarning;
                    break;
                case MessageBoxImage.Question:
                    icon = Properties.Resources.StatusHelp;
                    break;
                case MessageBoxImage.Information:
                    icon = Properties.Resources.StatusInformation;
                    break;
                case MessageBoxImage.Error:
                    icon = Properties.Resources.StatusCriticalError;
                    break;
                case MessageBoxImage.Alert:
                    icon = Properties.Resources.StatusAlert;
                    break;
                default:
                    img.Visibility = Visibility.Collapsed;
                    break;
            }

            img.Source = icon.ToImageSource();
        }
    }
}
