// Stand-in for the kernel's native dialogs (Dlg: label editor, material tree, outline dialog, help)
// and their environment (DlgEnv). The native windows cannot open here: each dialog answers as
// cancelled (0) and leaves the caller's values as they were; the window-handle stack and the
// country list are kept for real.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Cpl_Net
{
    public class DlgEnv
    {
        public DlgEnv() { }
        /// <summary>The parent window's handle as a number.</summary>
        public long hWndParent { get; set; }
        public string typ { get; set; }
        public string helpFile { get; set; }
        public string helpTopic { get; set; }
    }

    /// <summary>Environment of the material tree: which materials it lists (filter, phys) and how.</summary>
    public class DlgEnvMatTree : DlgEnv
    {
        public DlgEnvMatTree() { }
        public string[] filter { get; set; }
        public string[] phys { get; set; }
        public bool bFull { get; set; }
        public bool bAll { get; set; }
    }

    /// <summary>Modes of the native label editor.</summary>
    public enum LabelEditFlags { None = 0 }

    public static class Dlg
    {
        static readonly Stack<IntPtr> stack = new Stack<IntPtr>();

        /// <summary>Pushes the handle of the window that parents the next native dialog.</summary>
        public static void stackPush(IntPtr hWnd) { stack.Push(hWnd); }
        public static IntPtr stackPop() { return stack.Count > 0 ? stack.Pop() : IntPtr.Zero; }
        public static IntPtr stackPeek() { return stack.Count > 0 ? stack.Peek() : IntPtr.Zero; }

        /// <summary>The label editor; 1 when the label was changed, 0 when cancelled.</summary>
        public static int LabelEdit(DlgEnv env, ref string label, int mode, string title, string type) { return 0; }

        /// <summary>The material tree; 1 with the chosen material path, 0 when cancelled.</summary>
        public static int MatTree(DlgEnv env, ref string path) { return 0; }

        /// <summary>The outline dialog writing its choice to the configuration (*OUTL*); 1 on OK, 0 when cancelled.</summary>
        public static int dlOutline(DlgEnv env) { return 0; }

        /// <summary>Country codes (ISO two letters) with their names.</summary>
        public static DataItem countrys()
        {
            DataItem d = new DataItem();
            IEnumerable<RegionInfo> regions = CultureInfo.GetCultures(CultureTypes.SpecificCultures)
                .Select(c => { try { return new RegionInfo(c.Name); } catch (ArgumentException) { return null; } })
                .Where(r => r != null).GroupBy(r => r.TwoLetterISORegionName).Select(g => g.First()).OrderBy(r => r.TwoLetterISORegionName);
            foreach (RegionInfo r in regions) d.set(r.TwoLetterISORegionName, r.EnglishName);
            return d;
        }

        /// <summary>Shows help for a topic: there is no help viewer here, so false.</summary>
        public static bool help(string topic) { return false; }

        /// <summary>The help file for a key: a .chm of that name in the program folder; false when none is there.</summary>
        public static bool helpFind(string key, ref string file)
        {
            string dir = System.IO.Path.GetDirectoryName(typeof(Dlg).Assembly.Location) ?? ".";
            string f = System.IO.Path.Combine(dir, key + ".chm");
            if (!System.IO.File.Exists(f)) return false;
            file = f;
            return true;
        }
        // The out form (the file comes back empty when none is found): kept apart from the ref form by the key's type.
        public static bool helpFind(object key, out string file) { file = ""; return helpFind(key as string ?? key?.ToString() ?? "", ref file); }
    }

    /// <summary>Stand-in for the kernel's pivot-table helper; its callers only name it in a using alias.</summary>
    public static class CplPivot { }

    /// <summary>Stand-in for the kernel's file helper; its callers only name it in a using alias.</summary>
    public static class CplFile { }
}
