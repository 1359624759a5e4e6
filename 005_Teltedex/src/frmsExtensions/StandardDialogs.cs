/*
 * Shows a Windows open-file dialog filtered to one or more file extensions and returns the chosen
 * path, or null when the user cancels. The three shorter overloads wrap their arguments and call
 * the overload that takes a list and a file name.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;

namespace frmsExtensions
{
    static class StandardDialogs
    {
        #region OpenFileDialogs

        internal static string dtOpenFileDialog(this Assembly _this ,FileExtension _fe)
        {
            return _this.dtOpenFileDialog(new List<FileExtension>() { _fe });
        }//dt:OpenFileDialog

        internal static string dtOpenFileDialog(this Assembly _this, List<FileExtension> _fes)
        {
            return _this.dtOpenFileDialog(_fes, "");
        }//dt:OpenFileDialog

        internal static string dtOpenFileDialog(this Assembly _this, FileExtension _fe, string _FileName)
        {
            return _this.dtOpenFileDialog(new List<FileExtension>() { _fe }, _FileName);
        }//dt:OpenFileDialog

        /// <summary>
        /// Joins description and pattern pairs with "|", so Excel plus XML gives "Microsoft
        /// Excel|*.xls*|XML-Datei|*.xml". _fes must hold at least one entry, because Substring(1)
        /// and _fes[0] both need one.
        /// </summary>
        internal static string dtOpenFileDialog(this Assembly _this, List<FileExtension> _fes, string _FileName)
        {
            string _Filter = "";

            foreach (FileExtension _fe in _fes)
            {
                _Filter += "|" + _fe.Description + "|*." + _fe.Extension;
            }//for

            _Filter = _Filter.Substring(1);

            OpenFileDialog _ofd = new OpenFileDialog();
            _ofd.FileName = _FileName;
            _ofd.AddExtension = true;
            _ofd.Filter = _Filter;
            // The first extension in the list becomes the default extension.
            _ofd.DefaultExt = "*." + _fes[0].Extension;

            if (_ofd.ShowDialog() != DialogResult.OK)
            {
                return null;
            }//if
            else
            {
                return _ofd.FileName;
            }//else
        }//dt:OpenFileDialog

        #endregion
    }//cls
}//ns
