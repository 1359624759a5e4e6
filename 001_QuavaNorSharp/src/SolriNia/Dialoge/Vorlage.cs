/*
 * Dialog form built on CplForm that is set up in two stages: the constructor creates the designer
 * controls and marks the form initialized, and DlgInit later sets the form text, help topic,
 * control text and tooltip maps, then applies defaults. A running flag shared by defaults and
 * action makes action return at once while defaults are being applied.
 */
using QuavaNorSharp.Basics;
using QuavaNorSharp.Controls;
using System.Windows.Interactivity;
using Bravatec_Net = Cpl_Net;

namespace SolriNia.Dialoge
{
    public partial class Vorlage : CplForm
    {   
        public Vorlage()
        {
            InitializeComponent();
            // The flag is set only after InitializeComponent has returned, so it is false while
            // the controls are being created.
            m_isInitialized =true;
        }

        /// <summary>
        /// Dialoginitialisierung
        /// </summary>
        public override void DlgInit()
        {
            // Textvariablen Zuweisung;
            setFormText("", "");
            m_helpTopic = "~_";
            // Variablen Zuweisung für Text-Erzeugung
            m_bez = "DRILL";

            // Botschaftenzuweisung
            setRscMAP();
            setTooltipMAP();

            // bravatecTextbox Schlüssel setzen
            cplEditProp bravatec_prop = new cplEditProp();
            bravatec_prop.type = cplTextBox.type.kFloat;
            bravatec_prop.flag = 71;
            bravatec_prop.prec = 2;
            bravatec_prop.baseUnits = Bravatec_Net.lUnit.mm;

            // Default-Werte
            defaults();
        }

        /// <summary>
        /// Textgenlokalisierung der MAP-Dateien
        /// </summary>
        private void setRscMAP()
        {
            // Control names are taken from each button's Name property, so the entries follow the
            // designer names.
            RSC_MAP.Add(new CtrlResourceItem(this.btn_OK.Name, "DLG_001", "Ok"));
            RSC_MAP.Add(new CtrlResourceItem(this.btn_Cancel.Name, "DLG_002", "Abbrechen"));
            // All entries are added before upd runs over this form's controls, so the call sees
            // the complete map.
            upd("RSC", this.Controls);
        }

        /// <summary>
        /// Tooltip-Lokalisierung der MAP-Dateien
        /// </summary>
        private void setTooltipMAP()
        {
            // Unlike the text map, these entries use literal control names, which must match the
            // controls' Name strings exactly.
            TT_MAP.Add(new CtrlResourceItem("btn_layer", "PELDETRO_MFC_MAT_009", "Layer"));
            TT_MAP.Add(new CtrlResourceItem("btn_hatch", "PELDETRO_MFC_MAT_010", "Schraffur"));
            TT_MAP.Add(new CtrlResourceItem("btn_txtgen", "PELDETRO_MFC_MAT_011", "Beschriftung"));
            upd("TT", this.Controls);
        }

        private void action(string key)
        {
            // Any call that arrives while defaults is running, for example from events raised
            // while default values are set, is ignored.
            if (m_defaults_is_running)
                return;

        }

        private void defaults()
        {
            // The flag is true only between these two assignments; action checks it to skip its
            // work during that span.
            m_defaults_is_running = true;

            m_defaults_is_running = false;
        }
    }
}
