// Stand-in for Ath_Net.LspDlg, the kernel's native (MFC) dialogs opened from LISP and .NET. The
// native windows cannot open here: every dialog ends as cancelled (false, 0 or a null entity)
// and changes nothing.
using System;
using Cpl_Net;

namespace Ath_Net
{
    public static partial class LspDlg
    {
        public static bool AteSelect(long hWnd) { return false; }
        public static void AteSelectInit(string type) { }
        public static bool BarEdit(bool useStub, long hWnd) { return false; }
        public static bool Ldr(bool edit, long hWnd) { return false; }
        public static bool ObjLib1(long hWnd) { return false; }
        public static void ObjLib1Init(string type) { }
        /// <summary>Restore from the library; 1 when an object was restored.</summary>
        public static int ObjRestore(string type, int mode, long hWnd) { return 0; }
        public static bool ObjRestoreDirect(string type, Ename obj) { return false; }
        public static bool ObjSave(string type, long hWnd) { return false; }
        public static bool ObjSaveAs(string type, long hWnd) { return false; }
        public static bool ObjSaveMute(string type, IntPtr hWnd) { return false; }
        /// <summary>Select an object of the type; the current one stays when cancelled.</summary>
        public static Ename ObjSelect(string type, Ename current, long hWnd) { return current; }
        public static Ename buildSelectMenu() { return null; }
        public static bool dwgDictImport(string file) { return false; }
        public static bool rasterEdit(long hWnd) { return false; }
    }

    /// <summary>The kernel's MFC dialogs (layer, hatch, label, DIN): each ends as cancelled (0).</summary>
    public static partial class MfcDlg
    {
        public static int Din() { return 0; }
        public static int Hatch(AthDlgEnv env) { return 0; }
        public static int Label(AthDlgEnv env, DataItem parm) { return 0; }
        public static int Layer(AthDlgEnv env) { return 0; }
    }
}
