/*
 * Backs the tagging dialog for bars or panels of one project. Nearly every getter rereads its
 * value on each call: the object type from "*TAGGING*"/"TYPE", the project Ename from
 * "*TAGGING*"/"PROJECT", the orders from a config directory under a section chosen by type, the
 * active order from "*TAGGING*"/"ACT_ORDER", and the tags through a project file pointer. Most
 * backing fields are therefore scratch values that are overwritten on read. The values depend on
 * each other in a chain: objType selects cfg, cfg and the project select the order list, and the
 * active order selects label, tag0, len and pieces. Setters write config or project data first,
 * then raise change notices for every dependent property so the view reads them again.
 */
using QuavaNorSharp.Basics;
using Cpl_Net;
using NetBase.VMs;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace QuavaNorSharp.VMs
{
    public class TaggingVM : CommandVM
    {
        #region NameOfProperty
        public const string NameOftaggingType = "taggingType";
        public const string NameOfOrderLst = "orderLst";
        public const string NameOfOrderLstTxt = "orderLstTxt";
        public const string NameOfActOrder = "actOrder";
        public const string NameOfActOrderTxt = "actOrderTxt";
        public const string NameOfActOrderIndex = "actOrderIndex";
        public const string NameOfselectedOrderItem = "selectedOrderItem";
        public const string NameOfLabel = "label";
        public const string NameOfIsTagging = "isTagging";
        public const string NameOfTag0 = "tag0";
        public const string NameOfLen = "len";
        public const string NameOfPieces = "pieces";
        #endregion

        private DtaFilePointer _projectFilePointer;

        private Ename _projectEname = new Ename();
        private string _projectName = "";
        private string _projectLabel = "";

        private TaggingTypeEnum _taggingType;

        private string _objType = "";
        private string _cfg = "";

        private object[] _orderLst = new object[] { };
        private string[] _orderLstTxt = new string[] { };

        private string _selectedOrderItem= "";
        private string _actOrder = "";
        private string _actOrderTxt = "";
        private int? _actOrderIndex;

        private string _label = "";
        
        private string _tag = "";
        private bool _isTagging;
        private string _tag0 = "";
        private string _areaKey = "";

        private string _len = "";
        private string _pieces = "";



        /// <summary>
        /// The title depends on the type stored in config when the model is built. Any type other
        /// than BAR or PANEL leaves WindowTitle unset.
        /// </summary>
        public TaggingVM() : base(null)
        {
            this.HelpTopic = "~_TAGGING";

            if (this.objType == "BAR")
            {
                this.WindowTitle = Main.msgGet("ATH_BUILD_055", "Tagging bars");
            }
            else if (this.objType == "PANEL")
            {
                this.WindowTitle = Main.msgGet("ATH_BUILD_063", "Tagging panels");
            }
        }

        #region Methods
        protected override void OnApply() { }
        protected override bool CanApply()
        {
            return true;
        }
        #endregion
        public Ename projectEname
        {
            get
            {
                // A fresh Ename is created before each read, so the value never comes from an
                // earlier call.
                this._projectEname = new Ename();
                Main.cfgGet(new object[] { "*TAGGING*", "PROJECT" }, ref this._projectEname);                
                return this._projectEname;
            }
        }
        public DtaFilePointer projectFilePointer
        {
            get
            {
                // A new DWG pointer is opened on every read while the project Ename is non-empty.
                // Otherwise the last stored pointer is returned, which is null before any open.
                if (!Ename.isNullOrEmpty(this.projectEname))
                {
                    this._projectFilePointer = DtaFilePointer.open(DtaType._DWG, DtaFilePointer.kReadWrite, this.projectEname);
                }
                return this._projectFilePointer;
            }
        }
        public string projectName
        {
            get
            {
                this._projectName = "";
                this.projectFilePointer.get("NAME", ref this._projectName);
                return this._projectName;
            }
        }
        public string projectLabel
        {
            get
            {
                this._projectLabel = "";
                this.projectFilePointer.get("LABEL", ref this._projectLabel);
                // The raw LABEL entry is passed through Main.bezGet before it is returned.
                return Main.bezGet(this._projectLabel);
            }
        }
        public string objType
        {
            get 
            {
                this._objType = "";
                Main.cfgGet(new object[] { "*TAGGING*", "TYPE" }, ref this._objType);
                return this._objType; 
            }
        }

        public string cfg
        {
            get
            {
                // BAR maps to "*BAR_TAG*" and PANEL to "*PANEL_TAG*". Any other type keeps the
                // previous value, which starts as "".
                if (this.objType == "BAR")
                {
                    this._cfg = "*BAR_TAG*";
                }
                else if (this.objType == "PANEL")
                {
                    this._cfg = "*PANEL_TAG*";
                }
                return this._cfg;
            }
        }

        #region TaggingType
        public enum TaggingTypeEnum
        {
            Bar,
            Panel
        }
        public TaggingTypeEnum taggingType
        {
            get
            {
                // For any type other than BAR or PANEL, the last stored value is returned. Its
                // default is Bar, the enum's zero member.
                if (this.objType == "BAR")
                {
                    this._taggingType = TaggingTypeEnum.Bar;               
                }
                else if (this.objType == "PANEL")
                {
                    this._taggingType = TaggingTypeEnum.Panel;
                }
                return this._taggingType;
            }
            set
            {
                this._taggingType = value;
                if (value == TaggingTypeEnum.Bar)
                {
                    // Writing TYPE to config changes what objType returns, and through it cfg, the
                    // order list and the active order that every later read sees.
                    Main.cfgSet(new object[] { "*TAGGING*", "TYPE" }, "BAR");
                    this.WindowTitle = Main.msgGet("ATH_BUILD_055", "Tagging bars");
                }
                else if (value == TaggingTypeEnum.Panel)
                {
                    Main.cfgSet(new object[] { "*TAGGING*", "TYPE" }, "PANEL");
                    this.WindowTitle = Main.msgGet("ATH_BUILD_063", "Tagging panels");
                }

                // An empty order list for the new type clears the index. A null index stores
                // nothing in config and raises no notices from actOrderIndex.
                if (this.orderLstTxt.Length == 0)
                {
                    this.actOrderIndex = null;
                }
                else if (this.actOrderIndex > this.orderLstTxt.Length)
                {
                    this.actOrderIndex = 0;               
                }
                                
                // The type change affects the order list and everything derived from it, so every
                // bound property that depends on it is renotified.
                NotifyPropertyChanged(TaggingVM.NameOftaggingType);
                NotifyPropertyChanged(TaggingVM.NameOfOrderLst);
                NotifyPropertyChanged(TaggingVM.NameOfOrderLstTxt);
                NotifyPropertyChanged(TaggingVM.NameOfActOrder);
                NotifyPropertyChanged(TaggingVM.NameOfLabel);
                NotifyPropertyChanged(TaggingVM.NameOfselectedOrderItem);
                NotifyPropertyChanged(TaggingVM.NameOfIsTagging);
                NotifyPropertyChanged(TaggingVM.NameOfTag0);
            }
        }
        public bool isTaggingTypeEnable
        {
            get { object[] orders = new object[] { };
                // Only the boolean result of cfgDir is returned. The listed orders are discarded,
                // so this reports whether the section for the current type and project could be
                // read.
                return Main.cfgDir(new object[] { this.cfg, this.projectEname }, ref orders); }
        }

        #endregion

        public object[] orderLst
        {
            get
            {
                this._orderLst = new object[] { };
                // Orders are the keys listed under the type's section and the project Ename.
                Main.cfgDir(new object[] { this.cfg, this.projectEname }, ref this._orderLst);
                return this._orderLst;
            }
        }

        #region OrderLstTxt

        /// <summary>
        /// Each row is a marker, a tab, the order converted by objString, a tab and the order's
        /// label. The marker is "*" when the project holds a TAG0 value for this type and order,
        /// and a space otherwise.
        /// </summary>
        public string[] orderLstTxt
        {
            get
            {
                this._orderLstTxt = new string[] { };
                foreach (string order in this.orderLst)
                {
                    #region tag0
                    string cn0 = "";
                    // One project file pointer is opened per order while the rows are built.
                    this.projectFilePointer.get(new object[] { "TAG0", this.objType, order }, ref cn0);
                    #endregion

                    #region label
                    string label = "";
                    Main.cfgGet(new object[] { this.cfg, this.projectEname, order, "LABEL" }, ref label);
                    if (label.Length > 0)
                    {
                        label = Main.objString(label);
                    }
                    #endregion

                    string content =  cn0 != "" ? "*" : " ";
                    content = content + "\t" + Main.objString(order) + "\t" + label;
                    this._orderLstTxt = CplArray.Append(this._orderLstTxt, content);
                }
                return this._orderLstTxt;
            }
        }

        public string selectedOrderItem
        {
            get
            {
                // The row is taken from a freshly built list at the current index. When the index
                // is null, the last assigned or stored text is returned.
                if(actOrderIndex.HasValue)
                this._selectedOrderItem = this.orderLstTxt[(int)this.actOrderIndex];               
                return this._selectedOrderItem;
            }
            set
            {
                this._selectedOrderItem = value;
            }
        }

        #endregion

        #region ActOrder
        public string actOrder
        {
            get 
            {
                this._actOrder = "";
                // When no ACT_ORDER is stored, or the stored one is not among the current orders,
                // the first order is used. This fallback is not written back to config.
                if (!Main.cfgGet(new object[] { "*TAGGING*", "ACT_ORDER" }, ref this._actOrder))
                {
                    if (this.orderLst.Length != 0)
                        this._actOrder = (string)this.orderLst[0];
                }
                else if (!this.orderLst.Contains(this._actOrder))
                {
                    // With an empty order list, the value read from config is returned as it is.
                    if (this.orderLst.Length != 0)
                        this._actOrder = (string)this.orderLst[0];
                }
                return this._actOrder;

            }
            set
            {
                this._actOrder = value;
                Main.cfgSet(new object[] { "*TAGGING*", "ACT_ORDER" }, this._actOrder);
            }
        }

        public string actOrderTxt
        {
            get
            {
                this._actOrderTxt = Main.objString(this.actOrder);               
                return this._actOrderTxt;
            }
        }

        public int? actOrderIndex
        {
            get
            {
                object[] orders = new object[] { };
                Main.cfgDir(new object[] { this.cfg, this.projectEname }, ref orders);

                // The index is recomputed from the order's position in the current list. When the
                // order is missing or the list is empty, the last stored index is returned.
                if(orders.Length != 0 && orders.Contains(this.actOrder))
                    this._actOrderIndex = orders.IndexOf(this.actOrder);

                return this._actOrderIndex;
            }
            set
            {
                this._actOrderIndex = value;

                // A non-null index stores the order at that position as ACT_ORDER. That is how
                // actOrder and everything keyed by it follow the list selection.
                if (this._actOrderIndex != null)
                {
                    Main.cfgSet(new object[] { "*TAGGING*", "ACT_ORDER" }, this.orderLst[(int)this._actOrderIndex]);

                    NotifyPropertyChanged(TaggingVM.NameOfActOrder);
                    NotifyPropertyChanged(TaggingVM.NameOfActOrderTxt);
                    NotifyPropertyChanged(TaggingVM.NameOfLabel);
                    NotifyPropertyChanged(TaggingVM.NameOfIsTagging);
                    NotifyPropertyChanged(TaggingVM.NameOfTag0);
                    NotifyPropertyChanged(TaggingVM.NameOfLen);
                    NotifyPropertyChanged(TaggingVM.NameOfPieces);
                }
            }
        }

        public void cmdLbSelectionChanged(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.ListBox lb = sender as System.Windows.Controls.ListBox;
            // A SelectedIndex of -1, meaning no selection, keeps the current index instead of
            // clearing it.
            this.actOrderIndex = lb.SelectedIndex == -1? this.actOrderIndex: lb.SelectedIndex;

            if (this.actOrderIndex != null)
            {
                // Setting actOrder writes ACT_ORDER to config again, with the same order the index
                // setter stored.
                this.actOrder = (string)this.orderLst[(int)this.actOrderIndex];
            }
            else
            {
                this.actOrder = "";
            }

            // The selected row and all order-dependent values are renotified here as well as in
            // the index setter, because the index setter raises nothing when the index is null.
            NotifyPropertyChanged(TaggingVM.NameOfselectedOrderItem);
            NotifyPropertyChanged(TaggingVM.NameOfActOrder);
            NotifyPropertyChanged(TaggingVM.NameOfActOrderTxt);
            NotifyPropertyChanged(TaggingVM.NameOfLabel);
            NotifyPropertyChanged(TaggingVM.NameOfIsTagging);
            NotifyPropertyChanged(TaggingVM.NameOfTag0);
            NotifyPropertyChanged(TaggingVM.NameOfLen);
            NotifyPropertyChanged(TaggingVM.NameOfPieces);
        }

        #endregion

        #region Label
        public string label
        {
            get 
            {
                this._label = "";
                // With no active order the label is "". Otherwise the stored LABEL is converted
                // with objString, and only when it is non-empty.
                if (this.actOrder.Length > 0)
                {
                    Main.cfgGet(new object[] { cfg, this.projectEname, this.actOrder, "LABEL" }, ref this._label);
                    if (this._label.Length > 0)
                    {
                        this._label = Main.objString(this._label);
                    }
                }
                return this._label;
            }
        }
        #endregion

        #region Tag
        public string tag
        {
            get
            {
                this._tag = "";
                // TAG is read per object type for the whole project, not per order. isTagging uses
                // it as the starting value when tagging is enabled.
                this.projectFilePointer.get(new object[] { "TAG", this.objType }, ref this._tag);

                return _tag;
            }
            set
            {
                this._tag = value;
                Main.cfgSet(new object[] { "*TAGGING*", "ACT_ORDER" }, this._actOrder);
                NotifyPropertyChanged(TaggingVM.NameOfActOrder);
            }
        }
        #endregion

        #region IsTagging
        public bool isTagging
        {
            get
            {
                // Tagging counts as on exactly when the active order has a non-empty TAG0.
                this._isTagging = this.tag0 != "";
                return this._isTagging;
            }
            set
            {
                string tag = this.tag;
                this._isTagging = value;
                if (this._isTagging)
                {
                    // Enabling stores the project TAG, advanced by strIncrement with a step of 1,
                    // as the active order's TAG0. Disabling stores null.
                    Main.strIncrement(ref tag, 1);
                }
                else
                {
                    tag = "";
                }
                this.projectFilePointer.set(new object[] { "TAG0", this.objType, this.actOrder}, value ? tag : null);
                // The CHANGE flag for this object type is set to 1 on every change of isTagging,
                // whichever way it goes.
                Main.cfgSet(new object[] { "*TAGGING*", "CHANGE", this.objType }, 1);               
                
                // The list rows are renotified because their "*" marker depends on TAG0.
                NotifyPropertyChanged(TaggingVM.NameOfOrderLstTxt);
                NotifyPropertyChanged(TaggingVM.NameOfIsTagging);
                NotifyPropertyChanged(TaggingVM.NameOfTag0);
            }
        }
        #endregion
        #region Tag0
        public string tag0
        {
            set
            {
                string tag0 = "";
                // The stored TAG0 is read first so it can be compared with the new value and
                // restored if needed.
                this.projectFilePointer.get(new object[] { "TAG0", this.objType, this.actOrder }, ref tag0);

                this._tag0 = value;
                // strIncrement with a step of 0 acts as the check on the entered text. When it
                // returns false, the stored value is kept. Example: with "A1" stored and rejected
                // input, _tag0 becomes "A1" again and nothing is written.
                bool res = Main.strIncrement(ref this._tag0, 0);
                this._tag0 = res ? this._tag0 : tag0;

                // Writing, setting the CHANGE flag and notifying happen only when the resulting
                // value differs from the stored TAG0.
                if (this._tag0 != tag0)
                {
                    this.projectFilePointer.set(new object[] { "TAG0", this.objType, this.actOrder }, this._tag0);
                    Main.cfgSet(new object[] { "*TAGGING*", "CHANGE", this.objType }, 1);
                    NotifyPropertyChanged(TaggingVM.NameOfTag0);
                }
            }

            get
            {
                this._tag0 = "";
                this.projectFilePointer.get(new object[] { "TAG0", this.objType, this.actOrder }, ref this._tag0);

                return _tag0;
            }
        }

        #endregion

        public string areaKey
        {
            get
            {
                // "LEN" is used only for BAR. PANEL and any other type, including an empty one,
                // use "AREA".
                this._areaKey = this.objType == "BAR" ? "LEN" : "AREA";
                return this._areaKey;
            }
        }

        #region Len
        public string len
        {
            get
            {
                this._len = "";
                if (this.actOrder.Length > 0)
                {
                    object[] refs = new object[] { };
                    // Only the direct entries under the order's area key are counted. Example:
                    // three entries give "3 " followed by the "Dimension(s)" message.
                    Main.cfgDir(new object[] { cfg, this.projectEname, this.actOrder, this.areaKey }, ref refs);

                    this._len = refs.Length.ToString() + " " + Main.msgGet("ATH_BUILD_061", "Dimension(s)");
                }

                return _len;
            }
        }
        #endregion

        #region Pieces
        public string pieces
        {
            get
            {
                if (this.actOrder.Length > 0)
                {
                    int piecesCnt = 0;
                    object[] leaders = new object[] { };
                    // The count walks three config levels: leaders under the area key, areas under
                    // each leader, and the REF entries under each area. Example: areas holding 2
                    // and 3 refs give "5 " followed by the "Piece(s)" message.
                    Main.cfgDir(new object[] { cfg, this.projectEname, this.actOrder, this.areaKey }, ref leaders);
                    foreach (string leaderHnd in leaders)
                    {
                        object[] areas = new object[] { };
                        Main.cfgDir(new object[] { cfg, this.projectEname, this.actOrder, this.areaKey, leaderHnd }, ref areas);
                        foreach (string AreaHnd in areas)
                        {
                            object[] refs = new object[] { };
                            Main.cfgDir(new object[] { cfg, this.projectEname, this.actOrder, this.areaKey, leaderHnd, AreaHnd, "REF" }, ref refs);
                            piecesCnt = piecesCnt + refs.Length;
                        }
                    }
                    return this._pieces = piecesCnt.ToString() + " " + Main.msgGet("ATH_BUILD_062", "Piece(s)");
                }
                // Without an active order, "" is returned and _pieces is not touched.
                return "";
            }
        }
        #endregion
    }
}
