using System.Windows.Forms;

using QuavaNorSharp.Basics;
using Cpl_Net;

namespace QuavaNorSharp.Dialoge
{
    /****************************************************************************/

    /// <summary>
    /// Dialogfenster für Ausschnittdefinition
    /// </summary>

    public partial class ElemCutDlg : CplForm
    {
        /// <summary>
        /// Hinweisvariable: Auswahl der gleichartigen Elemente wird gesetzt
        /// </summary>

        private bool m_cut_action_is_running;
    }
}
