/*
 * Edits one build group through a dialog whose state lives in a static AttributeMgr keyed "GROUP".
 * DlgInit sets the title, help topic, localized texts and tooltips, configures the count box and
 * then calls defaults() to fill the controls. While defaults() runs, m_defaults_is_running is set,
 * so each handler returns at once and control updates made by defaults() are not written back.
 * Otherwise each handler reads the current record with gen_from_cfg(), using an empty DataItem
 * when that returns null, and stores changes with att_set. A new name is rejected when it matches
 * another group of the build's project, not counting the group's original name.
 */
using System;
using Cpl_Net;
using QuavaNorSharp;
using QuavaNorSharp.Basics;
using QuavaNorSharp.Controls;

namespace QuavaNorSharp
{
    namespace Dialoge
    {
        /// <summary>
        /// Dialog to edit a group of a build
        /// </summary>        
        public class BuildGroupEditDlg : CplForm
		{
            /// <summary>
            /// Static, so every instance of the dialog shares these attributes and values set by
            /// one instance remain for the next.
            /// </summary>
            private static AttributeMgr _groupData = new AttributeMgr("GROUP");

            /// <summary>
            /// default constructor
            /// </summary>
            public BuildGroupEditDlg()
            {
                InitializeComponent();
                m_isInitialized = true;
            }
 
            public override void DlgInit()
            {                             
                // Resource key plus the default title, matching the designer's Text.
                setFormText("ATH_BUILD_052","Gruppe");

                m_helpTopic = "~_BUILD_GROUP_EDIT";
                m_bez = "BUILD_GROUP_EDIT";

                setRscMAP();
                setTooltipMAP();

                // The count box is set up as an integer field before defaults() writes a value
                // into it through setVal.
                cplEditProp edit_prop = new cplEditProp();                                     
                edit_prop.type = cplTextBox.type.kInt;
                edit_prop.prec = 2;
                edit_prop.flag = 71;
                edit_prop.baseUnits = lUnit.eng;
                nbrTb.setEditFlags(edit_prop);
 
                // Must come last: controls are filled only after their resources and edit flags
                // are in place.
                defaults();
            }

            private void setRscMAP()
            {
                // Each entry pairs a control's Name with a resource key and a default text, and
                // upd("RSC", Controls) applies the whole map to the form's controls.
                RSC_MAP.Add(new CplForm.CtrlResourceItem(nameTxtLbl.Name, "ATH_DCL_GRP_003", "Name"));
                RSC_MAP.Add(new CplForm.CtrlResourceItem(newLbl.Name, "ATH_BUILD_024", "Neu"));
                RSC_MAP.Add(new CplForm.CtrlResourceItem(existLbl.Name, "ATH_BUILD_096", "Vorhanden"));
                RSC_MAP.Add(new CplForm.CtrlResourceItem(labelLbl.Name, "ATH_BUILD_007", "Bezeichnung"));
                RSC_MAP.Add(new CplForm.CtrlResourceItem(orderEditBtn.Name, "ATH_BUILD_097\\...", "Artikel"));
                RSC_MAP.Add(new CplForm.CtrlResourceItem(nbrLbl.Name, "ATH_BUILD_051", "Stückzahl"));

                RSC_MAP.Add(new CplForm.CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
                RSC_MAP.Add(new CplForm.CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));

                upd("RSC", Controls);
            }
            private void setTooltipMAP()
            {
                // The control name "txtgenBtn" matches both the button's Name and its Tag in the
                // designer code.
                TT_MAP.Add(new CplForm.CtrlResourceItem("txtgenBtn", "ATH_MFC_MAT_011", "Beschriftung"));

                upd("TT", Controls);
            }
            /// <summary>
            /// Trims the typed name and reverts to the stored NAME when the trimmed text clashes
            /// with another group. Example: the project has "G1" and "G2", the group's original is
            /// "G1" and the stored NAME is "G1". Typing "G2" shows "G1" again, while typing " G1 "
            /// gives "G1", which is accepted because the original's name is removed from the list
            /// first.
            /// </summary>
            private void nameTb_Validating(object sender, System.ComponentModel.CancelEventArgs e)
            {
                if (m_defaults_is_running)
                    return;

                DataItem data = _groupData.gen_from_cfg();
                if (data == null)
                    data = new DataItem();

                Ename build = new Ename();
                data.get("BUILD", ref build);
                string[] existingNames = cpl.buildGroupNames(Main.buildObjProject(build));
 
                string tmp="";
                _groupData.att_get("NAME", ref tmp);
 
                // remove original from names
                Ename original = new Ename();
                // ORIG refers to the group being edited; its stored name is read so renaming a
                // group to its own name is not treated as a clash.
                _groupData.att_get("ORIG", ref original);
                string originalName="";
                if (!(Ename.isNullOrEmpty(original)))
                {
                    DtaFilePointer orig = DtaFilePointer.open(DtaType.GROUP, DtaFilePointer.kReadWrite, original, null);
                    orig.get("NAME", ref originalName);
                    // The pointer is passed by ref to close, after NAME has been read.
                    DtaFilePointer.close(ref orig);
                }

                if (!Ename.isNullOrEmpty(original))
                    existingNames = CplArray.Remove(existingNames, originalName);


                string name = nameTb.Text.Trim();
                name = CplArray.Contains(existingNames, name) ? tmp : name;
            
                _groupData.att_set("NAME", name);
                nameTb.Text = name;
                return;
            }
            private void existCb_SelectedIndexChanged(object sender, EventArgs e)
            {
                if (m_defaults_is_running)
                    return;
            }

            private void countryCb_SelectedIndexChanged(object sender, EventArgs e)
            {
                if (m_defaults_is_running)
                    return;

                DataItem data = _groupData.gen_from_cfg();
                if (data == null)
                    data = new DataItem();

                string bez = "";
                _groupData.att_get("LABEL", ref bez);
 
                // Only COUNTRY changes here; the stored LABEL is left as it is and shown again in
                // the newly selected country.
                string cy = countryCb.getCountryCode(countryCb.SelectedIndex);
                _groupData.att_set("COUNTRY", cy);

                labelTb.Text = Main.bezGet(bez,cy);
            }

            private void labelEditBtn_Click(object sender, EventArgs e)
            {
                if (m_defaults_is_running)
                    return;

                DataItem data = _groupData.gen_from_cfg();
                if (data == null)
                    data = new DataItem();

                // Uses the group's COUNTRY attribute and falls back to the "_COUNTRY"
                // configuration value when the group has none.
                string code = "-1";
                if (!_groupData.att_get("COUNTRY", ref code))
                    Main.cfgGet("_COUNTRY", ref code);
 
                string tmp2 = "";
                _groupData.att_get("LABEL", ref tmp2);
                string text = labelEditBtn.Clicked(tmp2, code);

                // An empty result from the edit button leaves LABEL and the text box unchanged.
                if (text.Length > 0)
                {
                    _groupData.att_set("LABEL", text);
                    labelTb.Text = Main.bezGet(text, code);
                }
            }

            private void labelTb_Validating(object sender, System.ComponentModel.CancelEventArgs e)
            {
                if (m_defaults_is_running)
                    return;

                DataItem data = _groupData.gen_from_cfg();
                if (data == null)
                    data = new DataItem();

                string code = "-1";
                if (!_groupData.att_get("COUNTRY", ref code))
                    Main.cfgGet("_COUNTRY", ref code);
 
                string tmp2 = "";
                _groupData.att_get("LABEL", ref tmp2);

                // Validate receives the stored LABEL by ref together with the country code, and
                // whatever it leaves in tmp2 is written back, so LABEL is set on every validation.
                labelTb.Validate(ref tmp2, code);
                _groupData.att_set("LABEL", tmp2);
            }

            private void orderEditBtn_Click(object sender, EventArgs e)
            {
                if (m_defaults_is_running)
                    return;

                DataItem data = _groupData.gen_from_cfg();
                if (data == null)
                    data = new DataItem();

                // The order menu works on the record from gen_from_cfg(), not on unsaved
                // attributes held in _groupData.
                string order = Ath_Net.Ath.objOrderMenu(data);
 
                // An empty selection is stored as null, which clears ORDER instead of storing an
                // empty string.
                _groupData.att_set("ORDER", (order.Length) > 0 ? order : null);
                orderLbl.Text = order;
            }

            private void nbrTb_Validating(object sender, System.ComponentModel.CancelEventArgs e)
            {
                if (m_defaults_is_running)
                    return;

                DataItem data = _groupData.gen_from_cfg();
                if (data == null)
                    data = new DataItem();

                // The record's NBR is the start value, so if getVal fails, nothing is written.
                int true_nbr=0; 
                data.get("NBR",ref true_nbr);
                int nbr = true_nbr;
 
                // NBR is stored only when the text parses and the user changed it, and setVal then
                // puts the accepted value back into the box.
                if (nbrTb.getVal(ref nbr) && nbrTb.Modified)
                {
                    _groupData.att_set("NBR", nbr);
                    nbrTb.setVal(nbr);
                }   
            }

            private void txtgenBtn_Click(object sender, EventArgs e)
            {
                if (m_defaults_is_running)
                    return;

                DataItem data = _groupData.gen_from_cfg();
                if (data == null)
                    data = new DataItem();

                // The NAME currently held in _groupData replaces the record's NAME, so the label
                // dialog works with the name being edited.
                string name="";
                _groupData.att_get("NAME", ref name);
                data.set("NAME", name);

                Ath_Net.AthDlgEnv env = new Ath_Net.AthDlgEnv();
                env.typ = "GROUP";
                int label = Ath_Net.MfcDlg.Label(env, data);
                // Only a result of 1 takes the label settings over; any other result leaves the
                // group's text attributes unchanged.
                if (label == 1)
                {
                    string[] attributes = new string[] { "TXTGEN", "TXTSEQU", "TXTLINE", "PREFIX", "SUFFIX", "XTXT3", "XTXT4", "XTXT5", "XTXT6" };
                    foreach (string attr in attributes)
                    { 
                        // Each of the nine attributes is copied from configuration under
                        // "*ATH_OBJ_TXT*"/"GEN" only when a value exists there, so attributes
                        // without one keep their previous group value.
                        if (Main.cfgGet(new object[] { "*ATH_OBJ_TXT*", "GEN", attr }) != null)
                            _groupData.att_set(attr, Main.cfgGet(new object[] { "*ATH_OBJ_TXT*", "GEN", attr }));
                    }
                }

            }

            private void defaults()
            {
                // Setting the flag first keeps the handlers from acting on the control changes
                // below; it is cleared only at the end.
                m_defaults_is_running = true;

                DataItem data = _groupData.gen_from_cfg();
                if (data == null)
                    data = new DataItem();

                Ename build = new Ename();
                data.get("BUILD", ref build);
                string[] existingNames = cpl.buildGroupNames(Main.buildObjProject(build));
 
                string new_name = "";
                // The proposed new name comes from configuration and is incremented once when it
                // ends in '0'.
                Main.cfgGet(new object[] { "C3D", "OFFER", "GROUP" }, ref new_name);

                if (new_name.Length > 0 && new_name[new_name.Length-1]=='0')
                    Main.strIncrement(ref new_name);

                Ename original = new Ename();
                _groupData.att_get("ORIG", ref original);
                // Increments until the name differs from every existing group name of the project.
                while (CplArray.Contains(existingNames, new_name))
                    Main.strIncrement(ref new_name);

                string tmp = "";
                // A NAME already stored for the group takes priority over the proposed new name.
                if (!_groupData.att_get("NAME", ref tmp))
                    tmp = new_name;
                int nbr=0;
                int true_nbr = 0; 
                data.get("NBR",ref true_nbr);
                nbr = true_nbr;

                string cy = "-1";
                if (!_groupData.att_get("COUNTRY", ref cy))
                    Main.cfgGet("_COUNTRY", ref cy);                

                string tmp2 = "";
                _groupData.att_get("LABEL", ref tmp2);                

                string text="";
                data.get("ORDER", ref text);

                nameTb.Text = tmp;
                nbrTb.setVal(nbr);
                labelTb.Text = Main.bezGet(tmp2, cy);
                orderLbl.Text = text;
                countryCb.selectCountry(cy);

                // The list holds the existing group names; with none, it is disabled and nothing
                // is selected.
                existCb.Items.Clear();
                foreach (string name in existingNames)
                    existCb.Items.Add(name);
                existCb.Enabled = existingNames.Length > 0;

                if (existingNames.Length>0)
                    existCb.SelectedIndex = 0;

                m_defaults_is_running = false;
            }

          
            /// <summary>
            /// Disposes the designer's component container along with the form.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (disposing && (components != null))
                    components.Dispose();
                base.Dispose(disposing);
            }

            #region Windows Forms Designer generated code

            /// <summary>
            /// Required method for Designer support - do not modify
            /// the contents of this method with the code editor.
            /// </summary>
            private void InitializeComponent()
            {
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BuildGroupEditDlg));
                this.nameTxtLbl = new System.Windows.Forms.Label();
                this.newLbl = new System.Windows.Forms.Label();
                this.nameTb = new QuavaNorSharp.Controls.cplTextBox();
                this.existLbl = new System.Windows.Forms.Label();
                this.existCb = new System.Windows.Forms.ComboBox();
                this.labelTb = new QuavaNorSharp.Controls.CplLabelTextBox();
                this.labelEditBtn = new QuavaNorSharp.Controls.CplLabelEditButton();
                this.countryCb = new QuavaNorSharp.Controls.CplCountryComboBox();
                this.labelLbl = new System.Windows.Forms.Label();
                this.orderEditBtn = new System.Windows.Forms.Button();
                this.nbrLbl = new System.Windows.Forms.Label();
                this.orderLbl = new System.Windows.Forms.Label();
                this.nbrTb = new QuavaNorSharp.Controls.cplTextBox();
                this.txtgenBtn = new QuavaNorSharp.Controls.CplTxtgenButton();
                this.panel4.SuspendLayout();
                this.SuspendLayout();
                // 
                // panel4
                // 
                this.panel4.Location = new System.Drawing.Point(182, 226);
                this.panel4.TabIndex = 0;
                // 
                // nameTxtLbl
                // 
                this.nameTxtLbl.Location = new System.Drawing.Point(10, 35);
                this.nameTxtLbl.Name = "nameTxtLbl";
                this.nameTxtLbl.Size = new System.Drawing.Size(84, 27);
                this.nameTxtLbl.TabIndex = 0;
                this.nameTxtLbl.Text = "Name";
                // 
                // newLbl
                // 
                this.newLbl.AutoSize = true;
                this.newLbl.Location = new System.Drawing.Point(97, 12);
                this.newLbl.Name = "newLbl";
                this.newLbl.Size = new System.Drawing.Size(27, 13);
                this.newLbl.TabIndex = 22;
                this.newLbl.Text = "Neu";
                // 
                // nameTb
                // 
                this.nameTb.Location = new System.Drawing.Point(100, 35);
                this.nameTb.Name = "nameTb";
                this.nameTb.Size = new System.Drawing.Size(150, 20);
                this.nameTb.TabIndex = 1;
                this.nameTb.Validating += new System.ComponentModel.CancelEventHandler(this.nameTb_Validating);
                // 
                // existLbl
                // 
                this.existLbl.AutoSize = true;
                this.existLbl.Location = new System.Drawing.Point(256, 12);
                this.existLbl.Name = "existLbl";
                this.existLbl.Size = new System.Drawing.Size(59, 13);
                this.existLbl.TabIndex = 25;
                this.existLbl.Text = "Vorhanden";
                // 
                // existCb
                // 
                this.existCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                this.existCb.Location = new System.Drawing.Point(259, 34);
                this.existCb.Name = "existCb";
                this.existCb.Size = new System.Drawing.Size(150, 21);
                this.existCb.TabIndex = 2;
                this.existCb.SelectedIndexChanged += new System.EventHandler(this.existCb_SelectedIndexChanged);
                // 
                // labelTb
                // 
                this.labelTb.Location = new System.Drawing.Point(100, 88);
                this.labelTb.Name = "labelTb";
                this.labelTb.Size = new System.Drawing.Size(195, 20);
                this.labelTb.TabIndex = 6;
                this.labelTb.Validating += new System.ComponentModel.CancelEventHandler(this.labelTb_Validating);
                // 
                // labelEditBtn
                // 
                this.labelEditBtn.Location = new System.Drawing.Point(259, 59);
                this.labelEditBtn.Name = "labelEditBtn";
                this.labelEditBtn.Size = new System.Drawing.Size(36, 23);
                this.labelEditBtn.TabIndex = 5;
                this.labelEditBtn.Tag = "";
                this.labelEditBtn.Text = "...";
                this.labelEditBtn.UseVisualStyleBackColor = true;
                this.labelEditBtn.Click += new System.EventHandler(this.labelEditBtn_Click);
                // 
                // countryCb
                // 
                this.countryCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                this.countryCb.FormattingEnabled = true;
                this.countryCb.Location = new System.Drawing.Point(100, 61);
                this.countryCb.Name = "countryCb";
                this.countryCb.Size = new System.Drawing.Size(150, 21);
                this.countryCb.TabIndex = 4;
                this.countryCb.Tag = "";
                this.countryCb.SelectedIndexChanged += new System.EventHandler(this.countryCb_SelectedIndexChanged);
                // 
                // labelLbl
                // 
                this.labelLbl.AutoSize = true;
                this.labelLbl.Location = new System.Drawing.Point(10, 64);
                this.labelLbl.Name = "labelLbl";
                this.labelLbl.Size = new System.Drawing.Size(69, 13);
                this.labelLbl.TabIndex = 3;
                this.labelLbl.Tag = "";
                this.labelLbl.Text = "Bezeichnung";
                // 
                // orderEditBtn
                // 
                this.orderEditBtn.Location = new System.Drawing.Point(13, 114);
                this.orderEditBtn.Name = "orderEditBtn";
                this.orderEditBtn.Size = new System.Drawing.Size(80, 23);
                this.orderEditBtn.TabIndex = 7;
                this.orderEditBtn.Text = "Artikel...";
                this.orderEditBtn.Click += new System.EventHandler(this.orderEditBtn_Click);
                // 
                // nbrLbl
                // 
                this.nbrLbl.AutoSize = true;
                this.nbrLbl.Location = new System.Drawing.Point(10, 146);
                this.nbrLbl.Name = "nbrLbl";
                this.nbrLbl.Size = new System.Drawing.Size(54, 13);
                this.nbrLbl.TabIndex = 9;
                this.nbrLbl.Text = "Stückzahl";
                // 
                // orderLbl
                // 
                this.orderLbl.AutoSize = true;
                this.orderLbl.Location = new System.Drawing.Point(99, 119);
                this.orderLbl.Name = "orderLbl";
                this.orderLbl.Size = new System.Drawing.Size(31, 13);
                this.orderLbl.TabIndex = 8;
                this.orderLbl.Text = "order";
                // 
                // nbrTb
                // 
                this.nbrTb.Location = new System.Drawing.Point(100, 143);
                this.nbrTb.Name = "nbrTb";
                this.nbrTb.Size = new System.Drawing.Size(100, 20);
                this.nbrTb.TabIndex = 10;
                this.nbrTb.Validating += new System.ComponentModel.CancelEventHandler(this.nbrTb_Validating);
                // 
                // txtgenBtn
                // 
                this.txtgenBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
                this.txtgenBtn.Image = global::QuavaNorSharp.Properties.Resources.Label_settings;
                this.txtgenBtn.Location = new System.Drawing.Point(13, 178);
                this.txtgenBtn.Margin = new System.Windows.Forms.Padding(1);
                this.txtgenBtn.Name = "txtgenBtn";
                this.txtgenBtn.Size = new System.Drawing.Size(40, 40);
                this.txtgenBtn.TabIndex = 11;
                this.txtgenBtn.Tag = "txtgenBtn";
                this.txtgenBtn.UseVisualStyleBackColor = true;
                this.txtgenBtn.Click += new System.EventHandler(this.txtgenBtn_Click);
                // 
                // BuildGroupEditDlg
                // 
                this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
                this.ClientSize = new System.Drawing.Size(419, 258);
                this.Controls.Add(this.orderEditBtn);
                this.Controls.Add(this.nbrLbl);
                this.Controls.Add(this.orderLbl);
                this.Controls.Add(this.nbrTb);
                this.Controls.Add(this.txtgenBtn);
                this.Controls.Add(this.nameTxtLbl);
                this.Controls.Add(this.labelTb);
                this.Controls.Add(this.newLbl);
                this.Controls.Add(this.labelEditBtn);
                this.Controls.Add(this.nameTb);
                this.Controls.Add(this.countryCb);
                this.Controls.Add(this.existLbl);
                this.Controls.Add(this.labelLbl);
                this.Controls.Add(this.existCb);
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
                this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
                this.Name = "BuildGroupEditDlg";
                this.Text = "Gruppe";
                this.Controls.SetChildIndex(this.existCb, 0);
                this.Controls.SetChildIndex(this.labelLbl, 0);
                this.Controls.SetChildIndex(this.existLbl, 0);
                this.Controls.SetChildIndex(this.countryCb, 0);
                this.Controls.SetChildIndex(this.panel4, 0);
                this.Controls.SetChildIndex(this.nameTb, 0);
                this.Controls.SetChildIndex(this.labelEditBtn, 0);
                this.Controls.SetChildIndex(this.newLbl, 0);
                this.Controls.SetChildIndex(this.labelTb, 0);
                this.Controls.SetChildIndex(this.nameTxtLbl, 0);
                this.Controls.SetChildIndex(this.txtgenBtn, 0);
                this.Controls.SetChildIndex(this.nbrTb, 0);
                this.Controls.SetChildIndex(this.orderLbl, 0);
                this.Controls.SetChildIndex(this.nbrLbl, 0);
                this.Controls.SetChildIndex(this.orderEditBtn, 0);
                this.panel4.ResumeLayout(false);
                this.ResumeLayout(false);
                this.PerformLayout();

            }
            #endregion

            private System.ComponentModel.IContainer components;
            private System.Windows.Forms.Label nameTxtLbl;
            private System.Windows.Forms.Label newLbl;
            private QuavaNorSharp.Controls.cplTextBox nameTb;
            private System.Windows.Forms.Label existLbl;
            private System.Windows.Forms.ComboBox existCb;
            private QuavaNorSharp.Controls.CplLabelTextBox labelTb;
            private QuavaNorSharp.Controls.CplLabelEditButton labelEditBtn;
            private QuavaNorSharp.Controls.CplCountryComboBox countryCb;
            private System.Windows.Forms.Label labelLbl;
            private System.Windows.Forms.Button orderEditBtn;
            private System.Windows.Forms.Label nbrLbl;
            private System.Windows.Forms.Label orderLbl;
            private QuavaNorSharp.Controls.cplTextBox nbrTb;
            private QuavaNorSharp.Controls.CplTxtgenButton txtgenBtn;
        }
    }
}
