namespace QuavaNorSharp.Dialoge
{
    using Cpl_Net;
    using QuavaNorSharp.Basics;

    /// <summary>
    /// The dialog of the logical offers kept in the drawing (dictionary LOGI_OFFER). The tree held
    /// it nowhere; the import dialogs call only its text of an offer object for their lists.
    /// </summary>
    public class LogiOfferRestoreDlg : CplForm
    {
        /// <summary>
        /// The offer's name in the LOGI_OFFER dictionary, and its LABEL after a tab where it has one;
        /// "" for an object that is no offer of the drawing.
        /// </summary>
        public static string ath_logi_object_txt(Ename obj)  // logi_object_txt
        {
            foreach (string name in Main.dictDir("LOGI_OFFER"))
            {
                if (!Main.dictObj(new string[] { "LOGI_OFFER", name }).Equals(obj)) continue;
                string label = "";
                DtaFilePointer fp = DtaFilePointer.open(DtaType.XREC, DtaFilePointer.kRead, obj);
                if (fp != null) fp.get("LABEL", ref label);
                DtaFilePointer.close(ref fp);
                return label.Length > 0 ? name + "\t" + label : name;
            }
            return "";
        }
    }
}
