/*
 * Fills the join and raster pages of a front dialog from the FRONT object being edited and from
 * settings stored under the *FRONT* configuration path. The two defaults methods read the current
 * front and check each stored choice against what the front data actually holds, falling back to
 * the first entry that exists. They write the resolved choices back to configuration and then load
 * the combo boxes, list boxes, radio buttons and check boxes. rasterAction runs raster commands
 * chosen by a key string and calls rasterDefaults after each change. The m_defaults_is_running
 * flag is set while a defaults method runs, and rasterAction returns at once while it is set.
 */
using System;
using QPlat = QuavaNorSharp.Controls.CplDisplayImage;
using QText = QuavaNorSharp.Controls.cplTextBox;
using QCombo = QuavaNorSharp.Controls.CplComboBox;
using System.Windows.Forms;
using System.Collections.Generic;

using Cpl_Net;
using Ename = Cpl_Net.Ename;
using DataItem = Cpl_Net.DataItem;
using DtaFilePointer = Cpl_Net.DtaFilePointer;
using System.Collections;
using QuavaNorSharp.Basics;
using Ath_Net;
using QDsp = QuavaNorSharp.Controls.CplDisplayImage;

namespace QuavaNorSharp.Dialoge
{
    public partial class FrontPlusDlg : CplForm
    {
        /// <summary>
        /// Loads only the join-type combo. It checks the stored join type against the keys from
        /// joinTypes, stores the checked value back and adds one label per key. When a FRONT object
        /// is being edited, its nodes are first recalculated through FrontDlg.front_calc_nodes, and
        /// only then is its data opened.
        /// </summary>
        private void joinDefaults0()
        {
            // The flag is set here and cleared as the last step. rasterAction returns immediately
            // while it is set, so nothing it does can interleave with this method.
            m_defaults_is_running = true;

            Ename fobj = new Ename();
            DtaFilePointer fp = new DtaFilePointer();
            // editObj fills fobj only when a FRONT object is being edited. Otherwise fp stays a
            // newly constructed pointer, which is still passed to close at the end.
            if (Main.editObj(ref fobj, "FRONT"))
            {
                DataItem fitem = new DataItem();
                // Wraps the front object in a DataItem so it can be passed by reference to
                // front_calc_nodes.
                fitem.set((object)null, (object)fobj);
                FrontDlg.front_calc_nodes(ref fitem);
                // The pointer is opened only after front_calc_nodes has run on the same object.
                fp = DtaFilePointer.open((DtaType)3, DtaFilePointer.kReadWrite, (object)fobj, (object)null);
            }

            DataItem joinMap = joinTypes();
            string joinTypeStr = "";
            Main.cfgGet((object)new object[3]
            {
                "*FRONT*",
                "JOIN",
                "TYPE"
            }, ref joinTypeStr);

            // Starts empty, so with no join-type map the fallback below is skipped, no items are
            // added and the stored type is written back unchanged.
            object[] joinKeys = new object[0];
            if ((object)joinMap != null)
            {
                object[] arr = joinKeys;
                joinMap.getKeyList(ref arr);
                joinKeys = arr;
            }

            // A stored type that is not a key is replaced by the first key. For example, keys
            // {"L","T"} and stored "X" give "L". With an empty key list the stored value is kept
            // whatever it is.
            if (joinKeys.Length != 0 && System.Array.IndexOf<object>(joinKeys, (object)joinTypeStr) == -1)
                joinTypeStr = joinKeys[0].ToString();

            Main.cfgSet((object)new object[3]
            {
                "*FRONT*",
                "JOIN",
                "TYPE"
            }, (object)joinTypeStr);

            // Items are added in key order and only for keys whose label lookup succeeds. Combo
            // position i therefore matches joinKeys[i] when every lookup succeeds, and
            // joinDefaults uses the key index directly as the combo index.
            joinTypeCb.Items.Clear();
            for (int index = 0; index < joinKeys.Length; ++index)
            {
                string joinTypeLabel = "";
                if (joinMap.get(joinKeys[index], ref joinTypeLabel))
                    joinTypeCb.Items.Add((object)joinTypeLabel);
            }

            DtaFilePointer.close(ref fp);
            m_defaults_is_running = false;
        }

        /// <summary>
        /// Rebuilds the whole join page. It resolves a chain of selections in a fixed order: join
        /// type, bar type, the continuous bar contObj under ATTACH/joinKey/barType, the adjoining
        /// bar adjObj under that continuous bar, then the selected cuts under the ADJ node below
        /// both. Each step falls back to the first entry that exists, and each lookup path is built
        /// from the results of the steps before it. The results are saved to configuration, the
        /// controls are filled, difference flags are computed over the selected cuts, and the
        /// preview image is drawn.
        /// </summary>
        private void joinDefaults()
        {
            m_defaults_is_running = true;

            Ename frontObj = new Ename();
            DtaFilePointer frontPtr = new DtaFilePointer();
            // frontPtr is opened only when a FRONT object is being edited; every later read from
            // the front goes through this one pointer until it is closed at the end.
            if (Main.editObj(ref frontObj, "FRONT"))
                frontPtr = DtaFilePointer.open((DtaType)3, DtaFilePointer.kReadWrite, (object)frontObj, (object)null);

            string barType = "BAR";
            Main.cfgGet((object)new object[3]
            {
                "*FRONT*",
                "ATTACH",
                "BAR_TYPE"
            }, ref barType);

            DataItem joinTypeMap = joinTypes();

            string joinType = "";
            Main.cfgGet((object)new object[3]
            {
                "*FRONT*",
                "JOIN",
                "TYPE"
            }, ref joinType);

            object[] joinTypeKeys = new object[0];
            if ((object)joinTypeMap != null)
            {
                object[] arr = joinTypeKeys;
                joinTypeMap.getKeyList(ref arr);
                joinTypeKeys = arr;
            }

            // Same fallback as in joinDefaults0: a stored join type that is not a key becomes the
            // first available key, and an empty key list keeps the stored value.
            if (joinTypeKeys.Length != 0 && System.Array.IndexOf<object>(joinTypeKeys, (object)joinType) == -1)
                joinType = joinTypeKeys[0].ToString();

            // Maps the one-letter join type to its node name under ATTACH. For example, "L" gives
            // "L_JOIN" and "I" gives "I_JOIN". Any other value, including "T" and an empty string,
            // gives "T_JOIN".
            string joinKey = "";
            if ("L" == joinType)
                joinKey = "L_JOIN";
            else if ("I" == joinType)
                joinKey = "I_JOIN";
            else
                joinKey = "T_JOIN";

            // barMap lists the continuous-bar entries under ATTACH/joinKey/barType. It stays empty
            // when frontPtr is null, and every later step that depends on a continuous bar then
            // sees no choices.
            object[] barMap = new object[0];
            if ((object)frontPtr != null)
            {
                object[] arr = barMap;
                frontPtr.dir((object)new object[3]
                {
                    "ATTACH",
                    joinKey,
                    barType
                }, ref arr);
                barMap = arr;
            }

            Ename contObj = new Ename();
            Main.cfgGet((object)new object[3]
            {
                "*FRONT*",
                "JOIN",
                "CONT"
            }, ref contObj);

            // The configured continuous bar is kept if barMap lists it. Otherwise the first listed
            // bar is used. When barMap is empty, the configured value is kept even though it is
            // not listed.
            if (!QuavaNorSharp.Basics.CplArray.Contains<object>(barMap, (object)contObj) && barMap.Length != 0)
                contObj = (Ename)barMap[0];

            // contMap lists the adjoining bars stored under the chosen continuous bar, so contObj
            // must be resolved before this lookup.
            object[] contMap = new object[0];
            if ((object)frontPtr != null)
            {
                object[] arr = contMap;
                frontPtr.dir((object)new object[4]
                {
                    "ATTACH",
                    joinKey,
                    barType,
                    contObj
                }, ref arr);
                contMap = arr;
            }

            Ename adjObj = new Ename();
            Main.cfgGet((object)new object[3]
            {
                "*FRONT*",
                "JOIN",
                "ADJ"
            }, ref adjObj);

            // Same rule for the adjoining bar: keep it if contMap lists it, otherwise take
            // contMap[0] when there is one.
            if (!QuavaNorSharp.Basics.CplArray.Contains<object>(contMap, (object)adjObj) && contMap.Length != 0)
                adjObj = (Ename)contMap[0];

            Ename contBgrObj = new Ename();
            Ename adjBgrObj = new Ename();
            // BGR_CONT and BGR_ADJ are read only when the pointer exists and both bars are set.
            // Otherwise both stay new Ename values, and the background check boxes below show
            // unchecked.
            if ((object)frontPtr != null && !Ename.isNullOrEmpty((object)contObj) && !Ename.isNullOrEmpty((object)adjObj))
            {
                frontPtr.get((object)new object[6]
                {
                    "ATTACH",
                    joinKey,
                    barType,
                    contObj,
                    adjObj,
                    "BGR_CONT"
                }, ref contBgrObj);

                frontPtr.get((object)new object[6]
                {
                    "ATTACH",
                    joinKey,
                    barType,
                    contObj,
                    adjObj,
                    "BGR_ADJ"
                }, ref adjBgrObj);
            }

            // All four resolved choices are written back before any control is filled, so the
            // stored configuration agrees with what the page is about to show.
            Main.cfgSet((object)new object[3]
            {
                "*FRONT*",
                "ATTACH",
                "BAR_TYPE"
            }, (object)barType);
            Main.cfgSet((object)new object[3]
            {
                "*FRONT*",
                "JOIN",
                "CONT"
            }, (object)contObj);
            Main.cfgSet((object)new object[3]
            {
                "*FRONT*",
                "JOIN",
                "ADJ"
            }, (object)adjObj);
            Main.cfgSet((object)new object[3]
            {
                "*FRONT*",
                "JOIN",
                "TYPE"
            }, (object)joinType);

            object[] barTypeKeys;
            // joinTypeCb is filled by joinDefaults0 in joinTypeKeys order, so the key index is
            // used as the combo index.
            if (joinType.Length > 0)
            {
                int joinTypeIndex = QuavaNorSharp.Basics.CplArray.IndexOf<object>(joinTypeKeys, (object)joinType);
                if (joinTypeIndex != -1)
                    joinTypeCb.SelectedIndex = joinTypeIndex;
            }

            // barTypes is called here for the key list and again for each label in the loop below.
            barTypeKeys = new object[0];
            DataItem barTypeMap = barTypes();
            if ((object)barTypeMap != null)
            {
                object[] tmp = (object[])barTypeKeys.Clone();
                barTypeMap.getKeyList(ref tmp);
                barTypeKeys = tmp;
            }

            // Labels are added only for keys whose lookup succeeds, and the selection after the
            // loop uses the key index as the combo index.
            barTypeCb.Items.Clear();
            foreach (object key in barTypeKeys)
            {
                string barTypeLabel = "";
                if (barTypes().get(key, ref barTypeLabel))
                    barTypeCb.Items.Add((object)barTypeLabel);
            }
            if (barType.Length > 0 && QuavaNorSharp.Basics.CplArray.Contains<object>(barTypeKeys, (object)barType))
                barTypeCb.SelectedIndex = QuavaNorSharp.Basics.CplArray.IndexOf<object>(barTypeKeys, (object)barType);
            contLstCb.Items.Clear();
            // Items are built from barMap, the continuous bars, which is also the list the
            // selection below indexes.
            foreach (Ename contBar in barMap)
            {
                DtaFilePointer contObjPtr = new DtaFilePointer();
                // Each continuous bar is opened on its own pointer only long enough to read its
                // NAME and build the label, and that pointer is closed in the same iteration.
                // Empty entries are skipped.
                if (!Ename.isNullOrEmpty((object)contBar))
                {
                    contObjPtr = DtaFilePointer.open((DtaType)3, DtaFilePointer.kReadWrite, (object)contBar, (object)null);
                    string name = "";
                    contObjPtr.lobjGet((object)new object[2]
                    {
                        "",
                        "NAME"
                    }, ref name);
                    // The item text is the NAME value, a space, a tab, then the text that
                    // Main.lobjLabel0 returns for the bar's data with "-1" as its second argument.
                    contLstCb.Items.Add((object)(name + " \t" + Main.lobjLabel0(contObjPtr.get((object)null), "-1")));
                    DtaFilePointer.close(ref contObjPtr);
                }
            }
            // The selection uses barMap positions. Empty barMap entries add no item, so these
            // positions match list positions only while no entry is empty.
            if (!Ename.isNullOrEmpty((object)contObj))
            {
                if (barMap.Length != 0 && QuavaNorSharp.Basics.CplArray.Contains<object>(barMap, (object)contObj))
                    contLstCb.SelectedIndex = QuavaNorSharp.Basics.CplArray.IndexOf<object>(barMap, (object)contObj);
                contLstCb.Enabled = true;
            }
            else
            {
                // Without a continuous bar there is nothing to pick from, so the list is disabled;
                // the other branch enables it again.
                contLstCb.Enabled = false;
            }
            // The adjoining-bar list is built the same way from contMap, with the same rule that
            // contMap positions are used as list positions for the selection.
            adjLstCb.Items.Clear();
            foreach (Ename adjBar in contMap)
            {
                DtaFilePointer adjObjPtr = new DtaFilePointer();
                if (!Ename.isNullOrEmpty((object)adjBar))
                {
                    adjObjPtr = DtaFilePointer.open((DtaType)3, DtaFilePointer.kReadWrite, (object)adjBar, (object)null);
                    string name = "";
                    adjObjPtr.lobjGet((object)new object[2]
                    {
                        "",
                        "NAME"
                    }, ref name);
                    adjLstCb.Items.Add((object)(name + " \t" + Main.lobjLabel0(adjObjPtr.get((object)null), "-1")));
                    DtaFilePointer.close(ref adjObjPtr);
                }
            }
            if (!Ename.isNullOrEmpty((object)adjObj))
            {
                if (contMap.Length != 0 && QuavaNorSharp.Basics.CplArray.Contains<object>(contMap, (object)adjObj))
                    adjLstCb.SelectedIndex = QuavaNorSharp.Basics.CplArray.IndexOf<object>(contMap, (object)adjObj);
                adjLstCb.Enabled = true;
            }
            else
                adjLstCb.Enabled = false;
            // Both background check boxes only show whether a BGR entry exists. They are disabled
            // in both branches, so the user cannot change them on this page.
            if (!Ename.isNullOrEmpty((object)contBgrObj))
            {
                isContBgrChk.Checked = true;
                isContBgrChk.Enabled = false;
            }
            else
            {
                isContBgrChk.Checked = false;
                isContBgrChk.Enabled = false;
            }
            if (!Ename.isNullOrEmpty((object)adjBgrObj))
            {
                isAdjBgrChk.Checked = true;
                isAdjBgrChk.Enabled = false;
            }
            else
            {
                isAdjBgrChk.Checked = false;
                isAdjBgrChk.Enabled = false;
            }

            // The cut list is cleared before the cut keys are read. It is refilled further down,
            // and the no-cut branch clears it again.
            cutLstLb.Items.Clear();

            // The keys are later cast to string, both in the foreach over cutKeys and when
            // cutKeys[0] becomes the fallback selection, so the entries under .../ADJ are expected
            // to have string keys.
            object[] cutKeys = new string[0];
            if ((object)frontPtr != null)
            {
                object[] tmp = cutKeys;
                frontPtr.dir((object)new object[6]
                {
                    "ATTACH",
                    joinKey,
                    barType,
                    contObj,
                    adjObj,
                    "ADJ"
                }, ref tmp);
                cutKeys = tmp;
            }

            // The stored selection is a string array and may name cuts that no longer exist under
            // the current bars, so it is filtered next.
            string[] selectedCuts = new string[0];
            Main.cfgGet((object)new object[3]
            {
                "*FRONT*",
                "JOIN",
                "CUT"
            }, ref selectedCuts);

            // selectedCuts is reassigned inside the loop, but foreach keeps going over the array
            // it started with, so every original entry is still checked.
            foreach (string cut in selectedCuts)
            {
                // Any stored cut not found in cutKeys is dropped. For example, stored {"A","Q"}
                // with keys {"A","B"} leaves {"A"}.
                if (!QuavaNorSharp.Basics.CplArray.Contains<object>(cutKeys, (object)cut))
                    selectedCuts = QuavaNorSharp.Basics.CplArray.Remove<string>(selectedCuts, cut);
            }

            // When nothing valid remains, the first cut is selected, so the page shows a cut
            // whenever one exists. With no cut keys the selection stays empty.
            if (selectedCuts.Length == 0 && cutKeys.Length != 0)
                selectedCuts = new string[1]
                {
                    (string) cutKeys[0]
                };
            // selectedIndices holds list-box positions for the selected cuts, for example cutKeys
            // {"A","B","C"} and selection {"C","A"} give {2,0}.
            int[] selectedIndices = new int[0];
            // Only names found in cutKeys produce an index. A name stored twice would add its
            // index twice, and selecting it twice has the same effect as once.
            foreach (string cut in selectedCuts)
            {
                if (QuavaNorSharp.Basics.CplArray.IndexOf<object>(cutKeys, (object)cut) != -1)
                    selectedIndices = QuavaNorSharp.Basics.CplArray.Append<int>(selectedIndices, QuavaNorSharp.Basics.CplArray.IndexOf<object>(cutKeys, (object)cut));
            }
            // The filtered selection replaces the stored one, so configuration and the list-box
            // selection below describe the same cuts.
            Main.cfgSet((object)new object[3]
            {
                "*FRONT*",
                "JOIN",
                "CUT"
            }, (object)selectedCuts);
            // List position i is cutKeys[i]; that is why selectedIndices, built from cutKeys
            // positions, can be passed straight to SetSelected.
            foreach (string id in cutKeys)
            {
                string label = new MatMgr().cutLabel(id, true, "-1");
                cutLstLb.Items.Add((object)label);
            }
            // Selections are applied only after every item has been added, because SetSelected
            // needs an index that already exists in the list.
            if (cutKeys.Length != 0)
            {
                foreach (int index in selectedIndices)
                    cutLstLb.SetSelected(index, true);
                cutLstLb.Enabled = true;
            }
            else
                cutLstLb.Enabled = false;
            // adjCutTypesDiffer/contCutTypesDiffer: the cut type differs; adjSettingsDiffer/
            // contSettingsDiffer: the cut settings differ; adjOffsetsDiffer/contOffsetsDiffer:
            // the offsets differ; each first for the adjoining side, then for the continuous side.
            string[] cutTypes = new string[0];
            bool adjCutTypesDiffer = false;
            bool adjOffsetsDiffer = false;
            bool adjSettingsDiffer = false;
            bool contCutTypesDiffer = false;
            bool contSettingsDiffer = false;
            bool contOffsetsDiffer = false;
            // adjCuts refers to the same array as selectedCuts. refCut, the first selected cut, is
            // the reference that every cut's settings are compared with, and it is empty when
            // nothing is selected.
            string[] adjCuts = selectedCuts;
            string refCut = adjCuts.Length != 0 ? adjCuts[0] : "";
            double[] offsets = new double[0];
            string[] consList = new string[0];
            // selectedCuts can be non-empty only when cutKeys is, and cutKeys is filled only when
            // frontPtr is not null. So the unguarded frontPtr calls in this loop run only when a
            // pointer exists.
            foreach (string cut in adjCuts)
            {
                string cutCode = "";
                frontPtr.lobjGet((object)new object[8]
                {
                    "ATTACH",
                    joinKey,
                    barType,
                    contObj,
                    adjObj,
                    "ADJ",
                    cut,
                    "CUT"
                }, ref cutCode);
                // consList collects the distinct cut types of all selected cuts, and cutTypes
                // holds the collected list.
                consList = cpl.lst_cons_uniq(cutCode, consList);
                cutTypes = consList;
                // cutData is this cut's whole entry under ADJ and refCutData is refCut's entry.
                // For refCut itself both are the same entry, which compares equal.
                DataItem cutData = frontPtr.get((object)new object[7]
                {
                    "ATTACH",
                    joinKey,
                    barType,
                    contObj,
                    adjObj,
                    "ADJ",
                    cut
                });
                DataItem refCutData = frontPtr.get((object)new object[7]
                {
                    "ATTACH",
                    joinKey,
                    barType,
                    contObj,
                    adjObj,
                    "ADJ",
                    refCut
                });
                // adjSettingsDiffer is sticky: once any cut's settings differ from the reference, it
                // stays true.
                adjSettingsDiffer = !Main.lstAssocEqual(cutData, refCutData) ? true : adjSettingsDiffer;
                object[] keyList1 = new object[0];
                if ((object)cutData != null)
                {
                    object[] tmp = (object[])keyList1.Clone();
                    cutData.getKeyList(ref tmp);
                    keyList1 = tmp;
                }
                if (keyList1.Length != 0)
                    Array.Sort<object>(keyList1);
                object[] keyList2 = new object[0];
                if ((object)refCutData != null)
                {
                    object[] tmp = (object[])keyList2.Clone();
                    refCutData.getKeyList(ref tmp);
                    keyList2 = tmp;
                }
                if (keyList2.Length != 0)
                    Array.Sort<object>(keyList2);
                // Each cut's OFF values are appended into one array, so offsets can hold several
                // values per cut. For example, cut A with {5} and cut B with {5} give {5,5}.
                double[] vL = new double[0];
                frontPtr.lobjGet((object)new object[8]
                {
                    "ATTACH",
                    joinKey,
                    barType,
                    contObj,
                    adjObj,
                    "ADJ",
                    cut,
                    "OFF"
                }, ref vL);
                offsets = QuavaNorSharp.Basics.CplArray.Append<double>(offsets, vL);
            }
            // More than one distinct cut code among the selected cuts sets the flag. For example,
            // codes "S","S","Z" collect to {"S","Z"}, so the flag is set.
            if (cutTypes.Length > 1)
                adjCutTypesDiffer = true;
            // Offsets differ when some value is missing from the set of the first value, for
            // example {5,5,7} gives {7}, so adjOffsetsDiffer is true.
            adjOffsetsDiffer = offsets.Length > 1 && QuavaNorSharp.Basics.CplArray.SetDiff<double>(new double[1]
            {
                offsets[0]
            }, offsets).Length != 0;
            // The collectors are reset so the continuous-side pass starts from empty arrays
            // instead of the adjoining side's results.
            cutTypes = new string[0];
            offsets = new double[0];
            consList = new string[0];
            // A T join has no continuous-side cut data, so the continuous-side flags are computed from empty
            // arrays and stay false.
            if ("T_JOIN" != joinKey)
            {
                // Same pass over the same selected cuts, reading the CONT branch instead of ADJ.
                // refCut is still the first selected cut, so settings are compared against that
                // cut's CONT entry.
                foreach (string cut in adjCuts)
                {
                    string cutCode = "";
                    frontPtr.lobjGet((object)new object[8]
                    {
                        "ATTACH",
                        joinKey,
                        barType,
                        contObj,
                        adjObj,
                        "CONT",
                        cut,
                        "CUT"
                    }, ref cutCode);
                    consList = cpl.lst_cons_uniq(cutCode, consList);
                    cutTypes = consList;
                    DataItem cutData = frontPtr.get((object)new object[7]
                    {
                        "ATTACH",
                        joinKey,
                        barType,
                        contObj,
                        adjObj,
                        "CONT",
                        cut
                    });
                    DataItem refCutData = frontPtr.get((object)new object[7]
                    {
                        "ATTACH",
                        joinKey,
                        barType,
                        contObj,
                        adjObj,
                        "CONT",
                        refCut
                    });
                    contSettingsDiffer = !Main.lstAssocEqual(cutData, refCutData) ? true : contSettingsDiffer;
                    double[] vL = new double[0];
                    frontPtr.lobjGet((object)new object[8]
                    {
                        "ATTACH",
                        joinKey,
                        barType,
                        contObj,
                        adjObj,
                        "CONT",
                        cut,
                        "OFF"
                    }, ref vL);
                    offsets = QuavaNorSharp.Basics.CplArray.Append<double>(offsets, vL);
                }
            }
            if (cutTypes.Length > 1)
                contCutTypesDiffer = true;
            contOffsetsDiffer = offsets.Length > 1 && QuavaNorSharp.Basics.CplArray.SetDiff<double>(new double[1]
            {
                offsets[0]
            }, offsets).Length != 0;
            // The cut editors are filled only when at least one cut exists and both bars are set.
            // Otherwise the else branch clears and disables every one of them.
            if (cutKeys.Length != 0 && !Ename.isNullOrEmpty((object)contObj) && !Ename.isNullOrEmpty((object)adjObj))
            {
                // The editors show only the first selected cut. The difference flags computed
                // above are how the page shows that other selected cuts hold different values.
                string firstCut = selectedCuts.Length != 0 ? selectedCuts[0] : "";
                // contNotches, which fills notch1Cb, is read from adjObj; adjNotches, which fills
                // notch0Cb, is read from contObj. When notches exist, an entry with an empty key
                // and the Standard label is added. SortedList sorts the empty string first, so
                // that entry is the first item. SortedList.Add throws if the returned list already
                // has an empty key.
                SortedList<string, string> contNotches = cpl.bar_cut_notch(adjObj);
                if (contNotches.Count > 0)
                    contNotches.Add("", Main.msgGet("QUAVANOR3D_008", "Standard"));
                SortedList<string, string> adjNotches = cpl.bar_cut_notch(contObj);
                if (adjNotches.Count > 0)
                    adjNotches.Add("", Main.msgGet("QUAVANOR3D_008", "Standard"));
                string adjCutCode = "";
                frontPtr.lobjGet((object)new object[8]
                {
                    "ATTACH",
                    joinKey,
                    barType,
                    contObj,
                    adjObj,
                    "ADJ",
                    firstCut,
                    "CUT"
                }, ref adjCutCode);
                double[] vL1 = new double[0];
                double adjOffset = 0.0;
                // lobjGet's result guards the read of vL1[0]. When OFF cannot be read, adjOffset
                // stays 0.0, and the distance box shows 0 for any cut code other than "N".
                if (frontPtr.lobjGet((object)new object[8]
                {
                    "ATTACH",
                    joinKey,
                    barType,
                    contObj,
                    adjObj,
                    "ADJ",
                    firstCut,
                    "OFF"
                }, ref vL1))
                    adjOffset = vL1[0];
                // Only whether CUTLINE exists matters: any non-null entry makes cutline true. That
                // flag and the cut code choose the modes that bar_cutline_modes offers.
                bool cutline = (object)frontPtr.get((object)new object[8]
                {
                    "ATTACH",
                    joinKey,
                    barType,
                    contObj,
                    adjObj,
                    "ADJ",
                    firstCut,
                    "CUTLINE"
                }) != null;

                var adjCutModes = cpl.bar_cutline_modes(adjCutCode, cutline);
                string adjMode = "";
                frontPtr.lobjGet((object)new object[8]
                {
                    "ATTACH",
                    joinKey,
                    barType,
                    contObj,
                    adjObj,
                    "ADJ",
                    firstCut,
                    "MODE"
                }, ref adjMode);
                string adjNotch = "";
                frontPtr.lobjGet((object)new object[8]
                {
                    "ATTACH",
                    joinKey,
                    barType,
                    contObj,
                    adjObj,
                    "ADJ",
                    firstCut,
                    "NOTCH"
                }, ref adjNotch);
                joinEditBtn.Enabled = true;

                // Cut code "N" clears and disables the distance box. Every other code shows the
                // first OFF value of the first selected cut.
                if ("N" == adjCutCode)
                {
                    dist0Tb.Text = "";
                    dist0Tb.Enabled = false;
                }
                else
                {
                    dist0Tb.setVal(adjOffset);
                    dist0Tb.Enabled = true;
                }
                // At most one message is shown, checked in the order cut type, settings, offsets.
                // For example, when both cut types and offsets differ, only the cut-type message
                // appears.
                if (adjCutTypesDiffer)
                {
                    sfErrorMsg.Text = Main.msgGet("ATH_BAR_152", "Zuschnitt verschieden");
                    sfErrorMsg.Visible = true;
                }
                else if (adjSettingsDiffer)
                {
                    sfErrorMsg.Text = Main.msgGet("ATH_BAR_153", "Einstellungen verschieden");
                    sfErrorMsg.Visible = true;
                }
                else if (adjOffsetsDiffer)
                {
                    sfErrorMsg.Text = Main.msgGet("ATH_BAR_154", "Abstaende verschieden");
                    sfErrorMsg.Visible = true;
                }
                else
                {
                    sfErrorMsg.Text = "";
                    sfErrorMsg.Visible = false;
                }


                // The mode combo is enabled only when modes exist and the stored mode is one of
                // them. Otherwise it is emptied, so a cut with no stored mode shows no modes even
                // when bar_cutline_modes returned some.
                if (adjCutModes.Count > 0 && adjMode.Length > 0 && QuavaNorSharp.Basics.CplArray.Contains<string>(adjCutModes.Keys, adjMode))
                {
                    mode0Cb.Enabled = true;
                    mode0Cb.Items.Clear();


                    // Items follow the order of adjCutModes.Values, and the selection uses
                    // adjMode's position in Keys, so Keys and Values are taken to be in the same
                    // order.
                    for (int i = 0; i < adjCutModes.Values.Length; i++)
                    {
                        mode0Cb.Items.Add((object)adjCutModes.Values[i]);
                    }

                    if (QuavaNorSharp.Basics.CplArray.Contains<string>(adjCutModes.Keys, adjMode))
                    {
                        mode0Cb.SelectedIndex = QuavaNorSharp.Basics.CplArray.IndexOf<string>(adjCutModes.Keys, adjMode);
                    }
                }
                else
                {
                    mode0Cb.Enabled = false;
                    mode0Cb.Items.Clear();

                }

                // Notch labels are always loaded, but the combo is enabled only when notches
                // exist, exactly one cut is selected and the cut code is "S" or "Z". For example,
                // two selected cuts with code "S" leave it disabled.
                notch0Cb.Items.Clear();
                foreach (string notchLabel in adjNotches.Values)
                    notch0Cb.Items.Add((object)notchLabel);
                if (adjNotches.Count == 0)
                {
                    notch0Cb.Enabled = false;
                }
                else if (selectedCuts.Length > 1)
                {
                    notch0Cb.Enabled = false;

                }
                else if (adjCutCode != "S" && adjCutCode != "Z")
                {
                    notch0Cb.Enabled = false;
                }
                else
                {
                    notch0Cb.Enabled = true;
                    // A stored notch that is not a key leaves the combo with no selection. An
                    // empty stored notch selects the Standard entry, which this branch always has
                    // because the notch list is not empty here.
                    if (adjNotches.Keys.Contains(adjNotch))
                        notch0Cb.SelectedIndex = adjNotches.Keys.IndexOf(adjNotch);
                }
                // wChk is always disabled here and only shows whether the join has a continuous
                // side: unchecked for "T", checked for every other type.
                wChk.Enabled = false;
                // With a T join the continuous-side editors are cleared and disabled instead of
                // being filled.
                if ("T" == joinType)
                {
                    wChk.Checked = false;
                    dist1Tb.Text = "";
                    dist1Tb.Enabled = false;
                    ktErrorMsg.Text = "";
                    ktErrorMsg.Visible = false;
                    mode1Cb.Items.Clear();
                    mode1Cb.Enabled = false;
                    notch1Cb.Items.Clear();
                    notch1Cb.Enabled = false;
                }
                else
                {
                    wChk.Checked = true;
                    // The continuous side repeats the adjoining-side steps for the first selected
                    // cut, reading the CONT branch: cut code, first offset, cut-line presence,
                    // mode and notch.
                    string contCutCode = "";
                    frontPtr.lobjGet((object)new object[8]
                    {
                        "ATTACH",
                        joinKey,
                        barType,
                        contObj,
                        adjObj,
                        "CONT",
                        firstCut,
                        "CUT"
                    }, ref contCutCode);
                    double contOffset = 0.0;
                    vL1 = new double[0];
                    if (frontPtr.lobjGet((object)new object[8]
                    {
                        "ATTACH",
                        joinKey,
                        barType,
                        contObj,
                        adjObj,
                        "CONT",
                        firstCut,
                        "OFF"
                    }, ref vL1))
                        contOffset = vL1[0];
                    bool cutLine = (object)frontPtr.get((object)new object[8]
                    {
                        "ATTACH",
                        joinKey,
                        barType,
                        contObj,
                        adjObj,
                        "CONT",
                        firstCut,
                        "CUTLINE"
                    }) != null;

                    var contCutModes = cpl.bar_cutline_modes(contCutCode, cutLine);

                    string contMode = "";
                    frontPtr.lobjGet((object)new object[8]
                    {
                        "ATTACH",
                        joinKey,
                        barType,
                        contObj,
                        adjObj,
                        "CONT",
                        firstCut,
                        "MODE"
                    }, ref contMode);
                    string contNotch = "";
                    frontPtr.lobjGet((object)new object[8]
                    {
                        "ATTACH",
                        joinKey,
                        barType,
                        contObj,
                        adjObj,
                        "CONT",
                        firstCut,
                        "NOTCH"
                    }, ref contNotch);
                    // As on the adjoining side, code "N" disables the distance box; any other code
                    // shows contOffset, which is 0.0 when OFF could not be read.
                    if ("N" == contCutCode)
                    {
                        dist1Tb.Text = "";
                        dist1Tb.Enabled = false;
                    }
                    else
                    {
                        dist1Tb.setVal(contOffset);
                        dist1Tb.Enabled = true;
                    }
                    if (contCutTypesDiffer)
                    {
                        ktErrorMsg.Text = Main.msgGet("ATH_BAR_152", "Zuschnitt verschieden");
                        ktErrorMsg.Visible = true;
                    }
                    else if (contSettingsDiffer)
                    {
                        ktErrorMsg.Text = Main.msgGet("ATH_BAR_153", "Einstellungen verschieden");
                        ktErrorMsg.Visible = true;
                    }
                    else if (contOffsetsDiffer)
                    {
                        ktErrorMsg.Text = Main.msgGet("ATH_BAR_154", "Abstaende verschieden");
                        ktErrorMsg.Visible = true;
                    }
                    else
                    {
                        ktErrorMsg.Text = "";
                        ktErrorMsg.Visible = false;
                    }

                    if (contCutModes.Count > 0 &&
                        contMode.Length > 0 && QuavaNorSharp.Basics.CplArray.Contains<string>(contCutModes.Keys, contMode))
                    {
                        mode1Cb.Enabled = true;
                        mode1Cb.Items.Clear();


                        for (int i = 0; i < contCutModes.Values.Length; i++)
                        {
                            mode1Cb.Items.Add((object)contCutModes.Values[i]);
                        }

                        if (QuavaNorSharp.Basics.CplArray.Contains<string>(contCutModes.Keys, contMode))
                        {
                            mode1Cb.SelectedIndex = QuavaNorSharp.Basics.CplArray.IndexOf<string>(contCutModes.Keys, contMode);
                        }
                    }
                    else
                    {
                        mode1Cb.Enabled = false;
                        mode1Cb.Items.Clear();

                    }

                    notch1Cb.Items.Clear();
                    // Unlike the adjoining side, notch labels are loaded only for codes "S" and
                    // "Z". The enable rules that follow are the same as for notch0Cb.
                    if (contCutCode == "S" || contCutCode == "Z")
                        foreach (string notchLabel in contNotches.Values)
                            notch1Cb.Items.Add((object)notchLabel);
                    notch1Cb.Enabled = false;
                    if (contNotches.Count == 0)
                    {
                        notch1Cb.Enabled = false;
                    }
                    else if (selectedCuts.Length > 1)
                    {
                        notch1Cb.Enabled = false;

                    }
                    else if (contCutCode != "S" && contCutCode != "Z")
                    {
                        notch1Cb.Enabled = false;
                    }
                    else
                    {
                        notch1Cb.Enabled = true;
                        if (contNotches.Keys.Contains(contNotch))
                            notch1Cb.SelectedIndex = contNotches.Keys.IndexOf(contNotch);
                    }
                }
                // All nine cut radio buttons are unchecked first, so a cut code that matches no
                // button for the current join type leaves none checked.
                RadioButton[] radioButtonArray = new RadioButton[9]
                {
                    _0Radio,
                    _1Radio,
                    zRadio,
                    sRadio,
                    gRadio,
                    xRadio,
                    s2Radio,
                    g2Radio,
                    nRadio
                };
                foreach (RadioButton radioButton in radioButtonArray)
                    radioButton.Checked = false;

                // Each join type pairs radio buttons with cut codes by position, and a button is
                // checked when its code equals adjCutCode. For example, for "L" the sixth button
                // s2Radio is checked for code "/". Buttons not listed for the type are disabled.
                if ("L" == joinType)
                {
                    RadioButton[] cutRadios = new RadioButton[]
                    {
                        _0Radio,
                        _1Radio,
                        zRadio,
                        sRadio,
                        gRadio,
                        s2Radio,
                        nRadio
                    };
                    for (int i = 0; i < cutRadios.Length; ++i)
                    {
                        string[] cutCodes = new string[7]
                        {
                            "0",
                            "1",
                            "Z",
                            "S",
                            "G",
                            "/",
                            "N"
                        };
                        cutRadios[i].Enabled = true;
                        cutRadios[i].Checked = adjCutCode == cutCodes[i];
                    }
                    g2Radio.Enabled = false;
                    xRadio.Enabled = false;
                }
                else if ("T" == joinType)
                {
                    // For a T join, g2Radio stands for code "<", and gRadio, s2Radio and xRadio
                    // are disabled.
                    RadioButton[] cutRadios = new RadioButton[]
                    {
                        _0Radio,
                        _1Radio,
                        zRadio,
                        sRadio,
                        g2Radio,
                        nRadio
                    };
                    for (int i = 0; i < cutRadios.Length; ++i)
                    {
                        string[] cutCodes = new string[6]
                        {
                            "0",
                            "1",
                            "Z",
                            "S",
                            "<",
                            "N"
                        };
                        cutRadios[i].Enabled = true;
                        cutRadios[i].Checked = adjCutCode == cutCodes[i];
                    }
                    gRadio.Enabled = false;
                    s2Radio.Enabled = false;
                    xRadio.Enabled = false;
                }
                else if ("I" == joinType)
                {
                    RadioButton[] cutRadios = new RadioButton[10]
                    {
                        _0Radio,
                        _1Radio,
                        zRadio,
                        sRadio,
                        gRadio,
                        nRadio,
                        xRadio,
                        s2Radio,
                        g2Radio,
                        nRadio
                    };
                    for (int i = 0; i < cutRadios.Length; ++i)
                    {
                        string[] cutCodes = new string[10]
                        {
                            "0",
                            "1",
                            "Z",
                            "S",
                            "G",
                            "N",
                            "X",
                            "/",
                            "<",
                            "N"
                        };
                        cutRadios[i].Enabled = false;
                        cutRadios[i].Checked = adjCutCode == cutCodes[i];
                    }
                }
            }
            else
            {
                // No cut or no bar selected: the edit button, the cut list and every editor on
                // both sides are cleared and disabled.
                joinEditBtn.Enabled = false;
                cutLstLb.Items.Clear();
                cutLstLb.Enabled = false;
                sfErrorMsg.Text = "";
                sfErrorMsg.Visible = false;
                dist0Tb.Text = "";
                dist0Tb.Enabled = false;
                mode0Cb.Items.Clear();
                mode0Cb.Enabled = false;
                notch0Cb.Items.Clear();
                notch0Cb.Enabled = false;
                RadioButton[] radioButtonArray = new RadioButton[9]
                {
          _0Radio,
          _1Radio,
          zRadio,
          sRadio,
          gRadio,
          nRadio,
          xRadio,
          s2Radio,
          g2Radio
                };
                foreach (RadioButton radioButton in radioButtonArray)
                    radioButton.Enabled = false;
                wChk.Enabled = false;
                ktErrorMsg.Text = "";
                ktErrorMsg.Visible = false;
                dist1Tb.Text = "";
                dist1Tb.Enabled = false;
                mode1Cb.Items.Clear();
                mode1Cb.Enabled = false;
                notch1Cb.Items.Clear();
                notch1Cb.Enabled = false;
            }
            // The preview is drawn in JOIN mode from the still-open front pointer. The pointer is
            // closed only after drawing, and the flag is cleared last.
            DataItem imageParm = new DataItem();
            imageParm.set((object)"MODE", (object)"JOIN");
            imageFrontJoin(imgDp, frontPtr, imageParm);
            DtaFilePointer.close(ref frontPtr);
            m_defaults_is_running = false;
        }

        /// <summary>
        /// Runs one raster command chosen by key. "barLst" and "rst" store the list selection in
        /// configuration. "rem" writes null to the current raster entry. "edit" edits that entry
        /// through a RASTER object. "add" inserts a raster from a library object or from a new
        /// edit. Before any branch, the raster bar is resolved against the front's ATTACH/BAR list.
        /// The front pointer is closed at the end.
        /// </summary>
        private void rasterAction(string key)
        {
            // While a defaults method is running, this returns before the front is opened or any
            // configuration is read or written.
            if (m_defaults_is_running)
                return;
            Ename frontObj = new Ename();
            DtaFilePointer front = new DtaFilePointer();
            if (Main.editObj(ref frontObj, "FRONT"))
                front = DtaFilePointer.open((DtaType)3, DtaFilePointer.kReadWrite, (object)frontObj, (object)null);

            DataItem frontItem = front.get((object)null);

            Ename[] barList = new Ename[0];
            frontItem.get((object)new object[2]
            {
                "ATTACH",
                "BAR"
            }, ref barList);

            // Keys are bar labels from lobjLabel. barLstLb positions are matched to map.Values
            // positions, so the bar for list position i is taken as map.Values[i].
            CplMap<string, Ename> map = new CplMap<string, Ename>();
            foreach (Ename e in barList)
                map.Add(Main.lobjLabel(e, "-1"), e);

            Ename bar = new Ename();
            Main.cfgGet((object)new object[3]
            {
                "*FRONT*",
                "RASTER",
                "BAR"
            }, ref bar);
            // A configured bar that is not in the front's bar list is replaced by the first bar in
            // map.Values and saved. With no bars, the configured value stays.
            if (!QuavaNorSharp.Basics.CplArray.Contains<Ename>(barList, bar) && barList != null && barList.Length != 0)
            {
                bar=map.Values[0];
                Main.cfgSet((object)new object[3]
                {
                    "*FRONT*",
                    "RASTER",
                    "BAR"
                }, (object)bar);
            }

            // rasterKeys lists the raster entries under ATTACH/RASTER/bar. It stays empty when bar
            // is empty, and the "rst" branch then never accepts a selection.
            object[] rasterKeys = new object[0];
            if ((object)front != null && !Ename.isNullOrEmpty((object)bar))
            {
                object[] tmp = (object[])rasterKeys.Clone();
                front.dir((object)new object[3]
                {
                    "ATTACH",
                    "RASTER",
                    bar
                }, ref tmp);
                rasterKeys = tmp;
            }

            // raster is the current raster key from configuration, read before any command runs.
            // "rem" and "edit" act on this key, not on the list-box selection.
            string raster = "";
            Main.cfgGet((object)new object[3]
            {
                "*FRONT*",
                "RASTER",
                "RST"
            }, ref raster);

            // barLst is handled by its own if. The if/else chain below is still tested afterwards,
            // but none of its keys match "barLst".
            if (key == "barLst")
            {
                Ename selectedBar = new Ename();
                int selectedIndex = barLstLb.SelectedIndex;
                if (selectedIndex != -1 && barList.Length > selectedIndex)
                {
                    selectedBar = map.Values[selectedIndex];
                    Main.cfgSet((object)new object[3]
                    {
                        "*FRONT*",
                        "RASTER",
                        "BAR"
                    }, (object)selectedBar);
                    // If no raster list is found for the newly selected bar, the stored raster
                    // selection is set to null. This dir call also overwrites rasterKeys.
                    if (!front.dir((object)new object[3]
                    {
                        "ATTACH",
                        "RASTER",
                        selectedBar
                    }, ref rasterKeys))
                        Main.cfgSet((object)new object[3]
                        {
                            "*FRONT*",
                            "RASTER",
                            "RST"
                        }, (object)null);
                    // rasterDefaults runs after the configuration has been updated, so it reads
                    // the new bar.
                    rasterDefaults();
                }
            }
            if (key == "rst")
            {
                string rst = "";
                int selectedIndex = rstLb.SelectedIndex;
                // The index is checked against rasterKeys for the current bar. The key at that
                // position becomes the stored raster selection.
                if (selectedIndex != -1 && rasterKeys.Length > selectedIndex)
                {
                    rst = (string)rasterKeys[selectedIndex];
                    Main.cfgSet((object)new object[3]
                    {
                        "*FRONT*",
                        "RASTER",
                        "RST"
                    }, (object)rst);
                    rasterDefaults();
                }
            }
            else if (key == "rem")
            {
                // Writing null at ATTACH/RASTER/bar/raster replaces that raster's data in the
                // front. The key comes from configuration, as read above.
                front.set((object)new object[4]
                {
                    "ATTACH",
                    "RASTER",
                    bar,
                    raster
                }, (object)null);
                rasterDefaults();
            }
            else if (key == "edit")
            {
                // The raster is edited on a separate RASTER object. Its own data is saved in data
                // and replaced by the front's raster entry, with TYPE, BAR and AX set for the
                // editor. The saved data is put back whether the edit is accepted or not.
                Main.rasterInit();
                Ename rasterObj = new Ename();
                DtaFilePointer rasterPtr = new DtaFilePointer();
                if ( Main.editObj(ref rasterObj, "RASTER"))
                    rasterPtr = DtaFilePointer.open((DtaType)3, DtaFilePointer.kReadWrite, (object)rasterObj, (object)null);

                DataItem data = rasterPtr.get((object)null);
                DataItem data_old=front.get((object)new object[4]
                {
                    "ATTACH",
                    "RASTER",
                    bar,
                    raster
                }
                );

                rasterPtr.set((object)null, (object)data_old);
                rasterPtr.set((object)new object[2]
                {
                    "",
                    "TYPE"
                }, (object)"RASTER");
                // BAR and AX are only for the editor. They are cleared from the result again
                // before it is written back to the front.
                rasterPtr.set((object)"BAR", (object)bar);
                rasterPtr.set((object)"AX", (object)null);

                // When the edit is accepted, the edited data, with BAR, AX and the OBJ entry under
                // the empty key removed, replaces the front's entry at the same raster key.
                if (LspDlg.rasterEdit(Handle.ToInt64()))
                {
                    data_old = rasterPtr.get((object)null);
                    data_old.set((object)"BAR", (object)null);
                    data_old.set((object)"AX", (object)null);
                    data_old.set((object)new object[2]
                    {
                        "",
                        "OBJ"
                    }, (object)null);
                    // The RASTER object gets its earlier data back before the front entry is
                    // updated.
                    rasterPtr.set((object)null, (object)data);
                    front.set((object)new object[4]
                    {
                        "ATTACH",
                        "RASTER",
                        bar,
                        raster
                    }, (object)data_old);
                    rasterDefaults();
                }
                else
                    rasterPtr.set((object)null, (object)data);
                DtaFilePointer.close(ref rasterPtr);
            }
            else if (key == "add")
            {
                // When library RASTER objects exist, the user picks one and its data is copied
                // into the front. Otherwise a new raster is created through the editor.
                if (Main.libDwgObjects("RASTER").Count > 0)
                {
                    Ename oe = LspDlg.ObjSelect("RASTER", (Ename)null, Handle.ToInt64());
                    if (!Ename.isNullOrEmpty((object)oe))
                    {
                        DtaFilePointer data_fp = DtaFilePointer.open((DtaType)3, DtaFilePointer.kReadWrite, (object)oe, (object)null);
                        DataItem rasterData = data_fp.get((object)null);
                        string raster_type = "";
                        rasterData.get((object)"ALLOC", ref raster_type);
                        string rasterKey = "";
                        // ALLOC chooses the key. START and END map to the fixed keys *BGRS* and
                        // *BGRE*, so a second START or END raster is written to the same key as
                        // the first. Any other value gets a key from rasterID, which is given the
                        // existing rasterKeys.
                        switch (raster_type)
                        {
                            case "START":
                                rasterKey = "*BGRS*";
                                break;
                            case "END":
                                rasterKey = "*BGRE*";
                                break;
                            default:
                                rasterKey = rasterID(rasterKeys);
                                break;
                        }
                        front.set((object)new object[4]
                        {
                            "ATTACH",
                            "RASTER",
                            bar,
                            rasterKey
                        }, (object)rasterData);
                        rasterDefaults();
                        // The picked object's pointer is closed after the front has been updated
                        // and the page refreshed.
                        DtaFilePointer.close(ref data_fp);
                    }
                }
                else
                {
                    // rasterEditInit runs before the RASTER object is opened and given BAR and AX
                    // for the editor.
                    rasterEditInit();

                    Ename rasterObj = new Ename();
                    DtaFilePointer rasterPtr = new DtaFilePointer();
                    if ( Main.editObj(ref rasterObj, "RASTER"))
                        rasterPtr = DtaFilePointer.open((DtaType)3, DtaFilePointer.kReadWrite, (object)rasterObj, (object)null);

                    rasterPtr.set((object)"BAR", (object)bar);
                    rasterPtr.set((object)"AX", (object)null);


                    if (LspDlg.rasterEdit(Handle.ToInt64()))
                    {
                        DataItem rasterData = rasterPtr.get((object)null);
                        rasterData.set((object)"BAR", (object)null);
                        rasterData.set((object)"AX", (object)null);
                        rasterData.set((object)new object[2]
                          {
            "",
            "OBJ"
                          }, (object)null);
                        // The key rule matches the library path: START and END go to *BGRS* and
                        // *BGRE*, and any other ALLOC value gets a key from rasterID.
                        string raster_type = "";
                        rasterData.get((object)"ALLOC", ref raster_type);
                        string rasterKey = "";
                        switch (raster_type)
                        {
                            case "START":
                                rasterKey = "*BGRS*";
                                break;
                            case "END":
                                rasterKey = "*BGRE*";
                                break;
                            default:
                                rasterKey = rasterID(rasterKeys);
                                break;
                        }
                        // Only in this path is the new key also stored as the current raster
                        // selection. The library path leaves the stored selection unchanged.
                        if ((object)front != null)
                        {
                            front.set((object)new object[4]
                          {
              "ATTACH",
              "RASTER",
              bar,
              rasterKey
                          }, (object)rasterData);
                            Main.cfgSet((object)new object[3]
                          {
              "*FRONT*",
              "RASTER",
              "RST"
                          }, (object)rasterKey);
                        }
                        rasterDefaults();
                    }
                    // The RASTER pointer is closed whether or not the edit was accepted.
                    DtaFilePointer.close(ref rasterPtr);
                }
            }
            // The front pointer is closed at the end of every key path, including keys that match
            // no branch.
            DtaFilePointer.close(ref front);
        }

    }
}
