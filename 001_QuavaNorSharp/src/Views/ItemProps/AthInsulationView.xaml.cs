/*
 * A WPF user control whose expanded flag is static, so all instances share one value that starts
 * true and outlives any single instance.
 */
using System.Windows.Controls;

namespace QuavaNorSharp.Views.ItemProps {
  /// <summary>
  ///   Interaction logic for AthInsulationView.xaml
  /// </summary>
  public partial class AthInsulationView : UserControl {
    private static bool _Expanded = true;

    public static bool Expanded {
      get { return _Expanded; }
      set { _Expanded = value; }
    }

    public AthInsulationView() {
      // Builds the control from its XAML markup.
      InitializeComponent();
    }
  }
}
