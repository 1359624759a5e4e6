// Stand-in for the kernel's Main members (Data). Generated from the call sites; members whose
// callers need a computed result compute it, the native engine's CAD work answers "nothing found".
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cpl_Net
{
    public static partial class Main
    {
        public static void appendUniq(ref System.Collections.ArrayList list, object item) { if (list == null) list = new System.Collections.ArrayList(); if (!list.Contains(item)) list.Add(item); }
        /// <summary>Finds the file: as given, else in the data folder and the program's data folders (DataLocal, DataGroup), searched with their subfolders.</summary>
        public static bool cpl_file_find(string name, ref string path)
        {
            if (string.IsNullOrEmpty(name)) return false;
            if (System.IO.File.Exists(name)) { path = System.IO.Path.GetFullPath(name); return true; }
            var file = System.IO.Path.GetFileName(name);
            foreach (var dir in new[] { DataFolder, regRead("ATH", "DataLocal"), regRead("ATH", "DataGroup"), regRead("CPL", "DataLocal"), regRead("CPL", "DataGroup") })
            {
                if (string.IsNullOrEmpty(dir) || !System.IO.Directory.Exists(dir)) continue;
                var hit = System.IO.Directory.EnumerateFiles(dir, file, System.IO.SearchOption.AllDirectories).FirstOrDefault();
                if (hit != null) { path = hit; return true; }
            }
            return false;
        }
        public static void delBits(ref int flags, int bits) { flags &= ~bits; }
        /// <summary>The data kept on the entity (empty where it holds none).</summary>
        public static DataItem extrData(Ename e) => Ename.isNullOrEmpty(e) ? new DataItem() : EntityData.Load(e);
        /// <summary>The names of the files (mode 1: their full paths) matching the path pattern ("dir\\*.olb",
        /// its case ignored as by the host's file system); false where there are none.</summary>
        public static bool fileDir(ref string[] names, string pattern, int mode)
        {
            names = new string[0];
            if (string.IsNullOrEmpty(pattern)) return false;
            var dir = System.IO.Path.GetDirectoryName(pattern);
            if (string.IsNullOrEmpty(dir)) dir = ".";
            var mask = System.IO.Path.GetFileName(pattern);
            if (string.IsNullOrEmpty(mask)) mask = "*";
            if (!System.IO.Directory.Exists(dir)) return false;
            var match = new System.Text.RegularExpressions.Regex("^" + System.Text.RegularExpressions.Regex.Escape(mask).Replace("\\*", ".*").Replace("\\?", ".") + "$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            names = System.IO.Directory.GetFiles(dir).Where(f => match.IsMatch(System.IO.Path.GetFileName(f)))
                .Select(f => mode == 1 ? f : System.IO.Path.GetFileName(f)).OrderBy(n => n, StringComparer.OrdinalIgnoreCase).ToArray();
            return names.Length > 0;
        }
        /// <summary>Whether the file can be written (an existing one not read-only and not locked, a new one in an existing folder).</summary>
        public static bool fileWriteEnabled(string file)
        {
            if (string.IsNullOrEmpty(file)) return false;
            if (!System.IO.File.Exists(file)) return System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(file)));
            if ((System.IO.File.GetAttributes(file) & System.IO.FileAttributes.ReadOnly) != 0) return false;
            try { using (System.IO.File.Open(file, System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite, System.IO.FileShare.None)) return true; }
            catch (System.IO.IOException) { return false; }
            catch (UnauthorizedAccessException) { return false; }
        }
        /// <summary>The object's name: a table record's name or its name in its dictionary; false where it has none.</summary>
        public static bool getName(ref string name, Ename e)
        {
            if (Ename.isNullOrEmpty(e)) return false;
            var id = e.ToObjectId();
            if (id.IsNull || !id.IsValid || id.IsErased) return false;
            if (id.Open(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) is Autodesk.AutoCAD.DatabaseServices.SymbolTableRecord r) { name = r.Name; return true; }
            var n = objDictName(e, true);
            if (n.Length == 0) return false;
            name = n;
            return true;
        }
        /// <summary>Whether both hold the same entries with the same values.</summary>
        public static bool lstAssocEqual(DataItem a, DataItem b) => a == null || b == null ? a == b : a.ToString() == b.ToString();
        public static Vertex2Array regionVll(DataItem a0) { return new Vertex2Array(); }
        public static void setBits(ref uint flags, int bits) { flags |= (uint)bits; }
    }
}
