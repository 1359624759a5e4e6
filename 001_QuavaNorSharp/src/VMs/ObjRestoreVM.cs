/*
 * Backs a dialog for restoring library objects. The constructor maps the object type to a library
 * category (HALF, SCORD, WORK, LEADER, or the type itself), and that category keys the window
 * title lookup and the per-library config entries for the view and the DWG object. The bound obj,
 * either an Ename or a string, drives the preview: dpImg rebuilds a display list from it each time
 * it is read. Setting obj, or returning from the import, library or ATE dialogs, raises change
 * notices for isDpImgVisible and dpImg so the view reads the preview again. The button handlers
 * pass this window's handle to external dialogs.
 */
using Ath_Net;
using Cpl_Net;
using NetBase.VMs;
using NetBase.GdxFolder;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace QuavaNorSharp.VMs
{ 
    public class ObjRestoreVM : CommandVM
    {
        #region NameOfProperty
        public const string NameOfDpImg = "dpImg";
        public const string NameOfIsDpImgVisible = "isDpImgVisible";
        public const string NameOfFilter = "filter";
        public const string NameOfSubtype = "subtype";
        #endregion

        private ICommand _CmdOpen;
        private ICommand _CmdAdd;
        private ICommand _CmdRemove;
        private ICommand _CmdCopy;
        private ICommand _CmdCut;
        private ICommand _CmdPaste;

        private object _obj; 
        private string _view = "0";
        private Gdx _Gdx = new Gdx();
        private Visibility _isDpImgVisible = Visibility.Hidden;

        public ObjRestoreVM(string objType) : base(null)
        {
            this.objectType = objType;

            this.libType = this.objectType;
            // The lists are checked in this order and the first match wins, so a type found in
            // both the half and the piece lists becomes HALF. A type found in no list keeps
            // libType equal to objectType.
            if (Cpl_Net.Main.objHalfTypes().Contains(this.objectType))
            {
                this.libType = "HALF";
            }
            else if (Cpl_Net.Main.objPieceTypes().Contains(this.objectType))
            {
                this.libType = "SCORD";
            }
            else if (cpl.objWorkTypes().Contains(this.objectType))
            {
                this.libType = "WORK";
            }
            else if (cpl.objLeaderTypes().Contains(this.objectType))
            {
                this.libType = "LEADER";
            }            

            string title = "";
            // The title comes from the "*RESTORE*"/"TITEL" config entry. The atetypes lookup by
            // libType is used only when cfgGet returns false.
            if (!Cpl_Net.Main.cfgGet(new object[] { "*RESTORE*", "TITEL" }, ref title))
                Cpl_Net.Main.atetypes().get(this.libType, ref title);

            this.WindowTitle = title;
            this.HelpTopic = "~_OBJ_RESTORE";
        }

        public string objectType { get; set; }
        public string libType { get; set; }


        #region Methods
        protected override void OnApply() { }
        protected override bool CanApply()
        {
            return true;
        }
        #endregion


        public ICommand CmdOpen
        {
            get
            {
                if (null == _CmdOpen)
                {
                    _CmdOpen = new RelayCommand(o =>
                    {
                        o.ToString();
                    });
                }
                return _CmdOpen;
            }
        }

        public ICommand CmdAdd
        {
            get
            {
                if (null == _CmdAdd)
                {
                    _CmdAdd = new RelayCommand(o =>
                    {
                        o.ToString();
                    });
                }
                return _CmdAdd;
            }
        }

        public ICommand CmdRemove
        {
            get
            {
                if (null == _CmdRemove)
                {
                    _CmdRemove = new RelayCommand(o =>
                    {
                        o.ToString();
                    });
                }
                return _CmdRemove;
            }
        }

        public ICommand CmdCopy
        {
            get
            {
                if (null == _CmdCopy)
                {
                    _CmdCopy = new RelayCommand(o =>
                    {
                        o.ToString();
                    });
                }
                return _CmdCopy;
            }
        }

        public ICommand CmdCut
        {
            get
            {
                if (null == _CmdCut)
                {
                    _CmdCut = new RelayCommand(o =>
                    {
                        o.ToString();
                    });
                }
                return _CmdCut;
            }
        }

        public ICommand CmdPaste
        {
            get
            {
                if (null == _CmdPaste)
                {
                    _CmdPaste = new RelayCommand(o =>
                    {
                        o.ToString();
                    });
                }
                return _CmdPaste;
            }
        }

        public string view
        {
            get
            {
                // The field, which starts as "0", is passed by ref, so the config value stored for
                // this libType is read into it on every get.
                Main.cfgGet(new object[] { "*OBJ_LIB*", this.libType, "VIEW" }, ref this._view);
                return this._view;
            }
            set
            {
                this._view = value;
                // The view is kept per library category under "*OBJ_LIB*". The dpImg notice makes
                // the preview redraw for the new view.
                Main.cfgSet(new object[] { "*OBJ_LIB*", this.libType, "VIEW" }, this._view);
                NotifyPropertyChanged(ObjRestoreVM.NameOfDpImg);
            }
        }

        #region ImageProperties

        /// <summary>
        /// The same Gdx instance is cleared and refilled on every read, so bindings always see one
        /// object whose content changes.
        /// </summary>
        public Cpl_Net.Gdx dpImg
        {
            get 
            {
                image();
                return _Gdx;
            }
        }

        private void image()
        {
            _Gdx.clear();

            if (this.isDpImgVisible == Visibility.Visible)
            {                
                DtaFilePointer fpLib = null;
                // The exact type is compared with GetType(), so an object of a type derived from
                // Ename or string matches neither branch.
                if (this.obj != null && this.obj.GetType() == typeof(Ename))
                {
                    // An Ename is opened directly as a DWG pointer.
                    fpLib = DtaFilePointer.open(DtaType._DWG, DtaFilePointer.kReadWrite, (Ename)this.obj);
                }
                else if (this.obj != null && this.obj.GetType() == typeof(string))
                {
                    // A string is first wrapped in a DataItem and opened as an ATE pointer. Its
                    // "GEN" entry then supplies the item that the pointer used for the image is
                    // opened from.
                    DataItem hd = new DataItem();
                    hd.set(null, this.obj);
                    fpLib = DtaFilePointer.open(DtaType._ATE, DtaFilePointer.kReadWrite, hd);

                    DataItem d = new DataItem();
                    // The pointer opened from the string is closed once its GEN entry is read, and
                    // the second one is closed at the end.
                    fpLib.lobjGet("GEN", ref d);
                    DtaFilePointer.close(ref fpLib);
                    fpLib = DtaFilePointer.open(DtaType._ATE, DtaFilePointer.kReadWrite, d);
                }
                // The image depends on both the opened pointer and libType, and the pointer is
                // closed once its display list has been added.
                _Gdx.AddDisplayList(Main.lib_obj_image(fpLib, this.libType));
                DtaFilePointer.close(ref fpLib);                
            }
        }

        public Visibility isDpImgVisible
        {
            get
            {
                bool vis = this.obj != null;
                this._isDpImgVisible = vis ? Visibility.Visible : Visibility.Hidden;
                return Visibility.Visible;
            }
        }
        #endregion


        #region BindingProperties

        public object obj
        {
            get { return _obj; }
            // There is no equality check, so assigning the same object again still raises both
            // notices and redraws the preview.
            set
            {
                _obj = value;

                NotifyPropertyChanged(ObjRestoreVM.NameOfIsDpImgVisible);
                NotifyPropertyChanged(ObjRestoreVM.NameOfDpImg);
            }
        }

        #endregion
        #region CmdDefaultBtnClick
        public void cmdDefaultBtnClick(object sender, System.EventArgs e)
        {
            // Does nothing when no CompleteAction handler is attached.
            CompleteAction?.Invoke(2);
        }
        #endregion
        #region CmdImportBtnClick
        public void cmdImportBtnClick(object sender, System.EventArgs e)
        {
            // The import runs for the current library category, then the notices refresh the
            // preview with whatever the import changed.
            LspDlg.dwgDictImport(this.libType);

            NotifyPropertyChanged(ObjRestoreVM.NameOfIsDpImgVisible);
            NotifyPropertyChanged(ObjRestoreVM.NameOfDpImg);
        }
        #endregion
        #region CmdLibraryBtnClick
        public void cmdLibraryBtnClick(object sender, System.EventArgs e)
        {
            // The dialog is initialised with the raw object type, not libType, and the current
            // object is written to config before ObjLib1 runs.
            LspDlg.ObjLib1Init(this.objectType);
            // Only an Ename is stored; any other object, for example a string, is stored as null.
            Cpl_Net.Main.cfgSet(new object[] { "*OBJ_LIB*", this.libType, "DWG_OBJ" }, this.obj as Ename);
            // The window handle is passed as a 64-bit integer.
            LspDlg.ObjLib1(this.WindowHandle.ToInt64());

            NotifyPropertyChanged(ObjRestoreVM.NameOfIsDpImgVisible);
            NotifyPropertyChanged(ObjRestoreVM.NameOfDpImg);
        }
        #endregion
        #region CmdAteBtnClick
        public void cmdAteBtnClick(object sender, System.EventArgs e)
        {
            // Init must run before AteSelect. Both use the raw object type and this window's
            // handle.
            LspDlg.AteSelectInit(this.objectType);
            LspDlg.AteSelect(this.WindowHandle.ToInt64());

            NotifyPropertyChanged(ObjRestoreVM.NameOfIsDpImgVisible);
            NotifyPropertyChanged(ObjRestoreVM.NameOfDpImg);
        }
        #endregion
        #region CmdLabelBtnClick
        public void cmdLabelBtnClick(object sender, System.EventArgs e)
        {
        }
        #endregion
        #region CmdPiecesBtnClick
        public void cmdPiecesBtnClick(object sender, System.EventArgs e)
        {
            string objType = "";
            // A string or null obj reaches Main.objectType as a null Ename.
            Main.objectType(this.obj as Ename, ref objType);
            // True only for a non-empty object whose reported type is "XRECORD". The flag is
            // passed on to the pieces dialog together with libType, the object and this dialog's
            // help topic.
            bool isBasisObj = !Ename.isNullOrEmpty(this.obj) && objType == "XRECORD";

            Dialoge.ObjLibPieces objPieces = new Dialoge.ObjLibPieces(this.libType, this.obj as Ename, isBasisObj, this.HelpTopic);
            objPieces.ShowDialog();
        }
        #endregion
    }
}
