// Stand-in for the kernel's names that the panel dialog uses: the answers of the
// object-restore dialog (LspDlg.ObjRestore) and the kinds of object key Main.objKey gives.
namespace Cpl_Net
{
    /// <summary>
    /// What LspDlg.ObjRestore answers: 1 when the stored data was read back, 2 when the caller is
    /// to close and go back to the object dialog (as the dialogs that compare with 1 and 2 read it).
    /// </summary>
    public enum LSP_RET
    {
        DLG_OK = 1,
        DLG_MORE = 2,
    }

    /// <summary>
    /// The kinds of key Main.objKey gives for an object's data: 3 the key held in the drawing,
    /// 4 the one the configuration gives (the other dialogs pass the numbers).
    /// </summary>
    public static class OBJ_KEY
    {
        public const int BEZELL = 3;
        public const int BEZDEF = 4;
    }
}
