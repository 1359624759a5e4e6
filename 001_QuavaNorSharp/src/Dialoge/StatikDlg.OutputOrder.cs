/*
 * Keeps the state of the structural-analysis dialog and manages which report sections are output
 * and in what order, for both the bending list (19 entries) and the buckling list (9 entries).
 * Each list is an int array paired with a string array of section labels, and
 * m_current_statik.m_euler decides which pair is in use. SetOutput, SetOutputKnickung,
 * SetDefaultOutputGen and the SetDefault methods fill the int arrays, and setOutputList turns the
 * active one into the rows of listView_Output. InitOutput must fill the label arrays before any
 * list is shown, because the rendering reads their Length. The file also sets the results-grid
 * headers, computes a lambda0 value from a material label and runs the dialog's first-time setup.
 */
using System;

using System.Windows.Forms;

using Cpl_Net;
using QuavaNorSharp.Interfaces;

using QuavaNorSharp.Models.Static;
using QuavaNorSharp.Basics;


namespace QuavaNorSharp.Dialoge
{
    public partial class StatikDlg : CplForm
    {
        IScene3D m_Scene3D;
        private AttributeMgr _stikData = new AttributeMgr("STIK");
        public ATH_INT_Structool m_structool = new ATH_INT_Structool();
        /// <summary>
        /// The dialog's own two objects, set by the constructor.
        /// </summary>
        public ATH_STD_Statik m_statik = null;
        /// <summary>
        /// Working copy of the analysis data: getStatik hands it back, and its m_euler field
        /// chooses between the bending and buckling output lists throughout this file.
        /// </summary>
        public ATH_STD_Statik m_current_statik = null;
        private ATH_STD_Result m_result = new ATH_STD_Result();
        private ATH_Draw_Statik_Gdx mygdx = new ATH_Draw_Statik_Gdx();
        public string m_dwg_folder = "";
        /// <summary>
        /// Cleared by SetStatik, so it stays true only while the dialog has not been given existing
        /// data.
        /// </summary>
        public bool m_create = true;
        private bool m_update_mat = true;
        private bool m_first = true;
        private bool m_draw_grafik = true;
        private bool m_compute_statik = true;


        private MatMgr m_matMgr = new MatMgr();
        MatProp m_matProp = new MatProp();

        /// <summary>
        /// Config names passed to Main.cfgGet by SetDefaultOutputGen to look up the stored default
        /// output order.
        /// </summary>
        string filename = "*ATH_OBJ_PROP*";
        string stikname = "*STIK*";

        public bool m_dwg = false;
        public bool m_pdf = false;

        string m_load1 = "";
        string m_load2 = "";
        string m_load3 = "";
        string m_load4 = "";

        lUnit m_zeichnungseinheiten = lUnit.MM;
        lUnit m_dlgeinheiten_laenge = lUnit.M;
        lUnit m_dlgeinheiten_durchbiegung = lUnit.MM;
        lUnit m_db_einheiten = lUnit.MM;
        lUnit m_ergebnis_einheiten = lUnit.M;

        /// <summary>
        /// Entry count for the bending output list; it matches the 19 slots below but is passed by
        /// ref to the config reader in SetDefaultOutputGen, which can change it.
        /// </summary>
        public int m_anzahl = 19;
        /// <summary>
        /// Encoded bending output order: the magnitude minus 1 indexes m_ausgabeListe_string, a
        /// negative value means the section is unchecked, and an added 100 puts the column-change
        /// marker in front of it; for example -105 shows label 4 unchecked with the marker.
        /// </summary>
        public int[] m_ausgabeListe = new int[19];
        /// <summary>
        /// Section labels for the bending list, filled by initoutputBiegung; slots left unfilled
        /// are null.
        /// </summary>
        public string[] m_ausgabeListe_string = new string[19];

        /// <summary>
        /// Same encoding as the bending list, but with 9 entries whose labels come from
        /// initoutputKnickung.
        /// </summary>
        public int m_anzahl_knickung = 9;
        public int[] m_ausgabeListe_knickung = new int[9];
        public string[] m_ausgabeListe_knickung_string = new string[9];

        /// <summary>
        /// Text placed in the first column of an output row when its encoded value is above 100 in
        /// magnitude.
        /// </summary>
        public string m_spaltenwechsel = "↩";
        private bool m_edit_mode_load = false;
        private bool m_edit_mode_support = false;
        private bool m_edit_mode_distributed = false;
        private bool m_edit_mode_trapez = false;
        private bool m_fav = false;
        private bool m_support_cancel = false;
        private bool m_point_load_cancel = false;
        private bool m_trapez_load_cancel = false;
        private bool m_distributed_load_cancel = false;

        private int m_last_support = -1;
        private int m_last_load = -1;
        private int m_last_trapez_load = -1;
        private int m_last_distributed = -1;
        private int m_last_trapez = -1;
        public int m_last_verteilte_column = 2;

        private int m_dlg_darstellung = 0;
        private string m_loaddauer = "";
        private string m_loadnutz = "";
        private string m_label_Sigma = "";

        private bool b_international = true;
        private string m_current_country = "";

        private double m_last_old_data = 0;
        /// <summary>
        /// Set by SetOutput and SetOutputKnickung once a caller has supplied an output order.
        /// </summary>
        private bool m_output_is_set = false;

        private DataGridViewRow m_support_row = null;
        private double m_last_support_data = 0;
        private double m_last_force_data = 0;
        private double m_last_trapez_data = 0;
        private double m_last_verteilte_data = 0;

        private System.ComponentModel.IContainer components;
        private QuavaNorSharp.Controls.CplDisplayImage cplDisplayImage1;
        private QuavaNorSharp.Controls.CplFlowLayoutForPopup cplFlowLayoutForPopup1;
        private QuavaNorSharp.Controls.CplModalPopup cplModalPopup1;
        private QuavaNorSharp.Controls.CplModalPopup cplModalPopup2;
        private System.Windows.Forms.Label label_balken_laenge;
        private QuavaNorSharp.Controls.cplTextBox TextBox_Bar_Laenge;
        private System.Windows.Forms.Button btn_mat_tree;
        private System.Windows.Forms.Label Label_B_Wx;
        private System.Windows.Forms.Button button_definiere_laenge;
        private QuavaNorSharp.Controls.cplTextBox TextBoxMat_emodul;
        private System.Windows.Forms.Button button_B_Querschnitt;
        private System.Windows.Forms.Label Label_B_Ix;
        private System.Windows.Forms.Label Label_B_Sigma;
        private System.Windows.Forms.Label lbl_mat;
        private System.Windows.Forms.Label Label_E_modul;
        private QuavaNorSharp.Controls.cplTextBox TextBoxMatSigma;
        private QuavaNorSharp.Controls.cplTextBox cplTextBox_Ix;
        private QuavaNorSharp.Controls.cplTextBox cplTextBox_Wx;
        private QuavaNorSharp.Controls.cplTextBox TextBoxBar_Laenge;
        private QuavaNorSharp.Controls.cplTextBox TextBoxMatEmodul;
        private QuavaNorSharp.Controls.cplTextBox TextBoxMatSigmazul;
        private System.Windows.Forms.Label label_result_Ix;
        private System.Windows.Forms.Label label_Result_wx;
        private QuavaNorSharp.Controls.CplModalPopup cplModalPopup4;
        private QuavaNorSharp.Controls.AthFavoritCtrl peldetroFavoritCtrl1;
        private QuavaNorSharp.Controls.CplTabControl cplTabControl1_Ergebnis;
        private System.Windows.Forms.TabPage tabPage_Ergebnis;
        private System.Windows.Forms.TabPage tabPage_Ausgabe;
        private QuavaNorSharp.Controls.CplDataGridView cplDataGridView1_Load;
        private QuavaNorSharp.Controls.CplDataGridView cplDataGridView1_Support;
        private System.Windows.Forms.Button button_stuetze_dazu;
        private System.Windows.Forms.Button button_L_Punnktlastdazu;
        private QuavaNorSharp.Controls.CplDataGridView cplDataGridView1_Verteilte;
        private System.Windows.Forms.Button button_L_Verteilte_dazu;
        private System.Windows.Forms.Button button_Vorgabe_speichern;
        private System.Windows.Forms.Button button_Vorgabe_entfernen;
        private System.Windows.Forms.Button button_stuetze_loeschen;
        private System.Windows.Forms.Button button_verteilte_loeschen;
        private System.Windows.Forms.Button button_Point_loeschen;
        private System.Windows.Forms.ListView listView_Output;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button_spaltenwechsel_ein_aus;
        private QuavaNorSharp.Controls.CplModalPopup cplModalPopup3;
        private System.Windows.Forms.Label label_Lastfallbezeichnung;
        private QuavaNorSharp.Controls.cplTextBox cplTextBox_sicherheit_Knickung;
        private QuavaNorSharp.Controls.cplTextBox cplTextBox_sicherheit_Nutzbelastung;
        private QuavaNorSharp.Controls.cplTextBox cplTextBox_sicherheit_Dauerbelastung;
        private QuavaNorSharp.Controls.cplTextBox cplTextBox_sicherheit_material;
        private QuavaNorSharp.Controls.cplTextBox cplTextBox_max_Durchbiegung_cantilever;
        private QuavaNorSharp.Controls.cplTextBox cplTextBox_max_Durchbiegung_beam;
        private System.Windows.Forms.Label label_Live_load_safety;
        private System.Windows.Forms.Label label_Deadload_safety;
        private QuavaNorSharp.Controls.CplModalPopup cplModalPopup5;
        private System.Windows.Forms.Label label_Knick_safety;
        private System.Windows.Forms.Label label_material_sicherheit;
        private System.Windows.Forms.Label label_Durchbiegung_Konsole;
        private System.Windows.Forms.Label label_Balken_durchbiegung;
        private System.Windows.Forms.GroupBox groupBox_Durchbiegung_Parameter;
        private System.Windows.Forms.GroupBox groupBox_Sicherheitsfaktoren;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label_durchbiegung_l;
        private System.Windows.Forms.GroupBox groupBox_Ergebnis_ix;
        private QuavaNorSharp.Controls.CplDataGridView cplDataGridView_Results;
        private System.Windows.Forms.PictureBox pictureBox2_ok;
        private System.Windows.Forms.PictureBox pictureBox2_error;
        private System.Windows.Forms.PictureBox pictureBox1_ok;
        private System.Windows.Forms.PictureBox pictureBox1_error;
        private System.Windows.Forms.Label label1_ix_auslastung;
        private QuavaNorSharp.Controls.CplLabelTextBox cplLabelTextBox1_Wx_zul;
        private QuavaNorSharp.Controls.CplLabelTextBox cplLabelTextBox1_Ix_zul;
        private QuavaNorSharp.Controls.cplTextBox cplTextBox_Result_Wx_mind;
        private QuavaNorSharp.Controls.cplTextBox cplTextBox_Result_Wx_eingabe;
        private System.Windows.Forms.Label label_Result_Ix_mind;
        private System.Windows.Forms.Label label_Result_Ix_Eingabe;
        private QuavaNorSharp.Controls.cplTextBox cplTextBox_Result_Ix_eingabe;
        private QuavaNorSharp.Controls.cplTextBox cplTextBox_Result_Ix_mind;
        private QuavaNorSharp.Controls.CplDataGridView cplDataGridView_Ix_Wx;
        private QuavaNorSharp.Controls.CplDataGridView cplDataGridView_Stress;
        private System.Windows.Forms.Button button_set_Gebrauchstauglichkeit;
        private System.Windows.Forms.Button button_set_tragfaehigkeit;
        private QuavaNorSharp.Controls.CplModalPopup cplModalPopup6;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private QuavaNorSharp.Controls.CplDataGridView cplDataGridView1_Trapezlasten;
        private System.Windows.Forms.Label label_wx_einheit;
        private System.Windows.Forms.Label label_ix_einheit;
        private System.Windows.Forms.Label label_sigma_einheit;
        private System.Windows.Forms.Label label_emodul_einheit;
        private System.Windows.Forms.RadioButton radioButton2_statik;
        private System.Windows.Forms.RadioButton radioButton1_statik;
        private System.Windows.Forms.GroupBox groupBox1_Berechne;
        private System.Windows.Forms.Label label_Querschnitt;
        private System.Windows.Forms.Label label_lambda0;
        private QuavaNorSharp.Controls.cplTextBox cplTextBox_lambda0;
        private QuavaNorSharp.Controls.CplLabelEditButton btn_label_edit;
        private System.Windows.Forms.Label label_lastfall;



        /// <summary>
        /// Creates two separate ATH_STD_Statik objects, so later edits to the working copy leave
        /// m_statik unchanged.
        /// </summary>
        public StatikDlg()
        {
            InitializeComponent();
            m_isInitialized = true;
            m_statik = new ATH_STD_Statik();
            m_current_statik = new ATH_STD_Statik();
        }

        /// <summary>
        /// Copies the given data into both the stored and the working object through set, and marks
        /// the dialog as not creating new data.
        /// </summary>
        public void SetStatik(ATH_STD_Statik statik)
        {
            m_statik.set(statik);
            m_current_statik.set(statik);
            m_create = false;
        }

        public void setTextColor(int red, int green, int blue)
        {
        }

        /// <summary>
        /// Copies the working data into the caller's object instead of handing out the dialog's own
        /// instance.
        /// </summary>
        public void getStatik(ref ATH_STD_Statik statik)
        {
            statik.set(m_current_statik);
        }

        public void getResult(ref ATH_STD_Result aresult)
        {
            aresult.setResult(m_result);
        }

        public void SetScene(IScene3D Scene3D)
        {
            m_Scene3D = Scene3D;
        }

        /// <summary>
        /// Copies a caller-supplied output order into whichever list m_euler selects; only the
        /// first min(list count, input length) entries change, and the rest keep their earlier
        /// values.
        /// </summary>
        public void SetOutput(int[] l_ausgabe)
        {


            m_output_is_set = true;
            // Only m_euler == 1 selects the buckling list here; any other value, not just 0, falls
            // through to the bending list.
            if (m_current_statik.m_euler == 1)
            {
                int count = m_anzahl_knickung;
                // Clamps the copy length so that a short input array does not cause reading past
                // its end; with 9 buckling slots and 5 inputs, entries 5 to 8 stay unchanged.
                if (count > l_ausgabe.GetLength(0))
                {
                    count = l_ausgabe.GetLength(0);
                }

                for (int i = 0; i < count; i++)
                {
                    if (l_ausgabe.GetLength(0) > i)
                    {
                        m_ausgabeListe_knickung[i] = l_ausgabe[i];
                    }
                }
            }
            else
            {
                int count = m_anzahl;
                if (count > l_ausgabe.GetLength(0))
                {
                    count = l_ausgabe.GetLength(0);
                }

                for (int i = 0; i < count; i++)
                {
                    if (l_ausgabe.GetLength(0) > i)
                    {
                        m_ausgabeListe[i] = l_ausgabe[i];
                    }
                }
            }
        }

        /// <summary>
        /// Loads the default output order stored under the "GEN" key of the config item and then
        /// rebuilds the list view; if there is no config item, it uses the built-in defaults
        /// instead.
        /// </summary>
        public void SetDefaultOutputGen()
        {
            DataItem datenCfg = Main.cfgGet(filename, stikname);
            if (datenCfg != null)
            {
                // The arrays and counts are passed by ref, so the config reader can replace the
                // whole array as well as its entry count.
                DataKey ls_key = new DataKey("GEN");

                DataItem datenLocal = datenCfg.get(ls_key);

                ATH_INT_Structool _structool = new ATH_INT_Structool();

                // Unlike SetOutput, this checks for m_euler == 0, so every value other than 0
                // loads into the buckling list.
                if (m_current_statik.m_euler == 0)
                {
                    _structool.getGenOutputDataVorgaben(datenLocal, ref m_ausgabeListe, ref m_anzahl);
                }
                else
                {
                    _structool.getGenOutputDataVorgaben(datenLocal, ref m_ausgabeListe_knickung, ref m_anzahl_knickung);
                }

                // Rebuilds the list view right away so that it shows the order just loaded.
                setOutputList();

               
            }
            else
            {
                // Without config data, the hard-coded order for the current mode is used and then
                // shown.
                SetDefaultOutput();
                setOutputList();
            }
        }

        /// <summary>
        /// Picks the built-in default order for the active mode, with m_euler == 1 meaning the
        /// buckling list.
        /// </summary>
        public void SetDefaultOutput()
        {
            if (m_current_statik.m_euler == 1)
            {
                SetDefaultOutputKnickung();
            }
            else
            {
                SetDefaultOutputBiegung();
            }
        }

        /// <summary>
        /// Writes a fixed order into all 19 bending slots, using the same encoding that
        /// setOutputListBiegung reads.
        /// </summary>
        public void SetDefaultOutputBiegung()
        {
            m_ausgabeListe[0] = 1;
            m_ausgabeListe[1] = 14;
            m_ausgabeListe[2] = 15;
            m_ausgabeListe[3] = 16;
            m_ausgabeListe[4] = 17;
            m_ausgabeListe[5] = 18;
            m_ausgabeListe[6] = 19;
            // Following setOutputListBiegung, 104 is read as label 4 with the column-change marker
            // in front of it.
            m_ausgabeListe[7] = 104;
            m_ausgabeListe[8] = 9;
            m_ausgabeListe[9] = 2;
            m_ausgabeListe[10] = 10;
            m_ausgabeListe[11] = 3;
            m_ausgabeListe[12] = 5;
            m_ausgabeListe[13] = 6;
            m_ausgabeListe[14] = 7;
            m_ausgabeListe[15] = 8;
            m_ausgabeListe[16] = 12;
            m_ausgabeListe[17] = 13;
            m_ausgabeListe[18] = 11;

        }

        /// <summary>
        /// Sets the buckling list to 1..m_anzahl_knickung, which shows every section checked, in
        /// label order, with no column changes.
        /// </summary>
        public void SetDefaultOutputKnickung()
        {
            for (int i = 0; i < m_anzahl_knickung; i++)
            {
                m_ausgabeListe_knickung[i] = i + 1;
            }
            
        }


        /// <summary>
        /// Copies into the buckling list whatever m_euler is, and ignores input entries beyond that
        /// list's length.
        /// </summary>
        public void SetOutputKnickung(int[] l_ausgabe)
        {
            m_output_is_set = true;
            for (int i = 0; i < l_ausgabe.GetLength(0); i++)
            {
                if (m_ausgabeListe_knickung.GetLength(0) > i)
                {
                    m_ausgabeListe_knickung[i] = l_ausgabe[i];
                }
            }


        }



        /// <summary>
        /// Sets the four column headers of the results grid for bending: deflection with unit,
        /// present value, allowed value and utilisation in percent.
        /// </summary>
        public void setResultHeaderBiegung()
        {
            string loadName = "";
            string out_string = "";
            string out_string2 = "";
            string l_unit = "";

            out_string = Main.msgGet("ATH_FS_STATIK_158", "Vorhanden");
            loadName = Main.msgGet("ATH_FS_STATIK_051", "Durchbiegung");
            l_unit = "mm";
            // In display mode 1 the deflection header leaves out the unit; otherwise getUnitString
            // adds it in brackets.
            if (m_dlg_darstellung == 1)
            {
                out_string2 = loadName;
            }
            else
            {
                getUnitString(loadName, l_unit, ref out_string2, false);
            }

            cplDataGridView_Results.Columns[0].HeaderText = out_string2;
            cplDataGridView_Results.Columns[1].HeaderText = out_string;

            out_string = Main.msgGet("ATH_FS_STATIK_159", "Zulässig");
            cplDataGridView_Results.Columns[2].HeaderText = out_string;


            cplDataGridView_Results.Columns[3].HeaderText = Main.msgGet("ATH_FS_STATIK_163", "Auslastung in %");
        }

        /// <summary>
        /// Sets the results-grid headers for buckling, with the slenderness name, the present
        /// lambda, the lambda 0 value and their ratio.
        /// </summary>
        public void setResultHeaderKnickung()
        {
            string lambda = Main.msgGet("ATH_FS_STATIK_151", "Lambda");
            string lambda_vorh = Main.msgGet("ATH_FS_STATIK_205", "vorh. Lambda");
            string schlankheit = Main.msgGet("ATH_FS_STATIK_204", "Schlankheit");
            cplDataGridView_Results.Columns[0].HeaderText = schlankheit;
            cplDataGridView_Results.Columns[2].HeaderText = lambda + " 0";
            cplDataGridView_Results.Columns[1].HeaderText = lambda_vorh;
            cplDataGridView_Results.Columns[3].HeaderText = lambda_vorh + " /" + lambda + "0";
        }

        /// <summary>
        /// Adds a unit to a caption, either on the same line as " [unit]" or on a new line as
        /// "\n[unit]", with the bracket text taken from getUnit; for input "Durchbiegung", unit
        /// "mm" and next_row false, the result is "Durchbiegung [" + getUnit text + "]".
        /// </summary>
        public void getUnitString(string input, string unit, ref string output, bool next_row)
        {
            string output_j2k = "";

            // In display mode 1, captions in metres are returned without a unit, and getUnit is
            // not called.
            if (m_dlg_darstellung == 1 && unit == "m")
            {
                output = input;
                return;
            }

            getUnit(unit, ref output_j2k);
            if (next_row)
            {
                output = input + "\n[" + output_j2k + "]";
            }
            else
                output = input + " [" + output_j2k + "]";
        }

        /// <summary>
        /// Shows a message box with the given text followed by every entry of the active list, each
        /// after a "|", for example "text|1|14|15|…" for the bending defaults.
        /// </summary>
        public void ShowMessageDefaultOutput(string output)
        {
            string shows = output;
            if (m_current_statik.m_euler == 0)
            {
                for (int i = 0; i < m_anzahl; i++)
                {
                    shows = shows + "|" + m_ausgabeListe[i];
                }
            }
            else
            {

                for (int i = 0; i < m_anzahl_knickung; i++)
                {
                    shows = shows + "|" + m_ausgabeListe_knickung[i];
                }
            }

            MessageBox.Show(shows);
        }

        /// <summary>
        /// Sets lambda0 from a material label: the first substring that matches in the chain below
        /// wins, wood and aluminium labels get a fixed lambda0, and labels that match nothing leave
        /// the caller's lambda0 unchanged.
        /// </summary>
        public void computeLambda(string label, double emodul, ref double lambda0)
        {
            double sigmadn = 0;
            // The order of this chain matters, because a label containing several of these
            // substrings takes the first branch that matches.
            if (label.IndexOf("S235") >= 0)
                sigmadn = 235;
            else if (label.IndexOf("S355") >= 0)
                sigmadn = 355;
            else if (label.IndexOf("1.4301") >= 0)
                sigmadn = 235;
            else if (label.IndexOf("1.4404") >= 0)
                sigmadn = 190;
            else if (label.IndexOf("1.4541") >= 0)
                sigmadn = 190;
            else if (label.IndexOf("1.4571") >= 0)
                sigmadn = 190;
            else if (label.IndexOf("Nadelholz") >= 0)
                lambda0 = 100;
            else if (label.IndexOf("Aluminium") >= 0)
                lambda0 = 110;

            // Only the steel branches set sigmadn; the fixed-value branches leave it at 0, so
            // their lambda0 is not overwritten.
            if (sigmadn > 0)
            {
                // Worked example: emodul 210000 with sigmadn 235 gives 800*235 = 188000, then
                // 210000/188000 ≈ 1.117, then sqrt ≈ 1.057, and times π gives lambda0 ≈ 3.32.
                lambda0 = Math.PI * Math.Sqrt(emodul / (800 * sigmadn));
            }
        }

        /// <summary>
        /// Sends the list-view rebuild to the buckling or bending version, with m_euler == 1
        /// choosing buckling.
        /// </summary>
        public void setOutputList()
        {
            if (m_current_statik.m_euler == 1)
            {
                setOutputListKnickung();
                return;
            }

            setOutputListBiegung();
        }

        /// <summary>
        /// Rebuilds listView_Output from the buckling list, with one row per array slot, and keeps
        /// m_first true until the rows are finished.
        /// </summary>
        public void setOutputListKnickung()
        {
            m_first = true;
            // Removes the old rows one by one from the front until the view is empty, so the new
            // rows do not add to them.
            while (listView_Output.Items.Count > 0)
            {
                listView_Output.Items[0].Remove();
            }

            int indexOut = 0;

            // A 0 entry has no valid index, so it is replaced by its own position + 1, which shows
            // the section for that slot checked.
            if (m_ausgabeListe_knickung.GetLength(0) > 0)
            {
                for (int i = 0; i < m_ausgabeListe_knickung.GetLength(0); ++i)
                {
                    if (m_ausgabeListe_knickung[i] == 0)
                    {
                        m_ausgabeListe_knickung[i] = i + 1;
                    }


                }
            }


            // Each slot gets one row, and its first column shows the marker or a single space.
            for (int i = 0; i < m_ausgabeListe_knickung.GetLength(0); ++i)
            {
                string wtext = "";
                // The marker test runs before the offset is taken off, because the loop below
                // rewrites the entry.
                if (Math.Abs(m_ausgabeListe_knickung[i]) > 100)
                {
                    wtext = m_spaltenwechsel;
                }
                else
                {
                    wtext = " ";
                }

                ListViewItem itm = listView_Output.Items.Add(new ListViewItem(wtext));



                // For positive entries, 100 is taken off above 100, leaving a 1-based label
                // number; 103 becomes 3, which is label index 2, checked.
                if (m_ausgabeListe_knickung[i] > 0)
                {
                    if (m_ausgabeListe_knickung[i] > 100)
                    {
                        m_ausgabeListe_knickung[i] = m_ausgabeListe_knickung[i] - 100;
                    }
                    indexOut = m_ausgabeListe_knickung[i] - 1;
                }
                else
                {

                    // For negative entries, 100 is added below -100; -103 becomes -3, which is
                    // label index 2, unchecked.
                    if (Math.Abs(m_ausgabeListe_knickung[i]) > 100)
                    {
                        m_ausgabeListe_knickung[i] = m_ausgabeListe_knickung[i] + 100;
                    }
                    indexOut = Math.Abs(m_ausgabeListe_knickung[i]) - 1;
                }

                // The label and the check state are set only when the index is in range and the
                // label is not empty; otherwise the row keeps just its first-column text.
                if (indexOut >= 0 && indexOut < m_ausgabeListe_knickung.GetLength(0) && m_ausgabeListe_knickung_string[indexOut].Length > 0)
                {
                    itm.SubItems.Add(m_ausgabeListe_knickung_string[indexOut]);
                    if (m_ausgabeListe_knickung[i] > 0)
                    {
                        itm.Checked = true;
                    }
                    else
                    {
                        itm.Checked = false;
                    }
                }
            }

            m_first = false;
        }


        /// <summary>
        /// Does the same as setOutputListKnickung, using the bending array and its labels.
        /// </summary>
        public void setOutputListBiegung()
        {
            m_first = true;
            while (listView_Output.Items.Count > 0)
            {
                listView_Output.Items[0].Remove();
            }

            int indexOut = 0;

            // A 0 entry becomes its own position + 1, so an all-zero list shows every section in
            // order, checked.
            if (m_ausgabeListe.GetLength(0) > 0)
            {
                for (int i = 0; i < m_ausgabeListe.GetLength(0); ++i)
                {
                    if (m_ausgabeListe[i] == 0)
                    {
                        m_ausgabeListe[i] = i + 1;
                    }
                }
            }


            // The entry is rewritten in place without its 100 offset, so once this loop has run
            // the array no longer carries the column-change marker, and only the row's first
            // column shows it.
            for (int i = 0; i < m_ausgabeListe.GetLength(0); ++i)
            {
                string wtext = "";
                if (Math.Abs(m_ausgabeListe[i]) > 100)
                {
                    wtext = m_spaltenwechsel;
                }
                else
                {
                    wtext = " ";
                }

                ListViewItem itm = listView_Output.Items.Add(new ListViewItem(wtext));



                // Example: 104 shows the marker, drops to 4 and points at label index 3, checked.
                if (m_ausgabeListe[i] > 0)
                {
                    if (m_ausgabeListe[i] > 100)
                    {
                        m_ausgabeListe[i] = m_ausgabeListe[i] - 100;
                    }
                    indexOut = m_ausgabeListe[i] - 1;
                }
                else
                {

                    // Example: -112 shows the marker, becomes -12 and points at label index 11,
                    // unchecked.
                    if (Math.Abs(m_ausgabeListe[i]) > 100)
                    {
                        m_ausgabeListe[i] = m_ausgabeListe[i] + 100;
                    }
                    indexOut = Math.Abs(m_ausgabeListe[i]) - 1;
                }

                // The index is checked against the array length, which is 19 for the bending list,
                // so 0 or a magnitude above 19 after the offset is removed adds no label.
                if (indexOut >= 0 && indexOut < m_ausgabeListe.GetLength(0) && m_ausgabeListe_string[indexOut].Length > 0)
                {
                    itm.SubItems.Add(m_ausgabeListe_string[indexOut]);
                    if (m_ausgabeListe[i] > 0)
                    {
                        itm.Checked = true;
                    }
                    else
                    {
                        itm.Checked = false;
                    }
                }
            }

            m_first = false;
        }




        /// <summary>
        /// Fills the dialog controls from the working data, then refreshes material, cross-section,
        /// computation and drawing, keeping m_first true for most of the way and m_update_mat false
        /// until the end.
        /// </summary>
        private void updateStatik()
        {
            m_first = true;

            string ls_country = "";
            // The load-case label is translated for the country code read from the config.
            Main.cfgGet("_COUNTRY", ref ls_country);
            label_lastfall.Text = Main.bezGet(m_current_statik.m_lastfall_label, ls_country);

            if (m_current_statik.m_euler == 0)
                radioButton1_statik.Checked = true;
            else
                radioButton2_statik.Checked = true;

            cplTextBox_max_Durchbiegung_beam.setVal(m_current_statik.m_max_durchbiegung_balken);
            cplTextBox_max_Durchbiegung_cantilever.setVal(m_current_statik.m_max_durchbiegung_konsole);

            cplTextBox_sicherheit_material.setVal(m_current_statik.m_material_sicherheit);
            cplTextBox_sicherheit_Dauerbelastung.setVal(m_current_statik.m_dz_sicherheit);
            cplTextBox_sicherheit_Nutzbelastung.setVal(m_current_statik.m_nz_sicherheit);

            TextBox_Bar_Laenge.setVal(m_current_statik.m_laenge);

            // Kept false while the material and cross-section controls are refilled, and set back
            // to true at the end of this method.
            m_update_mat = false;

            // The output list is rebuilt here only when m_fav is set.
            if (m_fav)
            {
                setOutputList();
            }


            // m_first is set again before each step, because the methods called in between can
            // change it.
            m_first = true;
            setMaterial();

            m_first = true;
            setCrossSection();

            m_first = true;
            mygdx.setAktiv(0, 0);




            // The support edit mode is turned off only for the DoAll(3) call and then restored to
            // the value it had before.
            bool wasBzw = m_edit_mode_support;
            m_edit_mode_support = false;
            m_first = false;
            DoAll(3);
            m_edit_mode_support = wasBzw;



            // Drawing follows the DoAll(3) call, and m_update_mat and m_first are reset only after
            // both have run.
            DrawCurrentStatik();



            m_update_mat = true;
            m_first = false;
        }

        /// <summary>
        /// Runs the standard setup, then the remaining setup, then stores the configured country
        /// and uses it to translate the load-case label.
        /// </summary>
        public override void DlgInit()
        {
            dlg_standard_init();
            dlg_rest_init();

            string ls_country = "";
            Main.cfgGet("_COUNTRY", ref ls_country);
            m_current_country = ls_country;
            label_lastfall.Text = Main.bezGet(m_current_statik.m_lastfall_label, m_current_country);
        }

        /// <summary>
        /// Reads the drawing unit, sets the form title, help topic and m_bez, and loads the
        /// resource and tooltip maps.
        /// </summary>
        public void dlg_standard_init()
        {


            m_zeichnungseinheiten = Main.acadUnitGet();
            setFormText("ATH_FS_STATIK_197", "Lastfallstatik");
            m_helpTopic = "~_stik1";
            m_bez = "STIK1";

            setRscMAP();
            setTooltipMAP();

        }



        /// <summary>
        /// Fills both label arrays; the bending one is filled last, so the results grid ends up
        /// with the bending headers.
        /// </summary>
        public void InitOutput()
        {
            initoutputKnickung();
            initoutputBiegung();
        }

        /// <summary>
        /// Fills all 19 bending labels in slot order, and this order is what the encoded list
        /// values point to, so value 1 is the first label, value 2 the second, and so on.
        /// </summary>
        public void initoutputBiegung()
        {
            int index = 0;
            m_ausgabeListe_string[index] = Main.msgGet("ATH_FS_STATIK_064", "Graphik Gesamtsituation");
            index++;
            m_ausgabeListe_string[index] = Main.msgGet("ATH_FS_STATIK_065", "Zulässige Durchbiegung");
            index++;
            m_ausgabeListe_string[index] = Main.msgGet("ATH_FS_STATIK_066", "Sicherheitsfaktoren");
            index++;
            m_ausgabeListe_string[index] = Main.msgGet("ATH_FS_STATIK_067", "Balken");
            index++;
            m_ausgabeListe_string[index] = Main.msgGet("ATH_FS_STATIK_068", "Liste Auflager");
            index++;
            m_ausgabeListe_string[index] = Main.msgGet("ATH_FS_STATIK_069", "Liste Punktlasten");
            index++;
            m_ausgabeListe_string[index] = Main.msgGet("ATH_FS_STATIK_071", "Liste Trapezlasten");
            index++;
            m_ausgabeListe_string[index] = Main.msgGet("ATH_FS_STATIK_113", "Liste Asymmetrische Lasten");
            index++;
            m_ausgabeListe_string[index] = Main.msgGet("ATH_FS_STATIK_073", "Querschnittswerte");
            index++;
            m_ausgabeListe_string[index] = Main.msgGet("ATH_FS_STATIK_074", "Material");
            index++;
            m_ausgabeListe_string[index] = Main.msgGet("ATH_FS_STATIK_075", "Reaktionen");
            index++;
            m_ausgabeListe_string[index] = Main.msgGet("ATH_FS_STATIK_076", "Kräfte, Momente");
            index++;
            m_ausgabeListe_string[index] = Main.msgGet("ATH_FS_STATIK_077", "Spannungen & Durchbiegungen");
            index++;
            m_ausgabeListe_string[index] = Main.msgGet("ATH_FS_STATIK_078", "Info Designkriterien erfüllt / nicht erfüllt");
            index++;
            m_ausgabeListe_string[index] = Main.msgGet("ATH_FS_STATIK_079", "Grafik Kräfte");
            index++;
            m_ausgabeListe_string[index] = Main.msgGet("ATH_FS_STATIK_080", "Grafik Momente");
            index++;
            m_ausgabeListe_string[index] = Main.msgGet("ATH_FS_STATIK_081", "Grafik Spannungen");
            index++;
            m_ausgabeListe_string[index] = Main.msgGet("ATH_FS_STATIK_082", "Grafik Verschiebungen");
            index++;
            m_ausgabeListe_string[index] = Main.msgGet("ATH_FS_STATIK_206", "Grafik Reaktionen");

            // Overwrites the results-grid headers with the bending set.
            setResultHeaderBiegung();
        }

        /// <summary>
        /// Fills the 9 buckling labels, which reuse several bending message keys in a shorter
        /// order, and then sets the buckling headers.
        /// </summary>
        public void initoutputKnickung()
        {
            int index = 0;
            m_ausgabeListe_knickung_string[index] = Main.msgGet("ATH_FS_STATIK_064", "Graphik Gesamtsituation");
            index++;
            m_ausgabeListe_knickung_string[index] = Main.msgGet("ATH_FS_STATIK_066", "Sicherheitsfaktoren");
            index++;
            m_ausgabeListe_knickung_string[index] = Main.msgGet("ATH_FS_STATIK_067", "Balken");
            index++;
            m_ausgabeListe_knickung_string[index] = Main.msgGet("ATH_FS_STATIK_068", "Liste Auflager");
            index++;
            m_ausgabeListe_knickung_string[index] = Main.msgGet("ATH_FS_STATIK_069", "Liste Punktlasten");
            index++;
            m_ausgabeListe_knickung_string[index] = Main.msgGet("ATH_FS_STATIK_073", "Querschnittswerte");
            index++;
            m_ausgabeListe_knickung_string[index] = Main.msgGet("ATH_FS_STATIK_074", "Material");
            index++;
            m_ausgabeListe_knickung_string[index] = Main.msgGet("ATH_FS_STATIK_077", "Spannungen & Durchbiegungen");
            index++;
            m_ausgabeListe_knickung_string[index] = Main.msgGet("ATH_FS_STATIK_078", "Info Designkriterien erfüllt / nicht erfüllt");

            setResultHeaderKnickung();
        }




    }

}
