// Stand-in for the kernel members that QuavaNorSharp's WPF views call: the host's true-colour
// dialog (Main.acadTruecolorDlg) and its result codes (dotnet.DLGRESULT). The native dialog cannot
// open here: it answers as cancelled and leaves the caller's colour as it was.
namespace Cpl_Net
{
    /// <summary>Result codes of the kernel's native dialogs.</summary>
    public static class dotnet
    {
        public enum DLGRESULT { ACFALSE = 0, ACTRUE = 1 }
    }

    public static partial class Main
    {
        /// <summary>The host's colour dialog (true colours allowed when <paramref name="trueColor"/>); ACTRUE with the chosen colour, ACFALSE when cancelled.</summary>
        public static dotnet.DLGRESULT acadTruecolorDlg(ref Color color, bool trueColor) { return dotnet.DLGRESULT.ACFALSE; }
    }
}
