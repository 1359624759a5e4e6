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
        private void joinDefaults0()
        {
            m_defaults_is_running = true;

            Ename fobj = new Ename();
            DtaFilePointer fp = new DtaFilePointer();
            if (Main.editObj(ref fobj, "FRONT"))
            {
                DataItem fitem = new DataItem();
                fitem.set((object)null, (object)fobj);
                FrontDlg.front_calc_nodes(ref fitem);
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

            object[] joinKeys = new object[0];
            if ((object)joinMap != null)
            {
                object[] arr = joinKeys;
                joinMap.getKeyList(ref arr);
                joinKeys = arr;
            }

            if (joinKeys.Length != 0 && System.Array.IndexOf<object>(joinKeys, (object)joinTypeStr) == -1)
                joinTypeStr = joinKeys[0].ToString();

            Main.cfgSet((object)new object[3]
            {
                "*FRONT*",
                "JOIN",
                "TYPE"
            }, (object)joinTypeStr);

            joinTypeCb.Items.Clear();
            for (int index = 0; index < joinKeys.Length; ++index)
            {
                string dummy = "";
                if (joinMap.get(joinKeys[index], ref dummy))
                    joinTypeCb.Items.Add((object)dummy);
            }

            DtaFilePointer.close(ref fp);
            m_defaults_is_running = false;
        }

        private void joinDefaults()
        {
            m_defaults_is_running = true;

            Ename frontObj = new Ename();
            DtaFilePointer frontPtr = new DtaFilePointer();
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

            if (joinTypeKeys.Length != 0 && System.Array.IndexOf<object>(joinTypeKeys, (object)joinType) == -1)
                joinType = joinTypeKeys[0].ToString();

            string joinKey = "";
            // Only "L" and "I" map to their own keys; every other join type, including an empty
            // string when no join types exist, reads the "T_JOIN" branch of the front data.
            if ("L" == joinType)
                joinKey = "L_JOIN";
            else if ("I" == joinType)
                joinKey = "I_JOIN";
            else
                joinKey = "T_JOIN";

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

            // A stored continuous bar that no longer belongs to this join and bar type falls back
            // to the first available one; with no bars it stays as read from config and may be
            // empty.
            if (!QuavaNorSharp.Basics.CplArray.Contains<object>(barMap, (object)contObj) && barMap.Length != 0)
                contObj = (Ename)barMap[0];

            // The adjoining bars are listed under the chosen continuous bar, so this lookup must
            // run after the continuous bar has been settled.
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

            // Same fallback as for the continuous bar: a stale adjoining bar is replaced by the
            // first entry under the continuous bar.
            if (!QuavaNorSharp.Basics.CplArray.Contains<object>(contMap, (object)adjObj) && contMap.Length != 0)
                adjObj = (Ename)contMap[0];

            Ename contBgrObj = new Ename();
            Ename adjBgrObj = new Ename();
            // The background objects are read only when both bars are known, because their path
            // needs both as keys.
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

            // The corrected selections are written back so that later handlers read the same bar
            // type, bars and join type that the dialog shows.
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
            // The combo box index matches the key position because joinDefaults0 fills joinTypeCb
            // in the same key order.
            if (joinType.Length > 0)
            {
                int num = QuavaNorSharp.Basics.CplArray.IndexOf<object>(joinTypeKeys, (object)joinType);
                if (num != -1)
                    joinTypeCb.SelectedIndex = num;
            }

            barTypeKeys = new object[0];
            DataItem barTypeMap2 = barTypes();
            if ((object)barTypeMap2 != null)
            {
                object[] tmp = (object[])barTypeKeys.Clone();
                barTypeMap2.getKeyList(ref tmp);
                barTypeKeys = tmp;
            }

            barTypeCb.Items.Clear();
            foreach (object key in barTypeKeys)
            {
                string dummy = "";
                // barTypes() is called again for every key; each label is looked up by the key
                // taken from the first call.
                if (barTypes().get(key, ref dummy))
                    barTypeCb.Items.Add((object)dummy);
            }
            if (barType.Length > 0 && QuavaNorSharp.Basics.CplArray.Contains<object>(barTypeKeys, (object)barType))
                barTypeCb.SelectedIndex = QuavaNorSharp.Basics.CplArray.IndexOf<object>(barTypeKeys, (object)barType);
            contLstCb.Items.Clear();
            // Items are built from barMap, the continuous bars, which is also the list the
            // selection below indexes.
            foreach (Ename ename in barMap)
            {
                DtaFilePointer contObjPtr = new DtaFilePointer();
                // Empty entries are skipped, so an item index no longer matches the list position
                // once any entry is empty.
                if (!Ename.isNullOrEmpty((object)ename))
                {
                    contObjPtr = DtaFilePointer.open((DtaType)3, DtaFilePointer.kReadWrite, (object)ename, (object)null);
                    string name = "";
                    contObjPtr.lobjGet((object)new object[2]
                    {
                        "",
                        "NAME"
                    }, ref name);
                    // Each item is the bar name, a tab and its label, for example "Pfosten \tP1".
                    contLstCb.Items.Add((object)(name + " \t" + Main.lobjLabel0(contObjPtr.get((object)null), "-1")));
                    DtaFilePointer.close(ref contObjPtr);
                }
            }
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
            adjLstCb.Items.Clear();
            foreach (Ename adjFilePointer in contMap)
            {
                DtaFilePointer adjObjPtr = new DtaFilePointer();
                if (!Ename.isNullOrEmpty((object)adjFilePointer))
                {
                    adjObjPtr = DtaFilePointer.open((DtaType)3, DtaFilePointer.kReadWrite, (object)adjFilePointer, (object)null);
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
            // Both background checkboxes only show state and are always disabled here, whatever
            // the data holds.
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

            cutLstLb.Items.Clear();

            // The cut keys are the entries under the "ADJ" branch for the current continuous and
            // adjoining bars.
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

            string[] cutFilePointer = new string[0];
            Main.cfgGet((object)new object[3]
            {
                "*FRONT*",
                "JOIN",
                "CUT"
            }, ref cutFilePointer);

            // cutFilePointer is reassigned inside the loop, but foreach keeps going over the array
            // it started with, so every original entry is still checked.
            foreach (string cut in cutFilePointer)
            {
                if (!QuavaNorSharp.Basics.CplArray.Contains<object>(cutKeys, (object)cut))
                    cutFilePointer = QuavaNorSharp.Basics.CplArray.Remove<string>(cutFilePointer, cut);
            }

            // When no stored cut remains valid, the first available cut is selected, so a
            // non-empty cut list always has a selection.
            if (cutFilePointer.Length == 0 && cutKeys.Length != 0)
                cutFilePointer = new string[1]
                {
                    (string) cutKeys[0]
                };
            // numArray holds list-box positions for the selected cuts, for example cutKeys
            // {"A","B","C"} and selection {"C","A"} give {2,0}.
            int[] numArray = new int[0];
            foreach (string cut in cutFilePointer)
            {
                if (QuavaNorSharp.Basics.CplArray.IndexOf<object>(cutKeys, (object)cut) != -1)
                    numArray = QuavaNorSharp.Basics.CplArray.Append<int>(numArray, QuavaNorSharp.Basics.CplArray.IndexOf<object>(cutKeys, (object)cut));
            }
            Main.cfgSet((object)new object[3]
            {
                "*FRONT*",
                "JOIN",
                "CUT"
            }, (object)cutFilePointer);
            foreach (string id in cutKeys)
            {
                string str4 = new MatMgr().cutLabel(id, true, "-1");
                cutLstLb.Items.Add((object)str4);
            }
            if (cutKeys.Length != 0)
            {
                foreach (int index in numArray)
                    cutLstLb.SetSelected(index, true);
                cutLstLb.Enabled = true;
            }
            else
                cutLstLb.Enabled = false;
            // flag1/flag4 mean the cut type differs, flag3/flag5 the cut settings differ, and
            // flag2/flag6 the offsets differ, first for the adjoining side and then for the
            // continuous side.
            string[] strArray = new string[0];
            bool flag1 = false;
            bool flag2 = false;
            bool flag3 = false;
            bool flag4 = false;
            bool flag5 = false;
            bool flag6 = false;
            string[] adjCuts = cutFilePointer;
            // The first selected cut is the reference that every other selected cut is compared
            // with.
            string str5 = adjCuts.Length != 0 ? adjCuts[0] : "";
            double[] array2 = new double[0];
            string[] consList = new string[0];
            foreach (string str6 in adjCuts)
            {
                string str7 = "";
                // frontPtr is used here without a null check; the loop body runs only when at
                // least one cut is selected, which requires cut keys read from an open front.
                frontPtr.lobjGet((object)new object[8]
                {
                    "ATTACH",
                    joinKey,
                    barType,
                    contObj,
                    adjObj,
                    "ADJ",
                    str6,
                    "CUT"
                }, ref str7);
                // consList collects the distinct cut types of all selected cuts, and strArray
                // holds the collected list.
                consList = cpl.lst_cons_uniq(str7, consList);
                strArray = consList;
                DataItem dataItem1 = frontPtr.get((object)new object[7]
                {
                    "ATTACH",
                    joinKey,
                    barType,
                    contObj,
                    adjObj,
                    "ADJ",
                    str6
                });
                DataItem dataItem2 = frontPtr.get((object)new object[7]
                {
                    "ATTACH",
                    joinKey,
                    barType,
                    contObj,
                    adjObj,
                    "ADJ",
                    str5
                });
                // flag3 is sticky: once any cut's settings differ from the reference, it stays
                // true.
                flag3 = !Main.lstAssocEqual(dataItem1, dataItem2) ? true : flag3;
                object[] keyList1 = new object[0];
                if ((object)dataItem1 != null)
                {
                    object[] tmp = (object[])keyList1.Clone();
                    dataItem1.getKeyList(ref tmp);
                    keyList1 = tmp;
                }
                if (keyList1.Length != 0)
                    Array.Sort<object>(keyList1);
                object[] keyList2 = new object[0];
                if ((object)dataItem2 != null)
                {
                    object[] tmp = (object[])keyList2.Clone();
                    dataItem2.getKeyList(ref tmp);
                    keyList2 = tmp;
                }
                if (keyList2.Length != 0)
                    Array.Sort<object>(keyList2);
                // The offsets of all selected cuts are collected together so that one pass can
                // check whether they are all equal.
                double[] vL = new double[0];
                frontPtr.lobjGet((object)new object[8]
                {
                    "ATTACH",
                    joinKey,
                    barType,
                    contObj,
                    adjObj,
                    "ADJ",
                    str6,
                    "OFF"
                }, ref vL);
                array2 = QuavaNorSharp.Basics.CplArray.Append<double>(array2, vL);
            }
            if (strArray.Length > 1)
                flag1 = true;
            // Offsets differ when some value is missing from the set of the first value, for
            // example {5,5,7} gives {7}, so flag2 is true.
            flag2 = array2.Length > 1 && QuavaNorSharp.Basics.CplArray.SetDiff<double>(new double[1]
            {
                array2[0]
            }, array2).Length != 0;
            strArray = new string[0];
            array2 = new double[0];
            consList = new string[0];
            // A T join has no continuous-side cut data, so flags 4 to 6 are computed from empty
            // arrays and stay false.
            if ("T_JOIN" != joinKey)
            {
                foreach (string str6 in adjCuts)
                {
                    string str7 = "";
                    frontPtr.lobjGet((object)new object[8]
                    {
                        "ATTACH",
                        joinKey,
                        barType,
                        contObj,
                        adjObj,
                        "CONT",
                        str6,
                        "CUT"
                    }, ref str7);
                    consList = cpl.lst_cons_uniq(str7, consList);
                    strArray = consList;
                    DataItem dataItem1 = frontPtr.get((object)new object[7]
                    {
                        "ATTACH",
                        joinKey,
                        barType,
                        contObj,
                        adjObj,
                        "CONT",
                        str6
                    });
                    DataItem dataItem2 = frontPtr.get((object)new object[7]
                    {
                        "ATTACH",
                        joinKey,
                        barType,
                        contObj,
                        adjObj,
                        "CONT",
                        str5
                    });
                    flag5 = !Main.lstAssocEqual(dataItem1, dataItem2) ? true : flag5;
                    double[] vL = new double[0];
                    frontPtr.lobjGet((object)new object[8]
                    {
                        "ATTACH",
                        joinKey,
                        barType,
                        contObj,
                        adjObj,
                        "CONT",
                        str6,
                        "OFF"
                    }, ref vL);
                    array2 = QuavaNorSharp.Basics.CplArray.Append<double>(array2, vL);
                }
            }
            if (strArray.Length > 1)
                flag4 = true;
            flag6 = array2.Length > 1 && QuavaNorSharp.Basics.CplArray.SetDiff<double>(new double[1]
            {
                array2[0]
            }, array2).Length != 0;
            // The detail controls are filled only when a cut and both bars exist; otherwise the
            // else branch clears and disables them all.
            if (cutKeys.Length != 0 && !Ename.isNullOrEmpty((object)contObj) && !Ename.isNullOrEmpty((object)adjObj))
            {
                string str6 = cutFilePointer.Length != 0 ? cutFilePointer[0] : "";
                // Notches for the continuous side come from the adjoining bar and the other way
                // round, because each cut is notched to fit the opposite bar.
                SortedList<string, string> barCutNotch1 = cpl.bar_cut_notch(adjObj);
                // A "Standard" entry with an empty key is added only when real notches exist, so
                // an empty list still disables the notch box.
                if (barCutNotch1.Count > 0)
                    barCutNotch1.Add("", Main.msgGet("QUAVANOR3D_008", "Standard"));
                SortedList<string, string> barCutNotch2 = cpl.bar_cut_notch(contObj);
                if (barCutNotch2.Count > 0)
                    barCutNotch2.Add("", Main.msgGet("QUAVANOR3D_008", "Standard"));
                string str7 = "";
                frontPtr.lobjGet((object)new object[8]
                {
                    "ATTACH",
                    joinKey,
                    barType,
                    contObj,
                    adjObj,
                    "ADJ",
                    str6,
                    "CUT"
                }, ref str7);
                double[] vL1 = new double[0];
                double num = 0.0;
                // Only the first offset value is shown; when none is stored, 0 is used.
                if (frontPtr.lobjGet((object)new object[8]
                {
                    "ATTACH",
                    joinKey,
                    barType,
                    contObj,
                    adjObj,
                    "ADJ",
                    str6,
                    "OFF"
                }, ref vL1))
                    num = vL1[0];
                // The presence of a "CUTLINE" entry, not its value, decides which modes
                // bar_cutline_modes returns.
                bool cutline = (object)frontPtr.get((object)new object[8]
                {
                    "ATTACH",
                    joinKey,
                    barType,
                    contObj,
                    adjObj,
                    "ADJ",
                    str6,
                    "CUTLINE"
                }) != null;

                var cuts = cpl.bar_cutline_modes(str7, cutline);
                string str8 = "";
                frontPtr.lobjGet((object)new object[8]
                {
                    "ATTACH",
                    joinKey,
                    barType,
                    contObj,
                    adjObj,
                    "ADJ",
                    str6,
                    "MODE"
                }, ref str8);
                string str9 = "";
                frontPtr.lobjGet((object)new object[8]
                {
                    "ATTACH",
                    joinKey,
                    barType,
                    contObj,
                    adjObj,
                    "ADJ",
                    str6,
                    "NOTCH"
                }, ref str9);
                joinEditBtn.Enabled = true;

                // Cut type "N" carries no offset, so the distance field is cleared and locked.
                if ("N" == str7)
                {
                    dist0Tb.Text = "";
                    dist0Tb.Enabled = false;
                }
                else
                {
                    dist0Tb.setVal(num);
                    dist0Tb.Enabled = true;
                }
                // Only one warning is shown: a differing cut type comes first, then differing
                // settings, then differing offsets.
                if (flag1)
                {
                    sfErrorMsg.Text = Main.msgGet("ATH_BAR_152", "Zuschnitt verschieden");
                    sfErrorMsg.Visible = true;
                }
                else if (flag3)
                {
                    sfErrorMsg.Text = Main.msgGet("ATH_BAR_153", "Einstellungen verschieden");
                    sfErrorMsg.Visible = true;
                }
                else if (flag2)
                {
                    sfErrorMsg.Text = Main.msgGet("ATH_BAR_154", "Abstaende verschieden");
                    sfErrorMsg.Visible = true;
                }
                else
                {
                    sfErrorMsg.Text = "";
                    sfErrorMsg.Visible = false;
                }


                // The mode list is shown only when the stored mode is one of the valid modes for
                // this cut; otherwise it is cleared and disabled.
                if (cuts.Count > 0 && str8.Length > 0 && QuavaNorSharp.Basics.CplArray.Contains<string>(cuts.Keys, str8))
                {
                    mode0Cb.Enabled = true;
                    mode0Cb.Items.Clear();


                    for (int i = 0; i < cuts.Values.Length; i++)
                    {
                        mode0Cb.Items.Add((object)cuts.Values[i]);
                    }

                    if (QuavaNorSharp.Basics.CplArray.Contains<string>(cuts.Keys, str8))
                    {
                        mode0Cb.SelectedIndex = QuavaNorSharp.Basics.CplArray.IndexOf<string>(cuts.Keys, str8);
                    }
                }
                else
                {
                    mode0Cb.Enabled = false;
                    mode0Cb.Items.Clear();

                }

                notch0Cb.Items.Clear();
                foreach (string str10 in barCutNotch2.Values)
                    notch0Cb.Items.Add((object)str10);
                // Notches can be edited only with a single selected cut whose type is "S" or "Z";
                // with several cuts a shared notch cannot be shown.
                if (barCutNotch2.Count == 0)
                {
                    notch0Cb.Enabled = false;
                }
                else if (cutFilePointer.Length > 1)
                {
                    notch0Cb.Enabled = false;

                }
                else if (str7 != "S" && str7 != "Z")
                {
                    notch0Cb.Enabled = false;
                }
                else
                {
                    notch0Cb.Enabled = true;
                    if (barCutNotch2.Keys.Contains(str9))
                        notch0Cb.SelectedIndex = barCutNotch2.Keys.IndexOf(str9);
                }
                wChk.Enabled = false;
                // A T join has only the adjoining-side cut, so all continuous-side controls are
                // reset.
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
                    string str10 = "";
                    frontPtr.lobjGet((object)new object[8]
                    {
                        "ATTACH",
                        joinKey,
                        barType,
                        contObj,
                        adjObj,
                        "CONT",
                        str6,
                        "CUT"
                    }, ref str10);
                    double num2 = 0.0;
                    vL1 = new double[0];
                    if (frontPtr.lobjGet((object)new object[8]
                    {
                        "ATTACH",
                        joinKey,
                        barType,
                        contObj,
                        adjObj,
                        "CONT",
                        str6,
                        "OFF"
                    }, ref vL1))
                        num2 = vL1[0];
                    bool cutLine = (object)frontPtr.get((object)new object[8]
                    {
                        "ATTACH",
                        joinKey,
                        barType,
                        contObj,
                        adjObj,
                        "CONT",
                        str6,
                        "CUTLINE"
                    }) != null;

                    var cuts2 = cpl.bar_cutline_modes(str10, cutLine);

                    string str11 = "";
                    frontPtr.lobjGet((object)new object[8]
                    {
                        "ATTACH",
                        joinKey,
                        barType,
                        contObj,
                        adjObj,
                        "CONT",
                        str6,
                        "MODE"
                    }, ref str11);
                    string str12 = "";
                    frontPtr.lobjGet((object)new object[8]
                    {
                        "ATTACH",
                        joinKey,
                        barType,
                        contObj,
                        adjObj,
                        "CONT",
                        str6,
                        "NOTCH"
                    }, ref str12);
                    if ("N" == str10)
                    {
                        dist1Tb.Text = "";
                        dist1Tb.Enabled = false;
                    }
                    else
                    {
                        dist1Tb.setVal(num2);
                        dist1Tb.Enabled = true;
                    }
                    if (flag4)
                    {
                        ktErrorMsg.Text = Main.msgGet("ATH_BAR_152", "Zuschnitt verschieden");
                        ktErrorMsg.Visible = true;
                    }
                    else if (flag5)
                    {
                        ktErrorMsg.Text = Main.msgGet("ATH_BAR_153", "Einstellungen verschieden");
                        ktErrorMsg.Visible = true;
                    }
                    else if (flag6)
                    {
                        ktErrorMsg.Text = Main.msgGet("ATH_BAR_154", "Abstaende verschieden");
                        ktErrorMsg.Visible = true;
                    }
                    else
                    {
                        ktErrorMsg.Text = "";
                        ktErrorMsg.Visible = false;
                    }

                    if (cuts2.Count > 0 &&
                        str11.Length > 0 && QuavaNorSharp.Basics.CplArray.Contains<string>(cuts2.Keys, str11))
                    {
                        mode1Cb.Enabled = true;
                        mode1Cb.Items.Clear();


                        for (int i = 0; i < cuts2.Values.Length; i++)
                        {
                            mode1Cb.Items.Add((object)cuts2.Values[i]);
                        }

                        if (QuavaNorSharp.Basics.CplArray.Contains<string>(cuts2.Keys, str11))
                        {
                            mode1Cb.SelectedIndex = QuavaNorSharp.Basics.CplArray.IndexOf<string>(cuts2.Keys, str11);
                        }
                    }
                    else
                    {
                        mode1Cb.Enabled = false;
                        mode1Cb.Items.Clear();

                    }

                    notch1Cb.Items.Clear();
                    // Unlike notch0Cb, this list is filled only for "S" or "Z" cuts, so for other
                    // cuts it stays empty.
                    if (str10 == "S" || str10 == "Z")
                        foreach (string str13 in barCutNotch1.Values)
                            notch1Cb.Items.Add((object)str13);
                    notch1Cb.Enabled = false;
                    if (barCutNotch1.Count == 0)
                    {
                        notch1Cb.Enabled = false;
                    }
                    else if (cutFilePointer.Length > 1)
                    {
                        notch1Cb.Enabled = false;

                    }
                    else if (str10 != "S" && str10 != "Z")
                    {
                        notch1Cb.Enabled = false;
                    }
                    else
                    {
                        notch1Cb.Enabled = true;
                        if (barCutNotch1.Keys.Contains(str12))
                            notch1Cb.SelectedIndex = barCutNotch1.Keys.IndexOf(str12);
                    }
                }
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
                // All radios are cleared first so that no option from the previous join type stays
                // checked.
                foreach (RadioButton radioButton in radioButtonArray)
                    radioButton.Checked = false;

                if ("L" == joinType)
                {
                    RadioButton[] radioButtonArray1 = new RadioButton[]
                    {
                        _0Radio,
                        _1Radio,
                        zRadio,
                        sRadio,
                        gRadio,
                        s2Radio,
                        nRadio
                    };
                    for (int i = 0; i < radioButtonArray1.Length; ++i)
                    {
                        // The codes are matched by position to the radio array above, so both
                        // arrays must keep the same order and length.
                        string[] strArray1 = new string[7]
                        {
                            "0",
                            "1",
                            "Z",
                            "S",
                            "G",
                            "/",
                            "N"
                        };
                        radioButtonArray1[i].Enabled = true;
                        radioButtonArray1[i].Checked = str7 == strArray1[i];
                    }
                    g2Radio.Enabled = false;
                    xRadio.Enabled = false;
                }
                else if ("T" == joinType)
                {
                    RadioButton[] radioButtonArray1 = new RadioButton[]
                    {
                        _0Radio,
                        _1Radio,
                        zRadio,
                        sRadio,
                        g2Radio,
                        nRadio
                    };
                    for (int i = 0; i < radioButtonArray1.Length; ++i)
                    {
                        string[] strArray1 = new string[6]
                        {
                            "0",
                            "1",
                            "Z",
                            "S",
                            "<",
                            "N"
                        };
                        radioButtonArray1[i].Enabled = true;
                        radioButtonArray1[i].Checked = str7 == strArray1[i];
                    }
                    gRadio.Enabled = false;
                    s2Radio.Enabled = false;
                    xRadio.Enabled = false;
                }
                else if ("I" == joinType)
                {
                    RadioButton[] radioButtonArray1 = new RadioButton[10]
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
                    for (int i = 0; i < radioButtonArray1.Length; ++i)
                    {
                        string[] strArray1 = new string[10]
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
                        radioButtonArray1[i].Enabled = false;
                        radioButtonArray1[i].Checked = str7 == strArray1[i];
                    }
                }
            }
            else
            {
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
            // The preview image is drawn in "JOIN" mode from the front, after all selections are
            // settled and before the front is closed.
            DataItem dataItem3 = new DataItem();
            dataItem3.set((object)"MODE", (object)"JOIN");
            imageFrontJoin(imgDp, frontPtr, dataItem3);
            DtaFilePointer.close(ref frontPtr);
            m_defaults_is_running = false;
        }

        private void rasterAction(string key)
        {
            // Handlers triggered while the defaults fill the controls are ignored, so that filling
            // does not write selections back.
            if (m_defaults_is_running)
                return;
            Ename frontObj = new Ename();
            DtaFilePointer front = new DtaFilePointer();
            if (Main.editObj(ref frontObj, "FRONT"))
                front = DtaFilePointer.open((DtaType)3, DtaFilePointer.kReadWrite, (object)frontObj, (object)null);

            // front is used without a null check, so this handler expects an open front object.
            DataItem frontItem = front.get((object)null);

            Ename[] barList = new Ename[0];
            frontItem.get((object)new object[2]
            {
                "ATTACH",
                "BAR"
            }, ref barList);

            // The map is keyed by label, so Values is in label order; the list-box index is used
            // against map.Values, not barList.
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
            // A stored bar that is not on this front is replaced by the first bar in label order
            // and saved, so later steps use a valid bar.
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

            string raster = "";
            Main.cfgGet((object)new object[3]
            {
                "*FRONT*",
                "RASTER",
                "RST"
            }, ref raster);

            if (key == "barLst")
            {
                Ename bar2 = new Ename();
                int selectedIndex = barLstLb.SelectedIndex;
                if (selectedIndex != -1 && barList.Length > selectedIndex)
                {
                    bar2 = map.Values[selectedIndex];
                    Main.cfgSet((object)new object[3]
                    {
                        "*FRONT*",
                        "RASTER",
                        "BAR"
                    }, (object)bar2);
                    // When the newly selected bar has no grids, the stored grid key is cleared so
                    // it cannot point to a grid of another bar.
                    if (!front.dir((object)new object[3]
                    {
                        "ATTACH",
                        "RASTER",
                        bar2
                    }, ref rasterKeys))
                        Main.cfgSet((object)new object[3]
                        {
                            "*FRONT*",
                            "RASTER",
                            "RST"
                        }, (object)null);
                    rasterDefaults();
                }
            }
            // This is a separate if, so after "barLst" the chain below still runs; it matches no
            // other key and therefore does nothing more.
            if (key == "rst")
            {
                string rst = "";
                int selectedIndex = rstLb.SelectedIndex;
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
                // Removing sets the entry for the current bar and grid key to null.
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
                Main.rasterInit();
                Ename raster2 = new Ename();
                DtaFilePointer object_fp = new DtaFilePointer();
                if ( Main.editObj(ref raster2, "RASTER"))
                    object_fp = DtaFilePointer.open((DtaType)3, DtaFilePointer.kReadWrite, (object)raster2, (object)null);

                DataItem data = object_fp.get((object)null);
                DataItem data_old=front.get((object)new object[4]
                {
                    "ATTACH",
                    "RASTER",
                    bar,
                    raster
                }
                );

                // The edit object first receives the stored grid, plus type, bar and axis, so the
                // grid editor opens with the current values; its previous content is kept in data.
                object_fp.set((object)null, (object)data_old);
                object_fp.set((object)new object[2]
                {
                    "",
                    "TYPE"
                }, (object)"RASTER");
                object_fp.set((object)"BAR", (object)bar);
                object_fp.set((object)"AX", (object)null);

                if (LspDlg.rasterEdit((long)Handle.ToInt64()))
                {
                    // The edited data is taken back without the helper keys "BAR", "AX" and the
                    // object reference, so only the grid definition is stored on the front.
                    data_old = object_fp.get((object)null);
                    data_old.set((object)"BAR", (object)null);
                    data_old.set((object)"AX", (object)null);
                    data_old.set((object)new object[2]
                    {
                        "",
                        "OBJ"
                    }, (object)null);
                    // The edit object is restored to its previous content whether the edit is
                    // accepted or cancelled.
                    object_fp.set((object)null, (object)data);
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
                    object_fp.set((object)null, (object)data);
                DtaFilePointer.close(ref object_fp);
            }
            else if (key == "add")
            {
                // When grid objects exist in the drawing, one is picked and copied; otherwise a
                // new one is created in the grid editor.
                if (Main.libDwgObjects("RASTER").Count > 0)
                {
                    Ename oe = LspDlg.ObjSelect("RASTER", (Ename)null, (long)Handle.ToInt64());
                    if (!Ename.isNullOrEmpty((object)oe))
                    {
                        DtaFilePointer data_fp = DtaFilePointer.open((DtaType)3, DtaFilePointer.kReadWrite, (object)oe, (object)null);
                        DataItem dataItem = data_fp.get((object)null);
                        string raster_type = "";
                        dataItem.get((object)"ALLOC", ref raster_type);
                        string key1 = "";
                        // Start and end grids use the fixed keys "*BGRS*" and "*BGRE*", so each
                        // bar holds at most one of each; any other grid gets a new key from
                        // rasterID.
                        switch (raster_type)
                        {
                            case "START":
                                key1 = "*BGRS*";
                                break;
                            case "END":
                                key1 = "*BGRE*";
                                break;
                            default:
                                key1 = rasterID(rasterKeys);
                                break;
                        }
                        front.set((object)new object[4]
                        {
                            "ATTACH",
                            "RASTER",
                            bar,
                            key1
                        }, (object)dataItem);
                        rasterDefaults();
                        DtaFilePointer.close(ref data_fp);
                    }
                }
                else
                {
                    rasterEditInit();

                    Ename obj_e = new Ename();
                    DtaFilePointer aa_fileptr = new DtaFilePointer();
                    if ( Main.editObj(ref obj_e, "RASTER"))
                        aa_fileptr = DtaFilePointer.open((DtaType)3, DtaFilePointer.kReadWrite, (object)obj_e, (object)null);

                    aa_fileptr.set((object)"BAR", (object)bar);
                    aa_fileptr.set((object)"AX", (object)null);


                    if ((bool)LspDlg.rasterEdit((long)Handle.ToInt64()))
                    {
                        DataItem dataItem = aa_fileptr.get((object)null);
                        dataItem.set((object)"BAR", (object)null);
                        dataItem.set((object)"AX", (object)null);
                        dataItem.set((object)new object[2]
                          {
            "",
            "OBJ"
                          }, (object)null);
                        string raster_type = "";
                        dataItem.get((object)"ALLOC", ref raster_type);
                        string key1 = "";
                        switch (raster_type)
                        {
                            case "START":
                                key1 = "*BGRS*";
                                break;
                            case "END":
                                key1 = "*BGRE*";
                                break;
                            default:
                                key1 = rasterID(rasterKeys);
                                break;
                        }
                        if ((object)front != null)
                        {
                            front.set((object)new object[4]
                          {
              "ATTACH",
              "RASTER",
              bar,
              key1
                          }, (object)dataItem);
                            // Only a newly created grid becomes the selected grid; a picked grid
                            // is added without changing the selection.
                            Main.cfgSet((object)new object[3]
                          {
              "*FRONT*",
              "RASTER",
              "RST"
                          }, (object)key1);
                        }
                        rasterDefaults();
                    }
                    DtaFilePointer.close(ref aa_fileptr);
                }
            }
            // The front is closed on every path that returns normally, after all writes to it.
            DtaFilePointer.close(ref front);
        }

    }
}
