/*
 * Shows the bars of one order (article) from the "*LOGI_BARS*" config tree and lets the user step
 * through them, pick another order, transfer or remove work data, or close the dialog with one of
 * four return codes. The current order and bar live in the "*LOGI_BAR_WORK*" keys ACT and ID,
 * which every handler reads, falling back to the first entry when the stored key is not in the
 * list. A handler then writes its result back to config and calls defaults(). defaults() rebuilds
 * the list, labels, button states and both images from config and the drawings named by ORIG and
 * EXR. The m_defaults_is_running flag makes every handler do nothing while defaults() is running.
 */
using QuavaNorSharp.Basics;
using Cpl_Net;
using NetBase;

namespace QuavaNorSharp.Dialoge
{
    public partial class LogiElemBarWorkDlg : CplForm
    {
        #region Constructors

        /// <summary>
        /// m_isInitialized is set only after InitializeComponent returns, so it is true only once
        /// every control exists.
        /// </summary>
        public LogiElemBarWorkDlg()
        {
            InitializeComponent();
            this.m_isInitialized = true;
        }

        #endregion

        #region Methods

        /// <summary>
        /// The order matters: setRscMAP applies translated texts to the controls first, then
        /// defaults() fills the list and the count labels, which are not in the resource map.
        /// </summary>
        public override void DlgInit()
        {
            #region Title

            // The first argument is the message key and the second the text used with it, the same
            // key/text pairing that the RSC_MAP entries use.
            this.setFormText("ATH_LOGI_208", "Bearbeitungen Stäbe");

            #endregion

            #region Help Topic

            this.m_helpTopic = "~_LOGI_ELEM_BAR_WORK";

            #endregion

            #region Config Name

            this.m_bez = "LOGI_ELEM_BAR_WORK";

            #endregion

            #region Initialization - Steuerelemente-Ressource - Add User-defined Code to this Method!

            this.setRscMAP();

            #endregion

            #region Initialization- Standardwerte - Add User-defined Code to this Method!

            this.defaults();

            #endregion

        }

        /// <summary>
        /// Each CtrlResourceItem ties a control's Name to a message key and a German text. The
        /// "current bar" and "bars of article" groups reuse the same keys, for example ATH_LOGI_213
        /// for both barSolidBtn and barSolidAllBtn.
        /// </summary>
        private void setRscMAP()
        {
            this.RSC_MAP.Add(new CtrlResourceItem(this.orderLbl.Name, "ATH_LOGI_209", "Artikel"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.gb8.Name, "ATH_LOGI_210", "Aktueller Stab"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.barSolidBtn.Name, "ATH_LOGI_213", "Einfügen"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.barDataBtn.Name, "ATH_LOGI_214", "Bearbeitungen übernehmen"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.barDataRemBtn.Name, "ATH_LOGI_215", "Bearbeitungen entfernen"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.gb9.Name, "ATH_LOGI_211", "Staebe Artikel"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.barSolidAllBtn.Name, "ATH_LOGI_213", "Einfügen"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.barDataAllBtn.Name, "ATH_LOGI_214", "Bearbeitungen übernehmen"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.barDataRemAllBtn.Name, "ATH_LOGI_215", "Bearbeitungen entfernen"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.discardBtn.Name, "ATH_LOGI_216", "Beenden ohne Datenübergabe"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.workExportBtn.Name, "ATH_LOGI_212", "Bearbeitungen nach Logikal"));

            this.RSC_MAP.Add(new CtrlResourceItem(this.btn_OK.Name, "ATH_DCL_ST3D_029", "Schliessen"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.btn_Cancel.Name, "DLG_002", "Abbrechen"));

            // upd runs once, after the map is complete, so all the entries above are in RSC_MAP
            // when it is given this.Controls.
            this.upd("RSC", this.Controls);
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// The list rows were added in the order that cfgDir("*LOGI_BARS*") returns, so a row index
        /// is also an index into orderDirs. For example, selecting row 2 stores orderDirs[2] as
        /// ACT. With MultiExtended selection, SelectedIndex gives the lowest selected row.
        /// </summary>
        private void orderLb_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // defaults() sets orderLb.SelectedIndex, which raises this event again, and this guard
            // keeps defaults() from re-entering itself.
            if (this.m_defaults_is_running)
            {
                return;
            }

            object[] orderDirs = new object[0];

            Main.cfgDir("*LOGI_BARS*", ref orderDirs);

            int currOrderNo = this.orderLb.SelectedIndex;

            // -1 means no row is selected. The upper bound covers a list that is out of step with
            // the config directory. In either case nothing is stored and no redraw happens.
            if (currOrderNo != -1 && currOrderNo < orderDirs.Length)
            {
                string currOrderNoStrg = (string)orderDirs[currOrderNo];

                // Only ACT changes here. If the stored ID is not a bar of the new order,
                // defaults() replaces it with that order's first bar.
                Main.cfgSet(new object[] { "*LOGI_BAR_WORK*", "ACT" }, currOrderNoStrg);

                this.defaults();
            }
        }

        /// <summary>
        /// The order and bar are resolved the same way as in defaults(), with a fallback to the
        /// first entry. The previous bar then becomes the new ID, and defaults() redraws.
        /// </summary>
        private void prevBtn_Click(object sender, System.EventArgs e)
        {
            if (this.m_defaults_is_running)
            {
                return;
            }

            object[] orderDirs = new object[0];

            Main.cfgDir("*LOGI_BARS*", ref orderDirs);

            string currOrderNoStrg = "";

            Main.cfgGet(new object[] { "*LOGI_BAR_WORK*", "ACT" }, ref currOrderNoStrg);

            // A stored ACT that no longer names an order, or that was never set, is replaced by
            // the first order, or by "" when there are no orders.
            if (!orderDirs.Contains(currOrderNoStrg))
            {
                currOrderNoStrg = (orderDirs.Length != 0) ? (string)orderDirs[0] : "";
            }

            object[] elemDirs = new object[0];

            Main.cfgDir(new object[] { "*LOGI_BARS*", currOrderNoStrg }, ref elemDirs);

            string currElemNoStrg = "";

            // The stored ID is checked against this order's bars only, so an ID kept from another
            // order falls back to this order's first bar.
            Main.cfgGet(new object[] { "*LOGI_BAR_WORK*", "ID" }, ref currElemNoStrg);

            if (!elemDirs.Contains(currElemNoStrg))
            {
                currElemNoStrg = elemDirs.Length != 0 ? (string)elemDirs[0] : "";
            }

            // Walking the reversed list forward gives the previous bar. From the first bar there
            // is no successor in the reversed list, so the code wraps to the last bar. For
            // example, with bars A, B, C and current A, the result is C. An empty elemDirs gives
            // an empty ID.
            object[] elemDirs1 = elemDirs.Reverse();

            string elemNoStrg = "";

            if (elemDirs1.Contains(currElemNoStrg) && elemDirs1.Length > elemDirs1.IndexOf(currElemNoStrg) + 1)
            {
                int index = elemDirs1.IndexOf(currElemNoStrg);
                elemNoStrg = (string)elemDirs1[index + 1];
            }

            elemNoStrg = elemNoStrg.Length > 0 ? elemNoStrg : (elemDirs.Length != 0 ? (string)elemDirs[elemDirs.Length - 1] : "");

            // The result is stored before defaults() runs, because defaults() reads the current
            // bar from this key.
            Main.cfgSet(new object[] { "*LOGI_BAR_WORK*", "ID" }, elemNoStrg);

            this.defaults();
        }

        /// <summary>
        /// Works like prevBtn_Click but walks elemDirs forward. For example, with bars A, B, C and
        /// current B, the result is C.
        /// </summary>
        private void nextBtn_Click(object sender, System.EventArgs e)
        {
            if (this.m_defaults_is_running)
            {
                return;
            }

            object[] orderDirs = new object[0];

            Main.cfgDir("*LOGI_BARS*", ref orderDirs);

            string currOrderNoStrg = "";

            Main.cfgGet(new object[] { "*LOGI_BAR_WORK*", "ACT" }, ref currOrderNoStrg);

            if (!orderDirs.Contains(currOrderNoStrg))
            {
                currOrderNoStrg = (orderDirs.Length != 0) ? (string)orderDirs[0] : "";
            }

            object[] elemDirs = new object[0];

            Main.cfgDir(new object[] { "*LOGI_BARS*", currOrderNoStrg }, ref elemDirs);

            string currElemNoStrg = "";

            Main.cfgGet(new object[] { "*LOGI_BAR_WORK*", "ID" }, ref currElemNoStrg);

            if (!elemDirs.Contains(currElemNoStrg))
            {
                currElemNoStrg = elemDirs.Length != 0 ? (string)elemDirs[0] : "";
            }

            string elemNoStrg = "";

            // The index + 1 bound keeps the read inside the array. At the last bar it fails, and
            // elemNoStrg stays "" for the wrap below.
            if (elemDirs.Contains(currElemNoStrg) && elemDirs.Length > elemDirs.IndexOf(currElemNoStrg) + 1)
            {
                int index = elemDirs.IndexOf(currElemNoStrg);
                elemNoStrg = (string)elemDirs[index + 1];
            }

            // At the last bar this wraps to the first one. For example, with A, B, C and current
            // C, the result is A. An empty list gives an empty ID.
            elemNoStrg = elemNoStrg.Length > 0 ? elemNoStrg : (elemDirs.Length != 0 ? (string)elemDirs[0] : "");

            Main.cfgSet(new object[] { "*LOGI_BAR_WORK*", "ID" }, elemNoStrg);

            this.defaults();
        }

        /// <summary>
        /// Closes with m_ret 4, which sets this exit apart from the 2, 3 and 5 set by the other
        /// closing buttons.
        /// </summary>
        private void barSolidBtn_Click(object sender, System.EventArgs e)
        {
            if (this.m_defaults_is_running)
            {
                return;
            }

            this.m_ret = 4;
            this.Close();
        }

        /// <summary>
        /// Finds the work object that belongs to the current bar among those listed under
        /// LOGI_BAR_WORK in the ORIG drawing, hands it to logiElemBarWorkData, deletes it, and
        /// redraws so the buttons reflect the change.
        /// </summary>
        private void barDataBtn_Click(object sender, System.EventArgs e)
        {
            if (this.m_defaults_is_running)
            {
                return;
            }

            object[] orderDirs = new object[0];

            Main.cfgDir("*LOGI_BARS*", ref orderDirs);

            string currOrderNoStrg = "";

            Main.cfgGet(new object[] { "*LOGI_BAR_WORK*", "ACT" }, ref currOrderNoStrg);

            if (!orderDirs.Contains(currOrderNoStrg))
            {
                currOrderNoStrg = (orderDirs.Length != 0) ? (string)orderDirs[0] : "";
            }

            object[] elemDirs = new object[0];

            Main.cfgDir(new object[] { "*LOGI_BARS*", currOrderNoStrg }, ref elemDirs);

            string currElemNoStrg = "";

            Main.cfgGet(new object[] { "*LOGI_BAR_WORK*", "ID" }, ref currElemNoStrg);

            if (!elemDirs.Contains(currElemNoStrg))
            {
                currElemNoStrg = elemDirs.Length != 0 ? (string)elemDirs[0] : "";
            }

            Ename origDwgEname = new Ename();

            // ORIG names the drawing whose LOGI_BAR_WORK entry lists the work objects. defaults()
            // reads the same key.
            Main.cfgGet(new object[] { "*LOGI_BAR_WORK*", "ORIG" }, ref origDwgEname);

            Ename[] barWorkObjs = new Ename[0];

            DtaFilePointer origDwgFilePtr = null;

            // When ORIG is empty, barWorkObjs stays empty, the dictionary stays empty and nothing
            // is transferred.
            if (!Ename.isNullOrEmpty(origDwgEname))
            {
                origDwgFilePtr = DtaFilePointer.open(DtaType.FILE, DtaFilePointer.kReadWrite, origDwgEname, null);

                origDwgFilePtr.get("LOGI_BAR_WORK", ref barWorkObjs);

                if (origDwgFilePtr != null)
                {
                    DtaFilePointer.close(ref origDwgFilePtr);
                }
            }

            // The dictionary maps the bar Ename that each work object stores under its own
            // LOGI_BAR_WORK key to that work object. This lets a bar look up its work object
            // directly.
            System.Collections.Generic.Dictionary<Ename, Ename> dict = new System.Collections.Generic.Dictionary<Ename, Ename>();

            foreach (Ename exEname in barWorkObjs)
            {
                DtaFilePointer objFilePtr = null;

                if (!Ename.isNullOrEmpty(exEname))
                {
                    objFilePtr = DtaFilePointer.open(DtaType.FILE, DtaFilePointer.kReadWrite, exEname, null);

                    Ename id = new Ename();

                    if (objFilePtr.get("LOGI_BAR_WORK", ref id))
                    {
                        // A second work object for the same bar replaces the earlier entry.
                        dict[id] = exEname;
                    }

                    if (objFilePtr != null)
                    {
                        DtaFilePointer.close(ref objFilePtr);
                    }
                }
            }

            Ename currObjEname = new Ename();

            // The current bar's object Ename lives at "*LOGI_BARS*" / order / bar, the key the
            // dictionary is looked up with.
            Main.cfgGet(new object[] { "*LOGI_BARS*", currOrderNoStrg, currElemNoStrg }, ref currObjEname);

            Ename currWorkObjEname = new Ename();

            // Without a matching entry, currWorkObjEname keeps the value from new Ename(), and the
            // isNullOrEmpty test below decides whether to act.
            if (dict.Count > 0 && dict.ContainsKey(currObjEname)) currWorkObjEname = dict[currObjEname];

            if (!Ename.isNullOrEmpty(currWorkObjEname))
            {
                // The work object is passed on before entDel removes it. After the deletion it
                // could no longer be read.
                Main.logiElemBarWorkData(currWorkObjEname);
                Main.entDel(currWorkObjEname);
            }

            this.defaults();
        }

        /// <summary>
        /// Clears the "*LOGI_WORK_DATA*" entry kept under the EXR drawing for the current bar's
        /// MACHINABLESTATE string. Bars that share that string share one entry, so they all lose it
        /// together.
        /// </summary>
        private void barDataRemBtn_Click(object sender, System.EventArgs e)
        {
            if (this.m_defaults_is_running)
            {
                return;
            }

            Ename debugDwgEname = new Ename();

            // EXR is the same Ename that defaults() uses as the middle key of "*LOGI_WORK_DATA*",
            // so the path built here matches the one that enables barDataRemBtn.
            Main.cfgGet(new object[] { "*LOGI_BAR_WORK*", "EXR" }, ref debugDwgEname);

            object[] orderDirs = new object[0];

            Main.cfgDir("*LOGI_BARS*", ref orderDirs);

            string currOrderNoStrg = "";

            Main.cfgGet(new object[] { "*LOGI_BAR_WORK*", "ACT" }, ref currOrderNoStrg);

            if (!orderDirs.Contains(currOrderNoStrg))
            {
                currOrderNoStrg = (orderDirs.Length != 0) ? (string)orderDirs[0] : "";
            }

            object[] elemDirs = new object[0];

            Main.cfgDir(new object[] { "*LOGI_BARS*", currOrderNoStrg }, ref elemDirs);

            string currElemNoStrg = "";

            Main.cfgGet(new object[] { "*LOGI_BAR_WORK*", "ID" }, ref currElemNoStrg);

            if (!elemDirs.Contains(currElemNoStrg))
            {
                currElemNoStrg = elemDirs.Length != 0 ? (string)elemDirs[0] : "";
            }

            Ename currObjEname = new Ename();

            Main.cfgGet(new object[] { "*LOGI_BARS*", currOrderNoStrg, currElemNoStrg }, ref currObjEname);

            DtaFilePointer exFilePtr = null;

            string currSolidAbbrStrg = "";

            // A bar without an object Ename skips the clearing, and defaults() still runs.
            if (!Ename.isNullOrEmpty(currObjEname))
            {
                exFilePtr = DtaFilePointer.open(DtaType.FILE, DtaFilePointer.kReadWrite, currObjEname, null);

                exFilePtr.get(new object[] { "LOGIKAL", "MACHINABLESTATE" }, ref currSolidAbbrStrg);

                // Setting the path to null is the step that removes it. After this, cfgDir on the
                // same path decides barDataRemBtn's state in defaults().
                Main.cfgSet(new object[] { "*LOGI_WORK_DATA*", debugDwgEname, currSolidAbbrStrg }, null);

                if (exFilePtr != null)
                {
                    DtaFilePointer.close(ref exFilePtr);
                }
            }

            this.defaults();
        }

        /// <summary>
        /// Closes with m_ret 5, the code of the "bars of article" insert button.
        /// </summary>
        private void barSolidAllBtn_Click(object sender, System.EventArgs e)
        {
            if (this.m_defaults_is_running)
            {
                return;
            }

            this.m_ret = 5;
            this.Close();
        }

        /// <summary>
        /// Builds the same bar-to-work-object dictionary as barDataBtn_Click, then transfers and
        /// deletes the work object of every bar in the current order. For example, with bars A, B,
        /// C where only A and C have work objects, two transfers happen and B is skipped.
        /// </summary>
        private void barDataAllBtn_Click(object sender, System.EventArgs e)
        {
            if (this.m_defaults_is_running)
            {
                return;
            }

            object[] orderDirs = new object[0];

            Main.cfgDir("*LOGI_BARS*", ref orderDirs);

            string currOrderNoStrg = "";

            Main.cfgGet(new object[] { "*LOGI_BAR_WORK*", "ACT" }, ref currOrderNoStrg);

            if (!orderDirs.Contains(currOrderNoStrg))
            {
                currOrderNoStrg = (orderDirs.Length != 0) ? (string)orderDirs[0] : "";
            }

            object[] elemDirs = new object[0];

            Main.cfgDir(new object[] { "*LOGI_BARS*", currOrderNoStrg }, ref elemDirs);

            Ename origDwgEname = new Ename();

            Main.cfgGet(new object[] { "*LOGI_BAR_WORK*", "ORIG" }, ref origDwgEname);

            Ename[] barWorkObjs = new Ename[0];

            DtaFilePointer origDwgFilePtr = null;

            if (!Ename.isNullOrEmpty(origDwgEname))
            {
                origDwgFilePtr = DtaFilePointer.open(DtaType.FILE, DtaFilePointer.kReadWrite, origDwgEname, null);

                origDwgFilePtr.get("LOGI_BAR_WORK", ref barWorkObjs);

                if (origDwgFilePtr != null)
                {
                    DtaFilePointer.close(ref origDwgFilePtr);
                }
            }

            System.Collections.Generic.Dictionary<Ename, Ename> dict = new System.Collections.Generic.Dictionary<Ename, Ename>();

            foreach (Ename exEname in barWorkObjs)
            {
                DtaFilePointer objFilePtr = null;

                if (!Ename.isNullOrEmpty(exEname))
                {
                    objFilePtr = DtaFilePointer.open(DtaType.FILE, DtaFilePointer.kReadWrite, exEname, null);

                    Ename id = new Ename();

                    if (objFilePtr.get("LOGI_BAR_WORK", ref id))
                    {
                        dict[id] = exEname;
                    }

                    if (objFilePtr != null)
                    {
                        DtaFilePointer.close(ref objFilePtr);
                    }
                }
            }

            // Every bar of the current order is looked up, not just the one stored as ID.
            foreach (string currElemNoStrg in elemDirs)
            {
                Ename currObjEname = new Ename();

                Main.cfgGet(new object[] { "*LOGI_BARS*", currOrderNoStrg, currElemNoStrg }, ref currObjEname);

                Ename currWorkObjEname = new Ename();

                if (dict.Count > 0 && dict.ContainsKey(currObjEname)) currWorkObjEname = dict[currObjEname];

                if (!Ename.isNullOrEmpty(currWorkObjEname))
                {
                    // The same order as for a single bar: read first, then delete, once per bar
                    // that has a work object.
                    Main.logiElemBarWorkData(currWorkObjEname);
                    Main.entDel(currWorkObjEname);
                }
            }

            this.defaults();
        }

        /// <summary>
        /// Applies barDataRemBtn_Click to every bar of the current order. Bars sharing a
        /// MACHINABLESTATE string set the same path to null more than once, with the same result.
        /// </summary>
        private void barDataRemAllBtn_Click(object sender, System.EventArgs e)
        {
            if (this.m_defaults_is_running)
            {
                return;
            }

            Ename debugDwgEname = new Ename();

            Main.cfgGet(new object[] { "*LOGI_BAR_WORK*", "EXR" }, ref debugDwgEname);

            object[] orderDirs = new object[0];

            Main.cfgDir("*LOGI_BARS*", ref orderDirs);

            string currOrderNoStrg = "";

            Main.cfgGet(new object[] { "*LOGI_BAR_WORK*", "ACT" }, ref currOrderNoStrg);

            if (!orderDirs.Contains(currOrderNoStrg))
            {
                currOrderNoStrg = (orderDirs.Length != 0) ? (string)orderDirs[0] : "";
            }

            object[] elemDirs = new object[0];

            Main.cfgDir(new object[] { "*LOGI_BARS*", currOrderNoStrg }, ref elemDirs);

            foreach (string currElemNoStrg in elemDirs)
            {
                Ename currObjEname = new Ename();

                Main.cfgGet(new object[] { "*LOGI_BARS*", currOrderNoStrg, currElemNoStrg }, ref currObjEname);

                DtaFilePointer exFilePtr = null;

                string currSolidAbbrStrg = "";

                if (!Ename.isNullOrEmpty(currObjEname))
                {
                    exFilePtr = DtaFilePointer.open(DtaType.FILE, DtaFilePointer.kReadWrite, currObjEname, null);

                    exFilePtr.get(new object[] { "LOGIKAL", "MACHINABLESTATE" }, ref currSolidAbbrStrg);

                    Main.cfgSet(new object[] { "*LOGI_WORK_DATA*", debugDwgEname, currSolidAbbrStrg }, null);

                    if (exFilePtr != null)
                    {
                        DtaFilePointer.close(ref exFilePtr);
                    }
                }
            }

            this.defaults();
        }

        /// <summary>
        /// Closes with m_ret 3, the code of "Beenden ohne Datenübergabe".
        /// </summary>
        private void discardBtn_Click(object sender, System.EventArgs e)
        {
            if (this.m_defaults_is_running)
            {
                return;
            }

            this.m_ret = 3;
            this.Close();
        }

        /// <summary>
        /// Closes with m_ret 2, the code of "Bearbeitungen nach Logikal". The button is enabled
        /// only when defaults() finds work data or an IMPORTED value.
        /// </summary>
        private void workExportBtn_Click(object sender, System.EventArgs e)
        {
            if (this.m_defaults_is_running)
            {
                return;
            }

            this.m_ret = 2;
            this.Close();
        }
        #endregion

        #region Defaults

        /// <summary>
        /// Rebuilds the whole dialog from config. It resolves and stores the current order and bar,
        /// fills the order list, sets the count labels, collects the outlines of all bars that have
        /// work objects, and sets all six group buttons. It then draws the element image and the
        /// bar image. Every file pointer it opens is closed in the finally block.
        /// </summary>
        private void defaults()
        {
            // The flag stays true until the finally block, so events raised by the control changes
            // below return at once.
            this.m_defaults_is_running = true;

            DtaFilePointer atSchrankFilePtr = null;
            DtaFilePointer exFilePtr = null;
            DtaFilePointer exFilePtr1 = null;
            DtaFilePointer currObjFilePtr = null;

            try
            {

            #region debug

            Ename atSchrankEname = new Ename();

            Main.cfgGet(new object[] { "*LOGI_BAR_WORK*", "ORIG" }, ref atSchrankEname);

            if (!Ename.isNullOrEmpty(atSchrankEname))
            {
                // This pointer stays open until the finally block, because its LOGI_BAR_WORK list
                // is read further down.
                atSchrankFilePtr = DtaFilePointer.open(DtaType.FILE, DtaFilePointer.kReadWrite, atSchrankEname, null);
            }

            Ename debugDwgEname = new Ename();

            Main.cfgGet(new object[] { "*LOGI_BAR_WORK*", "EXR" }, ref debugDwgEname);

            #endregion

            #region Hole ausgewähltem Artikel

            object[] orderDirs = new object[0];

            Main.cfgDir("*LOGI_BARS*", ref orderDirs);

            string currOrderNoStrg = "";

            Main.cfgGet(new object[] { "*LOGI_BAR_WORK*", "ACT" }, ref currOrderNoStrg);

            // With no orders at all, the stored ACT is kept as it is, while the handlers replace
            // it with "".
            if (!orderDirs.Contains(currOrderNoStrg) && orderDirs.Length != 0)
            {
                currOrderNoStrg = (string)orderDirs[0];
            }

            #endregion

            #region Hole ausgewähltem Stab

            // ATH_LOGI:: alle Elemente eines Auftrags sind unterhalb gespeichert
            object[] elemDirs = new object[0];

            Main.cfgDir(CFG.Path(new object[] { "*LOGI_BARS*", currOrderNoStrg }), ref elemDirs);

            string currElemNoStrg = "";

            Main.cfgGet(new object[] { "*LOGI_BAR_WORK*", "ID" }, ref currElemNoStrg);

            if (!elemDirs.Contains(currElemNoStrg) && elemDirs.Length != 0)
            {
                currElemNoStrg = (string)elemDirs[0];
            }

            #endregion

            #region Hole abspeichernden 3D-Ansicht - 0 "von Leibung" bzw. 1 "der Aussicht"

            // 0 selects BLK0 and any other value BLK1 when the view block is read below.
            int currView = 0;

            Main.cfgGet(new object[] { "*LOGI_BAR_WORK*", "VIEW" }, ref currView);

            #endregion

            #region Hole Matrix der abspeichernden 3D-Ansicht

            Matrix3d currViewMtx = new Matrix3d();

            // This matrix is applied to the outline of every bar with a work object and to the
            // outline of the current bar, so all of them are drawn in the same view.
            Main.cfgGet(new object[] { "*LOGI_BAR_WORK*", "MTX_VIEW" }, ref currViewMtx);

            Main.gEMtx(atSchrankEname);

            #endregion

            #region Files öffnen

            DataItem exParmItem = new DataItem();

            if (!Ename.isNullOrEmpty(debugDwgEname))
            {
                // The SHX pointer supplies the DataItem that is later passed to image() with the
                // bar outlines. The FILE pointer on the same Ename supplies the BLK0/BLK1 view
                // block. Both stay unopened when EXR is empty.
                exFilePtr = DtaFilePointer.open(DtaType.SHX, DtaFilePointer.kReadWrite, debugDwgEname, null);

                exParmItem = exFilePtr.get(null);

                exFilePtr1 = DtaFilePointer.open(DtaType.FILE, DtaFilePointer.kReadWrite, debugDwgEname, null);
            }

            #endregion

            #region Config setzen

            // The resolved values are written back, so the handlers and the next call read the
            // same fallbacks.
            Main.cfgSet(new object[] { "*LOGI_BAR_WORK*", "ACT" }, currOrderNoStrg);

            Main.cfgSet(new object[] { "*LOGI_BAR_WORK*", "ID" }, currElemNoStrg);

            #endregion

            #region Materialienliste befüllen

            Ename currObjEname = new Ename();

            this.orderLb.Items.Clear();

            object[] orderDirs1 = new object[0];

            // One row per order: the order key, a space and a tab, then the XR LABEL of that
            // order's first bar. For example, order "12" with label "X" gives "12 \tX". An order
            // with no bars gets an empty label.
            foreach (string orderNoStrg in orderDirs)
            {
                Main.cfgDir(new object[] { "*LOGI_BARS*", orderNoStrg }, ref orderDirs1);

                string elemNoStrg = "";

                if (orderDirs1.Length != 0)
                {
                    elemNoStrg = (string)orderDirs1[0];
                }

                string customerNameStrg = "";

                Main.cfgGet(new object[] { "*LOGI_BARS*", orderNoStrg, elemNoStrg }, ref currObjEname);

                if (!Ename.isNullOrEmpty(currObjEname))
                {
                    currObjFilePtr = DtaFilePointer.open(DtaType.FILE, DtaFilePointer.kReadWrite, currObjEname, null);

                    currObjFilePtr.get(new object[] { "XR", "", "LABEL" }, ref customerNameStrg);

                    // This pointer is closed in each pass, because the same variable is opened
                    // again for the current bar below.
                    DtaFilePointer.close(ref currObjFilePtr);
                }

                this.orderLb.Items.Add(orderNoStrg + " \t" + customerNameStrg);
            }

            int index = orderDirs.IndexOf(currOrderNoStrg);

            if (index != -1)
            {
                // Setting SelectedIndex raises orderLb_SelectedIndexChanged, which returns at once
                // because the flag is set.
                this.orderLb.SelectedIndex = index;
            }

            #endregion

            #region Befülle bei abspeicherndem Stab Widgets/Buttons

            currObjEname = new Ename();

            Main.cfgGet(new object[] { "*LOGI_BARS*", currOrderNoStrg, currElemNoStrg }, ref currObjEname);

            string currSolidAbbrStrg = "";

            Ename currObjDwgEname = new Ename();

            if (!Ename.isNullOrEmpty(currObjEname))
            {
                // This pointer stays open, because the view block choice, the RASTER read and the
                // XREF open below use it. It is closed in the finally block.
                currObjFilePtr = DtaFilePointer.open(DtaType.FILE, DtaFilePointer.kReadWrite, currObjEname, null);

                currObjFilePtr.get(new object[] { "LOGIKAL", "MACHINABLESTATE" }, ref currSolidAbbrStrg);

                currObjFilePtr.get(new object[] { "RASTER", "*1", "BGR" }, ref currObjDwgEname);
            }

            // stdNbr counts the bars of the current order. For example, 5 bars give "5 Stäbe" when
            // the message falls back to its default text.
            int stdNbr = elemDirs.Length;

            int userNbr = 0;

            int intNbr = 0;

            orderDirs1 = new object[0];

            // userNbr1 is the number of entries under the EXR drawing and the current bar's
            // MACHINABLESTATE string.
            Main.cfgDir(CFG.Path(new object[] { "*LOGI_WORK_DATA*", debugDwgEname, currSolidAbbrStrg }), ref orderDirs1);

            int userNbr1 = orderDirs1.Length;

            this.barNbrLbl.Text = $"{stdNbr} {Main.msgGet("ATH_OBJ_168", "Stäbe")}";

            if (!Ename.isNullOrEmpty(currObjDwgEname))
            {
                DtaFilePointer currObjDwgFilePtr = DtaFilePointer.open(DtaType.FILE, DtaFilePointer.kReadWrite, currObjDwgEname, null);

                orderDirs1 = new object[0];

                if (currObjDwgFilePtr != null)
                {
                    currObjDwgFilePtr.dir(null, ref orderDirs1);

                    // Keys are listed from the BGR object's top level. An empty key is dropped
                    // before counting.
                    orderDirs1 = orderDirs1.Remove("");
                }

                for (int i = 0; i < orderDirs1.Length; ++i)
                {
                    string objTypeStrg = "";

                    // Only entries whose FROMMACRO is missing or not "ATHENA" are counted. Those
                    // with some other FROMMACRO value go to userNbr, and those with no value go to
                    // intNbr. Each pass reads the key of its own entry, orderDirs1[i].
                    if (!currObjDwgFilePtr.get(new object[] { orderDirs1[i], "LOGIKAL", "FROMMACRO" }, ref objTypeStrg) || objTypeStrg != "ATHENA")
                    {
                        if (currObjDwgFilePtr.get(new object[] { orderDirs1[i], "LOGIKAL", "FROMMACRO" }, ref objTypeStrg))
                        {
                            userNbr++;
                        }
                        else
                        {
                            intNbr++;
                        }
                    }

                }

                DtaFilePointer.close(ref currObjDwgFilePtr);
            }

            this.stdNbrLbl.Text = $"{userNbr} {Main.msgGet("ATH_LOGI_225", "Standardbearbeitungen")}";

            this.intNbrLbl.Text = $"{intNbr} {Main.msgGet("ATH_LOGI_226", "Interne Bearbeitungen")}";

            this.userNbrLbl.Text = $"{userNbr1} {Main.msgGet("ATH_LOGI_227", "Nutzerdefinierte Bearbeitungen")}";

            #endregion

            #region Atschrank bzw. Artikel zeichnen

            // idealBarVl collects one projected outline per work object, so image() can draw all
            // of them next to the current bar.
            Vertex2Array idealBarVl = new Vertex2Array();

            VertexArray allBarVl = new VertexArray();

            Ename[] barWorkObjs = new Ename[0];

            if (atSchrankFilePtr != null)
            {
                atSchrankFilePtr.get("LOGI_BAR_WORK", ref barWorkObjs);
            }

            System.Collections.Generic.Dictionary<Ename, Ename> dict = new System.Collections.Generic.Dictionary<Ename, Ename>();

            foreach (Ename exEname in barWorkObjs)
            {
                Ename id = new Ename();

                DtaFilePointer objFilePtr = null;

                if (!Ename.isNullOrEmpty(exEname))
                {
                    objFilePtr = DtaFilePointer.open(DtaType.FILE, DtaFilePointer.kReadWrite, exEname, null);

                    objFilePtr.get("LOGI_BAR_WORK", ref id);
                }

                // An empty exEname still adds an entry with an empty id. A second empty entry, or
                // a second object with the same id, replaces the earlier entry.
                dict[id] = exEname;

                // Each work object's bar id is projected to a closed outline, moved into the
                // stored view, and appended to the collection.
                allBarVl = logiBarProjectVl(id);

                allBarVl.transformBy(currViewMtx);

                idealBarVl = idealBarVl.append(allBarVl);

                if (objFilePtr != null)
                {
                    DtaFilePointer.close(ref objFilePtr);
                }
            }

            #endregion

            #region Set enabled/disabled der Button je nach Bedingungen

            // hatNichtBzgStab becomes true when some bar has no work object. hatBzgStab becomes
            // true when some bar's work object passes chk(). drawingFlag becomes true when some
            // bar's MACHINABLESTATE has entries under the EXR drawing.
            bool hatNichtBzgStab = false;

            bool hatBzgStab = false;

            bool drawingFlag = false;

            Ename currEname1 = new Ename();

            foreach (string elemNoStrg in elemDirs)
            {
                Ename currEname = new Ename();

                Main.cfgGet(new object[] { "*LOGI_BARS*", currOrderNoStrg, elemNoStrg }, ref currEname);

                string elemSolidAbbrStrg = "";

                if (!Ename.isNullOrEmpty(currEname))
                {
                    DtaFilePointer currObjObjFilePtr = DtaFilePointer.open(DtaType.FILE, DtaFilePointer.kReadWrite, currEname, null);

                    currObjObjFilePtr.get(new object[] { "LOGIKAL", "MACHINABLESTATE" }, ref elemSolidAbbrStrg);

                    if (currObjObjFilePtr != null)
                    {
                        DtaFilePointer.close(ref currObjObjFilePtr);
                    }
                }

                orderDirs1 = new object[0];

                // The return value of cfgDir serves only as an existence test. The listed entries
                // are not used.
                if (Main.cfgDir(new object[] { "*LOGI_WORK_DATA*", debugDwgEname, elemSolidAbbrStrg }, ref orderDirs1))
                {
                    drawingFlag = true;
                }

                if (dict.ContainsKey(currEname))
                {
                    currEname1 = dict[currEname];
                }

                if (!Ename.isNullOrEmpty(currEname) && !Ename.isNullOrEmpty(currEname1) && this.chk(currEname1))
                {
                    hatBzgStab = true;
                }

                if (!dict.ContainsKey(currEname))
                {
                    hatNichtBzgStab = true;
                }
            }

            // The three "bars of article" buttons are set from the flags gathered over all bars of
            // the order.
            this.barSolidAllBtn.Enabled = hatNichtBzgStab;

            this.barDataAllBtn.Enabled = hatBzgStab;

            this.barDataRemAllBtn.Enabled = drawingFlag;

            #endregion

            #region Einzelelem-Zeichnung erstellen

            // This is the outline of the current bar alone, which image() draws as a closed,
            // filled region.
            allBarVl = logiBarProjectVl(currObjEname);

            allBarVl.transformBy(currViewMtx);

            Ename objEname = new Ename();

            // The view block is taken from exFilePtr1 when it and currObjFilePtr are open.
            // currView 0 selects BLK0 and any other value selects BLK1.
            if (currObjFilePtr != null && exFilePtr1 != null)
            {
                if (currView == 0)
                {
                    exFilePtr1.get("BLK0", ref objEname);
                }
                else
                {
                    exFilePtr1.get("BLK1", ref objEname);
                }
            }

            // Einschaltbar Schaltflächbe
            this.barSolidBtn.Enabled = !dict.ContainsKey(currObjEname);

            // When the current bar has no dictionary entry, currEname1 keeps the value it had
            // after the loop above.
            if (dict.ContainsKey(currObjEname))
            {
                currEname1 = dict[currObjEname];
            }

            this.barDataBtn.Enabled = !Ename.isNullOrEmpty(currEname1) && this.chk(currEname1);

            orderDirs1 = new object[0];

            // Enabled only while the current bar's MACHINABLESTATE entry exists, which is the same
            // path that barDataRemBtn_Click sets to null.
            this.barDataRemBtn.Enabled = Main.cfgDir(new object[] { "*LOGI_WORK_DATA*", debugDwgEname, currSolidAbbrStrg }, ref orderDirs1);

            orderDirs1 = new object[0];

            // Export is enabled when any work data exists under the EXR drawing, whatever the
            // state string, or when an IMPORTED value is set.
            this.workExportBtn.Enabled = Main.cfgDir(new object[] { "*LOGI_WORK_DATA*", debugDwgEname }, ref orderDirs1) || (Main.cfgGet(new object[] { "*LOGI_BAR_WORK*", "IMPORTED" }) != null);

            var parm = exParmItem;

            // image() reads BAR_VL and BAR_VLL back out of parm and sets both to null before
            // passing parm on.
            parm.set("BAR_VL", allBarVl);

            parm.set("BAR_VLL", idealBarVl);

            this.image(objEname, parm);

            // The bar image is cleared first, so exactly one of the two branches below fills it.
            this.barImgDp.gdx().clear();

            if (!Ename.isNullOrEmpty(currObjDwgEname))
            {
                DataItem debug = currObjFilePtr.get(new object[] { "RASTER", "*1" });

                // Both "*RASTER_PARM*" values are set before gdx_image_raster_bar is called, which
                // leaves this config holding the current bar's RASTER entry and its Ename during
                // the call.
                Main.cfgSet(new object[] { "*RASTER_PARM*", "OBJ" }, debug);

                var parm1 = new DataItem();

                parm1.set("AX", currObjEname);

                Main.cfgSet(new object[] { "*RASTER_PARM*", "PARM" }, parm1);

                this.barImgDp.gdx().AddDisplayList(Main.gdx_image_raster_bar());
            }
            else
            {
                DtaFilePointer currObjDwgFilePtr = null;

                // Without an open XREF pointer, image_bar is called with null.
                if (exFilePtr1 != null && currObjFilePtr != null)
                {
                    // The condition checks exFilePtr1 and currObjFilePtr, which is null when the
                    // current bar has no object.
                    currObjDwgFilePtr = DtaFilePointer.open(DtaType.XREF, DtaFilePointer.kReadWrite, currObjFilePtr.get("XR"));
                }

                BarAttachDlg.image_bar(this.barImgDp.gdx(), currObjDwgFilePtr, null);

                if (currObjDwgFilePtr != null)
                {
                    DtaFilePointer.close(ref currObjDwgFilePtr);
                }
            }

            // zoomExtents runs after the display list is filled, so it fits whatever either branch
            // drew.
            barImgDp.zoomExtents();

            #endregion

            }
            finally
            {
            #region Files schliessen

            // Every pointer is checked before it is closed, because each is opened only under its
            // own condition above.
            if (atSchrankFilePtr != null)
            {
                DtaFilePointer.close(ref atSchrankFilePtr);
            }
            if (exFilePtr != null)
            {
                DtaFilePointer.close(ref exFilePtr);
            }
            if (exFilePtr1 != null)
            {
                DtaFilePointer.close(ref exFilePtr1);
            }
            if (currObjFilePtr != null)
            {
                DtaFilePointer.close(ref currObjFilePtr);
            }

            #endregion

            // This reset runs in the finally block, so it is reached even if something above throws.
            this.m_defaults_is_running = false;
            }
        }

        /// <summary>
        /// True when at least one RASTER entry of the object has a BGR object that objDictPath can
        /// resolve. ptr is closed on both return paths.
        /// </summary>
        private bool chk(Ename axEname)
        {
            if (Ename.isNullOrEmpty(axEname))
            {
                return false;
            }

            var ptr = DtaFilePointer.open(DtaType.FILE, DtaFilePointer.kReadWrite, axEname, null);

            var dir = new object[0];

            // The keys under the object's RASTER entry are listed. Each key names one entry, whose
            // BGR Ename is tested below.
            Main.xrDir(ptr, new DataKey("RASTER"), ref dir);

            foreach (var i in dir)
            {
                Ename objEname = new Ename();

                ptr.get(new object[] { "RASTER", i, "BGR" }, ref objEname);

                var path = new string[0];

                // The first BGR Ename that objDictPath accepts ends the search. Later entries are
                // not read.
                if (Main.objDictPath(objEname, ref path))
                {
                    DtaFilePointer.close(ref ptr);
                    return true;
                }
            }

            DtaFilePointer.close(ref ptr);

            return false;
        }

        #endregion

        #region logiBarProjectVl

        /// <summary>
        /// Builds a closed outline for one bar. The bar's vertex list is flattened to 2D, and its
        /// inner VLC contours are collected from XR. Two copies of the vertex list are offset by
        /// the x of the first two extreme points. The result joins line1, a segment between the two
        /// copies at getVertex(-1), line2 reversed, and a segment back at getVertex(0). For
        /// example, extreme x values 10 and -10 give two parallel copies joined into a band. With
        /// fewer than two extreme points, the matching copy keeps no offset.
        /// </summary>
        private VertexArray logiBarProjectVl(Ename exEname)
        {
            VertexArray vl = new VertexArray();

            // The outline is read before the null check below. Only the XR lookup depends on
            // exEname being non-empty.
            vl = Main.gEVl(exEname, false);

            Main.g2d(ref vl);

            Vertex2Array allInnerVl = new Vertex2Array();

            DtaFilePointer exFilePtr = null;

            if (!Ename.isNullOrEmpty(exEname))
            {
                exFilePtr = DtaFilePointer.open(DtaType.FILE, DtaFilePointer.kReadWrite, exEname, null);

                var vll = Main.st3dBarVll(exFilePtr.get("XR"), "1", "VLC");

                if (vll != null)
                {
                    for (int i = 0; i < vll.len(); ++i)
                    {
                        var innerVl = vll.getVertex2ArrayEx(i);
                        // Each inner contour is merged into allInnerVl, so gVllExtmax sees all
                        // contours of the bar at once.
                        Main.gVllExToVll(ref allInnerVl, ref innerVl);
                    }
                }
            }

            var point1Ind = Main.gVllExtmax(allInnerVl);

            var line1Vl = new VertexArray(vl);

            Point3d point1 = new Point3d();

            if (point1Ind.Count > 0)
            {
                point1 = (Point3d)point1Ind[0];

                line1Vl.offset(point1.x);
            }

            var line2Vl = new VertexArray(vl);

            Point3d point2 = new Point3d();

            if (point1Ind.Count > 1)
            {
                point2 = (Point3d)point1Ind[1];

                line2Vl.offset(point2.x);
            }

            VertexArray vl1 = new VertexArray();

            vl1.append(line1Vl);

            vl1.append(new Vertex(line1Vl.getVertex(-1).p2, line2Vl.getVertex(-1).p2));

            // line2 is reversed so the four parts run in one direction around the outline.
            vl1.append(line2Vl.reverse());

            vl1.append(new Vertex(line2Vl.getVertex(0).p1, line1Vl.getVertex(0).p1));

            if (exFilePtr != null)
            {
                DtaFilePointer.close(ref exFilePtr);
            }

            return vl1;
        }

        #endregion

        /// <summary>
        /// Draws the element view block with the bar outlines stored in parm. The call does nothing
        /// when the block Ename is empty or parm is null.
        /// </summary>
        public void image(Ename objEname, DataItem parm)
        {
            if (Ename.isNullOrEmpty(objEname) || parm == null)
            {
                return;
            }

            this.imgDp.gdx().clear();

            VertexArray exVl = new VertexArray();

            parm.get("BAR_VL", ref exVl);

            // Each outline is read and then removed from parm, so gdx_image_logi_elem receives
            // parm without BAR_VL and BAR_VLL.
            parm.set("BAR_VL", null);

            Vertex2Array exVll = new Vertex2Array();

            parm.get("BAR_VLL", ref exVll);

            parm.set("BAR_VLL", null);

            this.imgDp.gdx().AddDisplayList(Main.gdx_image_logi_elem(objEname, parm));

            if (exVl.len() > 0)
            {
                // The VertexArrayType value is shifted into bits 8 to 11 and masked to 0xF00,
                // leaving the low bits for the ImageRegMode flag. For example, a type value of 3
                // gives 0x300.
                uint mode = ((uint)VertexArrayType.CMPL_STRT << 8) & 0xF00;

                this.imgDp.gdx().imageReg((int[])null, (uint)ImageRegMode.CLOSE | mode, new Vertex2Array(exVl));
            }


            var rndl = 0.0;

            Main.cfgGet("_RNDL", ref rndl);

            for (int i = 0; i < exVll.len(); ++i)
            {
                // An outline equal to the current bar's, within the _RNDL tolerance, is drawn as
                // DEF_SLD and every other one as DEF_HIDD, so the current bar stands out among all
                // bars with work objects.
                uint mode1 = (uint)((exVll.getVertexArray(i).Equal(exVl, rndl) ? (int)VertexArrayType.DEF_SLD : (int)VertexArrayType.DEF_HIDD) << 8) & 0xF00;

                // These outlines are drawn open, while the current bar above is drawn closed.
                mode1 |= (uint)ImageRegMode.OPEN;

                this.imgDp.gdx().imageReg((int[])null, mode1, new Vertex2Array(exVll.getVertexArray(i)));
            }

            // zoomExtents runs last, so it fits the element view and all the outlines drawn over
            // it.
            this.imgDp.zoomExtents();
        }
    }
}
