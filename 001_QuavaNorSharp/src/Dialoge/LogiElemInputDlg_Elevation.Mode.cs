namespace QuavaNorSharp.Dialoge
{
    public partial class LogiElemInputDlg_Elevation
    {
        /// <summary>
        /// The return codes that close the dialog so its caller can pick in the drawing and reopen it:
        /// h2d for the offset (DE), PROT for a prototype. They follow the base's 0 (Cancel) and 1 (OK).
        /// </summary>
        public enum mode
        {
            h2d = 2,
            PROT = 3
        }
    }
}
