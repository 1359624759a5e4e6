/*
 * A selection dialog that shows every key of a DataItem twice: as a text label in a list view and
 * as a slide preview in a flow panel. DlgInit builds both from each key's LABEL and SLIDE values,
 * then defaults() highlights the entry at _curIndex in both. A single click in either view moves
 * _curIndex, keeping the old value in _lastIndex, and calls defaults(). A double click stores the
 * chosen key in _newSubtype, sets m_ret to 1 and closes. Every index lookup assumes getKeyList
 * returns the keys in the same order on each call.
 */
namespace QuavaNorSharp.Dialoge
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Basics;
    using Controls;
    using Cpl_Net;



    public class DlSlideDlg : CplForm
    {
        private string _title = "";
        /// <summary>
        /// Starts as the subtype passed in and is replaced only by a double click, so callers read
        /// it after the dialog closes.
        /// </summary>
        public string _newSubtype = "";
        private string _hlp = "";
        private DataItem _data;
        /// <summary>
        /// Shared index into the key list, _picLst and the txtLv items; _lastIndex keeps the
        /// previous value so defaults() can unselect that image.
        /// </summary>
        private int _curIndex;
        private int _lastIndex;
        private CplDiaImage[] _picLst;
        private IContainer components;
        private ListView txtLv;
        private FlowLayoutPanel picsFlowLayout;
        private GroupBox gb1;
        private Label lblText;

        public DlSlideDlg(string title, DataItem data, string subtype, string hlp)
        {
            _title = title;
            _data = data;
            _hlp = hlp;
            _newSubtype = subtype;
            object[] keylst = {};
            _data.getKeyList(ref keylst);
            // If subtype is not among the keys, the first key is used; defaults() then indexes the
            // list and previews with this index.
            _curIndex = Math.Max(0, CplArray.IndexOf(keylst, subtype));
            InitializeComponent();
            m_isInitialized = true;
        }

        public override void DlgInit()
        {
            // An empty title falls back to the message text CPL030.
            if (_title.Length > 0) {
                Text = _title;
            } else {
                Text = Main.msgGet("CPL030", "Auswahl");
            }
            m_helpTopic = _hlp;
            m_bez = "DL_SLIDE";
            setRscMAP();
            object[] keyLst = {};
            _data.getKeyList(ref keyLst);
            int count = keyLst.Length;
            picsFlowLayout.Controls.Clear();
            _picLst = new CplDiaImage[count];
            for (int ii = 0; ii < keyLst.Length; ii++) {
                string label = "";
                _data.get(new object[] { keyLst[ii], "LABEL" }, ref label);
                // An empty LABEL is replaced by the message key ATH_DCL_HLBZ_079 before lookup,
                // and msgGet gets the same text as its default.
                label = label.Length == 0 ? "ATH_DCL_HLBZ_079" : label;
                label = Main.msgGet(label, label);
                if (label.Length > 0) txtLv.Items.Add(label);

                // Integer division by six: with the designer width of 502, itemWidth is 83, so
                // each image is 93 by 83.
                int itemWidth = picsFlowLayout.Width / 6;
                CplDiaImage pic = new CplDiaImage();
                pic.Size = new Size(itemWidth + 10, itemWidth);
                pic.Click += new EventHandler(picClick);
                pic.DoubleClick += new EventHandler(picDoubleClick);
                // The Tag holds the key index, which picClick and picDoubleClick cast back to set
                // _curIndex.
                pic.Tag = ii;
                string slide = "";
                _data.get(new object[] { keyLst[ii], "SLIDE" }, ref slide);
                pic.gdx().clear();
                if (slide.Length > 0) {
                    pic.Enabled = true;
                    // The key in parentheses is removed from the SLIDE value, so "abc(K1)" for key
                    // K1 gives "abc.slb"; if that file is not found, ath_wlds.slb is looked up
                    // instead.
                    string fileName = slide.Replace("(" + keyLst[ii] + ")", "") + ".slb";
                    if (!Main.cpl_file_find(fileName, ref fileName)) {
                        Main.cpl_file_find("ath_wlds.slb", ref fileName);
                    }
                    pic.gdx().AddDisplayList(Main.gdxImageSld((string) keyLst[ii], fileName));
                    pic.zoomExtents();
                } else {
                    // A key without a SLIDE still gets a disabled empty image, so _picLst keeps
                    // one slot per key.
                    pic.Enabled = false;
                }
                _picLst[ii] = pic;
                picsFlowLayout.Controls.Add(pic);

                pic.zoomExtents();
            }

            // Details view with a hidden header and one column sized to its content shows the
            // labels in a single column.
            txtLv.View = View.Details;
            txtLv.HeaderStyle = ColumnHeaderStyle.None;
            ColumnHeader clm = new ColumnHeader();
            txtLv.Columns.Add(clm);
            txtLv.AutoResizeColumn(0, ColumnHeaderAutoResizeStyle.ColumnContent);
            // Highlights the entry chosen in the constructor.
            defaults();
        }

        private void setRscMAP()
        {
            RSC_MAP.Add(new CtrlResourceItem(this.btn_OK.Name, "DLG_001", "Ok"));
            RSC_MAP.Add(new CtrlResourceItem(this.btn_Cancel.Name, "DLG_002", "Abbrechen"));
            upd("RSC", this.Controls);
        }

        private void txtLv_Click(object sender, EventArgs e)
        {
            // defaults() sets this flag while it changes the selection, so clicks during that time
            // are ignored.
            if (m_defaults_is_running) return;
            _lastIndex = _curIndex;
            _curIndex = txtLv.SelectedIndices[0];
            _picLst[_curIndex].Select();
            defaults();
            txtLv.Focus();
        }

        private void txtLv_DoubleClick(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;
            _lastIndex = _curIndex;
            _curIndex = txtLv.SelectedIndices[0];
            object[] keyLst = {};
            _data.getKeyList(ref keyLst);
            // The key list is read again to map the selected row back to its key.
            _newSubtype = (string)keyLst[_curIndex];
            m_ret = 1;
            Close();
        }

        private void picClick(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;
            _lastIndex = _curIndex;
            _curIndex = (int)((QuavaNorSharp.Controls.CplDisplayImage) sender).Tag;
            defaults();
            _picLst[_curIndex].Focus();
        }

        private void picDoubleClick(object sender, EventArgs e)
        {
            // Right-button double clicks are ignored; the cast assumes the event carries mouse
            // arguments.
            if (m_defaults_is_running || ((MouseEventArgs)e).Button == MouseButtons.Right) return;
            _lastIndex = _curIndex;
            _curIndex = (int)((QuavaNorSharp.Controls.CplDisplayImage) sender).Tag;
            object[] keyLst = {};
            _data.getKeyList(ref keyLst);
            _newSubtype = (string)keyLst[_curIndex];
            m_ret = 1;
            Close();
        }

        private void defaults()
        {
            // Held true until the end so the click handlers, which check it, return at once while
            // the selection below changes.
            m_defaults_is_running = true;
            object[] keyLst = {};
            _data.getKeyList(ref keyLst);
            string subtype = (string)keyLst[_curIndex];
            string label = "";
            _data.get(new object[] { subtype, "LABEL" }, ref label);
            label = label.Length == 0 ? "ATH_DCL_HLBZ_079" : label;
            label = Main.msgGet(label, label);
            lblText.Text = label;
            txtLv.Select();
            txtLv.Items[_curIndex].Selected = true;
            txtLv.Items[_curIndex].EnsureVisible();
            // _lastIndex is checked against the array length before it is used to unselect the
            // previous image.
            if (_picLst.Length > _lastIndex) _picLst[_lastIndex].Selected = false;
            _picLst[_curIndex].Select();
            _picLst[_curIndex].Selected = true;
            m_defaults_is_running = false;
        }

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            // Components are disposed only on an explicit Dispose, not from a finalizer.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlSlideDlg));
            this.txtLv = new System.Windows.Forms.ListView();
            this.picsFlowLayout = new System.Windows.Forms.FlowLayoutPanel();
            this.gb1 = new System.Windows.Forms.GroupBox();
            this.lblText = new System.Windows.Forms.Label();
            this.panel4.SuspendLayout();
            this.gb1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(511, 478);
            this.panel4.TabIndex = 0;
            // 
            // txtLv
            // 
            this.txtLv.HideSelection = false;
            this.txtLv.Location = new System.Drawing.Point(12, 12);
            this.txtLv.MultiSelect = false;
            this.txtLv.Name = "txtLv";
            this.txtLv.ShowItemToolTips = true;
            this.txtLv.Size = new System.Drawing.Size(218, 460);
            this.txtLv.TabIndex = 41;
            this.txtLv.UseCompatibleStateImageBehavior = false;
            this.txtLv.View = System.Windows.Forms.View.List;
            this.txtLv.Click += new System.EventHandler(this.txtLv_Click);
            this.txtLv.DoubleClick += new System.EventHandler(this.txtLv_DoubleClick);
            // 
            // picsFlowLayout
            // 
            this.picsFlowLayout.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picsFlowLayout.AutoScroll = true;
            this.picsFlowLayout.Location = new System.Drawing.Point(239, 12);
            this.picsFlowLayout.Name = "picsFlowLayout";
            this.picsFlowLayout.Size = new System.Drawing.Size(502, 403);
            this.picsFlowLayout.TabIndex = 40;
            // 
            // gb1
            // 
            this.gb1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.gb1.Controls.Add(this.lblText);
            this.gb1.Location = new System.Drawing.Point(239, 421);
            this.gb1.Name = "gb1";
            this.gb1.Size = new System.Drawing.Size(502, 51);
            this.gb1.TabIndex = 44;
            this.gb1.TabStop = false;
            // 
            // lblText
            // 
            this.lblText.AutoSize = true;
            this.lblText.Location = new System.Drawing.Point(16, 21);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(35, 13);
            this.lblText.TabIndex = 0;
            this.lblText.Text = "label1";
            // 
            // DlSlideDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(748, 510);
            this.Controls.Add(this.gb1);
            this.Controls.Add(this.txtLv);
            this.Controls.Add(this.picsFlowLayout);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DlSlideDlg";
            this.Text = "Auswahl";
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.picsFlowLayout, 0);
            this.Controls.SetChildIndex(this.txtLv, 0);
            this.Controls.SetChildIndex(this.gb1, 0);
            this.panel4.ResumeLayout(false);
            this.gb1.ResumeLayout(false);
            this.gb1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }

}
