/*
 * Code-behind for a two-column DataGrid editor bound to DimKoteBasicVM, with edit state passed
 * through Main.cfgGet/cfgSet entries under "*DIM_EDIT*". Once the control has a real size, the
 * sizing handlers split the grid width evenly between the two columns. A finished cell edit
 * commits the row and raises the EDIT flag. The grid's LayoutUpdated handler consumes the ADD, REM
 * or EDIT flag by rebinding, and reselects an edited row on a later pass.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Interactivity;
using QuavaNorSharp.VMs;
using QuavaNorSharp.Basics;
using Cpl_Net;

namespace QuavaNorSharp.Views
{
    public partial class DimKoteBasicView : UserControl
    {

        private DimKoteBasicVM _vm;

        /// <summary>
        /// Set on the first layout pass where the control has a nonzero height or width; until then
        /// UserControl_SizeChanged does nothing.
        /// </summary>
        bool _loaded;
        private bool _isEditMode;

        public DimKoteBasicView()
        {
            InitializeComponent();
            this.LayoutUpdated += (o, e) =>
                                  {
                                      if(!_loaded)
                                      {
                                          if(this.ActualHeight>0 || this.ActualWidth>0)
                                          {
                                              _loaded = true;
                                          }
                                      }
                                  };

            _vm = new DimKoteBasicVM();
            this.DataContext = _vm;

            // TableUpdateAction is static and assigned only while null, so it stays tied to the
            // first view constructed; later instances leave it unchanged.
            if (DimKoteBasicVM.TableUpdateAction == null)
            {
                DimKoteBasicVM.TableUpdateAction = () =>
                                                  {
                                                      tableUpdate();
                                                  };
            }

            col1.Header =Main.msgGet("ATH_CS_BUILD_007","Höhe");
            col2.Header = Main.msgGet("ATH_FRONT_056","Suffix"); 
        }

        public void tableUpdate()
        {
            _vm.cmdTableUpdate(dg);
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            col1.ClearValue(WidthProperty);
            // Each column gets half of the grid width less 2: an ActualWidth of 402 gives two
            // columns of 200.
            col1.Width = new DataGridLength((dg.ActualWidth - 2) / 2);
            col2.ClearValue(WidthProperty);
            col2.Width = new DataGridLength((dg.ActualWidth - 2) / 2);
            dg.Focus();
        }

        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if(_loaded)
            {
                dg.ClearValue(WidthProperty);
                dg.Width = e.NewSize.Width;
                col1.ClearValue(WidthProperty);
                col1.Width = new DataGridLength((dg.Width - 2) / 2);
                col2.ClearValue(WidthProperty);
                col2.Width = new DataGridLength((dg.Width - 2) / 2);
                _vm._dg = dg;
                dg.Focus();
            }
        }

        private void dg_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Setting Height below can raise SizeChanged again; when that event reports the height
            // just set, this return stops a second shrink. A new height of 300 sets 275, and a
            // follow-up event reporting 275 returns here.
            if (e.NewSize.Height == dg.Height)
            {
                return;
            }
            dg.ClearValue(HeightProperty);
            dg.Height = e.NewSize.Height-25;
        }

        

        private void dg_LayoutUpdated(object sender, EventArgs e)
        {
            double[] vals=new double[0];
            Main.cfgGet(new object[] {"*DIM_EDIT*", "VAL"}, ref vals);
            double act_val = 0;
            Main.cfgGet(new object[] {"*DIM_EDIT*", "ACT_VAL"}, ref act_val);

            double old_act_val = 0;
            // The bool returned for OLD_ACT_VAL gates the reselection below, while ADD, REM and
            // EDIT count as raised whenever cfgGet returns non-null for them.
            bool isEditMod = Main.cfgGet(new object[] {"*DIM_EDIT*", "OLD_ACT_VAL"}, ref old_act_val);


            bool addVal = Main.cfgGet(new object[] {"*DIM_EDIT*", "ADD"}) != null;
            bool remVal = Main.cfgGet(new object[] {"*DIM_EDIT*", "REM"}) != null;
            bool editVal = Main.cfgGet(new object[] {"*DIM_EDIT*", "EDIT"}) != null;
            if (addVal || remVal || editVal)
            {
                // Only the first raised flag, in ADD, REM, EDIT order, is cleared in this pass;
                // any other flag stays set for a later pass.
                if (addVal)
                {
                    Main.cfgSet(new object[] {"*DIM_EDIT*", "ADD"}, null);
                }
                else if (remVal)
                {
                    Main.cfgSet(new object[] {"*DIM_EDIT*", "REM"}, null);
                }
                else if (editVal)
                {
                    Main.cfgSet(new object[] {"*DIM_EDIT*", "EDIT"}, null);
                }
                // Setting the DataContext to null and back refreshes every binding so the grid
                // shows the changed rows; the selected index is then reapplied.
                this.DataContext = null;


                this.DataContext = _vm;
                var selIndex = dg.SelectedIndex;
                dg.SelectedIndex = selIndex;
                dg.Focus();
            }

            // _isEditMode is set at the end of an earlier pass, so reselection happens one
            // LayoutUpdated after MODUS was read as EDIT.
            if (_isEditMode)
            {
                

                if (isEditMod)
                {
                    // With VAL {10, 20, 30} and an old value of 20, row 1 is selected; an old
                    // value not in VAL leaves the selection unchanged.
                    if(old_act_val!=act_val)
                    {
                        Main.cfgSet(new object[] {"*DIM_EDIT*", "OLD_ACT_VAL"}, null);
                        int index = 0;
                        if (vals.Contains(old_act_val))
                        {
                            index = Array.IndexOf(vals, old_act_val);
                            dg.SelectedIndex = index;
                        }
                    }
                    
                }

                dg.Focus();
                _isEditMode = false;
            }


            string modus = "";
            Main.cfgGet(new object[] {"*DIM_EDIT*", "MODUS"}, ref modus);
            if (modus == "EDIT")
            {
                _isEditMode = true;
                
                Main.cfgSet(new object[] {"*DIM_EDIT*", "MODUS"}, null);
            }
        }

        private void dg_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            
        }

        bool manualCommit;
        private void dg_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            DataGrid dataGrid = sender as DataGrid;

            // Committing the row raises CellEditEnding again, and manualCommit turns that nested
            // call into a no-op; the EDIT flag and UpdateLayout let dg_LayoutUpdated rebind the
            // grid.
            if (manualCommit == false)
            {
                manualCommit = true;
                dataGrid.CommitEdit(DataGridEditingUnit.Row, true);
                Main.cfgSet(new object[] {"*DIM_EDIT*", "EDIT"}, 1);
                dataGrid.UpdateLayout();
                manualCommit = false;
            }
        }

        private void UserControl_LayoutUpdated(object sender, EventArgs e)
        {
            
        }
    }
}
