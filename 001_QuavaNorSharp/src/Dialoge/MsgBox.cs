using System.Windows.Forms;

namespace QuavaNorSharp.Dialoge
{
    public class MsgBox
    {
        /// <summary>
        /// Puts title and message into a yes/no/all box and returns its answer.
        /// </summary>
        public static MsgBoxResult Show(string message, string title, MsgBoxType type)
        {
            return new CplYesNoAllMsgBox() {Text = title,Message = message}.ShowDialog();
        }


    }
}
