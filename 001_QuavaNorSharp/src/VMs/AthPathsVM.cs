/*
 * Backs a dialog for editing the program's folder settings: it reads the current paths from one
 * AppFolders instance, wraps each in a labeled folder picker, and writes the pickers' paths back
 * when applied. The picker list decides which folders are validated, and the profile and user
 * folders join it only when the product app is "ATH". Confirming checks every listed folder, then
 * whether the interface DLL exists in the chosen Logikal folder, and reports the outcome through
 * Errors and HasErrors. Applying stores both folder groups, then registers the DLL path and
 * reloads menus only if the DLL file is found.
 */
using Cpl_Net;
using PRIBEREN.Model;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Input;
using QuavaNorSharp.CPL.Models;
using QuavaNorSharp.CPL.VMs;
using Application = PRIBEREN.Model.Application;
using NetBase.VMs;

namespace QuavaNorSharp.VMs
{
    /// <summary>
    /// Filescraper/Street-view of Paths
    /// Folder structures:
    /// 1) CPL/ -+-> *Main
    ///          |-> 'data group'
    ///          +-> 'data local'
    ///
    /// 2) ATH/ -+-> *Main
    ///          |-> 'data group'
    ///          |-> 'data local'
    ///          |-> profile
    ///          +-> users
    /// </summary>
    public class AthPathsVM : CommandVM
    {
        /// <summary>
        /// Supplies the initial paths in CreateViewModels and receives the edited paths in OnApply.
        /// </summary>
        private AppFolders m_Folders;

        /// <summary>
        /// Holds the pickers that AreFoldersValid checks; AthProfile and AthUser are added only for
        /// the "ATH" product, so other products are never rejected because of those two folders.
        /// </summary>
        private List<FolderPickerVM> m_CplFolderPickerVMs;

        public AthPathsVM()
            : base()
        {
            m_Folders = new AppFolders();
            m_CplFolderPickerVMs = new List<FolderPickerVM>();
            // Visible is the default, and CreateViewModels may switch it to Collapsed, so it has
            // to be set before that call.
            ExtentedFoldersVisibility = Visibility.Visible;

            CreateViewModels();

            WindowTitle = Main.msgGet("ath_dcl_init_046", "Verzeichnisse");
            Errors = "";
            HasErrors = false;

            HelpTopic = "~_OPT_PATH";

            // Must run after CreateViewModels, because LogikalDll reads AthLogi.Path and AthLogi
            // is created there.
            LogikalPathWasValid = LogikalPathIsValid;
        }

        private void CreateViewModels()
        {
            string cplMainLabel = Main.msgGet("ath_dcl_init_104", "Hauptverzeichnis");
            string cplDataGroupLabel = Main.msgGet("INIT118", "Daten zentral");
            string cplDataLocalLabel = Main.msgGet("INIT119", "Daten lokal");
            string athMainLabel = Main.msgGet("ath_dcl_init_104", "Hauptverzeichnis");
            string athDataGroupLabel = Main.msgGet("INIT118", "Daten zentral");
            string athDataLocalLabel = Main.msgGet("INIT119", "Daten lokal");
            string profileLabel = Main.msgGet("ATH_INIT105", "Profilsystem");
            string userLabel = Main.msgGet("ATH_INIT106", "Verzeichnis Userdaten");
            string logiLabel = Main.msgGet("ATH_LOGI_239", "Logikal Verzeichnis");
            string cpMain = m_Folders.CplMainPath;
            string cpDataGroup = m_Folders.CplDataGroupPath;
            string cpDataLocal = m_Folders.CplDataLocalPath;
            string apMain = m_Folders.ProductMainPath;
            string apDataGroup = m_Folders.ProductDataGroupPath;
            string apDataLocal = m_Folders.ProductDataLocalPath;
            string apProfile = m_Folders.ProductProfilePath;
            string apUser = m_Folders.ProductUserPath;
            string apLogi = m_Folders.ProductLogiPath;

            // Each picker starts from a path read once above; edits stay in the pickers until
            // OnApply copies them back.
            CplMain = new FolderPickerVM(cplMainLabel, cpMain);
            CplDataGroup = new FolderPickerVM(cplDataGroupLabel, cpDataGroup);
            CplDataLocal = new FolderPickerVM(cplDataLocalLabel, cpDataLocal);
            AthMain = new FolderPickerVM(athMainLabel, apMain);
            AthDataGroup = new FolderPickerVM(athDataGroupLabel, apDataGroup);
            AthDataLocal = new FolderPickerVM(athDataLocalLabel, apDataLocal);
            AthProfile = new FolderPickerVM(profileLabel, apProfile);
            AthUser = new FolderPickerVM(userLabel, apUser);
            AthLogi = new FolderPickerVM(logiLabel, apLogi);

            m_CplFolderPickerVMs.Add(CplMain);
            m_CplFolderPickerVMs.Add(CplDataGroup);
            m_CplFolderPickerVMs.Add(CplDataLocal);
            m_CplFolderPickerVMs.Add(AthMain);
            m_CplFolderPickerVMs.Add(AthDataGroup);
            m_CplFolderPickerVMs.Add(AthDataLocal);
            m_CplFolderPickerVMs.Add(AthLogi);

            // The comparison is exact and case-sensitive, so only "ATH" gets the profile and user
            // folders validated and shown.
            if (m_Folders.ProductApp == "ATH")
            {
                m_CplFolderPickerVMs.Add(AthProfile);
                m_CplFolderPickerVMs.Add(AthUser);
            }
            else
            {
                ExtentedFoldersVisibility = Visibility.Collapsed;
            }
        }
        /// <summary>
        /// 'Verzeichnis USER-FILES' (which imports the 360 .ini-files)
        /// is not shown for 'Abdichtung' and 'Glasdicke',
        /// since they don't need any files of the 360-manufacturer.
        /// </summary>
        public Visibility ExtentedFoldersVisibility { get; set; }

        /// <summary>
        /// gets customized by Glasdicke/Abdichtung
        /// </summary>
        protected virtual void ReloadMenus()
        {
        }

        private bool LogikalPathWasValid { get; set; }

        private const string _LogikalDllName = "logidll64.dll";

        /// <summary>
        /// The file system is queried on every read, so the result follows the current
        /// AthLogi.Path, including edits made in the dialog.
        /// </summary>
        private bool LogikalPathIsValid
        {
            get
            {
                return File.Exists(LogikalDll);
            }
        }

        private string LogikalDll
        {
            get
            {
                // The DLL file name is appended to the Logikal folder path after that path passes
                // through AddBackslash.
                return Application.PathUtils.AddBackslash(AthLogi.Path) + _LogikalDllName;
            }
        }

        protected override void OnApply()
        {
            // Folders are saved before the DLL check, so the folder paths persist even when the
            // interface library is absent. ATH_LOGI_DLL is updated and the menus reloaded only
            // when the DLL exists. A folder that could not be stored is reported.
            m_Folders.SetCplFolders(CplMain.Path, CplDataGroup.Path, CplDataLocal.Path);
            m_Folders.SetProductFolders(AthMain.Path, AthDataGroup.Path, AthDataLocal.Path, 
                                        AthProfile.Path, AthUser.Path, AthLogi.Path);

            // A false result from Save only shows a message; the DLL check below still runs.
            if (!m_Folders.Save())
                ShowMessageBox?.Invoke(Main.msgGet("ATH_CS_INIT_009", "Ein oder mehrere Verzeichnisse können nicht erstellt werden."));

            if (LogikalPathIsValid)
            {
                Main.cfgSet("ATH_LOGI_DLL", LogikalDll);
                ReloadMenus();
            }
        }

        /// <summary>
        /// Apply is always enabled; the folder and DLL checks are made in ConfirmOk instead.
        /// </summary>
        protected override bool CanApply()
        {
            return true;
        }

        /// <summary>
        /// Checks the folders first and the DLL second, so a missing DLL is reported only when all
        /// folders pass.
        /// </summary>
        protected override bool ConfirmOk()
        {
            if (AreFoldersValid())
            {
                if (LogikalPathIsValid)
                {
                    // Both values are cleared so that an error left by an earlier confirm attempt
                    // disappears from the view.
                    Errors = "";
                    HasErrors = false;
                    return true;
                }
                else
                {
                    Errors = Main.msgGet("TODO_TRANSLATE", "Keine Interface-Bibliothek (logidll64.dll) gefunden.");
                    HasErrors = true;
                    return false;
                }
                
            }
            else
            {
                // The folder error text and flag are set here without the DLL being checked.
                Errors = Main.msgGet("ATH_CS_INIT_009", "Ein oder mehrere Verzeichnisse können nicht erstellt werden.");
                HasErrors = true;
                return true;
            }
        }
        /// <summary>
        /// at first look at the validity of the folder, then try to create one if it doesn't exist
        /// </summary>
        public bool AreFoldersValid()
        {
            // Stops at the first picker that fails; an empty list counts as valid.
            foreach (FolderPickerVM folderVM in m_CplFolderPickerVMs)
            {
                if (!folderVM.IsValid())
                    return false;
            }
            return true;
        }

        private ICommand m_HelpCommand = null;
        public ICommand HelpCommand
        {
            get
            {
                // Created on first access and reused afterwards; its action does nothing.
                if (m_HelpCommand == null)
                    m_HelpCommand = new RelayCommand(o => { });
                return m_HelpCommand;
            }
        }

        private string m_Errors;
        public string Errors
        {
            get
            {
                return m_Errors;
            }
            set
            {
                m_Errors = value;
                // Raising the change notification lets a bound view refresh the error text
                // whenever ConfirmOk sets it.
                NotifyPropertyChanged("Errors");
            }
        }

        private bool m_HasErrors;
        public bool HasErrors
        {
            get
            {
                return m_HasErrors;
            }
            set
            {
                m_HasErrors = value;
                // Notifies the view on every assignment, including when the value does not change.
                NotifyPropertyChanged("HasErrors");
            }
        }

        public FolderPickerVM CplMain { get; set; }
        public FolderPickerVM CplDataGroup { get; set; }
        public FolderPickerVM CplDataLocal { get; set; }
        public FolderPickerVM AthMain { get; set; }
        public FolderPickerVM AthDataGroup { get; set; }
        public FolderPickerVM AthDataLocal { get; set; }
        public FolderPickerVM AthProfile { get; set; }
        public FolderPickerVM AthUser { get; set; }
        public FolderPickerVM AthLogi { get; set; }
    }
}
