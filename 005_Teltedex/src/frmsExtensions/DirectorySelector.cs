using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace frmsExtensions
{
    public partial class DirectorySelector : Form
    {
        /// <summary>
        /// Computed on every instance but not read by the shown code.
        /// </summary>
        bool _osXPOrLater = OSFeature.Feature.IsPresent(OSFeature.Themes);

        public DirectorySelector()
            : base()
        {
            InitializeComponent();
        }//Constructor

        public DirectorySelector(bool _InEnglish, string _ToSearchFileExtension)
            : base()
        {
            InitializeComponent();
            if (_InEnglish) { SetLabelsToEnglish(); }

            // Used for a case-sensitive compare against lowercased extensions, so it should be
            // given in lower case and without a dot, e.g. "dwg".
            _Filter_FileExtension = _ToSearchFileExtension;
        }//Constructor

        public DirectorySelector(bool _InEnglish)
            : base()
        {
            InitializeComponent();
            if (_InEnglish) { SetLabelsToEnglish(); }
        }//Constructor

        public DirectorySelector(string _selPath)
            : base()
        {
            InitializeComponent();
            txtSelectFolder.Text = _selPath;
        }//Constructor

        public DirectorySelector(string _selPath, bool _InEnglish)
            : base()
        {
            InitializeComponent();
            txtSelectFolder.Text = _selPath;
            if (_InEnglish) { SetLabelsToEnglish(); }
        }//Constructor

        public DirectorySelector(string _Title, string _Description)
            : base()
        {
            InitializeComponent();
            lbl1.Text = _Description;
            this.Text = _Title;
        }//Constructor

        public DirectorySelector(string _selPath, string _Title, string _Description)
            : base()
        {
            InitializeComponent();
            txtSelectFolder.Text = _selPath;
            lbl1.Text = _Description;
            this.Text = _Title;
        }//Constructor

        /// <summary>
        /// Methode um die Texte in diesem Fenster von Deutsch auf Englisch umzustellen
        /// </summary>
        private void SetLabelsToEnglish()
        {
            lbl1.Text = "Select Directory";
            chbSubdirec.Text = "search in subdirectories";
            btnOK.Text = "apply";
            this.Text = "Set startdirectory";
        }//dt:SetLabelsToEnglish

        #region Properties

        /// <summary>
        /// Filled only by btnOK_Click; it stays empty if the folder was never chosen or the form
        /// was closed another way.
        /// </summary>
        List<string> _dwgFiles = new List<string>();

        public List<string> DwgFiles
        {
            get { return _dwgFiles; }
        }//DwgPaths

        /// <summary>
        /// Null until a folder is picked or OK is pressed with a non-empty path.
        /// </summary>
        string _txtSelectFolder;

        public string SelectedPath
        {
            get { return _txtSelectFolder; }
        }//SelectedPath

        bool _IncludeSubDirectories;

        public bool IncludeSubDirectories
        {
            get { return _IncludeSubDirectories; }
            set { _IncludeSubDirectories = value; }
        }

        string _Filter_FileExtension = "dwg";

        #endregion

        /// <summary>
        /// Schließt das Formular
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // The form is disposed before Close, so DwgFiles and SelectedPath must be read from
            // the fields after ShowDialog returns, not from controls.
            base.Dispose();
            this.Close();
        }//dt:btnClose_Click

        /// <summary>
        /// Wählt ein Verzeichnis aus
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelectFolder_Click(object sender, EventArgs e)
        {
            findFiles();
        }//dt:btnSelectFolder_Click

        /// <summary>
        /// Öffnet den Dialog zur Auswahl eines Verzeichnisses und übernimmt den gewählten Pfad
        /// </summary>
        private void findFiles()
        {
            // Starts the browser at the current path only if it still exists; otherwise the dialog
            // keeps its own default.
            string _path = txtSelectFolder.Text;
            if (_path != "")
            {
                if (Directory.Exists(_path))
                {
                    folderBrowseDlg.SelectedPath = _path;
                }//if
            }//if

            // Clears earlier results so a new folder choice never keeps the files of the old one.
            _dwgFiles = new List<string>();

            if (folderBrowseDlg.ShowDialog(this) == DialogResult.OK)
            {
                txtSelectFolder.Text = folderBrowseDlg.SelectedPath;
                _txtSelectFolder = txtSelectFolder.Text;
            }//if
        }//dt:findFiles

        /// <summary>
        /// Dokumentensuche in diesem Order und allen Subordnern
        /// </summary>
        /// <param name="_folder"></param>
        /// <param name="_files"></param>
        /// <returns></returns>
        private List<string> searchFolders(string _folder, List<string> _files, bool _SearchSubDirectories)
        {
            // Recursion goes depth-first, so files in subfolders come before files in the folder
            // itself. An unreadable folder is skipped.
            string[] _founded_Folders;
            try
            {
                _founded_Folders = Directory.GetDirectories(_folder);
            }
            catch (UnauthorizedAccessException)
            {
                return _files;
            }//catch

            if (_SearchSubDirectories)
            {
                for (int i = 0; i < _founded_Folders.Length; i++)
                {
                    _files = searchFolders(_founded_Folders[i], _files, _SearchSubDirectories);
                }//for
            }//if

            string[] _FoundedFiles = Directory.GetFiles(_folder);

            for (int h = 0; h < _FoundedFiles.Length; h++)
            {
                string _FileName = extractFileName(_FoundedFiles[h]);
                // The extension is the text after the last dot, so "a.b.DWG" matches "dwg". A name
                // without a dot compares the whole name.
                if (getFileExtension(_FileName, false).ToLower() == _Filter_FileExtension)
                {
                    _files.Add(_FoundedFiles[h]);
                }//if
            }//for

            return _files;
        }//dt:searchFolders

        /// <summary>
        /// Extrahiert von einem Pfadstring die Datei selbst
        /// </summary>
        /// <param name="_filePath"></param>
        /// <returns></returns>
        internal static string extractFileName(string _filePath)
        {
            // Splits on backslash only; a path with forward slashes comes back whole.
            string[] _parts = _filePath.Split('\\');
            return _parts[_parts.Length - 1];
        }//dtExtractFileName

        /// <summary>
        /// Extrahiert die FileExtension als string
        /// </summary>
        /// <param name="_file"></param>
        /// <param name="_isPath"></param>
        /// <returns></returns>
        private string getFileExtension(string _file, bool _isPath)
        {
            if (_isPath)
            {
                _file = extractFileName(_file);
            }//if

            string[] _parts = _file.Split('.');
            return _parts[_parts.Length - 1];
        }//dt:getFileExtension

        /// <summary>
        /// Speichert den gewählten Pfad in der variablen ab
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Reset first, so an empty path text yields an empty list rather than stale results.
            _dwgFiles = new List<string>();
            if (txtSelectFolder.Text != "")
            {
                _dwgFiles = searchFolders(txtSelectFolder.Text, _dwgFiles, chbSubdirec.Checked);
                _txtSelectFolder = txtSelectFolder.Text;
                _IncludeSubDirectories = chbSubdirec.Checked;
            }//if

            // Closes through the same path as the close button, which also disposes the form.
            btnClose_Click(sender, e);
        }//dt:btnOK_Click
    }//cls
}//ns
