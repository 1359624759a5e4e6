/*
 * Edits how a panel fill sits in a closed outline, keeping every setting in the shared config tree
 * under "*PANEL_EDIT*": the panel object OBJ, the original entity ORIG, the outline VL and its
 * frame MTX, the active edge ACT_VX, the active layer SNR, the tab MODE, the view VIEW, the offset
 * depth VT with its reference VT_REF, and the per-edge map LIM_SN. Each handler reads what it
 * needs from that tree, writes its change back and calls defaults(). defaults() rereads
 * everything, clamps the edge and layer indices, refreshes the controls of the active tab and
 * redraws the section, outline and orientation images. defaults() itself sets Checked,
 * SelectedIndex and box values, so most handlers return at once while m_defaults_is_running is
 * set; this keeps the refresh from being written back as a user change. LIM_SN is keyed by edge
 * index; each edge holds an inset DX and a boundary object E, and under "SN" each layer key holds
 * overhang DX, SEAL, EASY, SW_T and SW_ANG.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Cpl_Net;
using Ath_Net;
using QuavaNorSharp.Controls;
using QuavaNorSharp.Controls;
using static Cpl_Net.Gdx;
using QuavaNorSharp.Basics;
using QuavaNorSharp.VMs.GdxFolder;

namespace QuavaNorSharp.Dialoge
{
    public partial class C3dPanelEditDlg : CplForm
    {
        #region fields

        /// <summary>
        /// Set to true only while snLstDgv_RowEnter runs defaults(), so that defaults() leaves
        /// CurrentCell and row selection alone while the grid is itself moving to the entered row.
        /// </summary>
        bool rowChanged = false;
        /// <summary>
        /// The Click event carries no coordinates, so the client position of the last left-button
        /// MouseDown on outlineImg is kept here and read by outlineImg_Click; a right click leaves
        /// the previous point in place.
        /// </summary>
        Point _clickedPoint;

        #endregion

        #region constructors/destructor

        public C3dPanelEditDlg()
        {
            InitializeComponent();
            // Marks the form as built once all designer controls exist; the flag is a member of
            // the CplForm base.
            m_isInitialized = true;
        }

        #endregion

        #region public functions

        /// <summary>
        /// Sets the title, help topic, texts and tooltips, then gives every numeric box its unit,
        /// format and precision and builds the three grid columns. defaults() runs last because its
        /// setVal calls format values with these edit settings.
        /// </summary>
        public override void DlgInit()
        {
            // Takes the title from the message key, with the German text as the fallback when the
            // key is missing.
            setFormText("ATH_DCL_ST3D_094", "Füllung anwenden");
            m_helpTopic = "~_ST3D_PANEL_EDIT";
            m_bez = "C3D_PANEL";
            #region dlg res+tt
            setRscMAP();
            setTooltipMAP();
            #endregion
            #region FORMAT -> CONTROLS
            // FORMAT -> CONTROLS -> faTb

            cplEditProp faTbProp = new cplEditProp();
            // One cplEditProp is reused for six boxes, so each box inherits every field the
            // earlier boxes set (format, base units, precision, flag) unless it is overwritten
            // before that box's setEditFlags call.
            faTbProp.format = (lFormat)getFormat();

            #region set cplTextbox attributes
            faTbProp.type = cplTextBox.type.kAngle;
            // The flag value is handed to setEditFlags as given; it changes from box to box along
            // with type and precision.
            faTbProp.flag = 65;
            faTbProp.prec = 1;
            #endregion

            faTb.setEditFlags(faTbProp);

            // FORMAT -> CONTROLS -> vtTb
            Ename btnMap = new Ename();
            // The panel object named in the config supplies the base units for the length boxes;
            // with no object, baseUnits keeps whatever the new cplEditProp holds.
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "OBJ" }, ref btnMap);
            DtaFilePointer obj_fp = null;

            if (!Ename.isNullOrEmpty(btnMap))
            {
                obj_fp = DtaFilePointer.open(DtaType.kParm, DtaFilePointer.kReadWrite, btnMap);
                obj_fp.get(null);

                // If the object has no data, or lobjUnit cannot read a unit from it, the drawing
                // units from acadUnitGet are used instead.
                if (obj_fp.get(null) == null ||
                    !Main.lobjUnit(obj_fp.get(null), ref faTbProp.baseUnits))
                {
                    faTbProp.baseUnits = Main.acadUnitGet();
                }
                DtaFilePointer.close(ref obj_fp);
            }
            // From here the shared settings switch from angle to length: vtTb, dxTb and insetTb
            // all get float type, precision 1 and the base units found above.
            faTbProp.type = cplTextBox.type.kFloat;
            faTbProp.flag = 65;
            faTbProp.prec = 1;
            vtTb.setEditFlags(faTbProp);

            // FORMAT -> CONTROLS -> dxTb
            dxTb.setEditFlags(faTbProp);

            // FORMAT -> CONTROLS -> insetTb
            insetTb.setEditFlags(faTbProp);

            // FORMAT -> CONTROLS -> swTTb
            faTbProp.type = cplTextBox.type.kFloat;
            // swTTb keeps the float type and base units but shows two decimals and uses its own
            // flag.
            faTbProp.prec = 2;
            faTbProp.flag = 71;

            swTTb.setEditFlags(faTbProp);

            // FORMAT -> CONTROLS -> swAngTb
            faTbProp.type = cplTextBox.type.kAngle;
            // swAngTb switches back to an angle and keeps precision 2 from the swTTb settings
            // because prec is not reset.
            faTbProp.flag = 5;

            swAngTb.setEditFlags(faTbProp);

            // FORMAT -> CONTROLS -> snLstDgv
            CplColumnProp snLstProp = new CplColumnProp();
            // Grid columns use millimetres as their fixed base unit, independent of the panel
            // object's units.
            snLstProp.baseUnits = lUnit.kMill;
            snLstProp.format = (lFormat)getFormat();
            snLstProp.type = CplDataGridView.DataType.kFloat;
            snLstProp.prec = 2;
            snLstProp.flag = 79;
            snLstProp.align = CplColumnProp.ColumnAlign.A_MiddleCenter;

            // The grid is cleared before the columns are inserted, so a second DlgInit call does
            // not add duplicate columns.
            snLstDgv.Clear();
            // The first column is the layer number, 70 wide, as a float cell with two decimals.
            snLstDgv.InsertColumn(Main.msgGet("ATH_DCL_ST3D_081", "Schicht"), 70, CplDataGridView.ColumnType.kTextbox, null, snLstProp);

            // The overhang column keeps every other setting of the layer column and differs only
            // in its flag.
            snLstProp.flag = 73;
            snLstDgv.InsertColumn(Main.msgGet("ATH_PANEL_017", "Überstand"), 70, CplDataGridView.ColumnType.kTextbox, null, snLstProp);

            // The material column holds plain strings, left aligned and with flag 0; its width is
            // given as a fill mode with two numbers instead of a fixed width.
            snLstProp.flag = 0;
            snLstProp.type = CplDataGridView.DataType.kString;
            snLstProp.align = CplColumnProp.ColumnAlign.A_MiddleLeft;

            snLstDgv.InsertColumn(Main.msgGet("ATH_DCL_ST3D_036", "Material"), new object[] { DataGridViewAutoSizeColumnMode.Fill, 50, 120 }, CplDataGridView.ColumnType.kTextbox, null, snLstProp);

            #endregion
            // The first refresh fills every control from the current config state.
            defaults();
        }

        #endregion

        #region private functions

        /// <summary>
        /// Pairs each control name with a message key and a fallback text and passes the list with
        /// the form's controls to upd under "RSC".
        /// </summary>
        private void setRscMAP()
        {
            RSC_MAP.Add(new CtrlResourceItem(infoBtn.Name, "ATH_DCL_ST3D_097\\...", "Info..."));
            RSC_MAP.Add(new CtrlResourceItem(exchgBtn.Name, "ATH_DCL_ST3D_549", "Ersetzen"));
            RSC_MAP.Add(new CtrlResourceItem(gb2.Name, "ATH_DCL_ST3D_300", "Grenzkanten"));
            RSC_MAP.Add(new CtrlResourceItem(limBtn.Name, "ATH_DCL_ST3D_113", "Grenzobjekte <"));
            // btn_OK and btn_Cancel are not created by this form's designer code; they come from
            // the CplForm base.
            RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
            RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));
            // C3D_PANEL.PAR - orientation tab
            RSC_MAP.Add(new CtrlResourceItem(orientTab.Name, "ATH_DCL_ST3D_109", "Orientierung"));
            RSC_MAP.Add(new CtrlResourceItem(gb3.Name, "ATH_DCL_ST3D_109", "Orientierung"));
            RSC_MAP.Add(new CtrlResourceItem(faLbl.Name, "ATH_DCL_ST3D_111", "Gefälle"));
            RSC_MAP.Add(new CtrlResourceItem(gb4.Name, "ATH_DCL_ST3D_110", "Wetterseite WKS"));
            RSC_MAP.Add(new CtrlResourceItem(revertBtn.Name, "ATH_DCL_ST3D_112", "Umkehren"));
            RSC_MAP.Add(new CtrlResourceItem(gb5.Name, "ATH_DCL_ST3D_293", "Versatztiefe"));
            RSC_MAP.Add(new CtrlResourceItem(label1.Name, "ATH_DCL_ST3D_294", "Bezug"));
            RSC_MAP.Add(new CtrlResourceItem(weatherRadio.Name, "ATH_DCL_ST3D_295", "Wetter"));
            RSC_MAP.Add(new CtrlResourceItem(roomRadio.Name, "ATH_DCL_ST3D_296", "Raum"));
            // C3D_PANEL.PAR - parts tab
            RSC_MAP.Add(new CtrlResourceItem(partTab.Name, "ATH_DCL_ST3D_099", "Schichten"));
            RSC_MAP.Add(new CtrlResourceItem(gb6.Name, "ATH_DCL_ST3D_099", "Schichten"));
            RSC_MAP.Add(new CtrlResourceItem(lbl1.Name, "ATH_DCL_ST3D_100", "Wetter"));
            RSC_MAP.Add(new CtrlResourceItem(lbl2.Name, "ATH_DCL_ST3D_101", "Raum"));
            RSC_MAP.Add(new CtrlResourceItem(gb7.Name, "ATH_DCL_ST3D_297", "Überstand"));
            RSC_MAP.Add(new CtrlResourceItem(lbl3.Name, "ATH_DCL_BGR_095", "gesamt"));
            RSC_MAP.Add(new CtrlResourceItem(snFixBtn.Name, "ATH_DCL_ST3D_106", "Alle Schichten gleich"));
            // limFixBtn and insetFixBtn share one key, so both buttons carry the same caption.
            RSC_MAP.Add(new CtrlResourceItem(limFixBtn.Name, "ATH_DCL_ST3D_299", "Alle Grenzkanten gleich"));
            RSC_MAP.Add(new CtrlResourceItem(gb8.Name, "ATH_DCL_ST3D_105", "Einstand"));
            RSC_MAP.Add(new CtrlResourceItem(insetFixBtn.Name, "ATH_DCL_ST3D_299", "Alle Grenzkanten gleich"));
            RSC_MAP.Add(new CtrlResourceItem(gb9.Name, "ATH_DCL_DRAW_065", "Randverbund"));
            RSC_MAP.Add(new CtrlResourceItem(gb10.Name, "ATH_BAR_059", "Kantung"));
            RSC_MAP.Add(new CtrlResourceItem(edgeSideChk.Name, "ATH_BAR_060", "Aufsichtsseite"));
            RSC_MAP.Add(new CtrlResourceItem(gb11.Name, "ATH_DCL_BGLA_014", "Kastenpaneel"));
            RSC_MAP.Add(new CtrlResourceItem(lbl4.Name, "ATH_DCL_DRAW_087", "Tiefe der Aufnahme"));
            RSC_MAP.Add(new CtrlResourceItem(lbl5.Name, "ATH_DCL_DRAW_089", "Neigung"));
            RSC_MAP.Add(new CtrlResourceItem(resetBtn.Name, "ATH_DCL_ST3D_492", "Reset"));

            // Runs only after RSC_MAP is fully filled, so all entries above are applied in one
            // pass.
            upd("RSC", Controls);
        }

        /// <summary>
        /// Builds the tooltip list for the ten view radio buttons and passes it to upd under "TT".
        /// </summary>
        private void setTooltipMAP()
        {
            #region TT_MAP
            TT_MAP.Add(new CtrlResourceItem(project0Radio.Name, "ATH_MFC_VIEW_001", "2D Draufsicht"));
            TT_MAP.Add(new CtrlResourceItem(projectURadio.Name, "ATH_MFC_VIEW_002", "2D Untersicht"));
            TT_MAP.Add(new CtrlResourceItem(projectWRadio.Name, "ATH_MFC_VIEW_003", "2D Seitenansicht von links"));
            TT_MAP.Add(new CtrlResourceItem(projectERadio.Name, "ATH_MFC_VIEW_004", "2D Seitenansicht von rechts"));
            TT_MAP.Add(new CtrlResourceItem(projectSRadio.Name, "ATH_MFC_VIEW_005", "2D Vorderansicht"));
            TT_MAP.Add(new CtrlResourceItem(projectNRadio.Name, "ATH_MFC_VIEW_006", "2D Rückansicht"));
            TT_MAP.Add(new CtrlResourceItem(projectSWRadio.Name, "ATH_CS_STAIR_008", "ISO-Ansicht SW"));
            TT_MAP.Add(new CtrlResourceItem(projectSERadio.Name, "ATH_CS_STAIR_009", "ISO-Ansicht SO"));
            TT_MAP.Add(new CtrlResourceItem(projectNERadio.Name, "ATH_CS_STAIR_010", "ISO-Ansicht NO"));
            TT_MAP.Add(new CtrlResourceItem(projectNWRadio.Name, "ATH_CS_STAIR_011", "ISO-Ansicht NW"));
            #endregion
            upd("TT", Controls);
        }

        /// <summary>
        /// Opens the ObjLibPieces dialog modally for the panel object currently stored as OBJ,
        /// using this dialog's help topic.
        /// </summary>
        private void infoBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running == true) return;
            Ename btnMap = new Ename();
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "OBJ" }, ref btnMap);
            ObjLibPieces lib = new ObjLibPieces("PANEL", btnMap, true, m_helpTopic);
            lib.ShowDialog();
        }

        /// <summary>
        /// Swaps the panel type: the user picks a new PANEL object, every edge in LIM_SN is rebuilt
        /// from that object's layers while keeping its boundary object, the new type is copied into
        /// the original entity, and c3dPanelChk checks the result before the refresh.
        /// </summary>
        private void exchgBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running == true) return;
            Matrix3d m = new Matrix3d();
            // Without a stored frame the identity matrix is used, so c3dPanelChk then works in
            // world coordinates.
            if (!Main.cfgGet(new object[] { "*PANEL_EDIT*", "MTX" }, ref m)) m.setToIdentity();

            // slim is the per-edge map before the swap; only its edge keys and boundary objects
            // survive into the new maps.
            DataItem slim = Main.cfgGet(new object[] { "*PANEL_EDIT*", "LIM_SN" });
            DataItem tlim = new DataItem();
            DataItem btnMap = new DataItem();
            Ename btnMap_obj = new Ename();
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "OBJ" }, ref btnMap_obj);
            Ename btnSel_Obj = new Ename();
            // The picker starts on the current object and is parented to this window through its
            // handle.
            btnSel_Obj = LspDlg.ObjSelect("PANEL", btnMap_obj, this.Handle.ToInt64());
            // Picking nothing or the same object leaves the config untouched and skips the
            // refresh.
            if (!Ename.isNullOrEmpty(btnSel_Obj) && !btnSel_Obj.Equals(btnMap_obj))
            {

                // With no LIM_SN the key list stays empty, the loop is skipped and empty maps are
                // written back below.
                object[] keys = new object[0];
                if (slim != null) slim.getKeyList(ref keys);
                // Edge keys are cast to int, so LIM_SN must be keyed by integer edge indices.
                foreach (int key in keys)
                {
                    Ename curObj = new Ename();
                    slim.get(new object[] { key, "E" }, ref curObj);
                    // tlim collects the boundary object per edge plus a 0.0 entry per new layer
                    // key; it is stored as LIM_DX and passed to c3dPanelChk.
                    tlim.set(new object[] { key, "E" }, curObj);
                    // The edge inset is reset to 0.0 for the new panel type while the boundary
                    // object E is kept.
                    btnMap.set(new object[] { key, "DX" }, 0.0);
                    btnMap.set(new object[] { key, "E" }, curObj);

                    // The new object is opened once for each edge and closed again at the end of
                    // that edge's pass.
                    DtaFilePointer fp_new_obj = null;
                    if (!Ename.isNullOrEmpty(btnSel_Obj))
                    {
                        fp_new_obj = DtaFilePointer.open(DtaType.kParm, DtaFilePointer.kReadWrite, btnSel_Obj);
                    }
                    object[] new_keys = new object[0];
                    // Lists the layer keys of the new panel type; these replace the old layers of
                    // each edge completely.
                    if (fp_new_obj != null) fp_new_obj.dir("SN", ref new_keys);

                    foreach (int new_key in new_keys)
                    {
                        tlim.set(new object[] { key, new_key }, 0.0);

                        // A layer without DX in the new object gets an overhang of 0.0.
                        double new_dx = 0.0;
                        fp_new_obj.get(new object[] { "SN", new_key, "DX" }, ref new_dx);
                        btnMap.set(new object[] { key, "SN", new_key, "DX" }, new_dx);
                        DataItem new_seal = fp_new_obj.get(new object[] { "SN", new_key, "SEAL" });
                        btnMap.set(new object[] { key, "SN", new_key, "SEAL" }, new_seal);
                        DataItem new_easy = fp_new_obj.get(new object[] { "SN", new_key, "EASY" });
                        btnMap.set(new object[] { key, "SN", new_key, "EASY" }, new_easy);

                        double new_swt = 0.0;
                        double new_swa = 0.0;

                        // Box-panel depth and angle are copied with defaults of 0.0, so every new
                        // layer ends up with both entries.
                        if (fp_new_obj != null)
                        {
                            fp_new_obj.get(new object[] { "SN", new_key, "SW_T" }, ref new_swt);
                            btnMap.set(new object[] { key, "SN", new_key, "SW_T" }, new_swt);
                            fp_new_obj.get(new object[] { "SN", new_key, "SW_ANG" }, ref new_swa);
                            btnMap.set(new object[] { key, "SN", new_key, "SW_ANG" }, new_swa);
                        }

                    }
                    if (fp_new_obj != null) DtaFilePointer.close(ref fp_new_obj);
                }
                // These writes happen once, after all edges are processed.
                Main.cfgSet(new object[] { "*PANEL_EDIT*", "OBJ" }, btnSel_Obj);
                // NAME is set to the new object as well; defaults() reads NAME only to decide
                // whether to take the caption from the original entity.
                Main.cfgSet(new object[] { "*PANEL_EDIT*", "NAME" }, btnSel_Obj);
                // LIM_DX and LIM_SN are replaced as whole maps, so values from the old panel type
                // are dropped.
                Main.cfgSet(new object[] { "*PANEL_EDIT*", "LIM_DX" }, tlim);
                Main.cfgSet(new object[] { "*PANEL_EDIT*", "LIM_SN" }, btnMap);
                Ename orig = new Ename();
                // Only an existing original entity receives the new panel description.
                Main.cfgGet(new object[] { "*PANEL_EDIT*", "ORIG" }, ref orig);
                if (!Ename.isNullOrEmpty(orig))
                {
                    // panelGen builds the data map of the new panel type; its NAME, LABEL, ORDER
                    // and D components are then written one by one into the original entity.
                    DataItem map = Main.panelGen(btnSel_Obj);

                    string[] comp_keys = { "NAME", "LABEL", "ORDER", "D" };
                    foreach (string comp_key in comp_keys)
                    {
                        DataItem comp = map.get(comp_key);
                        // The entity is opened and closed again for each of the four components.
                        DtaFilePointer orig_fp = DtaFilePointer.open(DtaType.kEntityData, DtaFilePointer.kReadWrite, orig);
                        orig_fp.set(comp_key, comp);
                        DtaFilePointer.close(ref orig_fp);
                    }
                }
                // The check runs whether or not an original entity exists, using the frame, the
                // new object and the LIM_DX map built above.
                Main.c3dPanelChk(orig, btnSel_Obj, m, tlim, false);
                // Refreshes the dialog so that layers, caption and images show the new panel type.
                defaults();
            }
        }

        /// <summary>
        /// Only the left button records a point; outlineImg_Click runs after this and uses it.
        /// </summary>
        private void outlineImg_MouseDown(Object sender, MouseEventArgs e)
        {
            // Store the client where the mouse was clicked
            if (e.Button == MouseButtons.Left)
            {
                _clickedPoint = new System.Drawing.Point(e.X, e.Y);
            }

        }

        /// <summary>
        /// Selects the outline edge nearest to the clicked point and makes it the active edge.
        /// </summary>
        private void outlineImg_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running == true) return;
            // The outline is stored in world coordinates and is mapped back into the panel plane
            // through the inverse of MTX before searching.
            VertexArray vl = new VertexArray();
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "VL" }, ref vl);
            Matrix3d m = new Matrix3d();
            if (!Main.cfgGet(new object[] { "*PANEL_EDIT*", "MTX" }, ref m)) m.setToIdentity();
            vl.transformBy(m.inverse());
            int vx = 0;
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "ACT_VX" }, ref vx);
            // Clamps the stored index into the outline; for an empty outline Min gives -1 and Max
            // lifts it to 0. Example: four edges and a stored 7 give 3.
            vx = System.Math.Max(0, System.Math.Min(vx, vl.len() - 1));

            DataItem datax = Main.cfgGet("*PANEL_OUTL*");
            Point3dArray externVertices = new Point3dArray();
            datax.get("EXT", ref externVertices);
            externVertices.getPt(0);
            externVertices.getPt(1);

            // GetPoint turns the client point into image coordinates; z is then set to 0 so the
            // search happens in the panel plane.
            Point3d p = outlineImg.GetPoint(_clickedPoint);
            p.z = 0.0;
            // gVxSearchNear returns a Vertex, not an index, so the index is found by comparison
            // below.
            Vertex vx_s = Main.gVxSearchNear(vl, p);
            // -1 means no outline vertex matched.
            int vx_s_idx = -1;
            for (int i = 0; i < vl.len(); i++)
            {
                // A vertex matches only when both endpoints and the bulge are exactly equal, so
                // the result must carry the very coordinates of an element of vl.
                if (vx_s.p1.x == vl.getVertex(i).p1.x &&
                    vx_s.p1.y == vl.getVertex(i).p1.y &&
                    vx_s.p1.z == vl.getVertex(i).p1.z &&
                    vx_s.p2.x == vl.getVertex(i).p2.x &&
                    vx_s.p2.y == vl.getVertex(i).p2.y &&
                    vx_s.p2.z == vl.getVertex(i).p2.z &&
                    vx_s.bulg == vl.getVertex(i).bulg)
                {
                    vx_s_idx = i;
                    break;
                }
            }

            // A click on the edge that is already active changes nothing and skips the refresh.
            if (vx_s_idx != -1 && vx_s_idx != vx)
            {
                Main.cfgSet(new object[] { "*PANEL_EDIT*", "ACT_VX" }, vx_s_idx);
                defaults();
            }

        }

        /// <summary>
        /// Steps the active edge back by one and wraps from the first edge to the last.
        /// </summary>
        private void previousBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running == true) return;
            VertexArray vl = new VertexArray();

            Main.cfgGet(new object[] { "*PANEL_EDIT*", "VL" }, ref vl);
            int vx = 0;
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "ACT_VX" }, ref vx);
            int vx_new = vx - 1;
            // Example with four edges: 0 becomes 3. With an empty outline the stored -1 is clamped
            // to 0 by the next defaults() run.
            vx_new = vx_new < 0 ? vl.len() - 1 : vx_new;
            Main.cfgSet(new object[] { "*PANEL_EDIT*", "ACT_VX" }, vx_new);
            defaults();
        }

        /// <summary>
        /// Steps the active edge forward and wraps from the last edge to the first.
        /// </summary>
        private void nextBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running == true) return;
            VertexArray vl = new VertexArray();

            Main.cfgGet(new object[] { "*PANEL_EDIT*", "VL" }, ref vl);
            int vx = 0;
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "ACT_VX" }, ref vx);

            int vx_new = vx + 1;
            // Example with four edges: 3 becomes 4, which is not below 4, so the index wraps to 0;
            // with an empty outline the result is also 0.
            vx_new = vx_new < vl.len() ? vx_new : 0;
            Main.cfgSet(new object[] { "*PANEL_EDIT*", "ACT_VX" }, vx_new);
            defaults();
        }

        /// <summary>
        /// Closes the dialog with return code 2, which is read from m_ret after the dialog ends.
        /// </summary>
        private void limBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running == true) return;
            // m_ret is set before Close so the value is in place when the closing code runs.
            m_ret = 2;
            Close();
        }

        /// <summary>
        /// Stores the chosen tab as MODE; defaults() fills only the controls and images that belong
        /// to that mode.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running == true) return;

            // Any other tab leaves MODE unchanged but still triggers a refresh.
            if (tabControl1.SelectedTab == orientTab)
            {
                Main.cfgSet(new object[] { "*PANEL_EDIT*", "MODE" }, "ORIENT");
            }
            else if (tabControl1.SelectedTab == partTab)
            {
                Main.cfgSet(new object[] { "*PANEL_EDIT*", "MODE" }, "PART");
            }
            defaults();
        }

        /// <summary>
        /// All ten view buttons follow the same pattern: skip while defaults() runs, otherwise
        /// store the button's view code and redraw the orientation image.
        /// </summary>
        private void project0Radio_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running == true) return;

            setOrient("0");
        }

        private void projectURadio_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running == true) return;

            setOrient("U");
        }

        private void projectWRadio_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running == true) return;

            setOrient("W");
        }

        private void projectERadio_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running == true) return;

            setOrient("E");
        }

        private void projectSRadio_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running == true) return;

            setOrient("S");
        }

        private void projectNRadio_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running == true) return;

            setOrient("N");
        }

        private void projectSWRadio_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running == true) return;

            setOrient("SW");
        }

        private void projectSERadio_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running == true) return;

            setOrient("SE");
        }

        private void projectNERadio_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running == true) return;

            setOrient("NE");
        }

        private void projectNWRadio_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running == true) return;

            setOrient("NW");
        }

        /// <summary>
        /// Stores the view code as VIEW and redraws only the orientation image; the other controls
        /// are left as they are.
        /// </summary>
        private void setOrient(string view)
        {

            Main.cfgSet(new object[] { "*PANEL_EDIT*", "VIEW" }, view);

            Ename obj = new Ename();
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "OBJ" }, ref obj);
            // The whole "*PANEL_EDIT*" map is handed over so panelOrientImage can read VL, MTX,
            // VIEW and ACT_VX from it.
            DataItem parm = Main.cfgGet("*PANEL_EDIT*");
            panelOrientImage(obj, parm);
        }

        /// <summary>
        /// Turns the weather side around: with an original entity the entity itself is reverted and
        /// its new frame is read back; without one the stored frame is flipped in memory.
        /// </summary>
        private void revertBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running == true) return;
            Ename orig = new Ename();
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "ORIG" }, ref orig);
            Matrix3d m = new Matrix3d();
            if (!Main.cfgGet(new object[] { "*PANEL_EDIT*", "MTX" }, ref m)) m.setToIdentity();
            // Both branches store the new z axis as HVC, which defaults() uses for the slope shown
            // in faTb.
            if (!Ename.isNullOrEmpty(orig))
            {
                Main.panelRevert(orig);
                // The frame is read back after panelRevert, so MTX and HVC follow the reverted
                // entity.
                Matrix3d fm = Main.gEMtx(orig);
                Main.cfgSet(new object[] { "*PANEL_EDIT*", "MTX" }, fm);
                Vector3d fd = fm.axis(2);
                Main.cfgSet(new object[] { "*PANEL_EDIT*", "HVC" }, fd);
            }
            else
            {
                // Negating x and z while keeping y turns the frame 180 degrees about its y axis
                // and keeps it right-handed, since (-1)(1)(-1) = 1. Example: x (1,0,0) and z
                // (0,0,1) become (-1,0,0) and (0,0,-1), at the same origin.
                Matrix3d fm = new Matrix3d();
                fm.setCoordSystem(m.translation().asPoint(),
                                  m.axis(0).scale(-1.0),
                                  m.axis(1),
                                  m.axis(2).scale(-1.0));
                Main.cfgSet(new object[] { "*PANEL_EDIT*", "MTX" }, fm);
                Vector3d fd = fm.axis(2);
                Main.cfgSet(new object[] { "*PANEL_EDIT*", "HVC" }, fd);
            }
            // The refresh recomputes the slope and the images from the new frame.
            defaults();
        }

        /// <summary>
        /// Stores the entered offset depth. VT is kept so that a room-side display equals VT minus
        /// the panel depth D; entries in room mode are therefore stored with D added.
        /// </summary>
        private void vtTb_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (m_defaults_is_running == true) return;
            double v = 0.0;
            double gd = 0.0;

            Main.cfgGet(new object[] { "*PANEL_EDIT*", "VT" }, ref v);

            Ename obj = new Ename();
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "OBJ" }, ref obj);

            DtaFilePointer obj_fp = null;
            if (!Ename.isNullOrEmpty(obj))
            {
                // D is read from the entity data of the object; without an object gd stays 0.0 and
                // room and weather values match.
                obj_fp = DtaFilePointer.open(DtaType.kEntity, DtaFilePointer.kRead, obj);
                obj_fp.get("D", ref gd);
                DtaFilePointer.close(ref obj_fp);
            }
            double d = 0.0;
            // getVal leaves d unchanged when the box holds no value, so an empty box stores 0.0 on
            // the weather side.
            vtTb.getVal(ref d);

            string r = "";
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "VT_REF" }, ref r);

            // Example: D 24 in room mode with 10 entered stores 34; defaults() then shows 34 - 24
            // = 10 again.
            if (r == "R")
                v = gd + d;
            else
                v = d;
            // The box briefly holds the stored value; the refresh below replaces it with the value
            // relative to the chosen side.
            vtTb.setVal(v);
            Main.cfgSet(new object[] { "*PANEL_EDIT*", "VT" }, v);
            defaults();
        }

        /// <summary>
        /// Switches the depth reference to the weather side. VT is lowered by D so the number in
        /// the box stays the same and only its reference changes.
        /// </summary>
        private void weatherRadio_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running == true) return;
            double v = 0.0;
            double gd = 0.0;

            Main.cfgGet(new object[] { "*PANEL_EDIT*", "VT" }, ref v);

            Ename obj = new Ename();
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "OBJ" }, ref obj);

            DtaFilePointer obj_fp = null;
            if (!Ename.isNullOrEmpty(obj))
            {
                obj_fp = DtaFilePointer.open(DtaType.kEntity, DtaFilePointer.kRead, obj);
                obj_fp.get("D", ref gd);
                DtaFilePointer.close(ref obj_fp);
            }
            string r = "";
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "VT_REF" }, ref r);
            // Testing VT_REF makes the conversion run only on a real change, so a second event for
            // the same side does nothing. Example: VT 34 with D 24 shows 10 on the room side;
            // after switching, VT is 10 and the box still shows 10.
            if (r == "R")
            {
                double nv = v - gd;
                Main.cfgSet(new object[] { "*PANEL_EDIT*", "VT" }, nv);
                Main.cfgSet(new object[] { "*PANEL_EDIT*", "VT_REF" }, "W");
                defaults();
            }

        }

        /// <summary>
        /// Mirror of weatherRadio_CheckedChanged: switches the reference to the room side and
        /// raises VT by D so the displayed number stays the same.
        /// </summary>
        private void roomRadio_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running == true) return;

            double v = 0.0;
            double gd = 0.0;

            Main.cfgGet(new object[] { "*PANEL_EDIT*", "VT" }, ref v);

            Ename obj = new Ename();
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "OBJ" }, ref obj);

            DtaFilePointer obj_fp = null;
            if (!Ename.isNullOrEmpty(obj))
            {
                obj_fp = DtaFilePointer.open(DtaType.kEntity, DtaFilePointer.kRead, obj);
                obj_fp.get("D", ref gd);
                DtaFilePointer.close(ref obj_fp);
            }
            string r = "";
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "VT_REF" }, ref r);
            // Any reference other than "R", including an empty one, counts as the weather side and
            // is converted.
            if (r != "R")
            {
                double nv = v + gd;
                Main.cfgSet(new object[] { "*PANEL_EDIT*", "VT" }, nv);
                Main.cfgSet(new object[] { "*PANEL_EDIT*", "VT_REF" }, "R");
                defaults();
            }
        }

        /// <summary>
        /// Makes the clicked grid row the active layer by mapping the row index to a layer key of
        /// the panel object.
        /// </summary>
        private void snLstDgv_RowEnter(Object sender, DataGridViewCellEventArgs e)
        {
            if (m_defaults_is_running == true) return;

            // Tells defaults() not to set CurrentCell again while the grid is already changing
            // rows.
            rowChanged = true;
            Ename obj = new Ename();
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "OBJ" }, ref obj);
            DtaFilePointer obj_fp = null;
            if (!Ename.isNullOrEmpty(obj))
            {
                obj_fp = DtaFilePointer.open(DtaType.kParm, DtaFilePointer.kReadWrite, obj);
            }

            DataItem sl = new DataItem();
            // The layer data is read but only the key list below is used to pick the layer.
            if (obj_fp != null) obj_fp.get("SN", ref sl);
            object[] keys = new object[0];
            if (obj_fp != null) obj_fp.dir("SN", ref keys);
            // The keys are sorted so that row i matches the i-th layer in the order defaults()
            // also uses for the current row. Example: keys 3, 1, 2 sort to 1, 2, 3 and row 1
            // selects layer 2.
            Array.Sort(keys);

            int snr = 0;
            // The old SNR is kept when the row index lies beyond the layer keys.
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "SNR" }, ref snr);

            int newRowCount = (int)e.RowIndex;
            // A row index of -1 selects the first sorted layer.
            if (keys.Length > newRowCount) snr = newRowCount == -1 ? (int)keys[0] : (int)keys[newRowCount];
            Main.cfgSet(new object[] { "*PANEL_EDIT*", "SNR" }, snr);
            if (obj_fp != null) DtaFilePointer.close(ref obj_fp);
            defaults();
            // Cleared only after the refresh, so the refresh never moves the current cell.
            rowChanged = false;
        }

        /// <summary>
        /// Stores the overhang typed for the active layer on the active edge, under LIM_SN edge,
        /// "SN", layer, "DX".
        /// </summary>
        private void dxTb_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (m_defaults_is_running == true) return;

            int vxr = 0;
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "ACT_VX" }, ref vxr);

            int snr = 0;
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "SNR" }, ref snr);

            DataItem sl = Main.cfgGet(new object[] { "*PANEL_EDIT*", "LIM_SN" });

            // A nullable value separates "no overhang stored" from a stored 0.0.
            double? odx = new double?();
            sl.get(new object[] { vxr, "SN", snr, "DX" }, ref odx);

            double dx = 0.0;
            if (odx.HasValue) dx = odx.Value;

            // dx starts as the stored value, or 0.0, so an empty box keeps it.
            dxTb.getVal(ref dx);

            // Writes when nothing was stored or the value changed. Example: stored 5 and typed 5
            // skips the write; nothing stored and 0 typed writes 0.
            if (!(odx.HasValue && dx == odx.Value))
            {
                Main.cfgSet(new object[] { "*PANEL_EDIT*", "LIM_SN", vxr, "SN", snr, "DX" }, dx);
                defaults();
            }
        }

        /// <summary>
        /// Copies the active layer's overhang on the active edge to every layer of that same edge.
        /// </summary>
        private void snFixBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running == true) return;
            Ename obj = new Ename();
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "OBJ" }, ref obj);
            VertexArray vl = new VertexArray();

            Main.cfgGet(new object[] { "*PANEL_EDIT*", "VL" }, ref vl);
            int vxr = 0;
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "ACT_VX" }, ref vxr);
            // Edge index is clamped the same way as in defaults(), so an out-of-range ACT_VX still
            // addresses an existing edge.
            vxr = System.Math.Max(0, System.Math.Min(vxr, vl.len() - 1));

            int snr = 0;
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "SNR" }, ref snr);

            DtaFilePointer obj_fp = null;
            if (!Ename.isNullOrEmpty(obj))
            {
                obj_fp = DtaFilePointer.open(DtaType.kParm, DtaFilePointer.kReadWrite, obj);
            }

            DataItem sl = new DataItem();
            if (obj_fp != null) obj_fp.get("SN", ref sl);

            object[] keys = new object[0];
            // Layer keys come from the panel object, so layers missing on this edge in LIM_SN are
            // created with the copied value.
            if (obj_fp != null) obj_fp.dir("SN", ref keys);

            Array.Sort(keys);

            // With no stored overhang for the active layer, dx stays 0 and every layer gets 0.
            // Example: layers 1 to 3 with layer 2 at 4 all end at 4.
            double dx = 0;
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "LIM_SN", vxr, "SN", snr, "DX" }, ref dx);
            foreach (int key in keys)
            {
                Main.cfgSet(new object[] { "*PANEL_EDIT*", "LIM_SN", vxr, "SN", key, "DX" }, dx);
            }
            defaults();

        }

        /// <summary>
        /// Copies the active edge's overhang for each layer to the same layer on every edge in
        /// LIM_SN.
        /// </summary>
        private void limFixBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running == true) return;

            Ename obj = new Ename();
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "OBJ" }, ref obj);

            DtaFilePointer obj_fp = null;
            if (!Ename.isNullOrEmpty(obj))
            {
                obj_fp = DtaFilePointer.open(DtaType.kParm, DtaFilePointer.kReadWrite, obj);
            }

            VertexArray vl = new VertexArray();
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "VL" }, ref vl);
            int vxr = 0;
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "ACT_VX" }, ref vxr);
            vxr = System.Math.Max(0, System.Math.Min(vxr, vl.len() - 1));

            DataItem slim = Main.cfgGet(new object[] { "*PANEL_EDIT*", "LIM_SN" });

            object[] vKeys = new object[0];
            // Only edges already present in LIM_SN receive values; with no LIM_SN nothing changes.
            if (slim != null) slim.getKeyList(ref vKeys);
            // The active edge is also in the key list and receives its own values back.
            foreach (int vxc in vKeys)
            {
                object[] keys = new object[0];
                if (obj_fp != null) obj_fp.dir("SN", ref keys);

                Array.Sort(keys);
                foreach (int key in keys)
                {
                    double dx = 0.0;
                    // Only layers with an overhang on the active edge are copied. Example: if the
                    // active edge has layer 1 at 3 and no layer 2, every edge gets layer 1 at 3
                    // and keeps its own layer 2.
                    if (Main.cfgGet(new object[] { "*PANEL_EDIT*", "LIM_SN", vxr, "SN", key, "DX" }, ref dx))
                    {
                        Main.cfgSet(new object[] { "*PANEL_EDIT*", "LIM_SN", vxc, "SN", key, "DX" }, dx);
                    }
                }
            }
            defaults();
        }

        /// <summary>
        /// Stores the edge inset typed for the active edge; unlike the overhang, the inset belongs
        /// to the edge as a whole, not to one layer.
        /// </summary>
        private void insetTb_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (m_defaults_is_running == true) return;
            int vxr = 0;
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "ACT_VX" }, ref vxr);

            DataItem slim = Main.cfgGet(new object[] { "*PANEL_EDIT*", "LIM_SN" });
            double dx = 0.0;
            // A missing inset reads as 0.0, and typing 0 then counts as no change.
            slim.get(new object[] { vxr, "DX" }, ref dx);
            double v = dx;
            insetTb.getVal(ref v);
            // Only a changed value is written and refreshed.
            if (v != dx)
            {
                Main.cfgSet(new object[] { "*PANEL_EDIT*", "LIM_SN", vxr, "DX" }, v);
                defaults();
            }

        }

        /// <summary>
        /// Copies the active edge's inset to every edge listed in LIM_SN.
        /// </summary>
        private void insetFixBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running == true) return;
            VertexArray vl = new VertexArray();
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "VL" }, ref vl);

            int vxr = 0;
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "ACT_VX" }, ref vxr);
            vxr = System.Math.Max(0, System.Math.Min(vxr, vl.len() - 1));

            double vx_dx = 0.0;
            // The source value is read before the loop, so writing to the active edge inside the
            // loop cannot change it.
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "LIM_SN", vxr, "DX" }, ref vx_dx);

            DataItem slim = Main.cfgGet(new object[] { "*PANEL_EDIT*", "LIM_SN" });

            object[] keys = new object[0];
            if (slim != null) slim.getKeyList(ref keys);
            // Edges not yet present in LIM_SN are not created.
            foreach (int key in keys)
            {
                Main.cfgSet(new object[] { "*PANEL_EDIT*", "LIM_SN", key, "DX" }, vx_dx);
            }
            defaults();
        }

        /// <summary>
        /// Adds or removes the seal on the active layer of the active edge; the layer's material
        /// decides which kind of seal is created.
        /// </summary>
        private void isSealChk_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running == true) return;

            Ename obj = new Ename();
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "OBJ" }, ref obj);
            DtaFilePointer obj_fp = null;
            if (!Ename.isNullOrEmpty(obj))
            {
                obj_fp = DtaFilePointer.open(DtaType.kParm, DtaFilePointer.kReadWrite, obj);
            }

            VertexArray vl = new VertexArray();
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "VL" }, ref vl);

            Matrix3d m = new Matrix3d();
            if (!Main.cfgGet(new object[] { "*PANEL_EDIT*", "MTX" }, ref m)) m.setToIdentity();
            vl.transformBy(m.inverse());

            int snr = 0;
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "SNR" }, ref snr);

            int vxr = 0;
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "ACT_VX" }, ref vxr);
            vxr = System.Math.Max(0, System.Math.Min(vxr, vl.len() - 1));

            DataItem slim = Main.cfgGet(new object[] { "*PANEL_EDIT*", "LIM_SN" });
            string sn_mat = "";

            // The material is read from the panel object, not from LIM_SN, so it follows the panel
            // type.
            if (obj_fp != null) obj_fp.get(new object[] { "SN", snr, "MAT" }, ref sn_mat);

            DataItem sl = new DataItem();

            // Builds the layer data for the active edge from the object and LIM_SN; the seal
            // dialog is initialised from it.
            if (obj_fp != null) sl = Ath_Net.Ath.c3dPanelSnData(obj_fp, vxr, slim);

            double sn_d = 0.0;
            // The layer depth D sizes a generated KLOTZ seal.
            if (obj_fp != null) obj_fp.get(new object[] { "SN", snr, "D" }, ref sn_d);


            // The checkbox state is read after the user clicked it, so Checked is already the new
            // state.
            if (isSealChk.Checked)
            {
                // A layer with material "SPACE" gets a SEAL; any other material gets a KLOTZ.
                string[] matL = { "NUL", "KLOTZ", sn_mat == "SPACE" ? "SEAL" : "KLOTZ" };
                if ("KLOTZ" == matL[2])
                {
                    // The block seal is generated from the layer depth alone and stored at once.
                    DataItem new_seal = PanelEditDlg.ath_panel_klotz_gen(sn_d, null);

                    Main.cfgSet(new object[] { "*PANEL_EDIT*", "LIM_SN", vxr, "SN", snr, "SEAL" }, new_seal);
                    defaults();
                }
                else if ("SEAL" == matL[2])
                {
                    // The seal dialog reads its starting data from the active layer; when it is
                    // cancelled, nothing is stored and no refresh runs.
                    Ath_Net.Ath.panelSealInit(snr, sl);
                    if (PanelSealSelectDlg.ath_panel_seal_select())
                    {
                        // The new seal takes TYPE, VIEW 1 and the library version, plus each of
                        // NAME, NBR, SZR, GE1, GD1 and SZR2 that the seal dialog left under
                        // "*PANEL_EDIT*" "SEAL"; missing values are left out of the map.
                        DataItem new_seal = new DataItem();
                        new_seal.set("TYPE", "SEAL");
                        new_seal.set("VIEW", 1);
                        new_seal.set("VERS", cpl.version());
                        {
                            string _s = "";
                            if (Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "NAME" }, ref _s))
                                new_seal.set("NAME", _s);
                        }
                        {
                            int _s = 0;
                            if (Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "NBR" }, ref _s))
                                new_seal.set("NBR", _s);
                        }
                        {
                            double _s = 0.0;
                            if (Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "SZR" }, ref _s))
                                new_seal.set("SZR", _s);
                        }
                        {
                            double _s = 0.0;
                            if (Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "GE1" }, ref _s))
                                new_seal.set("GE1", _s);
                        }
                        {
                            double _s = 0.0;
                            if (Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "GD1" }, ref _s))
                                new_seal.set("GD1", _s);
                        }
                        {
                            double _s = 0.0;
                            if (Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "SZR2" }, ref _s))
                                new_seal.set("SZR2", _s);
                        }

                        // The whole SEAL entry of the layer is replaced, so old fields do not
                        // linger.
                        Main.cfgSet(new object[] { "*PANEL_EDIT*", "LIM_SN", vxr, "SN", snr, "SEAL" }, new_seal);
                        defaults();
                    }
                }
            }
            else
            {

                // On a "SPACE" layer only the seal TYPE is set to "NUL" and the rest of the entry
                // is kept; defaults() treats any type missing from the configured seal list as no
                // seal.
                if ("SPACE" == sn_mat)
                {
                    Main.cfgSet(new object[] { "*PANEL_EDIT*", "LIM_SN", vxr, "SN", snr, "SEAL", "TYPE" }, "NUL");
                }
                else
                {
                    // On other layers the seal entry is removed completely.
                    Main.cfgSet(new object[] { "*PANEL_EDIT*", "LIM_SN", vxr, "SN", snr, "SEAL" }, null);
                }
                defaults();
            }
        }

        /// <summary>
        /// Switches the seal type of the active layer to the entry picked in the combo box; nothing
        /// happens when the pick equals the stored type.
        /// </summary>
        private void sealCb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running == true) return;

            Ename obj = new Ename();
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "OBJ" }, ref obj);
            DtaFilePointer obj_fp = null;
            if (!Ename.isNullOrEmpty(obj))
            {
                obj_fp = DtaFilePointer.open(DtaType.kParm, DtaFilePointer.kReadWrite, obj);
            }

            VertexArray vl = new VertexArray();
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "VL" }, ref vl);

            int vxr = 0;
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "ACT_VX" }, ref vxr);
            vxr = System.Math.Max(0, System.Math.Min(vxr, vl.len() - 1));

            int snr = 0;
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "SNR" }, ref snr);

            DataItem slim = Main.cfgGet(new object[] { "*PANEL_EDIT*", "LIM_SN" });

            string ch_seal_type = "";
            // The stored type is compared with the pick to tell a real change from the
            // SelectedIndex set by defaults().
            slim.get(new object[] { vxr, "SN", snr, "SEAL", "TYPE" }, ref ch_seal_type);

            DataItem sl = new DataItem();

            if (obj_fp != null) sl = Ath_Net.Ath.c3dPanelSnData(obj_fp, vxr, slim);

            double sn_d = 0.0;
            if (obj_fp != null) obj_fp.get(new object[] { "SN", snr, "D" }, ref sn_d);

            // The combo items were filled by defaults() in the key order of this same config map,
            // so a combo index maps directly to a seal type key.
            DataItem parts = Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "SEAL" });

            object[] keys = new object[0];
            if (parts != null) parts.getKeyList(ref keys);

            string cb_sel = "";
            int cb_sel_idx = -1;
            // -1 means nothing is selected and leaves cb_sel empty.
            cb_sel_idx = sealCb.SelectedIndex;

            // The bounds test keeps an index beyond the type list from being used.
            if (!(keys.Length == 0) && cb_sel_idx != -1 && cb_sel_idx < keys.Length)
            {
                cb_sel = (string)keys[cb_sel_idx];
            }

            // Picking SEAL opens the seal selection; cancelling it stores nothing and leaves the
            // combo on the new entry until the next refresh.
            if ((ch_seal_type != cb_sel) && cb_sel == "SEAL")
            {
                Ath_Net.Ath.panelSealInit(snr, sl);
                if (PanelSealSelectDlg.ath_panel_seal_select())
                {
                    DataItem new_seal = new DataItem();
                    new_seal.set("TYPE", "SEAL");
                    new_seal.set("VIEW", 1);
                    new_seal.set("VERS", cpl.version());
                    {
                        string _s = "";
                        if (Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "NAME" }, ref _s))
                            new_seal.set("NAME", _s);
                    }
                    {
                        int _s = 0;
                        if (Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "NBR" }, ref _s))
                            new_seal.set("NBR", _s);
                    }
                    {
                        double _s = 0.0;
                        if (Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "SZR" }, ref _s))
                            new_seal.set("SZR", _s);
                    }
                    {
                        double _s = 0.0;
                        if (Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "GE1" }, ref _s))
                            new_seal.set("GE1", _s);
                    }
                    {
                        double _s = 0.0;
                        if (Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "GD1" }, ref _s))
                            new_seal.set("GD1", _s);
                    }
                    {
                        double _s = 0.0;
                        if (Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "SZR2" }, ref _s))
                            new_seal.set("SZR2", _s);
                    }

                    Main.cfgSet(new object[] { "*PANEL_EDIT*", "LIM_SN", vxr, "SN", snr, "SEAL" }, new_seal);
                    defaults();
                }
            }
            else if ((ch_seal_type != cb_sel) && cb_sel == "KLOTZ")
            {
                // Picking KLOTZ generates a block seal from the layer depth at once, with no
                // further dialog.
                Main.cfgSet(new object[] { "*PANEL_EDIT*", "LIM_SN", vxr, "SN", snr, "SEAL" }, PanelEditDlg.ath_panel_klotz_gen(sn_d, null));
                defaults();
            }
            else if ((ch_seal_type != cb_sel) && cb_sel == "BAR")
            {
                Ename seal_bar = new Ename();
                // Picking BAR asks for a bar object with no preset; cancelling stores nothing.
                seal_bar = LspDlg.ObjSelect("BAR", null, this.Handle.ToInt64());
                if (!Ename.isNullOrEmpty(seal_bar))
                {
                    DataItem new_seal = new DataItem();
                    new_seal.set("TYPE", "BAR");
                    new_seal.set("VIEW", 3);
                    new_seal.set("VERS", cpl.version());
                    new_seal.set("NAME", seal_bar);

                    Main.cfgSet(new object[] { "*PANEL_EDIT*", "LIM_SN", vxr, "SN", snr, "SEAL" }, new_seal);
                    defaults();
                }
            }
        }

        /// <summary>
        /// Edits the existing seal of the active layer with the editor that fits its stored type;
        /// types other than SEAL, KLOTZ and BAR do nothing.
        /// </summary>
        private void sealEditBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running == true) return;

            Ename obj = new Ename();
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "OBJ" }, ref obj);
            DtaFilePointer obj_fp = null;
            if (!Ename.isNullOrEmpty(obj))
            {
                obj_fp = DtaFilePointer.open(DtaType.kParm, DtaFilePointer.kReadWrite, obj);
            }

            VertexArray vl = new VertexArray();
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "VL" }, ref vl);

            int snr = 0;
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "SNR" }, ref snr);

            int vxr = 0;
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "ACT_VX" }, ref vxr);
            vxr = System.Math.Max(0, System.Math.Min(vxr, vl.len() - 1));

            DataItem slim = Main.cfgGet(new object[] { "*PANEL_EDIT*", "LIM_SN" });
            string seal_type = "";
            // The seal type is read from LIM_SN, so the edit follows the seal of the active edge.
            slim.get(new object[] { vxr, "SN", snr, "SEAL", "TYPE" }, ref seal_type);


            DataItem sn = Ath_Net.Ath.c3dPanelSnData(obj_fp, vxr, slim);

            double sn_d = 0.0;
            if (obj_fp != null) obj_fp.get(new object[] { "SN", snr, "D" }, ref sn_d);

            // For SEAL, the current seal name is placed under "*PANEL_EDIT*" "SEAL" "NAME" so the
            // selection dialog starts on it; an empty name is stored as null.
            if ("SEAL" == seal_type)
            {
                Ath_Net.Ath.panelSealInit(snr, sn);
                string seal_name = "";
                sn.get(new object[] { snr, "SEAL", "NAME" }, ref seal_name);
                Main.cfgSet(new object[] { "*PANEL_EDIT*", "SEAL", "NAME" }, seal_name.Length > 0 ? seal_name : null);


                // Cancelling the selection stores nothing and skips the refresh.
                if (PanelSealSelectDlg.ath_panel_seal_select())
                {
                    DataItem new_seal = new DataItem();
                    new_seal.set("TYPE", "SEAL");
                    new_seal.set("VIEW", 1);
                    new_seal.set("VERS", cpl.version());
                    {
                        string _s = "";
                        if (Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "NAME" }, ref _s))
                            new_seal.set("NAME", _s);
                    }
                    {
                        int _s = 0;
                        if (Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "NBR" }, ref _s))
                            new_seal.set("NBR", _s);
                    }
                    {
                        double _s = 0.0;
                        if (Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "SZR" }, ref _s))
                            new_seal.set("SZR", _s);
                    }
                    {
                        double _s = 0.0;
                        if (Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "GE1" }, ref _s))
                            new_seal.set("GE1", _s);
                    }
                    {
                        double _s = 0.0;
                        if (Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "GD1" }, ref _s))
                            new_seal.set("GD1", _s);
                    }
                    {
                        double _s = 0.0;
                        if (Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "SZR2" }, ref _s))
                            new_seal.set("SZR2", _s);
                    }
                    Main.cfgSet(new object[] { "*PANEL_EDIT*", "LIM_SN", vxr, "SN", snr, "SEAL" }, new_seal);
                    defaults();
                }

            }
            else if ("KLOTZ" == seal_type)
            {
                // A block seal is edited in place; a null result from the editor counts as cancel
                // and keeps the old block.
                DataItem seal_klotz = Main.cfgGet(new object[] { "*PANEL_EDIT*", "LIM_SN", vxr, "SN", snr, "SEAL" });
                seal_klotz = Ath_Net.LspFcn.athObjEdit(seal_klotz, 1);
                if (seal_klotz != null)
                {
                    Main.cfgSet(new object[] { "*PANEL_EDIT*", "LIM_SN", vxr, "SN", snr, "SEAL" }, seal_klotz);
                    defaults();
                }
            }
            else if ("BAR" == seal_type)
            {
                // For BAR, the bar currently named in the object's layer seal is read so the
                // picker starts on it.
                DtaFilePointer orig_fp = DtaFilePointer.open(DtaType.kEntity, DtaFilePointer.kReadWrite, obj);
                Ename _etyp_ = new Ename();
                if (orig_fp != null) orig_fp.get(new object[] { "SN", snr, "SEAL", "NAME" }, ref _etyp_);
                Ename seal_bar = new Ename();

                // Cancelling the picker keeps the old bar.
                seal_bar = LspDlg.ObjSelect("BAR", _etyp_, this.Handle.ToInt64());
                if (!Ename.isNullOrEmpty(seal_bar))
                {
                    DataItem new_seal = new DataItem();
                    new_seal.set("TYPE", "BAR");
                    new_seal.set("VIEW", 3);
                    new_seal.set("VERS", cpl.version());
                    new_seal.set("NAME", seal_bar);

                    if (orig_fp != null) orig_fp.set(new object[] { "SN", snr, "SEAL" }, new_seal);
                    defaults();
                }
            }
        }

        /// <summary>
        /// Turns the edge fold of the active layer on or off; the fold data lives under EASY in
        /// LIM_SN.
        /// </summary>
        private void isEdgeChk_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running == true) return;

            Ename obj = new Ename();
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "OBJ" }, ref obj);
            DtaFilePointer obj_fp = null;
            if (!Ename.isNullOrEmpty(obj))
            {
                obj_fp = DtaFilePointer.open(DtaType.kParm, DtaFilePointer.kReadWrite, obj);
            }

            VertexArray vl = new VertexArray();
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "VL" }, ref vl);

            int snr = 0;
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "SNR" }, ref snr);

            int vxr = 0;
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "ACT_VX" }, ref vxr);
            vxr = System.Math.Max(0, System.Math.Min(vxr, vl.len() - 1));

            Ename accObj = new Ename();
            // EDGE_OBJ remembers the last chosen edge object, so the picker starts on it.
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "EDGE_OBJ" }, ref accObj);



            // When turned on, the panel object's own EASY data is used if present; the picker
            // opens only when the object has none.
            if (isEdgeChk.Checked)
            {
                DataItem slime = null;
                if (obj_fp != null) slime = obj_fp.get(new object[] { "SN", snr, "EASY" });
                if (slime != null)
                {
                    Main.cfgSet(new object[] { "*PANEL_EDIT*", "LIM_SN", vxr, "SN", snr, "EASY" }, slime);
                }
                else
                {
                    Ename accObjSel = new Ename();
                    // Cancelling the picker stores nothing, so defaults() shows the box unchecked
                    // again because no EASY entry exists.
                    accObjSel = LspDlg.ObjSelect("EDGE", accObj, this.Handle.ToInt64());
                    if (!Ename.isNullOrEmpty(accObjSel))
                    {
                        Main.cfgSet(new object[] { "*PANEL_EDIT*", "EDGE_OBJ" }, accObjSel);

                        // Only the EDGE part of the chosen object is copied, under EASY "EDGE".
                        DtaFilePointer acc_fp = DtaFilePointer.open(DtaType.kParm, DtaFilePointer.kReadWrite, accObjSel);
                        if (acc_fp.get("EDGE") != null)
                        {
                            Main.cfgSet(new object[] { "*PANEL_EDIT*", "LIM_SN", vxr, "SN", snr, "EASY", "EDGE" }, acc_fp.get("EDGE"));
                        }
                        DtaFilePointer.close(ref acc_fp);
                    }
                }
            }
            else
            {
                // Turning it off removes the whole EASY entry, side flag included.
                Main.cfgSet(new object[] { "*PANEL_EDIT*", "LIM_SN", vxr, "SN", snr, "EASY" }, null);
            }
            defaults();
        }

        /// <summary>
        /// Stores the view-side flag of the edge fold as 1, or removes it; defaults() shows the box
        /// checked whenever SIDE exists.
        /// </summary>
        private void edgeSideChk_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running == true) return;

            VertexArray vl = new VertexArray();
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "VL" }, ref vl);

            int snr = 0;
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "SNR" }, ref snr);

            int vxr = 0;
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "ACT_VX" }, ref vxr);
            vxr = System.Math.Max(0, System.Math.Min(vxr, vl.len() - 1));

            Main.cfgSet(new object[] { "*PANEL_EDIT*", "LIM_SN", vxr, "SN", snr, "EASY", "SIDE" }, edgeSideChk.Checked ? 1 : (int?)null);
            defaults();
        }

        /// <summary>
        /// Picks another edge object for the fold of the active layer and copies its EDGE data;
        /// cancelling the picker leaves everything as it was.
        /// </summary>
        private void edgeObjBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running == true) return;

            VertexArray vl = new VertexArray();
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "VL" }, ref vl);

            int snr = 0;
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "SNR" }, ref snr);

            int vxr = 0;
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "ACT_VX" }, ref vxr);
            vxr = System.Math.Max(0, System.Math.Min(vxr, vl.len() - 1));

            Ename accObj = new Ename();
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "EDGE_OBJ" }, ref accObj);

            Ename accObjSel = new Ename();
            accObjSel = LspDlg.ObjSelect("EDGE", accObj, this.Handle.ToInt64());
            if (!Ename.isNullOrEmpty(accObjSel))
            {
                Main.cfgSet(new object[] { "*PANEL_EDIT*", "EDGE_OBJ" }, accObjSel);

                // The side flag is cleared whenever a new edge object is chosen.
                Main.cfgSet(new object[] { "*PANEL_EDIT*", "LIM_SN", vxr, "SN", snr, "EASY", "SIDE" }, null);

                DtaFilePointer acc_fp = null;

                if (!Ename.isNullOrEmpty(accObjSel))
                {
                    acc_fp = DtaFilePointer.open(DtaType.kParm, DtaFilePointer.kReadWrite, accObjSel);
                    if (acc_fp.get("EDGE") != null)
                    {
                        Main.cfgSet(new object[] { "*PANEL_EDIT*", "LIM_SN", vxr, "SN", snr, "EASY", "EDGE" }, acc_fp.get("EDGE"));
                    }
                    DtaFilePointer.close(ref acc_fp);
                }
                defaults();
            }
        }

        /// <summary>
        /// Stores the box-panel depth for the active layer on the active edge; the value is written
        /// and refreshed even when it did not change.
        /// </summary>
        private void swTTb_Validating(object sender, CancelEventArgs e)
        {
            VertexArray vl = new VertexArray();
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "VL" }, ref vl);

            int snr = 0;
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "SNR" }, ref snr);

            int vxr = 0;
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "ACT_VX" }, ref vxr);
            vxr = System.Math.Max(0, System.Math.Min(vxr, vl.len() - 1));

            DataItem slim = Main.cfgGet(new object[] { "*PANEL_EDIT*", "LIM_SN" });

            double oT = 0.0;
            // The stored depth, or 0.0, is the value kept when the box is empty.
            slim.get(new object[] { vxr, "SN", snr, "SW_T" }, ref oT);

            double swT = oT;
            swTTb.getVal(ref swT);

            Main.cfgSet(new object[] { "*PANEL_EDIT*", "LIM_SN", vxr, "SN", snr, "SW_T" }, swT);
            defaults();
        }

        /// <summary>
        /// Same as swTTb_Validating, for the box-panel angle SW_ANG.
        /// </summary>
        private void swAngTb_Validating(object sender, CancelEventArgs e)
        {
            VertexArray vl = new VertexArray();
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "VL" }, ref vl);

            int snr = 0;
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "SNR" }, ref snr);

            int vxr = 0;
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "ACT_VX" }, ref vxr);
            vxr = System.Math.Max(0, System.Math.Min(vxr, vl.len() - 1));

            DataItem slim = Main.cfgGet(new object[] { "*PANEL_EDIT*", "LIM_SN" });

            double oA = 0.0;
            slim.get(new object[] { vxr, "SN", snr, "SW_ANG" }, ref oA);

            double swA = oA;
            swAngTb.getVal(ref swA);

            Main.cfgSet(new object[] { "*PANEL_EDIT*", "LIM_SN", vxr, "SN", snr, "SW_ANG" }, swA);

            defaults();
        }

        /// <summary>
        /// Resets every edge in LIM_SN: the inset goes to 0.0 and each layer gets overhang, seal,
        /// edge fold and box-panel values back from the panel object.
        /// </summary>
        private void resetBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running == true) return;

            DataItem slim = Main.cfgGet(new object[] { "*PANEL_EDIT*", "LIM_SN" });
            object[] vKeys = new object[0];
            // Edges missing from LIM_SN are not created.
            if (slim != null) slim.getKeyList(ref vKeys);
            foreach (int vxr in vKeys)
            {
                Main.cfgSet(new object[] { "*PANEL_EDIT*", "LIM_SN", vxr, "DX" }, 0.0);

                object[] keys = new object[0];
                // Lists the layer keys stored under this edge's "SN" map, so only layers present
                // in LIM_SN are reset.
                slim.getKeyList(ref keys, new object[] { vxr, "SN" });
                foreach (int snr in keys)
                {
                    Ename obj = new Ename();
                    Main.cfgGet(new object[] { "*PANEL_EDIT*", "OBJ" }, ref obj);
                    DtaFilePointer obj_fp = null;
                    if (!Ename.isNullOrEmpty(obj))
                    {
                        // The panel object is opened once for each layer and closed after that
                        // layer's values are copied.
                        obj_fp = DtaFilePointer.open(DtaType.kParm, DtaFilePointer.kReadWrite, obj);
                    }

                    double dx = 0.0;
                    // A layer without DX in the object gets 0.0.
                    if (obj_fp != null) obj_fp.get(new object[] { "SN", snr, "DX" }, ref dx);
                    Main.cfgSet(new object[] { "*PANEL_EDIT*", "LIM_SN", vxr, "SN", snr, "DX" }, dx);


                    // Without an object, seal and edge fold are removed instead of restored.
                    DataItem sn_seal = obj_fp != null ? obj_fp.get(new object[] { "SN", snr, "SEAL" }) : null;
                    Main.cfgSet(new object[] { "*PANEL_EDIT*", "LIM_SN", vxr, "SN", snr, "SEAL" }, sn_seal);

                    DataItem sn_easy = obj_fp != null ? obj_fp.get(new object[] { "SN", snr, "EASY" }) : null;
                    Main.cfgSet(new object[] { "*PANEL_EDIT*", "LIM_SN", vxr, "SN", snr, "EASY" }, sn_easy);

                    // Box-panel values are only written when the object could be opened.
                    double swT = 0;
                    double swAng = 0;

                    if (obj_fp != null)
                    {
                        obj_fp.get(new object[] { "SN", snr, "SW_T" }, ref swT);
                        Main.cfgSet(new object[] { "*PANEL_EDIT*", "LIM_SN", vxr, "SN", snr, "SW_T" }, swT);

                        obj_fp.get(new object[] { "SN", snr, "SW_ANG" }, ref swAng);
                        Main.cfgSet(new object[] { "*PANEL_EDIT*", "LIM_SN", vxr, "SN", snr, "SW_ANG" }, swAng);
                        DtaFilePointer.close(ref obj_fp);
                    }
                }
            }
            defaults();
        }

        /// <summary>
        /// Rebuilds the whole dialog from the config: clamps the active edge and layer and writes
        /// them back, fills the controls of the active tab, draws the images, and shows conflicts
        /// between the boundary objects.
        /// </summary>
        private void defaults()
        {
            // Blocks the event handlers while controls are set here; it is cleared at the very
            // end.
            m_defaults_is_running = true;
            string mode = "";
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "MODE" }, ref mode);

            Ename obj = new Ename();
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "OBJ" }, ref obj);

            DtaFilePointer obj_fp = null;
            if (!Ename.isNullOrEmpty(obj))
            {
                obj_fp = DtaFilePointer.open(DtaType.kParm, DtaFilePointer.kReadWrite, obj);
            }

            DataItem sn = new DataItem();
            if (obj_fp != null) obj_fp.get("SN", ref sn);

            double fd = 0.0;
            if (obj_fp != null) obj_fp.get("D", ref fd);

            object[] snKeys = new object[0];
            if (obj_fp != null) obj_fp.dir("SN", ref snKeys);
            // Sorted layer keys give the row order used to choose the current grid row.
            Array.Sort(snKeys);

            double vt = 0;
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "VT" }, ref vt);

            // The AutoCAD dimzin variable is saved here, set to 0 while the layer list is
            // formatted, and restored afterwards.
            int dimzin_old = (int)Main.acadGetVar("dimzin");

            VertexArray vl = new VertexArray();
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "VL" }, ref vl);

            int vxr = 0;
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "ACT_VX" }, ref vxr);
            // Example: an outline of four edges with ACT_VX 9 gives 3; the clamped value is
            // written back below so every handler addresses a real edge.
            vxr = System.Math.Max(0, System.Math.Min(vxr, vl.len() - 1));

            DataItem slim = Main.cfgGet(new object[] { "*PANEL_EDIT*", "LIM_SN" });
            if (slim == null) slim = new DataItem();
            // Panel units when the object names them, otherwise drawing units; the section image
            // converts the offset from these into drawing units.
            lUnit base_units = Main.acadUnitGet();
            if (obj_fp != null) Main.lobjUnit(obj_fp.get(null), ref base_units);

            // current dwg units
            lUnit file_unit = Main.acadUnitGet();

            DataItem data = null;
            if (obj_fp != null) data = obj_fp.get("");

            // Tolerance for merging near-equal depths in the conflict lists, 0.001 unless the
            // config holds another value.
            double res = 0.001;
            Main.cfgGet(new object[] { "C3D", "PANEL", "VT" }, ref res);

            // Layer data for the active edge; sn_c is a copy that also gets each layer's per-edge
            // overhang for the grid.
            sn = Ath_Net.Ath.c3dPanelSnData(obj_fp, vxr, slim);

            DataItem sn_c = new DataItem(sn);
            object[] snc_keys = new object[0];
            if (sn_c != null) sn_c.getKeyList(ref snc_keys);

            foreach (int snc_key in snc_keys)
            {
                double sn_dx = 0.0;
                // sn_dx starts at 0.0 for every layer, so a layer without a stored overhang is
                // listed with 0.
                slim.get(new object[] { vxr, "SN", snc_key, "DX" }, ref sn_dx);
                sn_c.set(new object[] { snc_key, "DX" }, sn_dx);
            }

            int snr = -1;
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "SNR" }, ref snr);

            // A stored layer that is not a key of the panel object falls back to the first sorted
            // key. Example: keys 1, 2, 3 and SNR 5 give 1.
            if (!CplArray.Contains(snKeys, snr) && snKeys.Length != 0) snr = (int)snKeys[0];

            double sn_seld_ovh = 0;
            sn_c.get(new object[] { snr, "DX" }, ref sn_seld_ovh);

            // GD_MAP holds values per boundary object: VT values collect into gdOptList, and GD
            // values join vtOptList, which starts with the panel depth fd.
            DataItem gdMap = Main.cfgGet(new object[] { "*PANEL_EDIT*", "GD_MAP" });

            // More than one entry in either list after the loop means the boundary objects
            // disagree, which is reported below.
            double[] gdOptList = new double[0];
            double[] vtOptList = { fd };
            object[] gdMapKeys = new object[0];
            if (gdMap != null) gdMap.getKeyList(ref gdMapKeys);
            foreach (Ename gdMap_key in gdMapKeys)
            {
                double gdVt = 0.0;
                // Values are added with res as tolerance, so depths that differ by less than res
                // count as one.
                if (gdMap.get(new object[] { gdMap_key, "VT" }, ref gdVt))
                    gdOptList = cpl.lst_cons_uniq(gdVt, gdOptList, res);

                double gdFd = 0.0;
                if (gdMap.get(new object[] { gdMap_key, "GD" }, ref gdFd))
                    vtOptList = cpl.lst_cons_uniq(gdFd, vtOptList, res);
            }

            // The clamped edge and the fallback layer are stored so later handlers read the same
            // indices.
            Main.cfgSet(new object[] { "*PANEL_EDIT*", "ACT_VX" }, vxr);
            Main.cfgSet(new object[] { "*PANEL_EDIT*", "SNR" }, snr);

            // The caption comes from the panel object; without one, and only while no NAME is set,
            // it comes from the original entity.
            labelLbl.Text = "";
            if (obj_fp != null)
            {
                labelLbl.Text = Main.lobjLabel(obj_fp.get(null), "-1");
            }
            else
            {
                if (Main.cfgGet(new object[] { "*PANEL_EDIT*", "NAME" }) == null)
                {
                    Ename orig = new Ename();
                    Main.cfgGet(new object[] { "*PANEL_EDIT*", "ORIG" }, ref orig);
                    if (!Ename.isNullOrEmpty(orig))
                    {
                        DtaFilePointer orig_fp = DtaFilePointer.open(DtaType.kEntityData, DtaFilePointer.kReadWrite, orig);
                        if (orig_fp != null)
                        {
                            labelLbl.Text = Main.lobjLabel(orig_fp.get(null), "-1");
                        }
                        DtaFilePointer.close(ref orig_fp);
                    }
                }
            }
            infoBtn.Enabled = true;

            // Layer tab: inset, overhang and their sum are shown for the active edge and layer.
            if ("PART" == mode)
            {
                double fdx = 0.0;
                slim.get(new object[] { vxr, "DX" }, ref fdx);
                insetTb.setVal(fdx);
                dxTb.setVal(sn_seld_ovh);
                string totLstr = "";
                // Example: overhang 3 and inset 2 give the total label "5.0", formatted with one
                // decimal.
                Methods.LabelFormatVal(ref totLstr, sn_seld_ovh + fdx, "kFloat", 1, (lFormat)getFormat(), true);
                totalLbl.Text = totLstr;
                Main.acadSetVar("dimzin", 0);
                // The object's own data is given the per-edge layer copy, so the grid lists the
                // overhang of the active edge.
                if (data != null) data.set("SN", sn_c);

                // Existing rows are updated in place and surplus rows are removed; an empty list
                // leaves the grid untouched.
                ArrayList snTabL = PanelEditDlg.ath_panel_sn_lst(data, false, 4);
                if (snTabL != null && snTabL.Count > 0)
                {
                    for (int i = 0; i < snTabL.Count; i++)
                    {
                        snLstDgv.UpdateLine(i, (object[])snTabL[i]);
                    }
                    snLstDgv.RemoveLinesFrom(snTabL.Count);
                }

                // The current row is the position of the active layer in the sorted keys, matching
                // snLstDgv_RowEnter.
                int cur_row = CplArray.Contains(snKeys, snr) ? CplArray.IndexOf(snKeys, snr) : -1;
                // While the user moves between rows, the grid is left to place the current cell
                // itself.
                if (cur_row != -1 && !rowChanged)
                {
                    snLstDgv.CurrentCell = snLstDgv.Rows[cur_row].Cells[0];
                    snLstDgv.Rows[cur_row].Selected = true;
                }
                Main.acadSetVar("dimzin", dimzin_old);
            }

            // Seal, edge fold and box-panel controls are filled only on the layer tab, with a
            // panel object and an active layer.
            if (!(Ename.isNullOrEmpty(obj)) && snr != -1 && ("PART" == mode))
            {
                string ch_seal_type = "";
                slim.get(new object[] { vxr, "SN", snr, "SEAL", "TYPE" }, ref ch_seal_type);

                object[] parts = new object[0];
                Main.cfgDir(new object[] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "SEAL" }, ref parts);
                // A seal type missing from the configured seal list is shown as no seal.
                ch_seal_type = CplArray.Contains(parts, ch_seal_type) ? ch_seal_type : "";
                string snSn_resin = "";
                if (obj_fp != null) obj_fp.get(new object[] { "SN", snr, "RESIN" }, ref snSn_resin);
                string snSn_mat = "";
                if (obj_fp != null) obj_fp.get(new object[] { "SN", snr, "MAT" }, ref snSn_mat);

                // The edge fold counts as on whenever an EASY entry exists for this edge and
                // layer; matEdgeEnable decides from the material whether a fold is allowed at all.
                bool chk = slim.get(new object[] { vxr, "SN", snr, "EASY" }) != null;
                bool chk2 = Main.matEdgeEnable(snSn_mat);

                int? edgeSide = new int?();
                slim.get(new object[] { vxr, "SN", snr, "EASY", "SIDE" }, ref edgeSide);

                double swT = 0.0;
                bool swT_tf = slim.get(new object[] { vxr, "SN", snr, "SW_T" }, ref swT);

                double swA = 0.0;
                bool swA_tf = slim.get(new object[] { vxr, "SN", snr, "SW_ANG" }, ref swA);
                sealCb.Items.Clear();
                // The combo is filled only when a seal exists, with configured labels where
                // present and raw keys otherwise, in key order so an index maps to a type.
                if (ch_seal_type.Length > 0)
                {
                    DataItem _parts = Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "SEAL" });
                    parts = new object[0];
                    if (_parts != null) _parts.getKeyList(ref parts);
                    foreach (string key in parts)
                    {
                        string _s = "";
                        if (Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "SEAL", key, "LABEL" }, ref _s) && _s != "")
                            sealCb.Items.Add(Main.dLabel(_s));
                        else
                            sealCb.Items.Add(key);
                    }
                    if (parts.Length > 0 && CplArray.Contains(parts, ch_seal_type))
                    {
                        int idx = CplArray.IndexOf(parts, ch_seal_type);
                        if (sealCb.Items.Count > idx)
                            sealCb.SelectedIndex = idx;
                    }
                }
                // Seal combo, checkbox and edit button all follow whether a valid seal type is
                // set.
                sealCb.Enabled = ch_seal_type.Length > 0;
                isSealChk.Checked = ch_seal_type.Length > 0;
                // A layer with a RESIN entry cannot get or lose a seal through the checkbox.
                isSealChk.Enabled = !(snSn_resin.Length > 0);
                sealEditBtn.Enabled = ch_seal_type.Length > 0;
                isEdgeChk.Checked = chk;
                isEdgeChk.Enabled = chk2;
                // The side box is shown checked whenever a SIDE value exists, whatever that value
                // is.
                edgeSideChk.Checked = edgeSide != null;
                edgeSideChk.Enabled = chk;
                edgeObjBtn.Enabled = chk2;
                // The box-panel boxes are enabled only when both depth and angle are stored for
                // this edge and layer; otherwise both are cleared and disabled.
                if (swT_tf && swA_tf)
                {
                    swTTb.setVal(swT);
                    swAngTb.setVal(swA);
                    swTTb.Enabled = true;
                    swAngTb.Enabled = true;
                }
                else
                {
                    swTTb.Text = "";
                    swAngTb.Text = "";
                    swTTb.Enabled = false;
                    swAngTb.Enabled = false;
                }
            }

            // Orientation tab: the view buttons, the slope and the offset depth are set from the
            // config.
            if ("ORIENT" == mode)
            {
                string view = "";
                Main.cfgGet(new object[] { "*PANEL_EDIT*", "VIEW" }, ref view);
                project0Radio.Checked = view == "0";
                projectURadio.Checked = view == "U";
                projectWRadio.Checked = view == "W";
                projectERadio.Checked = view == "E";
                projectSRadio.Checked = view == "S";
                projectSWRadio.Checked = view == "SW";
                projectSERadio.Checked = view == "SE";
                projectNERadio.Checked = view == "NE";
                projectNWRadio.Checked = view == "NW";

                string vt_ref = "";
                Main.cfgGet(new object[] { "*PANEL_EDIT*", "VT_REF" }, ref vt_ref);
                // Any reference other than "R" counts as the weather side, as in the radio
                // handlers.
                bool vt_isRoom = vt_ref == "R";

                // Without a stored HVC the normal points straight down.
                Vector3d hvc = new Vector3d(0, 0, -1);
                Main.cfgGet(new string[] { "*PANEL_EDIT*", "HVC" }, ref hvc);

                Point3d kOrigin = Point3d.kOrigin;
                double ang0 = Main.angle(Point3d.kOrigin, new Point3d(hvc.x, hvc.y));
                // z is the horizontal length of the normal, so ang1 is the normal's tilt in a
                // vertical plane.
                double z = kOrigin.distanceTo(new Point3d(hvc.x, hvc.y));
                double ang1 = Main.angle(Point3d.kOrigin, new Point3d(z, hvc.z));

                // For an angle measured in [0, 2π), values beyond π are folded back by π. Example:
                // HVC (0,0,-1) gives 3π/2, folded to π/2, and the slope below is 0.
                if (ang1 > System.Math.PI) ang1 -= System.Math.PI;

                // The slope is the tilt turned by a quarter turn, towards zero from either side.
                double ang2 = ang1 + (ang1 < 0.0 ? .5 : -.5) * System.Math.PI;
                // On the room side the box shows VT minus the panel depth, matching how
                // vtTb_Validating stores it.
                vtTb.setVal(vt_isRoom ? vt - fd : vt);
                faTb.setVal(ang2);
                roomRadio.Checked = vt_isRoom;
                weatherRadio.Checked = !vt_isRoom;
            }

            // Images need both an active layer and an open panel object; otherwise the else branch
            // shows a placeholder and disables the layer controls.
            if (snr != -1 && obj_fp != null)
            {
                Ename etyp = new Ename();
                // E is the boundary object of the active edge; the section image draws the panel
                // against it.
                Main.cfgGet(new object[] { "*PANEL_EDIT*", "LIM_SN", vxr, "E" }, ref etyp);

                DataItem parm = new DataItem();
                // The image parameters start with CNS "L" and E 0.0.
                parm.set("CNS", "L");
                parm.set("E", 0.0);
                // The offset beyond the panel depth is converted from panel units to drawing units
                // before drawing.
                double length = vt - fd;
                Main.acad_unit_cv(ref length, base_units, file_unit);
                parm.set("V", length);
                // On the layer tab the active layer is passed so the image can show which layer is
                // selected.
                if ("PART" == mode)
                    parm.set("ACT", snr);

                DataItem obj_data = obj_fp.get(null);
                obj_data.set("SN", sn);
                // The object data now carries the layer data of the active edge before the section
                // image is drawn from it.
                panelCsLimImage(obj_data, parm, etyp);

                // The outline image is cleared and redrawn each time, then zoomed to fit.
                outlineImg.gdx().clear();
                AthGdxBasics.cpl_dcl_image_panel_outl(outlineImg.gdx());
                outlineImg.zoomExtents();

                if ("ORIENT" == mode)
                {
                    DataItem o_parm = Main.cfgGet("*PANEL_EDIT*");
                    panelOrientImage(obj, o_parm);
                }

                double nfd = 0.0;
                // A boundary object whose GD differs from the panel depth gets the clamping
                // conflict warning under the section image.
                if (gdMap != null && gdMap.get(new object[] { etyp, "GD" }, ref nfd) && nfd != fd)
                {
                    gdErrorMsg.error_pb.Visible = true;
                    gdErrorMsg.Text = Main.msgGet("ATH_PANEL_035", "Widerspruch Einspannung");
                }
                else
                {
                    gdErrorMsg.Text = "";
                    gdErrorMsg.error_pb.Visible = false;
                }

                // Differing fill positions are reported before differing clamp depths; only one
                // message is shown at a time.
                if (gdOptList.Length > 1)
                {
                    errorMsg1.error_pb.Visible = true;
                    errorMsg1.Text = Main.msgGet("QUAVANOR3D_058", "Widerspruch Füllungspositionen der Grenzobjekte");
                }
                else if (vtOptList.Length > 1)
                {
                    errorMsg1.error_pb.Visible = true;
                    errorMsg1.Text = Main.msgGet("QUAVANOR3D_059", "Widerspruch Einspannungen der Grenzobjekte");
                }
                else
                {
                    errorMsg1.error_pb.Visible = false;
                }
            }
            else
            {
                // Without an active layer or panel object, the section image is disabled and only
                // the outline and, on the orientation tab, the orientation image are drawn.
                csImg.Enabled = false;
                outlineImg.gdx().clear();
                AthGdxBasics.cpl_dcl_image_panel_outl(outlineImg.gdx());
                outlineImg.zoomExtents();
                if ("ORIENT" == mode)
                {
                    DataItem o_parm = Main.cfgGet("*PANEL_EDIT*");
                    panelOrientImage(obj, o_parm);
                }

                // Without a resolved layer or panel type there is nothing to edit per edge, so all layer
                // controls are switched off.
                Control[] disableCtrlKeys = { insetTb, insetFixBtn, dxTb, snFixBtn, limFixBtn, infoBtn,
                    isSealChk, sealCb, sealEditBtn, isEdgeChk, edgeSideChk, edgeObjBtn };
                // Disabled controls are enabled again by the normal branches once an object and
                // layer exist.
                foreach (Control key in disableCtrlKeys)
                    key.Enabled = false;

                gdErrorMsg.error_pb.Visible = false;
                // The missing-assignment message always shows in this branch.
                errorMsg1.error_pb.Visible = true;
                errorMsg1.Text = Main.msgGet("ATH_CS_C3D_005", "Keine Füllung zugeordnet");
            }
            if (obj_fp != null) DtaFilePointer.close(ref obj_fp);
            // Cleared only after all controls are set, so none of the changes above reach the
            // handlers.
            m_defaults_is_running = false;
        }

        /// <summary>
        /// Draws the section at the active edge: if the boundary object is a bar, the bar and any
        /// base bar are drawn in a frame perpendicular to the edge, and the panel is then drawn at
        /// the position the bar's panel axis gives.
        /// </summary>
        private void panelCsLimImage(DataItem panelObj, DataItem panelParm, Ename ax)
        {
            csImg.gdx().clear();
            // Boundary objects that are not bars skip straight to drawing the panel alone.
            if (!Ename.isNullOrEmpty(ax) && Main.barType(ax))
            {
                Ename _etyp_ = new Ename();
                Ename _etyp__5 = new Ename();
                DtaFilePointer fp = DtaFilePointer.open(DtaType.kEntityData, DtaFilePointer.kReadWrite, ax);
                // The bar type comes from the entity's NAME, or from its XR when no name is set.
                if (fp != null) fp.get("NAME", ref _etyp_);
                DtaFilePointer fp_3 = DtaFilePointer.open(DtaType.kParm, DtaFilePointer.kReadWrite, ax);
                if (fp_3 != null) fp_3.get("XR", ref _etyp__5);
                DtaFilePointer.close(ref fp_3);
                // Without either, only the panel is drawn.
                if (!Ename.isNullOrEmpty(_etyp_) || !Ename.isNullOrEmpty(_etyp__5))
                {
                    Ename orParm = new Ename();
                    if (!Ename.isNullOrEmpty(_etyp_))
                    {
                        orParm = _etyp_;
                    }
                    else
                    {
                        orParm = _etyp__5;
                    }
                    // The bar is drawn as a section, with VIEW set to 3 on its own data.
                    DataItem barFpObj = fp.get(null);
                    barFpObj.set("VIEW", 3);
                    DtaFilePointer barFp = DtaFilePointer.open(DtaType.kParm, DtaFilePointer.kReadWrite, orParm);
                    // barFpParm wraps the in-memory bar data so its clamping depth can be changed
                    // without touching the drawing.
                    DtaFilePointer barFpParm = DtaFilePointer.open(DtaType.kData, DtaFilePointer.kReadWrite, barFpObj);
                    double panelLength = 0.0;
                    double barFp_gdParm = 0.0;
                    panelObj.get("D", ref panelLength);
                    string cns = "L";
                    panelObj.get("CNS", ref cns);

                    // CNS "L" uses GD1, any other value GD2.
                    barFpParm.get((cns == "L" ? "GD1" : "GD2"), ref barFp_gdParm);

                    // When bar and panel depths differ, the bar takes the panel depth if one of
                    // its glazing depths lies within ±maxGd of it. Example: panel 24, GD1 20,
                    // maxGd 4 and an offered depth of 26 set GD1 to 24.
                    if (panelLength != barFp_gdParm)
                    {
                        double maxGd = 0.0;
                        Main.cfgGet(new string[] { "C3D", "PANEL", "GD" }, ref maxGd);
                        object[] iKeys = new object[0];
                        if (barFp != null) barFp.dir(new object[] { "GLAZING", "GD" }, ref iKeys);
                        foreach (object key in iKeys)
                        {
                            double el = Main.strKeyGd((string)key);
                            // The first glazing depth in range is enough; the loop stops there.
                            if ((panelLength - maxGd <= el) && (el <= panelLength + maxGd))
                            {
                                barFpParm.set(cns == "L" ? "GD1" : "GD2", panelLength);
                                break;
                            }
                        }
                    }
                    // barFillAxis finds the bar elements that carry the panel, with their depth
                    // and frame.
                    DataItem panelGdMap = barFillAxis(Main.barCalc(barFp, barFpParm));
                    // fm is the bar's placement in the drawing.
                    Matrix3d fm = Main.gEMtx(ax);
                    // panelOrientMtx
                    Matrix3d m = new Matrix3d();
                    Main.cfgGet(new object[] { "*PANEL_EDIT*", "MTX" }, ref m);
                    int vxr = 0;
                    Main.cfgGet(new object[] { "*PANEL_EDIT*", "ACT_VX" }, ref vxr);
                    VertexArray vl = new VertexArray();
                    Main.cfgGet(new object[] { "*PANEL_EDIT*", "VL" }, ref vl);
                    // The active edge sets the section plane; an out-of-range ACT_VX is clamped by
                    // defaults() before this runs.
                    Vertex v = new Vertex(vl.getVertex(vxr));
                    Vector3d z = m.axis(2);
                    Point3d p = v.p1;
                    Point3d p2 = v.p2;
                    // xa is the edge direction from its first to its second point, made unit
                    // length.
                    Vector3d xa = new Vector3d(p2.x - p.x, p2.y - p.y, p2.z - p.z);
                    xa.normalize();
                    // ya is the panel normal crossed with the edge direction, so together with z
                    // and xa it gives a frame whose x and y lie in the section plane.
                    Vector3d ya = z.multiply(xa);
                    Point3d org = new Vertex(p, p2).mid();

                    Matrix3d um = new Matrix3d();
                    // The section frame sits at the edge midpoint with the edge direction as its z
                    // axis, so the bar is drawn cut across the edge.
                    um.setCoordSystem(org, ya, z, xa);
                    Vector3d fa = fm.axis(2);
                    fa.transformBy(um.inverse());
                    // The bar's z axis in section coordinates gives its rotation, less a quarter
                    // turn.
                    double ang = Main.angle(Point3d.kOrigin, fa.asPoint()) - System.Math.PI / 2.0;

                    // The bar is mirrored in x when its x axis equals the edge direction, so it
                    // faces the panel.
                    double dir = xa.isEqualTo(fm.axis(0)) ? -1.0 : 1.0;

                    // vOfs, the y of this intersection point in section coordinates, shifts the
                    // bar vertically in the image.
                    org = Main.gIntplan(um.translation().asPoint(), um.axis(2).asPoint(), fm.translation().asPoint(), fm.axis(0).asPoint(), true);
                    double vOfs = new Point3d(org).transformBy(um.inverse()).y;

                    Matrix3d trana = new Matrix3d();
                    // trana applies mirror, rotation and shift; it also places the panel axes
                    // below.
                    trana.setToSRM(new Point3d(dir, 1, 1), ang, new Vector3d(0, vOfs, 0));
                    barFpParm.set("MTX", trana);
                    // The bar is drawn first, so the panel drawn at the end lies on top.
                    BarAttachDlg.image_bar(csImg.gdx(), barFp, barFpParm);
                    object[] kk = new object[0];
                    if (panelGdMap != null) panelGdMap.getKeyList(ref kk);
                    // bestimme die achse zum erfassen der tiefe einer FÜllung, andere
                    // koordinatenachsen liegen anliegend und ohne versaztiefe
                    foreach (string cnsAxis in kk)
                    {
                        Matrix3d cnsAxis_m = new Matrix3d();
                        panelGdMap.get(new object[] { cnsAxis, "MTX" }, ref cnsAxis_m);
                        fa = cnsAxis_m.axis(0);
                        fa.transformBy(trana);
                        // Only an axis whose x direction points to positive image x after
                        // placement sets the panel position; if several do, the last one wins.
                        if (fa.x > 0)
                        {
                            org = cnsAxis_m.translation().asPoint();
                            // panelPos is the x of that axis in the image; the panel is moved
                            // there by a pure translation.
                            double panelPos = new Point3d(org).transformBy(trana).x;
                            vOfs = new Point3d(org).transformBy(trana).y;
                            Matrix3d tranbRfX = new Matrix3d();
                            tranbRfX.setToSRM(new Point3d(1, 1, 1), 0, new Vector3d(panelPos, 0, 0));
                            panelParm.set("MTX", tranbRfX);
                        }
                    }
                    // GL_BAS names an optional base bar, which is drawn in the same section with
                    // its own placement.
                    DtaFilePointer fp_6 = DtaFilePointer.open(DtaType.kEntities, DtaFilePointer.kReadWrite, ax);
                    Ename _etyp_6 = new Ename();
                    if (fp_6 != null) fp_6.get("GL_BAS", ref _etyp_6);
                    DtaFilePointer.close(ref fp_6);
                    if (!Ename.isNullOrEmpty(_etyp_6))
                    {
                        DtaFilePointer baseFp = DtaFilePointer.open(DtaType.kEntityData, DtaFilePointer.kReadWrite, _etyp_6);
                        DtaFilePointer barFpBase = DtaFilePointer.open(DtaType.kParm, DtaFilePointer.kReadWrite, _etyp_6);
                        // The base bar's type comes from its entity NAME, or from XR when that
                        // read fails.
                        if (!baseFp.get("NAME", ref orParm))
                        {
                            barFpBase.get("XR", ref orParm);
                        }
                        barFp = DtaFilePointer.open(DtaType.kParm, DtaFilePointer.kReadWrite, orParm);

                        barFpObj = barFpBase.get(null);
                        barFpObj.set("VIEW", 3);
                        org = Main.gIntplan(um.translation().asPoint(), um.axis(2).asPoint(), fm.translation().asPoint(), fm.axis(0).asPoint(), true);
                        // The section frame is moved onto the bar's intersection point before the
                        // base bar is located in it.
                        um.setCoordSystem(org, um.axis(0), um.axis(1), um.axis(2));
                        Matrix3d panelBaseMtx = Main.gEMtx(_etyp_6);
                        org = Main.gIntplan(um.translation().asPoint(), um.axis(2).asPoint(), panelBaseMtx.translation().asPoint(), panelBaseMtx.axis(0).asPoint(), true);

                        // The base position is flattened into the section plane by setting z to 0.
                        Point3d pNts = new Point3d(org).transformBy(um.inverse());
                        pNts.z = 0.0;
                        fa = panelBaseMtx.axis(2);
                        fa.transformBy(um.inverse());

                        ang = Main.angle(Point3d.kOrigin, fa.asPoint()) - System.Math.PI / 2.0;
                        dir = xa.isEqualTo(panelBaseMtx.axis(0)) ? -1.0 : 1.0;
                        trana = new Matrix3d();
                        // Mirror, rotation and translation are worked out from the base bar's own
                        // frame, as for the main bar.
                        trana.setToSRM(new Point3d(dir, 1, 1), ang, new Vector3d(pNts.x, pNts.y, pNts.z));

                        barFpParm.set("MTX", trana);
                        BarAttachDlg.image_bar(csImg.gdx(), barFp, barFpParm);

                        DtaFilePointer.close(ref baseFp);
                        DtaFilePointer.close(ref barFpBase);
                    }
                    DtaFilePointer.close(ref barFp);
                    DtaFilePointer.close(ref barFpParm);
                }
                DtaFilePointer.close(ref fp);
            }
            // The panel is drawn from two in-memory pointers, one with the panel data and one with
            // the image parameters, including any MTX set above.
            DtaFilePointer igDataFp = DtaFilePointer.open(DtaType.kData, DtaFilePointer.kReadWrite);
            if (igDataFp != null) igDataFp.set(null, panelObj);
            DtaFilePointer igImgDtaFp = DtaFilePointer.open(DtaType.kData, DtaFilePointer.kReadWrite);
            if (igImgDtaFp != null) igImgDtaFp.set(null, panelParm);
            // The panel drawing is added to whatever the bar drawing left in csImg, then the view
            // is zoomed to fit.
            csImg.gdx().AddDisplayList(Main.gdx_image_by_type("PANEL", igDataFp, igImgDtaFp));
            DtaFilePointer.close(ref igDataFp);
            DtaFilePointer.close(ref igImgDtaFp);
            csImg.zoomExtents();
        }

        /// <summary>
        /// Draws the panel seen from the chosen view: the outline is extruded by the panel depth
        /// and its visible edges are drawn, followed by a marker at the active edge and a red
        /// circle and normal line near the panel's area centre.
        /// </summary>
        private void panelOrientImage(Ename obj, DataItem parm)
        {
            orientImg.gdx().clear();
            DtaFilePointer fp = null;
            if (!Ename.isNullOrEmpty(obj))
            {
                fp = DtaFilePointer.open(DtaType.kParm, DtaFilePointer.kReadWrite, obj);
            }

            // Without a panel object the extrusion depth stays 1.
            double unitScale = 1;
            if (fp != null)
            {
                lUnit pajUnit = Main.acadUnitGet();
                lUnit fileUnit = Main.acadUnitGet();
                // The panel's own INSUNIT, when present, is the unit its depth is given in; the
                // depth is then converted into drawing units.
                fp.get(new object[] { "", "INSUNIT" }, ref fileUnit);
                fp.get("D", ref unitScale);
                Main.acad_unit_cv(ref unitScale, fileUnit, pajUnit);

            }

            VertexArray vl = new VertexArray();
            // parm is the "*PANEL_EDIT*" map, so VL and MTX are the same outline and frame the
            // other handlers use.
            parm.get("VL", ref vl);

            Matrix3d m = new Matrix3d();
            parm.get("MTX", ref m);

            VertexArray tVl = new VertexArray(vl);
            // tVl is the outline in panel-plane coordinates; the copy keeps vl itself in world
            // coordinates.
            tVl.transformBy(m.inverse());

            ArrayList ext = Main.gVlExtmax(tVl);
            Point3d minExt = (Point3d)ext[0];
            Point3d maxExt = (Point3d)ext[1];
            // Marker size is a twentieth of the outline's extent diagonal. Example: extents (0,0)
            // to (1000,2000) give a diagonal of about 2236 and a size of about 112.
            double imgTol = minExt.distanceTo(maxExt) / 20;
            string view = "";
            parm.get("VIEW", ref view);
            // The inverse of the view direction matrix projects the solid into the image plane.
            Matrix3d ucsMtx = AthGdxBasics.cpl_g_mtx_view_dir(view).inverse();

            int vx = 0;
            parm.get("ACT_VX", ref vx);
            // vp is the midpoint of the active edge in panel-plane coordinates.
            Point3d vp = tVl.getVertex(vx).mid();

            // extrude the outline by the panel thickness and draw its visible edges
            Solid panelSolid = new Solid();
            // The negative depth extrudes the panel to the back side of its plane; the solid is
            // then moved into world space with MTX.
            panelSolid.extrude(new Vertex2Array(tVl), -unitScale, 0.0);
            panelSolid.transformBy(m);
            panelSolid.solid();
            Vertex2ArrayEx visibleVl = new Vertex2ArrayEx();
            Vertex2ArrayEx hiddenVl = new Vertex2ArrayEx();
            // Only the visible edges from the projection are drawn.
            panelSolid.project(ucsMtx, true, ref visibleVl, ref hiddenVl);
            for (int i = 0; i < visibleVl.len(); i++)
            {
                orientImg.gdx().imageVl(null, 0u, visibleVl.getVertexArrayEx(i).getVl());
            }

            // The edge midpoint is taken to world space and projected like the solid, so the
            // marker lands on the drawn outline.
            Point3d inPoint = new Point3d(vp).transformBy(m);

            vl = new VertexArray();
            Point3dArray inPtA = new Point3dArray();
            inPtA.append(inPoint);
            inPtA.append(inPoint);
            // Two identical points form a zero-length segment, which gives the projection call a
            // vertex list.
            vl.fromPoints(inPtA, true);

            // When the projection returns nothing, the unprojected world point is kept.
            vl = Main.gVlProjeMtx(vl, AthGdxBasics.cpl_g_mtx_view_dir(view), 0.1);

            if (vl.len() > 0)
                inPoint = new Point3d(vl.getVertex(0).p1);

            uint imgColor = 256;

            orientImg.gdx().imagePt(null, imgColor, inPoint, null, null, -10, 3);

            // The circle is built at the origin with a radius of the marker size and moved into
            // place below.
            VertexArray imgCirArray = Main.gOutline(22, new Point3d(0, 0, 0).asVector(), new double[] { -imgTol });
            Point3dArray tmpan2 = tVl.pts(true, 0.01);
            Statics staticAreaAttr = new Statics();
            // When the area statistics succeed, the circle and normal line sit at the outline's
            // centre point ps instead of the projected edge midpoint.
            if (Main.gPlStatics(tmpan2, ref staticAreaAttr))
                inPoint = new Point3d(staticAreaAttr.ps);

            // The circle is moved in panel-plane coordinates, then split, taken into world space
            // with MTX and projected into the view.
            imgCirArray.move(inPoint.asVector());
            imgCirArray = Main.gVlSplitDif(imgCirArray, 0.1);
            imgCirArray.transformBy(m);
            imgCirArray = Main.gVlProjeMtx(imgCirArray, AthGdxBasics.cpl_g_mtx_view_dir(view), 0.1);
            orientImg.gdx().imageVl(null, AthGdxBasics.flag_make(0u, color.Red), imgCirArray);

            VertexArray imgLnArray = new VertexArray();
            Point3dArray imgLnPtA = new Point3dArray();
            imgLnPtA.append(inPoint);
            // The second point lies one marker size along the panel-plane z axis, so after MTX the
            // line shows the panel normal.
            imgLnPtA.append(new Point3d(inPoint.x, inPoint.y, inPoint.z + imgTol));
            imgLnArray.fromPoints(imgLnPtA, true);

            // The line gets the same world transform and projection as the circle and is drawn in
            // red.
            imgLnArray.transformBy(m);
            imgLnArray = Main.gVlProjeMtx(imgLnArray, AthGdxBasics.cpl_g_mtx_view_dir(view), 0.1);
            orientImg.gdx().imageVl(null, AthGdxBasics.flag_make(0u, color.Red), imgLnArray);

            orientImg.zoomExtents();
        }

        /// <summary>
        /// Collects the bar elements that hold a panel: each BT entry with GEN TYPE "AXIS", GEN
        /// CONS "PANEL" and a non-zero GEN GD becomes an entry with its depth and frame, keyed by
        /// the BT name.
        /// </summary>
        private DataItem barFillAxis(DtaFilePointer objFp)
        {
            DataItem gdMap = new DataItem();

            // bestimmte Einheit, wenn nicht vorhanden standart digit
            lUnit base_u = Main.acadUnitGet();
            // The bar's own units, or drawing units when it names none, are the target unit for
            // every depth.
            Main.lobjUnit(objFp.get(null), ref base_u);

            object[] vBts = new object[0];
            objFp.dir("BT", ref vBts);
            foreach (string svBts in vBts)
            {
                string bts_GenTYPE = "";
                objFp.get(new object[] { "BT", svBts, "GEN", "TYPE" }, ref bts_GenTYPE);

                string bts_GenCONS = "";
                objFp.get(new object[] { "BT", svBts, "GEN", "CONS" }, ref bts_GenCONS);

                double bts_GenGD = 0.0;
                objFp.get(new object[] { "BT", svBts, "GEN", "GD" }, ref bts_GenGD);

                // An element with a zero depth is left out, so the result can be empty.
                if (bts_GenTYPE == "AXIS" && bts_GenCONS == "PANEL" && bts_GenGD != 0.0)
                {
                    // The depth is converted from the element's unit into the bar's unit before it
                    // is stored.
                    lUnit bts_unit = barBtUnit(objFp, "BT", svBts);
                    Main.acad_unit_cv(ref bts_GenGD, bts_unit, base_u);
                    Matrix3d axisOf = new Matrix3d();
                    // Without a stored MTX the element frame is worked out from the element data
                    // by gMtxLocal.
                    if (!objFp.get(new object[] { "BT", svBts, "MTX" }, ref axisOf))
                        axisOf = Main.gMtxLocal(objFp.get(new object[] { "BT", svBts }));

                    // Callers read "GD" and "MTX" under each key; panelCsLimImage uses only the
                    // frame.
                    gdMap.set(new object[] { svBts, "GD" }, bts_GenGD);
                    gdMap.set(new object[] { svBts, "MTX" }, axisOf);
                }
            }
            return gdMap;
        }

        /// <summary>
        /// Finds the unit of one bar element: referenced elements use the bar's units, DIN elements
        /// use millimetres, and every other type uses its own INSUNIT when present, else the bar's
        /// units.
        /// </summary>
        private lUnit barBtUnit(DtaFilePointer objFp, string grp, string bt)
        {
            lUnit base_u = Main.acadUnitGet();
            Main.lobjUnit(objFp.get(null), ref base_u);

            string bts_GenTYPE = "";
            objFp.get(new object[] { grp, bt, "GEN", "TYPE" }, ref bts_GenTYPE);

            lUnit unit_u = base_u;

            Ename xRef = new Ename();
            objFp.get(new object[] { grp, bt, "XREF" }, ref xRef);
            // A non-empty XREF keeps the bar's units and skips the type tests.
            if (Ename.isNullOrEmpty(xRef))
            {
                // DIN elements are always taken as millimetres, whatever INSUNIT they hold.
                if (bts_GenTYPE == "DIN")
                {
                    unit_u = lUnit.kMill;
                }
                else if (CplArray.Contains(new string[] { "HLBZ", "KLOTZ", "DICHT", "SILIKON", "BLECH", "FOLIE", "OUTLINE", "DM" }, bts_GenTYPE))
                {
                    // For these types unit_u starts at the bar's units and only changes when the
                    // element has an INSUNIT.
                    objFp.get(new object[] { grp, bt, "GEN", "INSUNIT" }, ref unit_u);
                }
                else if (bts_GenTYPE == "AXIS")
                {
                    objFp.get(new object[] { grp, bt, "GEN", "INSUNIT" }, ref unit_u);
                }
                else if (!objFp.get(new object[] { grp, bt, "GEN", "INSUNIT" }, ref unit_u)) unit_u = base_u;
            }
            // The result is the source unit for the acad_unit_cv call in barFillAxis.
            return unit_u;
        }
        #endregion
    }
}
