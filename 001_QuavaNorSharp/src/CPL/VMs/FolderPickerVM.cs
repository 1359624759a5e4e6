using System;
using System.IO;
using NetBase.VMs;

namespace QuavaNorSharp.CPL.VMs
{
    /// <summary>
    /// One folder of the paths dialog (AthPathsView, shown by a FolderPickerView): its caption and
    /// the chosen path.
    /// </summary>
    public class FolderPickerVM : BaseVM
    {
        private string _Path;

        public FolderPickerVM(string label, string path)
        {
            Label = label;
            _Path = path;
        }

        public string Label { get; }

        public string Path
        {
            get => _Path;
            set { if (_Path == value) return; _Path = value; NotifyPropertyChanged(nameof(Path)); }
        }

        /// <summary>
        /// A folder is valid when it exists or can be created; an empty path is not valid.
        /// </summary>
        public bool IsValid()
        {
            if (string.IsNullOrWhiteSpace(Path)) return false;
            try
            {
                if (!Directory.Exists(Path)) Directory.CreateDirectory(Path);
                return true;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException || e is NotSupportedException)
            {
                return false;
            }
        }
    }
}
