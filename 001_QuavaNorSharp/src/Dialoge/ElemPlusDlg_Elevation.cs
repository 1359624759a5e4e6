/*
 * Edits the bar and glazing profile assignments of an elevation element in a tabbed dialog. It
 * works on static DataItems loaded from the ELEM attribute set and on the data of the element
 * entity named by ORIG. DlgInit loads the static items, opens the tab named by the MODE+ attribute
 * and runs that tab's defaults routine; switching tabs stores MODE+ and runs the routine again.
 * Each handler finds the current field key from STACK and TREE, opens the entity data, writes
 * PROFILE entries and then calls the defaults routine. That routine rebuilds the controls while
 * m_defaults_is_running is set, so the handlers ignore the events it raises. OnFormClosed writes
 * the static items back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cpl_Net;
using QuavaNorSharp.VMs.GdxFolder;
using QuavaNorSharp.Basics;

namespace QuavaNorSharp.Dialoge
{
    /// <summary>
    /// DlgInit must run before any handler is reached. The static DataItems stay null until
    /// readDataItems has run once, and every frame and bar handler dereferences _treeData,
    /// _frameData or _barData. Because the items are static, a later instance starts with whatever
    /// the previous dialog left in them until DlgInit reloads them.
    /// </summary>
    public class ElemPlusDlg_Elevation : CplForm
    {
        #region Data
        //! Atrtribute 'ELEM' der externen Referenz.
        static AttributeMgr _elemData = new AttributeMgr("ELEM");

        // value['FIELD','Stackname']
        static DataItem _fieldData = null;

        // value['FIELD0']
        static DataItem _field0Data = null;

        /// <summary>
        /// Frame settings per field key. [key,'IS_EQUAL'] holds 1 or 0, and [key,'ACT_OKTANT']
        /// holds a string from '0' to '7'. frameDefaults rewrites both entries every time it runs.
        /// </summary>
        static DataItem _frameData = null;
        static DataItem _axisData = null;
        /// <summary>
        /// Tree of fields keyed by stack path. A handler reads the field key for the current STACK
        /// at stack + "" (the path with an empty last element). ElemDlg_Elevation.cpl_elem_tree_obj
        /// walks the same item to build the map from stack arrays to field keys.
        /// </summary>
        static DataItem _treeData = null;
        static DataItem _profileData = null;
        static DataItem _dimensionData = null;
        /// <summary>
        /// Bar settings per field key. [key,'AXIS'] is the selected axis key, and [key,'IS_EQUAL']
        /// holds 1 or 0. barDefaults writes both on each refresh, so a fallback axis chosen there
        /// becomes the stored choice.
        /// </summary>
        static DataItem _barData = null;

        bool m_action_is_running;

        /// <summary>
        /// Set once DlgInit has loaded the static items for this dialog.
        /// </summary>
        bool m_dataRead;
        #endregion

        #region Initialization
        /// <summary>
        /// Only builds the controls. All data loading is left to DlgInit, which the base form is
        /// expected to call later.
        /// </summary>
        public ElemPlusDlg_Elevation()
        {
            InitializeComponent();
            // Set only after InitializeComponent has created every control that the base form and
            // the handlers touch.
            m_isInitialized = true;
        }

        /// <summary>
        /// Writes the static items back when the form is closed, on the UI thread. A form whose
        /// DlgInit never ran writes nothing.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Attribute zurüchschreiben
            if (m_dataRead)
                writeDataItems();
            base.OnFormClosed(e);
        }

        public override void DlgInit()
        {
            // Looks up the caption by resource key and falls back to "Element" when no text is
            // found.
            setFormText("ATH_CS_ELEM_034", "Element");

            m_helpTopic = "~_ELEM+";

            // Blockname
            m_bez = "ELEM+";

            // Setzen der lokalisierten Texte
            setRscMAP();

            // Setzen der lokalisierten Tooltips
            setTooltipMAP();

            // Must come before defaults0 and the tab routines, which read _treeData, _frameData
            // and _barData. Setting m_dataRead afterwards lets OnFormClosed write the items back.
            readDataItems();
            m_dataRead = true;

            // modeplus starts empty, so when att_get supplies no MODE+ value the frame tab is
            // chosen. A value other than the five listed selects no tab and loads no defaults,
            // which leaves the tab set in the designer.
            string modeplus = "";
            _elemData.att_get("MODE+", ref modeplus);

            // defaults0 only sets and then clears m_defaults_is_running. The flag is therefore
            // false again when the chosen tab routine starts.
            defaults0();
            if (modeplus == "FRAME" || modeplus == "")
            {
                TabCtrl.SelectedTab = frameTab;
                frameDefaults();
            }
            else if (modeplus == "BAR")
            {
                TabCtrl.SelectedTab = barTab;
                barDefaults();
            }
            else if (modeplus == "JOIN")
            {
                TabCtrl.SelectedTab = joinTab;
                joinDefaults();
            }
            else if (modeplus == "RASTER")
            {
                TabCtrl.SelectedTab = rasterTab;
                rasterDefaults();
            }
            else if (modeplus == "PANEL")
            {
                TabCtrl.SelectedTab = panelTab;
                panelDefaults();
            }

            // Fits the main preview to whatever the chosen defaults routine drew into it through
            // cpl_dcl_image_elem.
            imgDp.zoomExtents();
        }

        /// <summary>
        /// Static, so the items can be loaded without an instance. Each attribute that att_get
        /// returns as null is replaced by an empty DataItem. Every later get, set and isDir call
        /// therefore has an object to work on, even for an element that never had these attributes.
        /// </summary>
        public static void readDataItems()
        {
            // Elem-Attribut 'FIELD' holen
            _fieldData = _elemData.att_get("FIELD");
            if (_fieldData == null) _fieldData = new DataItem();

            // Elem-Attribut 'FIELD0' holen
            _field0Data = _elemData.att_get("FIELD0");
            if (_field0Data == null) _field0Data = new DataItem();

            // Elem-Attribut 'FRAME' holen
            _frameData = _elemData.att_get("FRAME");
            if (_frameData == null) _frameData = new DataItem();

            // Elem-Attribut 'TREE' holen
            _treeData = _elemData.att_get("TREE");
            if (_treeData == null) _treeData = new DataItem();

            // Elem-Attribut 'PROFILE' holen
            _profileData = _elemData.att_get("PROFILE");
            if (_profileData == null) _profileData = new DataItem();

            // Elem-Attribut 'DIMENSION' holen
            _dimensionData = _elemData.att_get("DIMENSION");
            if (_dimensionData == null) _dimensionData = new DataItem();

            // Elem-Attribut 'AXIS' holen
            _axisData = _elemData.att_get("AXIS");
            if (_axisData == null) _axisData = new DataItem();

            // Elem-Attribut 'BAR' holen
            _barData = _elemData.att_get("BAR");
            if (_barData == null) _barData = new DataItem();
        }

        /// <summary>
        /// Writes each item back under its own attribute name, but only when isDir() is true for
        /// it. An item that fails the test leaves the stored attribute as it was. It runs from
        /// OnFormClosed, and is public so that other code can call it as well.
        /// </summary>
        public static void writeDataItems()
        {
            // Zurückschreiben von 'FIELD'
            if (_fieldData.isDir())
                _elemData.att_set("FIELD", _fieldData);

            // Zurückschreiben von 'FIELD0'
            if (_field0Data.isDir())
                _elemData.att_set("FIELD0", _field0Data);

            // Zurückschreiben von 'FRAME'
            if (_frameData.isDir())
                _elemData.att_set("FRAME", _frameData);

            // Zurückschreiben von 'TREE'
            if (_treeData.isDir())
                _elemData.att_set("TREE", _treeData);

            // Zurückschreiben von 'PROFILE'
            if (_profileData.isDir())
                _elemData.att_set("PROFILE", _profileData);

            // Zurückschreiben von 'DIMENSION'
            if (_dimensionData.isDir())
                _elemData.att_set("DIMENSION", _dimensionData);

            // Zurückschreiben von 'AXIS'
            if (_axisData.isDir())
                _elemData.att_set("AXIS", _axisData);

            // Zurückschreiben von 'BAR'
            if (_barData.isDir())
                _elemData.att_set("BAR", _barData);
        }


        /// <summary>
        /// Lokalisieren der Texte im Dialog
        /// </summary>
        void setRscMAP()
        {
            // Each entry pairs a control name with a resource key and a fallback text. Nothing
            // changes on screen until upd("RSC", Controls) at the end applies the whole map. One
            // key can serve several controls; for example ATH_CS_ELEM_035 labels frameTab, gb1 and
            // gb5.
            RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
            RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));

            // Tabreiter
            RSC_MAP.Add(new CtrlResourceItem(frameTab.Name, "ATH_CS_ELEM_035", "Rahmen"));

            // Reiter 'Rahmen'
            RSC_MAP.Add(new CtrlResourceItem(gb1.Name, "ATH_CS_ELEM_035", "Rahmen"));
            RSC_MAP.Add(new CtrlResourceItem(gb2.Name, "ATH_OBJ_192", "Profile"));
            RSC_MAP.Add(new CtrlResourceItem(allEqualChk.Name, "ATH_CS_ELEM_036", "Alle gleich"));
            RSC_MAP.Add(new CtrlResourceItem(gb3.Name, "ATH_CS_ELEM_037", "Stabbaugruppe"));
            RSC_MAP.Add(new CtrlResourceItem(gb4.Name, "ATH_CS_ELEM_038", "Verglasung"));
            RSC_MAP.Add(new CtrlResourceItem(fillBtn.Name, "ATH_CS_ELEM_039", "Auffuellen"));
            RSC_MAP.Add(new CtrlResourceItem(resetBtn.Name, "ATH_CS_ELEM_040", "Alle rueckseten"));

            // Tabreiter
            RSC_MAP.Add(new CtrlResourceItem(barTab.Name, "ATH_CS_ELEM_041", "Sprossen"));

            // Reiter 'Sprossen'
            RSC_MAP.Add(new CtrlResourceItem(gb5.Name, "ATH_CS_ELEM_035", "Rahmen"));
            // The bar tab reuses the frame tab's keys for its matching groups and buttons, so both
            // tabs show the same captions. Only isCenterChk gets a key of its own here.
            RSC_MAP.Add(new CtrlResourceItem(gb6.Name, "ATH_OBJ_192", "Profile"));
            RSC_MAP.Add(new CtrlResourceItem(allEqualChk2.Name, "ATH_CS_ELEM_036", "Alle gleich"));
            RSC_MAP.Add(new CtrlResourceItem(gb7.Name, "ATH_CS_ELEM_037", "Stabbaugruppe"));
            RSC_MAP.Add(new CtrlResourceItem(gb8.Name, "ATH_CS_ELEM_038", "Verglasung"));
            RSC_MAP.Add(new CtrlResourceItem(isCenterChk.Name, "ATH_CS_ELEM_042", "Mittig"));
            RSC_MAP.Add(new CtrlResourceItem(fillBtn2.Name, "ATH_CS_ELEM_039", "Auffuellen"));
            RSC_MAP.Add(new CtrlResourceItem(resetBtn2.Name, "ATH_CS_ELEM_040", "Alle rueckseten"));

            // Tabreiter
            RSC_MAP.Add(new CtrlResourceItem(joinTab.Name, "ATH_CS_ELEM_043", "Verbinder"));

            // Dialog "Stoss"
            RSC_MAP.Add(new CtrlResourceItem(gb9.Name, "ATH_DCL_ST3D_553", "Stoss"));

            // Reiter "Stab 2"
            RSC_MAP.Add(new CtrlResourceItem(gb10.Name, "ATH_FRONT_301", "Stab 2"));
            RSC_MAP.Add(new CtrlResourceItem(label7.Name, "ATH_FRONT_014", "durchlaufend"));
            RSC_MAP.Add(new CtrlResourceItem(isContBgrChk.Name, "ATH_DCL_BGR_001", "Baugruppe"));

            // Reiter "Stab 1"
            RSC_MAP.Add(new CtrlResourceItem(gb11.Name, "ATH_FRONT_300", "Stab 1"));
            RSC_MAP.Add(new CtrlResourceItem(label10.Name, "QUAVANOR3D_011", "stossend"));
            RSC_MAP.Add(new CtrlResourceItem(isAdjBgrChk.Name, "ATH_DCL_BGR_001", "Baugruppe"));

            // Reiter "Klasse"
            RSC_MAP.Add(new CtrlResourceItem(gb12.Name, "ATH_FRONT_103", "Klasse"));
            RSC_MAP.Add(new CtrlResourceItem(wChk.Name, "ATH_DCL_ST3D_058", "Wechselseitig"));
            RSC_MAP.Add(new CtrlResourceItem(ktErrorMsg.Name, "ATH_DCL_ST3D_285", "variiert"));
            RSC_MAP.Add(new CtrlResourceItem(lbl18.Name, "ATH_BAR_155", "Abstand"));

            // Reiter "Zuschnitt"
            RSC_MAP.Add(new CtrlResourceItem(gb13.Name, "ATH_DCL_ST3D_059", "Zuschnitt"));
            RSC_MAP.Add(new CtrlResourceItem(zRadio.Name, "ATH_DCL_ST3D_060", "Stoss profiliert"));
            RSC_MAP.Add(new CtrlResourceItem(sRadio.Name, "ATH_DCL_ST3D_061", "Durchlaufend profiliert"));
            RSC_MAP.Add(new CtrlResourceItem(xRadio.Name, "ATH_DCL_ST3D_527", "Durchlaufend geklinkt"));
            RSC_MAP.Add(new CtrlResourceItem(_0Radio.Name, "ATH_DCL_ST3D_062", "Stoss glatt"));
            RSC_MAP.Add(new CtrlResourceItem(_1Radio.Name, "ATH_DCL_ST3D_063", "Durchlaufend glatt"));
            RSC_MAP.Add(new CtrlResourceItem(gRadio.Name, "ATH_DCL_ST3D_064", "Gehrung"));
            RSC_MAP.Add(new CtrlResourceItem(s2Radio.Name, "ATH_DCL_ST3D_528", "Schräg"));
            RSC_MAP.Add(new CtrlResourceItem(g2Radio.Name, "ATH_BAR_109", "Gehrungsstoss"));
            RSC_MAP.Add(new CtrlResourceItem(nRadio.Name, "ATH_DCL_ST3D_065", "Kein"));
            RSC_MAP.Add(new CtrlResourceItem(sfErrorMsg.Name, "ATH_DCL_ST3D_285", "variiert"));
            RSC_MAP.Add(new CtrlResourceItem(label13.Name, "ATH_BAR_155", "Abstand"));

            // Detailbutton
            RSC_MAP.Add(new CtrlResourceItem(joinEditBtn.Name, "ATH_DCL_ST3D_345\\...", "Erweitert..."));

            // Tabreiter
            RSC_MAP.Add(new CtrlResourceItem(rasterTab.Name, "ATH_CS_ELEM_044", "Baugruppen"));
            // Only the group and the two list captions of the raster tab are localized through the
            // map. The items of its context menu get their texts in contextMnu_Opening instead.
            RSC_MAP.Add(new CtrlResourceItem(gb15.Name, "ATH_DCL_BGR_235", "Anordnung anwenden"));
            RSC_MAP.Add(new CtrlResourceItem(barLstLbl.Name, "ATH_BGR_098", "Stabbaugruppe"));
            RSC_MAP.Add(new CtrlResourceItem(rstLstLbl.Name, "ATH_CS_ELEM_045", "Anordnung"));

            // Tabreiter
            RSC_MAP.Add(new CtrlResourceItem(panelTab.Name, "ATH_CS_ELEM_046", "Füllungen"));
            RSC_MAP.Add(new CtrlResourceItem(gb16.Name, "ATH_CS_ELEM_047", "Füllung"));
            RSC_MAP.Add(new CtrlResourceItem(fillBtn3.Name, "ATH_CS_ELEM_039", "Auffuellen"));
            RSC_MAP.Add(new CtrlResourceItem(resetBtn3.Name, "ATH_CS_ELEM_040", "Alle ruecksetzen"));

            // Loakalisierung anwenden
            upd("RSC", Controls);
        }

        /// <summary>
        /// Runs every time the context menu of rstLb opens, so the menu always shows the current
        /// texts from Main.msgGet, with the German fallbacks when a key is missing.
        /// </summary>
        private void contextMnu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // ToolStripMenuItems are not Controls, so they are set here directly rather than
            // through RSC_MAP and upd.
            addContextMnu.Text = Main.msgGet("ATH_DCL_BGR_236", "Hinzu");
            remContextMnu.Text = Main.msgGet("ATH_DCL_BGR_237", "Entf");
            editContextMnu.Text = Main.msgGet("ATH_DCL_BGR_238\\...", "Ändern...");
        }

        /// <summary>
        /// Lokalisieren der Texte im Dialog
        /// </summary>
        void setTooltipMAP()
        {
            // Adds no tooltip entries; it only applies the "TT" pass of upd to the form's
            // controls.
            upd("TT", Controls);
        }
        #endregion

        #region Event Handler
        private void elemPlusBtn_Click(object sender, EventArgs e)
        {
            // Ignored while a defaults routine fills the controls. Otherwise m_ret = 2 is left for
            // the caller, and Close raises OnFormClosed, which writes the static items back.
            if (m_defaults_is_running)
                return;

            // elem_plus aufrufen.
            m_ret = 2;
            Close();
        }

        /// <summary>
        /// Each branch stores the new tab in MODE+ before loading it, so the next DlgInit opens on
        /// the same tab. The guard stops tab changes made while defaults are running from rewriting
        /// MODE+.
        /// </summary>
        private void TabCtrl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            defaults0();

            // Tabs are matched by page object, not by index, so reordering the pages in the
            // designer keeps each page tied to its own MODE+ value and routine.
            if (TabCtrl.SelectedTab == frameTab)
            {
                _elemData.att_set("MODE+", "FRAME");
                frameDefaults();
            }
            else if (TabCtrl.SelectedTab == barTab)
            {
                _elemData.att_set("MODE+", "BAR");
                barDefaults();
            }
            else if (TabCtrl.SelectedTab == joinTab)
            {
                _elemData.att_set("MODE+", "JOIN");
                joinDefaults();
            }
            else if (TabCtrl.SelectedTab == rasterTab)
            {
                _elemData.att_set("MODE+", "RASTER");
                rasterDefaults();
            }
            else if (TabCtrl.SelectedTab == panelTab)
            {
                _elemData.att_set("MODE+", "PANEL");
                panelDefaults();
            }
            imgDp.zoomExtents();
        }
        /// <summary>
        /// Sets and clears the guard with nothing in between. DlgInit and the tab switch call it
        /// before each tab's own routine.
        /// </summary>
        void defaults0()
        {
            m_defaults_is_running = true;

            m_defaults_is_running = false;
        }

        /// <summary>
        /// Selecting a row in the frame tab's field list makes that field's stack the current STACK
        /// and reloads the tab.
        /// </summary>
        private void objLbTabFrame_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            // The stack-to-field map is rebuilt from _treeData on each call. frameDefaults selects
            // row IndexOf(treeObjs.Keys, stack), so row i is read here as treeObjs.Keys[i].
            CplMap_Unsorted<string[], string> treeObjs = ElemDlg_Elevation.cpl_elem_tree_obj(_treeData, new string[] { }, new CplMap_Unsorted<string[], string>());
            string[] stack = new string[] { };
            _elemData.att_get("STACK", ref stack);

            int? ind = null;
            // SelectedIndex is -1 when no row is selected. selectedStack then stays empty and
            // nothing is stored.
            ind = objLbTabFrame.SelectedIndex;
            string[] selectedStack = new string[] { };
            if (ind >= 0) selectedStack = treeObjs.Keys[ind.GetValueOrDefault()];

            // Reloads only when the chosen stack differs from STACK. Reselecting the current row
            // writes nothing and causes no redraw.
            if (ind != null && selectedStack.Length > 0 && !CplArray.Equals(stack, selectedStack))
            {
                _elemData.att_set("STACK", selectedStack);
                frameDefaults();
            }
        }

        /// <summary>
        /// Shared by the eight radio Click handlers, each of which passes its own digit. objKey is
        /// the field key read from _treeData at stack + ""; it stays empty when STACK is missing or
        /// empty.
        /// </summary>
        private void oktantAction(string actOkt)
        {
            if (m_defaults_is_running)
                return;

            string[] stack = new string[] { };
            _elemData.att_get("STACK", ref stack);
            string objKey = "";
            if (stack != null && stack.Length > 0)
                _treeData.get(CplArray.Append(stack, ""), ref objKey);

            string[] okts = new string[] { "0", "1", "2", "3", "4", "5", "6", "7" };
            // Only '0' to '7' are accepted. This keeps Convert.ToInt32(actOkt) in frameDefaults
            // inside the eight-element radio array. FRAME is also written to the ELEM attribute at
            // once, not only when the form closes.
            if (CplArray.Contains(okts, actOkt))
            {
                _frameData.set(new object[] { objKey, "ACT_OKTANT" }, actOkt);
                _elemData.att_set("FRAME", _frameData);
                frameDefaults();
            }
        }

        /// <summary>
        /// Bound to Click rather than CheckedChanged. The Checked values set by frameDefaults
        /// therefore never reach oktantAction; only a user click on a radio does.
        /// </summary>
        private void radio_0_Click(object sender, EventArgs e)
        {
            oktantAction("0");
        }

        private void radio_1_Click(object sender, EventArgs e)
        {
            oktantAction("1");
        }

        private void radio_2_Click(object sender, EventArgs e)
        {
            oktantAction("2");
        }

        private void radio_3_Click(object sender, EventArgs e)
        {
            oktantAction("3");
        }

        private void radio_4_Click(object sender, EventArgs e)
        {
            oktantAction("4");
        }

        private void radio_5_Click(object sender, EventArgs e)
        {
            oktantAction("5");
        }

        private void radio_6_Click(object sender, EventArgs e)
        {
            oktantAction("6");
        }

        private void radio_7_Click(object sender, EventArgs e)
        {
            oktantAction("7");
        }

        /// <summary>
        /// Reads the active oktant's four entries: bar object, bar parameter, glazing object and
        /// glazing parameter. When the box is ticked it writes them into all eight oktants.
        /// IS_EQUAL is stored as 1 or 0 either way, and unticking only clears the flag, leaving the
        /// copied entries in place.
        /// </summary>
        private void allEqualChk_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            string[] stack = new string[] { };
            _elemData.att_get("STACK", ref stack);
            string objKey = "";
            if (stack != null && stack.Length > 0)
                _treeData.get(CplArray.Append(stack, ""), ref objKey);

            string[] okts = new string[] { "0", "1", "2", "3", "4", "5", "6", "7" };
            string actOkt = "";
            _frameData.get(new object[] { objKey, "ACT_OKTANT" }, ref actOkt);

            Ename orig = new Ename();
            bool origP = _elemData.att_get("ORIG", ref orig);
            DtaFilePointer dtaf = new DtaFilePointer();
            // Without an ORIG attribute, dtaf stays the default-constructed pointer. With one,
            // dtaf is opened read-write on that entity.
            if (origP)
                dtaf = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kReadWrite, orig);

            // Element in IFCRoom?
            Ename ifc = new Ename();
            bool ifcIsPresent = false;
            // When cpl.elevationType(orig) is false and the entity has a BIM_MODEL entry, dtaf is
            // reopened on that entity. Every PROFILE read and write below then goes there instead
            // of to ORIG. The same switch appears in each handler and in both defaults routines,
            // so all of them use the same data.
            if (!cpl.elevationType(orig))
            {
                if (dtaf != null)
                    ifcIsPresent = dtaf.get(new object[] { "BIM_MODEL" }, ref ifc);
                if (ifcIsPresent)
                    dtaf = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kReadWrite, ifc);
            }

            Ename barObj = new Ename();
            // Frame entries sit at PROFILE/FRAME/<field key>/<oktant>/{BAR|GLAZING}/{OBJ|PARM}.
            // For example, the bar object of oktant 2 in field F1 is PROFILE/FRAME/F1/2/BAR/OBJ.
            dtaf.get(new object[] { "PROFILE", "FRAME", objKey, actOkt, "BAR", "OBJ" }, ref barObj);

            Ename barParm = new Ename();
            dtaf.get(new object[] { "PROFILE", "FRAME", objKey, actOkt, "BAR", "PARM" }, ref barParm);

            Ename glazingObj = new Ename();
            dtaf.get(new object[] { "PROFILE", "FRAME", objKey, actOkt, "GLAZING", "OBJ" }, ref glazingObj);

            Ename glazingParm = new Ename();
            dtaf.get(new object[] { "PROFILE", "FRAME", objKey, actOkt, "GLAZING", "PARM" }, ref glazingParm);

            // The flag is stored before the copy, and FRAME is written to the attribute at once.
            _frameData.set(new object[] { objKey, "IS_EQUAL" }, allEqualChk.Checked ? 1 : 0);
            _elemData.att_set("FRAME", _frameData);

            // The loop covers all eight oktants, including the active one, which simply receives
            // its own values again.
            if (allEqualChk.Checked)
            {
                foreach (string okt in okts)
                {
                    if (!Ename.isNullOrEmpty(barObj))
                        dtaf.set(new object[] { "PROFILE", "FRAME", objKey, okt, "BAR", "OBJ" }, barObj);
                    else
                        dtaf.set(new object[] { "PROFILE", "FRAME", objKey, okt, "BAR", "OBJ" }, null);
                    if (!Ename.isNullOrEmpty(barObj))
                        dtaf.set(new object[] { "PROFILE", "FRAME", objKey, okt, "BAR", "PARM" }, barParm);
                    else
                        dtaf.set(new object[] { "PROFILE", "FRAME", objKey, okt, "BAR", "PARM" }, null);
                    if (!Ename.isNullOrEmpty(barObj))
                        dtaf.set(new object[] { "PROFILE", "FRAME", objKey, okt, "GLAZING", "OBJ" }, glazingObj);
                    else
                        dtaf.set(new object[] { "PROFILE", "FRAME", objKey, okt, "GLAZING", "OBJ" }, null);
                    if (!Ename.isNullOrEmpty(barObj))
                        dtaf.set(new object[] { "PROFILE", "FRAME", objKey, okt, "GLAZING", "PARM" }, glazingParm);
                    else
                        dtaf.set(new object[] { "PROFILE", "FRAME", objKey, okt, "GLAZING", "PARM" }, null);
                }

            }

            frameDefaults();

            DtaFilePointer.close(ref dtaf);
        }

        /// <summary>
        /// Ticking opens the bar picker with the active oktant's current bar; unticking clears bar
        /// OBJ and PARM. IS_EQUAL decides the scope: 1 means all eight oktants, anything else only
        /// the active one.
        /// </summary>
        private void isBarChk_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            string[] stack = new string[] { };
            _elemData.att_get("STACK", ref stack);
            string objKey = "";
            if (stack != null && stack.Length > 0)
                _treeData.get(CplArray.Append(stack, ""), ref objKey);

            int eq = 0;
            bool eqs = false;
            // eqs is true only when IS_EQUAL exists and equals 1. A missing flag therefore limits
            // changes to the active oktant.
            if (_frameData.get(new object[] { objKey, "IS_EQUAL" }, ref eq) && eq == 1)
                eqs = true;

            string[] okts = new string[] { "0", "1", "2", "3", "4", "5", "6", "7" };
            string actOkt = "";
            _frameData.get(new object[] { objKey, "ACT_OKTANT" }, ref actOkt);

            Ename orig = new Ename();
            bool origP = _elemData.att_get("ORIG", ref orig);
            DtaFilePointer dtaf = new DtaFilePointer();
            if (origP)
                dtaf = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kReadWrite, orig);

            // Element in IFCRoom?
            Ename ifc = new Ename();
            bool ifcIsPresent = false;
            if (!cpl.elevationType(orig))
            {
                if (dtaf != null)
                    ifcIsPresent = dtaf.get(new object[] { "BIM_MODEL" }, ref ifc);
                if (ifcIsPresent)
                    dtaf = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kReadWrite, ifc);
            }

            Ename barObj = new Ename();
            dtaf.get(new object[] { "PROFILE", "FRAME", objKey, actOkt, "BAR", "OBJ" }, ref barObj);

            if (isBarChk.Checked)
            {
                // The picker gets the current bar and the form's window handle. The returned
                // entity is tested through ath.bar_parmp on its data and through
                // BarParmDlg.ath_bar_parm.
                Ename exBarObj = Ath_Net.LspDlg.ObjSelect("BAR", barObj, Handle.ToInt64());
                bool exp = !Ename.isNullOrEmpty(exBarObj);
                DtaFilePointer exBarDtaf = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kReadWrite, exBarObj);
                bool isBarPar = ath.bar_parmp(exBarDtaf);
                DtaFilePointer.close(ref exBarDtaf);
                bool isExB = BarParmDlg.ath_bar_parm(exBarObj);
                Ename defBarPar = new Ename();
                Main.cfgGet(new object[] { "*BAR_PARM*", "PARM" }, ref defBarPar);
                bool defBarParP = !Ename.isNullOrEmpty(defBarPar);
                if (exp && (!isBarPar || isExB))
                {
                    // With eqs the picked bar goes to all eight oktants, otherwise only to actOkt.
                    // For example, with IS_EQUAL 0 and active oktant 3, only
                    // PROFILE/FRAME/<key>/3/BAR is written.
                    foreach (string okt in eqs ? okts : new string[] { actOkt })
                    {
                        dtaf.set(new object[] { "PROFILE", "FRAME", objKey, okt, "BAR", "OBJ" }, exBarObj);
                        dtaf.set(new object[] { "PROFILE", "FRAME", objKey, okt, "BAR", "PARM" }, defBarPar);
                    }

                    frameDefaults();
                }
                else
                    isBarChk.Checked = false;
            }
            else
            {
                foreach (string okt in eqs ? okts : new string[] { actOkt })
                {
                    dtaf.set(new object[] { "PROFILE", "FRAME", objKey, okt, "BAR", "OBJ" }, null);
                    dtaf.set(new object[] { "PROFILE", "FRAME", objKey, okt, "BAR", "PARM" }, null);
                }
                frameDefaults();
            }
            DtaFilePointer.close(ref dtaf);
        }

        /// <summary>
        /// Uses the same picker and the same acceptance test as ticking isBarChk. An empty or
        /// rejected pick changes nothing, and the checkbox is left as it is.
        /// </summary>
        private void barEditBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            string[] stack = new string[] { };
            _elemData.att_get("STACK", ref stack);
            string objKey = "";
            if (stack != null && stack.Length > 0)
                _treeData.get(CplArray.Append(stack, ""), ref objKey);

            int eq = 0;
            bool eqs = false;
            if (_frameData.get(new object[] { objKey, "IS_EQUAL" }, ref eq) && eq == 1)
                eqs = true;

            string[] okts = new string[] { "0", "1", "2", "3", "4", "5", "6", "7" };
            string actOkt = "";
            _frameData.get(new object[] { objKey, "ACT_OKTANT" }, ref actOkt);

            Ename orig = new Ename();
            bool origP = _elemData.att_get("ORIG", ref orig);
            DtaFilePointer dtaf = new DtaFilePointer();
            if (origP)
                dtaf = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kReadWrite, orig);

            // Element in IFCRoom?
            Ename ifce = new Ename();
            bool ifcIsPresent = false;
            if (!cpl.elevationType(orig))
            {
                if (dtaf != null)
                    ifcIsPresent = dtaf.get(new object[] { "BIM_MODEL" }, ref ifce);
                if (ifcIsPresent)
                    dtaf = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kReadWrite, ifce);
            }

            Ename barObj = new Ename();
            dtaf.get(new object[] { "PROFILE", "FRAME", objKey, actOkt, "BAR", "OBJ" }, ref barObj);

            Ename exBarObj = Ath_Net.LspDlg.ObjSelect("BAR", barObj, Handle.ToInt64());
            bool exp = !Ename.isNullOrEmpty(exBarObj);
            DtaFilePointer exBarDtaf = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kReadWrite, exBarObj);
            bool isBarPar = ath.bar_parmp(exBarDtaf);
            DtaFilePointer.close(ref exBarDtaf);
            bool isExB = BarParmDlg.ath_bar_parm(exBarObj);
            Ename defBarPar = new Ename();
            Main.cfgGet(new object[] { "*BAR_PARM*", "PARM" }, ref defBarPar);
            bool defBarParP = !Ename.isNullOrEmpty(defBarPar);
            // The two tests are nested here but need the same conditions as the combined test in
            // isBarChk_CheckedChanged.
            if (exp)
            {
                if (!isBarPar || isExB)
                {
                    foreach (string okt in eqs ? okts : new string[] { actOkt })
                    {
                        dtaf.set(new object[] { "PROFILE", "FRAME", objKey, okt, "BAR", "OBJ" }, exBarObj);
                        dtaf.set(new object[] { "PROFILE", "FRAME", objKey, okt, "BAR", "PARM" }, defBarPar);
                    }

                    frameDefaults();
                }
            }
            DtaFilePointer.close(ref dtaf);
        }

        /// <summary>
        /// Mirrors isBarChk_CheckedChanged for the GLAZING entries. The picker is still opened with
        /// type "BAR" and seeded with the current glazing object, and the stored PARM is the same
        /// *BAR_PARM* default.
        /// </summary>
        private void isGlazingChk_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            string[] stack = new string[] { };
            _elemData.att_get("STACK", ref stack);
            string objKey = "";
            if (stack != null && stack.Length > 0)
                _treeData.get(CplArray.Append(stack, ""), ref objKey);

            int eq = 0;
            bool eqs = false;
            if (_frameData.get(new object[] { objKey, "IS_EQUAL" }, ref eq) && eq == 1)
                eqs = true;

            string[] okts = new string[] { "0", "1", "2", "3", "4", "5", "6", "7" };
            string actOkt = "";
            _frameData.get(new object[] { objKey, "ACT_OKTANT" }, ref actOkt);

            Ename orig = new Ename();
            bool origP = _elemData.att_get("ORIG", ref orig);
            DtaFilePointer dtaf = new DtaFilePointer();
            if (origP)
                dtaf = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kReadWrite, orig);

            // Element in IFCRoom?
            Ename ifc = new Ename();
            bool ifcIsPresent = false;
            if (!cpl.elevationType(orig))
            {
                if (dtaf != null)
                    ifcIsPresent = dtaf.get(new object[] { "BIM_MODEL" }, ref ifc);
                if (ifcIsPresent)
                    dtaf = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kReadWrite, ifc);
            }

            Ename glazingObj = new Ename();
            dtaf.get(new object[] { "PROFILE", "FRAME", objKey, actOkt, "GLAZING", "OBJ" }, ref glazingObj);

            if (isGlazingChk.Checked)
            {
                // A rejected pick unticks isGlazingChk. This re-enters the handler outside the
                // guard and clears glazing OBJ and PARM for the same oktants.
                Ename exBarObj = Ath_Net.LspDlg.ObjSelect("BAR", glazingObj, Handle.ToInt64());
                bool exp = !Ename.isNullOrEmpty(exBarObj);
                DtaFilePointer exBarDtaf = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kReadWrite, exBarObj);
                bool isBarPar = ath.bar_parmp(exBarDtaf);
                DtaFilePointer.close(ref exBarDtaf);
                bool isExB = BarParmDlg.ath_bar_parm(exBarObj);
                Ename defBarPar = new Ename();
                Main.cfgGet(new object[] { "*BAR_PARM*", "PARM" }, ref defBarPar);
                bool defBarParP = !Ename.isNullOrEmpty(defBarPar);
                if (exp && (!isBarPar || isExB))
                {
                    foreach (string okt in eqs ? okts : new string[] { actOkt })
                    {
                        dtaf.set(new object[] { "PROFILE", "FRAME", objKey, okt, "GLAZING", "OBJ" }, exBarObj);
                        dtaf.set(new object[] { "PROFILE", "FRAME", objKey, okt, "GLAZING", "PARM" }, defBarPar);
                    }

                    frameDefaults();
                }
                else
                    isGlazingChk.Checked = false;
            }
            else
            {
                foreach (string okt in eqs ? okts : new string[] { actOkt })
                {
                    dtaf.set(new object[] { "PROFILE", "FRAME", objKey, okt, "GLAZING", "OBJ" }, null);
                    dtaf.set(new object[] { "PROFILE", "FRAME", objKey, okt, "GLAZING", "PARM" }, null);
                }
                frameDefaults();
            }
            DtaFilePointer.close(ref dtaf);
        }

        /// <summary>
        /// Picks a new glazing bar without touching the checkbox. Nothing changes unless the pick
        /// passes the same test used for bars.
        /// </summary>
        private void glazingEditBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            string[] stack = new string[] { };
            _elemData.att_get("STACK", ref stack);
            string objKey = "";
            if (stack != null && stack.Length > 0)
                _treeData.get(CplArray.Append(stack, ""), ref objKey);

            int eq = 0;
            bool eqs = false;
            if (_frameData.get(new object[] { objKey, "IS_EQUAL" }, ref eq) && eq == 1)
                eqs = true;

            string[] okts = new string[] { "0", "1", "2", "3", "4", "5", "6", "7" };
            string actOkt = "";
            _frameData.get(new object[] { objKey, "ACT_OKTANT" }, ref actOkt);

            Ename orig = new Ename();
            bool origP = _elemData.att_get("ORIG", ref orig);
            DtaFilePointer dtaf = new DtaFilePointer();
            if (origP)
                dtaf = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kReadWrite, orig);

            // Element in IFCRoom?
            Ename ifce = new Ename();
            bool ifcIsPresent = false;
            if (!cpl.elevationType(orig))
            {
                if (dtaf != null)
                    ifcIsPresent = dtaf.get(new object[] { "BIM_MODEL" }, ref ifce);
                if (ifcIsPresent)
                    dtaf = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kReadWrite, ifce);
            }

            Ename glazingObj = new Ename();
            dtaf.get(new object[] { "PROFILE", "FRAME", objKey, actOkt, "GLAZING", "OBJ" }, ref glazingObj);

            Ename exBarObj = Ath_Net.LspDlg.ObjSelect("BAR", glazingObj, Handle.ToInt64());
            bool exp = !Ename.isNullOrEmpty(exBarObj);
            DtaFilePointer exBarDtaf = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kReadWrite, exBarObj);
            bool isBarPar = ath.bar_parmp(exBarDtaf);
            DtaFilePointer.close(ref exBarDtaf);
            bool isExB = BarParmDlg.ath_bar_parm(exBarObj);
            Ename defBarPar = new Ename();
            Main.cfgGet(new object[] { "*BAR_PARM*", "PARM" }, ref defBarPar);
            bool defBarParP = !Ename.isNullOrEmpty(defBarPar);
            if (exp)
            {
                if (!isBarPar || isExB)
                {
                    foreach (string okt in eqs ? okts : new string[] { actOkt })
                    {
                        dtaf.set(new object[] { "PROFILE", "FRAME", objKey, okt, "GLAZING", "OBJ" }, exBarObj);
                        dtaf.set(new object[] { "PROFILE", "FRAME", objKey, okt, "GLAZING", "PARM" }, defBarPar);
                    }

                    frameDefaults();
                }
            }
            DtaFilePointer.close(ref dtaf);
        }

        /// <summary>
        /// Copies the active oktant's four entries into every oktant whose
        /// PROFILE/FRAME/&lt;key&gt;/&lt;oktant&gt; level has no keys at all; partly set oktants
        /// keep their values. Example: oktant 0 is active and has bar B and glazing G, oktant 3 has
        /// only glazing, oktant 5 is empty. Only oktant 5 receives B and G. IS_EQUAL plays no part
        /// here.
        /// </summary>
        private void fillBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            string[] stack = new string[] { };
            _elemData.att_get("STACK", ref stack);
            string objKey = "";
            if (stack != null && stack.Length > 0)
                _treeData.get(CplArray.Append(stack, ""), ref objKey);

            string[] okts = new string[] { "0", "1", "2", "3", "4", "5", "6", "7" };
            string actOkt = "";
            _frameData.get(new object[] { objKey, "ACT_OKTANT" }, ref actOkt);

            Ename orig = new Ename();
            bool origP = _elemData.att_get("ORIG", ref orig);
            DtaFilePointer dtaf = new DtaFilePointer();
            if (origP)
                dtaf = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kReadWrite, orig);

            // Element in IFCRoom?
            Ename ifc = new Ename();
            bool ifcIsPresent = false;
            if (!cpl.elevationType(orig))
            {
                if (dtaf != null)
                    ifcIsPresent = dtaf.get(new object[] { "BIM_MODEL" }, ref ifc);
                if (ifcIsPresent)
                    dtaf = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kReadWrite, ifc);
            }

            Ename barObj = new Ename();
            dtaf.get(new object[] { "PROFILE", "FRAME", objKey, actOkt, "BAR", "OBJ" }, ref barObj);

            Ename barParm = new Ename();
            dtaf.get(new object[] { "PROFILE", "FRAME", objKey, actOkt, "BAR", "PARM" }, ref barParm);

            Ename glazingObj = new Ename();
            dtaf.get(new object[] { "PROFILE", "FRAME", objKey, actOkt, "GLAZING", "OBJ" }, ref glazingObj);

            Ename glazingParm = new Ename();
            dtaf.get(new object[] { "PROFILE", "FRAME", objKey, actOkt, "GLAZING", "PARM" }, ref glazingParm);


            // The active oktant is included in the loop but is skipped whenever it holds any
            // entry, so its own values are never overwritten.
            foreach (string okt in okts)
            {
                object[] keys = new object[] { };
                if (dtaf != null)
                    dtaf.dir(new object[] { "PROFILE", "FRAME", objKey, okt }, ref keys);
                // Aufüllung nur wenn komplett leer
                if (keys.Length == 0)
                {
                    dtaf.set(new object[] { "PROFILE", "FRAME", objKey, okt, "BAR", "OBJ" }, barObj);
                    dtaf.set(new object[] { "PROFILE", "FRAME", objKey, okt, "BAR", "PARM" }, barParm);
                    dtaf.set(new object[] { "PROFILE", "FRAME", objKey, okt, "GLAZING", "OBJ" }, glazingObj);
                    dtaf.set(new object[] { "PROFILE", "FRAME", objKey, okt, "GLAZING", "PARM" }, glazingParm);
                }
            }

            frameDefaults();
            DtaFilePointer.close(ref dtaf);
        }

        /// <summary>
        /// Clears all four entries in all eight oktants of the current field, whatever IS_EQUAL or
        /// the active oktant is.
        /// </summary>
        private void resetBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            string[] stack = new string[] { };
            _elemData.att_get("STACK", ref stack);
            string objKey = "";
            if (stack != null && stack.Length > 0)
                _treeData.get(CplArray.Append(stack, ""), ref objKey);

            string[] okts = new string[] { "0", "1", "2", "3", "4", "5", "6", "7" };

            Ename orig = new Ename();
            bool origP = _elemData.att_get("ORIG", ref orig);
            DtaFilePointer dtaf = new DtaFilePointer();
            if (origP)
                dtaf = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kReadWrite, orig);

            // Element in IFCRoom?
            Ename ifc = new Ename();
            bool ifcIsPresent = false;
            if (!cpl.elevationType(orig))
            {
                if (dtaf != null)
                    ifcIsPresent = dtaf.get(new object[] { "BIM_MODEL" }, ref ifc);
                if (ifcIsPresent)
                    dtaf = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kReadWrite, ifc);
            }

            // Each entry is set to null one by one. The oktant levels themselves are left to the
            // data layer.
            foreach (string okt in okts)
            {
                dtaf.set(new object[] { "PROFILE", "FRAME", objKey, okt, "BAR", "OBJ" }, null);
                dtaf.set(new object[] { "PROFILE", "FRAME", objKey, okt, "BAR", "PARM" }, null);
                dtaf.set(new object[] { "PROFILE", "FRAME", objKey, okt, "GLAZING", "OBJ" }, null);
                dtaf.set(new object[] { "PROFILE", "FRAME", objKey, okt, "GLAZING", "PARM" }, null);
            }

            frameDefaults();
            DtaFilePointer.close(ref dtaf);
        }


        /// <summary>
        /// Rebuilds the frame tab from stored data. It finds the field key fi, syncs IS_EQUAL and
        /// ACT_OKTANT into _frameData, loads the active oktant's bar and glazing, and sets the
        /// enabling, checks, labels and both previews. It runs under m_defaults_is_running, so
        /// every Checked or SelectedIndex it sets is ignored by the handlers.
        /// </summary>
        void frameDefaults()
        {
            m_defaults_is_running = true;

            Ename orig = new Ename();
            bool origP = _elemData.att_get("ORIG", ref orig);
            DtaFilePointer dtaf = new DtaFilePointer();
            if (origP)
                dtaf = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kReadWrite, orig);

            // Element in IFCRoom?
            Ename ifc = new Ename();
            bool ifcIsPresent = false;
            if (!cpl.elevationType(orig))
            {
                if (dtaf != null)
                    ifcIsPresent = dtaf.get(new object[] { "BIM_MODEL" }, ref ifc);
                if (ifcIsPresent)
                    dtaf = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kReadWrite, ifc);
            }

            // exrData, built from the ORIG entity, supplies the list texts, the field OBJ and the
            // widths B0 to B4. The field purge runs before the field data is fetched.
            DataItem exrData = _elemData.gen_from_exr(orig);
            ElemDlg_Elevation.cpl_elem_dlg_field_purge();
            string sa = "ELEVATION";

            int? view = null;
            _elemData.att_get("VIEW", ref view);

            string[] stack = new string[] { };
            _elemData.att_get("STACK", ref stack);

            CplMap_Unsorted<string[], string> treeObjs = ElemDlg_Elevation.cpl_elem_tree_obj(_treeData, new string[] { }, new CplMap_Unsorted<string[], string>());
            string fi = "";
            // fi is the field key mapped to the current STACK. With no STACK, or one missing from
            // the tree, fi stays empty, and the lookups below use an empty key.
            int ind = treeObjs.IndexOfKey(stack);
            if (ind != -1)
                fi = treeObjs.Values[ind];

            // A null result is replaced with an empty DataItem, so the IS_FRAME lookup below can
            // run.
            DataItem fieldData = ElemDlg_Elevation.ath_elem_field_data(fi);
            if (fieldData == null)
                fieldData = new DataItem();

            string eo = "";
            if (fi == "") eo = "";
            else if (fi == cpl.lst_key(stack, "\\")) exrData.get(new object[] { "FIELD", fi, "OBJ" }, ref eo);
            else exrData.get(new object[] { "FIELD", fi, "OBJ" }, ref eo);

            // paredit starts at 1, so any nonzero value enables parameter editing. Only a 0
            // supplied by elemGet for ELEVATION/<eo>/PARM_EDIT selects the disabled branch below.
            int paredit = 1;
            Main.elemGet(new object[] { sa, eo, "", "PARM_EDIT" }, ref paredit);
            bool isParEdit = paredit != 0;

            bool isFrame;
            int isFra = 0;
            if (fieldData.get("IS_FRAME", ref isFra))
                isFrame = isFra != 0;
            else
                isFrame = true;

            if (objLbTabFrame.Items.Count > 0)
                objLbTabFrame.Items.Clear();
            // The list is cleared and refilled from the same treeObjs used for the selection index
            // below, so rows and map keys stay aligned.
            foreach (string item in ElemDlg_Elevation.cpl_elem_tree_txt(exrData, treeObjs))
                objLbTabFrame.Items.Add(item);

            // Selecting the STACK row raises SelectedIndexChanged, which the guard ignores. When
            // STACK is not in the tree, no row is selected.
            int si = CplArray.IndexOf(treeObjs.Keys, stack);
            if (objLbTabFrame.Items.Count > 0 && si != -1)
                objLbTabFrame.SelectedIndex = si;


            // Widths missing from exrData stay 0. A field without widths therefore has five equal
            // zeros and counts as equal.
            double b0 = 0, b1 = 0, b2 = 0, b3 = 0, b4 = 0;
            if (exrData != null)
            {
                exrData.get(new object[] { "FIELD", fi, "B0" }, ref b0);
                exrData.get(new object[] { "FIELD", fi, "B1" }, ref b1);
                exrData.get(new object[] { "FIELD", fi, "B2" }, ref b2);
                exrData.get(new object[] { "FIELD", fi, "B3" }, ref b3);
                exrData.get(new object[] { "FIELD", fi, "B4" }, ref b4);
            }

            // Example: B0 to B4 all 50 gives eq true, while B2 = 60 gives false. IS_EQUAL stays 1
            // only when it was 1 (or absent) and eq holds. The result is written back to
            // _frameData and FRAME, so unequal widths clear the stored flag, not just the
            // checkbox.
            bool eq = CplArray.allEqual(new double[] { b0, b1, b2, b3, b4 });

            int eqi = 1;
            _frameData.get(new object[] { fi, "IS_EQUAL" }, ref eqi);
            eqi = eqi == 1 && eq ? 1 : 0;
            _frameData.set(new object[] { fi, "IS_EQUAL" }, eqi);
            _elemData.att_set("FRAME", _frameData);
            allEqualChk.Checked = eqi == 1 ? true : false;


            // ACT_OKTANT defaults to '0' and is written back, so the handlers always find the key
            // afterwards.
            string actOkt = "0";
            _frameData.get(new object[] { fi, "ACT_OKTANT" }, ref actOkt);
            _frameData.set(new object[] { fi, "ACT_OKTANT" }, actOkt);
            _elemData.att_set("FRAME", _frameData);

            // Width shown for the active oktant: '0' reads B1, '2' B2, '4' B3, '6' B4, and every
            // odd oktant reads B0. For example, oktant 5 shows B0 and oktant 6 shows B4.
            double actB = 0;
            if (exrData != null)
            {
                if (actOkt == "0")
                    exrData.get(new object[] { "FIELD", fi, "B1" }, ref actB);
                else if (actOkt == "2")
                    exrData.get(new object[] { "FIELD", fi, "B2" }, ref actB);
                else if (actOkt == "4")
                    exrData.get(new object[] { "FIELD", fi, "B3" }, ref actB);
                else if (actOkt == "6")
                    exrData.get(new object[] { "FIELD", fi, "B4" }, ref actB);
                else
                    exrData.get(new object[] { "FIELD", fi, "B0" }, ref actB);
            }


            Ename barObj = new Ename();
            dtaf.get(new object[] { "PROFILE", "FRAME", fi, actOkt, "BAR", "OBJ" }, ref barObj);

            Ename barParm = new Ename();
            dtaf.get(new object[] { "PROFILE", "FRAME", fi, actOkt, "BAR", "PARM" }, ref barParm);

            Ename glazingObj = new Ename();
            dtaf.get(new object[] { "PROFILE", "FRAME", fi, actOkt, "GLAZING", "OBJ" }, ref glazingObj);

            Ename glazingParm = new Ename();
            dtaf.get(new object[] { "PROFILE", "FRAME", fi, actOkt, "GLAZING", "PARM" }, ref glazingParm);


            // The editable branch and the disabled branch below both reset all eight radios, so no
            // stale radio stays checked after a field change.
            if (isParEdit)
            {
                RadioButton[] radioBtns = new RadioButton[] { radio_0, radio_1, radio_2, radio_3, radio_4, radio_5, radio_6, radio_7 };
                foreach (RadioButton radioBtn in radioBtns)
                {
                    radioBtn.Checked = false;
                    // With IS_EQUAL on, the radios are greyed out, because one setting covers all
                    // eight oktants.
                    radioBtn.Enabled = !(eqi == 1);
                }
                // Needs ACT_OKTANT to be '0' to '7' to index the eight radios. oktantAction and
                // the default above store only those values.
                int actOktInd = Convert.ToInt32(actOkt);
                radioBtns[actOktInd].Checked = true;

                // "All equal" can only be switched on when all five widths match.
                allEqualChk.Enabled = eq;

                object[] keys = new object[] { };
                if (dtaf != null)
                    dtaf.dir(new object[] { "PROFILE", "FRAME", fi }, ref keys);
                // Reset is offered when the field has any entry under PROFILE/FRAME/<fi>, in any
                // oktant, not only in the active one.
                resetBtn.Enabled = keys.Length > 0;
                fillBtn.Enabled = !Ename.isNullOrEmpty(barObj) || Ename.isNullOrEmpty(glazingObj);

                Control[] ctrls = new Control[] { isBarChk, barEditBtn, isGlazingChk, glazingEditBtn };
                foreach (Control ctrl in ctrls)
                    ctrl.Enabled = true;

                widthLbl.Text = actB.ToString();

                imgOktDp.Enabled = true;
                ElemDlg_Elevation.imageElemOktant(imgOktDp, actOkt);
            }
            else
            {
                // Without parameter editing, every frame control is disabled.
                Control[] ctrls = new Control[] { allEqualChk, isBarChk, barEditBtn, isGlazingChk, glazingEditBtn, fillBtn, resetBtn };
                foreach (Control ctrl in ctrls)
                    ctrl.Enabled = false;
                // Ticked on screen only. _frameData keeps the IS_EQUAL value computed above.
                allEqualChk.Checked = true;
                widthLbl.Text = "";

                RadioButton[] radioBtns = new RadioButton[] { radio_0, radio_1, radio_2, radio_3, radio_4, radio_5, radio_6, radio_7 };
                foreach (RadioButton radioBtn in radioBtns)
                {
                    radioBtn.Checked = false;
                    radioBtn.Enabled = false;
                }
                imgOktDp.Enabled = false;
            }

            // Labels come from Main.lobjLabel. The preview is drawn when at least one of bar or
            // glazing is set for the active oktant.
            if (!Ename.isNullOrEmpty(barObj) || !Ename.isNullOrEmpty(glazingObj))
            {
                // Bar-Obj
                if (!Ename.isNullOrEmpty(barObj))
                {
                    isBarChk.Checked = true;
                    barLabelLbl.Text = Main.lobjLabel(barObj, "-1");
                }
                else
                {
                    isBarChk.Checked = false;
                    barLabelLbl.Text = "";
                }

                // Glazing-Obj
                if (!Ename.isNullOrEmpty(glazingObj))
                {
                    isGlazingChk.Checked = true;
                    glazingLabelLbl.Text = Main.lobjLabel(glazingObj, "-1");
                }
                else
                {
                    isGlazingChk.Checked = false;
                    glazingLabelLbl.Text = "";
                }

                // A null center makes imageElemBar place its marker and glazing matrix at the full
                // width actB.
                imageElemBar(imgBarDp, barObj, barParm, glazingObj, glazingParm, actB, null);
            }
            else
            {
                // With neither object set, only Enabled is switched off on imgBarDp; nothing is
                // cleared from it here.
                isBarChk.Checked = false;
                barLabelLbl.Text = "";
                isGlazingChk.Checked = false;
                glazingLabelLbl.Text = "";
                imgBarDp.Enabled = false;
            }

            // Bild
            DataItem dimData = new DataItem();
            // The main preview is redrawn from the opened pointer's data, which is the BIM_MODEL
            // entity when the switch above took place.
            ElemDlg_Elevation.cpl_dcl_image_elem(imgDp, dtaf.get(), dimData);

            DtaFilePointer.close(ref dtaf);

            // The guard is cleared only after every control has been set. Handlers react again
            // from here on.
            m_defaults_is_running = false;
        }

        /// <summary>
        /// Same stack selection as on the frame tab, but it reloads barDefaults.
        /// </summary>
        private void objLbTabBar_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            CplMap_Unsorted<string[], string> treeObjs = ElemDlg_Elevation.cpl_elem_tree_obj(_treeData, new string[] { }, new CplMap_Unsorted<string[], string>());
            string[] stack = new string[] { };
            _elemData.att_get("STACK", ref stack);

            int? ind = null;
            ind = objLbTabBar.SelectedIndex;
            string[] selectedStack = new string[] { };
            if (ind >= 0) selectedStack = treeObjs.Keys[ind.GetValueOrDefault()];

            if (ind != null && selectedStack.Length > 0 && !CplArray.Equals(stack, selectedStack))
            {
                _elemData.att_set("STACK", selectedStack);
                barDefaults();
            }
        }

        /// <summary>
        /// Axis keys come from _fieldData under [field key,'AXIS'] in list order. barDefaults
        /// inserts rows in the same order, so row aInd is axisLst[aInd]. The chosen key is stored
        /// in _barData and in the BAR attribute before the reload.
        /// </summary>
        private void axisLb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            string[] stack = new string[] { };
            _elemData.att_get("STACK", ref stack);
            string ekey = "";
            if (stack != null && stack.Length > 0)
                _treeData.get(CplArray.Append(stack, ""), ref ekey);

            object[] fieldKeys = new object[] { };
            // getKeyList fills fieldKeys with the axis keys; they are copied into a string array
            // for indexing.
            _fieldData.getKeyList(ref fieldKeys, new object[] { ekey, "AXIS" });
            string[] axisLst = new string[fieldKeys.Length];
            if (fieldKeys.Length > 0)
                fieldKeys.CopyTo(axisLst, 0);

            string axisKey = "";

            int aInd = axisLb.SelectedIndex;
            fieldKeys = new object[] { };
            if (axisLst != null)
                axisKey = axisLst[aInd];
            // Stored at [field key,'AXIS']. barDefaults reads it back to select the row and load
            // that axis's entries.
            _barData.set(new object[] { ekey, "AXIS" }, axisKey);
            _elemData.att_set("BAR", _barData);

            barDefaults();
        }

        /// <summary>
        /// axisKey falls back to the first axis when _barData has no AXIS entry for the field. With
        /// no axes at all it stays empty, and nothing is read. Ticking copies that axis's four
        /// entries to every axis.
        /// </summary>
        private void allEqualChk2_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            string[] stack = new string[] { };
            _elemData.att_get("STACK", ref stack);
            string ekey = "";
            if (stack != null && stack.Length > 0)
                _treeData.get(CplArray.Append(stack, ""), ref ekey);

            object[] fieldKeys = new object[] { };
            _fieldData.getKeyList(ref fieldKeys, new object[] { ekey, "AXIS" });
            string[] axisLst = new string[fieldKeys.Length];
            if (fieldKeys.Length > 0)
                fieldKeys.CopyTo(axisLst, 0);

            string axisKey = "";
            // The fallback only applies when the get fails. A stored AXIS, even an empty one, is
            // kept.
            if (!_barData.get(new object[] { ekey, "AXIS" }, ref axisKey) && axisLst.Length > 0)
                axisKey = axisLst[0];


            Ename orig = new Ename();
            bool origP = _elemData.att_get("ORIG", ref orig);
            DtaFilePointer dtaf = new DtaFilePointer();
            if (origP)
                dtaf = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kReadWrite, orig);

            // Element in IFCRoom?
            Ename ifc = new Ename();
            bool ifcIsPresent = false;
            if (!cpl.elevationType(orig))
            {
                if (dtaf != null)
                    ifcIsPresent = dtaf.get(new object[] { "BIM_MODEL" }, ref ifc);
                if (ifcIsPresent)
                    dtaf = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kReadWrite, ifc);
            }

            Ename barObj = new Ename();
            Ename barParm = new Ename();
            Ename glazingObj = new Ename();
            Ename glazingParm = new Ename();
            if (axisKey.Length > 0)
            {
                dtaf.get(new object[] { "PROFILE", "BAR", ekey, axisKey, "BAR", "OBJ" }, ref barObj);
                dtaf.get(new object[] { "PROFILE", "BAR", ekey, axisKey, "BAR", "PARM" }, ref barParm);
                dtaf.get(new object[] { "PROFILE", "BAR", ekey, axisKey, "GLAZING", "OBJ" }, ref glazingObj);
                dtaf.get(new object[] { "PROFILE", "BAR", ekey, axisKey, "GLAZING", "PARM" }, ref glazingParm);
            }

            // IS_EQUAL is stored before the copy and written to the BAR attribute at once.
            _barData.set(new object[] { ekey, "IS_EQUAL" }, allEqualChk2.Checked ? 1 : 0);
            _elemData.att_set("BAR", _barData);

            if (allEqualChk2.Checked)
            {
                foreach (string axis in axisLst)
                {
                    // Bar entries sit at PROFILE/BAR/<field key>/<axis>/{BAR|GLAZING}/{OBJ|PARM}.
                    // Each empty source entry is written as null on every axis.
                    if (!Ename.isNullOrEmpty(barObj))
                        dtaf.set(new object[] { "PROFILE", "BAR", ekey, axis, "BAR", "OBJ" }, barObj);
                    else
                        dtaf.set(new object[] { "PROFILE", "BAR", ekey, axis, "BAR", "OBJ" }, null);
                    if (!Ename.isNullOrEmpty(barParm))
                        dtaf.set(new object[] { "PROFILE", "BAR", ekey, axis, "BAR", "PARM" }, barParm);
                    else
                        dtaf.set(new object[] { "PROFILE", "BAR", ekey, axis, "BAR", "PARM" }, null);
                    if (!Ename.isNullOrEmpty(glazingObj))
                        dtaf.set(new object[] { "PROFILE", "BAR", ekey, axis, "GLAZING", "OBJ" }, glazingObj);
                    else
                        dtaf.set(new object[] { "PROFILE", "BAR", ekey, axis, "GLAZING", "OBJ" }, null);
                    if (!Ename.isNullOrEmpty(glazingParm))
                        dtaf.set(new object[] { "PROFILE", "BAR", ekey, axis, "GLAZING", "PARM" }, glazingParm);
                    else
                        dtaf.set(new object[] { "PROFILE", "BAR", ekey, axis, "GLAZING", "PARM" }, null);
                }

            }

            barDefaults();
            DtaFilePointer.close(ref dtaf);
        }

        /// <summary>
        /// The bar tab's counterpart of isBarChk_CheckedChanged, working per axis instead of per
        /// oktant. IS_EQUAL 1 applies the change to every axis in axisLst, otherwise only to
        /// axisKey.
        /// </summary>
        private void isBarChk2_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            string[] stack = new string[] { };
            _elemData.att_get("STACK", ref stack);
            string ekey = "";
            if (stack != null && stack.Length > 0)
                _treeData.get(CplArray.Append(stack, ""), ref ekey);

            object[] fieldKeys = new object[] { };
            _fieldData.getKeyList(ref fieldKeys, new object[] { ekey, "AXIS" });
            string[] axisLst = new string[fieldKeys.Length];
            if (fieldKeys.Length > 0)
                fieldKeys.CopyTo(axisLst, 0);

            string axisKey = "";
            if (!_barData.get(new object[] { ekey, "AXIS" }, ref axisKey) && axisLst.Length > 0)
                axisKey = axisLst[0];


            Ename orig = new Ename();
            bool origP = _elemData.att_get("ORIG", ref orig);
            DtaFilePointer dtaf = new DtaFilePointer();
            if (origP)
                dtaf = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kReadWrite, orig);

            // Element in IFCRoom?
            Ename ifc = new Ename();
            bool ifcIsPresent = false;
            if (!cpl.elevationType(orig))
            {
                if (dtaf != null)
                    ifcIsPresent = dtaf.get(new object[] { "BIM_MODEL" }, ref ifc);
                if (ifcIsPresent)
                    dtaf = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kReadWrite, ifc);
            }

            Ename barObj = new Ename();
            if (axisKey.Length > 0)
                dtaf.get(new object[] { "PROFILE", "BAR", ekey, axisKey, "BAR", "OBJ" }, ref barObj);

            int eq = 0;
            bool eqs = false;
            if (_barData.get(new object[] { ekey, "IS_EQUAL" }, ref eq) && eq == 1)
                eqs = true;

            // A rejected pick unticks isBarChk2. This re-enters the handler outside the guard and
            // clears bar OBJ and PARM for the same axes.
            if (isBarChk2.Checked)
            {
                Ename exBarObj = Ath_Net.LspDlg.ObjSelect("BAR", barObj, Handle.ToInt64());
                bool exp = !Ename.isNullOrEmpty(exBarObj);
                DtaFilePointer exBarDtaf = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kReadWrite, exBarObj);
                bool isBarPar = ath.bar_parmp(exBarDtaf);
                DtaFilePointer.close(ref exBarDtaf);
                bool isExB = BarParmDlg.ath_bar_parm(exBarObj);
                Ename defBarPar = new Ename();
                Main.cfgGet(new object[] { "*BAR_PARM*", "PARM" }, ref defBarPar);
                bool defBarParP = !Ename.isNullOrEmpty(defBarPar);
                if (exp && (!isBarPar || isExB))
                {
                    // With an empty axisKey and IS_EQUAL off, the single-element list writes under
                    // an empty axis key.
                    foreach (string axis in eqs ? axisLst : new string[] { axisKey })
                    {
                        dtaf.set(new object[] { "PROFILE", "BAR", ekey, axis, "BAR", "OBJ" }, exBarObj);
                        dtaf.set(new object[] { "PROFILE", "BAR", ekey, axis, "BAR", "PARM" }, defBarPar);
                    }

                    barDefaults();
                }
                else
                    isBarChk2.Checked = false;
            }
            else
            {
                foreach (string axis in eqs ? axisLst : new string[] { axisKey })
                {
                    dtaf.set(new object[] { "PROFILE", "BAR", ekey, axis, "BAR", "OBJ" }, null);
                    dtaf.set(new object[] { "PROFILE", "BAR", ekey, axis, "BAR", "PARM" }, null);
                }
                barDefaults();
            }
            DtaFilePointer.close(ref dtaf);
        }

        /// <summary>
        /// Picks a new bar for the current axis (or all axes under IS_EQUAL) without touching the
        /// checkbox. The acceptance test and the default PARM match the other bar handlers.
        /// </summary>
        private void barEditBtn2_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            string[] stack = new string[] { };
            _elemData.att_get("STACK", ref stack);
            string ekey = "";
            if (stack != null && stack.Length > 0)
                _treeData.get(CplArray.Append(stack, ""), ref ekey);

            object[] fieldKeys = new object[] { };
            _fieldData.getKeyList(ref fieldKeys, new object[] { ekey, "AXIS" });
            string[] axisLst = new string[fieldKeys.Length];
            if (fieldKeys.Length > 0)
                fieldKeys.CopyTo(axisLst, 0);

            string axisKey = "";
            if (!_barData.get(new object[] { ekey, "AXIS" }, ref axisKey) && axisLst.Length > 0)
                axisKey = axisLst[0];

            Ename orig = new Ename();
            bool origP = _elemData.att_get("ORIG", ref orig);
            DtaFilePointer dtaf = new DtaFilePointer();
            if (origP)
                dtaf = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kReadWrite, orig);

            // Element in IFCRoom?
            Ename ifc = new Ename();
            bool ifcIsPresent = false;
            if (!cpl.elevationType(orig))
            {
                if (dtaf != null)
                    ifcIsPresent = dtaf.get(new object[] { "BIM_MODEL" }, ref ifc);
                if (ifcIsPresent)
                    dtaf = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kReadWrite, ifc);
            }

            Ename barObj = new Ename();
            if (axisKey.Length > 0)
                dtaf.get(new object[] { "PROFILE", "BAR", ekey, axisKey, "BAR", "OBJ" }, ref barObj);

            int eq = 0;
            bool eqs = false;
            if (_barData.get(new object[] { ekey, "IS_EQUAL" }, ref eq) && eq == 1)
                eqs = true;

            Ename exBarObj = Ath_Net.LspDlg.ObjSelect("BAR", barObj, Handle.ToInt64());
            bool exp = !Ename.isNullOrEmpty(exBarObj);
            DtaFilePointer exBarDtaf = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kReadWrite, exBarObj);
            bool isBarPar = ath.bar_parmp(exBarDtaf);
            DtaFilePointer.close(ref exBarDtaf);
            bool isExB = BarParmDlg.ath_bar_parm(exBarObj);
            Ename defBarPar = new Ename();
            Main.cfgGet(new object[] { "*BAR_PARM*", "PARM" }, ref defBarPar);
            bool defBarParP = !Ename.isNullOrEmpty(defBarPar);
            // An empty pick, or one that fails the test, leaves the data and the controls
            // unchanged.
            if (exp)
            {
                if (!isBarPar || isExB)
                {
                    foreach (string axis in eqs ? axisLst : new string[] { axisKey })
                    {
                        dtaf.set(new object[] { "PROFILE", "BAR", ekey, axis, "BAR", "OBJ" }, exBarObj);
                        dtaf.set(new object[] { "PROFILE", "BAR", ekey, axis, "BAR", "PARM" }, defBarPar);
                    }

                    barDefaults();
                }
            }
            DtaFilePointer.close(ref dtaf);
        }

        /// <summary>
        /// The glazing counterpart of isBarChk2_CheckedChanged. The picker uses type "BAR", is
        /// seeded with the current glazing object, and the default PARM is stored with it.
        /// </summary>
        private void isGlazingChk2_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            string[] stack = new string[] { };
            _elemData.att_get("STACK", ref stack);
            string ekey = "";
            if (stack != null && stack.Length > 0)
                _treeData.get(CplArray.Append(stack, ""), ref ekey);

            object[] fieldKeys = new object[] { };
            _fieldData.getKeyList(ref fieldKeys, new object[] { ekey, "AXIS" });
            string[] axisLst = new string[fieldKeys.Length];
            if (fieldKeys.Length > 0)
                fieldKeys.CopyTo(axisLst, 0);

            string axisKey = "";
            if (!_barData.get(new object[] { ekey, "AXIS" }, ref axisKey) && axisLst.Length > 0)
                axisKey = axisLst[0];


            Ename orig = new Ename();
            bool origP = _elemData.att_get("ORIG", ref orig);
            DtaFilePointer dtaf = new DtaFilePointer();
            if (origP)
                dtaf = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kReadWrite, orig);

            // Element in IFCRoom?
            Ename ifc = new Ename();
            bool ifcIsPresent = false;
            if (!cpl.elevationType(orig))
            {
                if (dtaf != null)
                    ifcIsPresent = dtaf.get(new object[] { "BIM_MODEL" }, ref ifc);
                if (ifcIsPresent)
                    dtaf = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kReadWrite, ifc);
            }

            Ename glazingObj = new Ename();
            if (axisKey.Length > 0)
                dtaf.get(new object[] { "PROFILE", "BAR", ekey, axisKey, "GLAZING", "OBJ" }, ref glazingObj);

            int eq = 0;
            bool eqs = false;
            if (_barData.get(new object[] { ekey, "IS_EQUAL" }, ref eq) && eq == 1)
                eqs = true;

            if (isGlazingChk2.Checked)
            {
                // The same acceptance test as for bars. On rejection the box is unticked and the
                // else branch clears glazing OBJ and PARM.
                Ename exBarObj = Ath_Net.LspDlg.ObjSelect("BAR", glazingObj, Handle.ToInt64());
                bool exp = !Ename.isNullOrEmpty(exBarObj);
                DtaFilePointer exBarDtaf = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kReadWrite, exBarObj);
                bool isBarPar = ath.bar_parmp(exBarDtaf);
                DtaFilePointer.close(ref exBarDtaf);
                bool isExB = BarParmDlg.ath_bar_parm(exBarObj);
                Ename defBarPar = new Ename();
                Main.cfgGet(new object[] { "*BAR_PARM*", "PARM" }, ref defBarPar);
                bool defBarParP = !Ename.isNullOrEmpty(defBarPar);
                if (exp && (!isBarPar || isExB))
                {
                    foreach (string axis in eqs ? axisLst : new string[] { axisKey })
                    {
                        dtaf.set(new object[] { "PROFILE", "BAR", ekey, axis, "GLAZING", "OBJ" }, exBarObj);
                        dtaf.set(new object[] { "PROFILE", "BAR", ekey, axis, "GLAZING", "PARM" }, defBarPar);
                    }

                    barDefaults();
                }
                else
                    isGlazingChk2.Checked = false;
            }
            else
            {
                foreach (string axis in eqs ? axisLst : new string[] { axisKey })
                {
                    dtaf.set(new object[] { "PROFILE", "BAR", ekey, axis, "GLAZING", "OBJ" }, null);
                    dtaf.set(new object[] { "PROFILE", "BAR", ekey, axis, "GLAZING", "PARM" }, null);
                }
                barDefaults();
            }
            DtaFilePointer.close(ref dtaf);
        }

        /// <summary>
        /// Writes CENTER as 1 when ticked and null when not, for the current axis or for all axes
        /// under IS_EQUAL. barDefaults reads CENTER to tick the box and to choose the preview mode.
        /// </summary>
        private void isCenterChk_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            string[] stack = new string[] { };
            _elemData.att_get("STACK", ref stack);
            string ekey = "";
            if (stack != null && stack.Length > 0)
                _treeData.get(CplArray.Append(stack, ""), ref ekey);

            object[] fieldKeys = new object[] { };
            _fieldData.getKeyList(ref fieldKeys, new object[] { ekey, "AXIS" });
            string[] axisLst = new string[fieldKeys.Length];
            if (fieldKeys.Length > 0)
                fieldKeys.CopyTo(axisLst, 0);

            string axisKey = "";
            if (!_barData.get(new object[] { ekey, "AXIS" }, ref axisKey) && axisLst.Length > 0)
                axisKey = axisLst[0];


            Ename orig = new Ename();
            bool origP = _elemData.att_get("ORIG", ref orig);
            DtaFilePointer dtaf = new DtaFilePointer();
            if (origP)
                dtaf = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kReadWrite, orig);

            // Element in IFCRoom?
            Ename ifc = new Ename();
            bool ifcIsPresent = false;
            if (!cpl.elevationType(orig))
            {
                if (dtaf != null)
                    ifcIsPresent = dtaf.get(new object[] { "BIM_MODEL" }, ref ifc);
                if (ifcIsPresent)
                    dtaf = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kReadWrite, ifc);
            }

            int eq = 0;
            bool eqs = false;
            if (_barData.get(new object[] { ekey, "IS_EQUAL" }, ref eq) && eq == 1)
                eqs = true;

            // With an empty axisLst and IS_EQUAL on, the loop writes nothing.
            foreach (string axis in eqs ? axisLst : new string[] { axisKey })
            {
                dtaf.set(new object[] { "PROFILE", "BAR", ekey, axis, "GLAZING", "CENTER" }, isCenterChk.Checked ? 1 : (int?)null);
            }

            // The pointer is closed before barDefaults here; barDefaults opens its own pointer on
            // the same entity.
            DtaFilePointer.close(ref dtaf);

            barDefaults();
        }

        private void glazingEditBtn2_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            string[] stack = new string[] { };
            _elemData.att_get("STACK", ref stack);
            string ekey = "";
            if (stack != null && stack.Length > 0)
                _treeData.get(CplArray.Append(stack, ""), ref ekey);

            object[] fieldKeys = new object[] { };
            _fieldData.getKeyList(ref fieldKeys, new object[] { ekey, "AXIS" });
            string[] axisLst = new string[fieldKeys.Length];
            if (fieldKeys.Length > 0)
                fieldKeys.CopyTo(axisLst, 0);

            string axisKey = "";
            if (!_barData.get(new object[] { ekey, "AXIS" }, ref axisKey) && axisLst.Length > 0)
                axisKey = axisLst[0];


            Ename orig = new Ename();
            bool origP = _elemData.att_get("ORIG", ref orig);
            DtaFilePointer dtaf = new DtaFilePointer();
            if (origP)
                dtaf = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kReadWrite, orig);

            // Element in IFCRoom?
            Ename ifce = new Ename();
            bool ifcIsPresent = false;
            if (!cpl.elevationType(orig))
            {
                if (dtaf != null)
                    ifcIsPresent = dtaf.get(new object[] { "BIM_MODEL" }, ref ifce);
                if (ifcIsPresent)
                    dtaf = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kReadWrite, ifce);
            }

            Ename glazingObj = new Ename();
            if (axisKey.Length > 0)
                dtaf.get(new object[] { "PROFILE", "BAR", ekey, axisKey, "GLAZING", "OBJ" }, ref glazingObj);

            int eq = 0;
            bool eqs = false;
            if (_barData.get(new object[] { ekey, "IS_EQUAL" }, ref eq) && eq == 1)
                eqs = true;


            Ename exBarObj = Ath_Net.LspDlg.ObjSelect("BAR", glazingObj, Handle.ToInt64());
            bool exp = !Ename.isNullOrEmpty(exBarObj);
            DtaFilePointer exBarDtaf = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kReadWrite, exBarObj);
            bool isBarPar = ath.bar_parmp(exBarDtaf);
            DtaFilePointer.close(ref exBarDtaf);
            bool isExB = BarParmDlg.ath_bar_parm(exBarObj);
            Ename defBarPar = new Ename();
            Main.cfgGet(new object[] { "*BAR_PARM*", "PARM" }, ref defBarPar);
            bool defBarParP = !Ename.isNullOrEmpty(defBarPar);
            if (exp)
            {
                if (!isBarPar || isExB)
                {
                    foreach (string axis in eqs ? axisLst : new string[] { axisKey })
                    {
                        dtaf.set(new object[] { "PROFILE", "BAR", ekey, axis, "GLAZING", "OBJ" }, exBarObj);
                        dtaf.set(new object[] { "PROFILE", "BAR", ekey, axis, "GLAZING", "PARM" }, defBarPar);
                    }

                    barDefaults();
                }
            }
            DtaFilePointer.close(ref dtaf);
        }

        private void fillBtn2_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
        }

        private void resetBtn2_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
        }

        /// <summary>
        /// Rebuilds the bar tab. It finds fi and the axis list, works out whether all axis widths
        /// match, and loads the selected axis's bar, glazing and CENTER entries. It stores AXIS and
        /// IS_EQUAL and sets the controls and previews. It runs under m_defaults_is_running, so the
        /// handlers skip the events it causes.
        /// </summary>
        void barDefaults()
        {
            m_defaults_is_running = true;

            Ename orig = new Ename();
            bool origP = _elemData.att_get("ORIG", ref orig);
            DtaFilePointer dtaf = new DtaFilePointer();
            if (origP)
                dtaf = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kReadWrite, orig);

            // Element in IFCRoom?
            Ename ifc = new Ename();
            bool ifcIsPresent = false;
            if (!cpl.elevationType(orig))
            {
                if (dtaf != null)
                    ifcIsPresent = dtaf.get(new object[] { "BIM_MODEL" }, ref ifc);
                if (ifcIsPresent)
                    dtaf = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kReadWrite, ifc);
            }

            // exrData supplies the list texts and the field OBJ. The axis widths below come from
            // the entity data instead.
            DataItem exrData = _elemData.gen_from_exr(orig);
            string sa = "ELEVATION";

            int? view = null;
            _elemData.att_get("VIEW", ref view);

            string[] stack = new string[] { };
            _elemData.att_get("STACK", ref stack);

            CplMap_Unsorted<string[], string> treeObjs = ElemDlg_Elevation.cpl_elem_tree_obj(_treeData, new string[] { }, new CplMap_Unsorted<string[], string>());
            string fi = "";
            int ind = treeObjs.IndexOfKey(stack);
            if (ind != -1)
                fi = treeObjs.Values[ind];

            string eo = "";
            if (fi.Length == 0) eo = "";
            else if (fi == cpl.lst_key(stack, "\\")) exrData.get(new object[] { "FIELD", fi, "OBJ" }, ref eo);
            else exrData.get(new object[] { "FIELD", fi, "OBJ" }, ref eo);


            // Axis keys come from _fieldData under [fi,'AXIS'], while their widths are read from
            // the entity data under FIELD/<fi>/AXIS/<axis>/B0.
            object[] fieldKeys = new object[] { };
            _fieldData.getKeyList(ref fieldKeys, new object[] { fi, "AXIS" });
            string[] axisLst = new string[fieldKeys.Length];
            if (fieldKeys.Length > 0)
                fieldKeys.CopyTo(axisLst, 0);

            string axisKey = "";
            // When no AXIS is stored, the first axis becomes the current one.
            if (!_barData.get(new object[] { fi, "AXIS" }, ref axisKey) && axisLst.Length > 0)
                axisKey = axisLst[0];

            int paredit = 1;
            Main.elemGet(new object[] { sa, eo, "", "PARM_EDIT" }, ref paredit);

            DataItem fieldData = ElemDlg_Elevation.ath_elem_field_data(fi);
            if (fieldData == null)
                fieldData = new DataItem();
            bool isFrame;
            int isFra = 0;
            if (fieldData.get("IS_FRAME", ref isFra))
                isFrame = isFra != 0;
            else
                isFrame = true;


            // Only axes with a stored B0 contribute. Example: widths 60 and 60 leave one entry and
            // eq true; 60 and 80 leave two and eq false. With no widths at all the list is empty
            // and eq is false.
            double[] uniWds = new double[] { };
            double axisWd = 0;
            foreach (string axis in axisLst)
                if (dtaf.get(new object[] { "FIELD", fi, "AXIS", axis, "B0" }, ref axisWd))
                    uniWds = cpl.lst_cons_uniq(axisWd, uniWds, 0.01);
            bool eq = uniWds.Length == 1 ? true : false;


            int eqi = 1;
            _barData.get(new object[] { fi, "IS_EQUAL" }, ref eqi);
            // IS_EQUAL stays 1 only when it was 1 (or absent) and every width matches; otherwise
            // it becomes 0.
            eqi = eqi == 1 && eq ? 1 : 0;

            // A DUMMY field disables the whole tab below, whichever axis is selected.
            bool isDmy = false;
            dtaf.get(new object[] { "FIELD", fi, "DUMMY" }, ref isDmy);


            Ename barObj = new Ename();
            Ename barParm = new Ename();
            Ename glazingObj = new Ename();
            Ename glazingParm = new Ename();
            bool center = false;
            if (axisKey.Length > 0)
            {
                dtaf.get(new object[] { "PROFILE", "BAR", fi, axisKey, "BAR", "OBJ" }, ref barObj);
                dtaf.get(new object[] { "PROFILE", "BAR", fi, axisKey, "BAR", "PARM" }, ref barParm);
                dtaf.get(new object[] { "PROFILE", "BAR", fi, axisKey, "GLAZING", "OBJ" }, ref glazingObj);
                dtaf.get(new object[] { "PROFILE", "BAR", fi, axisKey, "GLAZING", "PARM" }, ref glazingParm);
                dtaf.get(new object[] { "PROFILE", "BAR", fi, axisKey, "GLAZING", "CENTER" }, ref center);
            }

            // Written back on each refresh, so the first-axis fallback and a cleared IS_EQUAL are
            // kept in BAR.
            _barData.set(new object[] { fi, "AXIS" }, axisKey);
            _barData.set(new object[] { fi, "IS_EQUAL" }, eqi);
            _elemData.att_set("BAR", _barData);

            // The field list is refilled from treeObjs. The row for STACK is selected only when
            // the stack is found.
            objLbTabBar.Items.Clear();
            foreach (string item in ElemDlg_Elevation.cpl_elem_tree_txt(exrData, treeObjs))
                objLbTabBar.Items.Add(item);
            int? selInd = null;
            selInd = CplArray.IndexOf(treeObjs.Keys, stack);
            if (objLbTabBar.Items.Count > 0 && selInd != null && selInd != -1 && selInd <= objLbTabBar.Items.Count)
                objLbTabBar.SelectedIndex = selInd.Value;

            // Rows are inserted in axisLst order, which axisLb_SelectedIndexChanged depends on to
            // map a row back to its key.
            axisLb.Items.Clear();
            for (int i = 0; i < axisLst.Length; i++)
                axisLb.Items.Insert(i, axisLst[i]);

            // In the DUMMY case every bar control is unticked and disabled, the labels are emptied
            // and imgBarDp2 is disabled.
            if (isDmy)
            {
                axisLb.Enabled = false;
                widthLbl2.Text = "";
                allEqualChk2.Checked = false;
                allEqualChk2.Enabled = false;
                Control[] ctrlsa = new Control[] { isBarChk2, barEditBtn2, isGlazingChk2, isCenterChk, glazingEditBtn2, fillBtn2, resetBtn2 };
                isBarChk2.Checked = false;
                isGlazingChk2.Checked = false;
                isCenterChk.Checked = false;
                foreach (Control ctrl in ctrlsa)
                    ctrl.Enabled = false;
                barLabelLbl2.Text = "";
                glazingLabelLbl2.Text = "";
                imgBarDp2.Enabled = false;
            }
            else if (axisKey.Length > 0)
            {
                axisLb.Enabled = true;
                // Selects the row of axisKey when it is in the list. A stored key that has since
                // disappeared leaves no row selected.
                if (CplArray.IndexOf(axisLst, axisKey) != -1)
                    axisLb.SelectedIndex = CplArray.IndexOf(axisLst, axisKey);
                dtaf.get(new object[] { "FIELD", fi, "AXIS", axisKey, "B0" }, ref axisWd);
                widthLbl2.Text = axisWd.ToString();
                // "All equal" is ticked and usable only with more than one axis. For example, two
                // axes of width 60 with IS_EQUAL 1 tick it; a single axis never does.
                allEqualChk2.Checked = eqi == 1 && axisLst.Length > 1;
                allEqualChk2.Enabled = eq && axisLst.Length > 1;
                Control[] ctrls = new Control[] { isBarChk2, barEditBtn2, isGlazingChk2, glazingEditBtn2, fillBtn2, resetBtn2 };
                foreach (Control ctrl in ctrls)
                    ctrl.Enabled = true;
                isCenterChk.Checked = center;
                // The center option is usable only when the axis has a glazing object.
                isCenterChk.Enabled = !Ename.isNullOrEmpty(glazingObj);

                bool isBptSet = !Ename.isNullOrEmpty(barObj) || !Ename.isNullOrEmpty(glazingObj);
                fieldKeys = new object[] { };
                // fieldKeys is reused to hold the keys stored under PROFILE/BAR/<fi>/<axisKey>.
                dtaf.dir(new object[] { "PROFILE", "BAR", fi, axisKey }, ref fieldKeys);
                bool isDefaultBtn = axisLst.Length == fieldKeys.Length ? false : true;

                // Fill needs a bar or glazing on the current axis and a key count at that level
                // that differs from the number of axes. Reset needs any key at that level.
                fillBtn2.Enabled = isBptSet && isDefaultBtn;
                resetBtn2.Enabled = fieldKeys.Length > 0;

                // Bar-Obj
                if (!Ename.isNullOrEmpty(barObj))
                {
                    isBarChk2.Checked = true;
                    barLabelLbl2.Text = Main.lobjLabel(barObj, "-1");
                }
                else
                {
                    isBarChk2.Checked = false;
                    barLabelLbl2.Text = "";
                }

                // Glazing-Obj
                if (!Ename.isNullOrEmpty(glazingObj))
                {
                    isGlazingChk2.Checked = true;
                    glazingLabelLbl2.Text = Main.lobjLabel(glazingObj, "-1");
                }
                else
                {
                    isGlazingChk2.Checked = false;
                    glazingLabelLbl2.Text = "";
                }

                // A ticked center passes 1, which draws no offset marker. An unticked one passes
                // 2, which gives a half-width offset and a second glazing image.
                if (!Ename.isNullOrEmpty(barObj) || !Ename.isNullOrEmpty(glazingObj))
                    imageElemBar(imgBarDp2, barObj, barParm, glazingObj, glazingParm, axisWd, center ? 1 : 2);
                else
                    imgBarDp2.Enabled = false;
            }
            else
            {
                // With no axis at all, every bar control is unticked and disabled, the labels are
                // emptied and the preview is disabled.
                axisLb.Enabled = false;
                widthLbl2.Text = "";
                allEqualChk2.Checked = false;
                allEqualChk2.Enabled = false;
                Control[] ctrlsa = new Control[] { isBarChk2, barEditBtn2, isGlazingChk2, isCenterChk, glazingEditBtn2, fillBtn2, resetBtn2 };
                isBarChk2.Checked = false;
                isGlazingChk2.Checked = false;
                isCenterChk.Checked = false;
                foreach (Control ctrl in ctrlsa)
                    ctrl.Enabled = false;
                barLabelLbl2.Text = "";
                glazingLabelLbl2.Text = "";
                imgBarDp2.Enabled = false;
            }

            // Bild
            DataItem dimData = new DataItem();
            // The main preview is redrawn from the same data pointer, as in frameDefaults.
            ElemDlg_Elevation.cpl_dcl_image_elem(imgDp, dtaf.get(), dimData);

            DtaFilePointer.close(ref dtaf);

            m_defaults_is_running = false;
        }

        void joinAction(string key)
        {
            if (m_defaults_is_running)
                return;
        }
        private void barTypeCb_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void joinTypeCb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
        }

        private void contLstCb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
        }

        private void isContBgrChk_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
        }

        private void adjLstCb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
        }

        private void isAdjBgrChk_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
        }

        private void cutLstLb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
        }

        private void zRadio_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
        }

        private void sRadio_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
        }

        private void xRadio_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
        }

        private void _0Radio_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
        }

        private void _1Radio_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
        }

        private void gRadio_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
        }

        private void s2Radio_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
        }

        private void g2Radio_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
        }

        private void nRadio_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
        }

        private void wChk_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
        }

        private void dist1Tb_Validating(object sender, CancelEventArgs e)
        {
            if (m_defaults_is_running)
                return;
        }

        private void mode1Cb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
        }

        private void notch1Cb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
        }

        private void dist0Tb_Validating(object sender, CancelEventArgs e)
        {
            if (m_defaults_is_running)
                return;
        }

        private void mode0Cb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
        }

        private void notch0Cb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
        }

        private void joinEditBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
        }

        /// <summary>
        /// Like defaults0, it only sets and clears m_defaults_is_running. DlgInit and the tab
        /// switch still call it for the join tab.
        /// </summary>
        void joinDefaults()
        {
            m_defaults_is_running = true;

            m_defaults_is_running = false;
        }

        void rasterAction(string key)
        {
            if (m_defaults_is_running)
                return;
        }

        /// <summary>
        /// Only sets and clears the guard; it runs for the raster tab on load and on tab switch.
        /// </summary>
        void rasterDefaults()
        {
            m_defaults_is_running = true;

            m_defaults_is_running = false;
        }

        private void cposLb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
        }
        private void isPanelChk_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
        }

        private void panelEditBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
        }

        private void imgPanelDp_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
        }

        private void fillBtn3_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
        }

        private void resetBtn3_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
        }


        /// <summary>
        /// Only sets and clears the guard; it runs for the panel tab on load and on tab switch.
        /// </summary>
        void panelDefaults()
        {
            m_defaults_is_running = true;

            m_defaults_is_running = false;
        }

        /// <summary>
        /// Draws a bar and its glazing into the given display and marks their placement. center 1
        /// uses an identity coordinate system, 2 an x offset of width/2 plus a second glazing at
        /// -width/2, and any other value, null included, an offset of the full width.
        /// </summary>
        void imageElemBar(
            QuavaNorSharp.Controls.CplDisplayImage dp,
            Ename barObj,
            Ename barParm,
            Ename glazingObj,
            Ename glazingParm,
            double width,
            int? center)
        {
            // All four entities are opened read-write; the glazing parameter data is written
            // below.
            DtaFilePointer barDtaf = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kReadWrite, barObj);
            DtaFilePointer glazingDtaf = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kReadWrite, glazingObj);
            DtaFilePointer barParmDtaf = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kReadWrite, barParm);
            DtaFilePointer glazingParmDtaf = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kReadWrite, glazingParm);



            dp.gdx().clear();

            Matrix3d dimMat = new Matrix3d();
            // Example with width 80: center 1 gives no shift, center 2 shifts by 40 along x, and
            // null shifts by 80. Only setToSRM's point argument (1,1,1) and angle 0 are fixed
            // here.
            if (center == 1)
                dimMat.setCoordSystem(new Point3d(0, 0, 0), new Vector3d(1, 0, 0), new Vector3d(0, 1, 0), new Vector3d(0, 0, 1));
            else if (center == 2)
                dimMat.setToSRM(
                    new Point3d(1, 1, 1),
                    0,
                    new Vector3d(width / 2, 0, 0));
            else
                dimMat.setToSRM(
                    new Point3d(1, 1, 1),
                    0,
                    new Vector3d(width, 0, 0));

            // The matrix is stored as MTX in the glazing parameter data before gdx_image_by_type
            // draws the glazing with that data.
            if (glazingParmDtaf != null)
                glazingParmDtaf.set(new object[] { "MTX" }, dimMat);

            // The bar is drawn only when barObj is set, with a NIL-typed pointer on barParm as its
            // parameter data.
            if (!Ename.isNullOrEmpty(barObj))
            {
                DtaFilePointer accDtaf = DtaFilePointer.open(DtaType.NIL, DtaFilePointer.kReadWrite, barParm);
                dp.gdx().AddDisplayList(Main.gdx_image_by_type("BAR", barDtaf, accDtaf));
            }

            // The glazing is drawn whenever its pointer opened, using the parameter data that now
            // holds dimMat.
            if (glazingDtaf != null)
                dp.gdx().AddDisplayList(Main.gdx_image_by_type("BAR", glazingDtaf, glazingParmDtaf));

            // A red point always marks the origin.
            uint redFlag = AthGdxBasics.flag_make(0u, Cpl_Net.Gdx.color.RED);
            Cpl_Net.Color col = new Cpl_Net.Color();
            col.setColor(1);
            dp.gdx().imagePt(null, redFlag, new Point3d(), col);
            // A yellow point marks the dimMat position, except in center mode 1, where it would
            // sit on the red origin point.
            if (center != 1)
            {
                uint yellowFlag = AthGdxBasics.flag_make(Cpl_Net.Gdx.color.YELLOW);
                dp.gdx().imagePt(null, yellowFlag, new Point3d(), col, dimMat);
            }

            if (!Ename.isNullOrEmpty(glazingObj))
            {
                // Center mode 2 adds a second glazing: MTX is overwritten with mat2, an offset of
                // -width/2 with point (-1,1,1), and the glazing is drawn again. For width 80 the
                // two glazings sit at +40 and -40. MTX keeps mat2 afterwards.
                if (center == 2)
                {
                    Matrix3d mat2 = new Matrix3d();
                    mat2.setToSRM(
                        new Point3d(-1, 1, 1),
                        0,
                        new Vector3d(-width / 2, 0, 0));
                    if (glazingParmDtaf != null)
                        glazingParmDtaf.set(new object[] { "MTX" }, mat2);

                    uint yellowFlag = AthGdxBasics.flag_make(Cpl_Net.Gdx.color.YELLOW);
                    dp.gdx().imagePt(null, yellowFlag, new Point3d(), col, mat2);

                    dp.gdx().AddDisplayList(Main.gdx_image_by_type("BAR", glazingDtaf, glazingParmDtaf));
                }
            }

            // Fits the view to everything drawn above.
            dp.zoomExtents();

            // Only the bar and glazing pointers are closed here.
            DtaFilePointer.close(ref barDtaf);
            DtaFilePointer.close(ref glazingDtaf);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Holds the designer components, contextMnu among them, so Dispose releases them with the
        /// form.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElemPlusDlg_Elevation));
            this.imgDp = new QuavaNorSharp.Controls.CplDisplayImage();
            this.elemPlusBtn = new System.Windows.Forms.Button();
            this.frameTab = new System.Windows.Forms.TabPage();
            this.gb1 = new System.Windows.Forms.GroupBox();
            this.gb3 = new System.Windows.Forms.GroupBox();
            this.barEditBtn = new System.Windows.Forms.Button();
            this.isBarChk = new System.Windows.Forms.CheckBox();
            this.barLabelLbl = new System.Windows.Forms.Label();
            this.gb4 = new System.Windows.Forms.GroupBox();
            this.glazingEditBtn = new System.Windows.Forms.Button();
            this.isGlazingChk = new System.Windows.Forms.CheckBox();
            this.glazingLabelLbl = new System.Windows.Forms.Label();
            this.fillBtn = new System.Windows.Forms.Button();
            this.resetBtn = new System.Windows.Forms.Button();
            this.imgBarDp = new QuavaNorSharp.Controls.CplDisplayImage();
            this.objLbTabFrame = new System.Windows.Forms.ListBox();
            this.gb2 = new System.Windows.Forms.GroupBox();
            this.widthLbl = new System.Windows.Forms.Label();
            this.allEqualChk = new System.Windows.Forms.CheckBox();
            this.radio_7 = new System.Windows.Forms.RadioButton();
            this.radio_0 = new System.Windows.Forms.RadioButton();
            this.radio_1 = new System.Windows.Forms.RadioButton();
            this.radio_5 = new System.Windows.Forms.RadioButton();
            this.radio_2 = new System.Windows.Forms.RadioButton();
            this.imgOktDp = new QuavaNorSharp.Controls.CplDisplayImage();
            this.radio_3 = new System.Windows.Forms.RadioButton();
            this.radio_4 = new System.Windows.Forms.RadioButton();
            this.radio_6 = new System.Windows.Forms.RadioButton();
            this.TabCtrl = new System.Windows.Forms.TabControl();
            this.barTab = new System.Windows.Forms.TabPage();
            this.gb5 = new System.Windows.Forms.GroupBox();
            this.gb7 = new System.Windows.Forms.GroupBox();
            this.barEditBtn2 = new System.Windows.Forms.Button();
            this.isBarChk2 = new System.Windows.Forms.CheckBox();
            this.barLabelLbl2 = new System.Windows.Forms.Label();
            this.gb8 = new System.Windows.Forms.GroupBox();
            this.isCenterChk = new System.Windows.Forms.CheckBox();
            this.glazingEditBtn2 = new System.Windows.Forms.Button();
            this.isGlazingChk2 = new System.Windows.Forms.CheckBox();
            this.glazingLabelLbl2 = new System.Windows.Forms.Label();
            this.fillBtn2 = new System.Windows.Forms.Button();
            this.resetBtn2 = new System.Windows.Forms.Button();
            this.imgBarDp2 = new QuavaNorSharp.Controls.CplDisplayImage();
            this.objLbTabBar = new System.Windows.Forms.ListBox();
            this.gb6 = new System.Windows.Forms.GroupBox();
            this.axisLb = new System.Windows.Forms.ListBox();
            this.widthLbl2 = new System.Windows.Forms.Label();
            this.allEqualChk2 = new System.Windows.Forms.CheckBox();
            this.joinTab = new System.Windows.Forms.TabPage();
            this.gb9 = new System.Windows.Forms.GroupBox();
            this.joinEditBtn = new System.Windows.Forms.Button();
            this.barTypeCb = new QuavaNorSharp.Controls.CplComboBox();
            this.joinTypeCb = new QuavaNorSharp.Controls.CplComboBox();
            this.gb10 = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.contLstCb = new QuavaNorSharp.Controls.CplComboBox();
            this.isContBgrChk = new System.Windows.Forms.CheckBox();
            this.gb11 = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.adjLstCb = new QuavaNorSharp.Controls.CplComboBox();
            this.isAdjBgrChk = new System.Windows.Forms.CheckBox();
            this.gb13 = new System.Windows.Forms.GroupBox();
            this.sfErrorMsg = new QuavaNorSharp.Controls.CplErrorMsg();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.pictureBox9 = new System.Windows.Forms.PictureBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.label13 = new System.Windows.Forms.Label();
            this.dist0Tb = new QuavaNorSharp.Controls.cplTextBox();
            this.mode0Cb = new QuavaNorSharp.Controls.CplComboBox();
            this.notch0Cb = new QuavaNorSharp.Controls.CplComboBox();
            this.nRadio = new System.Windows.Forms.RadioButton();
            this.g2Radio = new System.Windows.Forms.RadioButton();
            this.zRadio = new System.Windows.Forms.RadioButton();
            this.gRadio = new System.Windows.Forms.RadioButton();
            this.s2Radio = new System.Windows.Forms.RadioButton();
            this.sRadio = new System.Windows.Forms.RadioButton();
            this._0Radio = new System.Windows.Forms.RadioButton();
            this._1Radio = new System.Windows.Forms.RadioButton();
            this.xRadio = new System.Windows.Forms.RadioButton();
            this.gb12 = new System.Windows.Forms.GroupBox();
            this.cutLstLb = new System.Windows.Forms.ListBox();
            this.gb14 = new System.Windows.Forms.GroupBox();
            this.ktErrorMsg = new QuavaNorSharp.Controls.CplErrorMsg();
            this.wChk = new System.Windows.Forms.CheckBox();
            this.lbl18 = new System.Windows.Forms.Label();
            this.dist1Tb = new QuavaNorSharp.Controls.cplTextBox();
            this.mode1Cb = new QuavaNorSharp.Controls.CplComboBox();
            this.notch1Cb = new QuavaNorSharp.Controls.CplComboBox();
            this.rasterTab = new System.Windows.Forms.TabPage();
            this.gb15 = new System.Windows.Forms.GroupBox();
            this.rstLstLbl = new System.Windows.Forms.Label();
            this.barLstLbl = new System.Windows.Forms.Label();
            this.barImgDp = new QuavaNorSharp.Controls.CplDisplayImage();
            this.rstImgDp = new QuavaNorSharp.Controls.CplDisplayImage();
            this.rstLb = new System.Windows.Forms.ListBox();
            this.contextMnu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addContextMnu = new System.Windows.Forms.ToolStripMenuItem();
            this.remContextMnu = new System.Windows.Forms.ToolStripMenuItem();
            this.editContextMnu = new System.Windows.Forms.ToolStripMenuItem();
            this.errMsg = new QuavaNorSharp.Controls.CplErrorMsg();
            this.barLstLb = new System.Windows.Forms.ListBox();
            this.panelTab = new System.Windows.Forms.TabPage();
            this.gb16 = new System.Windows.Forms.GroupBox();
            this.fillBtn3 = new System.Windows.Forms.Button();
            this.resetBtn3 = new System.Windows.Forms.Button();
            this.imgPanelDp = new QuavaNorSharp.Controls.CplDisplayImage();
            this.panelLabelLbl = new System.Windows.Forms.Label();
            this.cposLb = new System.Windows.Forms.ListBox();
            this.isPanelChk = new System.Windows.Forms.CheckBox();
            this.panelEditBtn = new System.Windows.Forms.Button();
            this.panLabelLbl = new System.Windows.Forms.Label();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgDp)).BeginInit();
            this.frameTab.SuspendLayout();
            this.gb1.SuspendLayout();
            this.gb3.SuspendLayout();
            this.gb4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgBarDp)).BeginInit();
            this.gb2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgOktDp)).BeginInit();
            this.TabCtrl.SuspendLayout();
            this.barTab.SuspendLayout();
            this.gb5.SuspendLayout();
            this.gb7.SuspendLayout();
            this.gb8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgBarDp2)).BeginInit();
            this.gb6.SuspendLayout();
            this.joinTab.SuspendLayout();
            this.gb9.SuspendLayout();
            this.gb10.SuspendLayout();
            this.gb11.SuspendLayout();
            this.gb13.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.gb12.SuspendLayout();
            this.gb14.SuspendLayout();
            this.rasterTab.SuspendLayout();
            this.gb15.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barImgDp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rstImgDp)).BeginInit();
            this.contextMnu.SuspendLayout();
            this.panelTab.SuspendLayout();
            this.gb16.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgPanelDp)).BeginInit();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(749, 581);
            this.panel4.TabIndex = 0;
            // 
            // imgDp
            // 
            this.imgDp.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.imgDp.BackColor = System.Drawing.SystemColors.Control;
            this.imgDp.Cursor = System.Windows.Forms.Cursors.Default;
            this.imgDp.Location = new System.Drawing.Point(12, 45);
            this.imgDp.Name = "imgDp";
            this.imgDp.Size = new System.Drawing.Size(430, 530);
            this.imgDp.TabIndex = 38;
            this.imgDp.TabStop = false;
            // 
            // elemPlusBtn
            // 
            this.elemPlusBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.elemPlusBtn.Location = new System.Drawing.Point(377, 9);
            this.elemPlusBtn.Name = "elemPlusBtn";
            this.elemPlusBtn.Size = new System.Drawing.Size(30, 30);
            this.elemPlusBtn.TabIndex = 48;
            this.elemPlusBtn.UseVisualStyleBackColor = true;
            this.elemPlusBtn.Click += new System.EventHandler(this.elemPlusBtn_Click);
            // 
            // frameTab
            // 
            this.frameTab.Controls.Add(this.gb1);
            this.frameTab.Location = new System.Drawing.Point(4, 22);
            this.frameTab.Name = "frameTab";
            this.frameTab.Padding = new System.Windows.Forms.Padding(3);
            this.frameTab.Size = new System.Drawing.Size(523, 540);
            this.frameTab.TabIndex = 1;
            this.frameTab.Text = "Rahmen";
            this.frameTab.UseVisualStyleBackColor = true;
            // 
            // gb1
            // 
            this.gb1.Controls.Add(this.gb3);
            this.gb1.Controls.Add(this.gb4);
            this.gb1.Controls.Add(this.fillBtn);
            this.gb1.Controls.Add(this.resetBtn);
            this.gb1.Controls.Add(this.imgBarDp);
            this.gb1.Controls.Add(this.objLbTabFrame);
            this.gb1.Controls.Add(this.gb2);
            this.gb1.Location = new System.Drawing.Point(6, 6);
            this.gb1.Name = "gb1";
            this.gb1.Size = new System.Drawing.Size(511, 402);
            this.gb1.TabIndex = 17;
            this.gb1.TabStop = false;
            this.gb1.Text = "Rahmen";
            // 
            // gb3
            // 
            this.gb3.Controls.Add(this.barEditBtn);
            this.gb3.Controls.Add(this.isBarChk);
            this.gb3.Controls.Add(this.barLabelLbl);
            this.gb3.Location = new System.Drawing.Point(12, 252);
            this.gb3.Name = "gb3";
            this.gb3.Size = new System.Drawing.Size(351, 46);
            this.gb3.TabIndex = 15;
            this.gb3.TabStop = false;
            this.gb3.Text = "Stabbaugruppe";
            // 
            // barEditBtn
            // 
            this.barEditBtn.Location = new System.Drawing.Point(300, 15);
            this.barEditBtn.Name = "barEditBtn";
            this.barEditBtn.Size = new System.Drawing.Size(36, 23);
            this.barEditBtn.TabIndex = 0;
            this.barEditBtn.Text = "...";
            this.barEditBtn.Click += new System.EventHandler(this.barEditBtn_Click);
            // 
            // isBarChk
            // 
            this.isBarChk.AutoSize = true;
            this.isBarChk.Location = new System.Drawing.Point(20, 20);
            this.isBarChk.Name = "isBarChk";
            this.isBarChk.Size = new System.Drawing.Size(15, 14);
            this.isBarChk.TabIndex = 1;
            this.isBarChk.UseVisualStyleBackColor = true;
            this.isBarChk.CheckedChanged += new System.EventHandler(this.isBarChk_CheckedChanged);
            // 
            // barLabelLbl
            // 
            this.barLabelLbl.AutoSize = true;
            this.barLabelLbl.Location = new System.Drawing.Point(57, 20);
            this.barLabelLbl.Name = "barLabelLbl";
            this.barLabelLbl.Size = new System.Drawing.Size(50, 13);
            this.barLabelLbl.TabIndex = 2;
            this.barLabelLbl.Text = "bar_label";
            // 
            // gb4
            // 
            this.gb4.Controls.Add(this.glazingEditBtn);
            this.gb4.Controls.Add(this.isGlazingChk);
            this.gb4.Controls.Add(this.glazingLabelLbl);
            this.gb4.Location = new System.Drawing.Point(12, 304);
            this.gb4.Name = "gb4";
            this.gb4.Size = new System.Drawing.Size(351, 46);
            this.gb4.TabIndex = 16;
            this.gb4.TabStop = false;
            this.gb4.Text = "Verglasung";
            // 
            // glazingEditBtn
            // 
            this.glazingEditBtn.Location = new System.Drawing.Point(300, 15);
            this.glazingEditBtn.Name = "glazingEditBtn";
            this.glazingEditBtn.Size = new System.Drawing.Size(36, 23);
            this.glazingEditBtn.TabIndex = 0;
            this.glazingEditBtn.Text = "...";
            this.glazingEditBtn.Click += new System.EventHandler(this.glazingEditBtn_Click);
            // 
            // isGlazingChk
            // 
            this.isGlazingChk.AutoSize = true;
            this.isGlazingChk.Location = new System.Drawing.Point(20, 20);
            this.isGlazingChk.Name = "isGlazingChk";
            this.isGlazingChk.Size = new System.Drawing.Size(15, 14);
            this.isGlazingChk.TabIndex = 1;
            this.isGlazingChk.UseVisualStyleBackColor = true;
            this.isGlazingChk.CheckedChanged += new System.EventHandler(this.isGlazingChk_CheckedChanged);
            // 
            // glazingLabelLbl
            // 
            this.glazingLabelLbl.AutoSize = true;
            this.glazingLabelLbl.Location = new System.Drawing.Point(57, 20);
            this.glazingLabelLbl.Name = "glazingLabelLbl";
            this.glazingLabelLbl.Size = new System.Drawing.Size(68, 13);
            this.glazingLabelLbl.TabIndex = 2;
            this.glazingLabelLbl.Text = "glazing_label";
            // 
            // fillBtn
            // 
            this.fillBtn.Location = new System.Drawing.Point(12, 363);
            this.fillBtn.Name = "fillBtn";
            this.fillBtn.Size = new System.Drawing.Size(100, 23);
            this.fillBtn.TabIndex = 17;
            this.fillBtn.Text = "Auffüllen";
            this.fillBtn.Click += new System.EventHandler(this.fillBtn_Click);
            // 
            // resetBtn
            // 
            this.resetBtn.Location = new System.Drawing.Point(126, 363);
            this.resetBtn.Name = "resetBtn";
            this.resetBtn.Size = new System.Drawing.Size(100, 23);
            this.resetBtn.TabIndex = 18;
            this.resetBtn.Text = "Alle rücksetzen";
            this.resetBtn.Click += new System.EventHandler(this.resetBtn_Click);
            // 
            // imgBarDp
            // 
            this.imgBarDp.BackColor = System.Drawing.SystemColors.Control;
            this.imgBarDp.Cursor = System.Windows.Forms.Cursors.Default;
            this.imgBarDp.Location = new System.Drawing.Point(369, 257);
            this.imgBarDp.Name = "imgBarDp";
            this.imgBarDp.Size = new System.Drawing.Size(136, 122);
            this.imgBarDp.TabIndex = 19;
            this.imgBarDp.TabStop = false;
            this.imgBarDp.Text = "XXX";
            // 
            // objLbTabFrame
            // 
            this.objLbTabFrame.Location = new System.Drawing.Point(12, 19);
            this.objLbTabFrame.Name = "objLbTabFrame";
            this.objLbTabFrame.Size = new System.Drawing.Size(493, 108);
            this.objLbTabFrame.TabIndex = 14;
            this.objLbTabFrame.SelectedIndexChanged += new System.EventHandler(this.objLbTabFrame_SelectedIndexChanged);
            // 
            // gb2
            // 
            this.gb2.Controls.Add(this.widthLbl);
            this.gb2.Controls.Add(this.allEqualChk);
            this.gb2.Controls.Add(this.radio_7);
            this.gb2.Controls.Add(this.radio_0);
            this.gb2.Controls.Add(this.radio_1);
            this.gb2.Controls.Add(this.radio_5);
            this.gb2.Controls.Add(this.radio_2);
            this.gb2.Controls.Add(this.imgOktDp);
            this.gb2.Controls.Add(this.radio_3);
            this.gb2.Controls.Add(this.radio_4);
            this.gb2.Controls.Add(this.radio_6);
            this.gb2.Location = new System.Drawing.Point(12, 133);
            this.gb2.Name = "gb2";
            this.gb2.Size = new System.Drawing.Size(493, 113);
            this.gb2.TabIndex = 2;
            this.gb2.TabStop = false;
            this.gb2.Tag = "";
            this.gb2.Text = "Profile";
            // 
            // widthLbl
            // 
            this.widthLbl.AutoSize = true;
            this.widthLbl.Location = new System.Drawing.Point(157, 27);
            this.widthLbl.Name = "widthLbl";
            this.widthLbl.Size = new System.Drawing.Size(32, 13);
            this.widthLbl.TabIndex = 16;
            this.widthLbl.Text = "width";
            // 
            // allEqualChk
            // 
            this.allEqualChk.AutoSize = true;
            this.allEqualChk.Location = new System.Drawing.Point(300, 26);
            this.allEqualChk.Name = "allEqualChk";
            this.allEqualChk.Size = new System.Drawing.Size(74, 17);
            this.allEqualChk.TabIndex = 17;
            this.allEqualChk.Text = "Alle gleich";
            this.allEqualChk.UseVisualStyleBackColor = true;
            this.allEqualChk.CheckedChanged += new System.EventHandler(this.allEqualChk_CheckedChanged);
            // 
            // radio_7
            // 
            this.radio_7.AutoSize = true;
            this.radio_7.Location = new System.Drawing.Point(32, 85);
            this.radio_7.Name = "radio_7";
            this.radio_7.Size = new System.Drawing.Size(14, 13);
            this.radio_7.TabIndex = 15;
            this.radio_7.TabStop = true;
            this.radio_7.UseVisualStyleBackColor = true;
            this.radio_7.Click += new System.EventHandler(this.radio_7_Click);
            // 
            // radio_0
            // 
            this.radio_0.AutoSize = true;
            this.radio_0.Location = new System.Drawing.Point(65, 85);
            this.radio_0.Name = "radio_0";
            this.radio_0.Size = new System.Drawing.Size(14, 13);
            this.radio_0.TabIndex = 14;
            this.radio_0.TabStop = true;
            this.radio_0.UseVisualStyleBackColor = true;
            this.radio_0.Click += new System.EventHandler(this.radio_0_Click);
            // 
            // radio_1
            // 
            this.radio_1.AutoSize = true;
            this.radio_1.Location = new System.Drawing.Point(98, 85);
            this.radio_1.Name = "radio_1";
            this.radio_1.Size = new System.Drawing.Size(14, 13);
            this.radio_1.TabIndex = 13;
            this.radio_1.TabStop = true;
            this.radio_1.UseVisualStyleBackColor = true;
            this.radio_1.Click += new System.EventHandler(this.radio_1_Click);
            // 
            // radio_5
            // 
            this.radio_5.AutoSize = true;
            this.radio_5.Location = new System.Drawing.Point(32, 20);
            this.radio_5.Name = "radio_5";
            this.radio_5.Size = new System.Drawing.Size(14, 13);
            this.radio_5.TabIndex = 9;
            this.radio_5.TabStop = true;
            this.radio_5.UseVisualStyleBackColor = true;
            this.radio_5.Click += new System.EventHandler(this.radio_5_Click);
            // 
            // radio_2
            // 
            this.radio_2.AutoSize = true;
            this.radio_2.Location = new System.Drawing.Point(98, 52);
            this.radio_2.Name = "radio_2";
            this.radio_2.Size = new System.Drawing.Size(14, 13);
            this.radio_2.TabIndex = 12;
            this.radio_2.TabStop = true;
            this.radio_2.UseVisualStyleBackColor = true;
            this.radio_2.Click += new System.EventHandler(this.radio_2_Click);
            // 
            // imgOktDp
            // 
            this.imgOktDp.BackColor = System.Drawing.SystemColors.Control;
            this.imgOktDp.Cursor = System.Windows.Forms.Cursors.Default;
            this.imgOktDp.Location = new System.Drawing.Point(52, 39);
            this.imgOktDp.Name = "imgOktDp";
            this.imgOktDp.Size = new System.Drawing.Size(40, 40);
            this.imgOktDp.TabIndex = 7;
            this.imgOktDp.TabStop = false;
            // 
            // radio_3
            // 
            this.radio_3.AutoSize = true;
            this.radio_3.Location = new System.Drawing.Point(98, 20);
            this.radio_3.Name = "radio_3";
            this.radio_3.Size = new System.Drawing.Size(14, 13);
            this.radio_3.TabIndex = 11;
            this.radio_3.TabStop = true;
            this.radio_3.UseVisualStyleBackColor = true;
            this.radio_3.Click += new System.EventHandler(this.radio_3_Click);
            // 
            // radio_4
            // 
            this.radio_4.AutoSize = true;
            this.radio_4.Location = new System.Drawing.Point(65, 20);
            this.radio_4.Name = "radio_4";
            this.radio_4.Size = new System.Drawing.Size(14, 13);
            this.radio_4.TabIndex = 8;
            this.radio_4.TabStop = true;
            this.radio_4.UseVisualStyleBackColor = true;
            this.radio_4.Click += new System.EventHandler(this.radio_4_Click);
            // 
            // radio_6
            // 
            this.radio_6.AutoSize = true;
            this.radio_6.Location = new System.Drawing.Point(32, 52);
            this.radio_6.Name = "radio_6";
            this.radio_6.Size = new System.Drawing.Size(14, 13);
            this.radio_6.TabIndex = 10;
            this.radio_6.TabStop = true;
            this.radio_6.UseVisualStyleBackColor = true;
            this.radio_6.Click += new System.EventHandler(this.radio_6_Click);
            // 
            // TabCtrl
            // 
            this.TabCtrl.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.TabCtrl.Controls.Add(this.frameTab);
            this.TabCtrl.Controls.Add(this.barTab);
            this.TabCtrl.Controls.Add(this.joinTab);
            this.TabCtrl.Controls.Add(this.rasterTab);
            this.TabCtrl.Controls.Add(this.panelTab);
            this.TabCtrl.Location = new System.Drawing.Point(448, 9);
            this.TabCtrl.Name = "TabCtrl";
            this.TabCtrl.SelectedIndex = 0;
            this.TabCtrl.Size = new System.Drawing.Size(531, 566);
            this.TabCtrl.TabIndex = 3;
            this.TabCtrl.SelectedIndexChanged += new System.EventHandler(this.TabCtrl_SelectedIndexChanged);
            // 
            // barTab
            // 
            this.barTab.Controls.Add(this.gb5);
            this.barTab.Location = new System.Drawing.Point(4, 22);
            this.barTab.Name = "barTab";
            this.barTab.Padding = new System.Windows.Forms.Padding(3);
            this.barTab.Size = new System.Drawing.Size(523, 540);
            this.barTab.TabIndex = 2;
            this.barTab.Text = "Sprossen";
            this.barTab.UseVisualStyleBackColor = true;
            // 
            // gb5
            // 
            this.gb5.Controls.Add(this.gb7);
            this.gb5.Controls.Add(this.gb8);
            this.gb5.Controls.Add(this.fillBtn2);
            this.gb5.Controls.Add(this.resetBtn2);
            this.gb5.Controls.Add(this.imgBarDp2);
            this.gb5.Controls.Add(this.objLbTabBar);
            this.gb5.Controls.Add(this.gb6);
            this.gb5.Location = new System.Drawing.Point(6, 5);
            this.gb5.Name = "gb5";
            this.gb5.Size = new System.Drawing.Size(511, 421);
            this.gb5.TabIndex = 18;
            this.gb5.TabStop = false;
            this.gb5.Text = "Rahmen";
            // 
            // gb7
            // 
            this.gb7.Controls.Add(this.barEditBtn2);
            this.gb7.Controls.Add(this.isBarChk2);
            this.gb7.Controls.Add(this.barLabelLbl2);
            this.gb7.Location = new System.Drawing.Point(12, 252);
            this.gb7.Name = "gb7";
            this.gb7.Size = new System.Drawing.Size(351, 46);
            this.gb7.TabIndex = 15;
            this.gb7.TabStop = false;
            this.gb7.Text = "Stabbaugruppe";
            // 
            // barEditBtn2
            // 
            this.barEditBtn2.Location = new System.Drawing.Point(309, 15);
            this.barEditBtn2.Name = "barEditBtn2";
            this.barEditBtn2.Size = new System.Drawing.Size(36, 23);
            this.barEditBtn2.TabIndex = 0;
            this.barEditBtn2.Text = "...";
            this.barEditBtn2.Click += new System.EventHandler(this.barEditBtn2_Click);
            // 
            // isBarChk2
            // 
            this.isBarChk2.AutoSize = true;
            this.isBarChk2.Location = new System.Drawing.Point(20, 20);
            this.isBarChk2.Name = "isBarChk2";
            this.isBarChk2.Size = new System.Drawing.Size(15, 14);
            this.isBarChk2.TabIndex = 1;
            this.isBarChk2.UseVisualStyleBackColor = true;
            this.isBarChk2.CheckedChanged += new System.EventHandler(this.isBarChk2_CheckedChanged);
            // 
            // barLabelLbl2
            // 
            this.barLabelLbl2.AutoSize = true;
            this.barLabelLbl2.Location = new System.Drawing.Point(41, 20);
            this.barLabelLbl2.Name = "barLabelLbl2";
            this.barLabelLbl2.Size = new System.Drawing.Size(50, 13);
            this.barLabelLbl2.TabIndex = 2;
            this.barLabelLbl2.Text = "bar_label";
            // 
            // gb8
            // 
            this.gb8.Controls.Add(this.isCenterChk);
            this.gb8.Controls.Add(this.glazingEditBtn2);
            this.gb8.Controls.Add(this.isGlazingChk2);
            this.gb8.Controls.Add(this.glazingLabelLbl2);
            this.gb8.Location = new System.Drawing.Point(12, 304);
            this.gb8.Name = "gb8";
            this.gb8.Size = new System.Drawing.Size(351, 65);
            this.gb8.TabIndex = 16;
            this.gb8.TabStop = false;
            this.gb8.Text = "Verglasung";
            // 
            // isCenterChk
            // 
            this.isCenterChk.AutoSize = true;
            this.isCenterChk.Location = new System.Drawing.Point(20, 40);
            this.isCenterChk.Name = "isCenterChk";
            this.isCenterChk.Size = new System.Drawing.Size(54, 17);
            this.isCenterChk.TabIndex = 4;
            this.isCenterChk.Text = " Mittig";
            this.isCenterChk.UseVisualStyleBackColor = true;
            this.isCenterChk.CheckedChanged += new System.EventHandler(this.isCenterChk_CheckedChanged);
            // 
            // glazingEditBtn2
            // 
            this.glazingEditBtn2.Location = new System.Drawing.Point(309, 20);
            this.glazingEditBtn2.Name = "glazingEditBtn2";
            this.glazingEditBtn2.Size = new System.Drawing.Size(36, 23);
            this.glazingEditBtn2.TabIndex = 0;
            this.glazingEditBtn2.Text = "...";
            this.glazingEditBtn2.Click += new System.EventHandler(this.glazingEditBtn2_Click);
            // 
            // isGlazingChk2
            // 
            this.isGlazingChk2.AutoSize = true;
            this.isGlazingChk2.Location = new System.Drawing.Point(20, 20);
            this.isGlazingChk2.Name = "isGlazingChk2";
            this.isGlazingChk2.Size = new System.Drawing.Size(15, 14);
            this.isGlazingChk2.TabIndex = 1;
            this.isGlazingChk2.UseVisualStyleBackColor = true;
            this.isGlazingChk2.CheckedChanged += new System.EventHandler(this.isGlazingChk2_CheckedChanged);
            // 
            // glazingLabelLbl2
            // 
            this.glazingLabelLbl2.AutoSize = true;
            this.glazingLabelLbl2.Location = new System.Drawing.Point(41, 20);
            this.glazingLabelLbl2.Name = "glazingLabelLbl2";
            this.glazingLabelLbl2.Size = new System.Drawing.Size(68, 13);
            this.glazingLabelLbl2.TabIndex = 2;
            this.glazingLabelLbl2.Text = "glazing_label";
            // 
            // fillBtn2
            // 
            this.fillBtn2.Location = new System.Drawing.Point(12, 382);
            this.fillBtn2.Name = "fillBtn2";
            this.fillBtn2.Size = new System.Drawing.Size(100, 23);
            this.fillBtn2.TabIndex = 17;
            this.fillBtn2.Text = "Auffüllen";
            this.fillBtn2.Click += new System.EventHandler(this.fillBtn2_Click);
            // 
            // resetBtn2
            // 
            this.resetBtn2.Location = new System.Drawing.Point(126, 382);
            this.resetBtn2.Name = "resetBtn2";
            this.resetBtn2.Size = new System.Drawing.Size(100, 23);
            this.resetBtn2.TabIndex = 18;
            this.resetBtn2.Text = "Alle rückseten";
            this.resetBtn2.Click += new System.EventHandler(this.resetBtn2_Click);
            // 
            // imgBarDp2
            // 
            this.imgBarDp2.BackColor = System.Drawing.SystemColors.Control;
            this.imgBarDp2.Cursor = System.Windows.Forms.Cursors.Default;
            this.imgBarDp2.Location = new System.Drawing.Point(369, 252);
            this.imgBarDp2.Name = "imgBarDp2";
            this.imgBarDp2.Size = new System.Drawing.Size(136, 122);
            this.imgBarDp2.TabIndex = 19;
            this.imgBarDp2.TabStop = false;
            this.imgBarDp2.Text = "XXX";
            // 
            // objLbTabBar
            // 
            this.objLbTabBar.Location = new System.Drawing.Point(12, 19);
            this.objLbTabBar.Name = "objLbTabBar";
            this.objLbTabBar.Size = new System.Drawing.Size(493, 108);
            this.objLbTabBar.TabIndex = 14;
            this.objLbTabBar.SelectedIndexChanged += new System.EventHandler(this.objLbTabBar_SelectedIndexChanged);
            // 
            // gb6
            // 
            this.gb6.Controls.Add(this.axisLb);
            this.gb6.Controls.Add(this.widthLbl2);
            this.gb6.Controls.Add(this.allEqualChk2);
            this.gb6.Location = new System.Drawing.Point(12, 133);
            this.gb6.Name = "gb6";
            this.gb6.Size = new System.Drawing.Size(493, 113);
            this.gb6.TabIndex = 2;
            this.gb6.TabStop = false;
            this.gb6.Tag = "";
            this.gb6.Text = "Profile";
            // 
            // axisLb
            // 
            this.axisLb.Location = new System.Drawing.Point(20, 19);
            this.axisLb.Name = "axisLb";
            this.axisLb.Size = new System.Drawing.Size(136, 82);
            this.axisLb.TabIndex = 18;
            this.axisLb.SelectedIndexChanged += new System.EventHandler(this.axisLb_SelectedIndexChanged);
            // 
            // widthLbl2
            // 
            this.widthLbl2.AutoSize = true;
            this.widthLbl2.Location = new System.Drawing.Point(162, 27);
            this.widthLbl2.Name = "widthLbl2";
            this.widthLbl2.Size = new System.Drawing.Size(32, 13);
            this.widthLbl2.TabIndex = 16;
            this.widthLbl2.Text = "width";
            // 
            // allEqualChk2
            // 
            this.allEqualChk2.AutoSize = true;
            this.allEqualChk2.Location = new System.Drawing.Point(309, 26);
            this.allEqualChk2.Name = "allEqualChk2";
            this.allEqualChk2.Size = new System.Drawing.Size(74, 17);
            this.allEqualChk2.TabIndex = 17;
            this.allEqualChk2.Text = "Alle gleich";
            this.allEqualChk2.UseVisualStyleBackColor = true;
            this.allEqualChk2.CheckedChanged += new System.EventHandler(this.allEqualChk2_CheckedChanged);
            // 
            // joinTab
            // 
            this.joinTab.Controls.Add(this.gb9);
            this.joinTab.Location = new System.Drawing.Point(4, 22);
            this.joinTab.Name = "joinTab";
            this.joinTab.Padding = new System.Windows.Forms.Padding(3);
            this.joinTab.Size = new System.Drawing.Size(523, 540);
            this.joinTab.TabIndex = 3;
            this.joinTab.Text = "Verbinder";
            this.joinTab.UseVisualStyleBackColor = true;
            // 
            // gb9
            // 
            this.gb9.Controls.Add(this.joinEditBtn);
            this.gb9.Controls.Add(this.barTypeCb);
            this.gb9.Controls.Add(this.joinTypeCb);
            this.gb9.Controls.Add(this.gb10);
            this.gb9.Controls.Add(this.gb11);
            this.gb9.Controls.Add(this.gb13);
            this.gb9.Controls.Add(this.gb12);
            this.gb9.Controls.Add(this.gb14);
            this.gb9.Location = new System.Drawing.Point(6, 6);
            this.gb9.Name = "gb9";
            this.gb9.Size = new System.Drawing.Size(507, 526);
            this.gb9.TabIndex = 1;
            this.gb9.TabStop = false;
            this.gb9.Text = "Stoss";
            // 
            // joinEditBtn
            // 
            this.joinEditBtn.Location = new System.Drawing.Point(370, 497);
            this.joinEditBtn.Name = "joinEditBtn";
            this.joinEditBtn.Size = new System.Drawing.Size(128, 23);
            this.joinEditBtn.TabIndex = 7;
            this.joinEditBtn.Text = "Erweitert...";
            this.joinEditBtn.Click += new System.EventHandler(this.joinEditBtn_Click);
            // 
            // barTypeCb
            // 
            this.barTypeCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.barTypeCb.Location = new System.Drawing.Point(26, 18);
            this.barTypeCb.Name = "barTypeCb";
            this.barTypeCb.Size = new System.Drawing.Size(206, 21);
            this.barTypeCb.TabIndex = 0;
            this.barTypeCb.SelectedIndexChanged += new System.EventHandler(this.barTypeCb_SelectedIndexChanged);
            // 
            // joinTypeCb
            // 
            this.joinTypeCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.joinTypeCb.Location = new System.Drawing.Point(278, 18);
            this.joinTypeCb.Name = "joinTypeCb";
            this.joinTypeCb.Size = new System.Drawing.Size(206, 21);
            this.joinTypeCb.TabIndex = 1;
            this.joinTypeCb.SelectedIndexChanged += new System.EventHandler(this.joinTypeCb_SelectedIndexChanged);
            // 
            // gb10
            // 
            this.gb10.Controls.Add(this.label7);
            this.gb10.Controls.Add(this.contLstCb);
            this.gb10.Controls.Add(this.isContBgrChk);
            this.gb10.Location = new System.Drawing.Point(6, 46);
            this.gb10.Name = "gb10";
            this.gb10.Size = new System.Drawing.Size(240, 92);
            this.gb10.TabIndex = 2;
            this.gb10.TabStop = false;
            this.gb10.Text = "Stab 2";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(20, 20);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(71, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Durchlaufend";
            // 
            // contLstCb
            // 
            this.contLstCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.contLstCb.Location = new System.Drawing.Point(20, 39);
            this.contLstCb.Name = "contLstCb";
            this.contLstCb.Size = new System.Drawing.Size(206, 21);
            this.contLstCb.TabIndex = 1;
            this.contLstCb.SelectedIndexChanged += new System.EventHandler(this.contLstCb_SelectedIndexChanged);
            // 
            // isContBgrChk
            // 
            this.isContBgrChk.AutoSize = true;
            this.isContBgrChk.Location = new System.Drawing.Point(20, 66);
            this.isContBgrChk.Name = "isContBgrChk";
            this.isContBgrChk.Size = new System.Drawing.Size(78, 17);
            this.isContBgrChk.TabIndex = 2;
            this.isContBgrChk.Text = "Baugruppe";
            this.isContBgrChk.UseVisualStyleBackColor = true;
            this.isContBgrChk.CheckedChanged += new System.EventHandler(this.isContBgrChk_CheckedChanged);
            // 
            // gb11
            // 
            this.gb11.Controls.Add(this.label10);
            this.gb11.Controls.Add(this.adjLstCb);
            this.gb11.Controls.Add(this.isAdjBgrChk);
            this.gb11.Location = new System.Drawing.Point(258, 46);
            this.gb11.Name = "gb11";
            this.gb11.Size = new System.Drawing.Size(240, 92);
            this.gb11.TabIndex = 3;
            this.gb11.TabStop = false;
            this.gb11.Text = "Stab 1";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(20, 20);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(70, 13);
            this.label10.TabIndex = 0;
            this.label10.Text = "Stab stoßend";
            // 
            // adjLstCb
            // 
            this.adjLstCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.adjLstCb.Location = new System.Drawing.Point(20, 39);
            this.adjLstCb.Name = "adjLstCb";
            this.adjLstCb.Size = new System.Drawing.Size(206, 21);
            this.adjLstCb.TabIndex = 1;
            this.adjLstCb.SelectedIndexChanged += new System.EventHandler(this.adjLstCb_SelectedIndexChanged);
            // 
            // isAdjBgrChk
            // 
            this.isAdjBgrChk.AutoSize = true;
            this.isAdjBgrChk.Location = new System.Drawing.Point(20, 66);
            this.isAdjBgrChk.Name = "isAdjBgrChk";
            this.isAdjBgrChk.Size = new System.Drawing.Size(78, 17);
            this.isAdjBgrChk.TabIndex = 2;
            this.isAdjBgrChk.Text = "Baugruppe";
            this.isAdjBgrChk.UseVisualStyleBackColor = true;
            this.isAdjBgrChk.CheckedChanged += new System.EventHandler(this.isAdjBgrChk_CheckedChanged);
            // 
            // gb13
            // 
            this.gb13.Controls.Add(this.sfErrorMsg);
            this.gb13.Controls.Add(this.pictureBox8);
            this.gb13.Controls.Add(this.pictureBox9);
            this.gb13.Controls.Add(this.pictureBox5);
            this.gb13.Controls.Add(this.pictureBox6);
            this.gb13.Controls.Add(this.pictureBox7);
            this.gb13.Controls.Add(this.pictureBox4);
            this.gb13.Controls.Add(this.pictureBox3);
            this.gb13.Controls.Add(this.pictureBox2);
            this.gb13.Controls.Add(this.label13);
            this.gb13.Controls.Add(this.dist0Tb);
            this.gb13.Controls.Add(this.mode0Cb);
            this.gb13.Controls.Add(this.notch0Cb);
            this.gb13.Controls.Add(this.nRadio);
            this.gb13.Controls.Add(this.g2Radio);
            this.gb13.Controls.Add(this.zRadio);
            this.gb13.Controls.Add(this.gRadio);
            this.gb13.Controls.Add(this.s2Radio);
            this.gb13.Controls.Add(this.sRadio);
            this.gb13.Controls.Add(this._0Radio);
            this.gb13.Controls.Add(this._1Radio);
            this.gb13.Controls.Add(this.xRadio);
            this.gb13.Location = new System.Drawing.Point(258, 144);
            this.gb13.Name = "gb13";
            this.gb13.Size = new System.Drawing.Size(240, 347);
            this.gb13.TabIndex = 6;
            this.gb13.TabStop = false;
            this.gb13.Text = "Zuschnitt";
            // 
            // sfErrorMsg
            // 
            this.sfErrorMsg.AutoSize = true;
            this.sfErrorMsg.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.sfErrorMsg.Location = new System.Drawing.Point(2, 233);
            this.sfErrorMsg.Name = "sfErrorMsg";
            this.sfErrorMsg.Size = new System.Drawing.Size(32, 26);
            this.sfErrorMsg.TabIndex = 9;
            // 
            // pictureBox8
            // 
            this.pictureBox8.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Img_G2;
            this.pictureBox8.Location = new System.Drawing.Point(193, 181);
            this.pictureBox8.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.Size = new System.Drawing.Size(32, 20);
            this.pictureBox8.TabIndex = 25;
            this.pictureBox8.TabStop = false;
            // 
            // pictureBox9
            // 
            this.pictureBox9.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Img_S2;
            this.pictureBox9.Location = new System.Drawing.Point(193, 158);
            this.pictureBox9.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.pictureBox9.Name = "pictureBox9";
            this.pictureBox9.Size = new System.Drawing.Size(32, 20);
            this.pictureBox9.TabIndex = 24;
            this.pictureBox9.TabStop = false;
            // 
            // pictureBox5
            // 
            this.pictureBox5.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Img_G;
            this.pictureBox5.Location = new System.Drawing.Point(193, 135);
            this.pictureBox5.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(32, 20);
            this.pictureBox5.TabIndex = 23;
            this.pictureBox5.TabStop = false;
            // 
            // pictureBox6
            // 
            this.pictureBox6.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Img_1;
            this.pictureBox6.Location = new System.Drawing.Point(193, 112);
            this.pictureBox6.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(32, 20);
            this.pictureBox6.TabIndex = 22;
            this.pictureBox6.TabStop = false;
            // 
            // pictureBox7
            // 
            this.pictureBox7.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Img_0;
            this.pictureBox7.Location = new System.Drawing.Point(193, 89);
            this.pictureBox7.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new System.Drawing.Size(32, 20);
            this.pictureBox7.TabIndex = 21;
            this.pictureBox7.TabStop = false;
            // 
            // pictureBox4
            // 
            this.pictureBox4.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Img_X;
            this.pictureBox4.Location = new System.Drawing.Point(193, 66);
            this.pictureBox4.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(32, 20);
            this.pictureBox4.TabIndex = 20;
            this.pictureBox4.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Img_S;
            this.pictureBox3.Location = new System.Drawing.Point(193, 43);
            this.pictureBox3.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(32, 20);
            this.pictureBox3.TabIndex = 19;
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Img_Z;
            this.pictureBox2.Location = new System.Drawing.Point(193, 20);
            this.pictureBox2.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(32, 20);
            this.pictureBox2.TabIndex = 18;
            this.pictureBox2.TabStop = false;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(6, 262);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(46, 13);
            this.label13.TabIndex = 10;
            this.label13.Text = "Abstand";
            // 
            // dist0Tb
            // 
            this.dist0Tb.Location = new System.Drawing.Point(112, 262);
            this.dist0Tb.Name = "dist0Tb";
            this.dist0Tb.Size = new System.Drawing.Size(100, 20);
            this.dist0Tb.TabIndex = 11;
            this.dist0Tb.Validating += new System.ComponentModel.CancelEventHandler(this.dist0Tb_Validating);
            // 
            // mode0Cb
            // 
            this.mode0Cb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mode0Cb.Location = new System.Drawing.Point(112, 288);
            this.mode0Cb.Name = "mode0Cb";
            this.mode0Cb.Size = new System.Drawing.Size(100, 21);
            this.mode0Cb.TabIndex = 12;
            this.mode0Cb.SelectedIndexChanged += new System.EventHandler(this.mode0Cb_SelectedIndexChanged);
            // 
            // notch0Cb
            // 
            this.notch0Cb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.notch0Cb.Location = new System.Drawing.Point(112, 315);
            this.notch0Cb.Name = "notch0Cb";
            this.notch0Cb.Size = new System.Drawing.Size(100, 21);
            this.notch0Cb.TabIndex = 13;
            this.notch0Cb.SelectedIndexChanged += new System.EventHandler(this.notch0Cb_SelectedIndexChanged);
            // 
            // nRadio
            // 
            this.nRadio.AutoSize = true;
            this.nRadio.Location = new System.Drawing.Point(21, 204);
            this.nRadio.Name = "nRadio";
            this.nRadio.Size = new System.Drawing.Size(46, 17);
            this.nRadio.TabIndex = 8;
            this.nRadio.Text = "Kein";
            this.nRadio.CheckedChanged += new System.EventHandler(this.nRadio_CheckedChanged);
            // 
            // g2Radio
            // 
            this.g2Radio.AutoSize = true;
            this.g2Radio.Location = new System.Drawing.Point(21, 181);
            this.g2Radio.Name = "g2Radio";
            this.g2Radio.Size = new System.Drawing.Size(95, 17);
            this.g2Radio.TabIndex = 7;
            this.g2Radio.Text = "Gehrungsstoss";
            this.g2Radio.CheckedChanged += new System.EventHandler(this.g2Radio_CheckedChanged);
            // 
            // zRadio
            // 
            this.zRadio.AutoSize = true;
            this.zRadio.Location = new System.Drawing.Point(21, 20);
            this.zRadio.Name = "zRadio";
            this.zRadio.Size = new System.Drawing.Size(90, 17);
            this.zRadio.TabIndex = 0;
            this.zRadio.Text = "Stoss profiliert";
            this.zRadio.CheckedChanged += new System.EventHandler(this.zRadio_CheckedChanged);
            // 
            // gRadio
            // 
            this.gRadio.AutoSize = true;
            this.gRadio.Location = new System.Drawing.Point(21, 135);
            this.gRadio.Name = "gRadio";
            this.gRadio.Size = new System.Drawing.Size(66, 17);
            this.gRadio.TabIndex = 5;
            this.gRadio.Text = "Gehrung";
            this.gRadio.CheckedChanged += new System.EventHandler(this.gRadio_CheckedChanged);
            // 
            // s2Radio
            // 
            this.s2Radio.AutoSize = true;
            this.s2Radio.Location = new System.Drawing.Point(21, 158);
            this.s2Radio.Name = "s2Radio";
            this.s2Radio.Size = new System.Drawing.Size(59, 17);
            this.s2Radio.TabIndex = 6;
            this.s2Radio.Text = "Schräg";
            this.s2Radio.CheckedChanged += new System.EventHandler(this.s2Radio_CheckedChanged);
            // 
            // sRadio
            // 
            this.sRadio.AutoSize = true;
            this.sRadio.Location = new System.Drawing.Point(21, 43);
            this.sRadio.Name = "sRadio";
            this.sRadio.Size = new System.Drawing.Size(128, 17);
            this.sRadio.TabIndex = 1;
            this.sRadio.Text = "Durchlaufend profiliert";
            this.sRadio.CheckedChanged += new System.EventHandler(this.sRadio_CheckedChanged);
            // 
            // _0Radio
            // 
            this._0Radio.AutoSize = true;
            this._0Radio.Location = new System.Drawing.Point(21, 89);
            this._0Radio.Name = "_0Radio";
            this._0Radio.Size = new System.Drawing.Size(74, 17);
            this._0Radio.TabIndex = 3;
            this._0Radio.Text = "Stoss glatt";
            this._0Radio.CheckedChanged += new System.EventHandler(this._0Radio_CheckedChanged);
            // 
            // _1Radio
            // 
            this._1Radio.AutoSize = true;
            this._1Radio.Location = new System.Drawing.Point(21, 112);
            this._1Radio.Name = "_1Radio";
            this._1Radio.Size = new System.Drawing.Size(112, 17);
            this._1Radio.TabIndex = 4;
            this._1Radio.Text = "Durchlaufend glatt";
            this._1Radio.CheckedChanged += new System.EventHandler(this._1Radio_CheckedChanged);
            // 
            // xRadio
            // 
            this.xRadio.AutoSize = true;
            this.xRadio.Location = new System.Drawing.Point(21, 66);
            this.xRadio.Name = "xRadio";
            this.xRadio.Size = new System.Drawing.Size(129, 17);
            this.xRadio.TabIndex = 2;
            this.xRadio.Text = "Durchlaufend geklinkt";
            this.xRadio.CheckedChanged += new System.EventHandler(this.xRadio_CheckedChanged);
            // 
            // gb12
            // 
            this.gb12.Controls.Add(this.cutLstLb);
            this.gb12.Location = new System.Drawing.Point(6, 144);
            this.gb12.Name = "gb12";
            this.gb12.Size = new System.Drawing.Size(240, 185);
            this.gb12.TabIndex = 4;
            this.gb12.TabStop = false;
            this.gb12.Text = "Klasse";
            // 
            // cutLstLb
            // 
            this.cutLstLb.Location = new System.Drawing.Point(20, 19);
            this.cutLstLb.Name = "cutLstLb";
            this.cutLstLb.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.cutLstLb.Size = new System.Drawing.Size(206, 147);
            this.cutLstLb.TabIndex = 0;
            this.cutLstLb.SelectedIndexChanged += new System.EventHandler(this.cutLstLb_SelectedIndexChanged);
            // 
            // gb14
            // 
            this.gb14.Controls.Add(this.ktErrorMsg);
            this.gb14.Controls.Add(this.wChk);
            this.gb14.Controls.Add(this.lbl18);
            this.gb14.Controls.Add(this.dist1Tb);
            this.gb14.Controls.Add(this.mode1Cb);
            this.gb14.Controls.Add(this.notch1Cb);
            this.gb14.Location = new System.Drawing.Point(6, 335);
            this.gb14.Name = "gb14";
            this.gb14.Size = new System.Drawing.Size(240, 156);
            this.gb14.TabIndex = 5;
            this.gb14.TabStop = false;
            // 
            // ktErrorMsg
            // 
            this.ktErrorMsg.AutoSize = true;
            this.ktErrorMsg.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ktErrorMsg.Location = new System.Drawing.Point(14, 42);
            this.ktErrorMsg.Name = "ktErrorMsg";
            this.ktErrorMsg.Size = new System.Drawing.Size(32, 26);
            this.ktErrorMsg.TabIndex = 1;
            // 
            // wChk
            // 
            this.wChk.AutoSize = true;
            this.wChk.Location = new System.Drawing.Point(20, 20);
            this.wChk.Name = "wChk";
            this.wChk.Size = new System.Drawing.Size(92, 17);
            this.wChk.TabIndex = 0;
            this.wChk.Text = "Wechselseitig";
            this.wChk.UseVisualStyleBackColor = true;
            this.wChk.CheckedChanged += new System.EventHandler(this.wChk_CheckedChanged);
            // 
            // lbl18
            // 
            this.lbl18.AutoSize = true;
            this.lbl18.Location = new System.Drawing.Point(20, 71);
            this.lbl18.Name = "lbl18";
            this.lbl18.Size = new System.Drawing.Size(46, 13);
            this.lbl18.TabIndex = 2;
            this.lbl18.Text = "Abstand";
            // 
            // dist1Tb
            // 
            this.dist1Tb.Location = new System.Drawing.Point(126, 71);
            this.dist1Tb.Name = "dist1Tb";
            this.dist1Tb.Size = new System.Drawing.Size(100, 20);
            this.dist1Tb.TabIndex = 3;
            this.dist1Tb.Validating += new System.ComponentModel.CancelEventHandler(this.dist1Tb_Validating);
            // 
            // mode1Cb
            // 
            this.mode1Cb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mode1Cb.Location = new System.Drawing.Point(126, 97);
            this.mode1Cb.Name = "mode1Cb";
            this.mode1Cb.Size = new System.Drawing.Size(100, 21);
            this.mode1Cb.TabIndex = 4;
            this.mode1Cb.SelectedIndexChanged += new System.EventHandler(this.mode1Cb_SelectedIndexChanged);
            // 
            // notch1Cb
            // 
            this.notch1Cb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.notch1Cb.Location = new System.Drawing.Point(126, 124);
            this.notch1Cb.Name = "notch1Cb";
            this.notch1Cb.Size = new System.Drawing.Size(100, 21);
            this.notch1Cb.TabIndex = 5;
            this.notch1Cb.SelectedIndexChanged += new System.EventHandler(this.notch1Cb_SelectedIndexChanged);
            // 
            // rasterTab
            // 
            this.rasterTab.Controls.Add(this.gb15);
            this.rasterTab.Location = new System.Drawing.Point(4, 22);
            this.rasterTab.Name = "rasterTab";
            this.rasterTab.Padding = new System.Windows.Forms.Padding(3);
            this.rasterTab.Size = new System.Drawing.Size(523, 540);
            this.rasterTab.TabIndex = 4;
            this.rasterTab.Text = "Baugruppen";
            this.rasterTab.UseVisualStyleBackColor = true;
            // 
            // gb15
            // 
            this.gb15.Controls.Add(this.rstLstLbl);
            this.gb15.Controls.Add(this.barLstLbl);
            this.gb15.Controls.Add(this.barImgDp);
            this.gb15.Controls.Add(this.rstImgDp);
            this.gb15.Controls.Add(this.rstLb);
            this.gb15.Controls.Add(this.errMsg);
            this.gb15.Controls.Add(this.barLstLb);
            this.gb15.Location = new System.Drawing.Point(6, 6);
            this.gb15.Name = "gb15";
            this.gb15.Size = new System.Drawing.Size(506, 526);
            this.gb15.TabIndex = 1;
            this.gb15.TabStop = false;
            this.gb15.Text = "Anordnung anwenden";
            // 
            // rstLstLbl
            // 
            this.rstLstLbl.AutoSize = true;
            this.rstLstLbl.Location = new System.Drawing.Point(13, 192);
            this.rstLstLbl.Name = "rstLstLbl";
            this.rstLstLbl.Size = new System.Drawing.Size(71, 13);
            this.rstLstLbl.TabIndex = 6;
            this.rstLstLbl.Text = "Anordnungen";
            // 
            // barLstLbl
            // 
            this.barLstLbl.AutoSize = true;
            this.barLstLbl.Location = new System.Drawing.Point(13, 19);
            this.barLstLbl.Name = "barLstLbl";
            this.barLstLbl.Size = new System.Drawing.Size(80, 13);
            this.barLstLbl.TabIndex = 5;
            this.barLstLbl.Text = "Stabbaugruppe";
            // 
            // barImgDp
            // 
            this.barImgDp.BackColor = System.Drawing.SystemColors.Control;
            this.barImgDp.Cursor = System.Windows.Forms.Cursors.Default;
            this.barImgDp.Location = new System.Drawing.Point(325, 369);
            this.barImgDp.Name = "barImgDp";
            this.barImgDp.Size = new System.Drawing.Size(175, 147);
            this.barImgDp.TabIndex = 4;
            this.barImgDp.TabStop = false;
            // 
            // rstImgDp
            // 
            this.rstImgDp.BackColor = System.Drawing.SystemColors.Control;
            this.rstImgDp.Cursor = System.Windows.Forms.Cursors.Default;
            this.rstImgDp.Location = new System.Drawing.Point(16, 369);
            this.rstImgDp.Name = "rstImgDp";
            this.rstImgDp.Size = new System.Drawing.Size(303, 147);
            this.rstImgDp.TabIndex = 3;
            this.rstImgDp.TabStop = false;
            // 
            // rstLb
            // 
            this.rstLb.ContextMenuStrip = this.contextMnu;
            this.rstLb.FormattingEnabled = true;
            this.rstLb.Location = new System.Drawing.Point(16, 208);
            this.rstLb.Name = "rstLb";
            this.rstLb.Size = new System.Drawing.Size(484, 147);
            this.rstLb.TabIndex = 2;
            // 
            // contextMnu
            // 
            this.contextMnu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addContextMnu,
            this.remContextMnu,
            this.editContextMnu});
            this.contextMnu.Name = "contextMnu";
            this.contextMnu.Size = new System.Drawing.Size(123, 70);
            this.contextMnu.Opening += new System.ComponentModel.CancelEventHandler(this.contextMnu_Opening);
            // 
            // addContextMnu
            // 
            this.addContextMnu.Name = "addContextMnu";
            this.addContextMnu.ShortcutKeys = System.Windows.Forms.Keys.Insert;
            this.addContextMnu.ShowShortcutKeys = false;
            this.addContextMnu.Size = new System.Drawing.Size(122, 22);
            this.addContextMnu.Text = "Hinzu";
            // 
            // remContextMnu
            // 
            this.remContextMnu.Name = "remContextMnu";
            this.remContextMnu.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.remContextMnu.ShowShortcutKeys = false;
            this.remContextMnu.Size = new System.Drawing.Size(122, 22);
            this.remContextMnu.Text = "Entf";
            // 
            // editContextMnu
            // 
            this.editContextMnu.Name = "editContextMnu";
            this.editContextMnu.Size = new System.Drawing.Size(122, 22);
            this.editContextMnu.Text = "Ändern...";
            // 
            // errMsg
            // 
            this.errMsg.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.errMsg.Location = new System.Drawing.Point(16, 185);
            this.errMsg.Name = "errMsg";
            this.errMsg.Size = new System.Drawing.Size(471, 26);
            this.errMsg.TabIndex = 1;
            // 
            // barLstLb
            // 
            this.barLstLb.FormattingEnabled = true;
            this.barLstLb.Location = new System.Drawing.Point(16, 37);
            this.barLstLb.Name = "barLstLb";
            this.barLstLb.Size = new System.Drawing.Size(484, 147);
            this.barLstLb.TabIndex = 0;
            // 
            // panelTab
            // 
            this.panelTab.Controls.Add(this.gb16);
            this.panelTab.Controls.Add(this.panLabelLbl);
            this.panelTab.Location = new System.Drawing.Point(4, 22);
            this.panelTab.Name = "panelTab";
            this.panelTab.Padding = new System.Windows.Forms.Padding(3);
            this.panelTab.Size = new System.Drawing.Size(523, 540);
            this.panelTab.TabIndex = 5;
            this.panelTab.Text = "Füllungen";
            this.panelTab.UseVisualStyleBackColor = true;
            // 
            // gb16
            // 
            this.gb16.Controls.Add(this.fillBtn3);
            this.gb16.Controls.Add(this.resetBtn3);
            this.gb16.Controls.Add(this.imgPanelDp);
            this.gb16.Controls.Add(this.panelLabelLbl);
            this.gb16.Controls.Add(this.cposLb);
            this.gb16.Controls.Add(this.isPanelChk);
            this.gb16.Controls.Add(this.panelEditBtn);
            this.gb16.Location = new System.Drawing.Point(6, 8);
            this.gb16.Name = "gb16";
            this.gb16.Size = new System.Drawing.Size(510, 361);
            this.gb16.TabIndex = 4;
            this.gb16.TabStop = false;
            this.gb16.Text = "Füllung";
            // 
            // fillBtn3
            // 
            this.fillBtn3.Location = new System.Drawing.Point(6, 322);
            this.fillBtn3.Name = "fillBtn3";
            this.fillBtn3.Size = new System.Drawing.Size(100, 23);
            this.fillBtn3.TabIndex = 19;
            this.fillBtn3.Text = "Auffüllen";
            this.fillBtn3.Click += new System.EventHandler(this.fillBtn3_Click);
            // 
            // resetBtn3
            // 
            this.resetBtn3.Location = new System.Drawing.Point(112, 322);
            this.resetBtn3.Name = "resetBtn3";
            this.resetBtn3.Size = new System.Drawing.Size(100, 23);
            this.resetBtn3.TabIndex = 20;
            this.resetBtn3.Text = "Alle rücksetzen";
            this.resetBtn3.Click += new System.EventHandler(this.resetBtn3_Click);
            // 
            // imgPanelDp
            // 
            this.imgPanelDp.BackColor = System.Drawing.SystemColors.Control;
            this.imgPanelDp.Cursor = System.Windows.Forms.Cursors.Default;
            this.imgPanelDp.Location = new System.Drawing.Point(6, 164);
            this.imgPanelDp.Name = "imgPanelDp";
            this.imgPanelDp.Size = new System.Drawing.Size(369, 142);
            this.imgPanelDp.TabIndex = 0;
            this.imgPanelDp.TabStop = false;
            this.imgPanelDp.Text = "XXX";
            this.imgPanelDp.Click += new System.EventHandler(this.imgPanelDp_Click);
            // 
            // panelLabelLbl
            // 
            this.panelLabelLbl.AutoSize = true;
            this.panelLabelLbl.Location = new System.Drawing.Point(42, 138);
            this.panelLabelLbl.Name = "panelLabelLbl";
            this.panelLabelLbl.Size = new System.Drawing.Size(71, 13);
            this.panelLabelLbl.TabIndex = 7;
            this.panelLabelLbl.Text = "Anordnungen";
            // 
            // cposLb
            // 
            this.cposLb.Location = new System.Drawing.Point(6, 19);
            this.cposLb.Name = "cposLb";
            this.cposLb.Size = new System.Drawing.Size(498, 108);
            this.cposLb.TabIndex = 0;
            this.cposLb.SelectedIndexChanged += new System.EventHandler(this.cposLb_SelectedIndexChanged);
            // 
            // isPanelChk
            // 
            this.isPanelChk.AutoSize = true;
            this.isPanelChk.Location = new System.Drawing.Point(6, 137);
            this.isPanelChk.Name = "isPanelChk";
            this.isPanelChk.Size = new System.Drawing.Size(15, 14);
            this.isPanelChk.TabIndex = 0;
            this.isPanelChk.UseVisualStyleBackColor = true;
            this.isPanelChk.CheckedChanged += new System.EventHandler(this.isPanelChk_CheckedChanged);
            // 
            // panelEditBtn
            // 
            this.panelEditBtn.Location = new System.Drawing.Point(339, 133);
            this.panelEditBtn.Name = "panelEditBtn";
            this.panelEditBtn.Size = new System.Drawing.Size(36, 23);
            this.panelEditBtn.TabIndex = 2;
            this.panelEditBtn.Text = "...";
            this.panelEditBtn.Click += new System.EventHandler(this.panelEditBtn_Click);
            // 
            // panLabelLbl
            // 
            this.panLabelLbl.AutoSize = true;
            this.panLabelLbl.Location = new System.Drawing.Point(138, 135);
            this.panLabelLbl.Name = "panLabelLbl";
            this.panLabelLbl.Size = new System.Drawing.Size(29, 13);
            this.panLabelLbl.TabIndex = 1;
            this.panLabelLbl.Text = "label";
            // 
            // ElemPlusDlg_Elevation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(986, 613);
            this.Controls.Add(this.elemPlusBtn);
            this.Controls.Add(this.imgDp);
            this.Controls.Add(this.TabCtrl);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ElemPlusDlg_Elevation";
            this.Text = "Element";
            this.Controls.SetChildIndex(this.TabCtrl, 0);
            this.Controls.SetChildIndex(this.imgDp, 0);
            this.Controls.SetChildIndex(this.elemPlusBtn, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgDp)).EndInit();
            this.frameTab.ResumeLayout(false);
            this.gb1.ResumeLayout(false);
            this.gb3.ResumeLayout(false);
            this.gb3.PerformLayout();
            this.gb4.ResumeLayout(false);
            this.gb4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgBarDp)).EndInit();
            this.gb2.ResumeLayout(false);
            this.gb2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgOktDp)).EndInit();
            this.TabCtrl.ResumeLayout(false);
            this.barTab.ResumeLayout(false);
            this.gb5.ResumeLayout(false);
            this.gb7.ResumeLayout(false);
            this.gb7.PerformLayout();
            this.gb8.ResumeLayout(false);
            this.gb8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgBarDp2)).EndInit();
            this.gb6.ResumeLayout(false);
            this.gb6.PerformLayout();
            this.joinTab.ResumeLayout(false);
            this.gb9.ResumeLayout(false);
            this.gb10.ResumeLayout(false);
            this.gb10.PerformLayout();
            this.gb11.ResumeLayout(false);
            this.gb11.PerformLayout();
            this.gb13.ResumeLayout(false);
            this.gb13.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.gb12.ResumeLayout(false);
            this.gb14.ResumeLayout(false);
            this.gb14.PerformLayout();
            this.rasterTab.ResumeLayout(false);
            this.gb15.ResumeLayout(false);
            this.gb15.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barImgDp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rstImgDp)).EndInit();
            this.contextMnu.ResumeLayout(false);
            this.panelTab.ResumeLayout(false);
            this.panelTab.PerformLayout();
            this.gb16.ResumeLayout(false);
            this.gb16.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgPanelDp)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        /// <summary>
        /// Main element preview. cpl_dcl_image_elem redraws it in frameDefaults and barDefaults,
        /// and it is zoomed to extents after each tab load.
        /// </summary>
        private QuavaNorSharp.Controls.CplDisplayImage imgDp;
        /// <summary>
        /// Its Click sets m_ret to 2 and closes the form.
        /// </summary>
        private System.Windows.Forms.Button elemPlusBtn;
        private System.Windows.Forms.TabPage frameTab;
        private System.Windows.Forms.GroupBox gb1;
        private System.Windows.Forms.GroupBox gb2;
        /// <summary>
        /// The eight oktant radios sit around imgOktDp: 5, 4 and 3 across the top, 6 and 2 at the
        /// sides, and 7, 0 and 1 across the bottom, going by their designer positions.
        /// </summary>
        private System.Windows.Forms.RadioButton radio_7;
        private System.Windows.Forms.RadioButton radio_0;
        private System.Windows.Forms.RadioButton radio_1;
        private System.Windows.Forms.RadioButton radio_5;
        private System.Windows.Forms.RadioButton radio_2;
        /// <summary>
        /// Drawn by ElemDlg_Elevation.imageElemOktant for the active oktant, and disabled when
        /// parameter editing is off.
        /// </summary>
        private QuavaNorSharp.Controls.CplDisplayImage imgOktDp;
        private System.Windows.Forms.RadioButton radio_3;
        private System.Windows.Forms.RadioButton radio_4;
        private System.Windows.Forms.RadioButton radio_6;
        /// <summary>
        /// Page order is frame, bar, join, raster and panel. SelectedIndexChanged maps each page to
        /// its MODE+ value and its defaults routine.
        /// </summary>
        private System.Windows.Forms.TabControl TabCtrl;
        /// <summary>
        /// Rows come from cpl_elem_tree_txt in treeObjs key order, so a row index maps straight to
        /// a stack.
        /// </summary>
        private System.Windows.Forms.ListBox objLbTabFrame;
        private System.Windows.Forms.GroupBox gb3;
        private System.Windows.Forms.Button barEditBtn;
        /// <summary>
        /// Its checked state mirrors whether the active oktant has a bar object; the Checked value
        /// set by frameDefaults is ignored by its handler.
        /// </summary>
        private System.Windows.Forms.CheckBox isBarChk;
        private System.Windows.Forms.Label barLabelLbl;
        private System.Windows.Forms.GroupBox gb4;
        private System.Windows.Forms.Button glazingEditBtn;
        private System.Windows.Forms.CheckBox isGlazingChk;
        private System.Windows.Forms.Label glazingLabelLbl;
        /// <summary>
        /// Copies the active oktant into fully empty oktants only.
        /// </summary>
        private System.Windows.Forms.Button fillBtn;
        private System.Windows.Forms.Button resetBtn;
        /// <summary>
        /// Bar and glazing preview for the active oktant, drawn by imageElemBar with a null center.
        /// </summary>
        private QuavaNorSharp.Controls.CplDisplayImage imgBarDp;
        /// <summary>
        /// Shows the active oktant's width, chosen from B0 to B4 by the rule in frameDefaults; it
        /// is empty when editing is off.
        /// </summary>
        private System.Windows.Forms.Label widthLbl;
        /// <summary>
        /// Mirrors IS_EQUAL for the field and is enabled only when all five widths match.
        /// </summary>
        private System.Windows.Forms.CheckBox allEqualChk;
        private System.Windows.Forms.TabPage joinTab;
        private System.Windows.Forms.TabPage rasterTab;
        private System.Windows.Forms.TabPage panelTab;
        /// <summary>
        /// Handles bars per axis of the selected field; its controls parallel those of frameTab.
        /// </summary>
        private System.Windows.Forms.TabPage barTab;
        private System.Windows.Forms.GroupBox gb5;
        private System.Windows.Forms.GroupBox gb7;
        private System.Windows.Forms.Button barEditBtn2;
        private System.Windows.Forms.CheckBox isBarChk2;
        private System.Windows.Forms.Label barLabelLbl2;
        private System.Windows.Forms.GroupBox gb8;
        private System.Windows.Forms.Button glazingEditBtn2;
        private System.Windows.Forms.CheckBox isGlazingChk2;
        private System.Windows.Forms.Label glazingLabelLbl2;
        private System.Windows.Forms.Button fillBtn2;
        private System.Windows.Forms.Button resetBtn2;
        private QuavaNorSharp.Controls.CplDisplayImage imgBarDp2;
        /// <summary>
        /// Field list of the bar tab, filled and selected the same way as objLbTabFrame.
        /// </summary>
        private System.Windows.Forms.ListBox objLbTabBar;
        private System.Windows.Forms.GroupBox gb6;
        /// <summary>
        /// One row per axis key of the field, in axisLst order.
        /// </summary>
        private System.Windows.Forms.ListBox axisLb;
        /// <summary>
        /// Shows the B0 width of the selected axis.
        /// </summary>
        private System.Windows.Forms.Label widthLbl2;
        /// <summary>
        /// Ticked and enabled only with more than one axis, with matching widths for enabling.
        /// </summary>
        private System.Windows.Forms.CheckBox allEqualChk2;
        /// <summary>
        /// Enabled only when the current axis has glazing. It writes CENTER and switches the
        /// preview between modes 1 and 2.
        /// </summary>
        private System.Windows.Forms.CheckBox isCenterChk;
        /// <summary>
        /// Group of the join tab. Its combo boxes, checkboxes and radios have handlers that return
        /// at once while defaults run.
        /// </summary>
        private System.Windows.Forms.GroupBox gb9;
        private System.Windows.Forms.Button joinEditBtn;
        private QuavaNorSharp.Controls.CplComboBox barTypeCb;
        private QuavaNorSharp.Controls.CplComboBox joinTypeCb;
        private System.Windows.Forms.GroupBox gb10;
        private System.Windows.Forms.Label label7;
        private QuavaNorSharp.Controls.CplComboBox contLstCb;
        private System.Windows.Forms.CheckBox isContBgrChk;
        private System.Windows.Forms.GroupBox gb11;
        private System.Windows.Forms.Label label10;
        private QuavaNorSharp.Controls.CplComboBox adjLstCb;
        private System.Windows.Forms.CheckBox isAdjBgrChk;
        private System.Windows.Forms.GroupBox gb13;
        private Controls.CplErrorMsg sfErrorMsg;
        /// <summary>
        /// Each picture sits beside the cut radio at the same height: Img_Z by zRadio, Img_S by
        /// sRadio, Img_X by xRadio, Img_0 by _0Radio, Img_1 by _1Radio, Img_G by gRadio, Img_S2 by
        /// s2Radio and Img_G2 by g2Radio.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBox8;
        private System.Windows.Forms.PictureBox pictureBox9;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.PictureBox pictureBox6;
        private System.Windows.Forms.PictureBox pictureBox7;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label label13;
        private Controls.cplTextBox dist0Tb;
        private QuavaNorSharp.Controls.CplComboBox mode0Cb;
        private QuavaNorSharp.Controls.CplComboBox notch0Cb;
        /// <summary>
        /// The one cut option in gb13 with no picture beside it.
        /// </summary>
        private System.Windows.Forms.RadioButton nRadio;
        private System.Windows.Forms.RadioButton g2Radio;
        private System.Windows.Forms.RadioButton zRadio;
        private System.Windows.Forms.RadioButton gRadio;
        private System.Windows.Forms.RadioButton s2Radio;
        private System.Windows.Forms.RadioButton sRadio;
        private System.Windows.Forms.RadioButton _0Radio;
        private System.Windows.Forms.RadioButton _1Radio;
        private System.Windows.Forms.RadioButton xRadio;
        private System.Windows.Forms.GroupBox gb12;
        /// <summary>
        /// Allows extended multi-selection, so SelectedIndexChanged can fire for range selections.
        /// </summary>
        private System.Windows.Forms.ListBox cutLstLb;
        private System.Windows.Forms.GroupBox gb14;
        private Controls.CplErrorMsg ktErrorMsg;
        private System.Windows.Forms.CheckBox wChk;
        private System.Windows.Forms.Label lbl18;
        private Controls.cplTextBox dist1Tb;
        private QuavaNorSharp.Controls.CplComboBox mode1Cb;
        private QuavaNorSharp.Controls.CplComboBox notch1Cb;
        /// <summary>
        /// Attached to rstLb; the Insert and Delete keys are bound to the add and remove items
        /// without being shown in the menu.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMnu;
        private System.Windows.Forms.ToolStripMenuItem addContextMnu;
        private System.Windows.Forms.ToolStripMenuItem remContextMnu;
        private System.Windows.Forms.ToolStripMenuItem editContextMnu;
        private System.Windows.Forms.GroupBox gb15;
        private System.Windows.Forms.Label rstLstLbl;
        private System.Windows.Forms.Label barLstLbl;
        private QuavaNorSharp.Controls.CplDisplayImage barImgDp;
        private QuavaNorSharp.Controls.CplDisplayImage rstImgDp;
        /// <summary>
        /// Arrangement list of the raster tab; it carries contextMnu.
        /// </summary>
        private System.Windows.Forms.ListBox rstLb;
        private Controls.CplErrorMsg errMsg;
        private System.Windows.Forms.ListBox barLstLb;
        private System.Windows.Forms.GroupBox gb16;
        private System.Windows.Forms.Button fillBtn3;
        private System.Windows.Forms.Button resetBtn3;
        private QuavaNorSharp.Controls.CplDisplayImage imgPanelDp;
        private System.Windows.Forms.Label panelLabelLbl;
        /// <summary>
        /// List at the top of the panel tab; its selection handler returns while defaults run.
        /// </summary>
        private System.Windows.Forms.ListBox cposLb;
        private System.Windows.Forms.CheckBox isPanelChk;
        private System.Windows.Forms.Button panelEditBtn;
        /// <summary>
        /// Placed directly on panelTab rather than in gb16.
        /// </summary>
        private System.Windows.Forms.Label panLabelLbl;
        #endregion
    }
}
