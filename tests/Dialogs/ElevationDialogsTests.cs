using System;
using System.Windows.Forms;
using Cpl_Net;
using QuavaNorSharp.Controls;
using QuavaNorSharp.Dialoge;
using Xunit;
using AthJob = QuavaNor.Tests.RalvoNorStart.AthJob;

namespace QuavaNor.Tests.Dialogs
{
    // ath_elevation_dial, ath_dim_pos_dial, ath_dim_bgla_dial and quavanor3d_panel_edit_dial, called
    // through AthCommands' methods (`new Dlg(); dlg.ShowDialog(); return dlg.m_ret;`).
    public class ElevationDialogsTests
    {
        // The configuration in a folder of the test run's own (BarAndSheetDialogsTests sets it).
        static ElevationDialogsTests() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BarAndSheetDialogsTests).TypeHandle); }

        private static readonly Ename Project = new Ename(0x6438000001);
        private static readonly Ename Lot = new Ename(0x6438000002);
        private static readonly Ename Bar = new Ename(0x6438000003);

        private static void Write(Ename e, params object[] pathsAndValues)
        {
            DtaFilePointer fp = DtaFilePointer.open(DtaType.ELEVATION, DtaFilePointer.kReadWrite, e);
            for (int i = 0; i + 1 < pathsAndValues.Length; i += 2)
                fp.set(pathsAndValues[i], pathsAndValues[i + 1]);
            DtaFilePointer.close(ref fp);
        }

        /// <summary>
        /// One project with one FRONT elevation (CPL_BIM/E1) ordering nbr pieces in one lot and
        /// holding the given CAD-positions; the elevation is the tree's active entry.
        /// </summary>
        private static Ename Elevation(int nbr, Ename[] bims)
        {
            Ename el = Main.dictObj(new[] { "CPL_BIM", "E1" }, true);
            Write(Project, "NAME", "P1", new object[] { "", "TYPE" }, "PROJECT");
            DtaFilePointer fp = DtaFilePointer.open(DtaType.ELEVATION, DtaFilePointer.kReadWrite, el);
            fp.set("BUILD", null);
            DtaFilePointer.close(ref fp);
            Write(el, new object[] { "", "TYPE" }, "ELEVATION", new object[] { "", "SUBTYPE" }, "FRONT",
                "TAG", "E1", "PROJECT", Project, "BARS", new[] { Bar }, "BIM", bims,
                new object[] { "BUILD", Lot, "NBR" }, nbr, new object[] { "BUILD", Lot, "CPOS" }, "1");
            Main.cfgSet("*ELEV_TREE*", null);
            Main.cfgSet(new object[] { "*ELEV_TREE*", Project, el }, 1);
            Main.cfgSet(new object[] { "*ELEVATION*", "ACT" }, 1);
            Main.cfgSet(new object[] { "*ELEVATION*", "OBJ" }, el);
            return el;
        }

        // adsElevationDial: m_ret 0 and 1 set MODE back to MAIN.
        private static object ElevationDial(string button, Action<Form> edit)
        {
            using (BarAndSheetDialogsTests.PressWhenOpen<ElevationDlg>(button, edit))
                return AthJob.Call("ath_elevation_dial");
        }

        // The bar evaluation of a FRONT elevation counts its bars and passes the bar check, yet
        // output and list stay off: the Assembling licence is refused.
        [Fact]
        public void Elevation_dial_counts_the_bars_but_the_licence_check_keeps_the_output_off()
        {
            Elevation(2, new Ename[0]);
            Main.cfgSet(new object[] { "*ELEVATION*", "MODE" }, "EVALUATION");
            Main.cfgSet(new object[] { "*ELEVATION*", "EVAL", "MODE" }, "BAR");
            string bars = null, title = null;
            bool output = true, list = true;
            Assert.Equal(0, ElevationDial("btn_Cancel", f =>
            {
                title = f.Text;
                bars = BarAndSheetDialogsTests.Find<Label>(f, "barsLbl1").Text;
                output = BarAndSheetDialogsTests.Find<Button>(f, "barOutputBtn").Enabled;
                list = BarAndSheetDialogsTests.Find<Button>(f, "barListBtn").Enabled;
            }));
            Assert.Equal("Einsatzelement", title);
            Assert.Equal("1 Objekt", bars);
            Assert.False(output);
            Assert.False(list);
            string mode = "";
            Main.cfgGet(new object[] { "*ELEVATION*", "MODE" }, ref mode);
            Assert.Equal("MAIN", mode);
        }

        // The tree stores ACT -1 when no element is picked; the dialog opened again on that index
        // takes no element (Cancel gives 0).
        [Fact]
        public void Elevation_dial_opens_on_the_index_stored_for_no_element()
        {
            Elevation(1, new Ename[0]);
            Main.cfgSet(new object[] { "*ELEVATION*", "MODE" }, "MAIN");
            Main.cfgSet(new object[] { "*ELEVATION*", "ACT" }, -1);
            Assert.Equal(0, ElevationDial("btn_Cancel", f => { }));
        }

        // The first project of the tree, picked, is stored as the tree's entry (index 0).
        [Fact]
        public void Elevation_dial_stores_the_first_project_picked_in_the_tree()
        {
            Elevation(1, new Ename[0]);
            Main.cfgSet(new object[] { "*ELEVATION*", "MODE" }, "MAIN");
            ElevationDial("btn_Cancel", f =>
            {
                TreeView tree = BarAndSheetDialogsTests.Find<TreeView>(f, "lstTv");
                tree.SelectedNode = tree.Nodes[0];
            });
            Ename obj = null;
            int act = -1;
            Main.cfgGet(new object[] { "*ELEVATION*", "OBJ" }, ref obj);
            Main.cfgGet(new object[] { "*ELEVATION*", "ACT" }, ref act);
            Assert.Equal(Project, obj);
            Assert.Equal(0, act);
        }

        // The dialog's tab control (CplTabControl) in folder-symbol mode: the tab is filled and its
        // caption drawn on the fill.
        [Fact]
        public void Elevation_dial_tabs_as_folder_symbol_keep_their_captions()
        {
            Elevation(1, new Ename[0]);
            Main.cfgSet(new object[] { "*ELEVATION*", "MODE" }, "MAIN");
            bool filled = false, caption = false;
            ElevationDial("btn_Cancel", f =>
            {
                var tabs = BarAndSheetDialogsTests.Find<QuavaNorSharp.Controls.CplTabControl>(f, "tabControl1");
                tabs._tabCtrlAsFolderSymbol = true;
                System.Drawing.Rectangle r = tabs.GetTabRect(0);
                using (var bmp = new System.Drawing.Bitmap(r.Right, r.Bottom))
                using (var g = System.Drawing.Graphics.FromImage(bmp))
                {
                    typeof(TabControl).GetMethod("OnDrawItem", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(tabs, new object[] { new DrawItemEventArgs(g, tabs.Font, r, 0, DrawItemState.None) });
                    for (int x = r.Left; x < r.Right; x++)
                        for (int y = r.Top; y < r.Bottom; y++)
                        {
                            System.Drawing.Color c = bmp.GetPixel(x, y);
                            filled |= c.R == 255 && c.G == 192 && c.B == 128;
                            caption |= c.R + c.G + c.B < 300;
                        }
                }
            });
            Assert.True(filled);
            Assert.True(caption);
        }

        // Main tab: a lot ordering fewer pieces than the CAD-positions placed in it is a conflict
        // that "=" mends by raising its NBR; CAD-positions are inserted only while pieces are left,
        // and with them the view is the outside one.
        [Fact]
        public void Elevation_main_tab_raises_a_lot_to_its_CAD_positions_and_inserts_only_pieces_left()
        {
            Ename b1 = new Ename(0x6438000011), b2 = new Ename(0x6438000012);
            Write(b1, "BUILD", Lot);
            Write(b2, "BUILD", Lot);
            Ename el = Elevation(1, new[] { b1, b2 });
            Main.cfgSet(new object[] { "*ELEVATION*", "MODE" }, "MAIN");
            Main.cfgSet(new object[] { "*ELEVATION*", "SOLID" }, 1);
            Main.cfgSet(new object[] { "*ELEVATION*", "VIEW" }, 0);
            bool conflict = false, insertAfterMend = true, insertAsDrawing = false, inside = true;
            string placed = null;
            Assert.Equal(1, ElevationDial("btn_OK", f =>
            {
                conflict = BarAndSheetDialogsTests.Find<Button>(f, "nbrBtn").Enabled;
                placed = BarAndSheetDialogsTests.Find<Label>(f, "bimObjectsLbl").Text;
                inside = BarAndSheetDialogsTests.Find<RadioButton>(f, "view0Radio").Enabled;
                BarAndSheetDialogsTests.Find<Button>(f, "nbrBtn").PerformClick();
                insertAfterMend = BarAndSheetDialogsTests.Find<Button>(f, "btn_OK").Enabled;
                BarAndSheetDialogsTests.Find<RadioButton>(f, "drawRadio").PerformClick();
                insertAsDrawing = BarAndSheetDialogsTests.Find<Button>(f, "btn_OK").Enabled;
            }));
            Assert.True(conflict);
            Assert.Equal("2 Objekt", placed);
            Assert.False(inside);
            Assert.False(insertAfterMend);
            Assert.True(insertAsDrawing);
            int nbr = 0, view = -1;
            DtaFilePointer.open(DtaType.ELEVATION, DtaFilePointer.kRead, el).get(new object[] { "BUILD", Lot, "NBR" }, ref nbr);
            Main.cfgGet(new object[] { "*ELEVATION*", "VIEW" }, ref view);
            Assert.Equal(2, nbr);
            Assert.Equal(1, view);
        }

        // The project tab's add picks a lot through BuildSelectDlg (ath_build_select_menu): its OK
        // gives the lot chosen (*BUILD* OBJ), which joins the elevation with one piece, and the
        // elevation joins the lot's EL list.
        [Fact]
        public void Elevation_project_tab_adds_the_lot_chosen_in_the_build_selection()
        {
            Ename lot2 = new Ename(0x6438000004);
            Write(lot2, new object[] { "", "TYPE" }, "LOT", "NAME", "L2");
            Ename el = Elevation(1, new Ename[0]);
            Main.cfgSet(new object[] { "*ELEVATION*", "MODE" }, "PROJECT");
            // The build tree shows only the lot (its FILTER), the lot chosen in it.
            Main.cfgSet(new object[] { "*BUILD*", "FILTER" }, lot2);
            Main.cfgSet(new object[] { "*BUILD*", "ACT" }, 1);
            Main.cfgSet(new object[] { "*BUILD*", "OBJ" }, lot2);
            bool add = false, ok = false;
            using (BarAndSheetDialogsTests.PressWhenOpen<BuildSelectDlg>("btn_OK", f => ok = BarAndSheetDialogsTests.Find<Button>(f, "btn_OK").Enabled))
                Assert.Equal(0, ElevationDial("btn_Cancel", f =>
                {
                    add = BarAndSheetDialogsTests.Find<Button>(f, "addBtn").Enabled;
                    BarAndSheetDialogsTests.Find<Button>(f, "addBtn").PerformClick();
                }));
            Main.cfgSet("*BUILD*", null);
            Main.cfgSet(new object[] { "*ELEVATION*", "ACT_LOT" }, null);
            Assert.True(add);
            Assert.True(ok);
            int nbr = 0;
            Ename[] els = new Ename[0];
            DtaFilePointer.open(DtaType.ELEVATION, DtaFilePointer.kRead, el).get(new object[] { "BUILD", lot2, "NBR" }, ref nbr);
            DtaFilePointer.open(DtaType.ELEVATION, DtaFilePointer.kRead, lot2).get("EL", ref els);
            Assert.Equal(1, nbr);
            Assert.Equal(new[] { el }, els);
        }

        // adsDimPosDial: a stored symbol the list lacks gives way to the first; the direction
        // chosen is stored in *DIM_POS*.
        [Fact]
        public void DimPos_dial_replaces_an_unknown_symbol_and_stores_the_direction()
        {
            Main.cfgSet("*POS*", null);
            Main.cfgSet("*DIM_POS*", null);
            Main.cfgSet(new object[] { "*POS*", "SYM" }, "NONE");
            object[] keys = new object[0];
            QuavaNorSharp.ath.dim_pos_sym_lst(3, "P").getKeyList(ref keys);
            int shown = -2;
            using (BarAndSheetDialogsTests.PressWhenOpen<DimPosDlg>("btn_OK", f =>
            {
                shown = BarAndSheetDialogsTests.Find<ComboBox>(f, "symLstCb").SelectedIndex;
                BarAndSheetDialogsTests.Find<RadioButton>(f, "verRadio").PerformClick();
            }))
                Assert.Equal(1, AthJob.Call("ath_dim_pos_dial"));
            Assert.Equal(0, shown);
            string sym = "", dir = "";
            Main.cfgGet(new object[] { "*POS*", "SYM" }, ref sym);
            Main.cfgGet(new object[] { "*DIM_POS*", "DIR" }, ref dir);
            Assert.Equal((string)keys[0], sym);
            Assert.Equal("V", dir);
        }

        // adsDimBglaDial: opens on the tab *BGLA* MODE names, the admin tab on the panel symbol
        // being edited (picked) with its article; the tab chosen is stored at once. In project
        // mode the symbol's text is the label its data makes: here the project and lot of its
        // build on the first line, its label on the second.
        [Fact]
        public void DimBgla_dial_opens_on_the_stored_tab_and_stores_the_one_chosen()
        {
            Main.cfgSet("*BGLA*", null);
            Main.cfgSet(new object[] { "*BGLA*", "MODE" }, "ADMIN");
            Ename project = new Ename(0x6437000401), lot = new Ename(0x6437000402);
            using (var fp = DtaFilePointer.open(DtaType.BUILD, DtaFilePointer.kReadWrite, project))
            {
                fp.set(new object[] { "", "TYPE" }, "PROJECT");
                fp.set("NAME", "P9");
            }
            using (var fp = DtaFilePointer.open(DtaType.BUILD, DtaFilePointer.kReadWrite, lot))
            {
                fp.set(new object[] { "", "TYPE" }, "LOT");
                fp.set("NAME", "L9");
                fp.set("TOP", project);
            }
            Main.cfgSet(new object[] { "*BGLA*", "BUILD" }, lot);
            Main.cfgSet(new object[] { "*BGLA*", "GEN", "BUILD" }, lot);
            Main.cfgSet(new object[] { "*BGLA*", "GEN", "LABEL" }, "Glas");
            Main.cfgSet(new object[] { "*BGLA*", "GEN", "TXTGEN" }, 0x40 | 0x20000 | 0x8000);
            Main.cfgSet(new object[] { "*BGLA*", "GEN", "TXTSEQU" }, new[] { 0x40, 0x20000, 0x8000 });
            Main.cfgSet(new object[] { "*BGLA*", "GEN", "TXTLINE" }, new[] { 0, 0, 1 });
            DataItem sym = new DataItem();
            sym.set(new object[] { "", "TYPE" }, "BGLA");
            sym.set(new object[] { "", "ORDER" }, "ART-1");
            QuavaNor.Tests.DialogsFront.EditedObjectDialogsTests.Pick(QuavaNor.Tests.DialogsFront.EditedObjectDialogsTests.Entity(sym));
            string title = null, order = null;
            bool admin = false;
            try
            {
                using (BarAndSheetDialogsTests.PressWhenOpen<DimBglaDlg>("btn_OK", f =>
                {
                    title = f.Text;
                    TabControl tabs = BarAndSheetDialogsTests.Find<TabControl>(f, "tabControl1");
                    admin = tabs.SelectedTab == BarAndSheetDialogsTests.Find<TabPage>(f, "adminTab");
                    order = BarAndSheetDialogsTests.Find<Label>(f, "orderLbl").Text;
                    tabs.SelectedTab = BarAndSheetDialogsTests.Find<TabPage>(f, "textTab");
                }))
                    Assert.Equal(1, AthJob.Call("ath_dim_bgla_dial"));
            }
            finally { Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor.SetImpliedSelection(new Autodesk.AutoCAD.DatabaseServices.ObjectId[0]); }
            Assert.Equal("Füllelemente", title);
            Assert.True(admin);
            Assert.Equal("ART-1", order);
            string mode = "";
            Main.cfgGet(new object[] { "*BGLA*", "MODE" }, ref mode);
            Assert.Equal("TEXT", mode);
            string[] text = null;
            Main.cfgGet(new object[] { "*DIM_BGLA*", "TXT" }, ref text);
            Assert.Equal(new[] { "P9 L9", "Glas" }, text);
            Main.cfgSet("*BGLA*", null);
        }

        // adsDimPosDial and adsDimBglaDial on the admin tab with no symbol being edited: there is
        // no article to show, and OK closes the dialog.
        [Fact]
        public void DimPos_dial_opens_the_admin_tab_with_no_symbol_being_edited()
        {
            Main.cfgSet("*POS*", null);
            Main.cfgSet(new object[] { "*POS*", "MODE" }, "ADMIN");
            string order = null;
            using (BarAndSheetDialogsTests.PressWhenOpen<DimPosDlg>("btn_OK", f => order = BarAndSheetDialogsTests.Find<Label>(f, "lbl_order").Text))
                Assert.Equal(1, AthJob.Call("ath_dim_pos_dial"));
            Assert.Equal("", order);
            Main.cfgSet("*POS*", null);
        }

        [Fact]
        public void DimBgla_dial_opens_the_admin_tab_with_no_symbol_being_edited()
        {
            Main.cfgSet("*BGLA*", null);
            Main.cfgSet(new object[] { "*BGLA*", "MODE" }, "ADMIN");
            string order = null;
            using (BarAndSheetDialogsTests.PressWhenOpen<DimBglaDlg>("btn_OK", f => order = BarAndSheetDialogsTests.Find<Label>(f, "orderLbl").Text))
                Assert.Equal(1, AthJob.Call("ath_dim_bgla_dial"));
            Assert.Equal("", order);
            Main.cfgSet("*BGLA*", null);
        }

        // adsC3dPanelEditDial: without a panel to edit the dialog opens empty; the tab chosen is
        // stored as *PANEL_EDIT* MODE and the function returns m_ret.
        [Fact]
        public void C3dPanelEdit_dial_stores_the_tab_chosen()
        {
            Main.cfgSet("*PANEL_EDIT*", null);
            string title = null;
            using (BarAndSheetDialogsTests.PressWhenOpen<C3dPanelEditDlg>("btn_OK", f =>
            {
                title = f.Text;
                BarAndSheetDialogsTests.Find<TabControl>(f, "tabControl1").SelectedTab = BarAndSheetDialogsTests.Find<TabPage>(f, "partTab");
            }))
                Assert.Equal(1, AthJob.Call("quavanor3d_panel_edit_dial"));
            Assert.Equal("Füllung anwenden", title);
            string mode = "";
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "MODE" }, ref mode);
            Assert.Equal("PART", mode);
        }

        // A panel with one layer whose one boundary object reports its panel position (VT) shows
        // no position conflict: one position cannot contradict itself. A second, other one does.
        [Fact]
        public void C3dPanelEdit_dial_shows_a_position_conflict_only_for_two_boundary_positions()
        {
            Ename panel = new Ename(0x6438000010);
            Write(panel, "D", 24.0, new object[] { "SN", 0 }, new DataItem());
            Main.cfgSet("*PANEL_EDIT*", null);
            Main.cfgSet(new object[] { "*PANEL_EDIT*", "OBJ" }, panel);
            Main.cfgSet(new object[] { "*PANEL_EDIT*", "GD_MAP", Bar, "VT" }, 10.0);
            bool conflict = true;
            using (BarAndSheetDialogsTests.PressWhenOpen<C3dPanelEditDlg>("btn_Cancel", f =>
                conflict = BarAndSheetDialogsTests.Find<CplErrorMsg>(f, "errorMsg1").error_pb.Visible))
                AthJob.Call("quavanor3d_panel_edit_dial");
            Assert.False(conflict);
            Main.cfgSet(new object[] { "*PANEL_EDIT*", "GD_MAP", Lot, "VT" }, 20.0);
            string text = null;
            using (BarAndSheetDialogsTests.PressWhenOpen<C3dPanelEditDlg>("btn_Cancel", f =>
            {
                CplErrorMsg msg = BarAndSheetDialogsTests.Find<CplErrorMsg>(f, "errorMsg1");
                conflict = msg.error_pb.Visible;
                text = msg.Text;
            }))
                AthJob.Call("quavanor3d_panel_edit_dial");
            Assert.True(conflict);
            Assert.Equal("Widerspruch Füllungspositionen der Grenzobjekte", text);
            Main.cfgSet("*PANEL_EDIT*", null);
        }
    }
}
