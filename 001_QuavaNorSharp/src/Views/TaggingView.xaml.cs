/*
 * Labels a tagging panel from message keys and binds it to a new TaggingVM, keeping two radio
 * buttons in line with the view-model's tagging type. The buttons are set from that type at
 * construction, and a checked button writes its type back.
 */
using System.Windows.Controls;
using Bravatec_Net = Cpl_Net;

namespace QuavaNorSharp.Views
{

    /// <summary>
    /// Interaction logic for TaggingView.xaml
    /// </summary>
    public partial class TaggingView : UserControl
    {
        public TaggingView()
        {
            InitializeComponent();

            _vm = new VMs.TaggingVM();
            this.DataContext = _vm;

            projectLbl.Content = Bravatec_Net.Main.msgGet("ATH_BUILD_023", "Projekt");
            objectsGb.Header = Bravatec_Net.Main.msgGet("ATH_BUILD_046", "Objekte");
            barRadio.Content = Bravatec_Net.Main.msgGet("ATH_BUILD_043", "Stäbe");
            panelRadio.Content = Bravatec_Net.Main.msgGet("ATH_BUILD_044", "Füllungen");
            itemsLbl.Content = Bravatec_Net.Main.msgGet("ATH_BUILD_056", "Artikel");
            taggingGb.Header = Bravatec_Net.Main.msgGet("ATH_BUILD_057", "Tagging");
            startLbl.Content = Bravatec_Net.Main.msgGet("ATH_BUILD_058", "Start");

            // The radio buttons show the tagging type and set it (TypeRadio_Checked).
            barRadio.IsChecked = _vm.taggingType == VMs.TaggingVM.TaggingTypeEnum.Bar;
            // Panel is checked exactly when Bar is not, so exactly one button starts checked.
            panelRadio.IsChecked = !barRadio.IsChecked;
        }

        private void TypeRadio_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            // Any sender other than panelRadio counts as Bar, and the type is assigned only when
            // it actually changes.
            var type = sender == panelRadio ? VMs.TaggingVM.TaggingTypeEnum.Panel : VMs.TaggingVM.TaggingTypeEnum.Bar;
            if (_vm.taggingType != type)
                _vm.taggingType = type;
        }
    }
}
