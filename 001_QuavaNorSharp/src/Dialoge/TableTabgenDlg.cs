/*
 * Edits the table-generation settings for one table subtype, which are held in an AttributeMgr
 * built from "TABLE" and the subtype stored under "*TABGEN*"/"SUBTYPE" in the configuration. menu
 * writes that subtype first, and DlgInit reads it back, builds the column grid and edit formats,
 * and then calls defaults(). Every event handler follows the same cycle: it changes one attribute
 * in _tableData and usually calls defaults(), which reads all attributes back and repaints every
 * control. The m_defaults_is_running flag set by defaults() makes the handlers ignore the change
 * events that this repainting raises. The _updateHeader flag decides whether the preview header
 * grid is rebuilt as well.
 */
using PRIBEREN;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using QuavaNorSharp.Basics;
using QuavaNorSharp.Controls;
using Cpl_Net;

namespace QuavaNorSharp.Dialoge
{
    /// <summary>
    /// Dialog zum Einstellen der Tabelle.
    /// </summary>
    public partial class TableTabgenDlg : CplForm
    {
        /// <summary>
        /// Holds every attribute the dialog shows and edits (TABHEAD, TABGEN, TABSUM, TABSEQU,
        /// COUNTRY, UNIT, PAGELEN, PAGEDIST, BASE, SCALE). It is created in DlgInit, so no handler
        /// or defaults() call can work before DlgInit has run.
        /// </summary>
        AttributeMgr _tableData;
        /// <summary>
        /// Tabellenkopf beim nächsten Aktualisieren neu aufbauen
        /// </summary>
        bool _updateHeader = true;

        /// <summary>
        /// Konstruktor
        /// </summary>
        public TableTabgenDlg()
        {
            // The designer file wires all control events here, but each handler returns while
            // m_defaults_is_running is set, and _tableData stays null until DlgInit.
            InitializeComponent();
            m_isInitialized = true;
        }

        /// <summary>
        /// Abgeleitet
        /// </summary>
        public override void DlgInit()
        {
            // Sets the title and help keys, registers the resource strings, loads the attributes
            // for the configured subtype, builds the column grid, configures the numeric boxes and
            // finally fills every control through defaults().
            setFormText("ATH_TABLE_040","Einstellungen Tabelle");
            m_helpTopic = "~_OPT_TABLE_SETTINGS";
            m_bez = "OPT_TABLE_SETTINGS";

            // The resource strings must be registered and applied before defaults(), because
            // defaults() overwrites only the data controls and never the static captions.
            setRscMAP();

            string subType = "";
            // The subtype comes from configuration rather than from a parameter, so menu() must
            // store it under the same key before the dialog is created.
            Cpl_Net.Main.cfgGet(new object[] { "*TABGEN*", "SUBTYPE" }, ref subType);
            _tableData = new AttributeMgr("TABLE", subType);
            // The attributes must be loaded before defaults() runs at the end of this method,
            // because defaults() reads every attribute back from _tableData.
            _tableData.init();

            // Columns for column select dgv
            CplColumnProp colProp = new CplColumnProp();
            tabSequDgv.AllowDrop = true;
            // The grid gets four columns in a fixed order that the rest of the class relies on: 0
            // is the include checkbox (TABGEN), 1 the column name, 2 the sum checkbox (TABSUM) and
            // 3 the hidden bit value of the row.
            tabSequDgv.Clear();
            // The same colProp object is reused for every column, so type and flag are reassigned
            // before each InsertColumn call.
            colProp.type = CplDataGridView.DataType.kBool;
            colProp.flag = (int)CplColumnProp.ColumnFlag.NO_EDIT_EMPTY;
            tabSequDgv.InsertColumn(Cpl_Net.Main.msgGet("ATH_TABLE_045","Einbeziehen"), new object[] {
                DataGridViewAutoSizeColumnMode.Fill,
                50,
                30 },
                CplDataGridView.ColumnType.kCheckbox,
                null, colProp);
            colProp.type = CplDataGridView.DataType.kString;
            colProp.flag = 0;
            tabSequDgv.InsertColumn("Spalte", 
                new object[] {
                DataGridViewAutoSizeColumnMode.Fill,
                70,
                30 },
                CplDataGridView.ColumnType.kTextbox, 
                null, colProp);
            colProp.type = CplDataGridView.DataType.kBool;
            colProp.flag = (int)CplColumnProp.ColumnFlag.NO_EDIT_EMPTY;
            tabSequDgv.InsertColumn(Cpl_Net.Main.msgGet("ATH_TABLE_021", "Summe"), 
                new object[] {
                DataGridViewAutoSizeColumnMode.Fill,
                50,
                30 },
            CplDataGridView.ColumnType.kCheckbox, null, colProp);
            colProp.type = CplDataGridView.DataType.kString;
            colProp.flag = 0;
            // Column 3 stores each row's bit value, and tabSequDgv_DragDrop reads it back to
            // rebuild TABSEQU in the displayed row order.
            tabSequDgv.InsertColumn("Bits", (int)50, CplDataGridView.ColumnType.kTextbox, null, colProp);
            // The bit column stays hidden; it only carries data between defaults() and the
            // drag-and-drop handler.
            tabSequDgv.Columns[3].Visible = false;


            // Page length and page distance share these float settings with two decimals; scaleTb
            // reuses the same object below with its own flag and four decimals.
            cplEditProp editProp = new cplEditProp
            {
                type = QuavaNorSharp.Controls.cplTextBox.type.kFloat,
                prec = 2,
                flag = 69,
            };

            pagelenTb.setEditFlags(editProp);
            pagedistTb.setEditFlags(editProp);

            editProp.flag = 7;
            editProp.prec = 4;
            // editProp was changed after the two page boxes received it, so scaleTb alone gets
            // flag 7 and precision 4.
            scaleTb.setEditFlags(editProp);

            // All three numeric boxes use the form's current number format; defaults() later
            // checks this same getFormat() value to decide how the scale text is written.
            lFormat fmt = (lFormat)getFormat();
            foreach (cplTextBox ctrl in new cplTextBox[] {
                pagelenTb,
                pagedistTb,
                scaleTb         })
            {
                ctrl.setFormat(fmt);
            }

            // This first call runs with _updateHeader still at its initial true, so the header
            // grid is built here.
            defaults();
        }


        /// <summary>
        /// Liste der zu ersetzenden Strings eintragen
        /// </summary>
        private void setRscMAP()
        {
            // Each entry maps a control name to a message key with a German fallback; several
            // title checkboxes share the key ATH_TABLE_013 and therefore always show the same
            // caption.
            RSC_MAP.Add(new CplForm.CtrlResourceItem(gb1.Name,"ATH_TABLE_041","Tabellenkopf"));
RSC_MAP.Add(new CplForm.CtrlResourceItem(gb2.Name,"ATH_TABLE_042","Titelzeile"));
RSC_MAP.Add(new CplForm.CtrlResourceItem(_32768Chk.Name,"ATH_TABLE_013","Bezeichnung"));
RSC_MAP.Add(new CplForm.CtrlResourceItem(_65536Chk.Name,"ATH_TABLE_014","Auftrag"));
RSC_MAP.Add(new CplForm.CtrlResourceItem(_1024Chk.Name,"ATH_TABLE_013","Bezeichnung"));
RSC_MAP.Add(new CplForm.CtrlResourceItem(_131072Chk.Name,"ATH_TABLE_015","Teilauftrag"));
RSC_MAP.Add(new CplForm.CtrlResourceItem(_2048Chk.Name,"ATH_TABLE_013","Bezeichnung"));
RSC_MAP.Add(new CplForm.CtrlResourceItem(_8388608Chk.Name,"ATH_BUILD_052","Gruppe"));
RSC_MAP.Add(new CplForm.CtrlResourceItem(_4096Chk.Name,"ATH_TABLE_013","Bezeichnung"));
RSC_MAP.Add(new CplForm.CtrlResourceItem(_262144Chk.Name,"ATH_TABLE_016","Angebot"));
RSC_MAP.Add(new CplForm.CtrlResourceItem(_524288Chk.Name,"ATH_TABLE_032","Datum"));
RSC_MAP.Add(new CplForm.CtrlResourceItem(gb3.Name,"ATH_TABLE_019","Kopfzeile"));
RSC_MAP.Add(new CplForm.CtrlResourceItem(row512Chk.Name,"ATH_TABLE_020","Einheit"));
RSC_MAP.Add(new CplForm.CtrlResourceItem(gb4.Name,"ATH_TABLE_021","Summe"));
RSC_MAP.Add(new CplForm.CtrlResourceItem(row4Chk.Name,"ATH_TABLE_021","Summe"));
RSC_MAP.Add(new CplForm.CtrlResourceItem(row8Chk.Name,"ATH_TABLE_037","Zwischensumme"));
RSC_MAP.Add(new CplForm.CtrlResourceItem(gb5.Name,"ATH_TABLE_043","Sortierung"));
RSC_MAP.Add(new CplForm.CtrlResourceItem(gb6.Name,"ATH_TABLE_044","Spalten"));
RSC_MAP.Add(new CplForm.CtrlResourceItem(gb7.Name,"ATH_INIT_153","Tabelle"));
RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl55.Name,"ATH_INIT_110","Sprache"));
RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl57.Name,"ATH_TABLE_020","Einheit"));
RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl59.Name,"ATH_TABLE_046","Seitenlänge"));
RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl61.Name,"ATH_TABLE_047","Seitenabstand"));
RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl63.Name,"ATH_TABLE_048","Basispunkt"));
RSC_MAP.Add(new CplForm.CtrlResourceItem(saveBtn.Name,"ATH_DIM_404","Einstellungen speichern..."));
RSC_MAP.Add(new CplForm.CtrlResourceItem(resetBtn.Name,"ATH_DIM_255","Reset"));
RSC_MAP.Add(new CplForm.CtrlResourceItem(gb9.Name,"ATH_CS_TABLE_007","Skalierung"));
RSC_MAP.Add(new CplForm.CtrlResourceItem(scalesLbl.Name,"ATH_CS_TABLE_008","Maßstab"));
RSC_MAP.Add(new CplForm.CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));

            // Applies the registered strings to the form's controls in one pass.
            upd("RSC", this.Controls);
        }



        /// <summary>
        /// Bit 1 in TABHEAD turns the title row on or off; defaults() then enables or disables the
        /// nine title field checkboxes to match.
        /// </summary>
        private void row1Chk_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
            // The guard above matters here: defaults() sets row1Chk.Checked itself, and without
            // the flag that change would write TABHEAD again.
            setTabHeadBit(row1Chk, 1);
            defaults();
        }

        /// <summary>
        /// Each title field checkbox owns the single TABHEAD bit in its name, and all of them
        /// follow the same pattern: toggle the bit, then repaint.
        /// </summary>
        private void _32768Chk_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
            setTabHeadBit(_32768Chk, 32768);
            defaults();
        }

        private void _65536Chk_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
            setTabHeadBit(_65536Chk, 65536);
            defaults();
        }

        private void _1024Chk_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
            setTabHeadBit(_1024Chk, 1024);
            defaults();
        }

        private void _131072Chk_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
            setTabHeadBit(_131072Chk, 131072);
            defaults();
        }

        private void _2048Chk_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
            setTabHeadBit(_2048Chk, 2048);
            defaults();
        }

        private void _8388608Chk_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
            setTabHeadBit(_8388608Chk, 8388608);
            defaults();
        }

        private void _4096Chk_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
            setTabHeadBit(_4096Chk, 4096);
            defaults();
        }

        private void _262144Chk_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
            setTabHeadBit(_262144Chk, 262144);
            defaults();
        }

        private void _524288Chk_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
            setTabHeadBit(_524288Chk, 524288);
            defaults();
        }

        private void row2Chk_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
            // Bit 2 controls whether headerDgv shows its column headers, so the header grid is
            // rebuilt during this repaint.
            setTabHeadBit(row2Chk, 2);
            // This true/false pair around defaults() limits the header rebuild to this one
            // repaint; the handlers without such a pair leave the flag as it was.
            _updateHeader = true;
            defaults();
            _updateHeader = false;
        }

        private void row512Chk_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
            // Bit 512 adds a unit line under every header caption, so the header columns must be
            // created again with the new captions.
            setTabHeadBit(row512Chk, 512);
            _updateHeader = true;
            defaults();
            _updateHeader = false;
        }

        private void row4Chk_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
            // Bit 4 is the sum row; defaults() enables this checkbox only when TABSUM has at least
            // one column set.
            setTabHeadBit(row4Chk, 4);
            defaults();
        }

        private void row8Chk_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
            // Bit 8 counts as active in defaults() only when TABBREAK is also nonzero, so checking
            // it with no break column shows no effect.
            setTabHeadBit(row8Chk, 8);
            defaults();
        }

        private void tabsortLb_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selection changes write nothing back; TABSORT is only displayed in this list.
            if (m_defaults_is_running)
                return;
        }

        private void tabSequDgv_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (m_defaults_is_running)
                return;
            // Column 0 changes TABGEN, which decides which columns appear in the header, so the
            // header is rebuilt; column 2 changes only TABSUM. Edits in other columns are ignored.
            if(e.ColumnIndex == 0)
            {
                setTabGenBit(e.RowIndex);
                _updateHeader = true;
                defaults();
                _updateHeader = false;
            }
            else if(e.ColumnIndex == 2)
            {
                setTabSumBit(e.RowIndex);
                defaults();
            }
        }

        private void tabSequDgv_DragDrop(object sender, DragEventArgs e)
        {
            // get old sequence
            int[] oldSequence = new int[] { };
            // Nothing later in this method reads oldSequence.
            _tableData.att_get("TABSEQU", ref oldSequence);
            // build new sequence
            int[] sequence = new int[] { };
            // The new order is taken from the hidden bit column in whatever row order the grid has
            // when this handler runs.
            for (int i = 0; i < tabSequDgv.RowCount; i++)
            {
                // The cast expects column 3 to hold an int; defaults() writes the bit value into
                // that column for every row it updates.
                int tabsequ = (int)tabSequDgv[3, i].Value;
                // A bit that appears twice is kept only at its first position, so TABSEQU never
                // contains duplicates. For example, rows holding 4, 1, 4 give [4, 1].
                if (!CplArray.Contains(sequence, tabsequ))
                {
                    sequence = CplArray.Append(sequence, tabsequ);
                }
            }

            // The header columns follow TABSEQU order, so the rebuild that follows shows the new
            // column order.
            _tableData.att_set("TABSEQU", sequence);

            _updateHeader = true;
            defaults();
            _updateHeader = false;
        }

        private void countryCb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
            // The column captions are translated with this country code in defaults(), so the
            // header is rebuilt.
            string country = countryCb.getCountryCode(countryCb.SelectedIndex);
            _tableData.att_set("COUNTRY", country);
            _updateHeader = true;
            defaults();
            _updateHeader = false;
        }

        private void unitCb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
            // This DataItem must list the units in the same order as the one defaults() gives to
            // unitCb, because the combo index is mapped through its key list.
            DataItem units = new DataItem();
            units.set((int)lUnit.kMETRIC, Cpl_Net.Main.msgGet("ATH_TABLE_038", "metrisch"));
            units.set((int)lUnit.kIMPERIAL, Cpl_Net.Main.msgGet("ATH_TABLE_039", "imperial"));
            object[] arrKeys = new object[] { };
            units.getKeyList(ref arrKeys);
            // The key list holds the lUnit values as ints, so the selected index becomes the enum
            // value. For example, index 1 gives the second key entered above.
            int unit = (int)arrKeys[unitCb.SelectedIndex];
            // The unit changes the unit line appended to each header caption, so the header is
            // rebuilt.
            _tableData.att_set("UNIT", (lUnit)unit);
            _updateHeader = true;
            defaults();
            _updateHeader = false;
        }

        private void pagelenTb_Validating(object sender, CancelEventArgs e)
        {
            if (m_defaults_is_running)
                return;
            // get subtype
            string subType = "";
            // The subtype read here is not used further in this method.
            Cpl_Net.Main.cfgGet(new object[] { "*TABGEN*", "SUBTYPE" }, ref subType);

            double pageLenOld = 0.0;
            _tableData.att_get("PAGELEN", ref pageLenOld);
            // Because pageLen is seeded with the stored value, that value remains whenever getVal
            // does not write a new one.
            double pageLen = pageLenOld;
            pagelenTb.getVal(ref pageLen);

            // Writing the value back rewrites the box in the box's own format, whether the value
            // changed or not.
            pagelenTb.setVal(pageLen);
            // Both the attribute write and the repaint are skipped when the value is unchanged.
            // Returning without setting e.Cancel never keeps the focus in the box.
            if(pageLen != pageLenOld)
            {
                _tableData.att_set("PAGELEN", pageLen);
                defaults();
            }
        }

        private void pagedistTb_Validating(object sender, CancelEventArgs e)
        {
            if (m_defaults_is_running)
                return;
            // get subtype
            string subType = "";
            Cpl_Net.Main.cfgGet(new object[] { "*TABGEN*", "SUBTYPE" }, ref subType);

            double pageDistOld = 0.0;
            _tableData.att_get("PAGEDIST", ref pageDistOld);
            // Uses the same seed-with-stored-value pattern as pagelenTb_Validating, here for
            // PAGEDIST.
            double pageDist = pageDistOld;
            pagedistTb.getVal(ref pageDist);

            pagedistTb.setVal(pageDist);
            if (pageDist != pageDistOld)
            {
                _tableData.att_set("PAGEDIST", pageDist);
                defaults();
            }
        }

        private void TLRadio_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
            // The base point is stored as one of the four strings "TL", "TR", "BL" or "BR" without
            // a repaint; defaults() checks the radio whose string matches BASE and disables all
            // four.
            _tableData.att_set("BASE", "TL");
        }

        private void TRRadio_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
            _tableData.att_set("BASE", "TR");
        }


        private void BLRadio_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
            _tableData.att_set("BASE", "BL");
        }

        private void BRRadio_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
            _tableData.att_set("BASE", "BR");
        }

        private void scalesCb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
            // The index is mapped through the key list of acad_scales1(), the same source
            // defaults() uses to fill scalesCb.
            DataItem scales = Main.acad_scales1();
            int sel = scalesCb.SelectedIndex;
            object[] arrKeys = new object[] { };
            if (scales != null)
            {
                scales.getKeyList(ref arrKeys);
            }
            // The keys are expected to be strings, because defaults() adds only string keys to the
            // combo.
            string key = (string)arrKeys[sel];
            double val = 0.0;
            if (scales != null && scales.get(key, ref val))
            {
                // The stored scale is the reciprocal of the list value. For example, a list value
                // of 0.02 gives a dimscale and SCALE of 50.
                double dscale = 1.0 / val;
                // Both the drawing's dimscale and the SCALE attribute are set, so defaults() finds
                // the same value in both places.
                Cpl_Net.Main.dDimscale(dscale);
                _tableData.att_set("SCALE", dscale);
                defaults();
            }

        }

        private void scaleTb_Validating(object sender, CancelEventArgs e)
        {
            if (m_defaults_is_running)
                return;

            // The current dimscale is the fallback if the text cannot be parsed. Both the drawing
            // variable and the SCALE attribute are changed here.
            double dScale = (double)Cpl_Net.Main.acadGetVar("dimscale");
            scaleTb.getVal(ref dScale);
            Cpl_Net.Main.dDimscale(dScale);
            _tableData.att_set("SCALE", dScale);
            defaults();
        }

        private void saveBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
            // Only this button persists the attributes; the OK and Cancel buttons are not handled
            // in this class.
            _tableData.att_save();
        }

        private void resetBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
            // After a reset the column set and order may differ, so the header is rebuilt and
            // leftover grid rows are removed in defaults().
            _tableData.att_reset();
            _updateHeader = true;
            defaults();
            _updateHeader = false;
        }

        /// <summary>
        /// set defaults
        /// </summary>
        void defaults()
        {
            // Every event handler returns early while this flag is set, so the control updates
            // below do not write back into _tableData or call defaults() again.
            m_defaults_is_running = true;
            // get subtype
            string subType = "";
            // The subtype selects which column strings, lock bits, unit strings and cell types the
            // lookups below return.
            Cpl_Net.Main.cfgGet(new object[] { "*TABGEN*", "SUBTYPE" }, ref subType);

            int[] tabSequ = new int[] { };
            _tableData.att_get("TABSEQU", ref tabSequ);

            int tabGen = 0;
            _tableData.att_get("TABGEN", ref tabGen);

            int tabSum = 0;
            _tableData.att_get("TABSUM", ref tabSum);

            int tabHead = 0;
            _tableData.att_get("TABHEAD", ref tabHead);

            int[] tabSort = new int[] { };
            _tableData.att_get("TABSORT", ref tabSort);

            int tabBreak = 0;
            _tableData.att_get("TABBREAK", ref tabBreak);

            string country = "";
            _tableData.att_get("COUNTRY", ref country);

            lUnit unit = lUnit.kMETRIC;
            _tableData.att_get("UNIT", ref unit);

            double pageLen = 0.0;
            _tableData.att_get("PAGELEN", ref pageLen);

            double pageDist = 0.0;
            _tableData.att_get("PAGEDIST", ref pageDist);

            string basePoint = "TL";
            _tableData.att_get("BASE", ref basePoint);

            // TableRequ
            int lockBits = 0;
            // lockBits marks the columns whose include checkbox the user may not change; they are
            // shown as disabled, read-only cells.
            Cpl_Net.Main.tableTabrequ(subType, ref lockBits);

            int i = 0;
            // update controls
            bool isTitle = (0x1 == (0x1 & tabHead));
            // TABHEAD bits used here: 1 title row, 2 header row, 4 sum row, 8 sums at breaks (only
            // if TABBREAK is nonzero), 512 unit line. The column title checkboxes use the bits
            // from 1024 upward.
            bool isHeader = (0x2 == (0x2 & tabHead));
            bool isUnit = (0x200 == (0x200 & tabHead));
            bool isSum = (0x4 == (0x4 & tabHead));
            bool isBreak = (tabBreak != 0) && (0x8 == (0x8 & tabHead));

            // get unit strings
            DataItem lengthUnits = new DataItem();
            lengthUnits.set((int)lUnit.kMETRIC, Cpl_Net.Main.msgGet("ATH_TABLE_038", "metrisch"));
            lengthUnits.set((int)lUnit.kIMPERIAL, Cpl_Net.Main.msgGet("ATH_TABLE_039", "imperial"));

            // get column strings
            var colStrings = new Dictionary<int, string>();
            // colStrings maps each column bit to a message key; the key doubles as its own
            // fallback text in the msgGet calls below.
            Cpl_Net.Main.tableTabstr(subType, ref colStrings);

            // Dimscale
            double dScale = (double)Cpl_Net.Main.acadGetVar("dimscale");
            // The drawing's dimscale is the starting value and stays in use when SCALE has no
            // stored value.
            _tableData.att_get("SCALE", ref dScale);

            DataItem scales = Main.acad_scales1();

            // SubType text
            string tST = Cpl_Net.Main.tableSubtypes()[subType];
            // The subtype must be a key of tableSubtypes(); its entry is also passed as the
            // message key and fallback text.
            tabtypeLbl.Text = Cpl_Net.Main.msgGet(tST, tST);


            // update grid header
            if (_updateHeader)
            {
                headerDgv.Clear();
                CplColumnProp colProp = new CplColumnProp();
                colProp.align = CplColumnProp.ColumnAlign.A_MiddleCenter;
                // Header columns are added in TABSEQU order, and only for bits also set in TABGEN.
                // For example, with TABSEQU [4, 1, 8] and TABGEN 12, the columns are 4 and 8.
                for (; i < tabSequ.Length; ++i)
                {
                    int bit = tabSequ[i];
                    if (bit == (bit & tabGen))
                    {
                        // Captions here are translated for the table's COUNTRY, whereas the lists
                        // below use the default language.
                        string colString = Cpl_Net.Main.msgGet(colStrings[bit], colStrings[bit], country);
                        // unit strings on?
                        if (isUnit)
                        {
                            // The flag is true when UNIT is imperial and is passed on as it stands
                            // to tableUnitString.
                            bool metrisch = (lUnit.kIMPERIAL == unit);
                            string cUString = "";
                            if (Cpl_Net.Main.tableUnitString(ref cUString, subType, bit, metrisch))
                            {
                                // The unit text goes on a second caption line; the header style
                                // set in the designer wraps text and sizes the header height
                                // automatically.
                                colString += "\n" + cUString;
                            }
                        }
                        headerDgv.InsertColumn(
                            colString,
                            new object[] {
                            DataGridViewAutoSizeColumnMode.Fill,
                            80,
                            80 },
                            CplDataGridView.ColumnType.kTextbox,
                            null, colProp);
                    }
                }
                // clear line 0 and 1
                object[] emptyLine = new object[headerDgv.ColumnCount];
                // Writes empty values into rows 0 and 1 so the preview shows two blank rows under
                // the header.
                headerDgv.UpdateLine(0, emptyLine);
                headerDgv.UpdateLine(1, emptyLine);
            }

            // always deselect all cells
            headerDgv.ClearSelection();
            // column check boxes
            _32768Chk.Checked = (32768 == (32768 & tabHead));
            // Each title field checkbox mirrors its own TABHEAD bit; setting Checked raises the
            // handlers, which return because the flag is set.
            _65536Chk.Checked = (65536 == (65536 & tabHead));
            _1024Chk.Checked = (1024 == (1024 & tabHead));
            _131072Chk.Checked = (131072 == (131072 & tabHead));
            _2048Chk.Checked = (2048 == (2048 & tabHead));
            _8388608Chk.Checked = (8388608 == (8388608 & tabHead));
            _4096Chk.Checked = (4096 == (4096 & tabHead));
            _262144Chk.Checked = (262144 == (262144 & tabHead));
            _524288Chk.Checked = (524288 == (524288 & tabHead));
            // Titelzeile
            row1Chk.Checked = isTitle;
            foreach (CheckBox chk in new CheckBox[] {
                _32768Chk,
                _65536Chk,
                _1024Chk,
                _131072Chk,
                _2048Chk,
                _8388608Chk,
                _4096Chk,
                _262144Chk,
                _524288Chk })
            {
                // The title fields can be changed only while the title row itself is on.
                chk.Enabled = isTitle;
            }
            // Kopfzeile
            row512Chk.Checked = isUnit;
            // The unit line belongs to the header row, so row512Chk is enabled only while bit 2 is
            // set.
            row2Chk.Checked = isHeader;
            headerDgv.ColumnHeadersVisible = isHeader;
            row512Chk.Enabled = isHeader;
            // Summenzeile
            row4Chk.Checked = isSum;
            // A sum row makes sense only if at least one column is summed, and sums at breaks also
            // need a break column.
            row4Chk.Enabled = (tabSum != 0);
            row8Chk.Checked = isBreak;
            row8Chk.Enabled = ((tabSum != 0) && (tabBreak != 0));
            breakLbl.Text = "";
            // Sortierung
            foreach (int bit in tabSequ)
            {
                // The label shows the last column in TABSEQU order whose bit is set in TABBREAK.
                // For example, with TABSEQU [1, 4, 8] and TABBREAK 4, it shows the name of column
                // 4.
                if (bit == (bit & tabBreak))
                {
                    breakLbl.Text = Cpl_Net.Main.msgGet(colStrings[bit], colStrings[bit]);
                }
            }

            tabsortLb.Items.Clear();
            foreach (int bit in tabSort)
            {
                // Each TABSORT bit must exist in colStrings, otherwise the dictionary lookup
                // throws.
                tabsortLb.Items.Add(Cpl_Net.Main.msgGet(colStrings[bit], colStrings[bit]));
            }
            i = 0;
            //Spaltenauswahl
            for (; i < tabSequ.Length; ++i)
            {
                // Grid row i always corresponds to TABSEQU[i]; the set bit handlers rely on this
                // when they index TABSEQU by row.
                int bit = tabSequ[i];
                // ist ein Tabellenkopfname vorhanden?
                if (!colStrings.ContainsKey(bit))
                    continue;
                string colName = Cpl_Net.Main.msgGet(colStrings[bit], colStrings[bit]);
                bool isVisibleAndTabgen = ((bit) == (bit & tabGen));
                // summierbar?
                DataItem colData = Cpl_Net.Main.tableTabcell(subType);
                string type = "";
                colData.get(new object[] { bit, "TYPE" }, ref type);
                // A column can carry a sum only if it is included and its cell type is FLOAT or
                // INT; otherwise its sum cell is disabled.
                bool isSummable = isVisibleAndTabgen && ((type == "FLOAT") || (type == "INT"));
                // Update list
                tabSequDgv.UpdateLine(i, new object[] {
                    isVisibleAndTabgen,
                    colName,
                    (bit == (bit & tabSum)),
                    bit });
                // Ending any open edit first keeps a pending cell edit from overwriting the values
                // just written.
                tabSequDgv.EndEdit();
                // Cell objects are replaced only when their type has to change, so repeated
                // repaints keep the existing cells.
                Type typeTest = tabSequDgv.Rows[i].Cells[0].GetType();
                // build visible check box row
                if (bit == (bit & lockBits))
                {
                    // locked (mandatory) checkbox
                    if (typeTest != typeof(DataGridViewDisableCheckBoxCell))
                    {
                        //Update Cell-Type here...
                        tabSequDgv.Rows[i].Cells[0] = new DataGridViewDisableCheckBoxCell();
                    }
                    //Update Cell-Value here...
                    ((DataGridViewDisableCheckBoxCell)tabSequDgv.Rows[i].Cells[0]).Checked
                        = isVisibleAndTabgen;
                }
                else
                {
                    // normal checkbox
                    if (typeTest != typeof(DataGridViewCheckBoxCell))
                    {
                        //Update Cell-Type here...
                        tabSequDgv.Rows[i].Cells[0] = new DataGridViewCheckBoxCell();
                    }
                    // Unlocked columns get a normal checkbox holding the include state; locked
                    // ones above show it through the disabled cell's Checked property and are made
                    // read-only.
                    tabSequDgv.Rows[i].Cells[0].Value = isVisibleAndTabgen;
                }
                // set read only for visible checkbox
                tabSequDgv.setReadOnly(i, 0, (bit == (bit & lockBits)));

                // The sum cell is handled the same way as the include cell, but it depends on
                // summability instead of lockBits.
                typeTest = tabSequDgv.Rows[i].Cells[2].GetType();
                if (!isSummable)
                {
                    // disabled checkbox
                    if (typeTest != typeof(DataGridViewDisableCheckBoxCell))
                    {
                        //Update Cell-Type here...
                        tabSequDgv.Rows[i].Cells[2] = new DataGridViewDisableCheckBoxCell();
                    }
                    ((DataGridViewDisableCheckBoxCell)tabSequDgv.Rows[i].Cells[2]).Checked
                       = (bit == (bit & tabSum));
                }
                else
                {
                    // normal checkbox
                    if (typeTest != typeof(DataGridViewCheckBoxCell))
                    {
                        // Update Cell-Type here...
                        tabSequDgv.Rows[i].Cells[2] = new DataGridViewCheckBoxCell();
                    }
                    tabSequDgv.Rows[i].Cells[2].Value = (bit == (bit & tabSum));
                }
                // data summable
                tabSequDgv.setReadOnly(i, 2, !isSummable);
            }
            // Removes any rows left beyond the current TABSEQU length, for example after a reset
            // shortens the sequence.
            tabSequDgv.RemoveLinesFrom(tabSequ.Length);
            // country
            countryCb.selectCountry(country);
            // unit string
            unitCb.addDataItemValues(lengthUnits);
            // Both unit combo calls use the same metric then imperial DataItem that
            // unitCb_SelectedIndexChanged rebuilds to map the index back.
            unitCb.selectDataItemKey((int)unit, lengthUnits);
            // TB
            pagelenTb.setVal(pageLen);
            // Both page values are written back each time in the boxes' float format.
            pagedistTb.setVal(pageDist);
            // radio buttons
            foreach (RadioButton rb in new RadioButton[] { TLRadio, TRRadio, BLRadio, BRRadio })
            {
                // All four radios are cleared and disabled first, so at most the one that matches
                // BASE ends up checked, and none can be clicked.
                rb.Checked = false;
                rb.Enabled = false;
            }
            TLRadio.Checked = (basePoint == "TL");
            TRRadio.Checked = (basePoint == "TR");
            BLRadio.Checked = (basePoint == "BL");
            BRRadio.Checked = (basePoint == "BR");
            // Maßstäbe
            double dResol = 0.0;
            // _RNDL is the tolerance used to match the current scale against the scale list.
            Cpl_Net.Main.cfgGet( "_RNDL", ref dResol);
            double[] list = new double[] { };
            object[] arrKeys = new object[] { };
            if (scales != null)
            {
                scales.getKeyList(ref arrKeys);
            }
            // The scale values are collected in key order; this loop assumes scales is not null
            // whenever arrKeys is non-empty.
            for (i = 0; i < arrKeys.Length; i++)
            {
                double val = 0.0;
                if (scales.get(arrKeys[i], ref val))
                {
                    list = CplArray.Append(list, val);
                }
            }
            // The list stores reciprocal values, so the current scale is inverted before matching.
            // For example, a dScale of 50 looks for an entry within _RNDL of 0.02.
            double? item = CplArray.IsMember(list, 1.0 / dScale, dResol);
            // The scale list is fetched again for the combo items, which are inserted at the same
            // index as their key.
            scales = Main.acad_scales1();
            arrKeys = new object[] { };
            if (scales != null)
            {
                scales.getKeyList(ref arrKeys);
            }
            int itemIdx = -1;
            scalesCb.Items.Clear();
            for (i = 0; i < arrKeys.Length; i++)
            {
                if (arrKeys[i].GetType() == typeof(string))
                {
                    scalesCb.Items.Insert(i, (string)arrKeys[i]);

                    // The first index whose value equals the matched entry is selected, so when
                    // two scales have the same value the earlier one wins.
                    if (item != null && item == list[i] && itemIdx == -1)
                        itemIdx = i;
                }
            }
            // When no scale matches, the combo keeps no selection, because its items were just
            // cleared.
            if (item != null)
                scalesCb.SelectedIndex = itemIdx;
            if (getFormat() == 2) // LISP
            {
                // In format 2 the scale is written with at most four decimals and no trailing
                // zeros. For example, 12.5 gives "12.5" and 0.33333 gives "0.3333".
                scaleTb.Text = string.Format("{0:0.####}", dScale);
            } else
            {
                scaleTb.setVal(dScale);
            }
            // end
            m_defaults_is_running = false;
        }

        /// <summary>
        /// set bit of a table head setting <br/>
        /// 1 = Titelzeile mit Tabellenname<br/>
        /// 2 = Kopfzeilen mit Spaltenbeschriftungen<br/>
        /// 4 = Summenzeile<br/>
        /// 8 = Ouput of sum rows on breaks
        /// </summary>
        /// <param name="chkBox">the special check box</param>
        /// <param name="bit">the bit to change</param>
        void setTabHeadBit(CheckBox chkBox, int bit)
        {
            if (m_defaults_is_running)
                return;
            // get subtype
            string subType = "";
            Cpl_Net.Main.cfgGet(new object[] { "*TABGEN*", "SUBTYPE" }, ref subType);
            // get current attribute value
            int tabHead = 0;
            _tableData.att_get("TABHEAD", ref tabHead);
            int newTabHead = 0;
            // A checked box ORs the bit into TABHEAD. An unchecked box subtracts it only if it is
            // set. For example, with TABHEAD 515, unchecking 512 gives 3, and unchecking 4 leaves
            // 515.
            if (chkBox.Checked)
            {
                // if checked, and nothing to do, set bit
                newTabHead = (tabHead | bit);
            }
            else
            {
                // if unchecked, delete bit, else doing nothing
                newTabHead = (bit == (tabHead & bit)) ? (tabHead - bit) : tabHead;
            }
            // Only TABHEAD is written here; the caller repaints through defaults() afterwards.
            _tableData.att_set("TABHEAD", newTabHead);
        }

        /// <summary>
        /// unselect in column sequence list
        /// </summary>
        /// <param name="rowIndex"></param>
        void setTabGenBit(int rowIndex)
        {
            if (m_defaults_is_running)
                return;
            // get subtype
            string subType = "";
            Cpl_Net.Main.cfgGet(new object[] { "*TABGEN*", "SUBTYPE" }, ref subType);
            int[] tabSequ = new int[] { };
            _tableData.att_get("TABSEQU", ref tabSequ);
            int tabGen = 0;
            _tableData.att_get("TABGEN", ref tabGen);
            // The bit is taken from the grid's current row, while the checked state is read from
            // rowIndex; both are indexes into TABSEQU.
            int startRowIndex = tabSequDgv.CurrentRow.Index;
            // The variable bit is reused below to hold the new TABGEN mask. For example, with
            // TABGEN 6, unchecking bit 2 gives 4 and checking bit 1 gives 7.
            int bit = tabSequ[startRowIndex];
            // get current attribute value
            if ((bool)tabSequDgv[0, rowIndex].Value)
            {
                // if checked, and nothing to do, set bit
                bit = (tabGen | bit);
            }
            else
            {
                // if unchecked, delete bit, else doing nothing
                bit = (bit == (tabGen & bit)) ? (tabGen - bit) : tabGen;
            }
            // do it now
            _tableData.att_set("TABGEN", bit);
        }

        /// <summary>
        /// Zuordnung der Summenbits
        /// </summary>
        /// <param name="rowIndex"></param>
        void setTabSumBit(int rowIndex)
        {
            if (m_defaults_is_running)
                return;
            // get subtype
            string subType = "";
            Cpl_Net.Main.cfgGet(new object[] { "*TABGEN*", "SUBTYPE" }, ref subType);
            int[] tabSequ = new int[] { };
            _tableData.att_get("TABSEQU", ref tabSequ);
            int tabSum = 0;
            _tableData.att_get("TABSUM", ref tabSum);
            // Same current-row lookup as setTabGenBit, here for TABSUM. For example, with TABSUM
            // 5, unchecking bit 4 gives 1.
            int startRowIndex = tabSequDgv.CurrentRow.Index;
            int bit = tabSequ[startRowIndex];
            // get current attribute value
            if ((bool)tabSequDgv[2, rowIndex].Value)
            {
                // if checked, and nothing to do, set bit
                bit = (tabSum | bit);
            }
            else
            {
                // if unchecked, delete bit, else doing nothing
                bit = (bit == (tabSum & bit)) ? (tabSum - bit) : tabSum;
            }
            // do it now
            _tableData.att_set("TABSUM", bit);
        }

        /// <summary>
        /// Ruft Dialog auf
        /// </summary>
        /// <param name="subtype"></param>
        /// <returns></returns>
        public static int menu(string subtype)
        {
            // The subtype must be stored before the dialog is created, because DlgInit, defaults()
            // and the handlers all read it from this configuration key.
            Cpl_Net.Main.cfgSet(new object[] { "*TABGEN*", "SUBTYPE" }, subtype);
            TableTabgenDlg dlg = new TableTabgenDlg();
            dlg.ShowDialog();
            // The caller receives m_ret once the modal dialog has closed.
            return dlg.m_ret;
        }

        private void TableTabgenDlg_Load(object sender, EventArgs e)
        {

        }
    }
}
