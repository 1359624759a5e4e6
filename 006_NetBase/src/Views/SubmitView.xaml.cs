/*
 * Code-behind for a user control that exposes two Visibility dependency properties, one for a
 * cancel button and one for a help button, so a host can set them from XAML, styles or bindings.
 */
using System.Windows;
using System.Windows.Controls;

namespace NetBase.Views
{
    /// <summary>
    /// Interaction logic for SubmitView.xaml
    /// </summary>
    public partial class SubmitView : UserControl
    {
        public SubmitView()
        {
            InitializeComponent();
        }
        /// <summary>
        /// CLR wrapper over CancelButtonVisibilityProperty; the value lives in the dependency
        /// property system, not in a field.
        /// </summary>
        public Visibility CancelButtonVisibility
        {
            get { return (Visibility)GetValue(CancelButtonVisibilityProperty); }
            set { SetValue(CancelButtonVisibilityProperty, value); }
        }
        /// <summary>
        /// Bound from the XAML to the help button's Visibility, so the host can hide it.
        /// </summary>
        public Visibility HelpButtonVisibility
        {
            get { return (Visibility)GetValue(HelpButtonVisibilityProperty); }
            set { SetValue(HelpButtonVisibilityProperty, value); }
        }
        /// <summary>
        /// Both properties default to Visible, so the buttons show unless the host sets Hidden or
        /// Collapsed.
        /// </summary>
        public static readonly DependencyProperty CancelButtonVisibilityProperty = DependencyProperty.Register(
            "CancelButtonVisibility", typeof(Visibility), typeof(SubmitView),
            new PropertyMetadata(Visibility.Visible));
        public static readonly DependencyProperty HelpButtonVisibilityProperty = DependencyProperty.Register(
            "HelpButtonVisibility", typeof(Visibility), typeof(SubmitView),
            new PropertyMetadata(Visibility.Visible));
    }
}
