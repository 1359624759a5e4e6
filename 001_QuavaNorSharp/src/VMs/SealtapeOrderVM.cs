/*
 * Backs a dialog for picking the sealing tape article order from the *OBJ_ORDER* configuration
 * node. The ITEMS entries are read again on every property access into a key-to-value dictionary.
 * The list box shows each value with its key's generated text, and the chosen order is stored by
 * value under ORDER. Selection changes write to the configuration at once. OK maps the selected
 * position back to a key, turns it into newData and sets _ret to 1 before calling CloseAction,
 * which the owner must assign; Cancel sets _ret to 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cpl_Net;
using NetBase.VMs;
using System.Windows;
using System.Windows.Controls;
using QuavaNorSharp.Basics;

namespace QuavaNorSharp.VMs
{
    public class SealtapeOrderVM : CommandVM
    {
        private string _cons = "";

        public const string NameOfOrderLstTxt = "orderLstTxt";
        /// <summary>
        /// Dialog result for the caller: 1 after OK, 0 after Cancel.
        /// </summary>
        public int _ret;
        private  string[] _orderLstTxt=new string[0];
        private string _actOrder="";
        /// <summary>
        /// Length of the longest ITEMS key seen so far; each orderLst read can raise it but nothing
        /// lowers it, and it sets the padding width in orderLstTxt.
        /// </summary>
        private int maxOrderLen;
        private int _actOrderIndex;
        private Dictionary<string, string> _orderLst;
        /// <summary>
        /// Set only by OK, from the selected key.
        /// </summary>
        public DataItem newData;

        public SealtapeOrderVM():base(null)
        {
            HelpTopic = "~_SEALINGTAPE";
            WindowTitle = Main.msgGet("ATH_OBJ_230", "Artikel Dichtschnur");
        }
        
        /// <summary>
        /// Does nothing: the order is saved as the selection changes, and the result leaves through
        /// _ret and newData.
        /// </summary>
        protected override void OnApply()
        {
        }
        protected override bool CanApply()
        {
            return true;
        }

        public string cons
        {
            get
            {
                Main.cfgGet(new object[] { "*OBJ_ORDER*", "CONS" }, ref _cons);
                // Any CONS value other than "C", including empty, gives the ATH_OBJ_221 text.
                if (_cons == "C")
                {
                    return Main.msgGet("ATH_OBJ_220", "Rund");
                }
                else
                {
                    return Main.msgGet("ATH_OBJ_221", "Flach");
                }
            }
        }
        public Dictionary<string, string> orderLst
        {
            get
            {
                DataItem dataItem_00 = Main.cfgGet(new object[] { "*OBJ_ORDER*", "ITEMS" });
                object[] keys_00 = new object[] {};
                // With no ITEMS node the key list stays empty, so the loop never touches the null
                // dataItem_00 and an empty dictionary is returned.
                if (dataItem_00 != null)
                {
                    dataItem_00.getKeyList(ref keys_00);
                }
                _orderLst = new Dictionary<string, string>();
                for (int ii = 0; ii < keys_00.Length; ii++)
                {
                    string key = (string)keys_00[ii];
                    string value = "";
                    // A key whose value can't be read is left out of the dictionary but still
                    // counts toward maxOrderLen.
                    if (dataItem_00.get(key, ref value))
                    {
                        _orderLst.Add(key, value);
                    }
                    if (key.Length > maxOrderLen)
                    {
                        maxOrderLen = key.Length;
                    }
                }
                return _orderLst;
            }
        }
        public string[] orderLstTxt
        {
            get
            {
                // Reading orderLst first brings maxOrderLen up to date before the padding below
                // uses it.
                Dictionary<string, string> orderLst_00 = orderLst;
                _orderLstTxt = new string[0];
                foreach (KeyValuePair<string, string> paar in orderLst_00)
                {
                    DataItem gen_00 = Main.objKeyToGen(paar.Key);
                    string val_00 = paar.Value;
                    string[] keys_00 = new string[] {};
                    // When no text is generated for a key, keys_00 stays empty and the row shows
                    // the value alone.
                    if (Main.objTxtGen(ref keys_00, gen_00))
                    {
                        keys_00 = Main.ldrTxtNrm(keys_00);
                    }
                    string keyList_00 = "";
                    if (keys_00.Length > 0)
                    {
                        keyList_00 = cpl.lst_key(keys_00, " ");
                    }
                    string item_00="";
                    if (keyList_00.Length > 0)
                    {
                        // Pads so the key list starts 10 columns past the longest key; e.g.
                        // maxOrderLen 8 gives PadRight(18), an 18-char field.
                        // The width counts keys but pads values, and PadRight never shortens a
                        // value already longer.
                        item_00 = val_00.PadRight(maxOrderLen + 10, ' ') + keyList_00;
                    }
                    else
                    {
                        item_00 = val_00;
                    }
                    _orderLstTxt= _orderLstTxt.Append(item_00);
                }
                return _orderLstTxt;
            }
        }
        public string actOrder
        {
            get
            {
                Main.cfgGet(new object[] { "*OBJ_ORDER*", "ORDER" }, ref _actOrder);
                string[] keys_00 = new string[orderLst.Values.Count];
                orderLst.Values.CopyTo(keys_00, 0);
                // A stored ORDER not among the current values falls back to the first value; e.g.
                // ORDER "X" with values "A","B" gives "A". The fallback is only returned, not
                // written back.
                if (!keys_00.Contains(_actOrder) && keys_00.Length > 0) _actOrder = keys_00[0];
                return _actOrder;
            }
            set
            {
                _actOrder = value;
                // Writes through to the configuration at once, so the choice persists even if the
                // dialog is cancelled.
                Main.cfgSet(new object[] { "*OBJ_ORDER*", "ORDER" }, _actOrder);
            }
        }
        public int actOrderIndex
        {
            get
            {
                string[] keys_00 = new string[orderLst.Values.Count];
                orderLst.Values.CopyTo(keys_00, 0);
                // The position lines up with the list box rows because orderLstTxt walks the same
                // dictionary in the same order.
                _actOrderIndex = keys_00.IndexOf(actOrder);
                return _actOrderIndex;
            }
            set
            {
                _actOrderIndex = value;
                string[] keys_00 = new string[orderLst.Values.Count];
                orderLst.Values.CopyTo(keys_00, 0);
                // There is no range check; an index outside the value list throws.
                actOrder = keys_00[_actOrderIndex];
            }
        }

        public void cmdLbSelectionChanged(object sender, RoutedEventArgs e)
        {
            ListBox sender_00 = sender as ListBox;
            string[] keys_00 = new string[orderLst.Values.Count];
            orderLst.Values.CopyTo(keys_00, 0);
            // SelectedIndex is -1 when the selection is cleared; the saved order is then kept.
            if (sender_00.SelectedIndex < 0) return;
            // Indexes the values by the row number, relying on rows and values sharing one order.
            actOrder = keys_00[sender_00.SelectedIndex];
            actOrderIndex = sender_00.SelectedIndex;
        }
        public Action CloseAction { get; set; }
        public void cmdOkBtnClick(object sender, EventArgs e)
        {
            string[] keys_00 = new string[orderLst.Keys.Count];
            orderLst.Keys.CopyTo(keys_00, 0);
            // Keys and Values of one Dictionary enumerate in the same order, so the value position
            // in actOrderIndex picks the matching key.
            string actOrderTxt = keys_00[actOrderIndex];
            newData = Main.objKeyToGen(actOrderTxt);
            _ret = 1;
            CloseAction();
        }
        public void cmdCancelBtnClick(object sender, EventArgs e)
        {
            _ret = 0;
            CloseAction();
        }
        public void cmdHelpBtnClick(object sender, EventArgs e)
        {
            // Opens the same topic set as HelpTopic in the constructor.
            Dlg.help("~_SEALINGTAPE");
        }
    }
}
