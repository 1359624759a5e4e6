using QuavaNorSharp.Controls;
namespace QuavaNorSharp.Dialoge
{
    partial class TableTabgenDlg
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resourceManager = new System.ComponentModel.ComponentResourceManager(typeof(TableTabgenDlg));
            this.tabtypeLbl = new System.Windows.Forms.Label();
            this.lbl55 = new System.Windows.Forms.Label();
            this.countryCb = new QuavaNorSharp.Controls.CplCountryComboBox();
            this.lbl57 = new System.Windows.Forms.Label();
            this.TLRadio = new System.Windows.Forms.RadioButton();
            this.TRRadio = new System.Windows.Forms.RadioButton();
            this.unitCb = new QuavaNorSharp.Controls.CplComboBox();
            this.BLRadio = new System.Windows.Forms.RadioButton();
            this.BRRadio = new System.Windows.Forms.RadioButton();
            this.lbl59 = new System.Windows.Forms.Label();
            this.gb7 = new System.Windows.Forms.GroupBox();
            this.pagelenTb = new QuavaNorSharp.Controls.cplTextBox();
            this.lbl61 = new System.Windows.Forms.Label();
            this.pagedistTb = new QuavaNorSharp.Controls.cplTextBox();
            this.lbl63 = new System.Windows.Forms.Label();
            this.gb8 = new System.Windows.Forms.GroupBox();
            this.saveBtn = new System.Windows.Forms.Button();
            this.gb6 = new System.Windows.Forms.GroupBox();
            this.gb3 = new System.Windows.Forms.GroupBox();
            this.row512Chk = new System.Windows.Forms.CheckBox();
            this.gb2 = new System.Windows.Forms.GroupBox();
            this._4096Chk = new System.Windows.Forms.CheckBox();
            this._2048Chk = new System.Windows.Forms.CheckBox();
            this._1024Chk = new System.Windows.Forms.CheckBox();
            this._8388608Chk = new System.Windows.Forms.CheckBox();
            this.row1Chk = new System.Windows.Forms.CheckBox();
            this._32768Chk = new System.Windows.Forms.CheckBox();
            this._65536Chk = new System.Windows.Forms.CheckBox();
            this._131072Chk = new System.Windows.Forms.CheckBox();
            this._262144Chk = new System.Windows.Forms.CheckBox();
            this._524288Chk = new System.Windows.Forms.CheckBox();
            this.row2Chk = new System.Windows.Forms.CheckBox();
            this.gb1 = new System.Windows.Forms.GroupBox();
            this.headerDgv = new CplDataGridView();
            this.gb4 = new System.Windows.Forms.GroupBox();
            this.row4Chk = new System.Windows.Forms.CheckBox();
            this.row8Chk = new System.Windows.Forms.CheckBox();
            this.breakLbl = new System.Windows.Forms.Label();
            this.gb5 = new System.Windows.Forms.GroupBox();
            this.tabsortLb = new System.Windows.Forms.ListBox();
            this.resetBtn = new System.Windows.Forms.Button();
            this.tabSequDgv = new CplDataGridView();
            this.gb9 = new System.Windows.Forms.GroupBox();
            this.scaleTb = new QuavaNorSharp.Controls.cplTextBox();
            this.scalesCb = new System.Windows.Forms.ComboBox();
            this.scalesLbl = new System.Windows.Forms.Label();
            this.panel4.SuspendLayout();
            this.gb7.SuspendLayout();
            this.gb8.SuspendLayout();
            this.gb6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabSequDgv)).BeginInit();
            this.gb3.SuspendLayout();
            this.gb2.SuspendLayout();
            this.gb1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.headerDgv)).BeginInit();
            this.gb4.SuspendLayout();
            this.gb5.SuspendLayout();
            this.gb9.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(747, 836);
            this.panel4.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.panel4.TabIndex = 0;
            // 
            // tabtypeLbl
            // 
            this.tabtypeLbl.AutoSize = true;
            this.tabtypeLbl.Location = new System.Drawing.Point(16, 11);
            this.tabtypeLbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.tabtypeLbl.Name = "tabtypeLbl";
            this.tabtypeLbl.Size = new System.Drawing.Size(55, 17);
            this.tabtypeLbl.TabIndex = 38;
            this.tabtypeLbl.Text = "tabtype";
            // 
            // lbl55
            // 
            this.lbl55.AutoSize = true;
            this.lbl55.Location = new System.Drawing.Point(23, 28);
            this.lbl55.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl55.Name = "lbl55";
            this.lbl55.Size = new System.Drawing.Size(61, 17);
            this.lbl55.TabIndex = 0;
            this.lbl55.Text = "Sprache";
            // 
            // countryCb
            // 
            this.countryCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.countryCb.Location = new System.Drawing.Point(168, 25);
            this.countryCb.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.countryCb.Name = "countryCb";
            this.countryCb.Size = new System.Drawing.Size(132, 24);
            this.countryCb.TabIndex = 1;
            this.countryCb.SelectedIndexChanged += new System.EventHandler(this.countryCb_SelectedIndexChanged);
            // 
            // lbl57
            // 
            this.lbl57.AutoSize = true;
            this.lbl57.Location = new System.Drawing.Point(23, 62);
            this.lbl57.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl57.Name = "lbl57";
            this.lbl57.Size = new System.Drawing.Size(51, 17);
            this.lbl57.TabIndex = 2;
            this.lbl57.Text = "Einheit";
            // 
            // TLRadio
            // 
            this.TLRadio.AutoSize = true;
            this.TLRadio.Location = new System.Drawing.Point(20, 15);
            this.TLRadio.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.TLRadio.Name = "TLRadio";
            this.TLRadio.Size = new System.Drawing.Size(17, 16);
            this.TLRadio.TabIndex = 0;
            this.TLRadio.UseVisualStyleBackColor = true;
            this.TLRadio.CheckedChanged += new System.EventHandler(this.TLRadio_CheckedChanged);
            // 
            // TRRadio
            // 
            this.TRRadio.AutoSize = true;
            this.TRRadio.Location = new System.Drawing.Point(48, 15);
            this.TRRadio.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.TRRadio.Name = "TRRadio";
            this.TRRadio.Size = new System.Drawing.Size(17, 16);
            this.TRRadio.TabIndex = 1;
            this.TRRadio.UseVisualStyleBackColor = true;
            this.TRRadio.CheckedChanged += new System.EventHandler(this.TRRadio_CheckedChanged);
            // 
            // unitCb
            // 
            this.unitCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.unitCb.Location = new System.Drawing.Point(168, 58);
            this.unitCb.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.unitCb.Name = "unitCb";
            this.unitCb.Size = new System.Drawing.Size(132, 24);
            this.unitCb.TabIndex = 3;
            this.unitCb.SelectedIndexChanged += new System.EventHandler(this.unitCb_SelectedIndexChanged);
            // 
            // BLRadio
            // 
            this.BLRadio.AutoSize = true;
            this.BLRadio.Location = new System.Drawing.Point(20, 43);
            this.BLRadio.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.BLRadio.Name = "BLRadio";
            this.BLRadio.Size = new System.Drawing.Size(17, 16);
            this.BLRadio.TabIndex = 2;
            this.BLRadio.UseVisualStyleBackColor = true;
            this.BLRadio.CheckedChanged += new System.EventHandler(this.BLRadio_CheckedChanged);
            // 
            // BRRadio
            // 
            this.BRRadio.AutoSize = true;
            this.BRRadio.Location = new System.Drawing.Point(48, 43);
            this.BRRadio.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.BRRadio.Name = "BRRadio";
            this.BRRadio.Size = new System.Drawing.Size(17, 16);
            this.BRRadio.TabIndex = 3;
            this.BRRadio.UseVisualStyleBackColor = true;
            this.BRRadio.CheckedChanged += new System.EventHandler(this.BRRadio_CheckedChanged);
            // 
            // lbl59
            // 
            this.lbl59.AutoSize = true;
            this.lbl59.Location = new System.Drawing.Point(23, 95);
            this.lbl59.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl59.Name = "lbl59";
            this.lbl59.Size = new System.Drawing.Size(83, 17);
            this.lbl59.TabIndex = 4;
            this.lbl59.Text = "Seitenlänge";
            // 
            // gb7
            // 
            this.gb7.Controls.Add(this.lbl55);
            this.gb7.Controls.Add(this.countryCb);
            this.gb7.Controls.Add(this.lbl57);
            this.gb7.Controls.Add(this.unitCb);
            this.gb7.Controls.Add(this.lbl59);
            this.gb7.Controls.Add(this.pagelenTb);
            this.gb7.Controls.Add(this.lbl61);
            this.gb7.Controls.Add(this.pagedistTb);
            this.gb7.Controls.Add(this.lbl63);
            this.gb7.Controls.Add(this.gb8);
            this.gb7.Location = new System.Drawing.Point(735, 194);
            this.gb7.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gb7.Name = "gb7";
            this.gb7.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gb7.Size = new System.Drawing.Size(320, 246);
            this.gb7.TabIndex = 45;
            this.gb7.TabStop = false;
            this.gb7.Text = "Tabelle";
            // 
            // pagelenTb
            // 
            this.pagelenTb.Location = new System.Drawing.Point(168, 91);
            this.pagelenTb.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pagelenTb.Name = "pagelenTb";
            this.pagelenTb.Size = new System.Drawing.Size(132, 22);
            this.pagelenTb.TabIndex = 5;
            this.pagelenTb.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.pagelenTb.Validating += new System.ComponentModel.CancelEventHandler(this.pagelenTb_Validating);
            // 
            // lbl61
            // 
            this.lbl61.AutoSize = true;
            this.lbl61.Location = new System.Drawing.Point(23, 127);
            this.lbl61.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl61.Name = "lbl61";
            this.lbl61.Size = new System.Drawing.Size(99, 17);
            this.lbl61.TabIndex = 6;
            this.lbl61.Text = "Seitenabstand";
            // 
            // pagedistTb
            // 
            this.pagedistTb.Location = new System.Drawing.Point(168, 123);
            this.pagedistTb.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pagedistTb.Name = "pagedistTb";
            this.pagedistTb.Size = new System.Drawing.Size(132, 22);
            this.pagedistTb.TabIndex = 7;
            this.pagedistTb.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.pagedistTb.Validating += new System.ComponentModel.CancelEventHandler(this.pagedistTb_Validating);
            // 
            // lbl63
            // 
            this.lbl63.AutoSize = true;
            this.lbl63.Location = new System.Drawing.Point(23, 159);
            this.lbl63.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl63.Name = "lbl63";
            this.lbl63.Size = new System.Drawing.Size(77, 17);
            this.lbl63.TabIndex = 8;
            this.lbl63.Text = "Basispunkt";
            // 
            // gb8
            // 
            this.gb8.Controls.Add(this.TLRadio);
            this.gb8.Controls.Add(this.TRRadio);
            this.gb8.Controls.Add(this.BLRadio);
            this.gb8.Controls.Add(this.BRRadio);
            this.gb8.Location = new System.Drawing.Point(168, 155);
            this.gb8.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gb8.Name = "gb8";
            this.gb8.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gb8.Size = new System.Drawing.Size(84, 74);
            this.gb8.TabIndex = 9;
            this.gb8.TabStop = false;
            // 
            // saveBtn
            // 
            this.saveBtn.Location = new System.Drawing.Point(747, 753);
            this.saveBtn.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.saveBtn.Name = "saveBtn";
            this.saveBtn.Size = new System.Drawing.Size(308, 28);
            this.saveBtn.TabIndex = 46;
            this.saveBtn.Text = "Einstellungen speichern...";
            this.saveBtn.Click += new System.EventHandler(this.saveBtn_Click);
            // 
            // gb6
            // 
            this.gb6.Controls.Add(this.tabSequDgv);
            this.gb6.Location = new System.Drawing.Point(344, 194);
            this.gb6.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gb6.Name = "gb6";
            this.gb6.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gb6.Size = new System.Drawing.Size(383, 623);
            this.gb6.TabIndex = 40;
            this.gb6.TabStop = false;
            this.gb6.Text = "Spalten";
            // 
            // gb3
            // 
            this.gb3.Controls.Add(this.row2Chk);
            this.gb3.Controls.Add(this.row512Chk);
            this.gb3.Location = new System.Drawing.Point(16, 502);
            this.gb3.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gb3.Name = "gb3";
            this.gb3.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gb3.Size = new System.Drawing.Size(320, 86);
            this.gb3.TabIndex = 42;
            this.gb3.TabStop = false;
            this.gb3.Text = "Kopfzeile";
            // 
            // row512Chk
            // 
            this.row512Chk.AutoSize = true;
            this.row512Chk.Location = new System.Drawing.Point(57, 44);
            this.row512Chk.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.row512Chk.Name = "row512Chk";
            this.row512Chk.Size = new System.Drawing.Size(73, 21);
            this.row512Chk.TabIndex = 1;
            this.row512Chk.Text = "Einheit";
            this.row512Chk.UseVisualStyleBackColor = true;
            this.row512Chk.CheckedChanged += new System.EventHandler(this.row512Chk_CheckedChanged);
            // 
            // gb2
            // 
            this.gb2.Controls.Add(this._4096Chk);
            this.gb2.Controls.Add(this._2048Chk);
            this.gb2.Controls.Add(this._1024Chk);
            this.gb2.Controls.Add(this._8388608Chk);
            this.gb2.Controls.Add(this.row1Chk);
            this.gb2.Controls.Add(this._32768Chk);
            this.gb2.Controls.Add(this._65536Chk);
            this.gb2.Controls.Add(this._131072Chk);
            this.gb2.Controls.Add(this._262144Chk);
            this.gb2.Controls.Add(this._524288Chk);
            this.gb2.Location = new System.Drawing.Point(16, 194);
            this.gb2.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gb2.Name = "gb2";
            this.gb2.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gb2.Size = new System.Drawing.Size(320, 299);
            this.gb2.TabIndex = 41;
            this.gb2.TabStop = false;
            this.gb2.Text = "Titelzeile";
            // 
            // _4096Chk
            // 
            this._4096Chk.AutoSize = true;
            this._4096Chk.Location = new System.Drawing.Point(87, 213);
            this._4096Chk.Margin = new System.Windows.Forms.Padding(4);
            this._4096Chk.Name = "_4096Chk";
            this._4096Chk.Size = new System.Drawing.Size(112, 21);
            this._4096Chk.TabIndex = 9;
            this._4096Chk.Text = "Bezeichnung";
            this._4096Chk.UseVisualStyleBackColor = true;
            this._4096Chk.CheckedChanged += new System.EventHandler(this._4096Chk_CheckedChanged);
            // 
            // _2048Chk
            // 
            this._2048Chk.AutoSize = true;
            this._2048Chk.Location = new System.Drawing.Point(87, 159);
            this._2048Chk.Margin = new System.Windows.Forms.Padding(4);
            this._2048Chk.Name = "_2048Chk";
            this._2048Chk.Size = new System.Drawing.Size(112, 21);
            this._2048Chk.TabIndex = 8;
            this._2048Chk.Text = "Bezeichnung";
            this._2048Chk.UseVisualStyleBackColor = true;
            this._2048Chk.CheckedChanged += new System.EventHandler(this._2048Chk_CheckedChanged);
            // 
            // _1024Chk
            // 
            this._1024Chk.AutoSize = true;
            this._1024Chk.Location = new System.Drawing.Point(87, 101);
            this._1024Chk.Margin = new System.Windows.Forms.Padding(4);
            this._1024Chk.Name = "_1024Chk";
            this._1024Chk.Size = new System.Drawing.Size(112, 21);
            this._1024Chk.TabIndex = 7;
            this._1024Chk.Text = "Bezeichnung";
            this._1024Chk.UseVisualStyleBackColor = true;
            this._1024Chk.CheckedChanged += new System.EventHandler(this._1024Chk_CheckedChanged);
            // 
            // _8388608Chk
            // 
            this._8388608Chk.AutoSize = true;
            this._8388608Chk.Location = new System.Drawing.Point(57, 184);
            this._8388608Chk.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this._8388608Chk.Name = "_8388608Chk";
            this._8388608Chk.Size = new System.Drawing.Size(78, 21);
            this._8388608Chk.TabIndex = 6;
            this._8388608Chk.Text = "Gruppe";
            this._8388608Chk.UseVisualStyleBackColor = true;
            this._8388608Chk.CheckedChanged += new System.EventHandler(this._8388608Chk_CheckedChanged);
            // 
            // row1Chk
            // 
            this.row1Chk.AutoSize = true;
            this.row1Chk.Location = new System.Drawing.Point(27, 25);
            this.row1Chk.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.row1Chk.Name = "row1Chk";
            this.row1Chk.Size = new System.Drawing.Size(18, 17);
            this.row1Chk.TabIndex = 0;
            this.row1Chk.UseVisualStyleBackColor = true;
            this.row1Chk.CheckedChanged += new System.EventHandler(this.row1Chk_CheckedChanged);
            // 
            // _32768Chk
            // 
            this._32768Chk.AutoSize = true;
            this._32768Chk.Location = new System.Drawing.Point(57, 44);
            this._32768Chk.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this._32768Chk.Name = "_32768Chk";
            this._32768Chk.Size = new System.Drawing.Size(112, 21);
            this._32768Chk.TabIndex = 1;
            this._32768Chk.Text = "Bezeichnung";
            this._32768Chk.UseVisualStyleBackColor = true;
            this._32768Chk.CheckedChanged += new System.EventHandler(this._32768Chk_CheckedChanged);
            // 
            // _65536Chk
            // 
            this._65536Chk.AutoSize = true;
            this._65536Chk.Location = new System.Drawing.Point(57, 72);
            this._65536Chk.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this._65536Chk.Name = "_65536Chk";
            this._65536Chk.Size = new System.Drawing.Size(76, 21);
            this._65536Chk.TabIndex = 2;
            this._65536Chk.Text = "Auftrag";
            this._65536Chk.UseVisualStyleBackColor = true;
            this._65536Chk.CheckedChanged += new System.EventHandler(this._65536Chk_CheckedChanged);
            // 
            // _131072Chk
            // 
            this._131072Chk.AutoSize = true;
            this._131072Chk.Location = new System.Drawing.Point(57, 130);
            this._131072Chk.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this._131072Chk.Name = "_131072Chk";
            this._131072Chk.Size = new System.Drawing.Size(98, 21);
            this._131072Chk.TabIndex = 3;
            this._131072Chk.Text = "Teilauftrag";
            this._131072Chk.UseVisualStyleBackColor = true;
            this._131072Chk.CheckedChanged += new System.EventHandler(this._131072Chk_CheckedChanged);
            // 
            // _262144Chk
            // 
            this._262144Chk.AutoSize = true;
            this._262144Chk.Location = new System.Drawing.Point(57, 242);
            this._262144Chk.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this._262144Chk.Name = "_262144Chk";
            this._262144Chk.Size = new System.Drawing.Size(83, 21);
            this._262144Chk.TabIndex = 4;
            this._262144Chk.Text = "Angebot";
            this._262144Chk.UseVisualStyleBackColor = true;
            this._262144Chk.CheckedChanged += new System.EventHandler(this._262144Chk_CheckedChanged);
            // 
            // _524288Chk
            // 
            this._524288Chk.AutoSize = true;
            this._524288Chk.Location = new System.Drawing.Point(57, 271);
            this._524288Chk.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this._524288Chk.Name = "_524288Chk";
            this._524288Chk.Size = new System.Drawing.Size(71, 21);
            this._524288Chk.TabIndex = 5;
            this._524288Chk.Text = "Datum";
            this._524288Chk.UseVisualStyleBackColor = true;
            this._524288Chk.CheckedChanged += new System.EventHandler(this._524288Chk_CheckedChanged);
            // 
            // row2Chk
            // 
            this.row2Chk.AutoSize = true;
            this.row2Chk.Location = new System.Drawing.Point(27, 25);
            this.row2Chk.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.row2Chk.Name = "row2Chk";
            this.row2Chk.Size = new System.Drawing.Size(18, 17);
            this.row2Chk.TabIndex = 0;
            this.row2Chk.UseVisualStyleBackColor = true;
            this.row2Chk.CheckedChanged += new System.EventHandler(this.row2Chk_CheckedChanged);
            // 
            // gb1
            // 
            this.gb1.Controls.Add(this.headerDgv);
            this.gb1.Location = new System.Drawing.Point(16, 34);
            this.gb1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gb1.Name = "gb1";
            this.gb1.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gb1.Size = new System.Drawing.Size(1037, 149);
            this.gb1.TabIndex = 39;
            this.gb1.TabStop = false;
            this.gb1.Text = "Tabellenkopf";
            // 
            // headerDgv
            // 
            this.headerDgv.AllowDrop = true;
            this.headerDgv.AllowUserToAddRows = false;
            this.headerDgv.AllowUserToDeleteRows = false;
            this.headerDgv.AllowUserToResizeColumns = false;
            this.headerDgv.AllowUserToResizeRows = false;
            this.headerDgv.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.headerDgv.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.headerDgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.headerDgv.Location = new System.Drawing.Point(27, 26);
            this.headerDgv.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.headerDgv.Name = "headerDgv";
            this.headerDgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.headerDgv.Size = new System.Drawing.Size(993, 102);
            this.headerDgv.TabIndex = 0;
            // 
            // gb4
            // 
            this.gb4.Controls.Add(this.row4Chk);
            this.gb4.Controls.Add(this.row8Chk);
            this.gb4.Controls.Add(this.breakLbl);
            this.gb4.Location = new System.Drawing.Point(16, 596);
            this.gb4.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gb4.Name = "gb4";
            this.gb4.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gb4.Size = new System.Drawing.Size(320, 112);
            this.gb4.TabIndex = 43;
            this.gb4.TabStop = false;
            this.gb4.Text = "Summe";
            // 
            // row4Chk
            // 
            this.row4Chk.AutoSize = true;
            this.row4Chk.Location = new System.Drawing.Point(27, 23);
            this.row4Chk.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.row4Chk.Name = "row4Chk";
            this.row4Chk.Size = new System.Drawing.Size(77, 21);
            this.row4Chk.TabIndex = 0;
            this.row4Chk.Text = "Summe";
            this.row4Chk.UseVisualStyleBackColor = true;
            this.row4Chk.CheckedChanged += new System.EventHandler(this.row4Chk_CheckedChanged);
            // 
            // row8Chk
            // 
            this.row8Chk.AutoSize = true;
            this.row8Chk.Location = new System.Drawing.Point(27, 51);
            this.row8Chk.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.row8Chk.Name = "row8Chk";
            this.row8Chk.Size = new System.Drawing.Size(134, 21);
            this.row8Chk.TabIndex = 1;
            this.row8Chk.Text = "Zwischensumme";
            this.row8Chk.UseVisualStyleBackColor = true;
            this.row8Chk.CheckedChanged += new System.EventHandler(this.row8Chk_CheckedChanged);
            // 
            // breakLbl
            // 
            this.breakLbl.AutoSize = true;
            this.breakLbl.Location = new System.Drawing.Point(27, 79);
            this.breakLbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.breakLbl.Name = "breakLbl";
            this.breakLbl.Size = new System.Drawing.Size(44, 17);
            this.breakLbl.TabIndex = 2;
            this.breakLbl.Text = "break";
            // 
            // gb5
            // 
            this.gb5.Controls.Add(this.tabsortLb);
            this.gb5.Location = new System.Drawing.Point(20, 716);
            this.gb5.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gb5.Name = "gb5";
            this.gb5.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gb5.Size = new System.Drawing.Size(316, 101);
            this.gb5.TabIndex = 44;
            this.gb5.TabStop = false;
            this.gb5.Text = "Sortierung";
            // 
            // tabsortLb
            // 
            this.tabsortLb.ItemHeight = 16;
            this.tabsortLb.Location = new System.Drawing.Point(23, 23);
            this.tabsortLb.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabsortLb.Name = "tabsortLb";
            this.tabsortLb.Size = new System.Drawing.Size(267, 68);
            this.tabsortLb.TabIndex = 0;
            this.tabsortLb.SelectedIndexChanged += new System.EventHandler(this.tabsortLb_SelectedIndexChanged);
            // 
            // resetBtn
            // 
            this.resetBtn.Location = new System.Drawing.Point(747, 789);
            this.resetBtn.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.resetBtn.Name = "resetBtn";
            this.resetBtn.Size = new System.Drawing.Size(308, 28);
            this.resetBtn.TabIndex = 47;
            this.resetBtn.Text = "Reset";
            this.resetBtn.Click += new System.EventHandler(this.resetBtn_Click);
            // 
            // tabSequDgv
            // 
            this.tabSequDgv.AllowDrop = true;
            this.tabSequDgv.AllowUserToAddRows = false;
            this.tabSequDgv.AllowUserToDeleteRows = false;
            this.tabSequDgv.AllowUserToResizeColumns = false;
            this.tabSequDgv.AllowUserToResizeRows = false;
            this.tabSequDgv.BackgroundColor = System.Drawing.SystemColors.Window;
            this.tabSequDgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tabSequDgv.Location = new System.Drawing.Point(27, 26);
            this.tabSequDgv.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabSequDgv.MultiSelect = false;
            this.tabSequDgv.Name = "tabSequDgv";
            this.tabSequDgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.tabSequDgv.Size = new System.Drawing.Size(327, 572);
            this.tabSequDgv.TabIndex = 0;
            this.tabSequDgv.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.tabSequDgv_CellEndEdit);
            this.tabSequDgv.DragDrop += new System.Windows.Forms.DragEventHandler(this.tabSequDgv_DragDrop);
            // 
            // gb9
            // 
            this.gb9.Controls.Add(this.scaleTb);
            this.gb9.Controls.Add(this.scalesCb);
            this.gb9.Controls.Add(this.scalesLbl);
            this.gb9.Location = new System.Drawing.Point(735, 448);
            this.gb9.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gb9.Name = "gb9";
            this.gb9.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gb9.Size = new System.Drawing.Size(320, 66);
            this.gb9.TabIndex = 48;
            this.gb9.TabStop = false;
            this.gb9.Text = "Skalierung";
            // 
            // scaleTb
            // 
            this.scaleTb.Location = new System.Drawing.Point(208, 23);
            this.scaleTb.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.scaleTb.Name = "scaleTb";
            this.scaleTb.Size = new System.Drawing.Size(92, 22);
            this.scaleTb.TabIndex = 4;
            this.scaleTb.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.scaleTb.Validating += new System.ComponentModel.CancelEventHandler(this.scaleTb_Validating);
            // 
            // scalesCb
            // 
            this.scalesCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.scalesCb.FormattingEnabled = true;
            this.scalesCb.Location = new System.Drawing.Point(107, 23);
            this.scalesCb.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.scalesCb.Name = "scalesCb";
            this.scalesCb.Size = new System.Drawing.Size(92, 24);
            this.scalesCb.TabIndex = 3;
            this.scalesCb.SelectedIndexChanged += new System.EventHandler(this.scalesCb_SelectedIndexChanged);
            // 
            // scalesLbl
            // 
            this.scalesLbl.AutoSize = true;
            this.scalesLbl.Location = new System.Drawing.Point(23, 28);
            this.scalesLbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.scalesLbl.Name = "scalesLbl";
            this.scalesLbl.Size = new System.Drawing.Size(63, 17);
            this.scalesLbl.TabIndex = 2;
            this.scalesLbl.Text = "Maßstab";
            // 
            // TableTabgenDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1071, 875);
            this.Controls.Add(this.gb9);
            this.Controls.Add(this.tabtypeLbl);
            this.Controls.Add(this.gb7);
            this.Controls.Add(this.saveBtn);
            this.Controls.Add(this.gb6);
            this.Controls.Add(this.gb3);
            this.Controls.Add(this.gb2);
            this.Controls.Add(this.gb1);
            this.Controls.Add(this.gb4);
            this.Controls.Add(this.gb5);
            this.Controls.Add(this.resetBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resourceManager.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Name = "TableTabgenDlg";
            this.Text = "Einstellungen Tabelle";
            this.Load += new System.EventHandler(this.TableTabgenDlg_Load);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.resetBtn, 0);
            this.Controls.SetChildIndex(this.gb5, 0);
            this.Controls.SetChildIndex(this.gb4, 0);
            this.Controls.SetChildIndex(this.gb1, 0);
            this.Controls.SetChildIndex(this.gb2, 0);
            this.Controls.SetChildIndex(this.gb3, 0);
            this.Controls.SetChildIndex(this.gb6, 0);
            this.Controls.SetChildIndex(this.saveBtn, 0);
            this.Controls.SetChildIndex(this.gb7, 0);
            this.Controls.SetChildIndex(this.tabtypeLbl, 0);
            this.Controls.SetChildIndex(this.gb9, 0);
            this.panel4.ResumeLayout(false);
            this.gb7.ResumeLayout(false);
            this.gb7.PerformLayout();
            this.gb8.ResumeLayout(false);
            this.gb8.PerformLayout();
            this.gb6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabSequDgv)).EndInit();
            this.gb3.ResumeLayout(false);
            this.gb3.PerformLayout();
            this.gb2.ResumeLayout(false);
            this.gb2.PerformLayout();
            this.gb1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.headerDgv)).EndInit();
            this.gb4.ResumeLayout(false);
            this.gb4.PerformLayout();
            this.gb5.ResumeLayout(false);
            this.gb9.ResumeLayout(false);
            this.gb9.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label tabtypeLbl;
        private System.Windows.Forms.Label lbl55;
        private CplCountryComboBox countryCb;
        private System.Windows.Forms.Label lbl57;
        private System.Windows.Forms.RadioButton TLRadio;
        private System.Windows.Forms.RadioButton TRRadio;
        private CplComboBox unitCb;
        private System.Windows.Forms.RadioButton BLRadio;
        private System.Windows.Forms.RadioButton BRRadio;
        private System.Windows.Forms.Label lbl59;
        private System.Windows.Forms.GroupBox gb7;
        private cplTextBox pagelenTb;
        private System.Windows.Forms.Label lbl61;
        private cplTextBox pagedistTb;
        private System.Windows.Forms.Label lbl63;
        private System.Windows.Forms.GroupBox gb8;
        private System.Windows.Forms.Button saveBtn;
        private System.Windows.Forms.GroupBox gb6;
        private System.Windows.Forms.CheckBox _131072Chk;
        private System.Windows.Forms.CheckBox _262144Chk;
        private System.Windows.Forms.CheckBox _65536Chk;
        private System.Windows.Forms.CheckBox row1Chk;
        private System.Windows.Forms.CheckBox _32768Chk;
        private System.Windows.Forms.CheckBox _524288Chk;
        private System.Windows.Forms.CheckBox row2Chk;
        private System.Windows.Forms.GroupBox gb3;
        private System.Windows.Forms.CheckBox row512Chk;
        private System.Windows.Forms.GroupBox gb2;
        private System.Windows.Forms.GroupBox gb1;
        private System.Windows.Forms.GroupBox gb4;
        private System.Windows.Forms.CheckBox row4Chk;
        private System.Windows.Forms.CheckBox row8Chk;
        private System.Windows.Forms.Label breakLbl;
        private System.Windows.Forms.GroupBox gb5;
        private System.Windows.Forms.ListBox tabsortLb;
        private System.Windows.Forms.Button resetBtn;
        private QuavaNorSharp.Controls.CplDataGridView headerDgv;
        private QuavaNorSharp.Controls.CplDataGridView tabSequDgv;
        private System.Windows.Forms.GroupBox gb9;
        private cplTextBox scaleTb;
        private System.Windows.Forms.ComboBox scalesCb;
        private System.Windows.Forms.Label scalesLbl;
        private System.Windows.Forms.CheckBox _8388608Chk;
        private System.Windows.Forms.CheckBox _4096Chk;
        private System.Windows.Forms.CheckBox _2048Chk;
        private System.Windows.Forms.CheckBox _1024Chk;
    }
}
