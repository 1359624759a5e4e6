/*
 * Backs a window that edits a leader definition. The constructor wraps the incoming
 * AthLeaderDefinition in a LeaderObjectVM, and every command works on its text lines and settings.
 * The view binds to commands that are created lazily. They keep an empty editable line at the end
 * of the text list and insert lines around the current one. A double-click on a line starting with
 * "{" runs a text-generation dialog and merges the generated placeholder lines into the text.
 * Toolbar commands open, save, delete and load presets through dialogs and global configuration,
 * and then reload the definition. UpdatePreview builds generation data from configuration and
 * block text and renders it into CurrentPreview, and OnApply writes the checked scales back to
 * ObjectVM.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using QuavaNorSharp.Basics;
using QuavaNorSharp.Dialoge;
using QuavaNorSharp.Data;
using Ath_Net;
using Cpl_Net;
using PRIBEREN.Model.Data.Objects;
using PRIBEREN.ViewModels.CommandVMs;
using NetBase.VMs;
using NetBase.GdxFolder;
using NetBase.VMs.Helpers;

namespace QuavaNorSharp.VMs
{
    public class Leader2VM : ApplyCommandVM
    {
        /// <summary>
        /// Backing fields for the bound commands. Each getter creates its RelayCommand on first
        /// access and returns the same instance afterwards.
        /// </summary>
        private ICommand _ListBoxLoaded;
        private ICommand _ClickInReadOnlyText;
        private ICommand _ClickInFreeSpaceOfListBox;
        private ICommand _CmdEnterLineStart;
        private ICommand _CmdEnterLineEnd;
        private ICommand _CmdMouseDoubleClick;
        private ICommand _CmdToolBarCmd;

        /// <summary>
        /// Set to false after the first run of ListBoxLoaded, so the second list's Loaded event
        /// skips the setup. Nothing in this class sets it back to true.
        /// </summary>
        public bool _init = true;

        /// <summary>
        /// Built with Visible and Hidden as its two values. The constructor fills it with
        /// _ToolBarButtons, so the view can look up each button's visibility by its
        /// ToolBarButtonType.
        /// </summary>
        public KeyValueMap<ToolBarButtonType, Visibility> VisibleToolbarItems { get; } = new KeyValueMap<ToolBarButtonType, Visibility>(Visibility.Visible, Visibility.Hidden);
        /// <summary>
        /// Each of these seven button types has its own case in ToolBarButtonClick.
        /// </summary>
        private readonly List<ToolBarButtonType> _ToolBarButtons = new List<ToolBarButtonType>
        {
            ToolBarButtonType.Open,
            ToolBarButtonType.Save,
            ToolBarButtonType.SaveAs,
            ToolBarButtonType.Delete,
            ToolBarButtonType.EditPresetFile,
            ToolBarButtonType.StoreAsPreset,
            ToolBarButtonType.RestoreAsPreset,
        };

        /// <summary>
        /// One Gdx instance for the whole life of the view model. UpdatePreview clears it and fills
        /// it again instead of replacing it.
        /// </summary>
        public Gdx CurrentPreview { get; } = new Gdx();

        //Construktor
        public Leader2VM(AthLeaderDefinition leaderDefinition)
        {
            HelpTopic = "~_LEADER";
            WindowTitle = new Message("ATH_DCL_DIM_001", "Führung editieren");

            ObjectVM = new LeaderObjectVM(leaderDefinition, this);

            // Runs after ObjectVM is assigned, so the toolbar map is ready before the view binds
            // to it.
            VisibleToolbarItems.Add(_ToolBarButtons);
        }

        public LeaderObjectVM ObjectVM { get; }

        public ICommand ListBoxLoaded
        {
            get
            {
                if (_ListBoxLoaded == null)
                {
                    _ListBoxLoaded = new RelayCommand((o) =>
                    {
                        // wird zweimal hintereinander aufgerufen, da wir zwei Listen haben.
                        // 1. Textlist aus dem DateTemplate des PRIBEREN-Vms
                        // 2. Textlist aus dem LDRVM
                        if (_init)
                        {
                            // Makes sure the list ends with an empty editable line. If there are
                            // no lines, or the last line has text, an empty line is appended at
                            // index Count. Otherwise the last line is already empty and the list
                            // is only refreshed, so a second empty line never piles up.
                            if (ObjectVM.TextList.Count == 0 || ObjectVM.TextList.Last().Name != "")
                                ObjectVM.AddNewLine(ObjectVM.TextList.Count, "");
                            else if (ObjectVM.TextList.Last().Name == "")
                                ObjectVM.RefreshTextList();
                            (ObjectVM.TextList.Last() as ReadWriteLeaderText)?.FocusTheStartOrEndOfTextBox();

                            _init = false;
                        }
                        
                    });
                }

                return _ListBoxLoaded;
            }
        }

        public ICommand ClickInReadOnlyText
        {
            get
            {
                if (_ClickInReadOnlyText == null)
                {
                    _ClickInReadOnlyText = new RelayCommand((o) =>
                    {
                    });
                }

                return _ClickInReadOnlyText;
            }
        }

        public ICommand ClickInFreeSpaceOfListBox
        {
            get
            {
                if (_ClickInFreeSpaceOfListBox == null)
                {
                    _ClickInFreeSpaceOfListBox = new RelayCommand((o) =>
                    {
                        // Same end-of-list rule as ListBoxLoaded, but without the _init guard, so
                        // it runs on every click in the empty area of the list.
                        if (ObjectVM.TextList.Count == 0 || ObjectVM.TextList.Last().Name != "")
                            ObjectVM.AddNewLine(ObjectVM.TextList.Count, "");
                        else if (ObjectVM.TextList.Last().Name == "")
                            ObjectVM.RefreshTextList();

                        (ObjectVM.TextList.Last() as ReadWriteLeaderText)?.FocusTheStartOrEndOfTextBox();
                    });
                }

                return _ClickInFreeSpaceOfListBox;
            }
        }
        
        public ICommand CmdEnterLineStart
        {
            get
            {
                if (_CmdEnterLineStart == null)
                {
                    _CmdEnterLineStart = new RelayCommand((o) =>
                    {
                        if (!(o is ILeaderText sender))
                            return;

                        // ActRow is set before AddNewLine, so the new line becomes the current
                        // row. The new line takes the sender's index and pushes the sender down.
                        // For example, Enter at the start of row 2 inserts an empty row 2, the old
                        // row 2 becomes row 3, and focus goes to the new row 2.
                        int iRow = ObjectVM.TextList.IndexOf(sender);
                        ObjectVM.ActRow = iRow;
                        ObjectVM.AddNewLine(iRow, "");

                        (ObjectVM.TextList[iRow] as ReadWriteLeaderText)?.FocusTheStartOrEndOfTextBox();
                    });
                }

                return _CmdEnterLineStart;
            }
        }

        public ICommand CmdEnterLineEnd
        {
            get
            {
                if (_CmdEnterLineEnd == null)
                {
                    _CmdEnterLineEnd = new RelayCommand((o) =>
                    {
                        if (!(o is ILeaderText sender))
                            return;

                        // Inserts the empty line directly after the sender. For example, Enter at
                        // the end of row 2 creates and focuses row 3, and the rows below move down
                        // by one.
                        int iRow = ObjectVM.TextList.IndexOf(sender);
                        ObjectVM.ActRow = iRow + 1;
                        ObjectVM.AddNewLine(iRow + 1, "");

                        (ObjectVM.TextList[iRow + 1] as ReadWriteLeaderText)?.FocusTheStartOrEndOfTextBox();
                    });
                }

                return _CmdEnterLineEnd;
            }
        }

        /// <summary>
        /// Reduces each text line to its placeholder skeleton. Fragments that
        /// ObjectVM.ldrTxtSpacerp accepts keep only their part from "&lt;" through ":" plus a
        /// closing "&gt;". Any fragment starting with a space becomes a single space, and all other
        /// fragments are dropped. Lines that end up empty after Trim are not added, so the result
        /// can be shorter than the input.
        /// </summary>
        private string[] ldrTxtSpacer(string[] txtLstTmp)
        {
            string[] strLst = new string[0];
            foreach (string t in txtLstTmp)
            {
                string[] frags = ObjectVM.ldrTxtParse(t);

                string strout = "";
                foreach (string frag in frags)
                {
                    if (frag == "") continue;
                    if (ObjectVM.ldrTxtSpacerp(frag))
                    {
                        // The substring runs from the first "<" through the first ":". This
                        // assumes both occur and that ":" comes after "<". For example, "<AB:12>"
                        // becomes "<AB:" plus ">", which is "<AB:>".
                        int i = frag.IndexOf("<");
                        int j = frag.IndexOf(":");
                        strout = strout + frag.Substring(i, j - i + 1) + ">";
                    }
                    else if (frag.StartsWith(" ") || frag == " ")
                    {
                        strout += " ";
                    }
                }

                strout = strout.Trim();
                if (strout != "")
                {
                    strLst = CplArray.Append(strLst, strout);
                }
            }

            return strLst;
        }

        public ICommand CmdMouseDoubleClick
        {
            get
            {
                if (_CmdMouseDoubleClick == null)
                {
                    _CmdMouseDoubleClick = new RelayCommand((o) =>
                    {
                        if (!(o is ILeaderText sender))
                            return;

                        // Only lines starting with "{" react. The dialog is also skipped when
                        // IsTxtgenEnable finds no block or the subtype is TAG or ORDER.
                        if (!sender.Name.StartsWith("{")) return;
                        if (!IsTxtgenEnable()) return;

                        DataItem subtypeSource = Main.ldrSubtypes();
                        string csysSource = "";
                        subtypeSource.get(new object[] { ObjectVM.Subtype, "SOURCE" }, ref csysSource);
                        Ename blk = new Ename();
                        // The block reference comes from the leader's stored BLK entry. If
                        // OrigEname is empty, blk stays a new, empty Ename.
                        if (!Ename.isNullOrEmpty(ObjectVM.OrigEname))
                        {
                            DtaFilePointer dtaFp;
                            dtaFp = DtaFilePointer.open(
                                DtaType.ACDB,
                                DtaFilePointer.kReadWrite,
                                ObjectVM.OrigEname
                            );
                            dtaFp.get("BLK", ref blk);
                            DtaFilePointer.close(ref dtaFp);
                        }

                        DataItem blkItem = null;
                        string objType = "";
                        Main.objectType(blk, ref objType);
                        // For an INSERT that has a dimension block, the generation data is read
                        // from that block's BLK_LDR entry. In every other case it is read from the
                        // block's own node data. A null result is replaced by an empty DataItem,
                        // so the set calls below always have a target.
                        if (objType == "INSERT" && !Ename.isNullOrEmpty(Main.dimBlkGet(blk)))
                        {
                            DtaFilePointer blkdata;
                            blkdata = DtaFilePointer.open(
                                DtaType.CDATA,
                                DtaFilePointer.kReadWrite,
                                Main.dimBlkGet(blk)
                            );
                            blkItem = blkdata.get("BLK_LDR");
                            DtaFilePointer.close(ref blkdata);
                        }
                        else
                        {
                            DtaFilePointer blkdata;
                            blkdata = DtaFilePointer.open(
                                DtaType.ANODE,
                                DtaFilePointer.kReadWrite,
                                blk
                            );
                            blkItem = blkdata.get();
                            DtaFilePointer.close(ref blkdata);
                        }
                        if (blkItem == null)
                            blkItem = new DataItem();

                        // Copies the editor's current generation settings onto the item, so the
                        // dialog opens with what the user is editing now rather than with the
                        // stored values.
                        blkItem.set("TXTGEN",ObjectVM.Txtgen);
                        blkItem.set("TXTSEQU",ObjectVM.Txtsequ);
                        blkItem.set("TXTLINE",ObjectVM.Txtline);
                        blkItem.set("PREFIX",ObjectVM.Prefix);
                        blkItem.set("SUFFIX",ObjectVM.Suffix);
                        blkItem.set("XTXT3",ObjectVM.Xtxt3);
                        blkItem.set("XTXT4",ObjectVM.Xtxt4);
                        blkItem.set("XTXT5",ObjectVM.Xtxt5);
                        blkItem.set("XTXT6",ObjectVM.Xtxt6);

                        AthDlgEnv env = new AthDlgEnv();
                        string s = "";
                        blkItem.get("TYPE", ref s);
                        env.typ = s;

                        // The result is applied only when the dialog returns 1. The dialog leaves
                        // its values in the "*ATH_OBJ_TXT*" GEN configuration.
                        if (MfcDlg.Label(env, blkItem) == 1)
                        {
                            int txtgen = 0;
                            // Each setting is read back separately. Only keys that cfgGet finds
                            // overwrite both ObjectVM and blkItem, and a missing key leaves the
                            // previous value in place.
                            if (Main.cfgGet(new object[] { "*ATH_OBJ_TXT*", "GEN", "TXTGEN" }, ref txtgen))
                            {
                                ObjectVM.Txtgen = txtgen;
                                blkItem.set("TXTGEN", txtgen);
                            }
                            int[] txtsequ = { };
                            if (Main.cfgGet(new object[] { "*ATH_OBJ_TXT*", "GEN", "TXTSEQU" }, ref txtsequ))
                            {
                                ObjectVM.Txtsequ = txtsequ;
                                blkItem.set("TXTSEQU", txtsequ);
                            }
                            int[] txtline = { };
                            if (Main.cfgGet(new object[] { "*ATH_OBJ_TXT*", "GEN", "TXTLINE" }, ref txtline))
                            {
                                ObjectVM.Txtline = txtline;
                                blkItem.set("TXTLINE", txtline);
                            }
                            string prefix = "";
                            if (Main.cfgGet(new object[] { "*ATH_OBJ_TXT*", "GEN", "PREFIX" }, ref prefix))
                            {
                                ObjectVM.Prefix = prefix;
                                blkItem.set("PREFIX", prefix);
                            }
                            string suffix = "";
                            if (Main.cfgGet(new object[] { "*ATH_OBJ_TXT*", "GEN", "SUFFIX" }, ref suffix))
                            {
                                ObjectVM.Suffix = suffix;
                                blkItem.set("SUFFIX", suffix);
                            }
                            string xtxt3 = "";
                            if (Main.cfgGet(new object[] { "*ATH_OBJ_TXT*", "GEN", "XTXT3" }, ref xtxt3))
                            {
                                ObjectVM.Xtxt3 = xtxt3;
                                blkItem.set("XTXT3", xtxt3);
                            }
                            string xtxt4 = "";
                            if (Main.cfgGet(new object[] { "*ATH_OBJ_TXT*", "GEN", "XTXT4" }, ref xtxt4))
                            {
                                ObjectVM.Xtxt4 = xtxt4;
                                blkItem.set("XTXT4", xtxt4);
                            }
                            string xtxt5 = "";
                            if (Main.cfgGet(new object[] { "*ATH_OBJ_TXT*", "GEN", "XTXT5" }, ref xtxt5))
                            {
                                ObjectVM.Xtxt5 = xtxt5;
                                blkItem.set("XTXT5", xtxt5);
                            }
                            string xtxt6 = "";
                            if (Main.cfgGet(new object[] { "*ATH_OBJ_TXT*", "GEN", "XTXT6" }, ref xtxt6))
                            {
                                ObjectVM.Xtxt6 = xtxt6;
                                blkItem.set("XTXT6", xtxt6);
                            }

                            string[] txt = { };
                            Main.objTxtGen(ref txt, blkItem);
                            // The generated text is reduced to placeholder skeletons and reversed,
                            // so index 0 holds the last generated placeholder. This matches the
                            // old text being walked from its end.
                            var previewSpacerLst = CplArray.Reverse(ldrTxtSpacer(txt));

                            txt = new string[0];
                            // Rebuilds the text from the last line to the first, inserting at
                            // index 0 to keep the original order. Each old placeholder line is
                            // replaced by the next generated one, and other lines are copied
                            // unchanged. For example, generated [A,B,C] and old [X,S,Y], where S
                            // is a placeholder: Y, then C in place of S, then X gives [X,C,Y], and
                            // the unused A and B are then placed in front, giving [A,B,X,C,Y].
                            foreach (string t in CplArray.Reverse(ObjectVM.Txt))
                            {
                                if (ObjectVM.ldrTxtSpacerp(t))
                                {
                                    // When the generated spacers run out, surplus old spacer
                                    // lines are dropped. Earlier non-spacer lines are still
                                    // kept in the new text.
                                    if (previewSpacerLst.Length == 0) continue;
                                    string tmp = previewSpacerLst[0];
                                    previewSpacerLst = CplArray.RemoveAt(previewSpacerLst, 0);
                                    if (tmp.Length > 0)
                                        txt = CplArray.InsertAt(txt, 0, tmp);
                                }
                                else
                                {
                                    txt = CplArray.InsertAt(txt, 0, t);
                                }
                            }

                            // The remaining placeholders are still reversed, so inserting each one
                            // at index 0 puts them back in their original order at the start of
                            // the text.
                            foreach (string t in previewSpacerLst)
                                txt = CplArray.InsertAt(txt, 0, t);

                            // Replaces the whole text and then calls UpdateProperties(true) so the
                            // bound properties pick up the new lines.
                            ObjectVM.Txt = txt;
                            ObjectVM.UpdateProperties(true);
                        }
                    });
                }

                return _CmdMouseDoubleClick;
            }
        }

        /// <summary>
        /// Reads the leader reference from the "*LDR*" ORIG configuration, not from
        /// ObjectVM.OrigEname. It returns true only when that leader has a non-empty BLK entry and
        /// the subtype is neither TAG nor ORDER.
        /// </summary>
        private bool IsTxtgenEnable()
        {
            Ename ldr = new Ename();
            Main.cfgGet(new object[] { "*LDR*", "ORIG" }, ref ldr);

            Ename blk = new Ename();
            if (!Ename.isNullOrEmpty(ldr))
            {
                DtaFilePointer dtaFp;
                dtaFp = DtaFilePointer.open(
                    DtaType.ACDB,
                    DtaFilePointer.kReadWrite,
                    ldr
                );
                dtaFp.get("BLK", ref blk);
                DtaFilePointer.close(ref dtaFp);
            }

            if (!Ename.isNullOrEmpty(blk) && ObjectVM.Subtype != "TAG" && ObjectVM.Subtype != "ORDER")
                return true;
            return false;
        }

        // ToolbarCommands gespeichert auf Button Events im XAML 
        public ICommand CmdToolBarCmd
        {
            get
            {
                if (_CmdToolBarCmd == null)
                {
                    _CmdToolBarCmd = new NetBase.VMs.RelayCommand(o =>
                    {
                        // Parameters that are not a ToolBarButtonType are ignored.
                        if (o is ToolBarButtonType)
                        {
                            ToolBarButtonType type = (ToolBarButtonType)o;
                            ToolBarButtonClick(type);
                        }
                    });
                }

                return _CmdToolBarCmd;
            }
        }

        /// <summary>
        /// Runs one toolbar action. The open and preset-file cases replace ObjectVM.DataObject with
        /// a fresh "LDR" definition read by the factory. The save cases first push the editor state
        /// out with dimLdrToEdit and then call the save dialogs.
        /// </summary>
        private void ToolBarButtonClick(ToolBarButtonType type)
        {
            DefinitionObject t = null;

            switch (type)
            {
                //Click event for open
                case ToolBarButtonType.Open:
                {
                    // The restore dialog must return 1. Any other result ends the click with no
                    // change to the definition.
                    if (LspDlg.ObjRestore(ObjectVM.Libtype, 1, base.WindowHandle.ToInt64()) != 1)
                        return;

                    // dimLdrFromEdit is called before the definition is read back, so
                    // ReadDefinition sees the restored object.
                    DimCssymDlg.dimLdrFromEdit();
                    t = Factory.ReadDefinition("LDR");
                    if (t != null)
                    {
                        ObjectVM.DataObject = (AthLeaderDefinition)t;
                        // NotifyAllMode is true only while NotifyAll runs and is reset right
                        // after. ObjectVM can therefore tell a bulk refresh apart from single
                        // property changes.
                        ObjectVM.NotifyAllMode = true;
                        ObjectVM.NotifyAll();
                        ObjectVM.NotifyAllMode = false;
                    }

                    return;
                }

                //Click event for save
                case ToolBarButtonType.Save:
                {
                    // dimLdrToEdit runs before the save dialog, so the saved object carries the
                    // editor's current state. SaveAs below uses the same order.
                    DimCssymDlg.dimLdrToEdit();
                    LspDlg.ObjSave(ObjectVM.Libtype, base.WindowHandle.ToInt64());
                    return;
                }

                //Click event for save as
                case ToolBarButtonType.SaveAs:
                {
                    DimCssymDlg.dimLdrToEdit();
                    LspDlg.ObjSaveAs(ObjectVM.Libtype, base.WindowHandle.ToInt64());
                    return;
                }

                //Click event for delete
                case ToolBarButtonType.Delete:
                    {
                        // Sets the *LDR* MODE1 flag first, then hands control back to the caller
                        // through CompleteAction with code 501.
                        Main.cfgSet(new object[] { "*LDR*", "MODE1" }, true);
                        CompleteAction?.Invoke(501); // gleicher Action-Befehl, wie VM_Ldr2() auslösen würde
                        break;
                    }

                //Click event for Parameter aus Voreinstellungsdatei lesen
                case ToolBarButtonType.EditPresetFile:
                    {
                        // Saves these eight attributes before the reset below. After the subtype's
                        // source configuration is cleared and att.init() runs, the saved values
                        // are written back. As a result these keys survive the reload while all
                        // other attributes take their initialised values.
                        AttributeMgr att = new AttributeMgr("LDR", ObjectVM.Subtype);
                        DataItem attributeList = new DataItem();
                        foreach (string key in new[] { "TXT", "TXTGEN", "TXTLINE", "TXTSEQU", "PREFIX", "SUFFIX", "VL", "P0" })
                            attributeList.set(key, att.att_get(key));

                        DataItem subtype = Main.ldrSubtypes();
                        String csys = "";
                        subtype.get(new object[] { ObjectVM.Subtype, "SOURCE" }, ref csys);
                        Main.cfgSet(csys, null);
                        att.init();

                        object[] keys = new object[] { };
                        attributeList?.getKeyList(ref keys);
                        foreach (string key in keys)
                            att.att_set(key, attributeList.get(key));

                        DimCssymDlg.dimLdrToEdit();
                        // Unlike Open, this pushes the editor state with dimLdrToEdit before
                        // reading the definition back, and then refreshes every binding the same
                        // way.
                        t = Factory.ReadDefinition("LDR");
                        if (t != null)
                        {
                            ObjectVM.DataObject = (AthLeaderDefinition)t;
                            ObjectVM.NotifyAllMode = true;
                            ObjectVM.NotifyAll();
                            ObjectVM.NotifyAllMode = false;
                        }

                        break;
                    }

                // Click event for Parameter speichern
                case ToolBarButtonType.StoreAsPreset:
                    {
                        // Converts the current definition into generation data and saves it as the
                        // "LDR" preset.
                        DataItem dataPreset = Factory.GetGendata(ObjectVM.DataObject);
                        Ath.ObjPresetSave("LDR", dataPreset);
                        break;
                    }

                //Click event for Parameter lesen
                case ToolBarButtonType.RestoreAsPreset:
                    {
                        // Acts only on the current subtype and does not reload ObjectVM
                        // afterwards.
                        Ath.LdrEditPresetRem(ObjectVM.Subtype);
                        break;
                    }
            }
        }

        /// <summary>
        /// Renders the leader into CurrentPreview. Placeholder lines are filled from the block's
        /// generated text, field lines are evaluated, and lines for a second language are added.
        /// Fill and line colours set to ByLayer or ByBlock are resolved to ObjectVM.Layer before
        /// the image is built.
        /// </summary>
        public void UpdatePreview(DefinitionObject obj)
        {
            DataItem gendata = Factory.WriteDefinition(obj);
            DataItem subtype = Main.ldrSubtypes();
            String csys = "";
            subtype.get(new object[] { ObjectVM.Subtype, "SOURCE" }, ref csys);

            Ename blk = new Ename();
            // blk stays empty without an original entity, and then the whole block-text step is
            // skipped, so c keeps no lines.
            if (!Ename.isNullOrEmpty(ObjectVM.OrigEname))
                blk = cpl.dimBlkLdrp(ObjectVM.OrigEname);

            string country = "";
            // The country comes from *LDR* COUNTRY if that key is present, otherwise from
            // _COUNTRY1. It is used as the last fallback after ObjectVM.Country and Country1 when
            // the block text is generated.
            if (!Main.cfgGet(new object[] { "*LDR*", "COUNTRY" }, ref country))
                Main.cfgGet("_COUNTRY1", ref country);

            DataItem pnode = null;
            DataItem txtItem = null;
            if (!Ename.isNullOrEmpty(blk))
            {
                DtaFilePointer dtaFp;
                dtaFp = DtaFilePointer.open(
                    DtaType.ANODE,
                    DtaFilePointer.kReadWrite,
                    blk
                );
                pnode = dtaFp.get();
                DtaFilePointer.close(ref dtaFp);

                if (pnode == null)
                    pnode = new DataItem();

                // Starts from the block's stored node data and overrides each generation key that
                // the subtype's source configuration defines. Keys missing there keep the block's
                // values.
                foreach (string key in new[] { "TXTGEN", "TXTSEQU", "TXTLINE", "PREFIX", "SUFFIX", "XTXT3", "XTXT4", "XTXT5", "XTXT6" })
                {
                    if (Main.cfgGet(new object[] { csys, key }) != null)
                    {
                        pnode.set(key, Main.cfgGet(new object[] { csys, key }));
                    }
                }

                 txtItem = cpl.dimBlkTxt(blk,pnode,new[] { ObjectVM.Country, ObjectVM.Country1, country });
            }

            // The data rendered from here on is the subtype's source configuration. When *LDR* has
            // no configuration, an empty DataItem is used as cfg.
            gendata = Main.cfgGet(csys);
            DataItem cfg= Main.cfgGet("*LDR*");
            if (cfg == null)
                cfg = new DataItem();

            String[] c = { };
            if (txtItem != null)
                txtItem.get(ObjectVM.Country, ref c);

            String[] s = { };
            gendata.get("TXT", ref s);
            for (int i = 0; i < s.Length; i++)
            {
                string tmp = s[i];
                if (ObjectVM.ldrTxtSpacerp(tmp))
                {
                    // The first three characters of a placeholder line serve as its key, and it is
                    // replaced by a generated line containing that key. If several lines match,
                    // the last one wins. For example, "<AB:>" gives the key "<AB", which matches
                    // "<AB:12>".
                    string key = tmp.Substring(0, 3);
                    for (int j = 0; j < c.Length; j++)
                    {
                        if (c[j].Contains(key))
                            s[i] = c[j];
                    }
                }
                else if (ObjectVM.isTextAField(tmp))
                {
                    // Field lines are replaced by the text that acadFieldEval returns for them.
                    string fieldTxt = "";
                    Main.acadFieldEval(ref fieldTxt, tmp);
                    s[i] = fieldTxt;
                }
            }

            // Second-language handling runs only when IsCountry1 is set. Its lines come from the
            // block text under ObjectVM.Country1.
            if (ObjectVM.IsCountry1)
            {
                String[] l = { };
                if (txtItem != null) 
                    txtItem.get(ObjectVM.Country1, ref l);

                //Tauschebene1 im Pfeil einfuegen
                if (txtItem != null && txtItem.get(ObjectVM.Country) != null 
                && ObjectVM.IsCountry1 && txtItem.get(ObjectVM.Country1) != null)
                {
                    // Inserts each second-language line directly after the matching first-language
                    // line in s, and only where the two differ. For example, c[1]="A1" and
                    // l[1]="B1" puts "B1" right after the line "A1".
                    for (int i = c.Length - 1; i >= 0; i--)
                    {
                        if (c[i] != l[i])
                        {
                            int pos = CplArray.IndexOf(s,c[i]);
                            s = CplArray.InsertAt(s, pos + 1, l[i]);
                        }
                    }
                }

                // Mehrsprachigkeiten erledigen
                for (int i = s.Length - 1; i >= 0; i--)
                {
                    // The loop runs backwards, so a translation inserted at i+1 is never visited
                    // again and lower indices do not shift. Lines whose lookup returns an empty
                    // string get no translation line.
                    if (ObjectVM.isTextMultilingual(s[i]))
                    {
                        string tmp = Main.bezGet(s[i], ObjectVM.Country1);
                        if (tmp.Length > 0)
                            s = CplArray.InsertAt(s, i + 1, tmp);
                    }
                }
            }

            gendata.set("IMG_TXT", null);
            gendata.set("TXT", s);

            int txtgen = 0;
            gendata.get("TXTGEN", ref txtgen);
            // Clears the bit with value 65536 and leaves the other bits. For example, 65539
            // becomes 3, and 3 stays 3.
            if ((txtgen & 65536) == 65536)
                txtgen -= 65536;
            gendata.set("TXTGEN", txtgen);

            Color clr = new Color();

            gendata.get("DIMTFILLCLR", ref clr);
            // The same rule applies to all four colour keys. A ByLayer or ByBlock colour is
            // replaced by the actual colour of ObjectVM.Layer, and any other colour is kept.
            if (clr.isByLayer() || clr.isByBlock())
            {
                Main.layerColor(ref clr, ObjectVM.Layer);
                gendata.set("DIMTFILLCLR", clr);
            }

            clr = new Color();
            gendata.get("DIMCLRS", ref clr);
            if (clr.isByLayer() || clr.isByBlock())
            {
                Main.layerColor(ref clr, ObjectVM.Layer);
                gendata.set("DIMCLRS", clr);
            }

            clr = new Color();
            gendata.get("SDIMCLRT", ref clr);
            if (clr.isByLayer() || clr.isByBlock())
            {
                Main.layerColor(ref clr, ObjectVM.Layer);
                gendata.set("SDIMCLRT", clr);
            }

            clr = new Color();
            gendata.get("DIMCLRD", ref clr);
            if (clr.isByLayer() || clr.isByBlock())
            {
                Main.layerColor(ref clr, ObjectVM.Layer);
                gendata.set("DIMCLRD", clr);
            }

            String[] l0 = { };
            // If IMG_TXT can be read, it replaces TXT, and the 65536 bit of TXTGEN is cleared
            // again.
            if (gendata.get("IMG_TXT", ref l0))
            {
                gendata.set("TXT", l0);
                txtgen = 0;
                gendata.get("TXTGEN", ref txtgen);
                txtgen = 65536 == (65536 & txtgen) ? txtgen - 65536 : txtgen;
                gendata.set("TXTGEN", txtgen);
            }

            bool boo = false;
            // The current annotation scale is passed in cfg only when ANNOSCALE reads as true.
            if (gendata.get("ANNOSCALE", ref boo) && boo)
            {
                cfg.set("CANNOSCALEVALUE", (double)Main.acadGetVar("cannoscalevalue"));
            }

            string[] txt = { };
            gendata.get("TXT", ref txt);
            // The text is normalised by ldrTxtNrm after all substitutions and insertions, right
            // before the image is built.
            string[] txtn = Main.ldrTxtNrm(txt);
            gendata.set("TXT", txtn);

            CurrentPreview.clear();
            CurrentPreview.AddDisplayList(Main.gdx_image_obj(gendata,cfg));
            // The Gdx instance itself never changes, so raising this notification is what makes
            // bindings read the new display list.
            this.NotifyPropertyChanged("CurrentPreview");
        }
        
        /// <summary>
        /// Pairs ScaleList and ScaleDefinitions by index, so both must have the same order and
        /// ScaleDefinitions must be at least as long. For example, if the first and third of three
        /// entries are checked, Scales becomes their two m_scale values in that order. With none
        /// checked it becomes an empty array. The method always returns true.
        /// </summary>
        protected override bool OnApply()
        {
            double[] d = { };
            for (int i = 0; i < ObjectVM.ScaleList.Count; i++)
            {
                if (ObjectVM.ScaleList[i].IsChecked)
                    d = CplArray.Append(d, ObjectVM.ScaleDefinitions[i].m_scale);
            }

            ObjectVM.Scales = d;

            return true;
        }
    }
}
