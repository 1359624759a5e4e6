/*
 * Code-behind for a WPF user control with Label and Unit text properties, which default to
 * "Unnamed Label" and an empty string.
 */
using System.Windows;
using System.Windows.Controls;

namespace NetBase.Views.Controls
{
    public partial class LabeledItemView : UserControl
    {
        public LabeledItemView()
        {
            InitializeComponent();
        }



        public static readonly DependencyProperty LabelProperty =
           DependencyProperty.Register("Label", typeof(string), typeof(LabeledItemView), new FrameworkPropertyMetadata("Unnamed Label"));
        public string Label
        {
            get { return (string)GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }



        public static readonly DependencyProperty UnitProperty =
         DependencyProperty.Register("Unit", typeof(string), typeof(LabeledItemView), new FrameworkPropertyMetadata(""));
        public string Unit
        {
            get { return (string)GetValue(UnitProperty); }
            set { SetValue(UnitProperty, value); }
        }


        /// <summary>
        /// Worked out from Unit on each read and not a dependency property, so it raises no change
        /// notification. It is true for any Unit other than the empty string, including null.
        /// </summary>
        public bool IsUnitVisible
        {
            get { return Unit != ""; }
        }

    }
}
