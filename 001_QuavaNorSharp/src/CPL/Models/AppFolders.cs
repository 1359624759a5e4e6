/*
 * Loads a set of folder paths for the CPL app and for the product app named by the "*APPL*"
 * setting, edits them in memory and writes them back. Each path is held by a nested Folder that
 * reads its value once through Main.regRead when constructed and remembers whether it has changed
 * since. SetCplFolders and SetProductFolders only change the in-memory values, and nothing is
 * written until Save runs. The LogiDll entry is stored as a full DLL file path but exposed as its
 * folder: the constructor strips the file name and Save appends it again.
 */
namespace QuavaNorSharp.CPL.Models
{
    using Cpl_Net;
    using System.IO;

    internal class AppFolders
    {
        /// <summary>
        /// Holds one path for an app and key pair, and records whether the path has been changed
        /// since it was loaded or last saved.
        /// </summary>
        private class Folder
        {
            public Folder(string App, string Key)
            {
                _App = App;
                _Key = Key;
                // A null read becomes an empty string, so Value is never null after construction.
                // Because _Changed starts false, a freshly loaded value is not written back unless
                // it is changed.
                _Value = Main.regRead(_App, _Key) ?? "";
            }

            public string Value
            {
                get
                {
                    return _Value;
                }

                set
                {
                    // The comparison is ordinal and case-sensitive, so assigning identical text
                    // leaves _Changed false and Save skips the write, while a change only in
                    // letter case counts as a change.
                    if (_Value != value)
                    {
                        _Changed = true;
                        _Value = value;
                    }
                }
            }

            public bool Save(string additionalFileName = null)
            {
                // Returns true without touching storage when nothing changed, unless a file name
                // is given, which forces a write.
                if (!_Changed && additionalFileName is null)
                {
                    return true;
                }

                try
                {
                    string Separator = Path.DirectorySeparatorChar.ToString();

                    // For example, "C:\Data" becomes "C:\Data\"; the separator stays in _Value, so
                    // later reads of Value include it.
                    if (!_Value.EndsWith(Separator))
                    {
                        _Value += Separator;
                    }

                    // When a file name is appended, the value names a file rather than a folder,
                    // so no directory is created.
                    if (additionalFileName is null)
                    {
                        Directory.CreateDirectory(_Value);
                    }

                    // For example, "C:\Logi\" plus "logidll64.dll" is stored as
                    // "C:\Logi\logidll64.dll". An empty path is stored as "\logidll64.dll" with a
                    // backslash separator, which the AppFolders constructor maps back to an empty
                    // string.
                    Main.regWrite(_App, _Key, _Value + additionalFileName);

                    _Changed = false;

                    return true;
                }
                catch
                {
                    // On failure _Changed stays true, so a later Save tries again. _Value may
                    // already have gained its trailing separator.
                    return false;
                }
            }

            private string _App;
            private string _Key;
            private string _Value = "";
            private bool _Changed;
        }

        // Must be the same as in logidll!
        public const string _LogikalDllName = "logidll64.dll";

        public AppFolders()
        {
            _CplMainPath = new Folder("CPL", "Applic");
            _CplDataLocalPath = new Folder("CPL", "DataLocal");
            _CplDataGroupPath = new Folder("CPL", "DataGroup");

            // _ProductApp must be filled before the product folders are built, because it is their
            // app name. The two _ATH folders always use the fixed name "ATH".
            Main.cfgGet("*APPL*", ref _ProductApp);

            _ProductMainPath = new Folder(_ProductApp, "Applic");
            _ProductDataLocalPath = new Folder(_ProductApp, "DataLocal");
            _ProductDataLocalPath_ATH = new Folder("ATH", "DataLocal");
            _ProductDataGroupPath = new Folder(_ProductApp, "DataGroup");
            _ProductDataGroupPath_ATH = new Folder("ATH", "DataGroup");
            _ProductProfilePath = new Folder(_ProductApp, "P_Path");
            _ProductUserPath = new Folder(_ProductApp, "U_Path");
            _ProductLogiPath = new Folder(_ProductApp, "LogiDll");

            // "\logidll64.dll" is the form an empty path takes after Save, so it is read back as
            // an empty path.
            if (_ProductLogiPath.Value == @"\" + _LogikalDllName)
            {
                _ProductLogiPath.Value = "";
            }
            else if (_ProductLogiPath.Value != "")
            {
                // For example, "C:\Logi\logidll64.dll" becomes "C:\Logi". Because the value
                // differs from what was read, the folder is marked changed.
                _ProductLogiPath.Value = Path.GetDirectoryName(_ProductLogiPath.Value);
            }
        }

        /// <summary>
        /// Each folder writes only if it changed. A Save with no changes still rewrites the LogiDll
        /// entry. Gives false when a folder could not be created or written; the others are saved
        /// all the same.
        /// </summary>
        public bool Save()
        {
            bool saved = _CplMainPath.Save();

            saved &= _CplDataGroupPath.Save();
            saved &= _CplDataLocalPath.Save();

            saved &= _ProductMainPath.Save();

            saved &= _ProductDataGroupPath.Save();
            saved &= _ProductDataGroupPath_ATH.Save();
            saved &= _ProductDataLocalPath.Save();
            saved &= _ProductDataLocalPath_ATH.Save();

            saved &= _ProductProfilePath.Save();
            saved &= _ProductUserPath.Save();

            // Passing the file name makes this entry write on every Save and skips directory
            // creation for it.
            saved &= _ProductLogiPath.Save(_LogikalDllName);
            return saved;
        }

        /// <summary>
        /// Only CplMainPath also has a public setter. The other paths can be changed only through
        /// these two methods.
        /// </summary>
        public void SetCplFolders(string CplMainPath, string CplDataGroupPath, string CplDataLocalPath)
        {
            this.CplMainPath = CplMainPath;
            this.CplDataGroupPath = CplDataGroupPath;
            this.CplDataLocalPath = CplDataLocalPath;
        }

        public void SetProductFolders(string ProductMainPath, string ProductDataGroupPath,
                                      string ProductDataLocalPath, string ProductProfilePath,
                                      string ProductUserPath, string ProductLogiPath)
        {
            this.ProductMainPath = ProductMainPath;

            this.ProductDataGroupPath = ProductDataGroupPath;
            this.ProductDataLocalPath = ProductDataLocalPath;

            this.ProductProfilePath = ProductProfilePath;
            this.ProductUserPath = ProductUserPath;

            this.ProductLogiPath = ProductLogiPath;
        }

        public string CplMainPath
        {
            get
            {
                return _CplMainPath.Value;
            }
            set
            {
                _CplMainPath.Value = value;
            }
        }

        public string ProductApp
        {
            get
            {
                return _ProductApp;
            }
        }

        public string CplDataGroupPath
        {
            get
            {
                return _CplDataGroupPath.Value;
            }
            private set
            {
                _CplDataGroupPath.Value = value;
            }
        }

        public string CplDataLocalPath
        {
            get
            {
                return _CplDataLocalPath.Value;
            }
            private set
            {
                _CplDataLocalPath.Value = value;
            }
        }

        public string ProductMainPath
        {
            get
            {
                return _ProductMainPath.Value;
            }
            private set
            {
                _ProductMainPath.Value = value;
            }
        }

        public string ProductDataGroupPath
        {
            get
            {
                return _ProductDataGroupPath.Value;
            }
            private set
            {
                _ProductDataGroupPath.Value = value;
                // Both the general and the ATH entry get the same value, but the getter reads only
                // the general one. Until this setter runs, the two entries keep whatever values
                // were loaded and may differ.
                _ProductDataGroupPath_ATH.Value = value;
            }
        }

        public string ProductDataLocalPath
        {
            get
            {
                return _ProductDataLocalPath.Value;
            }
            private set
            {
                _ProductDataLocalPath.Value = value;
                _ProductDataLocalPath_ATH.Value = value;
            }
        }

        public string ProductProfilePath
        {
            get
            {
                return _ProductProfilePath.Value;
            }
            private set
            {
                _ProductProfilePath.Value = value;
            }
        }

        public string ProductUserPath
        {
            get
            {
                return _ProductUserPath.Value;
            }
            private set
            {
                _ProductUserPath.Value = value;
            }
        }

        public string ProductLogiPath
        {
            get
            {
                return _ProductLogiPath.Value;
            }
            private set
            {
                _ProductLogiPath.Value = value;
            }
        }

        private Folder _CplMainPath; // CPL Ordner wo Logikal installiert ist

        private readonly string _ProductApp; // Product Regestry-Eintrag (normal *APPL*)

        private Folder _CplDataGroupPath; // CPL Daten - DataGroup Pfad
        private Folder _CplDataLocalPath; // CPL Daten - DataLocal Pfad

        private Folder _ProductMainPath; // Product Ordner

        private Folder _ProductDataGroupPath;     // Product Daten - DataGroup Pfad - Allgemein
        private Folder _ProductDataGroupPath_ATH; // Product Daten - DataGroup Pfad - für ATH

        private Folder _ProductDataLocalPath;     // Product Daten - DataLocal Pfad - Allgemein
        private Folder _ProductDataLocalPath_ATH; // Product Daten - DataLocal Pfad - für ATH

        private Folder _ProductProfilePath; // Product Profile Pfad
        private Folder _ProductUserPath;    // Product User Pfad

        private Folder _ProductLogiPath; // Logikal Dll Pfad - 'logidll64.dll'
    }
}
