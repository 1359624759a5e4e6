/*
 * Shows a dialog for locking and unlocking nodes of the norm hierarchy, with lock entries kept in
 * the config under the ATH_NORM_LOCK LOCK class, keyed by backslash-joined paths. DlgInit
 * reconciles the saved STACK selection with the FILTER and release settings, builds the tree
 * recursively through createTree into the shared m_objLst, then paints icons with
 * ath_norm_lock_defaults0 and sets button states with ath_norm_lock_defaults. Tree selection and
 * the three buttons all go through ath_norm_lock_action, which writes config and repeats the same
 * two refresh calls. m_defaults_is_running makes the action handler ignore events raised while a
 * refresh runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using QuavaNorSharp.Basics;

namespace QuavaNorSharp.Dialoge
{
    /// <summary>
    /// Lock dialog built on CplForm; relies on the base class for RSC_MAP, upd, the OK/Cancel
    /// buttons, panel4 and the m_defaults_is_running guard.
    /// </summary>
    public class NormLockDlg : CplForm
    #region Variablen und Konstruktoren

    {
        /// <summary>
        /// Static, so every instance of the dialog shares one list; createTree clears and refills
        /// it each time it is called with an empty stack.
        /// </summary>
        public static Obj_StrArrayStr m_objLst = new Obj_StrArrayStr();    //Pathlist/Treeobject-List



        #region Member-Variables


        #region Controls

        private System.Windows.Forms.Button unlock_btn;
        private System.Windows.Forms.Button lock_btn; 
        private System.Windows.Forms.Button unlock_all_btn;
        private System.Windows.Forms.TreeView obj_tv;
        private System.Windows.Forms.Label msg_lbl;
        /// <summary>
        /// Filled in DlgInit, where the order of Images.Add fixes the indices: 0 Empty, 1
        /// Attention_small, 2 Schloß01_small, 3 Schloß02_small.
        /// </summary>
        private System.Windows.Forms.ImageList imageList1;
        private IContainer components;
        private Controls.CplErrorMsg cplErrorMsg1;
        #endregion Controls

        #endregion Member-Variables

        #region Constructors

        /// <summary>
        /// Creates the controls only; the tree and button states are set up later in DlgInit.
        /// </summary>
        public NormLockDlg()
        {
            InitializeComponent();
            m_isInitialized = true;
        }

        #endregion Constructors
        #endregion Variablen und Konstruktoren


        #region Methods

        #region DlgInit()
        /// <summary>
        /// Runs in a fixed order: resources and images first, then STACK is adjusted against FILTER
        /// and release, then the tree is built, and only then are icons and buttons refreshed,
        /// because both refresh routines read m_objLst and STACK.
        /// </summary>
        public override void DlgInit()
        {
            setFormText("ATH_0000_100", "Normen sperren");

            // Standard Setting
            m_helpTopic = "~_NORM_LOCK";  	//	wie hei?t die Funktion in der Hilfedatei (sie muss in $ATH_RSC/help/de/ath.cfg definiert worden sein)
            m_bez = "NORM_LOCK";


            // Setzen und bauen des Treeviews

            setRscMAP();

            // Icons must be added in this order, since the code sets ImageIndex 0 to 3 by
            // position.
            imageList1.Images.Add((Image)QuavaNorSharp.Properties.Resources.Empty);
            imageList1.Images.Add((Image)QuavaNorSharp.Properties.Resources.Attention_small);
            imageList1.Images.Add((Image)QuavaNorSharp.Properties.Resources.Schloß01_small);
            imageList1.Images.Add((Image)QuavaNorSharp.Properties.Resources.Schloß02_small);
            obj_tv.ImageList = imageList1;
            obj_tv.ImageIndex = 0;
            obj_tv.SelectedImageIndex = 0;

            // Stack auslesen
            string[] stack = new string[0];
            // STACK may be stored as a string array or as a single string, so the array read is
            // tried first, then the string read; if both fail the selection falls back to the
            // one-element path BAR.
            if (!Cpl_Net.Main.cfgGet(new object[] { "*NM*", "STACK" }, ref stack))
            {
                string _tmp = "";
                if (Cpl_Net.Main.cfgGet(new object[] { "*NM*", "STACK" }, ref _tmp))
                {
                    stack = new string[] { _tmp };
                }
                else
                {
                    stack = new string[] { "BAR" };
                }
            }

            // Filter auslesen
            string[] _filter = new string[0];
            Cpl_Net.Main.cfgGet(new object[] { "*NORM_PARM*", "FILTER" }, ref _filter);

            // With a single filter entry, createTree hides the whole top-level branch of that
            // name, so a saved selection starting with it is switched to the other branch; for
            // example filter PIECE with stack [PIECE] becomes [BAR].
            if (_filter.Length == 1)
            {
                if (_filter[0] == "BAR" && stack[0] == "BAR")
                {
                    stack = new string[] { "PIECE" };
                }
                else
                {
                    if (_filter[0] == "PIECE" && stack[0] == "PIECE")
                    {
                        stack = new string[] { "BAR" };
                    }
                }

                Cpl_Net.Main.cfgSet(new object[] { "*NM*", "STACK" }, stack);
            }
            else
            {
                // Two filter entries clear the saved STACK, so the next STACK read falls back to
                // BAR; any other count writes the stack back unchanged.
                if (_filter.Length == 2)
                {
                    Cpl_Net.Main.cfgSet(new object[] { "*NM*", "STACK" }, null);
                }
                else
                {
                    Cpl_Net.Main.cfgSet(new object[] { "*NM*", "STACK" }, stack);
                }
            }

            string norm_rel = "";
            Cpl_Net.Main.cfgGet("_ATH_NM_REL", ref norm_rel);
            string ld_norm_prop = "";
            // Property lookups append an empty element and then the property name to the object
            // path, so [BAR] becomes [BAR, "", RELEASE].
            Cpl_Net.DataItem ld_norm_prop_obj = Cpl_Net.Main.normGet(CplArray.Append(stack, new string[] { "", "RELEASE"}));
            if (ld_norm_prop_obj != null)
            {
                ld_norm_prop_obj.get(null, ref ld_norm_prop);
            }

            // When dXlogand returns a non-empty result for the release setting and the node's
            // RELEASE value, the selection is moved to the other top-level branch; without exactly
            // one filter entry it is reset to [BAR].
            if (Cpl_Net.Main.dXlogand(norm_rel, ld_norm_prop) != "")
            {
                if (_filter.Length == 1)
                {
                    if (_filter[0] == "BAR")
                        stack = new string[] { "PIECE" };
                    else
                        stack = new string[] { "BAR" };

                    Cpl_Net.Main.cfgSet(new object[] { "*NM*", "STACK" }, stack);
                }
                else
                {
                    Cpl_Net.Main.cfgSet(new object[] { "*NM*", "STACK" }, new string[] { "BAR" });
                }
            }

            // An empty stack starts the recursion at the root and makes createTree clear m_objLst
            // first.
            createTree(new string[0], null, _filter);
            ath_norm_lock_defaults0();
            ath_norm_lock_defaults();
        }

        /// <summary>
        /// Maps each button to a message key and fallback text, then upd applies them to the form's
        /// controls.
        /// </summary>
        private void setRscMAP()
        {
            RSC_MAP.Add(new CtrlResourceItem(lock_btn.Name, "ATH_0000_101", "Sperren"));
            RSC_MAP.Add(new CtrlResourceItem(unlock_btn.Name, "ATH_0000_102", "Entsperren"));
	        RSC_MAP.Add(new CtrlResourceItem(unlock_all_btn.Name, "ATH_0000_103", "Alle Entsperren"));
            RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
            RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));

		    upd("RSC", Controls);
        }
        #endregion DlgInit()

        #region Events
        #region Events_Methods()
        /// <summary>
        /// This also runs when code sets obj_tv.SelectedNode, which createTree does while building.
        /// </summary>
        private void obj_tv_AfterSelect(object sender, TreeViewEventArgs e)
        {
            ath_norm_lock_action("obj");
        }

        private void lock_btn_Click(object sender, EventArgs e)
        {
            ath_norm_lock_action("lock");
        }
        private void unlock_btn_Click(object sender, EventArgs e)
        {
            ath_norm_lock_action("unlock");
        }
        private void unlock_all_btn_Click(object sender, EventArgs e)
        {
            ath_norm_lock_action("unlock_all");
        }
        #endregion Events_Methods()

        #endregion Events

        #region Other()
        /// <summary>
        /// Shared handler for selection and the three buttons; key selects the branch. Returns at
        /// once while a refresh routine is running so its own changes cannot start a new action.
        /// </summary>
        private void ath_norm_lock_action(string key)
        {
            if (m_defaults_is_running)
            {
                return;
            }
            //wird aufgerufen wenn auf tree item geclickt wird, oder sperr/entsperr btn
            string[] stack = new string[0];
            // Same STACK read with string-array, string and BAR fallbacks as in DlgInit.
            if (!Cpl_Net.Main.cfgGet(new object[] { "*NM*", "STACK" }, ref stack))
            {
                string _tmp = "";
                if (Cpl_Net.Main.cfgGet(new object[] { "*NM*", "STACK" }, ref _tmp))
                {
                    stack = new string[] { _tmp };
                }
                else
                {
                    stack = new string[] { "BAR" };
                }
            }

            bool ld_path_ok = false;
            // Checks that the saved path still names an entry in the tree list.
            for (int path_idx = 0; path_idx < m_objLst.m_path.Length; path_idx++)
            {
               if (CplArray.Equals(m_objLst.m_path[path_idx], stack))
                {
                    ld_path_ok = true;
                    break;
                }
            }

            // When the saved path is not in the list, the stack is reduced to the first element of
            // the first listed path; for example a first entry [BAR, X] gives [BAR]. With an empty
            // list the stale stack is kept.
            if (!ld_path_ok && m_objLst.len() > 0)
            {
                stack = new string[0];
                stack = CplArray.Append(stack, m_objLst.m_path[0][0]);        //erstes Objekt in der Liste
            }

            if (key == "obj")
            {
                // If the selected node has no list entry, obj_path stays empty and the empty path
                // is what gets saved.
                TreeNode node = obj_tv.SelectedNode;
                string[] obj_path = new string[0];
                m_objLst.getPath(node, ref obj_path);
                Cpl_Net.Main.cfgSet(new object[] { "*NM*", "STACK" }, obj_path);   //Pfad im TreeView im Config speichern

                string ld_type = "";
                Cpl_Net.DataItem ld_type_obj = Cpl_Net.Main.normGet(CplArray.Append(obj_path, new string[] { "", "TYPE" }));
                // The generator is re-initialised only when the selected object's TYPE property
                // reads NORM.
                if ((ld_type_obj != null) && ld_type_obj.get(null, ref ld_type) && (ld_type == "NORM"))
                {
                    Cpl_Net.Main.normGenInit(false);
                }
                ath_norm_lock_defaults();
            }
            else if (key == "lock")
            {
                // Existing locks below the node are removed first, so at most one lock is kept
                // along any path from that node downward.
                cpl_norm_unlock_subs(stack);                  //erst mal alle Unterobjekte entsperren
                // The lock entry key is the stack joined by cpl.lst_key with a backslash;
                // ath_norm_lock_defaults0 later splits these keys on backslash to find the tree
                // nodes again.
                Cpl_Net.Main.cfgSet(new object[] { "*ATH_NORM_LOCK*", "LOCK", cpl.lst_key(stack, "\\") }, 1);    //eintrag im Config, gibt an was gesperrt ist
                ath_norm_lock_defaults0();
                ath_norm_lock_defaults();
            }
            else if (key == "unlock")
            {
                Cpl_Net.Main.cfgSet(new object[] { "*ATH_NORM_LOCK*", "LOCK", cpl.lst_key(stack, "\\") }, null);
                ath_norm_lock_defaults0();
                ath_norm_lock_defaults();
            }
            else if (key == "unlock_all")
            {
                // Clearing the whole LOCK class removes every lock entry in one call.
                Cpl_Net.Main.cfgSet(new object[] { "*ATH_NORM_LOCK*", "LOCK" }, null);
                ath_norm_lock_defaults0();
                ath_norm_lock_defaults();
            }
        }

        /// <summary>
        /// Repaints every node's icon from the lock entries and RELEASE values; it changes images
        /// only and adds or removes no nodes.
        /// </summary>
        private void ath_norm_lock_defaults0()
        {
            m_defaults_is_running = true;
            //baut den Tree auf und setzt das gesperrte Objekt mit Schloss Bild.
            object[] ld_normObjKeys = new object[0];
            Cpl_Net.DataItem ld_normObjClass = Cpl_Net.Main.cfgGet("*NM*");
            if (ld_normObjClass != null)
            {
                ld_normObjClass.getKeyList(ref ld_normObjKeys);
            }

            // Falls der Data-Tree leer ist wird din richtung blick gefüllt
            if (ld_normObjKeys.Length == 0)
            {
                Cpl_Net.DataItem ld_din_prop = Cpl_Net.Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*DIN*" });
                Cpl_Net.Main.cfgSet("*NM*", ld_din_prop);
                Cpl_Net.Main.normObjRelease(Cpl_Net.Main.normGen());
            }

            string ld_norm_type = "";
            Cpl_Net.Main.cfgGet(new object[] { "*NM*", "DSP" }, ref ld_norm_type);
            string[] normtypes = Cpl_Net.Main.normTypes();

            // A DSP value missing from normTypes is replaced by the first type and written back.
            if (CplArray.IndexOf(normtypes, ld_norm_type) == -1)       // Wert ist nicht in Array enthalten
                ld_norm_type = normtypes[0];

            Cpl_Net.Main.cfgSet(new object[] { "*NM*", "DSP" }, ld_norm_type);

            for (int ld_idx = 0; ld_idx < m_objLst.len(); ld_idx++)
            {
                string ld_txt = m_objLst.m_txt[ld_idx];
                string[] ld_path = m_objLst.m_path[ld_idx];
                bool ld_lock = false;
                int ld_lock_type = 0;
                // Walks from the full path toward the root, dropping the last element each time,
                // until a lock entry is found. For example, with a lock on [A, B], path [A, B, C]
                // fails its own key, then matches at [A, B], so the node counts as locked.
                while (ld_path.Length != 0 && !ld_lock)
                {
                    string _tmp = cpl.lst_key(ld_path, "\\");
                    if (Cpl_Net.Main.cfgGet(new object[] { "*ATH_NORM_LOCK*", "LOCK", _tmp }, ref ld_lock_type))
                    {
                        ld_lock = true;
                    }
                    else
                    {
                        ld_path = CplArray.RemoveAt(ld_path, ld_path.Length - 1);
                    }

                }

                TreeNode ld_hTreeItem = m_objLst.m_hTreeItem[ld_idx];

                // Locked nodes and nodes under a lock get icon 2, and the release check below is
                // skipped.
                if (ld_lock)
                {
                    ld_hTreeItem.ImageIndex = 2;        //gesperrtes Objekt Bild
                    ld_hTreeItem.SelectedImageIndex = 2;
                    continue;
                }



                string ld_release = "";
                Cpl_Net.DataItem ld_normprob_obj = Cpl_Net.Main.normGet(CplArray.Append(m_objLst.m_path[ld_idx], new string[] { "", "RELEASE"}));
                if ( ld_normprob_obj != null)
                {
                    ld_normprob_obj.get(null, ref ld_release);
                }

                string _tmp_2 = "8";
                // Icon 1 is used when dXlogand of mask "8" and the RELEASE value returns the mask
                // itself; otherwise icon 0.
                if (Cpl_Net.Main.dXlogand(_tmp_2, ld_release) == _tmp_2)
                {
                    ld_hTreeItem.ImageIndex = 1;  //"freigegebenes Objekt Bild"
                    ld_hTreeItem.SelectedImageIndex = 1;
                    continue;
                }
                else
                {
                    ld_hTreeItem.ImageIndex = 0;
                    ld_hTreeItem.SelectedImageIndex = 0;
                    continue;
                }

            }

            //zeigt die Übergeordneten Kateorien wo was drin ist mit besonderem Bild

            Cpl_Net.DataItem _tmp_3 = Cpl_Net.Main.cfgGet(new object[] { "*ATH_NORM_LOCK*", "LOCK" });
            object[] _tmp_4 = new object[0];
            // No LOCK class means no locks, so the ancestor marking below is skipped.
            if (_tmp_3 != null)
            {
               _tmp_3.getKeyList(ref _tmp_4);
            }
            if (_tmp_3 != null)
            {
                object[] ld_sub_keys = _tmp_4;
                for (int ld_idx = 0; ld_idx < ld_sub_keys.Length; ld_idx++)
                {
                    // Each lock key is split on backslash to get the path back.
                    string[] ld_path = ((string)(ld_sub_keys[ld_idx])).Split("\\".ToCharArray());
                    TreeNode hTreeNode = new TreeNode();
                    // If no list entry matches, hTreeNode stays the fresh unattached node whose
                    // Parent is null, so no ancestors are marked.
                    m_objLst.getHTreeItem(ld_path, ref hTreeNode);

                    TreeNode parentNode = hTreeNode!=null? hTreeNode.Parent : null;
                    // Every ancestor of a locked node gets icon 3, up to the root.
                    while (parentNode != null)
                    {
                        parentNode.ImageIndex = 3;        //gesperrtes Objekt Bild
                        parentNode.SelectedImageIndex = 3;

                        parentNode = parentNode.Parent;
                    }


                }

            }

            m_defaults_is_running = false;
        }

        /// <summary>
        /// Sets the enabled state of the buttons, the lock count and the write-permission message
        /// for the current STACK selection.
        /// </summary>
        private void ath_norm_lock_defaults()
        {
            //macht die Elemente im Dialog gut sichtbar. z.B der Lock Button wird gedimmt wenn der Unlock Button freigegeben wird.
            //wird bei unlock oder lock gecallt
            m_defaults_is_running = true;

            string[] stack = new string[0];
            if (!Cpl_Net.Main.cfgGet(new object[] { "*NM*", "STACK" }, ref stack))
            {
                string _tmp = "";
                if (Cpl_Net.Main.cfgGet(new object[] { "*NM*", "STACK" }, ref _tmp))
                {
                    stack = new string[] { _tmp };
                }
                else
                {
                    stack = new string[] { "BAR" };
                }
            }
            // Same validation as in ath_norm_lock_action: an unknown path becomes the first
            // element of the first listed path.
            bool ld_path_ok = false;
            for (int path_idx = 0; path_idx < m_objLst.m_path.Length; path_idx++)
            {
                if (CplArray.Equals(m_objLst.m_path[path_idx], stack))
                {
                    ld_path_ok = true;
                    break;
                }
            }

            if (!ld_path_ok && m_objLst.len() > 0)
            {
                stack = new string[0];
                stack = CplArray.Append(stack, m_objLst.m_path[0][0]);        //erstes Objekt in der Liste
            }

            obj_tv.Select();
            obj_tv.Enabled = true;
            

            bool ld_deep_ok = false;
            // Works on a copy because the walk below shortens stack_tmp, while stack still feeds
            // the exact-key check.
            string[] stack_tmp = new string[stack.Length];
            if (stack.Length > 0)
                System.Array.Copy(stack, stack_tmp, stack.Length);
            string ld_key = cpl.lst_key(stack, "\\");
            int ld_lock_type3 = 0;
            // ld_deep_ok becomes true if the path itself or any prefix of it has a lock entry.
            while (stack_tmp.Length != 0 && !ld_deep_ok)
            {
                string _tmp = cpl.lst_key(stack_tmp, "\\");
                if (Cpl_Net.Main.cfgGet(new object[] { "*ATH_NORM_LOCK*", "LOCK", _tmp }, ref ld_lock_type3))
                {
                    ld_deep_ok = true;
                }
                else
                {
                    stack_tmp = CplArray.RemoveAt(stack_tmp, stack_tmp.Length - 1);
                }
            }

            // ld_lock is true only when this exact path has a lock entry.
            bool ld_lock = Cpl_Net.Main.cfgGet(new object[] { "*ATH_NORM_LOCK*", "LOCK", ld_key }, ref ld_lock_type3);

            // The order of checks matters. A top-level path can be neither locked nor unlocked. An
            // exact lock enables only unlock. A lock on an ancestor disables both, so it must be
            // removed where it was set. Otherwise only lock is enabled.
            if (stack.Length == 1)
                {
                lock_btn.Enabled = false;
                unlock_btn.Enabled = false;
            }
            else if (ld_lock)                         //erneuten Lockversuch unterbinden
            {
                lock_btn.Enabled = false;
                unlock_btn.Enabled = true;
            }
            else if (ld_deep_ok)                         //Ebene schon gesperrt
            {
                lock_btn.Enabled = false;
                unlock_btn.Enabled = false;
            }
            else
            {
                lock_btn.Enabled = true;
                unlock_btn.Enabled = false;
            }

            Cpl_Net.DataItem ld_norm_lock_classobj = Cpl_Net.Main.cfgGet(new object[] { "*ATH_NORM_LOCK*", "LOCK" });
            object[] ld_normlock_keys = new object[0];
            if (ld_norm_lock_classobj != null)
            {
                ld_norm_lock_classobj.getKeyList(ref ld_normlock_keys);
            }
	        // Unlock-all is offered only when at least one lock entry exists; the label shows the
	        // same count.
	        unlock_all_btn.Enabled = ld_normlock_keys.Length == 0 ? false : true;

            msg_lbl.Text = ld_normlock_keys.Length.ToString() + " " + Cpl_Net.Main.msgGet("ATH_0000_104", "Objekt(e) gesperrt");

            string _infoFile = "ath_norm_lock.dex";
            // The data file is located with cpl_file_find. This check comes after the button logic
            // because, without write access, it overrides it and disables every action button and
            // OK.
            Cpl_Net.Main.cpl_file_find(_infoFile, ref _infoFile);
            if (Cpl_Net.Main.fileWriteEnabled(_infoFile) == false)
            {
                cplErrorMsg1.Visible = true;
                cplErrorMsg1.Text = Cpl_Net.Main.msgGet("ATH_CS_OBJ_009", "keine Schreibrechte");
                lock_btn.Enabled = false;
                unlock_btn.Enabled = false;
                unlock_all_btn.Enabled = false;
                btn_OK.Enabled = false;
            }
            else
            {
                cplErrorMsg1.Visible = false;
                cplErrorMsg1.Text = "";
            }
            m_defaults_is_running = false;
        }


        /// <summary>
        /// Recursive builder: stack is the path of the current norm node and hParent the tree node
        /// new nodes attach to. Returns false only when the top-level element is in filter;
        /// otherwise true.
        /// </summary>
        private bool createTree(string[] stack, TreeNode hParent, string[] filter)
        {
            if (stack.Length > 0)
            {
                // Only the first path element is tested, so a filtered name removes its whole
                // top-level branch.
                if (CplArray.Contains(filter, stack[0]))
                {
                    return false;
                }
            }
            bool ld_art_stack = false;

            // Order mode is on when the config has an _ATH_NORM_ORDER entry. Otherwise _ATH_NM_REL
            // is given the value f if it is not set yet.
            if (Cpl_Net.Main.cfgGet("_ATH_NORM_ORDER") == null)
            {
                string _tmp = "";
                if (!Cpl_Net.Main.cfgGet("_ATH_NM_REL", ref _tmp))
                {
                    _tmp = "f";
                    Cpl_Net.Main.cfgSet("_ATH_NM_REL", _tmp);
                }
            }
            else
            {
                ld_art_stack = true;
            }

            if (stack.Length == 0)
            {
                m_objLst.clear();
            }

            // The saved selection is read again on each call, so the node whose path equals it can
            // be selected as it is created.
            string[] similar_entry = new string[0];
            if (!Cpl_Net.Main.cfgGet(new object[] { "*NM*", "STACK" }, ref similar_entry))
            {
                string _tmp = "";
                if (Cpl_Net.Main.cfgGet(new object[] { "*NM*", "STACK" }, ref _tmp))
                {
                    similar_entry = new string[] { _tmp };
                }
                else
                {
                    similar_entry = new string[] { "BAR" };
                }
            }

            string[] pstack = new string[0];

            string[] newstack = new string[0];

            if (stack.Length > 0)
            {
                // pstack ends up as an element-by-element copy of stack and is used to list the
                // children below.
                pstack = new string[] { stack[0] };
                for (int ld_idx = 1; ld_idx < stack.Length; ld_idx++)
                {
                    pstack = CplArray.Append(pstack, stack[ld_idx]);
                }

                string ld_tree_txt = Cpl_Net.Main.normTreeTxt(stack);
                newstack = stack;
                newstack = CplArray.Append(newstack, new string[] { "", "TYPE" });
                string ld_norm_type = "";
                Cpl_Net.DataItem ld_norm_type_obj = Cpl_Net.Main.normGet(newstack);
                if (ld_norm_type_obj != null)
                {
                    ld_norm_type_obj.get(null, ref ld_norm_type);
                }
                string ld_norm_rel = "";
                Cpl_Net.Main.cfgGet("_ATH_NM_REL", ref ld_norm_rel);
                string ld_norm_prop = "";
                newstack = stack;
                newstack = CplArray.Append(newstack, new string[] { "", "RELEASE" });
                ld_norm_type_obj = Cpl_Net.Main.normGet(newstack);
                if (ld_norm_type_obj != null)
                {
                    ld_norm_type_obj.get(null, ref ld_norm_prop);
                }
                if (!ld_art_stack)
                {
                    string ld_s_dat = "8";                          //bit 3: freigegeben (s_dat)
                    string ld_s_chg = "4";


                    // In normal mode a node is shown only when it has tree text and either the
                    // release setting is ff7 or dXlogand of the setting and the node's RELEASE is
                    // empty.
                    if (ld_tree_txt != "" && (ld_norm_rel == "ff7" || Cpl_Net.Main.dXlogand(ld_norm_rel, ld_norm_prop) == ""))
                    {
                        hParent = hParent == null ? obj_tv.Nodes.Add(ld_tree_txt) : hParent.Nodes.Add(ld_tree_txt);
                        // Icon 1 when dXlogand of mask 8 and RELEASE returns 8; otherwise icon 2
                        // when mask 4 comes back the same way.
                        if (Cpl_Net.Main.dXlogand(ld_s_dat, ld_norm_prop) == ld_s_dat)
                        {
                            hParent.ImageIndex = 1;
                            hParent.SelectedImageIndex = 1;
                        }
                        else if (Cpl_Net.Main.dXlogand(ld_s_chg, ld_norm_prop) == ld_s_chg)
                        {
                            hParent.ImageIndex = 2;
                            hParent.SelectedImageIndex = 2;
                        }
                        // Each shown node is appended to m_objLst with its path, text and tree
                        // node at the same index.
                        m_objLst.append(stack, ld_tree_txt, hParent);

                        if (CplArray.Equals(stack, similar_entry))
                        {
                            obj_tv.SelectedNode = hParent;
                        }


                    }
                    else
                    {
                        // If the saved path is not shown, the selection goes to the first node in
                        // the list, when there is one.
                        if (CplArray.Equals(stack, similar_entry) && m_objLst.m_hTreeItem.Length > 0)
                        {
                            obj_tv.SelectedNode = m_objLst.m_hTreeItem[0];
                        }
                    }

                }
                else
                {
                    // In order mode a node is shown if it is a category or group, or if it has
                    // tree text and its generated norm has a non-empty ORDER value. A category or
                    // group without tree text still adds no node.
                    Cpl_Net.DataItem ld_release_ok = Cpl_Net.Main.normGenFromStack(stack);
                    string ld_release_ok2 = "";
                    if (ld_release_ok != null)
                    {
                        ld_release_ok.get("ORDER", ref ld_release_ok2);
                    }

                    if (ld_norm_type == "CATEGORY" || ld_norm_type == "GROUP" || (ld_tree_txt != "" && ld_release_ok2 != ""))
                    {
                        if (ld_tree_txt != "")
                        {
                            hParent = hParent == null ? obj_tv.Nodes.Add(ld_tree_txt) : hParent.Nodes.Add(ld_tree_txt);
                            m_objLst.append(stack, ld_tree_txt, hParent);
                            if (CplArray.Equals(stack, similar_entry))
                            {
                                obj_tv.SelectedNode = hParent;
                            }
                        }
                    }
                    else
                    {
                        if (CplArray.Equals(stack, similar_entry) && m_objLst.m_hTreeItem.Length > 0)
                        {
                            obj_tv.SelectedNode = m_objLst.m_hTreeItem[0];
                        }
                    }
                }

                // Only categories and groups are descended into; any other type ends here as a
                // leaf.
                if (ld_norm_type != "CATEGORY" && ld_norm_type != "GROUP")
                {
                    return true;
                }

                if (!ld_art_stack)
                {
                    // Abbruch, eine Release-Eigenschaft hat das sagen
                    if (ld_norm_prop != null && Cpl_Net.Main.dXlogand(ld_norm_rel, ld_norm_prop) != "" && (ld_norm_type == "CATEGORY" || ld_norm_type == "GROUP"))
                    {
                        return true;
                    }
                }
                else
                {
                    // In order mode a non-empty dXlogand of "7" and RELEASE stops the descent the
                    // same way.
                    if (Cpl_Net.Main.dXlogand("7", ld_norm_prop) != "")
                    {
                        if (ld_norm_type == "CATEGORY" || ld_norm_type == "GROUP")
                        {
                            return true;
                        }
                    }
                }
            }

            //  Rekursion

            object[] ld_subdir = Cpl_Net.Main.normDir(pstack.Length == 0 ? null : pstack);

            if (ld_subdir != null)
            {
                for (int ld_idx = 0; ld_idx < ld_subdir.Length; ld_idx++)
                {
                    newstack = stack;
                    newstack = CplArray.Append(newstack, (string)ld_subdir[ld_idx]);
                    // Children attach to hParent, which is this node's tree node if one was
                    // created, or else the caller's node.
                    createTree(newstack, hParent, filter);
                }
            }

            //es existieren keine Kinder.
            //letztes hinzugefügtes Item im Array wird rausgelöscht.
            //dadurch verschwindet es aus dem Tree.
            if (hParent != null && (hParent.Nodes.Count == 0 && m_objLst.len() > 0))
            {
                m_objLst.removeAt(m_objLst.len() - 1);
                hParent.Remove();
            }

            return true;
        }

        /// <summary>
        /// Depth-first walk over the children of a category or group, deleting the lock entry of
        /// each descendant. The entry for stack itself is left alone, and non-container types stop
        /// the walk.
        /// </summary>
        private void cpl_norm_unlock_subs(string[] stack)
        {
            string ld_type = "";
            Cpl_Net.DataItem ld_type_obj = Cpl_Net.Main.normGet(CplArray.Append(stack, new string[] { "", "TYPE" }));
            if (ld_type_obj!=null && (ld_type_obj.get(null, ref ld_type)))
            {
                if (ld_type == "CATEGORY" || ld_type == "GROUP")
                {
                    // Child names from normDir are appended one at a time to form each child path.
                    object[] dirs = Cpl_Net.Main.normDir(stack);
                    for (int ld_idx = 0; ld_idx < dirs.Length; ld_idx++)
                    {
                        string[] ld_path = CplArray.Append(stack, (string)dirs[ld_idx]);
                        string ld_key = cpl.lst_key(ld_path, "\\");
                        int iLock_type = 0;
                        if (Cpl_Net.Main.cfgGet(new object[] { "*ATH_NORM_LOCK*", "LOCK", ld_key }, ref iLock_type))
                        {
                            Cpl_Net.Main.cfgSet(new object[] { "*ATH_NORM_LOCK*", "LOCK", ld_key }, null);
                        }
                        cpl_norm_unlock_subs(ld_path);
                    }
                }
            }
        }
        #endregion Other()
    #endregion Methods
        #region Windows Form Designer generated code
        /// <summary>
        /// Releases the designer components container before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: creates the tree, buttons, label, image list and error message control,
        /// and wires the Click and AfterSelect handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.unlock_btn = new System.Windows.Forms.Button();
            this.unlock_all_btn = new System.Windows.Forms.Button();
            this.obj_tv = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.msg_lbl = new System.Windows.Forms.Label();
            this.lock_btn = new System.Windows.Forms.Button();
            this.cplErrorMsg1 = new QuavaNorSharp.Controls.CplErrorMsg();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(163, 437);
            this.panel4.TabIndex = 0;
            // 
            // unlock_btn
            // 
            this.unlock_btn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.unlock_btn.Location = new System.Drawing.Point(148, 407);
            this.unlock_btn.Name = "unlock_btn";
            this.unlock_btn.Size = new System.Drawing.Size(120, 23);
            this.unlock_btn.TabIndex = 3;
            this.unlock_btn.Text = "Entsperren";
            this.unlock_btn.UseVisualStyleBackColor = true;
            this.unlock_btn.Click += new System.EventHandler(this.unlock_btn_Click);
            // 
            // unlock_all_btn
            // 
            this.unlock_all_btn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.unlock_all_btn.Location = new System.Drawing.Point(274, 407);
            this.unlock_all_btn.Name = "unlock_all_btn";
            this.unlock_all_btn.Size = new System.Drawing.Size(120, 23);
            this.unlock_all_btn.TabIndex = 4;
            this.unlock_all_btn.Text = "Alle Entsperren";
            this.unlock_all_btn.UseVisualStyleBackColor = true;
            this.unlock_all_btn.Click += new System.EventHandler(this.unlock_all_btn_Click);
            // 
            // obj_tv
            // 
            this.obj_tv.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.obj_tv.HideSelection = false;
            this.obj_tv.ImageIndex = 0;
            this.obj_tv.ImageList = this.imageList1;
            this.obj_tv.Location = new System.Drawing.Point(12, 6);
            this.obj_tv.Name = "obj_tv";
            this.obj_tv.SelectedImageIndex = 0;
            this.obj_tv.Size = new System.Drawing.Size(381, 379);
            this.obj_tv.StateImageList = this.imageList1;
            this.obj_tv.TabIndex = 1;
            this.obj_tv.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.obj_tv_AfterSelect);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // msg_lbl
            // 
            this.msg_lbl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.msg_lbl.AutoSize = true;
            this.msg_lbl.Location = new System.Drawing.Point(12, 390);
            this.msg_lbl.Name = "msg_lbl";
            this.msg_lbl.Size = new System.Drawing.Size(26, 13);
            this.msg_lbl.TabIndex = 5;
            this.msg_lbl.Text = "msg";
            // 
            // lock_btn
            // 
            this.lock_btn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lock_btn.Location = new System.Drawing.Point(22, 407);
            this.lock_btn.Name = "lock_btn";
            this.lock_btn.Size = new System.Drawing.Size(120, 23);
            this.lock_btn.TabIndex = 2;
            this.lock_btn.Text = "Sperren";
            this.lock_btn.UseVisualStyleBackColor = true;
            this.lock_btn.Click += new System.EventHandler(this.lock_btn_Click);
            // 
            // cplErrorMsg1
            // 
            this.cplErrorMsg1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cplErrorMsg1.AutoSize = true;
            this.cplErrorMsg1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.cplErrorMsg1.Location = new System.Drawing.Point(10, 418);
            this.cplErrorMsg1.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.cplErrorMsg1.Name = "cplErrorMsg1";
            this.cplErrorMsg1.Size = new System.Drawing.Size(50, 46);
            this.cplErrorMsg1.TabIndex = 43;
            this.cplErrorMsg1.Visible = false;
            // 
            // AthNormLockDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(407, 468);
            this.Controls.Add(this.msg_lbl);
            this.Controls.Add(this.obj_tv);
            this.Controls.Add(this.unlock_all_btn);
            this.Controls.Add(this.unlock_btn);
            this.Controls.Add(this.lock_btn);
            this.Controls.Add(this.cplErrorMsg1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MinimumSize = new System.Drawing.Size(413, 494);
            this.Name = "AthNormLockDlg";
            this.Text = "Normen sperren";
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.lock_btn, 0);
            this.Controls.SetChildIndex(this.unlock_btn, 0);
            this.Controls.SetChildIndex(this.unlock_all_btn, 0);
            this.Controls.SetChildIndex(this.obj_tv, 0);
            this.Controls.SetChildIndex(this.msg_lbl, 0);
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
    #region Array StrArray Objekt
    /// <summary>
    /// Holds the shown tree entries as three parallel arrays, where index i gives the path, display
    /// text and tree node of one entry. Every method except clear reads m_path.Length, so clear
    /// must run before first use; createTree does this on its top-level call.
    /// </summary>
    public class Obj_StrArrayStr
    {
        //class der ein Objekt mit path und txt hält, auch bezüglich der TreeView Elemente
        public string[][] m_path;
        public string[] m_txt;
        public TreeNode[] m_hTreeItem;
        /// <summary>
        /// Appends to all three arrays together so their indices stay aligned.
        /// </summary>
        public bool append(string[] path, string txt, TreeNode item)
        {
            m_path = CplArray.Append(m_path, path);
            m_txt = CplArray.Append(m_txt, txt);
            m_hTreeItem = CplArray.Append<TreeNode>(m_hTreeItem, item);
            return true;
        }
        /// <summary>
        /// Compares with ==, which for arrays matches only the very same array instance, not an
        /// equal path.
        /// </summary>
        public bool getTxt(string[] path, ref string txt)
        {
            for (int ld_idx = 0; ld_idx < m_path.Length; ld_idx++)
            {
                if (m_path[ld_idx] == path)
                {
                    txt = m_txt[ld_idx];
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Returns the path of the first entry whose text matches. The assignment to txt only
        /// writes the local parameter.
        /// </summary>
        public bool getPath(string txt, ref string[] path)
        {
            for (int ld_idx = 0; ld_idx < m_path.Length; ld_idx++)
            {
                if (m_txt[ld_idx] == txt)
                {
                    txt = m_txt[ld_idx];
                    path = m_path[ld_idx];
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Matches the node by reference, as the tree hands back the same TreeNode objects that
        /// were stored.
        /// </summary>
        public bool getPath(TreeNode item, ref string[] path)
        {
            for (int ld_idx = 0; ld_idx < m_path.Length; ld_idx++)
            {
                if (m_hTreeItem[ld_idx]==item)
                {
                    path = m_path[ld_idx];
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Matches paths element by element through CplArray.Equals; item is left unchanged when
        /// nothing matches.
        /// </summary>
        public bool getHTreeItem (string[] path, ref TreeNode item)
        {
            for (int ld_idx = 0; ld_idx < m_path.Length; ld_idx++)
            {
                if (CplArray.Equals(m_path[ld_idx], path))
                {
                    item = m_hTreeItem[ld_idx];
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Returns false for an index past the end; otherwise removes that index from all three
        /// arrays.
        /// </summary>
        public bool removeAt (int index)
        {
            if (index > m_path.Length - 1)
            {
                return false;
            }

            m_path = CplArray.RemoveAt<string[]>(m_path, index);
            m_txt = CplArray.RemoveAt<string>(m_txt, index);
            m_hTreeItem = CplArray.RemoveAt(m_hTreeItem, index);
            return true;
        }
        /// <summary>
        /// Replaces all three arrays with empty ones, so len returns 0 afterwards.
        /// </summary>
        public bool clear()
        {
            m_path = new string[0][];
            m_txt = new string[0];
            m_hTreeItem = new TreeNode[0];
            return true;
        }
        /// <summary>
        /// Entry count, taken from m_path, which always has the same length as the other two
        /// arrays.
        /// </summary>
        public int len()
        {
            return m_path.Length;
        }
    }
    #endregion Array StrArray Objekt
}
