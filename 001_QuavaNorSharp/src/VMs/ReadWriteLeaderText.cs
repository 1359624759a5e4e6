/*
 * Backs one editable text row of a leader list. Each instance holds its row's text, brushes and
 * font, and turns keyboard edits into changes of the owning LeaderObjectVM's Txt string array.
 * Splitting, merging, deleting and multi-line pasting all find the row's index in MainVM.TextList,
 * rewrite Txt through CplArray, set ActRow and call UpdateProperties, then tell the target row to
 * take focus. CaretPos and SelectedText supply the caret and selection, and the static
 * FocusExtension._Position must be set before that focus notification. Single-line edits also
 * write the row to a data file, and a command fills a row with ATH_USER texts for every country.
 */
using Cpl_Net;
using System;
using QuavaNorSharp.Basics;
using System.Windows.Media;
using NetBase.VMs;
using System.Windows.Input;
using QuavaNorSharp.CPL.Views.Behaviors;
using System.Collections.Generic;
using System.Linq;

namespace QuavaNorSharp.VMs
{
    internal class ReadWriteLeaderText : BaseVM, IReadWriteLeaderText
    {
        #region Member Variables
        private string _Name = string.Empty;
        private Brush _FontColor;
        private Brush _BackgroundColor;
        private FontFamily _FontStyle;
        /// <summary>
        /// Cache behind UserLst; it is replaced with a new dictionary on every read of that
        /// property.
        /// </summary>
        private Dictionary<Tuple<ReadWriteLeaderText, string>, string> _UserLst;
        /// <summary>
        /// Created on first read of CmdAddUserSpecific and reused afterwards.
        /// </summary>
        private ICommand _CmdAddUserSpecific;
        #endregion

        #region Properties
        /// <summary>
        /// Starts as "" so the Length checks in the edit methods never meet null; the selection is
        /// taken to begin at CaretPos, as the Remove(CaretPos, SelectedText.Length) calls show.
        /// </summary>
        public string SelectedText { get; set; } = "";
        #endregion

        public ReadWriteLeaderText(string name, Brush fontColor, Brush backgroundColor, FontFamily style, LeaderObjectVM mainVM)
        {
            _Name = name;
            _FontColor = fontColor;
            _BackgroundColor = backgroundColor;
            _FontStyle = style;
            // MainVM is get-only, so the owning list view model is fixed for the row's lifetime.
            MainVM = mainVM;
        }

        /// <summary>
        /// Removes this row from Txt when it is deleted with an empty text: deleteOrBack true acts
        /// like Delete and moves to the following row at caret 0, false acts like Backspace and
        /// moves to the previous row at its end.
        /// </summary>
        public void SetNullValue(bool deleteOrBack)
        {
            int idx = MainVM.TextList.IndexOf(this);

            // Backspace on the first row has no previous row to move to, so nothing is removed.
            if (!deleteOrBack)
                if (idx == 0)
                    return;

            // Delete on the last row is ignored as well; the TextList index is compared with the
            // length of Txt, so both lists are assumed to share row order.
            if (deleteOrBack)
                if (idx == MainVM.Txt.Length - 1)
                    return;

            MainVM.Txt = CplArray.RemoveAt(MainVM.Txt, idx);
            MainVM.UpdateProperties(true);

            // After removal the following row has moved up into idx, so Delete keeps idx while
            // Backspace steps back: with rows 0..2 and this at 1, Backspace removes row 1 and
            // focuses row 0.
            MainVM.ActRow = deleteOrBack ? idx : idx - 1;

            var target = MainVM.TextList[MainVM.ActRow] as ReadWriteLeaderText;
            if (target != null)
            {
                FocusExtension._Position = deleteOrBack ? 0 : target.Name.Length;
                target.FocusTheStartOrEndOfTextBox();
            }
        }

        /// <summary>
        /// Splits the row at the caret on Enter, or inserts an empty row before or after when the
        /// caret is at either end with nothing selected.
        /// </summary>
        public void AddNewLine()
        {
            int idx = MainVM.TextList.IndexOf(this);

            if ((CaretPos == 0 || CaretPos == Name.Length) && SelectedText.Length == 0)
            {
                // Caret 0 inserts above and keeps the text below it; an empty Name also has caret
                // 0, so the new row goes above.
                MainVM.Txt = CplArray.InsertAt(MainVM.Txt, CaretPos == 0 ? idx : idx + 1, "");
            }
            else
            {
                string curTxt = MainVM.Txt[idx];
                // Spacer, field and multilingual rows cannot be split, so Enter inside them does
                // nothing.
                if (MainVM.ldrTxtSpacerp(curTxt) || MainVM.isTextMultilingual(curTxt) || MainVM.isTextAField(curTxt))
                    return;

                // When the whole text is selected the row is just cleared and no new row is added.
                if (Main.bezGet(curTxt).Length == SelectedText.Length)
                {
                    MainVM.Txt[idx] = "";
                }
                else
                {
                    curTxt = Main.bezGet(curTxt);

                    if (SelectedText.Length > 0)
                        curTxt = curTxt.Remove(CaretPos, SelectedText.Length);

                    // Example: text "abcdef" with caret 2 gives "ab" in this row and "cdef" in a
                    // new row below; any selection is cut before the split.
                    string tmp1 = curTxt.Substring(0, CaretPos);
                    Main.bezSet(ref tmp1, tmp1, MainVM.Country);
                    string tmp2 = curTxt.Substring(CaretPos, curTxt.Length - CaretPos);
                    Main.bezSet(ref tmp2, tmp2, MainVM.Country);

                    MainVM.Txt[idx] = tmp1;
                    MainVM.Txt = CplArray.InsertAt(MainVM.Txt, idx + 1, tmp2);
                }
            }
            // Math.Min keeps ActRow inside Txt.
            MainVM.ActRow = Math.Min(idx + 1, MainVM.Txt.Length - 1);
            MainVM.UpdateProperties(true);

            // The next row is looked up only after UpdateProperties, and the bounds check guards
            // the case where no row follows.
            var target = idx + 1 < MainVM.TextList.Count ? MainVM.TextList[idx + 1] as ReadWriteLeaderText : null;
            if (target != null)
            {
                FocusExtension._Position = 0;
                target.FocusTheStartOrEndOfTextBox();
            }
        }

        /// <summary>
        /// Backspace at caret 0: joins this row onto the end of the previous one, unless either row
        /// is a spacer, field or multilingual.
        /// </summary>
        public void DeleteOnStart()
        {
            int idx = MainVM.TextList.IndexOf(this);

            if (idx > 0)
            {
                string preTxt = MainVM.Txt[idx - 1];
                string curTxt = MainVM.Txt[idx];
                if (MainVM.ldrTxtSpacerp(preTxt) || MainVM.isTextAField(preTxt) || MainVM.isTextMultilingual(preTxt))
                    return;

                if (MainVM.ldrTxtSpacerp(curTxt) || MainVM.isTextAField(curTxt) || MainVM.isTextMultilingual(curTxt))
                    return;

                preTxt = Main.bezGet(preTxt);
                curTxt = Main.bezGet(curTxt);

                // This row is removed first, so idx - 1 still names the previous row when the
                // joined text is stored.
                MainVM.Txt = CplArray.RemoveAt(MainVM.Txt, idx);
                curTxt = preTxt + curTxt;
                Main.bezSet(ref curTxt, curTxt);
                MainVM.Txt[idx - 1] = curTxt;
                MainVM.ActRow = idx - 1;
                MainVM.UpdateProperties(true);

                var target = MainVM.TextList[idx - 1] as ReadWriteLeaderText;
                if (target != null)
                {
                    // Caret goes to the join point: "foo" + "bar" gives "foobar" with caret 3.
                    FocusExtension._Position = preTxt.Length;
                    target.FocusTheStartOrEndOfTextBox();
                }
            }
        }

        /// <summary>
        /// Delete at the end: joins the next row onto this one under the same limits as
        /// DeleteOnStart.
        /// </summary>
        public void DeleteOnEnd()
        {
            int idx = MainVM.TextList.IndexOf(this);

            if (MainVM.Txt.Length > idx + 1)
            {
                string curTxt = MainVM.Txt[idx];
                string nexTxt = MainVM.Txt[idx + 1];

                if (MainVM.ldrTxtSpacerp(curTxt) || MainVM.isTextAField(curTxt) || MainVM.isTextMultilingual(curTxt))
                    return;

                if (MainVM.ldrTxtSpacerp(nexTxt) || MainVM.isTextAField(nexTxt) || MainVM.isTextMultilingual(nexTxt))
                    return;

                curTxt = Main.bezGet(curTxt);
                nexTxt = Main.bezGet(nexTxt);

                // Removing this row moves the next row into idx, which is then overwritten with
                // the joined text, so the two rows become one at idx.
                MainVM.Txt = CplArray.RemoveAt(MainVM.Txt, idx);
                curTxt += nexTxt;
                Main.bezSet(ref curTxt, curTxt);
                MainVM.Txt[idx] = curTxt;

                MainVM.ActRow = idx;
                MainVM.UpdateProperties(true);

                var target = MainVM.TextList[idx] as ReadWriteLeaderText;
                if (target != null)
                {
                    // Keeps this row's caret, which on Delete at the end is the join point.
                    FocusExtension._Position = CaretPos;
                    target.FocusTheStartOrEndOfTextBox();
                }
            }
        }

        #region ILeaderText
        /// <summary>
        /// Setting Name applies a textbox edit to Txt; the branches differ for field rows,
        /// multi-line input and ordinary single-line text.
        /// </summary>
        public string Name
        {
            get => _Name;
            set
            {
                if (value != _Name)
                {
                    
                    int idx = MainVM.TextList.IndexOf(this);

                    //The text is AField.
                    if (MainVM.isTextAField(MainVM.Txt[idx]))
                    {
                        // A field row's text cannot be edited in place: a character typed at the
                        // start or end goes into a new row through MainVM.AddNewLine, anything
                        // else reloads the list and drops the edit, and _Name is not changed.
                        if (CaretPos == 0)
                            MainVM.AddNewLine(idx, value.Substring(0, 1));
                        else if (CaretPos == Name.Length)
                            MainVM.AddNewLine(idx + 1, value.Substring(Name.Length, 1));
                        else
                            MainVM.RefreshTextList();
                    }
                    //The text is AText.
                    else
                    {
                        // Input containing CRLF is split into several rows instead of being stored
                        // in one.
                        if (value.Contains("\r\n"))
                        {
                            string availableStr = Name;
                            string prefixStr = "";
                            string suffixStr = "";
                            if (availableStr.Length > 0)
                            {
                                if (SelectedText.Length > 0)
                                    availableStr = availableStr.Remove(CaretPos, SelectedText.Length);

                                // The remaining text is cut at the caret into prefixStr, added to
                                // the first pasted piece, and suffixStr, appended to the last.
                                if (CaretPos == 0)
                                    suffixStr = availableStr;
                                else if (CaretPos == availableStr.Length)
                                    prefixStr = availableStr;
                                else
                                {
                                    prefixStr = availableStr.Substring(0, CaretPos);
                                    suffixStr = availableStr.Substring(CaretPos, availableStr.Length - CaretPos);
                                }
                            }

                            // Example: Name "abcd", caret 2, value "1\r\n2" gives rows "ab1" and
                            // "2cd"; each piece is inserted at idx, pushing the original row down.
                            var strList = System.Text.RegularExpressions.Regex.Split(value, "\r\n");
                            string per = "";
                            for (int i = 0; i < strList.Length; i++)
                            {
                                string tmp = strList[i];
                                if (i == 0)
                                    tmp = prefixStr + tmp;
                                else if (i == strList.Length - 1)
                                    tmp += suffixStr;

                                Main.bezSet(ref per, tmp, MainVM.Country);
                                MainVM.Txt = CplArray.InsertAt(MainVM.Txt, idx, per);
                                idx++;
                            }

                            // The original row, now at idx, is removed when it had text or was
                            // fully selected, so the pasted rows take its place.
                            if (availableStr.Length > 0 || SelectedText.Length == Name.Length)
                                MainVM.Txt = CplArray.RemoveAt(MainVM.Txt, idx);

                            MainVM.ActRow = idx - 1;
                            MainVM.UpdateProperties(true);
                            var target = MainVM.TextList[idx - 1] as ReadWriteLeaderText;
                            if (target != null)
                            {
                                // Puts the caret right after the pasted text in the last new row:
                                // "2cd" minus suffix "cd" gives 1; this row's CaretPos gets the
                                // same value.
                                FocusExtension._Position = CaretPos = target.Name.Length - suffixStr.Length;
                                target.FocusTheStartOrEndOfTextBox();
                            }
                        }
                        else
                        {
                            string input = MainVM.Txt[idx];
                            Main.bezSet(ref input, value, MainVM.Country);

                            // Single-line text is also stored under the key {"", "LABEL"} in a PLB
                            // data file for EditObjEname, opened read-write and closed straight
                            // after.
                            var tmpItem = DtaFilePointer.open(DtaType.PLB, DtaFilePointer.kReadWrite, MainVM.EditObjEname, null);
                            tmpItem.set(new object[] { "", "LABEL" }, input);
                            DtaFilePointer.close(ref tmpItem);

                            MainVM.Txt[idx] = input;
                            MainVM.ActRow = idx;
                            // Only here is UpdateProperties called with false, and _Name and the
                            // notification follow it.
                            MainVM.UpdateProperties(false);
                            _Name = value;
                            NotifyPropertyChanged(nameof(Name));
                        }
                    }
                }
            }
        }

        public Brush FontColor
        {
            get => _FontColor;
            set
            {
                if (value != _FontColor)
                {
                    _FontColor = value;
                    NotifyPropertyChanged(nameof(FontColor));
                }
            }
        }

        public Brush BackgroundColor
        {
            get => _BackgroundColor;
            set
            {
                if (value != _BackgroundColor)
                {
                    _BackgroundColor = value;
                    NotifyPropertyChanged(nameof(BackgroundColor));
                }
            }
        }

        public FontFamily FontStyle
        {
            get => _FontStyle;
            set
            {
                if (value != _FontStyle)
                {
                    _FontStyle = value;
                    NotifyPropertyChanged(nameof(FontStyle));
                }
            }
        }

        /// <summary>
        /// Raised as true by FocusTheStartOrEndOfTextBox; this class never sets it back.
        /// </summary>
        public bool FocusStartOrEndOfTextBox { get; set; }
        internal void FocusTheStartOrEndOfTextBox()
        {
            FocusStartOrEndOfTextBox = true;
            // Callers set the static FocusExtension._Position before this call, so anything
            // reacting to the notification reads the intended caret offset.
            this.NotifyPropertyChanged(nameof(FocusStartOrEndOfTextBox));
        }
        #endregion

        public LeaderObjectVM MainVM { get; }

        #region Functions
        public string ItemHeader { get; set; }

        /// <summary>
        /// Returns the key names of the ATH_USER message set, loading it from ath_user.rsx first
        /// when it is not loaded yet and the file was found.
        /// </summary>
        private string[] dimUserRsx()
        {
            #region Supplementary Function:get all the names of key.
            string[] sGetKeyInUserFile()
            {
                string filePath = "";
                Cpl_Net.Main.cpl_file_find("ath_user.rsx", ref filePath);
                // Check if ATH_USER is load
                string[] array = new string[] { };
                Cpl_Net.Main.msgDir(ref array, null);
                if (!CplArray.Contains(array, "ATH_USER") && filePath.Length > 0)
                    Cpl_Net.Main.msgLoad(filePath, "ATH_USER");

                // Keys are listed whether or not the load above ran.
                Cpl_Net.Main.msgDir(ref array, "ATH_USER");

                return array;
            }
            #endregion

            return sGetKeyInUserFile();
        }
        #endregion

        #region Properties-DT

        /// <summary>
        /// Rebuilt from the message store on each read, one entry per ATH_USER key, with the text
        /// for MainVM.Country as value, ordered by that text.
        /// </summary>
        public Dictionary<Tuple<ReadWriteLeaderText, string>, string> UserLst
        {
            get
            {
                _UserLst = new Dictionary<Tuple<ReadWriteLeaderText, string>, string>();
                
                string[] array = dimUserRsx();

                foreach (var item in array)
                {
                    string val = Cpl_Net.Main.msgGetEx("ATH_USER", item, "-", MainVM.Country);
                    // Keys pair this row with the message key, so the command parameter tells
                    // which row to fill; a duplicate key would make Add throw.
                    _UserLst.Add(Tuple.Create(this, item), val);
                }

                return _UserLst
                   .OrderBy(i => i.Value)
                   .ToDictionary(p => p.Key, p => p.Value);
            }
        }
        #endregion

        #region Commands
        /// <summary>
        /// Fills the row named in the parameter tuple with the user text for a message key,
        /// collected for every country.
        /// </summary>
        public ICommand CmdAddUserSpecific
        {
            get
            {
                if (_CmdAddUserSpecific == null)
                {
                    _CmdAddUserSpecific = new RelayCommand(o =>
                    {
                        // Parameters that are not a UserLst key are ignored.
                        if (!(o is Tuple<ReadWriteLeaderText, string> userKey))
                            return;

                        ILeaderText currentIItem = MainVM.TextList.Find(i => i == userKey.Item1);

                        int idx = MainVM.TextList.IndexOf(currentIItem);

                        DataItem ci = Cpl_Net.Dlg.countrys();
                        object[] ciKeys = null;
                        ci?.getKeyList(ref ciKeys);
                        string tmpStr = "";
                        // If countrys() returns null, ciKeys stays null and the row is left as it is.
                        if (ciKeys == null)
                            return;
                        for (int i = 0; i < ciKeys.Length; i++)
                        {
                            // Each country's text is merged into tmpStr with bezSet under that
                            // country, so the row ends up holding one value per country.
                            string val = Cpl_Net.Main.msgGetEx("ATH_USER", userKey.Item2, "", (string)ciKeys[i]);
                            Cpl_Net.Main.bezSet(ref tmpStr, val, (string)ciKeys[i]);
                        }

                        MainVM.Txt[idx] = tmpStr;

                        MainVM.ActRow = idx;
                        MainVM.UpdateProperties(true);
                    });
                }
                
                return _CmdAddUserSpecific;
            }
        }

        public static ReadWriteLeaderText RwLeaderTextItem;
        #endregion

        #region Interface
        /// <summary>
        /// Character offset in Name that the edit methods use for splitting, joining and
        /// positioning.
        /// </summary>
        public int CaretPos { get; set; }
        #endregion
    }
}
