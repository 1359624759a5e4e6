/*
 * Finishes setting up the statics dialog: dlg_rest_init gives the input text boxes their numeric
 * edit formats and fills them from m_current_statik, then rebuilds the load, support and result
 * grids one column at a time. It then picks bending or buckling result headers from
 * m_current_statik.m_euler and fills the output-order list, either with defaults or from a
 * configuration entry keyed by filename and stikname. Next it runs updateStatik twice around
 * InitBiegung or InitKnickung while m_fav is true, and ends by calling DoAll(-1). Every grid is
 * styled by column index, so each grid's InsertColumn order is part of the code's contract. The
 * method sets m_create at its end, so any later call takes the creation branch.
 */
using System;
using Cpl_Net;
using System.Linq;
using System.Drawing;
using System.Windows.Media;
using QuavaNorSharp.Models.Static;
using QuavaNorSharp.Basics;
using QuavaNorSharp.Properties;
using QuavaNorSharp.Controls;

using WTextBox = System.Windows.Controls.TextBox;
using WLabel = System.Windows.Controls.Label;
using WButton = System.Windows.Controls.Button;
using TabControl = System.Windows.Controls.TabControl;
using ListView = System.Windows.Controls.ListView;
using ColumnHeader = System.Windows.Forms.ColumnHeader;
using ListViewItem = System.Windows.Controls.ListViewItem;
using DataGrid = System.Windows.Controls.DataGrid;
using DataGridTextColumn = System.Windows.Controls.DataGridTextColumn;
using DataGridCell = System.Windows.Controls.DataGridCell;
using DataGridBoundColumn = System.Windows.Controls.DataGridBoundColumn;
using DataGridCheckBoxColumn = System.Windows.Controls.DataGridCheckBoxColumn;
using DataGridComboBoxColumn = System.Windows.Controls.DataGridComboBoxColumn;
using Button = System.Windows.Controls.Button;
using DataGridImageTextColumn = QuavaNorSharp.Controls.DataGridImageTextColumn;
using DataGridImageTextCell = QuavaNorSharp.Controls.DataGridImageTextCell;
using DataGridCheckboxComboboxColumn = QuavaNorSharp.Controls.DataGridCheckboxComboboxColumn;
using ComboBoxItem = System.Windows.Controls.ComboBoxItem;
using ContentAlignment = System.Drawing.ContentAlignment;

namespace QuavaNorSharp.Dialoge
{
    using Resources = QuavaNorSharp.Properties.Resources;
    #region Statik Dialog Functions and Events
    public partial class StatikDlg : CplForm
    {

        /// <summary>
        /// Builds the remaining controls in a fixed order: edit formats, then grid columns, then
        /// headers and output list, then the statik values. It reads m_current_statik, the unit
        /// fields, m_dlg_darstellung, filename and stikname with no fallback, so all of them must
        /// be set before it is called. The grids and result boxes are dereferenced without null
        /// checks, so they must exist by then too.
        /// </summary>
        public void dlg_rest_init()
        {
            lUnit base_, disp;
            // CheckUnit receives the drawing units before any of the database or dialog unit
            // fields are handed to the edit properties below.
            CheckUnit(m_zeichnungseinheiten);

            base_ = (lUnit)Cpl_Net.Main.lunits();
            cplEditProp ediprop = new cplEditProp();
            ediprop.type = cplTextBox.type.kString;

            // This general float property (flag 71) is shared by many boxes, and only its
            // precision changes between groups. The groups are Ix/Wx result boxes at 3 decimals,
            // then E-modulus, sigma and lambda0 at 2, then Ix/Wx input at 3, then the maximum
            // deflections at 0, then the four safety factors at 2. Each group gets the precision
            // that is in force when its setEditFlags call runs.
            ediprop = new cplEditProp();
            ediprop.type = cplTextBox.type.kFloat;
            ediprop.flag = 71;
            ediprop.prec = 3;

            // Length boxes take their number format from getFormat and store values in
            // m_db_einheiten. The display unit is set to m_dlgeinheiten_laenge for every
            // m_dlg_darstellung value except 1. For 1 it keeps whatever a fresh cplEditProp holds.
            cplEditProp ediprop_length = new cplEditProp();
            ediprop_length.type = cplTextBox.type.kFloat;
            ediprop_length.flag = 71;
            ediprop_length.prec = 3;
            ediprop_length.format = (lFormat)getFormat();
            ediprop_length.baseUnits = m_db_einheiten;
            if (m_dlg_darstellung != 1)
                ediprop_length.dispUnits = m_dlgeinheiten_laenge;

            cplEditProp ediprop_unit = new cplEditProp();
            ediprop_unit.type = cplTextBox.type.kFloat;
            ediprop_unit.flag = 71;
            ediprop_unit.prec = 3;

            ediprop_unit.baseUnits = m_ergebnis_einheiten;

            ediprop_unit.dispUnits = m_dlgeinheiten_durchbiegung;

            //eingabe_laenge
            if (TextBox_Bar_Laenge != null)
                TextBox_Bar_Laenge.setEditFlags(ediprop_length);

            // Each box is configured only if the field holds a control, so a layout that leaves
            // one of these boxes out is skipped instead of failing here.
            if (cplTextBox_Result_Ix_mind != null)
                cplTextBox_Result_Ix_mind.setEditFlags(ediprop);
            if (cplTextBox_Result_Ix_eingabe != null)
                cplTextBox_Result_Ix_eingabe.setEditFlags(ediprop);
            if (cplTextBox_Result_Wx_mind != null)
                cplTextBox_Result_Wx_mind.setEditFlags(ediprop);
            if (cplTextBox_Result_Wx_eingabe != null)
                cplTextBox_Result_Wx_eingabe.setEditFlags(ediprop);

            // The material values (E-modulus, sigma) and lambda0 are shown with two decimals.
            ediprop.prec = 2;

            if (TextBoxMat_emodul != null)
                TextBoxMat_emodul.setEditFlags(ediprop);

            if (TextBoxMatSigma != null)
                TextBoxMatSigma.setEditFlags(ediprop);

            if (cplTextBox_lambda0 != null)
                cplTextBox_lambda0.setEditFlags(ediprop);

            // Back to three decimals for the profile values Ix and Wx.
            ediprop.prec = 3;

            if (cplTextBox_Ix != null)
                cplTextBox_Ix.setEditFlags(ediprop);

            if (cplTextBox_Wx != null)
                cplTextBox_Wx.setEditFlags(ediprop);

            // Zero decimals, so both maximum-deflection boxes show whole numbers.
            ediprop.prec = 0;

            if (cplTextBox_max_Durchbiegung_beam != null)
                cplTextBox_max_Durchbiegung_beam.setEditFlags(ediprop);

            if (cplTextBox_max_Durchbiegung_cantilever != null)
                cplTextBox_max_Durchbiegung_cantilever.setEditFlags(ediprop);

            // The four safety factors use two decimals.
            ediprop.prec = 2;

            if (cplTextBox_sicherheit_material != null)
                cplTextBox_sicherheit_material.setEditFlags(ediprop);

            if (cplTextBox_sicherheit_Dauerbelastung != null)
                cplTextBox_sicherheit_Dauerbelastung.setEditFlags(ediprop);

            if (cplTextBox_sicherheit_Nutzbelastung != null)
                cplTextBox_sicherheit_Nutzbelastung.setEditFlags(ediprop);

            if (cplTextBox_sicherheit_Knickung != null)
                cplTextBox_sicherheit_Knickung.setEditFlags(ediprop);

            // The deflection limits for the beam and cantilever cases and the four safety factors
            // are copied straight from m_current_statik. These six boxes are called without the
            // null checks used above, so they must exist at this point.
            cplTextBox_max_Durchbiegung_beam.setVal(m_current_statik.m_max_durchbiegung_balken);
            cplTextBox_max_Durchbiegung_cantilever.setVal(m_current_statik.m_max_durchbiegung_konsole);

            cplTextBox_sicherheit_material.setVal(m_current_statik.m_material_sicherheit);
            cplTextBox_sicherheit_Dauerbelastung.setVal(m_current_statik.m_dz_sicherheit);
            cplTextBox_sicherheit_Nutzbelastung.setVal(m_current_statik.m_nz_sicherheit);
            cplTextBox_sicherheit_Knickung.setVal(m_current_statik.m_euler_sicherheit);


            Font SS_Text_Font = new System.Drawing.Font("Microsoft Sans Serif", 12.0f);
            ATH_ST_ImageText[] sslis = new ATH_ST_ImageText[2] {
                new ATH_ST_ImageText(Resources.ST_Typ1,Main.msgGet("ATH_FS_STATIK_001", "Eingespannter Träger mit Einzellast"),SS_Text_Font),
                new ATH_ST_ImageText(Resources.ST_Typ2,Main.msgGet("ATH_FS_STATIK_002", "Eingespannter Träger mit Strecklast"),SS_Text_Font)
            };


            #region Table Create

            // cp is the shared property for every length column in the input grids (Position,
            // Anfang, Länge, Trapezlänge, Abstand). It stores values in STA_BASIC_LENGTH and shows
            // them with three decimals, right-aligned, in the getFormat format. Only its flag
            // changes between these columns, to 77 or 79.
            CplColumnProp cp = new CplColumnProp();
            cp.type = CplDataGridView.DataType.kString; cp.flag = 8;
            cp.baseUnits = (lUnit)lUnit.STA_BASIC_LENGTH;

            if (m_dlg_darstellung == 0)
                cp.dispUnits = (lUnit)lUnit.STA_MM_LENGTH;

            cp.format = (lFormat)getFormat();

            if (m_dlg_darstellung == 0)
                cp.dispUnits = m_dlgeinheiten_laenge;

            cp.prec = 3; cp.type = CplDataGridView.DataType.kFloat;
            cp.align = CplColumnProp.ColumnAlign.A_MiddleRight;
            cp.flag = 77;
            cplDataGridView1_Load.AllowUserToResizeColumns = true;

            // cp3 serves every non-length column. Its type, precision and flag are reassigned
            // right before each InsertColumn that receives it, so the values a column gets are the
            // ones set just above its call.
            CplColumnProp cp3 = new CplColumnProp();
            cp3.type = CplDataGridView.DataType.kString; cp3.flag = 8;

            // The grid is cleared before columns are inserted, because the index-based styling
            // below assumes the first inserted column is index 0.
            cplDataGridView1_Load.Clear();
            // The object array passes the auto-size mode followed by two size values; the Name
            // column uses a fixed mode with 90 and 20.
            cplDataGridView1_Load.InsertColumn(Main.msgGet("ATH_FS_STATIK_020", "Name"), new object[] { System.Windows.Forms.DataGridViewAutoSizeColumnMode.None, 90, 20 }, CplDataGridView.ColumnType.kTextbox, null, cp3);


            cp3.type = CplDataGridView.DataType.kImage; cp3.flag = 8;
            // Column 1 holds an image rather than text, so cp3 is switched to kImage for this
            // column only.
            cplDataGridView1_Load.InsertColumn(Main.msgGet("ATH_FS_STATIK_021", "Type"), new object[] { System.Windows.Forms.DataGridViewAutoSizeColumnMode.None, 20, 20 }, CplDataGridView.ColumnType.kImage, null, cp3);



            cp3.type = CplDataGridView.DataType.kFloat; cp3.flag = 77;
            cp3.prec = 3;
            string postN = "m";
            string postUnitN = "";
            string name;

            name = Main.msgGet("ATH_FS_STATIK_203", "Position");
            postN = "m";
            postUnitN = "";
            // getUnitString combines the localized label with the unit suffix and writes the
            // header text into postUnitN. That result, not the bare label, becomes the column
            // header.
            getUnitString(name, postN, ref postUnitN, true);
            cp.flag = 77;
            // The Position column uses cp, so it shares the length units and format described
            // above.
            cplDataGridView1_Load.InsertColumn(postUnitN, new object[] { System.Windows.Forms.DataGridViewAutoSizeColumnMode.None, 80, 20 }, CplDataGridView.ColumnType.kTextbox, null, cp);



            // Force values in this grid are plain floats with one decimal and the unit suffix N.
            cp3.type = CplDataGridView.DataType.kFloat; cp3.prec = 1; cp3.flag = 77;
            name = Main.msgGet("ATH_FS_STATIK_026", "Kraft");
            postN = "N";
            getUnitString(name, postN, ref postUnitN, true);

            cplDataGridView1_Load.InsertColumn(postUnitN, new object[] { System.Windows.Forms.DataGridViewAutoSizeColumnMode.None, 80, 20 }, CplDataGridView.ColumnType.kTextbox, null, cp3);

            // The two localized load-kind names are kept in fields as well as in obj. The same obj
            // array then supplies the combobox items for the Lastart column of this grid, the
            // Verteilte grid and the Trapezlasten grid, so all three offer the same two choices.
            m_loaddauer = Main.msgGet("ATH_FS_STATIK_085", "Dauerlast");
            m_loadnutz = Main.msgGet("ATH_FS_STATIK_086", "Nutzlast");
            object[] obj = { m_loaddauer, m_loadnutz };

            cp3.type = CplDataGridView.DataType.kString; cp3.flag = 8;
            // Lastart is the only Fill column in this grid, so it takes up the remaining width.
            cplDataGridView1_Load.InsertColumn(Main.msgGet("ATH_FS_STATIK_156", "Lastart"), new object[] { System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill, 60, 30 }, CplDataGridView.ColumnType.kCombobox, obj, cp3);

            ((System.Windows.Forms.DataGridViewComboBoxColumn)cplDataGridView1_Load.Columns[4]).FlatStyle = System.Windows.Forms.FlatStyle.Flat;

            // The indexes follow insertion order: 0 Name, 1 Type image, 2 Position, 3 force, 4
            // Lastart combobox. The combobox cast just above also relies on index 4 being that
            // column. Reordering the InsertColumn calls would make it throw InvalidCastException.
            cplDataGridView1_Load.Columns[0].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            cplDataGridView1_Load.Columns[1].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            cplDataGridView1_Load.Columns[2].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            cplDataGridView1_Load.Columns[3].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            cplDataGridView1_Load.Columns[4].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;

            // Headers are centered in every column, whatever the alignment of the cells below
            // them.
            cplDataGridView1_Load.Columns[0].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            cplDataGridView1_Load.Columns[1].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            cplDataGridView1_Load.Columns[2].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            cplDataGridView1_Load.Columns[3].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            cplDataGridView1_Load.Columns[4].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;

            //rowAngabe
            cp3.type = CplDataGridView.DataType.kString; cp3.flag = 8;

            cp3.align = CplColumnProp.ColumnAlign.A_MiddleCenter;

            // The Verteilte grid is rebuilt with six columns: 0 Name, 1 Anfang, 2 Länge, 3 Kraft
            // 1, 4 Kraft 2, 5 Lastart.
            cplDataGridView1_Verteilte.Clear();
            cplDataGridView1_Verteilte.AllowUserToResizeColumns = true;
            cplDataGridView1_Verteilte.InsertColumn(Main.msgGet("ATH_FS_STATIK_020", "Name"), new object[] { System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill, 40, 20 }, CplDataGridView.ColumnType.kTextbox, null, cp3);

            // Localized names for the four load shapes (Verteilte, Dreieck, Trapez, Asymmetrisch)
            // are stored in m_load1 to m_load4.
            m_load1 = Main.msgGet("ATH_FS_STATIK_057", "Verteilte");
            m_load2 = Main.msgGet("ATH_FS_STATIK_058", "Dreieck");
            m_load3 = Main.msgGet("ATH_FS_STATIK_059", "Trapez");
            m_load4 = Main.msgGet("ATH_FS_STATIK_111", "Asymmetrisch");

            cp3.type = CplDataGridView.DataType.kFloat; cp3.flag = 77; cp3.prec = 3;
            string postN2 = Main.msgGet("ATH_FS_STATIK_022", "Anfang");
            postN = "m";
            postUnitN = "";
            getUnitString(postN2, postN, ref postUnitN, true);
            cp.flag = 77;
            // Anfang is a length column built from cp with flag 77.
            cplDataGridView1_Verteilte.InsertColumn(postUnitN, new object[] { System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill, 40, 20 }, CplDataGridView.ColumnType.kTextbox, null, cp);


            cp3.type = CplDataGridView.DataType.kFloat; cp3.prec = 3; cp3.flag = 77;
            string postN3 = Main.msgGet("ATH_FS_STATIK_027", "Länge");
            postN = "m";
            getUnitString(postN3, postN, ref postUnitN, true);
            cp.flag = 79;
            // Länge uses cp as well, but with flag 79 instead of 77. The flag stays at 79 until
            // the next length column resets it.
            cplDataGridView1_Verteilte.InsertColumn(postUnitN, new object[] { System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill, 40, 20 }, CplDataGridView.ColumnType.kTextbox, null, cp);

            cp3.type = CplDataGridView.DataType.kFloat; cp3.prec = 1; cp3.flag = 77;

            string f1_text_verteilt = Main.msgGet("ATH_FS_STATIK_201", "Kraft 1");

            postN = "N/m";
            // Both force columns here get the unit suffix N/m, and each header is rebuilt into
            // postUnitN.
            getUnitString(f1_text_verteilt, postN, ref postUnitN, true);
            f1_text_verteilt = f1_text_verteilt + " [" + postUnitN + "]";

            cplDataGridView1_Verteilte.InsertColumn(postUnitN, new object[] { System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill, 40, 20 }, CplDataGridView.ColumnType.kTextbox, null, cp3);


            cp3.type = CplDataGridView.DataType.kFloat; cp3.prec = 1; cp3.flag = 77;
            string f2_text_verteilt = Main.msgGet("ATH_FS_STATIK_140", "Kraft 2");

            postN = "N/m";
            getUnitString(f2_text_verteilt, postN, ref postUnitN, true);
            // Kraft 2 is given 60 rather than 40 as its first size value. The shape columns in the
            // other grids use 40.
            cplDataGridView1_Verteilte.InsertColumn(postUnitN, new object[] { System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill, 60, 20 }, CplDataGridView.ColumnType.kTextbox, null, cp3);


            cp3.type = CplDataGridView.DataType.kString; cp3.flag = 8;
            // The same obj array as in the first grid is used, so the load-kind choices match
            // across the grids.
            cplDataGridView1_Verteilte.InsertColumn(Main.msgGet("ATH_FS_STATIK_156", "Lastart"), new object[] { System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill, 60, 30 }, CplDataGridView.ColumnType.kCombobox, obj, cp3);

            ((System.Windows.Forms.DataGridViewComboBoxColumn)cplDataGridView1_Verteilte.Columns[5]).FlatStyle = System.Windows.Forms.FlatStyle.Flat;

            // The styling follows the same index map as the insertion: Name left, four numeric
            // columns right, Lastart combobox at 5 left. The FlatStyle cast above depends on
            // Lastart being column 5.
            cplDataGridView1_Verteilte.Columns[0].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            cplDataGridView1_Verteilte.Columns[1].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            cplDataGridView1_Verteilte.Columns[2].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            cplDataGridView1_Verteilte.Columns[3].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            cplDataGridView1_Verteilte.Columns[4].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            cplDataGridView1_Verteilte.Columns[5].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;

            cplDataGridView1_Verteilte.Columns[0].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            cplDataGridView1_Verteilte.Columns[1].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            cplDataGridView1_Verteilte.Columns[2].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            cplDataGridView1_Verteilte.Columns[3].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            cplDataGridView1_Verteilte.Columns[4].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            cplDataGridView1_Verteilte.Columns[5].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;

            // The Trapezlasten grid also has six columns: 0 Name, 1 Anfang, 2 Länge, 3 Kraft, 4
            // Trapezlänge, 5 Lastart.
            cplDataGridView1_Trapezlasten.Clear();
            cplDataGridView1_Trapezlasten.AllowUserToResizeColumns = true;

            cp3.type = CplDataGridView.DataType.kString; cp3.flag = 8;
            cplDataGridView1_Trapezlasten.InsertColumn(Main.msgGet("ATH_FS_STATIK_020", "Name"), new object[] { System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill, 40, 20 }, CplDataGridView.ColumnType.kTextbox, null, cp3);

            m_load1 = Main.msgGet("ATH_FS_STATIK_057", "Verteilte");
            m_load2 = Main.msgGet("ATH_FS_STATIK_058", "Dreieck");
            m_load3 = Main.msgGet("ATH_FS_STATIK_059", "Trapez");
            m_load4 = Main.msgGet("ATH_FS_STATIK_111", "Asymmetrisch");

            cp3.type = CplDataGridView.DataType.kFloat; cp3.flag = 77; cp3.prec = 3;
            postN2 = Main.msgGet("ATH_FS_STATIK_022", "Anfang");
            postN = "m";
            getUnitString(postN2, postN, ref postUnitN, true);
            cp.flag = 77;
            // Anfang again takes the shared length property with flag 77.
            cplDataGridView1_Trapezlasten.InsertColumn(postUnitN, new object[] { System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill, 40, 20 }, CplDataGridView.ColumnType.kTextbox, null, cp);


            cp3.type = CplDataGridView.DataType.kFloat; cp3.prec = 3; cp3.flag = 73;
            postN3 = Main.msgGet("ATH_FS_STATIK_027", "Länge");
            postN = "m";
            getUnitString(postN3, postN, ref postUnitN, true);
            cp.flag = 79;
            // Länge takes the length property with flag 79, matching the Länge column of the
            // Verteilte grid.
            cplDataGridView1_Trapezlasten.InsertColumn(postUnitN, new object[] { System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill, 40, 20 }, CplDataGridView.ColumnType.kTextbox, null, cp);


            //Column4
            cp3.type = CplDataGridView.DataType.kFloat; cp3.prec = 1; cp3.flag = 73;

            cp3.type = CplDataGridView.DataType.kFloat; cp3.prec = 1; cp3.flag = 79;
            postN2 = Main.msgGet("ATH_FS_STATIK_026", "Kraft");
            postN = "N/m";
            getUnitString(postN2, postN, ref postUnitN, true);
            // The force column takes cp3 as a one-decimal float with flag 79, and its header
            // carries the unit suffix N/m.
            cplDataGridView1_Trapezlasten.InsertColumn(postUnitN, new object[] { System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill, 40, 20 }, CplDataGridView.ColumnType.kTextbox, null, cp3);


            cp3.type = CplDataGridView.DataType.kFloat; cp3.prec = 1; cp3.flag = 73;
            postN2 = Main.msgGet("ATH_FS_STATIK_028", "Trapezlänge");
            postN = "m";
            getUnitString(postN2, postN, ref postUnitN, true);
            cp.flag = 77;
            // Trapezlänge is shown as a length through cp, with the flag reset to 77.
            cplDataGridView1_Trapezlasten.InsertColumn(postUnitN, new object[] { System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill, 60, 20 }, CplDataGridView.ColumnType.kTextbox, null, cp);

            cp3.type = CplDataGridView.DataType.kString; cp3.flag = 8;
            cplDataGridView1_Trapezlasten.InsertColumn(Main.msgGet("ATH_FS_STATIK_156", "Lastart"), new object[] { System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill, 60, 30 }, CplDataGridView.ColumnType.kCombobox, obj, cp3);

            ((System.Windows.Forms.DataGridViewComboBoxColumn)cplDataGridView1_Trapezlasten.Columns[5]).FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            // The index map matches the insertion order above. Column 5 is the Lastart combobox,
            // and the FlatStyle cast just above relies on that.
            cplDataGridView1_Trapezlasten.Columns[0].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            cplDataGridView1_Trapezlasten.Columns[1].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            cplDataGridView1_Trapezlasten.Columns[2].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            cplDataGridView1_Trapezlasten.Columns[3].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            cplDataGridView1_Trapezlasten.Columns[4].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            cplDataGridView1_Trapezlasten.Columns[5].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;

            cplDataGridView1_Trapezlasten.Columns[0].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            cplDataGridView1_Trapezlasten.Columns[1].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            cplDataGridView1_Trapezlasten.Columns[2].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            cplDataGridView1_Trapezlasten.Columns[3].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            cplDataGridView1_Trapezlasten.Columns[4].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            cplDataGridView1_Trapezlasten.Columns[5].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;

            cp3.type = CplDataGridView.DataType.kString; cp3.flag = 8;


            // The support grid has three columns: 0 Name, 1 Abstand (a length through cp), 2
            // support type combobox.
            cplDataGridView1_Support.Clear();
            cplDataGridView1_Support.AllowUserToResizeColumns = true;
            cplDataGridView1_Support.InsertColumn(Main.msgGet("ATH_FS_STATIK_023", "Name"), new object[] { System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill, 90, 20 }, CplDataGridView.ColumnType.kTextbox, null, cp3);


            cp3.type = CplDataGridView.DataType.kFloat;

            cp3.format = (lFormat)getFormat();
            cp3.flag = 109;

            cp3.prec = 3;
            postN2 = Main.msgGet("ATH_FS_STATIK_024", "Abstand");
            postN = "m";
            getUnitString(postN2, postN, ref postUnitN, true);
            cp.flag = 77;
            // Abstand is built from cp with flag 77, so distances share the length units and
            // format of the other grids.
            cplDataGridView1_Support.InsertColumn(postUnitN, new object[] { System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill, 90, 20 }, CplDataGridView.ColumnType.kTextbox, null, cp);



            string param = Main.msgGet("ATH_FS_STATIK_030", "eingespannt");
            string param2 = Main.msgGet("ATH_FS_STATIK_031", "gelenkig");

            // Only two support types are offered: the localized texts for eingespannt and
            // gelenkig.
            object[] objs3 = { param, param2 };
            cp3.type = CplDataGridView.DataType.kString; cp3.flag = 8;
            cplDataGridView1_Support.InsertColumn(Main.msgGet("ATH_FS_STATIK_025", "Type"), new object[] { System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill, 60, 30 }, CplDataGridView.ColumnType.kCombobox, objs3, cp3);

            ((System.Windows.Forms.DataGridViewComboBoxColumn)cplDataGridView1_Support.Columns[2]).FlatStyle = System.Windows.Forms.FlatStyle.Flat;

            // Styling by index: Name left, Abstand right, type combobox at 2 left. The cast above
            // expects the combobox at index 2.
            cplDataGridView1_Support.Columns[0].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            cplDataGridView1_Support.Columns[1].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            cplDataGridView1_Support.Columns[2].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;

            cplDataGridView1_Support.Columns[0].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            cplDataGridView1_Support.Columns[1].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            cplDataGridView1_Support.Columns[2].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;



            #endregion

            #region Ausgabe
            // The result grid is rebuilt with five columns: 0 Abschnitt, 1 Vorhanden, 2 Zulässig,
            // 3 Auslastung, 4 status image.
            cplDataGridView_Results.Clear();
            #region Column1
            // A fresh cp is created here, so the result columns do not pick up the flags set for
            // the input grids.
            cp = new CplColumnProp();
            cp.type = CplDataGridView.DataType.kString; cp.flag = 8;

            CplColumnProp cp2 = cp3;
            cp2.type = CplDataGridView.DataType.kString; cp2.flag = 8;

            cp.baseUnits = (lUnit)lUnit.STA_BASIC_LENGTH;
            cp.format = (lFormat)getFormat();

            // The result unit and precision follow m_dlg_darstellung. For mode 0, lengths are
            // shown in metres and cp2 has 2 decimals. For any other value, they are shown in
            // centimetres and cp2 has 1 decimal.
            if (m_dlg_darstellung == 0)
            {
                cp.dispUnits = (lUnit)lUnit.LUNIT_M;
                cp2.prec = 2;
            }
            else
            {
                cp.dispUnits = (lUnit)lUnit.LUNIT_CM;
                cp2.prec = 1;
            }

            // The Abschnitt column is text and takes the mode-dependent precision chosen just
            // above.
            cplDataGridView_Results.InsertColumn(Main.msgGet("ATH_FS_STATIK_045", "Abschnitt"), new object[] { System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill, 40, 20 }, CplDataGridView.ColumnType.kTextbox, null, cp2);

            cp.type = CplDataGridView.DataType.kFloat; cp.prec = 2;

            postN = Main.msgGet("ATH_FS_STATIK_158", "Vorhanden ");
            postN2 = "mm";
            getUnitString(postN, postN2, ref postUnitN, true);
            // The Vorhanden and Zulässig values are floats with two decimals. Their headers come
            // from getUnitString with the suffix mm.
            cplDataGridView_Results.InsertColumn(postUnitN, new object[] { System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill, 40, 20 }, CplDataGridView.ColumnType.kTextbox, null, cp);

            cp.type = CplDataGridView.DataType.kFloat; cp.prec = 2;
            postN = Main.msgGet("ATH_FS_STATIK_159", "Zulässig ");
            postN2 = "mm";
            getUnitString(postN, postN2, ref postUnitN, true);

            cplDataGridView_Results.InsertColumn(postUnitN, new object[] { System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill, 40, 20 }, CplDataGridView.ColumnType.kTextbox, null, cp);

            cp2.type = CplDataGridView.DataType.kString; cp2.flag = 8;
            cp2.prec = 2;
            // Auslastung is a string column and its header already includes the percent sign, so
            // getUnitString is not used for it.
            cplDataGridView_Results.InsertColumn(Main.msgGet("ATH_FS_STATIK_163", "Auslastung [%]"), new object[] { System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill, 40, 20 }, CplDataGridView.ColumnType.kTextbox, null, cp2);

            cp2.type = CplDataGridView.DataType.kImage; ; cp2.flag = 8;
            // The status image column gets an empty default header text.
            cplDataGridView_Results.InsertColumn(Main.msgGet("ATH_FS_STATIK_160", ""), new object[] { System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill, 20, 20 }, CplDataGridView.ColumnType.kImage, null, cp2);


            // Index map for the result grid: Abschnitt left, the three value columns right, image
            // centered.
            cplDataGridView_Results.Columns[0].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            cplDataGridView_Results.Columns[1].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            cplDataGridView_Results.Columns[2].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            cplDataGridView_Results.Columns[3].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            cplDataGridView_Results.Columns[4].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;

            cplDataGridView_Results.Columns[0].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            cplDataGridView_Results.Columns[1].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            cplDataGridView_Results.Columns[2].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            cplDataGridView_Results.Columns[3].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            cplDataGridView_Results.Columns[4].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            // Selection colors are set to the normal cell colors, so a selected row in the result
            // grid looks the same as an unselected one.
            cplDataGridView_Results.DefaultCellStyle.SelectionBackColor = cplDataGridView_Results.DefaultCellStyle.BackColor;
            cplDataGridView_Results.DefaultCellStyle.SelectionForeColor = cplDataGridView_Results.DefaultCellStyle.ForeColor;
            #endregion

            #region init_Ix_Wx
            // The headers depend on the calculation type. m_euler 0 selects the bending (Biegung)
            // headers, and any other value selects the buckling (Knickung) headers.
            if (m_current_statik.m_euler == 0) setResultHeaderBiegung();
            else setResultHeaderKnickung();

            CplColumnProp cp_begin = new CplColumnProp();

            #region Ix_Wx
            // The profile grid has five columns: 0 Profilwerte label, 1 Vorhanden, 2 Erfoderlich,
            // 3 Auslastung, 4 status image.
            cplDataGridView_Ix_Wx.Clear();

            postN2 = Main.msgGet("ATH_FS_STATIK_199", "Profilwerte");
            cp_begin.type = CplDataGridView.DataType.kString; cp_begin.flag = 8;
            cp_begin.prec = 3;
            // cp_begin is a separate property object for this grid. It is switched between string,
            // float and image before each column.
            cplDataGridView_Ix_Wx.InsertColumn(postN2, new object[] { System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill, 40, 20 }, CplDataGridView.ColumnType.kTextbox, null, cp_begin);

            postN = Main.msgGet("ATH_FS_STATIK_166", "Vorhanden");
            cp_begin.type = CplDataGridView.DataType.kFloat; cp_begin.flag = 8;
            cp_begin.prec = 3;
            postN2 = "cm4";
            postN2 = "cm⁴";
            // The two value columns are floats with three decimals and the unit suffix cm⁴. The
            // second assignment to postN2 replaces the plain "cm4".
            getUnitString(postN, postN2, ref postUnitN, true);
            cplDataGridView_Ix_Wx.InsertColumn(postN, new object[] { System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill, 40, 20 }, CplDataGridView.ColumnType.kTextbox, null, cp_begin);

            postN = Main.msgGet("ATH_FS_STATIK_165", "Erfoderlich");
            cp_begin.type = CplDataGridView.DataType.kFloat; cp_begin.flag = 8;
            cp_begin.prec = 3;
            postN2 = "cm4";
            postN2 = "cm⁴";
            getUnitString(postN, postN2, ref postUnitN, true);

            cplDataGridView_Ix_Wx.InsertColumn(postN, new object[] { System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill, 40, 20 }, CplDataGridView.ColumnType.kTextbox, null, cp_begin);

            cp_begin.type = CplDataGridView.DataType.kString; cp_begin.flag = 8;

            cp2.prec = 2;
            // Auslastung is a string column here, as in the result grid.
            cplDataGridView_Ix_Wx.InsertColumn(Main.msgGet("ATH_FS_STATIK_167", "Auslastung"), new object[] { System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill, 40, 20 }, CplDataGridView.ColumnType.kTextbox, null, cp_begin);
            cp_begin.type = CplDataGridView.DataType.kImage; ; cp_begin.flag = 8;
            // The status image column again gets an empty default header text.
            cplDataGridView_Ix_Wx.InsertColumn(Main.msgGet("ATH_FS_STATIK_168", ""), new object[] { System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill, 20, 20 }, CplDataGridView.ColumnType.kImage, null, cp_begin);

            // Index map: label centered, the two value columns and Auslastung right, image
            // centered.
            cplDataGridView_Ix_Wx.Columns[0].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            cplDataGridView_Ix_Wx.Columns[1].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            cplDataGridView_Ix_Wx.Columns[2].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            cplDataGridView_Ix_Wx.Columns[3].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            cplDataGridView_Ix_Wx.Columns[4].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;

            cplDataGridView_Ix_Wx.Columns[0].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            cplDataGridView_Ix_Wx.Columns[1].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            cplDataGridView_Ix_Wx.Columns[2].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            cplDataGridView_Ix_Wx.Columns[3].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            cplDataGridView_Ix_Wx.Columns[4].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;

            // Selection colors again equal the normal colors, so selecting a cell in the profile
            // grid shows no highlight.
            cplDataGridView_Ix_Wx.DefaultCellStyle.SelectionBackColor = cplDataGridView_Ix_Wx.DefaultCellStyle.BackColor;
            cplDataGridView_Ix_Wx.DefaultCellStyle.SelectionForeColor = cplDataGridView_Ix_Wx.DefaultCellStyle.ForeColor;
            #endregion
            #endregion
            #endregion

            #region InitStress
            // Stress-related setup is done in dlg_init_stress once all the grids above exist.
            dlg_init_stress();
            #endregion

            #region init_Output
            // The output list starts with a 40-pixel, left-aligned column with no header text.
            listView_Output.Columns.Add("", 40, System.Windows.Forms.HorizontalAlignment.Left);
            // The second column's width is the list width minus the first column, so together the
            // two columns fill the list. For example, a 300-pixel list gives 260 here.
            ColumnHeader ColumnHeader_1 = new ColumnHeader();
            ColumnHeader_1.Text = Main.msgGet("ATH_FS_STATIK_063", "Reihenfolge");
            ColumnHeader_1.Name = "Reihen";
            ColumnHeader_1.Width = listView_Output.Width - 40;
            // InitOutput runs before the second header is added.
            InitOutput();
            // The removal button stays hidden unless the configuration check at the end of the
            // method finds a saved entry for this file and statik.
            button_Vorgabe_entfernen.Hide();
            listView_Output.Columns.Add(ColumnHeader_1);
            #endregion

            #region FirstOpened
            // On a creation pass, defaults are generated. Otherwise a configuration entry is read,
            // unless an output setup already exists (m_output_is_set); in that case nothing is
            // loaded here.
            if (m_create)
            {
                // m_first stays true from here until the statik has been initialized below.
                m_first = true;
                createUser();

                // The radio buttons mirror m_euler: radioButton1_statik for bending (0),
                // radioButton2_statik for any other value. The matching headers are reapplied
                // after createUser.
                if (m_current_statik.m_euler == 0)
                {
                    radioButton2_statik.Checked = false;
                    radioButton1_statik.Checked = true;
                    setResultHeaderBiegung();
                }
                else
                {
                    radioButton1_statik.Checked = false;
                    radioButton2_statik.Checked = true;
                    setResultHeaderKnickung();
                }

                // The creation path builds its output list from SetDefaultOutputGen.
                SetDefaultOutputGen();

            }
            else if (!m_output_is_set)
            {
                // The entry is looked up by the pair (filename, stikname). If one exists, its GEN
                // sub-item supplies the output presets. If none exists, SetDefaultOutput fills the
                // list instead.
                DataItem di = Main.cfgGet(new object[2] { filename, stikname });
                if (di != null)
                {
                    DataKey dk = new DataKey(new object[1] { "GEN" });
                    DataItem di_gen = di.get(dk);
                    ATH_INT_Structool ath_int_gen = new ATH_INT_Structool();
                    // The presets go into separate lists and counts per mode:
                    // m_ausgabeListe/m_anzahl for bending,
                    // m_ausgabeListe_knickung/m_anzahl_knickung for buckling. Only the list for
                    // the current mode is filled.
                    if (m_current_statik.m_euler == 0)
                    {

                        ath_int_gen.getGenOutputDataVorgaben(di_gen, ref m_ausgabeListe, ref m_anzahl);
                    }
                    else
                    {
                        ath_int_gen.getGenOutputDataVorgaben(di_gen, ref m_ausgabeListe_knickung, ref m_anzahl_knickung);
                    }

                }
                else
                    SetDefaultOutput();

            }
            #endregion

            #region InitStatik
            // updateStatik runs once before and once after the mode-specific init, and m_fav is
            // true for both calls. That flag is cleared only after the second call.
            updateStatik();
            m_fav = true;

            if (m_current_statik.m_euler == 0)
            {
                // Bending mode enables cplModalPopup3 and cplModalPopup6. Buckling mode runs
                // InitKnickung and disables both.
                InitBiegung();
                cplModalPopup3.Enabled = true;
                cplModalPopup6.Enabled = true;
            }
            else
            {
                InitKnickung();
                cplModalPopup3.Enabled = false;
                cplModalPopup6.Enabled = false;
            }

            updateStatik();
            m_fav = false;

            // m_first is cleared only after both updateStatik calls, so those calls still see the
            // first-run state.
            m_first = false;

            // Both passes resize the columns, and the HeaderSize pass runs last, so the final
            // widths fit the header texts.
            listView_Output.AutoResizeColumns(System.Windows.Forms.ColumnHeaderAutoResizeStyle.ColumnContent);
            listView_Output.AutoResizeColumns(System.Windows.Forms.ColumnHeaderAutoResizeStyle.HeaderSize);

            // DoAll is called with -1 once everything above is in place.
            DoAll(-1);
            #endregion

            #region syncro FavCtrl
            // The save button of the favorites control is enabled on every run of this method.
            peldetroFavoritCtrl1.SaveBtn.Enabled = true;
            #endregion

            #region hide infotools
            // All four status icons start hidden.
            pictureBox1_error.Hide();
            pictureBox1_ok.Hide();
            pictureBox2_error.Hide();
            pictureBox2_ok.Hide();
            #endregion

            #region create dialog, check to create favorite from init or not
            // The same (filename, stikname) lookup as above decides whether the removal button
            // becomes visible.
            DataItem check_ = Main.cfgGet(new object[2] { filename, stikname });
            if (check_ != null)
                button_Vorgabe_entfernen.Show();
            // m_create is set at the end, so any later call of this method takes the creation
            // branch, with createUser and the default output list.
            m_create = true;
            #endregion


        }

    }
    #endregion
}
