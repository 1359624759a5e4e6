/*
 * Drives a two-tab Windows Forms dialog that edits a HOLE object: a list of contours kept under
 * numbered "BT" keys in a data file opened on the edited entity, each with a source type, a
 * generator (GEN), a move, scale and rotation, and a derived MTX matrix. DlgInit opens the data
 * through Main.editObj and runs init to fill missing object and configuration defaults. It then
 * shows the tab recorded under *HOLE* MODE. Shared configuration keys under *HOLE* carry state
 * between the handlers: BT holds the active contour, SOURCE its type, and COUNTRY the label
 * language, with one cached generator per source type. Nearly every handler returns at once while
 * m_defaults_is_running is set, so the defaults routines can refill controls without their change
 * events writing back into the data. Buttons that leave the dialog store a code in m_ret and close
 * the form.
 */
using QuavaNorSharp.Basics;
using QuavaNorSharp.Controls;
using Ath_Net;
using Cpl_Net;
using QuavaNorSharp.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QuavaNorSharp.Dialoge
{
    /// <summary>
    /// Form for the hole/contour editor; the caller reads m_ret after Close to learn which button
    /// ended the dialog (2, 3, 4, 10 or 11 here).
    /// </summary>
    public class HoleDlg : CplForm
    {
        /// <summary>
        /// The object's data, read and written by every handler through path arrays such as { "BT",
        /// key, "MOV" }; the root record sits under the "" key. If Main.editObj fails in DlgInit,
        /// this keeps the instance created here.
        /// </summary>
        DtaFilePointer _editObjData = new DtaFilePointer();

        #region Constructor, Destructor & Dlg_Initialize
        public HoleDlg()
        {
            InitializeComponent();

            // Marked only after InitializeComponent has created every control the base class may
            // reach.
            m_isInitialized = true;
        }
        #pragma warning disable CS8625
        ~HoleDlg()
        {
            // Closes the data file opened in DlgInit when the form is finalized; Dispose below
            // does not touch it.
            DtaFilePointer.close(ref _editObjData);
        }
        #pragma warning restore CS8625
        /// <summary>
        /// Runs once per showing in a fixed order: captions and tooltips, opening the data, init to
        /// complete defaults, edit formats for the move and rotation boxes, and finally the tab and
        /// defaults for the stored mode.
        /// </summary>
        public override void DlgInit()
        {
            // HilfeTopic
            this.setFormText("ATH_DCL_BLCH_101", "Bearbeitungs-Manager");
            // Help topic key used by the base form.
            this.m_helpTopic = "~_HOLE";

            // Object Typ
            this.m_bez = "HOLE";

            // Resource bearbeiten
            setRscMAP();
            // Tooltips go through a separate TT map because these three are image buttons with no
            // caption.
            setTooltipMAP();

            // öffnet
            Ename editObj = new Ename();
            // Main.editObj fills editObj with the entity to edit; only on success is the data file
            // opened as read-write CSV data on that entity.
            if (Main.editObj(ref editObj, "HOLE"))
            {
                // DataFile
                _editObjData = DtaFilePointer.open(DtaType.kCsv, DtaFilePointer.kReadWrite, editObj, null);
            }

            // Initialisieren
            init();

            //   cplEditProp
            //   ~~~~~~~~~~~
            // x, y
            cplEditProp xyEdit = new cplEditProp();
            // The X and Y move boxes share one property set: the form's format, float input,
            // precision 1 and flag value 65.
            xyEdit.format = (lFormat)getFormat();
            xyEdit.type = cplTextBox.type.kFloat;
            xyEdit.prec = 1;
            xyEdit.flag = 65;
            movxTb.setEditFlags(xyEdit);
            movyTb.setEditFlags(xyEdit);
            // rot
            xyEdit.type = cplTextBox.type.kAngle;
            // The same property object is reused with its type switched to angle, so the rotation
            // box keeps the format, precision and flag set above.
            rotTb.setEditFlags(xyEdit);

            //   Tabulator aktualisieren
            //   ~~~~~~~~~~~~~~~~~~~~~~~
            string mode = "";
            // MODE is the tab chosen last, written by tabControl1_SelectedIndexChanged, so the
            // dialog reopens on that tab.
            Main.cfgGet(new object[] { "*HOLE*", "MODE" }, ref mode);
            // An empty MODE, as on first use, is treated as HOLE; a value other than HOLE, ADMIN
            // or empty leaves the designer's tab selected and runs no defaults.
            if (mode == "HOLE" || mode == "")
            {
                tabControl1.SelectedTab = holeTab;

                // Defaults
                defaults0();
                holeDefaults();
            }
            else if (mode == "ADMIN")
            {
                tabControl1.SelectedTab = adminTab;

                // Defaults
                defaults0();
                adminDefaults();
            }
        }
        /// <summary>
        /// Each entry links a control's Name to a message key and a German fallback caption; the
        /// "\\ &gt;" and "\\..." endings in keys sit beside the " &gt;" and "..." suffixes seen in
        /// the fallbacks.
        /// </summary>
        void setRscMAP()
        {
            this.RSC_MAP.Add(new CtrlResourceItem(blkInsBtn.Name, "ATH_DCL_BLCH_099\\ >", "Objekt >"));
            this.RSC_MAP.Add(new CtrlResourceItem(outlInsBtn.Name, "ATH_DCL_BLCH_100\\ >", "Konturen >"));
            this.RSC_MAP.Add(new CtrlResourceItem(gb1.Name, "ATH_CS_HOLE_001", "Darstellung"));
            this.RSC_MAP.Add(new CtrlResourceItem(kRadio.Name, "ATH_CS_HOLE_002", "Kontur"));
            this.RSC_MAP.Add(new CtrlResourceItem(fRadio.Name, "ATH_CS_HOLE_003", "Gefüllt"));
            this.RSC_MAP.Add(new CtrlResourceItem(sRadio.Name, "ATH_CS_HOLE_004", "Schraffiert"));
            this.RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
            this.RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));
            this.RSC_MAP.Add(new CtrlResourceItem(holeTab.Name, "ATH_DCL_BLCH_091", "Konturen"));
            this.RSC_MAP.Add(new CtrlResourceItem(gb4.Name, "ATH_DCL_BLCH_095", "Verschiebung"));
            this.RSC_MAP.Add(new CtrlResourceItem(gb5.Name, "ATH_DCL_BLCH_096", "Drehung"));
            this.RSC_MAP.Add(new CtrlResourceItem(gb6.Name, "ATH_DCL_BLCH_097", "Spiegelung"));
            this.RSC_MAP.Add(new CtrlResourceItem(adminTab.Name, "ATH_DCL_BLCH_080", "Verwaltung"));
            this.RSC_MAP.Add(new CtrlResourceItem(gb8.Name, "ATH_DCL_BLCH_002", "Eigenschaften"));
            this.RSC_MAP.Add(new CtrlResourceItem(lbl4.Name, "ATH_DCL_BLCH_081", "Name"));
            this.RSC_MAP.Add(new CtrlResourceItem(lbl5.Name, "ATH_DCL_BLCH_089", "Ordner"));
            this.RSC_MAP.Add(new CtrlResourceItem(lbl6.Name, "ATH_DCL_BLCH_087", "Bezeichnung"));
            this.RSC_MAP.Add(new CtrlResourceItem(btn_order.Name, "ATH_DCL_BLCH_088\\...", "Artikel..."));
            this.RSC_MAP.Add(new CtrlResourceItem(restoreBtn.Name, "ATH_DCL_BLCH_082", "Holen ..."));
            this.RSC_MAP.Add(new CtrlResourceItem(saveBtn.Name, "ATH_DCL_BLCH_083", "Speichern..."));
            this.RSC_MAP.Add(new CtrlResourceItem(objectBtn.Name, "ATH_DCL_BLCH_130\\ <", "Objekt <"));
            this.RSC_MAP.Add(new CtrlResourceItem(resetBtn.Name, "ATH_DCL_BLCH_086", "Reset"));
            // The finished map is passed with the "RSC" tag to upd over the form's controls.
            upd("RSC", this.Controls);
        }
        void setTooltipMAP()
        {
            this.TT_MAP.Add(new CtrlResourceItem(layerBtn.Name, "ATH_MFC_MAT_009", "Layer"));
            this.TT_MAP.Add(new CtrlResourceItem(hatchBtn.Name, "ATH_MFC_MAT_010", "Schraffur"));
            this.TT_MAP.Add(new CtrlResourceItem(txtgenBtn.Name, "ATH_MFC_MAT_011", "Beschriftung"));
            upd("TT", this.Controls);
        }

        #endregion

        #region ContextMenu
        /// <summary>
        /// Captions are fetched on every opening of the list's context menu; this handler has no
        /// m_defaults_is_running guard.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            addContextMenu.Text = Main.msgGet("ATH_DCL_ST3D_082", "Hinzu");
            remContextMenu.Text = Main.msgGet("ATH_DCL_0000_044", "Entf");
            objectsContextMenu.Text = Main.msgGet("ATH_BAR_056", "Objekte") + " <";

            // Enabled
            objectsContextMenu.Enabled = !isSubDlg();
        }
        #endregion

        #region Click Events
        /// <summary>
        /// After a favorite is restored, controls are refreshed for the mode in configuration; when
        /// MODE is absent, only defaults0 runs, since modus stays empty.
        /// </summary>
        private void athFavoritCtrl1_RestoreBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            string modus = "";
            Main.cfgGet(new object[] { "*HOLE*", "MODE" }, ref modus);

            // Defaults
            defaults0();
            if (modus == "HOLE")
                holeDefaults();
            else if (modus == "ADMIN")
                adminDefaults();
        }
        /// <summary>
        /// Writes the draw style letter into the root record; defaults0 reads DRAW back to tick the
        /// matching radio, and the preview is rebuilt for the stored mode.
        /// </summary>
        private void kRadio_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            _editObjData.set(new object[] { "", "DRAW" }, "K");

            string mode = "";
            Main.cfgGet(new object[] { "*HOLE*", "MODE" }, ref mode);

            // Defaults
            updateImage(mode);
        }
        /// <summary>
        /// Same as kRadio_CheckedChanged with the letter "F".
        /// </summary>
        private void fRadio_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            _editObjData.set(new object[] { "", "DRAW" }, "F");

            string mode = "";
            Main.cfgGet(new object[] { "*HOLE*", "MODE" }, ref mode);

            // Defaults
            updateImage(mode);
        }
        /// <summary>
        /// Same as kRadio_CheckedChanged with the letter "S".
        /// </summary>
        private void sRadio_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            _editObjData.set(new object[] { "", "DRAW" }, "S");

            string mode = "";
            Main.cfgGet(new object[] { "*HOLE*", "MODE" }, ref mode);

            // Defaults
            updateImage(mode);
        }
        /// <summary>
        /// The layer dialog edits a copy of the root record obtained through genFromObj; only when
        /// it reports success is the edited item written back to the root and the preview redrawn.
        /// </summary>
        private void layerBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            // Gen
            DataItem gen = genFromObj(_editObjData);
            if (layerBtn.openDlg("HOLE", ref gen))
            {
                // Set
                _editObjData.set("", gen);

                string mode = "";
                Main.cfgGet(new object[] { "*HOLE*", "MODE" }, ref mode);

                // Defaults
                updateImage(mode);
            }
        }
        /// <summary>
        /// Same flow as layerBtn_Click, using the hatch dialog.
        /// </summary>
        private void hatchBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            // Gen
            DataItem gen = genFromObj(_editObjData);
            if (hatchBtn.openDlg("HOLE", ref gen))
            {
                // Set
                _editObjData.set("", gen);

                string mode = "";
                Main.cfgGet(new object[] { "*HOLE*", "MODE" }, ref mode);

                // Defaults
                updateImage(mode);
            }
        }
        /// <summary>
        /// Unlike the layer and hatch buttons, the text dialog gets the unstripped root record and
        /// a success is followed by a full holeDefaults refresh, which rebuilds the list labels as
        /// well as the preview.
        /// </summary>
        private void txtgenBtn_Click_1(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            // Gen
            DataItem gen = _editObjData.get("");
            if (txtgenBtn.openDlg("HOLE", ref gen))
            {
                // Set
                _editObjData.set("", gen);

                // Defaults
                holeDefaults();
            }
        }
        /// <summary>
        /// Ends the dialog with return code 10; defaults0 enables this button only when not a
        /// sub-dialog, no ORIG entry exists and at least one contour is present.
        /// </summary>
        private void blkInsBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            // m_ret
            this.m_ret = 10;

            // End
            Close();
        }
        /// <summary>
        /// Ends the dialog with return code 11 under the same enabling rule as blkInsBtn.
        /// </summary>
        private void outlInsBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            // m_ret
            this.m_ret = 11;

            // End
            Close();
        }
        #endregion

        #region SelectedIndexChanged Events
        /// <summary>
        /// Persists the chosen tab as MODE before refreshing, so both DlgInit and the favorite
        /// restore see the same mode.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            if (tabControl1.SelectedTab == holeTab)
            {
                Main.cfgSet(new object[] { "*HOLE*", "MODE" }, "HOLE");

                // Defaults
                defaults0();
                holeDefaults();
            }
            else if (tabControl1.SelectedTab == adminTab)
            {
                Main.cfgSet(new object[] { "*HOLE*", "MODE" }, "ADMIN");

                // Defaults
                defaults0();
                adminDefaults();
            }
        }
        /// <summary>
        /// Refreshes controls common to both tabs: the insert buttons, preview enabling and the
        /// draw-style group. It sets the guard flag first so the radio changes below do not write
        /// DRAW back.
        /// </summary>
        void defaults0()
        {
            m_defaults_is_running = true;

            // sourceLst()
            sourceLst();

            // modus
            string modus = "";
            // Ensures MODE exists in configuration, writing HOLE when it is absent.
            if (!Main.cfgGet(new object[] { "*HOLE*", "MODE" }, ref modus))
            {
                Main.cfgSet(new object[] { "*HOLE*", "MODE" }, "HOLE");

                // modus
                modus = "HOLE";
            }

            // obj_keyList
            object[] obj_keyList = new object[0];

            // 
            _editObjData.dir("BT", ref obj_keyList);

            // is_drill
            bool is_drill = true;
            // is_drill stays true only if every contour's GEN TYPE is DRILL. Example: keys 1 and 2
            // with types DRILL and OUTLINE give false. With no contours it stays true, so the
            // drawing-style controls are disabled.
            foreach (object btNr in obj_keyList)
            {
                // typ
                string typ = "";
                _editObjData.get(new object[] { "BT", btNr, "GEN", "TYPE" }, ref typ);
                if (typ == "" || typ != "DRILL")
                {
                    is_drill = false;
                }
            }

            // imgDp
            imgDp.Enabled = obj_keyList.Length != 0;

            // editBlkData
            Ename editBlkData = new Ename();
            // An ORIG entry under *HOLE* disables both insert buttons, as do sub-dialog mode and
            // an empty contour list.
            bool is_editBlkData = Main.cfgGet(new object[] { "*HOLE*", "ORIG" }, ref editBlkData);

            // insert
            if (isSubDlg() | is_editBlkData | obj_keyList.Length == 0)
            {
                blkInsBtn.Enabled = outlInsBtn.Enabled = false;
            }
            else
            {
                blkInsBtn.Enabled = outlInsBtn.Enabled = true;
            }

            // Draw
            string draw = "K";
            _editObjData.get(new object[] { "", "DRAW" }, ref draw);
            // Exactly one radio is ticked only when DRAW is K, F or S; any other stored value
            // leaves all three unticked.
            kRadio.Checked = draw == "K";
            fRadio.Checked = draw == "F";
            sRadio.Checked = draw == "S";
            foreach (Control ctrl in new Control[] { kRadio, fRadio, sRadio, layerBtn, hatchBtn, txtgenBtn })
            {
                ctrl.Enabled = !is_drill;
            }

            // Clearing the flag here re-enables every guarded handler.
            m_defaults_is_running = false;
        }
        /// <summary>
        /// Rebuilds the preview. In HOLE mode a temporary configuration item carries the active
        /// contour key as ACT and COORD set to 1 to the image builder; in ADMIN mode an empty item
        /// is passed. The view is then zoomed to its extents.
        /// </summary>
        void updateImage(string mode)
        {
            // actBt
            string actBt = "";
            Main.cfgGet(new object[] { "*HOLE*", "BT" }, ref actBt);

            // editBar
            DtaFilePointer editBar = new DtaFilePointer();
            imgDp.gdx().clear();
            if (mode == "HOLE")
            {
                editBar = DtaFilePointer.open(DtaType.kCfg, DtaFilePointer.kReadWrite);
                editBar.set("ACT", actBt);
                editBar.set("COORD", 1);
            }
            imgDp.gdx().AddDisplayList(Main.gdx_image_by_type("HOLE", _editObjData, editBar));

            // ZoomExtents
            imgDp.zoomExtents();
        }
        void holeLstLb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            // obj_keyList
            object[] obj_keyList = new object[0];
            if (_editObjData is not null)
            {
                _editObjData.dir("BT", ref obj_keyList);
                Array.Sort(obj_keyList, new AlphanumericComparer());
            }

            // actBt
            string actBt = "";
            Main.cfgGet(new object[] { "*HOLE*", "BT" }, ref actBt);

            // sourceLst
            sourceLst();

            // source
            string source = "";
            Main.cfgGet(new object[] { "*HOLE*", "SOURCE" }, ref source);

            // value
            string value = "";
            // When the index is not below the key count, value stays empty and every lookup below
            // uses the "" contour key.
            if (obj_keyList.Length != 0 && obj_keyList.Length > holeLstLb.SelectedIndex)
            {
                // value
                value = (string)obj_keyList[holeLstLb.SelectedIndex];
            }

            // typ
            if (!_editObjData.get(new object[] { "BT", value, "GEN", "TYPE" }, ref source))
            {
                source = "DWG";
            }

            // mov
            Point3d mov = Point3d.kOrigin;
            // MOV, SCAL and ROT are copied only when present, so a contour missing one keeps the
            // configuration's previous value.
            if (_editObjData.get(new object[] { "BT", value, "MOV" }, ref mov))
            {
                Main.cfgSet(new object[] { "*HOLE*", "MOV" }, mov);
            }

            // scal
            Vector3d scal = new Vector3d(1, 1, 1);
            if (_editObjData.get(new object[] { "BT", value, "SCAL" }, ref scal))
            {
                Main.cfgSet(new object[] { "*HOLE*", "SCAL" }, scal);
            }

            // rot
            double rot = 0;
            if (_editObjData.get(new object[] { "BT", value, "ROT" }, ref rot))
            {
                Main.cfgSet(new object[] { "*HOLE*", "ROT" }, rot);
            }

            // source
            Main.cfgSet(new object[] { "*HOLE*", "SOURCE" }, source);

            // gen
            if (source == "DWG")
            {
                // gen
                Vertex2Array gen = new Vertex2Array();
                // DWG geometry is read as a Vertex2Array, every other type as a DataItem, and
                // cached under the key named by the source.
                _editObjData.get(new object[] { "BT", value, "GEN" }, ref gen);
                Main.cfgSet(new object[] { "*HOLE*", source }, gen);
            }
            else
            {
                // gen
                DataItem gen = _editObjData.get(new object[] { "BT", value, "GEN" });
                Main.cfgSet(new object[] { "*HOLE*", source }, gen);
            }

            // bt
            Main.cfgSet(new object[] { "*HOLE*", "BT" }, value);

            // Defaults
            holeDefaults();
        }
        #endregion

        #region ContextMenu Events

        /// <summary>
        /// Adds a contour numbered one above the highest existing key. If a contour is active, its
        /// whole record is copied; otherwise a new record gets an identity transform and the cached
        /// generator for the current SOURCE. MTX is then computed, the new key made active and both
        /// defaults routines rerun.
        /// </summary>
        void addContextMenu_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            // obj_keyList
            object[] obj_keyList = new object[0];
            if (_editObjData is not null)
            {
                _editObjData.dir("BT", ref obj_keyList);
                // A key "0" is left out when searching for the highest number.
                if (CplArray.Contains(obj_keyList, "0"))
                {
                    // obj_keyList
                    obj_keyList = CplArray.Remove(obj_keyList, "0");
                }
                Array.Sort(obj_keyList, new AlphanumericComparer());
            }

            // actBt
            string actBt = "";
            Main.cfgGet(new object[] { "*HOLE*", "BT" }, ref actBt);

            // source
            string source = "";
            Main.cfgGet(new object[] { "*HOLE*", "SOURCE" }, ref source);

            // newKey
            string newKey = "1";
            // Keys must convert with Convert.ToInt32. Example: keys "1", "2", "10" sort
            // alphanumerically as 1, 2, 10, so newKey is "11"; with no keys newKey stays "1".
            if (obj_keyList.Length != 0)
            {
                // sort
                Array.Sort(obj_keyList, new AlphanumericComparer());

                // newKey
                newKey = (Convert.ToInt32(obj_keyList[obj_keyList.Length - 1]) + 1).ToString();
            }

            if (actBt.Length > 0)
            {
                // copies
                _editObjData.set(new object[] { "BT", newKey }, _editObjData.get(new object[] { "BT", actBt }));
            }
            else
            {
                // mov
                _editObjData.set(new object[] { "BT", newKey, "MOV" }, Point3d.kOrigin);

                // scal
                _editObjData.set(new object[] { "BT", newKey, "SCAL" }, new Vector3d(1, 1, 1));

                // rot
                _editObjData.set(new object[] { "BT", newKey, "ROT" }, 0.0);

                // gen
                if (source == "DWG")
                {
                    // gen
                    Vertex2Array gen = new Vertex2Array();
                    // A DWG generator is read back from the cache as a Vertex2Array; other types
                    // are stored as the raw cached value.
                    Main.cfgGet(new object[] { "*HOLE*", source }, ref gen);
                    _editObjData.set(new object[] { "BT", newKey, "GEN" }, gen);
                }
                else
                {
                    // gen
                    var gen = Main.cfgGet(new object[] { "*HOLE*", source });
                    _editObjData.set(new object[] { "BT", newKey, "GEN" }, gen);
                }
            }

            // mtx
            Matrix3d mtx = Main.gMtxLocal(_editObjData.get(new object[] { "BT", newKey }));
            // MTX is always rebuilt from the full new record, whether copied or built from
            // defaults.
            _editObjData.set(new object[] { "BT", newKey, "MTX" }, mtx);

            // SYS.KEY
            Main.cfgSet(new object[] { "*HOLE*", "BT" }, newKey);

            // Defaults
            defaults0();
            holeDefaults();
        }
        
        /// <summary>
        /// Deletes the active contour and picks a neighbour to activate: the key after it in sorted
        /// order, or else the last remaining key. Example: keys 1, 2, 3 with 2 active give nextBt
        /// "3"; with 3 active there is no following key, so the last remaining key "2" is chosen.
        /// </summary>
        void remContextMenu_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            // obj_keyList
            object[] obj_keyList = new object[0];
            if (_editObjData is not null)
            {
                _editObjData.dir("BT", ref obj_keyList);
                Array.Sort(obj_keyList, new AlphanumericComparer());
            }

            // actBt
            string actBt = "";
            Main.cfgGet(new object[] { "*HOLE*", "BT" }, ref actBt);

            // nextBt
            string nextBt = "";
            if (CplArray.Contains(obj_keyList, actBt))
            {
                // actIndex
                int actIndex = CplArray.IndexOf(obj_keyList, actBt);
                if (actIndex < obj_keyList.Length - 1)
                {
                    // defIndex
                    nextBt = (string)obj_keyList[actIndex + 1];
                }

                // obj_keyList
                obj_keyList = CplArray.RemoveAt(obj_keyList, actIndex);
            }

            // Default
            if (nextBt.Length == 0 && obj_keyList.Length != 0)
            {
                // defIndex
                nextBt = (string)obj_keyList[obj_keyList.Length - 1];
            }

            // typ
            string typ = "DWG";
            if (nextBt.Length > 0)
                _editObjData.get(new object[] { "BT", nextBt, "GEN", "TYPE" }, ref typ);

            // ! Del 
            _editObjData.set(new object[] { "BT", actBt }, null);

            // BTNr
            int nextIndex = -1;
            // With a remaining contour, keys are renumbered; with none, nextIndex stays -1 and BT
            // is written as null.
            if (nextBt.Length > 0)
            {
                // nextIndex
                nextIndex = CplArray.IndexOf(obj_keyList, nextBt);

                // Sort
                btRenumber(_editObjData);
            }
            Main.cfgSet(new object[] { "*HOLE*", "BT" }, nextIndex == -1 ? null : nextBt);

            // Defaults
            defaults0();
            holeDefaults();
        }
        /// <summary>
        /// Ends the dialog with return code 4; the menu item is disabled in sub-dialog mode by the
        /// opening handler.
        /// </summary>
        void objectsContextMenu_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            // m_ret
            this.m_ret = 4;

            // End
            Close();
        }
        #endregion

        #region Click Events
        /// <summary>
        /// Switches the active contour's source type. Choosing DWG in a sub-dialog is refused by
        /// reloading the combo through holeDefaults. OUTLINE and DRILL open the object editor on
        /// the cached generator; other values close the dialog with code 2.
        /// </summary>
        private void sourceCb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            // sourceLst
            DataItem sourceLst = HoleDlg.sourceLst();

            // source
            string source = "";
            Main.cfgGet(new object[] { "*HOLE*", "SOURCE" }, ref source);

            // bt
            string bt = "";
            Main.cfgGet(new object[] { "*HOLE*", "BT" }, ref bt);
            // With no active contour, the edit targets key "1".
            bt = ( bt.Length == 0 ? "1" : bt );

            // key_list
            object[] key_list = new object[0];
            // The combo index is mapped to the sourceLst key order, the same list
            // addDataItemValues fills the combo from.
            sourceLst.getKeyList(ref key_list);

            // value
            string value = "";
            if (key_list.Length != 0 && key_list.Length > sourceCb.SelectedIndex)
            {
                // value
                value = (string)key_list[sourceCb.SelectedIndex];
            }

            // Re-selecting the current source does nothing.
            if (value != source)
            {
                if (isSubDlg() && value == "DWG")
                {
                    holeDefaults();
                    return;
                }
                else if (value == "OUTLINE")
                {
                    // outline
                    DataItem outl = LspFcn.athObjEdit(Main.cfgGet(new object[] { "*HOLE*", "OUTLINE" }), 1);
                    // A null from the editor means it was left without a result; the combo is then
                    // set back to the previous source.
                    if (outl is not null)
                    {
                        // Reduce
                        Main.objGenReduce(ref outl);

                        // Set
                        Main.cfgSet(new object[] { "*HOLE*", "OUTLINE" }, outl);
                        _editObjData.set(new object[] { "BT", bt, "GEN" }, outl);

                        // Defaults
                        defaults0();
                        holeDefaults();
                    }
                    else
                    {
                        sourceCb.selectDataItemKey(source, sourceLst);
                    }
                }
                else if (value == "DRILL")
                {
                    // drill
                    DataItem drill = Main.cfgGet(new object[] { "*HOLE*", "DRILL" });
                    // The edited drill gets VIEW = 1; a reduced copy of it becomes the cached
                    // DRILL default, while the contour stores the full edited generator.
                    DataItem drillGen = LspFcn.athObjEdit(drill, 1);
                    if (drillGen is not null)
                    {
                        // VIEW
                        drillGen.set("VIEW", 1);

                        // drill
                        drill = new DataItem(drillGen);

                        // Reduce
                        Main.objGenReduce(ref drill);

                        // Set
                        Main.cfgSet(new object[] { "*HOLE*", "DRILL" }, drill);
                        _editObjData.set(new object[] { "BT", bt, "GEN" }, drillGen);

                        // Defaults
                        defaults0();
                        holeDefaults();
                    }
                    else
                    {
                        sourceCb.selectDataItemKey(source, sourceLst);
                    }
                }
                else
                {
                    this.m_ret = 2;
                    Close();
                }
            }
        }
        /// <summary>
        /// Re-edits the current source's generator without changing the type, with the same OUTLINE
        /// and DRILL steps as sourceCb_SelectedIndexChanged; any other source closes with code 2.
        /// Nothing changes if the editor returns null.
        /// </summary>
        private void detailBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            // sourceLst
            sourceLst();

            // source
            string source = "";
            Main.cfgGet(new object[] { "*HOLE*", "SOURCE" }, ref source);

            // bt
            string bt = "";
            Main.cfgGet(new object[] { "*HOLE*", "BT" }, ref bt);

            if ("OUTLINE" == source)
            {
                // outl
                DataItem outl = LspFcn.athObjEdit(Main.cfgGet(new object[] { "*HOLE*", "OUTLINE" }), 1);

                if (outl is not null)
                {
                    // outl
                    Main.objGenReduce(ref outl);

                    // Set
                    Main.cfgSet(new object[] { "*HOLE*", "OUTLINE" }, outl);
                    _editObjData.set(new object[] { "BT", bt, "GEN" }, outl);

                    // Defaults
                    holeDefaults();
                }
            }
            else if ("DRILL" == source)
            {
                // drilli
                DataItem drill = Main.cfgGet(new object[] { "*HOLE*", "DRILL" });
                DataItem drillGen = LspFcn.athObjEdit(drill, 1);

                if (drillGen is not null)
                {
                    // VIEW
                    drillGen.set("VIEW", 1);

                    // drill
                    drill = new DataItem(drillGen);

                    // Reduce
                    Main.objGenReduce(ref drill);

                    Main.cfgSet(new object[] { "*HOLE*", "DRILL" }, drill);
                    _editObjData.set(new object[] { "BT", bt, "GEN" }, drillGen);

                    // Defaults
                    holeDefaults();
                }
            }
            else
            {
                this.m_ret = 2;
                Close();
            }
        }
        /// <summary>
        /// Switches the move boxes to X/Y entry by clearing the POLAR flag, which lives under
        /// ATH_MENU rather than *HOLE*, and redisplays the active contour's MOV.
        /// </summary>
        private void rectRadio_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            // pt
            Point3d pt = Point3d.kOrigin;

            // actBt
            string bt = "";
            if (Main.cfgGet(new object[] { "*HOLE*", "BT" }, ref bt))
            {
                _editObjData.get(new object[] { "BT", bt, "MOV" }, ref pt);
            }

            // bool
            Main.cfgSet(new object[] { "ATH_MENU", "POLAR" }, null);

            // Defaults
            origDefaults(pt, false, lUnit.kUnitless);
        }
        /// <summary>
        /// Sets POLAR to 1 and redisplays the active contour's MOV as distance and angle from the
        /// origin.
        /// </summary>
        private void polarRadio_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            // pt
            Point3d pt = Point3d.kOrigin;

            // actBt
            string bt = "";
            if (Main.cfgGet(new object[] { "*HOLE*", "BT" }, ref bt))
            {
                _editObjData.get(new object[] { "BT", bt, "MOV" }, ref pt);
            }

            // bool
            Main.cfgSet(new object[] { "ATH_MENU", "POLAR" }, 1);

            // Defaults
            origDefaults(pt, true, lUnit.kUnitless);
        }
        /// <summary>
        /// Writes the first move box into MOV. In polar mode the box holds the distance and the
        /// angle is kept: MOV (3,4) has distance 5, and entering 10 gives (6,8). In X/Y mode only x
        /// changes. MTX is then recomputed from the updated record.
        /// </summary>
        private void movxTb_Validating(object sender, CancelEventArgs e)
        {
            if (m_defaults_is_running)
                return;

            // isPolar
            bool isPolar = false;
            Main.cfgGet(new object[] { "ATH_MENU", "POLAR" }, ref isPolar);

            // originPt
            Point3d originPt = Point3d.kOrigin;

            // actBt
            string bt = "";
            if (Main.cfgGet(new object[] { "*HOLE*", "BT" }, ref bt))
            {
                _editObjData.get(new object[] { "BT", bt, "MOV" }, ref originPt);
            }

            // Value
            double value = 0;

            if (isPolar)
            {
                value = Point3d.kOrigin.distanceTo(originPt);
                // value holds the current distance or x before getVal reads the box into it.
                movxTb.getVal(ref value);
                double alpha = Main.angle(Point3d.kOrigin, originPt);

                // originPt
                originPt = Main.polar(Point3d.kOrigin, alpha, value);
            }
            else
            {
                value = originPt.x;
                movxTb.getVal(ref value);
                originPt.x = value;
            }

            // mov, eoedCh
            _editObjData.set(new object[] { "BT", bt, "MOV" }, originPt);

            // mtx
            Matrix3d mtx = Main.gMtxLocal(_editObjData.get(new object[] { "BT", bt }));
            _editObjData.set(new object[] { "BT", bt, "MTX" }, mtx);

            // Defaults
            holeDefaults();
        }
        /// <summary>
        /// Writes the second move box into MOV. In polar mode the box holds the angle and the
        /// radius is kept: MOV (3,4) has radius 5, and a right angle gives (0,5). In X/Y mode only
        /// y changes.
        /// </summary>
        private void movyTb_Validating(object sender, CancelEventArgs e)
        {
            if (m_defaults_is_running)
                return;

            // isPolar
            bool isPolar = false;
            Main.cfgGet(new object[] { "ATH_MENU", "POLAR" }, ref isPolar);

            // originPt
            Point3d originPt = Point3d.kOrigin;

            // actBt
            string bt = "";
            if (Main.cfgGet(new object[] { "*HOLE*", "BT" }, ref bt))
            {
                _editObjData.get(new object[] { "BT", bt, "MOV" }, ref originPt);
            }

            // Value
            double value = 0;

            if (isPolar)
            {
                value = Main.angle(Point3d.kOrigin, originPt);
                movyTb.getVal(ref value);
                double radius = Point3d.kOrigin.distanceTo(originPt);

                // originPt
                originPt = Main.polar(Point3d.kOrigin, value, radius);
            }
            else
            {
                value = originPt.y;
                movyTb.getVal(ref value);
                originPt.y = value;
            }

            // mov, eoedCh
            _editObjData.set(new object[] { "BT", bt, "MOV" }, originPt);

            // mtx
            Matrix3d mtx = Main.gMtxLocal(_editObjData.get(new object[] { "BT", bt }));
            _editObjData.set(new object[] { "BT", bt, "MTX" }, mtx);

            // Defaults
            holeDefaults();
        }
        /// <summary>
        /// Stores the rotation box as ROT for the active contour and recomputes MTX, keeping the
        /// matrix in step with the values it is built from.
        /// </summary>
        private void rotTb_Validating(object sender, CancelEventArgs e)
        {
            if (m_defaults_is_running)
                return;

            // actBt
            string bt = "";
            Main.cfgGet(new object[] { "*HOLE*", "BT" }, ref bt);

            double value = 0;
            rotTb.getVal(ref value);

            // rot
            _editObjData.set(new object[] { "BT", bt, "ROT" }, value);

            // mtx
            Matrix3d mtx = Main.gMtxLocal(_editObjData.get(new object[] { "BT", bt }));
            _editObjData.set(new object[] { "BT", bt, "MTX" }, mtx);

            // Defaults
            holeDefaults();
        }
        /// <summary>
        /// Mirroring is the sign of the scale's x component, and the magnitude is replaced: SCAL
        /// (2,1,1) becomes (-1,1,1) when ticked and (1,1,1) when cleared.
        /// </summary>
        private void mirxChk_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            // obj_keyList
            object[] obj_keyList = new object[0];
            if (_editObjData is not null)
            {
                _editObjData.dir("BT", ref obj_keyList);
                Array.Sort(obj_keyList, new AlphanumericComparer());
            }

            // scal
            Vector3d scal = new Vector3d(1.0, 1.0, 1.0);

            // actBt
            string bt = "";
            if (Main.cfgGet(new object[] { "*HOLE*", "BT" }, ref bt))
            {
                _editObjData.get(new object[] { "BT", bt, "SCAL" }, ref scal);
            }

            // value
            scal.x = mirxChk.Checked ? -1 : 1;

            // mov, eoedCh
            _editObjData.set(new object[] { "BT", bt, "SCAL" }, scal);

            // mtx
            Matrix3d mtx = Main.gMtxLocal(_editObjData.get(new object[] { "BT", bt }));
            _editObjData.set(new object[] { "BT", bt, "MTX" }, mtx);

            // Defaults
            holeDefaults();
        }
        /// <summary>
        /// Same as mirxChk_CheckedChanged for the y component.
        /// </summary>
        private void miryChk_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            // scal
            Vector3d scal = new Vector3d(1.0, 1.0, 1.0);

            // actBt
            string bt = "";
            if (Main.cfgGet(new object[] { "*HOLE*", "BT" }, ref bt))
            {
                _editObjData.get(new object[] { "BT", bt, "SCAL" }, ref scal);
            }

            // value
            scal.y = miryChk.Checked ? -1 : 1;

            // mov, eoedCh
            _editObjData.set(new object[] { "BT", bt, "SCAL" }, scal);

            // mtx
            Matrix3d mtx = Main.gMtxLocal(_editObjData.get(new object[] { "BT", bt }));
            _editObjData.set(new object[] { "BT", bt, "MTX" }, mtx);

            // Defaults
            holeDefaults();
        }
        #endregion

        /// <summary>
        /// Refreshes the contour tab. It validates the active key, decides and stores SOURCE,
        /// rebuilds the list and preview, enables controls and finally calls mtxDefaults for the
        /// transform boxes.
        /// </summary>
        void holeDefaults()
        {
            m_defaults_is_running = true;

            // obj_keyList
            object[] obj_keyList = new object[0];
            if (_editObjData is not null)
            {
                _editObjData.dir("BT", ref obj_keyList);
                Array.Sort(obj_keyList, new AlphanumericComparer());
            }

            // SYS.KEY
            string bt = "";
            Main.cfgGet(new object[] { "*HOLE*", "BT" }, ref bt);
            // A BT value not among the keys falls back to the first sorted key; with no keys, bt
            // keeps its stored value.
            if (!CplArray.Contains(obj_keyList, bt) && obj_keyList.Length != 0)
            {
                // Default
                bt = ((string)obj_keyList[0]);
            }

            // sourceLst()
            DataItem sourceLst = HoleDlg.sourceLst();
            sourceCb.addDataItemValues(sourceLst);

            // typ
            string typ = "";
            bool is_drill;
            // The source type comes from the active contour's TYPE, or DWG for a contour without
            // one, or the first source key when there is no active contour.
            if (bt.Length > 0 && _editObjData.get(new object[] { "BT", bt, "GEN", "TYPE" }, ref typ))
            {
                _editObjData.get(new object[] { "BT", bt, "GEN", "TYPE" }, ref typ);
            }
            else if (bt.Length > 0)
            {
                // typ
                typ = "DWG";
            }
            else
            {
                // key_list
                object[] key_list = new object[0];
                sourceLst.getKeyList(ref key_list);

                if (key_list.Length != 0)
                {
                    // Default
                    typ = ((string)key_list[0]);
                }
            }

            // source, actBt
            Main.cfgSet(new object[] { "*HOLE*", "SOURCE" }, typ);
            Main.cfgSet(new object[] { "*HOLE*", "BT" }, bt);

            // selectDataItemKey
            sourceCb.selectDataItemKey(typ, sourceLst);

            // Sichten
            detailBtn.Enabled = (isSubDlg() && typ == "DWG" ? false : true);

            // holeLstLb
            is_drill = true;
            holeLstLb.Items.Clear();
            // Keys are cast to string here, so every BT key must be a string.
            foreach (string bto in obj_keyList)
            {
                // genLabel
                string genLabel = outlLabel(_editObjData.get(new object[] { "BT", bto, "GEN" }));
                // Contours with an empty label are listed by their key, so the rows stay in key
                // order.
                if (genLabel.Length > 0)
                {
                    holeLstLb.Items.Add(genLabel);
                }
                else
                {
                    holeLstLb.Items.Add(bto);
                }

                // typ
                string btTyp = "";
                _editObjData.get(new object[] { "BT", bto, "GEN", "TYPE" }, ref btTyp);
                if (btTyp == "" || btTyp != "DRILL")
                {
                    is_drill = false;
                }
            }

            // objLabelLbl
            objLabelLbl.Text = Main.objLabelHeader(genFromObj(_editObjData));

            // SELECTED
            if (obj_keyList.Length != 0)
            {
                // The listbox row is selected while the guard flag is set, so
                // holeLstLb_SelectedIndexChanged does not run again.
                if (CplArray.Contains(obj_keyList, bt))
                {
                    // selectedIndex
                    holeLstLb.SelectedIndex = CplArray.IndexOf(obj_keyList, bt);
                }
                remContextMenu.Enabled = true;
            }
            else
            {
                remContextMenu.Enabled = false;
            }

            // With no contours, the preview and favorite save button are disabled and the "Keine
            // Konturen" message replaces the image.
            if (obj_keyList.Length == 0)
            {
                imgDp.Enabled = false;
                errMsg.Visible = true;
                errMsg.Text = Main.msgGet("ATH_OBJ_149", "Keine Konturen");

                athFavoritCtrl1.SaveBtn.Enabled = false;
            }
            else
            {
                imgDp.Enabled = true;
                updateImage("HOLE");
                errMsg.Visible = false;

                athFavoritCtrl1.SaveBtn.Enabled = true;
            }

            // Draw
            foreach (Control ctrl in new Control[] { kRadio, fRadio, sRadio, layerBtn, hatchBtn })
            {
                // txtgenBtn is left out of this list, unlike in defaults0, so text settings stay
                // as defaults0 set them.
                ctrl.Enabled = !is_drill;
            }

            // mtxDefaults
            mtxDefaults();

            m_defaults_is_running = false;
        }
        /// <summary>
        /// Loads the active contour's MOV, SCAL and ROT into the move, rotation and mirror
        /// controls, using identity values when no BT entry exists in configuration.
        /// </summary>
        void mtxDefaults()
        {
            m_defaults_is_running = true;

            // obj_keyList
            object[] obj_keyList = new object[0];
            if (_editObjData is not null)
            {
                _editObjData.dir("BT", ref obj_keyList);
                Array.Sort(obj_keyList, new AlphanumericComparer());
            }

            // SYS.KEY
            string bt = "";
            bool bt_exists = Main.cfgGet(new object[] { "*HOLE*", "BT" }, ref bt);
            if (!CplArray.Contains(obj_keyList, bt) && obj_keyList.Length != 0)
            {
                // Default
                bt = ((string)obj_keyList[0]);
            }

            // Start
            Point3d mov = Point3d.kOrigin;
            Vector3d scal = new Vector3d(1.0, 1.0, 1.0);
            double rot = 0;

            // bt_exists reflects only whether configuration held BT; the fallback to the first key
            // above does not set it, so identity values are shown in that case.
            if (bt_exists)
            {
                _editObjData.get(new object[] { "BT", bt, "MOV" }, ref mov);
                _editObjData.get(new object[] { "BT", bt, "SCAL" }, ref scal);
                _editObjData.get(new object[] { "BT", bt, "ROT" }, ref rot);
            }

            // origDefaults
            bool isPolar = false;
            Main.cfgGet(new object[] { "ATH_MENU", "POLAR" }, ref isPolar);
            origDefaults(mov, isPolar, lUnit.kUnitless);

            // rotTb
            rotTb.setVal(rot);

            // mirXY
            mirxChk.Checked = (scal.x < 0);
            // A negative scale component ticks the matching mirror box, the inverse of the mirror
            // handlers.
            miryChk.Checked = (scal.y < 0);
            foreach (Control ctrl in new Control[] { rectRadio, polarRadio, movxTb, movyTb, txLbl, tyLbl, rotTb, mirxChk, miryChk })
            {
                // All transform controls are disabled when there is no active contour.
                ctrl.Enabled = bt.Length > 0;
            }

            m_defaults_is_running = false;
        }
        /// <summary>
        /// Shows orig in the two move boxes, as distance and angle when isPolar is set, else as x
        /// and y. Both values pass through Main.acad_unit_cv with the unit; kUnitless is replaced
        /// by the current drawing unit.
        /// </summary>
        void origDefaults(Point3d orig, bool isPolar, lUnit defunit)
        {
            m_defaults_is_running = true;

            // Labels
            txLbl.Text = ( isPolar ? "--" : "X" );
            tyLbl.Text = ( isPolar ? "<" : "Y" );

            // defunit
            defunit = ( defunit == lUnit.kUnitless ? Main.acadUnitGet() : defunit );

            // polar_len, polar_ang
            double polar_len = 0;
            double polar_ang = 0;
            // Example: orig (3,4) gives polar_len 5 and the angle of (3,4) seen from the origin.
            if (orig is not null)
            {
                // polar_len
                polar_len = Point3d.kOrigin.distanceTo(orig);
                polar_ang = Main.angle(Point3d.kOrigin, orig);
            }

            // Prop
            cplEditProp prop = new cplEditProp();
            prop.format = (lFormat)getFormat();
            prop.prec = 1;
            prop.flag = 65;
            if (isPolar)
            {
                // polarRadio
                polarRadio.Checked = true;

                // polar_len
                Main.acad_unit_cv(ref polar_len, defunit);
                movxTb.setVal(polar_len);

                // polar_ang
                prop.type = cplTextBox.type.kAngle;
                // Only the second box changes edit type: angle in polar mode, float otherwise. The
                // first box keeps the float settings from DlgInit.
                movyTb.setEditFlags(prop);
                Main.acad_unit_cv(ref polar_ang, defunit);
                movyTb.setVal(polar_ang);
            }
            else
            {
                // rectRadio
                rectRadio.Checked = true;

                // x
                double valx = orig.x;
                Main.acad_unit_cv(ref valx, defunit);
                movxTb.setVal(valx);

                // y
                prop.type = cplTextBox.type.kFloat;
                movyTb.setEditFlags(prop);
                double valy = orig.y;
                Main.acad_unit_cv(ref valy, defunit);
                movyTb.setVal(valy);
            }

            m_defaults_is_running = false;
        }

        /// <summary>
        /// Applies a new label language: the stored LABEL is shown through Main.bezGet for the
        /// chosen country code, the code is saved as COUNTRY and adminDefaults reselects it.
        /// </summary>
        private void countryCb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            // ctry
            string ctry = "-1";
            Main.cfgGet(new object[] { "*HOLE*", "COUNTRY" }, ref ctry);

            // label
            string label = "";
            _editObjData.get(new object[] { "", "LABEL" }, ref label);

            // ctry
            ctry = countryCb.getCountryCode(countryCb.SelectedIndex);
            labelTb.Text = Main.bezGet(label, ctry);

            // ctry
            Main.cfgSet(new object[] { "*HOLE*", "COUNTRY" }, ctry);

            // Defaults
            this.adminDefaults();
        }

        /// <summary>
        /// The label editor returns the edited LABEL; an empty result leaves the stored label
        /// unchanged.
        /// </summary>
        private void labelEditBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            // ctry
            string ctry = "-1";
            Main.cfgGet(new object[] { "*HOLE*", "COUNTRY" }, ref ctry);

            // label
            string label = "";
            _editObjData.get(new object[] { "", "LABEL" }, ref label);

            // labelEdit
            string labelEdit = labelEditBtn.Clicked(label, ctry);
            if (labelEdit.Length > 0)
            {
                labelTb.Text = Main.bezGet(labelEdit, ctry);

                // label
                _editObjData.set(new object[] { "", "LABEL" }, labelEdit);
                this.adminDefaults();
            }
        }

        /// <summary>
        /// labelTb.Validate receives the stored LABEL by ref together with the country code, and
        /// whatever it leaves in label is written back.
        /// </summary>
        private void labelTb_Validating(object sender, CancelEventArgs e)
        {
            if (m_defaults_is_running)
                return;

            // ctry
            string ctry = "-1";
            Main.cfgGet(new object[] { "*HOLE*", "COUNTRY" }, ref ctry);

            //label
            string label = "";
            _editObjData.get(new object[] { "", "LABEL" }, ref label);

            // value
            labelTb.Validate(ref label, ctry);

            // label
            _editObjData.set(new object[] { "", "LABEL" }, label);

            // Defaults
            this.adminDefaults();
        }

        private void btn_order_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            // artNr
            string artNr = Ath.objOrderMenu(_editObjData.get(""));
            _editObjData.set(new object[] { "", "ORDER" }, artNr);
            lbl_order.Text = artNr;

            // objLabelLbl
            objLabelLbl.Text = Main.objLabelHeader(genFromObj(_editObjData));
        }

        // Restore invoked when user clicks on Holen
        private void restoreBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            // Only a return value of 1 reruns init and the admin defaults; the window handle is
            // passed as a 64-bit integer.
            if (LspDlg.ObjRestore("HOLE", 1, this.Handle.ToInt64()) == 1)
            {
                // init
                this.init();

                // Defaults
                adminDefaults();
            }
        }

        // Save invoked when user clicks on Speichern
        private void saveBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            // Save
            if (LspDlg.ObjSave("HOLE", this.Handle.ToInt64()))
            {
                // Defaults
                adminDefaults();
            }
        }

        // Change Object invoked when user clicks on Objekt <
        private void objectBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            // Ends the dialog with return code 3.
            this.m_ret = 3;
            Close();
        }

        // Reset invoked when user clicks on Reset
        private void resetBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            // Data Set Reset
            var typ = new DataItem();
            // The root is replaced by an item that holds only TYPE = HOLE; init then fills the
            // missing defaults before both refresh routines run.
            typ.set(new object[] { "", "TYPE" }, "HOLE");
            this._editObjData.set(null, typ);

            init();

            // Defaults
            defaults0();
            adminDefaults();
        }

        /// <summary>
        /// Refreshes the management tab: country, name and folder labels, the label and article
        /// fields, the preview, and the save and object buttons.
        /// </summary>
        void adminDefaults()
        {
            m_defaults_is_running = true;

            // ctry, from cfg
            string ctry = "-1";
            // The per-dialog COUNTRY wins; otherwise the global _COUNTRY is used and then saved
            // under *HOLE*.
            if (!Main.cfgGet(new object[] { "*HOLE*", "COUNTRY" }, ref ctry))
            {
                Main.cfgGet("_COUNTRY", ref ctry);
            }

            // obj_keyList from editObj
            object[] obj_keyList = new object[0];
            if (_editObjData is not null)
            {
                _editObjData.dir("BT", ref obj_keyList);
                Array.Sort(obj_keyList, new AlphanumericComparer());
            }

            // SYS.KEY
            string bt = "";
            Main.cfgGet(new object[] { "*HOLE*", "BT" }, ref bt);
            if (!CplArray.Contains(obj_keyList, bt) && obj_keyList.Length != 0)
            {
                // Default
                bt = (string)obj_keyList[0];
            }

            // Name
            Ename name = new Ename();
            _editObjData.get(new object[] { "", "OBJ" }, ref name);
            string label = "";
            _editObjData.get(new object[] { "", "LABEL" }, ref label);
            string order = "";
            _editObjData.get(new object[] { "", "ORDER" }, ref order);

            // ctry, from cfg
            Main.cfgSet(new object[] { "*HOLE*", "COUNTRY" }, ctry);

            // Name and Folder
            if (!Ename.isNullOrEmpty(name))
            {
                // Name and folder labels read the data file only when an OBJ entity is recorded;
                // otherwise they are blanked.
                nameLbl.setTxt(this._editObjData);
                folderLbl.setTxt(this._editObjData);
            }
            else
            {
                nameLbl.Text = "";
                folderLbl.Text = "";
            }

            if (obj_keyList.Length > 0)
            {
                objLabelLbl.Text = Main.objLabelHeader(genFromObj(_editObjData));
                countryCb.Enabled = true;
                countryCb.selectCountry(ctry);
                labelEditBtn.Enabled = true;
                labelTb.Text = Main.bezGet(label, ctry);

                // order
                btn_order.Enabled = true;

                // artNr
                DataItem genDataItem = _editObjData.get("");
                string artNr = Main.objKey(genDataItem, 3);
                string labelOrder = Main.objKey(genDataItem, 4);
                // When Main.objKey gives the same value for 3 and 4, the stored ORDER is written
                // back unchanged; otherwise Ath.objOrderGet fills order from the root record.
                if (artNr == labelOrder)
                {
                    _editObjData.set(new object[] { "", "ORDER" }, order);
                }
                else
                {
                    Ath.objOrderGet(ref order, genDataItem);
                }
                lbl_order.Text = order;
            }
            else
            {
                objLabelLbl.Text = "";
                countryCb.Enabled = false;
                labelEditBtn.Enabled = false;
                labelTb.Text = "";
                btn_order.Enabled = false;
                lbl_order.Text = "";
            }

            // imgDp
            if (obj_keyList.Length == 0)
            {
                imgDp.Enabled = false;
                errMsg.Visible = true;
                errMsg.Text = Main.msgGet("ATH_OBJ_149", "Keine Konturen");
                athFavoritCtrl1.SaveBtn.Enabled = false;
            }
            else
            {
                imgDp.Enabled = true;
                updateImage("ADMIN");
                errMsg.Visible = false;
                athFavoritCtrl1.SaveBtn.Enabled = true;
            }

            // objectBtn
            objectBtn.Enabled = !isSubDlg();

            // saveBtn
            saveBtn.Enabled = obj_keyList.Length != 0;

            m_defaults_is_running = false;
        }
        // sourceLst
        static DataItem sourceLst()
        {
            // Data
            DataItem sourceLst = new DataItem();
            // Builds the source list anew on each call: keys DWG, DRILL and OUTLINE with localized
            // captions. The combo and every default-source fallback use its key order.
            sourceLst.set("DWG", Main.msgGet("ATH_SHEET_075", "Eingabe"));
            sourceLst.set("DRILL", Main.msgGet("ATH_MAT023", "Bohrung"));
            sourceLst.set("OUTLINE", Main.msgGet("ATH_MAT018", "Kontur"));

            // Return
            return sourceLst;
        }
        /// <summary>
        /// Returns the root record from get("") with CHANGE, CREATE, OBJ and NAME set to null; it
        /// is passed to the layer and hatch dialogs and to objLabelHeader.
        /// </summary>
        DataItem genFromObj(DtaFilePointer editObj)
        {
            DataItem gen = editObj.get("");
            foreach (string name in new string[] { "CHANGE", "CREATE", "OBJ", "NAME" })
            {
                gen.set(name, null);
            }

            // Return
            return gen;
        }
        /// <summary>
        /// Completes the object and configuration defaults. It fixes the active key, caches the
        /// active contour's source and geometry, stamps TYPE and empty NAME, LABEL and ORDER, fills
        /// missing drawing settings in the root, and seeds the cached OUTLINE, DRILL and DWG
        /// generators once each.
        /// </summary>
        DataItem init()
        {
            // obj_keyList
            object[] obj_keyList = new object[0];
            _editObjData.dir("BT", ref obj_keyList);

            if (obj_keyList.Length != 0)
            {
                Array.Sort(obj_keyList, new AlphanumericComparer());
            }

            // actBt
            string actBt = "";
            Main.cfgGet(new object[] { "*HOLE*", "BT" }, ref actBt);
            if (!CplArray.Contains(obj_keyList, actBt) && obj_keyList.Length != 0)
            {
                // actBt
                actBt = (string)obj_keyList[0];
            }
            // BT is written back even when empty, so later reads see the validated key.
            Main.cfgSet(new object[] { "*HOLE*", "BT" }, actBt);

            // actBt
            if (actBt.Length > 0)
            {
                // typ
                string typ = "DWG";
                _editObjData.get(new object[] { "BT", actBt, "GEN", "TYPE" }, ref typ);
                Main.cfgSet(new object[] { "*HOLE*", "SOURCE" }, typ);

                // !!! An dieser Stelle muss die !!!
                // !!! Reihenfolge beachtet werden !!!
                if (typ == "DWG")
                {
                    // gen
                    Vertex2Array gen = new Vertex2Array();
                    // A DWG GEN is a Vertex2Array; other types are read as a DataItem.
                    _editObjData.get(new object[] { "BT", actBt, "GEN" }, ref gen);
                    Main.cfgSet(new object[] { "*HOLE*", typ }, gen);
                }
                else
                {
                    // gen
                    var gen = _editObjData.get(new object[] { "BT", actBt, "GEN" });
                    Main.cfgSet(new object[] { "*HOLE*", typ }, gen);
                }
            }

            // SYS.SOURCE
            DataItem sourceLst = HoleDlg.sourceLst();

            // key_list
            object[] key_list = new object[0];
            sourceLst.getKeyList(ref key_list);

            string source = "";
            // SOURCE was just set when a contour is active, so this fallback to the first source
            // key applies only when configuration has no SOURCE yet.
            if (!Main.cfgGet(new object[] { "*HOLE*", "SOURCE" }, ref source) && key_list.Length != 0)
            {
                // source
                source = (string)key_list[0];
            }
            Main.cfgSet(new object[] { "*HOLE*", "SOURCE" }, source);

            // TYPE
            _editObjData.set(new object[] { "", "TYPE" }, "HOLE");

            // Clearn
            foreach (string key in new string[] { "NAME", "LABEL", "ORDER" })
            {
                if (_editObjData.get(new object[] { "", key }) == null)
                    _editObjData.set(new object[] { "", key }, "");
            }

            // Unit
            lUnit insUnit = lUnit.kInches;
            // A missing INSUNIT is set to the current drawing unit.
            if (!_editObjData.get(new object[] { "", "INSUNIT" }, ref insUnit))
            {
                _editObjData.set(new object[] { "", "INSUNIT" }, Main.acadUnitGet());
            }

            // Gen
            var gen_white = _editObjData.get("");
            // Main.objGen runs on the root record before the missing keys below are filled in.
            Main.objGen(ref gen_white, 0);

            // TXTGEN
            int genTxtExt = 0;
            // TXTGEN defaults to Main.objTxtBit of the record.
            if (!gen_white.get("TXTGEN", ref genTxtExt))
            {
                // genTxtExt
                genTxtExt = Main.objTxtBit(gen_white);
                gen_white.set("TXTGEN", genTxtExt);
            }

            // IS_LAY
            int isLay = 0;
            if (!gen_white.get("IS_LAY", ref isLay))
            {
                gen_white.set("IS_LAY", 0);
            }

            // PART_CON
            string con = "";
            if (!gen_white.get("PART_CON", ref con))
            {
                gen_white.set("PART_CON", "0");
            }

            // PART_FILL
            string fill = "";
            if (!gen_white.get("PART_FILL", ref fill))
            {
                gen_white.set("PART_FILL", "0");
            }

            // HPNAME
            string hpName = "";
            if (!gen_white.get("HPNAME", ref hpName))
            {
                // def_val
                string def_val = "";
                // Only when HPNAME is missing are entries 2, 50 and 40 of the system hatch layer
                // settings copied into HPNAME, HPANG and HPSCALE, each only if present.
                if (Main.cfgGet(new object[] { "*CPL_LAYER*", "SYSTEM", "*HATCH", 2 }, ref def_val))
                {
                    gen_white.set("HPNAME", def_val);
                }

                // def_val
                double def_paraA = 0.0;
                if (Main.cfgGet(new object[] { "*CPL_LAYER*", "SYSTEM", "*HATCH", 50 }, ref def_paraA))
                {
                    gen_white.set("HPANG", def_paraA);
                }

                // def_val
                double def_paraB = 0.0;
                if (Main.cfgGet(new object[] { "*CPL_LAYER*", "SYSTEM", "*HATCH", 40 }, ref def_paraB))
                {
                    gen_white.set("HPSCALE", def_paraB);
                }
            }

            // DRAW
            string draw = "";
            if (!gen_white.get("DRAW", ref draw))
            {
                gen_white.set("DRAW", "K");
            }

            // Set
            _editObjData.set("", gen_white);

            // outl default
            if (Main.cfgGet(new object[] { "*HOLE*", "OUTLINE" }) == null)
            {
                // RANGE is set to 2 before Main.dlOutlInit, and the whole *OUTL* section, reduced,
                // becomes the cached outline.
                Main.cfgSet(new object[] { "*OUTL*", "RANGE" }, 2);
                Main.dlOutlInit();
                DataItem outlGen = Main.cfgGet("*OUTL*");

                // Outline
                Main.objGenReduce(ref outlGen);
                Main.cfgSet(new object[] { "*HOLE*", "OUTLINE" }, outlGen);
            }

            // drill default
            if (Main.cfgGet(new object[] { "*HOLE*", "DRILL" }) == null)
            {
                // The drill default is generated from *HZ_DRILL* after VIEW is set to 1, the same
                // VIEW the editor paths give drills.
                Main.drillInit();

                // View
                Main.cfgSet(new object[] { "*HZ_DRILL*", "VIEW" }, 1);

                // Drill
                var drill = Main.drillGen(Main.cfgGet("*HZ_DRILL*"));
                Main.cfgSet(new object[] { "*HOLE*", "DRILL" }, drill);
            }

            // dwg default
            if (Main.cfgGet(new object[] { "*HOLE*", "DWG" }) == null)
            {
                // Default
                Main.dlOutlInit();

                // BT
                DtaFilePointer bt = DtaFilePointer.open(DtaType.kCfg, DtaFilePointer.kReadWrite);
                // A temporary configuration item holds the *OUTL* section so Main.gOutlAvll can
                // build vertex lists from it.
                bt.set(null, Main.cfgGet("*OUTL*"));

                // DWG
                Vertex2ArrayEx dwg = Main.gOutlAvll(bt);

                // Convert Vertex2ArrayEx to Vertex2Array
                var dwgVll = new Vertex2Array();
                // Converted to a Vertex2Array because DWG generators are read and written in that
                // type elsewhere.
                Main.gVllExToVll(ref dwgVll, ref dwg);

                // Set
                Main.cfgSet(new object[] { "*HOLE*", "DWG" }, dwgVll);
            }

            // country
            string ctry = "-1";
            if (!Main.cfgGet(new object[] { "*HOLE*", "COUNTRY" }, ref ctry))
            {
                Main.cfgGet("_COUNTRY", ref ctry);
                Main.cfgSet(new object[] { "*HOLE*", "COUNTRY" }, ctry);
            }

            // Gen
            return genFromObj(_editObjData);
        }
        /// <summary>
        /// Renumbers the BT keys as "1".."n" in alphanumeric order, so gaps close: keys 1, 3, 10
        /// become 1, 2, 3 holding the old 1, 3 and 10 records.
        /// </summary>
        void btRenumber(DtaFilePointer editObj)
        {
            // obj_keyList
            DataItem btKeyList = editObj.get("BT");

            object[] obj_keyList = new object[0];
            btKeyList.getKeyList(ref obj_keyList);

            if (obj_keyList.Length != 0)
            {
                Array.Sort(obj_keyList, new AlphanumericComparer());
            }

            int counter = 1;
            DataItem btNew = new DataItem();
            foreach (object bt in obj_keyList)
            {
                string key = "" + counter;
                btNew.set(key, btKeyList.get(bt));
                counter++;
            }

            // New
            editObj.set("BT", btNew);
        }
        /// <summary>
        /// Builds the list caption for one generator. It saves the dimzin drawing variable, sets it
        /// to 3 for metric drawings and 8 otherwise, and restores the saved value before returning.
        /// </summary>
        public static string outlLabel(DataItem gen)
        {
            // Save
            int dimzin = Convert.ToInt32(Main.acadGetVar("dimzin"));
            lUnit acadUnit = Main.acadUnitGet();
            Main.acadSetVar("dimzin", (acadUnit == lUnit.kMetric ? 3 : 8));

            string key = "";
            string label = "";

            // A generator with a TYPE gets its caption from text generation. Its TXTGEN is
            // rewritten with bit 4096 added to the objTxtBit mask, which changes the caller's
            // item.
            if (gen is not null && gen.get("TYPE", ref key))
            {
                // Expand-Mask
                int exMask = Main.objTxtBit(gen, false);
                exMask = exMask | 4096;
                gen.set("TXTGEN", exMask);

                // countryCode
                string countryCode = "-1";
                Main.cfgGet("_COUNTRY", ref countryCode);

                // Label
                string[] objTxtGen = new string[0];
                if (Main.objTxtGen(ref objTxtGen, gen, lFormat.kMetric, false, countryCode))
                {
                    objTxtGen = Main.ldrTxtNrm(objTxtGen);
                }
                // The first line of the normalized text is the caption; no lines leave it empty.
                if (objTxtGen.Length != 0)
                {
                    label = objTxtGen[0];
                }
            }
            else
            {
                // Array
                Vertex2Array vll = new Vertex2Array();
                VertexArray vl = new VertexArray();

                // An untyped generator is read as vertex lists, merged into one list, and its
                // maximum X and Y, rounded for the drawing unit, form the localized contour word,
                // X, " x " and Y.
                if (gen is not null)
                {
                    gen.get(null, ref vll);
                    for (int i = 0; i < vll.len(); i++)
                    {
                        vl.append(vll.getVertexArray(i));
                    }
                }

                double val1 = Main.gVlExtmaxX(vl);
                val1 = Main.gRndUnit(val1, 1, acadUnit);
                double val2 = Main.gVlExtmaxY(vl);
                val2 = Main.gRndUnit(val2, 1, acadUnit);

                // Label
                var textblock1 = "";
                Methods.LabelFormatVal(ref textblock1, val1, "kFloat", 1, Main.lunits(), false);

                var textblock2 = "";
                Methods.LabelFormatVal(ref textblock2, val2, "kFloat", 1, Main.lunits(), false);

                // label
                label = (Main.msgGet("ATH_MAT018", "Kontur") + " " + textblock1 + " x " + textblock2).ToString();
            }
            Main.acadSetVar("dimzin", dimzin);

            return label;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Container for designer components, disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the contour and management tabs, the shared preview, the draw-style group and the
        /// favorite control. It also subscribes each control event to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HoleDlg));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.holeTab = new System.Windows.Forms.TabPage();
            this.errMsg = new QuavaNorSharp.Controls.CplErrorMsg();
            this.detailBtn = new System.Windows.Forms.Button();
            this.holeLstLb = new System.Windows.Forms.ListBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addContextMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.remContextMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.objectsContextMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.sourceCb = new QuavaNorSharp.Controls.CplComboBox();
            this.gb6 = new System.Windows.Forms.GroupBox();
            this.miryChk = new System.Windows.Forms.CheckBox();
            this.mirxChk = new System.Windows.Forms.CheckBox();
            this.gb5 = new System.Windows.Forms.GroupBox();
            this.rotTb = new QuavaNorSharp.Controls.cplTextBox();
            this.gb4 = new System.Windows.Forms.GroupBox();
            this.movyTb = new QuavaNorSharp.Controls.cplTextBox();
            this.movxTb = new QuavaNorSharp.Controls.cplTextBox();
            this.tyLbl = new System.Windows.Forms.Label();
            this.txLbl = new System.Windows.Forms.Label();
            this.polarRadio = new System.Windows.Forms.RadioButton();
            this.rectRadio = new System.Windows.Forms.RadioButton();
            this.adminTab = new System.Windows.Forms.TabPage();
            this.lbl_order = new System.Windows.Forms.Label();
            this.btn_order = new System.Windows.Forms.Button();
            this.gb8 = new System.Windows.Forms.GroupBox();
            this.lbl5 = new System.Windows.Forms.Label();
            this.nameLbl = new QuavaNorSharp.Controls.CplNameLabel();
            this.lbl6 = new System.Windows.Forms.Label();
            this.folderLbl = new QuavaNorSharp.Controls.CplProdSysLabel();
            this.countryCb = new QuavaNorSharp.Controls.CplCountryComboBox();
            this.lbl4 = new System.Windows.Forms.Label();
            this.labelEditBtn = new QuavaNorSharp.Controls.CplLabelEditButton();
            this.labelTb = new QuavaNorSharp.Controls.CplLabelTextBox();
            this.resetBtn = new System.Windows.Forms.Button();
            this.objectBtn = new System.Windows.Forms.Button();
            this.saveBtn = new System.Windows.Forms.Button();
            this.restoreBtn = new System.Windows.Forms.Button();
            this.imgDp = new QuavaNorSharp.Controls.CplDisplayImage();
            this.gb1 = new System.Windows.Forms.GroupBox();
            this.hatchBtn = new QuavaNorSharp.Controls.CplHatchButton();
            this.txtgenBtn = new QuavaNorSharp.Controls.CplTxtgenButton();
            this.layerBtn = new QuavaNorSharp.Controls.CplLayerButton();
            this.sRadio = new System.Windows.Forms.RadioButton();
            this.fRadio = new System.Windows.Forms.RadioButton();
            this.kRadio = new System.Windows.Forms.RadioButton();
            this.blkInsBtn = new System.Windows.Forms.Button();
            this.outlInsBtn = new System.Windows.Forms.Button();
            this.objLabelLbl = new QuavaNorSharp.Controls.CplScrollLabel();
            this.athFavoritCtrl1 = new QuavaNorSharp.Controls.AthFavoritCtrl();
            this.panel4.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.holeTab.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.gb6.SuspendLayout();
            this.gb5.SuspendLayout();
            this.gb4.SuspendLayout();
            this.adminTab.SuspendLayout();
            this.gb8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgDp)).BeginInit();
            this.gb1.SuspendLayout();
            this.athFavoritCtrl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(486, 494);
            this.panel4.TabIndex = 0;
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.holeTab);
            this.tabControl1.Controls.Add(this.adminTab);
            this.tabControl1.Location = new System.Drawing.Point(354, 9);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(363, 479);
            this.tabControl1.TabIndex = 3;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // holeTab
            // 
            this.holeTab.Controls.Add(this.errMsg);
            this.holeTab.Controls.Add(this.detailBtn);
            this.holeTab.Controls.Add(this.holeLstLb);
            this.holeTab.Controls.Add(this.sourceCb);
            this.holeTab.Controls.Add(this.gb6);
            this.holeTab.Controls.Add(this.gb5);
            this.holeTab.Controls.Add(this.gb4);
            this.holeTab.Location = new System.Drawing.Point(4, 22);
            this.holeTab.Name = "holeTab";
            this.holeTab.Padding = new System.Windows.Forms.Padding(3);
            this.holeTab.Size = new System.Drawing.Size(355, 453);
            this.holeTab.TabIndex = 0;
            this.holeTab.Text = "Konturen";
            this.holeTab.UseVisualStyleBackColor = true;
            // 
            // errMsg
            // 
            this.errMsg.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.errMsg.Location = new System.Drawing.Point(9, 201);
            this.errMsg.Name = "errMsg";
            this.errMsg.Size = new System.Drawing.Size(316, 26);
            this.errMsg.TabIndex = 3;
            // 
            // detailBtn
            // 
            this.detailBtn.Location = new System.Drawing.Point(240, 172);
            this.detailBtn.Name = "detailBtn";
            this.detailBtn.Size = new System.Drawing.Size(36, 23);
            this.detailBtn.TabIndex = 2;
            this.detailBtn.Text = "...";
            this.detailBtn.UseVisualStyleBackColor = true;
            this.detailBtn.Click += new System.EventHandler(this.detailBtn_Click);
            // 
            // holeLstLb
            // 
            this.holeLstLb.ContextMenuStrip = this.contextMenuStrip1;
            this.holeLstLb.FormattingEnabled = true;
            this.holeLstLb.Location = new System.Drawing.Point(9, 6);
            this.holeLstLb.Name = "holeLstLb";
            this.holeLstLb.Size = new System.Drawing.Size(339, 160);
            this.holeLstLb.TabIndex = 0;
            this.holeLstLb.SelectedIndexChanged += new System.EventHandler(this.holeLstLb_SelectedIndexChanged);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addContextMenu,
            this.remContextMenu,
            this.objectsContextMenu});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(127, 70);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // addContextMenu
            // 
            this.addContextMenu.Name = "addContextMenu";
            this.addContextMenu.ShortcutKeys = System.Windows.Forms.Keys.Insert;
            this.addContextMenu.ShowShortcutKeys = false;
            this.addContextMenu.Size = new System.Drawing.Size(126, 22);
            this.addContextMenu.Text = "Hinzu";
            this.addContextMenu.Click += new System.EventHandler(this.addContextMenu_Click);
            // 
            // remContextMenu
            // 
            this.remContextMenu.Name = "remContextMenu";
            this.remContextMenu.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.remContextMenu.ShowShortcutKeys = false;
            this.remContextMenu.Size = new System.Drawing.Size(126, 22);
            this.remContextMenu.Text = "Entf";
            this.remContextMenu.Click += new System.EventHandler(this.remContextMenu_Click);
            // 
            // objectsContextMenu
            // 
            this.objectsContextMenu.Name = "objectsContextMenu";
            this.objectsContextMenu.Size = new System.Drawing.Size(126, 22);
            this.objectsContextMenu.Text = "Objekte <";
            this.objectsContextMenu.Click += new System.EventHandler(this.objectsContextMenu_Click);
            // 
            // sourceCb
            // 
            this.sourceCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sourceCb.FormattingEnabled = true;
            this.sourceCb.Items.AddRange(new object[] {
            "Normteil",
            "Halbzeug",
            "Materialkontur"});
            this.sourceCb.Location = new System.Drawing.Point(9, 174);
            this.sourceCb.Name = "sourceCb";
            this.sourceCb.Size = new System.Drawing.Size(225, 21);
            this.sourceCb.TabIndex = 1;
            this.sourceCb.SelectedIndexChanged += new System.EventHandler(this.sourceCb_SelectedIndexChanged);
            // 
            // gb6
            // 
            this.gb6.Controls.Add(this.miryChk);
            this.gb6.Controls.Add(this.mirxChk);
            this.gb6.Location = new System.Drawing.Point(267, 233);
            this.gb6.Name = "gb6";
            this.gb6.Size = new System.Drawing.Size(81, 72);
            this.gb6.TabIndex = 6;
            this.gb6.TabStop = false;
            this.gb6.Text = "Spiegelung";
            // 
            // miryChk
            // 
            this.miryChk.AutoSize = true;
            this.miryChk.Location = new System.Drawing.Point(10, 42);
            this.miryChk.Name = "miryChk";
            this.miryChk.Size = new System.Drawing.Size(33, 17);
            this.miryChk.TabIndex = 1;
            this.miryChk.Text = "Y";
            this.miryChk.UseVisualStyleBackColor = true;
            this.miryChk.CheckedChanged += new System.EventHandler(this.miryChk_CheckedChanged);
            // 
            // mirxChk
            // 
            this.mirxChk.AutoSize = true;
            this.mirxChk.Location = new System.Drawing.Point(10, 19);
            this.mirxChk.Name = "mirxChk";
            this.mirxChk.Size = new System.Drawing.Size(33, 17);
            this.mirxChk.TabIndex = 0;
            this.mirxChk.Text = "X";
            this.mirxChk.UseVisualStyleBackColor = true;
            this.mirxChk.CheckedChanged += new System.EventHandler(this.mirxChk_CheckedChanged);
            // 
            // gb5
            // 
            this.gb5.Controls.Add(this.rotTb);
            this.gb5.Location = new System.Drawing.Point(173, 233);
            this.gb5.Name = "gb5";
            this.gb5.Size = new System.Drawing.Size(88, 72);
            this.gb5.TabIndex = 5;
            this.gb5.TabStop = false;
            this.gb5.Text = "Drehung";
            // 
            // rotTb
            // 
            this.rotTb.Location = new System.Drawing.Point(10, 19);
            this.rotTb.Name = "rotTb";
            this.rotTb.Size = new System.Drawing.Size(70, 20);
            this.rotTb.TabIndex = 0;
            this.rotTb.Validating += new System.ComponentModel.CancelEventHandler(this.rotTb_Validating);
            // 
            // gb4
            // 
            this.gb4.Controls.Add(this.movyTb);
            this.gb4.Controls.Add(this.movxTb);
            this.gb4.Controls.Add(this.tyLbl);
            this.gb4.Controls.Add(this.txLbl);
            this.gb4.Controls.Add(this.polarRadio);
            this.gb4.Controls.Add(this.rectRadio);
            this.gb4.Location = new System.Drawing.Point(9, 233);
            this.gb4.Name = "gb4";
            this.gb4.Size = new System.Drawing.Size(158, 72);
            this.gb4.TabIndex = 4;
            this.gb4.TabStop = false;
            this.gb4.Text = "Verschiebung";
            // 
            // movyTb
            // 
            this.movyTb.Location = new System.Drawing.Point(81, 44);
            this.movyTb.Name = "movyTb";
            this.movyTb.Size = new System.Drawing.Size(70, 20);
            this.movyTb.TabIndex = 5;
            this.movyTb.Validating += new System.ComponentModel.CancelEventHandler(this.movyTb_Validating);
            // 
            // movxTb
            // 
            this.movxTb.Location = new System.Drawing.Point(81, 18);
            this.movxTb.Name = "movxTb";
            this.movxTb.Size = new System.Drawing.Size(70, 20);
            this.movxTb.TabIndex = 2;
            this.movxTb.Validating += new System.ComponentModel.CancelEventHandler(this.movxTb_Validating);
            // 
            // tyLbl
            // 
            this.tyLbl.AutoSize = true;
            this.tyLbl.Location = new System.Drawing.Point(58, 49);
            this.tyLbl.Name = "tyLbl";
            this.tyLbl.Size = new System.Drawing.Size(13, 13);
            this.tyLbl.TabIndex = 4;
            this.tyLbl.Text = "<";
            // 
            // txLbl
            // 
            this.txLbl.AutoSize = true;
            this.txLbl.Location = new System.Drawing.Point(58, 21);
            this.txLbl.Name = "txLbl";
            this.txLbl.Size = new System.Drawing.Size(13, 13);
            this.txLbl.TabIndex = 1;
            this.txLbl.Text = "--";
            // 
            // polarRadio
            // 
            this.polarRadio.AutoSize = true;
            this.polarRadio.Location = new System.Drawing.Point(17, 45);
            this.polarRadio.Name = "polarRadio";
            this.polarRadio.Size = new System.Drawing.Size(34, 17);
            this.polarRadio.TabIndex = 3;
            this.polarRadio.Text = "->";
            this.polarRadio.UseVisualStyleBackColor = true;
            this.polarRadio.CheckedChanged += new System.EventHandler(this.polarRadio_CheckedChanged);
            // 
            // rectRadio
            // 
            this.rectRadio.AutoSize = true;
            this.rectRadio.Location = new System.Drawing.Point(17, 19);
            this.rectRadio.Name = "rectRadio";
            this.rectRadio.Size = new System.Drawing.Size(39, 17);
            this.rectRadio.TabIndex = 0;
            this.rectRadio.TabStop = true;
            this.rectRadio.Text = "XY";
            this.rectRadio.UseVisualStyleBackColor = true;
            this.rectRadio.CheckedChanged += new System.EventHandler(this.rectRadio_CheckedChanged);
            // 
            // adminTab
            // 
            this.adminTab.Controls.Add(this.gb8);
            this.adminTab.Controls.Add(this.resetBtn);
            this.adminTab.Controls.Add(this.objectBtn);
            this.adminTab.Controls.Add(this.saveBtn);
            this.adminTab.Controls.Add(this.restoreBtn);
            this.adminTab.Location = new System.Drawing.Point(4, 22);
            this.adminTab.Name = "adminTab";
            this.adminTab.Padding = new System.Windows.Forms.Padding(3);
            this.adminTab.Size = new System.Drawing.Size(355, 453);
            this.adminTab.TabIndex = 1;
            this.adminTab.Text = "Verwaltung";
            this.adminTab.UseVisualStyleBackColor = true;
            // 
            // lbl_order
            // 
            this.lbl_order.AutoSize = true;
            this.lbl_order.Location = new System.Drawing.Point(134, 128);
            this.lbl_order.Name = "lbl_order";
            this.lbl_order.Size = new System.Drawing.Size(36, 13);
            this.lbl_order.TabIndex = 22;
            this.lbl_order.Tag = "";
            this.lbl_order.Text = "Artikel";
            // 
            // btn_order
            // 
            this.btn_order.Location = new System.Drawing.Point(6, 123);
            this.btn_order.Name = "btn_order";
            this.btn_order.Size = new System.Drawing.Size(100, 23);
            this.btn_order.TabIndex = 23;
            this.btn_order.Tag = "";
            this.btn_order.Text = "Artikel...";
            this.btn_order.UseVisualStyleBackColor = true;
            this.btn_order.Click += new System.EventHandler(this.btn_order_Click);
            // 
            // gb8
            // 
            this.gb8.Controls.Add(this.lbl_order);
            this.gb8.Controls.Add(this.lbl5);
            this.gb8.Controls.Add(this.btn_order);
            this.gb8.Controls.Add(this.nameLbl);
            this.gb8.Controls.Add(this.lbl6);
            this.gb8.Controls.Add(this.folderLbl);
            this.gb8.Controls.Add(this.countryCb);
            this.gb8.Controls.Add(this.lbl4);
            this.gb8.Controls.Add(this.labelEditBtn);
            this.gb8.Controls.Add(this.labelTb);
            this.gb8.Location = new System.Drawing.Point(7, 6);
            this.gb8.Name = "gb8";
            this.gb8.Size = new System.Drawing.Size(353, 156);
            this.gb8.TabIndex = 0;
            this.gb8.TabStop = false;
            this.gb8.Text = "Eigenschaften";
            // 
            // lbl5
            // 
            this.lbl5.AutoSize = true;
            this.lbl5.Location = new System.Drawing.Point(14, 46);
            this.lbl5.Name = "lbl5";
            this.lbl5.Size = new System.Drawing.Size(39, 13);
            this.lbl5.TabIndex = 2;
            this.lbl5.Text = "Ordner";
            // 
            // nameLbl
            // 
            this.nameLbl.AutoSize = true;
            this.nameLbl.Location = new System.Drawing.Point(127, 23);
            this.nameLbl.Name = "nameLbl";
            this.nameLbl.Size = new System.Drawing.Size(35, 13);
            this.nameLbl.TabIndex = 1;
            this.nameLbl.Tag = "";
            this.nameLbl.Text = "Name";
            // 
            // lbl6
            // 
            this.lbl6.AutoSize = true;
            this.lbl6.Location = new System.Drawing.Point(14, 72);
            this.lbl6.Name = "lbl6";
            this.lbl6.Size = new System.Drawing.Size(69, 13);
            this.lbl6.TabIndex = 4;
            this.lbl6.Tag = "";
            this.lbl6.Text = "Bezeichnung";
            // 
            // folderLbl
            // 
            this.folderLbl.AutoSize = true;
            this.folderLbl.Location = new System.Drawing.Point(127, 46);
            this.folderLbl.Name = "folderLbl";
            this.folderLbl.Size = new System.Drawing.Size(43, 13);
            this.folderLbl.TabIndex = 3;
            this.folderLbl.Text = "prodsys";
            // 
            // countryCb
            // 
            this.countryCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.countryCb.FormattingEnabled = true;
            this.countryCb.Location = new System.Drawing.Point(130, 70);
            this.countryCb.Name = "countryCb";
            this.countryCb.Size = new System.Drawing.Size(161, 21);
            this.countryCb.TabIndex = 5;
            this.countryCb.Tag = "";
            this.countryCb.SelectedIndexChanged += new System.EventHandler(this.countryCb_SelectedIndexChanged);
            // 
            // lbl4
            // 
            this.lbl4.AutoSize = true;
            this.lbl4.Location = new System.Drawing.Point(14, 23);
            this.lbl4.Name = "lbl4";
            this.lbl4.Size = new System.Drawing.Size(35, 13);
            this.lbl4.TabIndex = 0;
            this.lbl4.Tag = "";
            this.lbl4.Text = "Name";
            // 
            // labelEditBtn
            // 
            this.labelEditBtn.Location = new System.Drawing.Point(302, 70);
            this.labelEditBtn.Name = "labelEditBtn";
            this.labelEditBtn.Size = new System.Drawing.Size(36, 23);
            this.labelEditBtn.TabIndex = 6;
            this.labelEditBtn.Tag = "";
            this.labelEditBtn.Text = "...";
            this.labelEditBtn.UseVisualStyleBackColor = true;
            this.labelEditBtn.Click += new System.EventHandler(this.labelEditBtn_Click);
            // 
            // labelTb
            // 
            this.labelTb.Location = new System.Drawing.Point(130, 99);
            this.labelTb.Name = "labelTb";
            this.labelTb.Size = new System.Drawing.Size(208, 20);
            this.labelTb.TabIndex = 7;
            this.labelTb.Validating += new System.ComponentModel.CancelEventHandler(this.labelTb_Validating);
            // 
            // resetBtn
            // 
            this.resetBtn.Location = new System.Drawing.Point(224, 333);
            this.resetBtn.Name = "resetBtn";
            this.resetBtn.Size = new System.Drawing.Size(121, 23);
            this.resetBtn.TabIndex = 6;
            this.resetBtn.Tag = "";
            this.resetBtn.Text = "Reset";
            this.resetBtn.UseVisualStyleBackColor = true;
            this.resetBtn.Click += new System.EventHandler(this.resetBtn_Click);
            // 
            // objectBtn
            // 
            this.objectBtn.Location = new System.Drawing.Point(224, 304);
            this.objectBtn.Name = "objectBtn";
            this.objectBtn.Size = new System.Drawing.Size(121, 23);
            this.objectBtn.TabIndex = 3;
            this.objectBtn.Tag = "";
            this.objectBtn.Text = "Objekt";
            this.objectBtn.UseVisualStyleBackColor = true;
            this.objectBtn.Click += new System.EventHandler(this.objectBtn_Click);
            // 
            // saveBtn
            // 
            this.saveBtn.Location = new System.Drawing.Point(225, 275);
            this.saveBtn.Name = "saveBtn";
            this.saveBtn.Size = new System.Drawing.Size(121, 23);
            this.saveBtn.TabIndex = 2;
            this.saveBtn.Tag = "";
            this.saveBtn.Text = "Speichern";
            this.saveBtn.UseVisualStyleBackColor = true;
            this.saveBtn.Click += new System.EventHandler(this.saveBtn_Click);
            // 
            // restoreBtn
            // 
            this.restoreBtn.Location = new System.Drawing.Point(225, 246);
            this.restoreBtn.Name = "restoreBtn";
            this.restoreBtn.Size = new System.Drawing.Size(120, 23);
            this.restoreBtn.TabIndex = 1;
            this.restoreBtn.Tag = "";
            this.restoreBtn.Text = "Holen";
            this.restoreBtn.UseVisualStyleBackColor = true;
            this.restoreBtn.Click += new System.EventHandler(this.restoreBtn_Click);
            // 
            // imgDp
            // 
            ((System.Windows.Forms.Control)(this.imgDp)).Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            ((System.Windows.Forms.Control)(this.imgDp)).BackColor = System.Drawing.SystemColors.Control;
            ((System.Windows.Forms.Control)(this.imgDp)).Cursor = System.Windows.Forms.Cursors.Default;
            ((System.Windows.Forms.Control)(this.imgDp)).Location = new System.Drawing.Point(12, 37);
            ((System.Windows.Forms.Control)(this.imgDp)).MinimumSize = new System.Drawing.Size(336, 301);
            ((System.Windows.Forms.Control)(this.imgDp)).Name = "imgDp";
            ((System.Windows.Forms.Control)(this.imgDp)).Size = new System.Drawing.Size(336, 301);
            ((System.Windows.Forms.PictureBox)(this.imgDp)).TabIndex = 40;
            ((System.Windows.Forms.PictureBox)(this.imgDp)).TabStop = false;
            // 
            // gb1
            // 
            this.gb1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gb1.Controls.Add(this.hatchBtn);
            this.gb1.Controls.Add(this.txtgenBtn);
            this.gb1.Controls.Add(this.layerBtn);
            this.gb1.Controls.Add(this.sRadio);
            this.gb1.Controls.Add(this.fRadio);
            this.gb1.Controls.Add(this.kRadio);
            this.gb1.Location = new System.Drawing.Point(8, 342);
            this.gb1.Name = "gb1";
            this.gb1.Size = new System.Drawing.Size(336, 142);
            this.gb1.TabIndex = 0;
            this.gb1.TabStop = false;
            this.gb1.Text = "Darstellung";
            // 
            // hatchBtn
            // 
            this.hatchBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.hatchBtn.Image = global::QuavaNorSharp.Properties.Resources.Hatch_settings;
            this.hatchBtn.Location = new System.Drawing.Point(285, 53);
            this.hatchBtn.Margin = new System.Windows.Forms.Padding(1);
            this.hatchBtn.Name = "hatchBtn";
            this.hatchBtn.Size = new System.Drawing.Size(40, 40);
            this.hatchBtn.TabIndex = 4;
            this.hatchBtn.UseVisualStyleBackColor = true;
            this.hatchBtn.Click += new System.EventHandler(this.hatchBtn_Click);
            // 
            // txtgenBtn
            // 
            this.txtgenBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.txtgenBtn.Image = global::QuavaNorSharp.Properties.Resources.Label_settings;
            this.txtgenBtn.Location = new System.Drawing.Point(285, 95);
            this.txtgenBtn.Margin = new System.Windows.Forms.Padding(1);
            this.txtgenBtn.Name = "txtgenBtn";
            this.txtgenBtn.Size = new System.Drawing.Size(40, 40);
            this.txtgenBtn.TabIndex = 5;
            this.txtgenBtn.UseVisualStyleBackColor = true;
            this.txtgenBtn.Click += new System.EventHandler(this.txtgenBtn_Click_1);
            // 
            // layerBtn
            // 
            this.layerBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.layerBtn.Image = global::QuavaNorSharp.Properties.Resources.Layer_settings;
            this.layerBtn.Location = new System.Drawing.Point(285, 11);
            this.layerBtn.Margin = new System.Windows.Forms.Padding(1);
            this.layerBtn.Name = "layerBtn";
            this.layerBtn.Size = new System.Drawing.Size(40, 40);
            this.layerBtn.TabIndex = 3;
            this.layerBtn.UseVisualStyleBackColor = true;
            this.layerBtn.Click += new System.EventHandler(this.layerBtn_Click);
            // 
            // sRadio
            // 
            this.sRadio.AutoSize = true;
            this.sRadio.Location = new System.Drawing.Point(24, 81);
            this.sRadio.Name = "sRadio";
            this.sRadio.Size = new System.Drawing.Size(73, 17);
            this.sRadio.TabIndex = 2;
            this.sRadio.TabStop = true;
            this.sRadio.Text = "Schraffiert";
            this.sRadio.UseVisualStyleBackColor = true;
            this.sRadio.CheckedChanged += new System.EventHandler(this.sRadio_CheckedChanged);
            // 
            // fRadio
            // 
            this.fRadio.AutoSize = true;
            this.fRadio.Location = new System.Drawing.Point(24, 58);
            this.fRadio.Name = "fRadio";
            this.fRadio.Size = new System.Drawing.Size(55, 17);
            this.fRadio.TabIndex = 1;
            this.fRadio.TabStop = true;
            this.fRadio.Text = "Gefüllt";
            this.fRadio.UseVisualStyleBackColor = true;
            this.fRadio.CheckedChanged += new System.EventHandler(this.fRadio_CheckedChanged);
            // 
            // kRadio
            // 
            this.kRadio.AutoSize = true;
            this.kRadio.Location = new System.Drawing.Point(24, 35);
            this.kRadio.Name = "kRadio";
            this.kRadio.Size = new System.Drawing.Size(56, 17);
            this.kRadio.TabIndex = 0;
            this.kRadio.TabStop = true;
            this.kRadio.Text = "Kontur";
            this.kRadio.UseVisualStyleBackColor = true;
            this.kRadio.CheckedChanged += new System.EventHandler(this.kRadio_CheckedChanged);
            // 
            // blkInsBtn
            // 
            this.blkInsBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.blkInsBtn.Location = new System.Drawing.Point(12, 491);
            this.blkInsBtn.Name = "blkInsBtn";
            this.blkInsBtn.Size = new System.Drawing.Size(100, 23);
            this.blkInsBtn.TabIndex = 1;
            this.blkInsBtn.Tag = "";
            this.blkInsBtn.Text = "Objekt >";
            this.blkInsBtn.UseVisualStyleBackColor = true;
            this.blkInsBtn.Click += new System.EventHandler(this.blkInsBtn_Click);
            // 
            // outlInsBtn
            // 
            this.outlInsBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.outlInsBtn.Location = new System.Drawing.Point(118, 491);
            this.outlInsBtn.Name = "outlInsBtn";
            this.outlInsBtn.Size = new System.Drawing.Size(100, 23);
            this.outlInsBtn.TabIndex = 2;
            this.outlInsBtn.Tag = "";
            this.outlInsBtn.Text = "Konturen >";
            this.outlInsBtn.UseVisualStyleBackColor = true;
            this.outlInsBtn.Click += new System.EventHandler(this.outlInsBtn_Click);
            // 
            // objLabelLbl
            // 
            this.objLabelLbl.BackColor = System.Drawing.SystemColors.Control;
            this.objLabelLbl.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.objLabelLbl.Location = new System.Drawing.Point(90, 13);
            this.objLabelLbl.Name = "objLabelLbl";
            this.objLabelLbl.ReadOnly = true;
            this.objLabelLbl.Size = new System.Drawing.Size(258, 13);
            this.objLabelLbl.TabIndex = 3;
            this.objLabelLbl.Text = "objLabelLbl";
            // 
            // athFavoritCtrl1
            // 
            this.athFavoritCtrl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.athFavoritCtrl1.Location = new System.Drawing.Point(12, 2);
            this.athFavoritCtrl1.Margin = new System.Windows.Forms.Padding(0);
            this.athFavoritCtrl1.Name = "athFavoritCtrl1";
            this.athFavoritCtrl1.ObjType = "HOLE";
            // 
            // athFavoritCtrl1.RestoreBtn
            // 
            this.athFavoritCtrl1.RestoreBtn.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Favour_restore;
            this.athFavoritCtrl1.RestoreBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.athFavoritCtrl1.RestoreBtn.Location = new System.Drawing.Point(36, 0);
            this.athFavoritCtrl1.RestoreBtn.Name = "favRestoreBtn";
            this.athFavoritCtrl1.RestoreBtn.Size = new System.Drawing.Size(30, 30);
            this.athFavoritCtrl1.RestoreBtn.TabIndex = 1;
            this.athFavoritCtrl1.RestoreBtn.UseVisualStyleBackColor = true;
            this.athFavoritCtrl1.RestoreBtn.Click += new System.EventHandler(this.athFavoritCtrl1_RestoreBtn_Click);
            // 
            // athFavoritCtrl1.SaveBtn
            // 
            this.athFavoritCtrl1.SaveBtn.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Favour_save;
            this.athFavoritCtrl1.SaveBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.athFavoritCtrl1.SaveBtn.Location = new System.Drawing.Point(0, 0);
            this.athFavoritCtrl1.SaveBtn.Name = "favSaveBtn";
            this.athFavoritCtrl1.SaveBtn.Size = new System.Drawing.Size(30, 30);
            this.athFavoritCtrl1.SaveBtn.TabIndex = 0;
            this.athFavoritCtrl1.SaveBtn.UseVisualStyleBackColor = true;
            this.athFavoritCtrl1.Size = new System.Drawing.Size(66, 31);
            this.athFavoritCtrl1.TabIndex = 2;
            // 
            // HoleDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(723, 526);
            this.Controls.Add(this.objLabelLbl);
            this.Controls.Add(this.athFavoritCtrl1);
            this.Controls.Add(this.outlInsBtn);
            this.Controls.Add(this.blkInsBtn);
            this.Controls.Add(this.gb1);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.imgDp);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(739, 564);
            this.Name = "HoleDlg";
            this.Text = "Bearbeitungs-Manager";
            this.Controls.SetChildIndex(this.imgDp, 0);
            this.Controls.SetChildIndex(this.tabControl1, 0);
            this.Controls.SetChildIndex(this.gb1, 0);
            this.Controls.SetChildIndex(this.blkInsBtn, 0);
            this.Controls.SetChildIndex(this.outlInsBtn, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.athFavoritCtrl1, 0);
            this.Controls.SetChildIndex(this.objLabelLbl, 0);
            this.panel4.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.holeTab.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.gb6.ResumeLayout(false);
            this.gb6.PerformLayout();
            this.gb5.ResumeLayout(false);
            this.gb5.PerformLayout();
            this.gb4.ResumeLayout(false);
            this.gb4.PerformLayout();
            this.adminTab.ResumeLayout(false);
            this.gb8.ResumeLayout(false);
            this.gb8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgDp)).EndInit();
            this.gb1.ResumeLayout(false);
            this.gb1.PerformLayout();
            this.athFavoritCtrl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage holeTab;
        /// <summary>
        /// Refilled from sourceLst by holeDefaults; its index is mapped to those keys.
        /// </summary>
        private QuavaNorSharp.Controls.CplComboBox sourceCb;
        private System.Windows.Forms.TabPage adminTab;
        /// <summary>
        /// Preview shared by both tabs, drawn by updateImage.
        /// </summary>
        private QuavaNorSharp.Controls.CplDisplayImage imgDp;
        private System.Windows.Forms.GroupBox gb4;
        /// <summary>
        /// Checking this or rectRadio changes what movxTb and movyTb mean.
        /// </summary>
        private System.Windows.Forms.RadioButton polarRadio;
        private System.Windows.Forms.RadioButton rectRadio;
        private System.Windows.Forms.Button detailBtn;
        private System.Windows.Forms.GroupBox gb1;
        private System.Windows.Forms.GroupBox gb8;
        private System.Windows.Forms.Label lbl5;
        private QuavaNorSharp.Controls.CplNameLabel nameLbl;
        private System.Windows.Forms.Label lbl6;
        private QuavaNorSharp.Controls.CplProdSysLabel folderLbl;
        private QuavaNorSharp.Controls.CplCountryComboBox countryCb;
        private System.Windows.Forms.Label lbl4;
        private QuavaNorSharp.Controls.CplLabelEditButton labelEditBtn;
        private QuavaNorSharp.Controls.CplLabelTextBox labelTb;
        private System.Windows.Forms.Button resetBtn;
        private System.Windows.Forms.Button objectBtn;
        private System.Windows.Forms.Button saveBtn;
        private System.Windows.Forms.Button restoreBtn;
        private System.Windows.Forms.GroupBox gb6;
        private System.Windows.Forms.GroupBox gb5;
        /// <summary>
        /// Rows follow the sorted BT keys, so a row index is a key index.
        /// </summary>
        private System.Windows.Forms.ListBox holeLstLb;
        private System.Windows.Forms.RadioButton sRadio;
        private System.Windows.Forms.RadioButton fRadio;
        private System.Windows.Forms.RadioButton kRadio;
        private System.Windows.Forms.Button blkInsBtn;
        private System.Windows.Forms.Button outlInsBtn;
        private QuavaNorSharp.Controls.CplErrorMsg errMsg;
        private QuavaNorSharp.Controls.cplTextBox rotTb;
        /// <summary>
        /// Holds y in X/Y mode or the angle in polar mode; origDefaults switches its edit type.
        /// </summary>
        private QuavaNorSharp.Controls.cplTextBox movyTb;
        /// <summary>
        /// Holds x in X/Y mode or the distance in polar mode.
        /// </summary>
        private QuavaNorSharp.Controls.cplTextBox movxTb;
        private System.Windows.Forms.Label tyLbl;
        /// <summary>
        /// Shows "X" or "--" by mode, set in origDefaults.
        /// </summary>
        private System.Windows.Forms.Label txLbl;
        private System.Windows.Forms.CheckBox miryChk;
        private System.Windows.Forms.CheckBox mirxChk;
        /// <summary>
        /// Context menu of the contour list with add, remove and object items.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem addContextMenu;
        private System.Windows.Forms.ToolStripMenuItem remContextMenu;
        private System.Windows.Forms.ToolStripMenuItem objectsContextMenu;
        private QuavaNorSharp.Controls.CplScrollLabel objLabelLbl;
        /// <summary>
        /// Favorite control whose restore button reruns the defaults and whose save button needs at
        /// least one contour.
        /// </summary>
        private QuavaNorSharp.Controls.AthFavoritCtrl athFavoritCtrl1;
        private QuavaNorSharp.Controls.CplHatchButton hatchBtn;
        private QuavaNorSharp.Controls.CplTxtgenButton txtgenBtn;
        private QuavaNorSharp.Controls.CplLayerButton layerBtn;
        private System.Windows.Forms.Label lbl_order;
        private System.Windows.Forms.Button btn_order;

        #endregion
    }
}
