/*
 * Code-behind for a layout-export dialog bound to LayoutExportVM, with captions taken from
 * Main.msgGet. On the first layout pass with a real size, it pads the five LabeledItemView
 * captions with spaces and a tab so they line up to the widest one. Load and resize handlers fit
 * the lbLayouts list to the control. The list's first layout pass with items preselects either all
 * entries or the layout named by the "ctab" variable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;
using QuavaNorSharp.VMs;
using Cpl_Net;
using QuavaNorSharp.Basics;
using NetBase.Views.Controls;
using System.Windows.Media;

namespace QuavaNorSharp.Views
{
    public partial class LayoutExportView : UserControl
    {
        private LayoutExportVM _vm;
        public LayoutExportView()
        {
            InitializeComponent();

            this.LayoutUpdated += (o, e) =>
                                  {
                                      if (!_loaded)
                                      {
                                          if(this.ActualHeight>0 || this.ActualWidth>0)
                                          {
                                              _loaded = true;


                                              // maxWidth tracks the widest rendered caption,
                                              // measured in each item's own font family and size.
                                              double maxWidth = 0;


                                              var list = new LabeledItemView[]
                                                         {
                                                             test1,
                                                             test2,
                                                             test3,
                                                             test4,
                                                             test5
                                                         };

                                              var widths=new double[list.Length];

                                              for (int i = 0; i < list.Length; i++)
                                              {
                                                  var item = list[i];
                                                  var formattedText = new FormattedText(
                                                      item.Label,
                                                      CultureInfo.CurrentCulture,
                                                      FlowDirection.LeftToRight,
                                                      item.FontFamily.GetTypefaces().First(),
                                                      item.FontSize,
                                                      Brushes.Black);

                                                  maxWidth = Math.Max(maxWidth, formattedText.Width);
                                                  widths[i] = formattedText.Width;
                                              }

                                              // The target is the widest caption plus 5: with
                                              // widths 40 and 60 it is 65, so every caption is
                                              // below it and gets padded at least once.
                                              maxWidth += 5;
                                              for (int i = 0; i < list.Length; i++)
                                              {
                                                  var txt = list[i].Label;
                                                  var width = widths[i];

                                                  // Each pass appends a space and a tab, measures the
                                                  // text in this control's font, then strips the tab,
                                                  // so only spaces build up while the measured width
                                                  // includes one trailing tab.
                                                  while (width<maxWidth)
                                                  {
                                                      txt += " \t";
                                                      var formattedText = new FormattedText(
                                                          txt,
                                                          CultureInfo.CurrentCulture,
                                                          FlowDirection.LeftToRight,
                                                          this.FontFamily.GetTypefaces().First(),
                                                          this.FontSize,
                                                          Brushes.Black);
                                                      width = formattedText.Width;
                                                      txt = txt.Replace("\t", "");
                                                  }
                                                  // One closing tab follows the padding before the
                                                  // caption is written back to the item.
                                                  txt += "\t";
                                                  list[i].Label = txt;
                                              }
                                          }
                                      }
                                  };

            _vm = new LayoutExportVM();
            this.DataContext = _vm;
            layoutsLbl.Content =  Main.msgGet("ATH_AUX_062","Layout");

            btnOK.Content =  Main.msgGet("DLG_001","OK");
            btnCancel.Content =  Main.msgGet("DLG_002","Abbrechen");

        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            col2.ClearValue(WidthProperty);
            // The second column becomes a star width of twice col1's rendered width, e.g. 200*
            // when col1 is 100 wide.
            col2.Width = new GridLength(col1.ActualWidth * 2, GridUnitType.Star);

            lbLayouts.ClearValue(WidthProperty);
            lbLayouts.ClearValue(HeightProperty);

            lbLayouts.Width = this.ActualWidth;
            // The list starts 10 units shorter than row2's rendered height.
            lbLayouts.Height = row2.ActualHeight - 10;
            lbLayouts.Focus();
        }

        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (_loaded)
            {
                lbLayouts.ClearValue(HeightProperty);
                lbLayouts.ClearValue(WidthProperty);

                // After loading, the list height is the control height less 170, floored at 0: 500
                // gives 330, and 150 gives 0 instead of a negative height, which WPF rejects.
                lbLayouts.Height = Math.Max(0.0, e.NewSize.Height - 170);
                lbLayouts.Width = e.NewSize.Width;
                lbLayouts.Focus();
            }
        }


        bool _loaded;
        bool init = true;
        private void lbLayouts_LayoutUpdated(object sender, EventArgs e)
        {
            // Runs once, on the first layout pass after the list has items, so later layout passes
            // never reset the user's selection.
            if (init && lbLayouts.Items.Count > 0)
            {
                string currentLayout = (string) Main.acadGetVar("ctab");
                if (currentLayout == "Model")
                {
                    // When ctab is "Model", every list entry is selected.
                    lbLayouts.SelectAll();
                }
                else
                {
                    string[] layouts=new string[0];
                    Main.acad_layouts(ref layouts);
                    // The current layout's position among the layout names without "Model" becomes
                    // the list index, so it matches only if the list holds the same names in the
                    // same order.
                    layouts = layouts.Remove("Model");
                    var index = layouts.IndexOf(currentLayout);
                    lbLayouts.SelectedIndex = index;
                }

                init = false;
            }
        }

        private void Grid_LayoutUpdated(object sender, EventArgs e)
        {
        }
    }
}
