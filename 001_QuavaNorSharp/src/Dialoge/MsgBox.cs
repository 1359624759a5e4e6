using System;
using System.Windows.Forms;

namespace QuavaNorSharp.Dialoge
{
    public class MsgBox
    {
        /// <summary>
        /// Puts title and message into a yes/no/all box showing only the buttons type names, and
        /// returns its answer.
        /// </summary>
        public static MsgBoxResult Show(string message, string title, MsgBoxType type)
        {
            CplYesNoAllMsgBox box = new CplYesNoAllMsgBox() {Text = title,Message = message};
            foreach (MsgBoxType button in Enum.GetValues(typeof(MsgBoxType)))
                if ((type & button) == 0) box.Controls.Find("btn_" + button, true)[0].Visible = false;
            return box.ShowDialog();
        }


    }
}
