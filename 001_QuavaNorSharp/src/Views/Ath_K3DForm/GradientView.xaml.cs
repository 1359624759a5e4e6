/*
 * Code-behind for a user control exposing a label, an angle in Radians, a command with parameter
 * and an angle unit as bindable dependency properties. Its button handler flips the unit between
 * Degrees and Gradient.
 */
using QuavaNorSharp.CPL.Views.Converters;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace QuavaNorSharp.Views.Ath_K3DForm
{
    public partial class GradientView : UserControl
    {
        /// <summary>
        /// Each registered name must match its CLR wrapper below, since XAML and bindings resolve
        /// the property by that name.
        /// </summary>
        public static readonly DependencyProperty LabelProperty = DependencyProperty.Register(
            "Label", typeof(string), typeof(GradientView), new FrameworkPropertyMetadata("Unnamed Label"));

        /// <summary>
        /// Defaults to a zero-radian value when nothing is bound.
        /// </summary>
        public static readonly DependencyProperty TextSourceProperty = DependencyProperty.Register(
             "TextSource", typeof(Cpl_Net.Radians), typeof(GradientView), new FrameworkPropertyMetadata(new Cpl_Net.Radians(0.0)));

        /// <summary>
        /// Null metadata gives Command and CommandParameter a default of null.
        /// </summary>
        public static readonly DependencyProperty CommandProperty = DependencyProperty.Register(
            "Command", typeof(ICommand), typeof(GradientView), null);

        public static readonly DependencyProperty CommandParameterProperty = DependencyProperty.Register(
            "CommandParameter", typeof(object), typeof(GradientView), null);

        public static readonly DependencyProperty AngleUnitProperty = DependencyProperty.Register(
            "AngleUnit", typeof(AngleUnit), typeof(GradientView), new FrameworkPropertyMetadata(AngleUnit.Degrees));


        public GradientView()
        {
            InitializeComponent();
        }



        /// <summary>
        /// WPF sets dependency properties from XAML and bindings without calling these wrappers, so
        /// logic added to a setter would not run for them.
        /// </summary>
        public string Label
        {
            get { return (string)GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }

        public Cpl_Net.Radians TextSource
        {
            get { return (Cpl_Net.Radians)GetValue(TextSourceProperty); }
            set { SetValue(TextSourceProperty, value); }
        }

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        public AngleUnit AngleUnit
        {
            get { return (AngleUnit)GetValue(AngleUnitProperty); }
            set { SetValue(AngleUnitProperty, value); }
        }

        /// <summary>
        /// Any unit other than Degrees switches back to Degrees, so the button toggles between
        /// exactly two states.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (AngleUnit == AngleUnit.Degrees)
                AngleUnit = AngleUnit.Gradient;
            else
                AngleUnit = AngleUnit.Degrees;
        }
    }
}
