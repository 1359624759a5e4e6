using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Cpl_Net;
using QuavaNorSharp.Basics;
using QuavaNorSharp.Dialoge;
using NetBase;
using System.IO;

namespace QuavaNorSharp.Logic
{
    /// <summary>
    /// Keeps no state of its own apart from LibType; everything it reads and writes sits in the
    /// shared Main.cfg store, so two handlers for the same type see and change the same library.
    /// </summary>
    internal class AthObjectHandler 
    {
        /// <summary>
        /// Type name that selects the *OBJ_LIB* branch and decides which TYPE value counts as an
        /// object of this library during load, purge and save.
        /// </summary>
        private string LibType = string.Empty;

        /// <summary>
        /// LibType is fixed for the handler's lifetime, and every library path built below is
        /// derived from it.
        /// </summary>
        public AthObjectHandler(string libType)
        {
            LibType = libType;                
        }

        #region Load Library

        internal int LoadLibrary(string olbFileName)
        {
            // Both the scratch tree and the stored overwrite answer are cleared first, so neither
            // a previous file's content nor a yes-to-all or no-to-all answer from an earlier load
            // carries into this one.
            Main.cfgSet("*TMP*", null);
            Main.cfgSet(CFG.Path("*OBJ_LIB*", "OWRITE"), null);

            Main.cfgBread(olbFileName, "*TMP*");

            object[] path = new object [0];

            // A file whose root has no header entries gets one built from its file times with
            // FORMAT "2003", so CountLoadedObjects takes its bOLBX branch for it, just as it does
            // for files already tagged "2003".
            if (false == Main.cfgDir(CFG.Path("*TMP*", ""), ref path)
            || path == null || path.Length == 0)
            {
                var tCreate = File.GetCreationTime(olbFileName);
                var tChange = File.GetLastWriteTime(olbFileName);
                Main.cfgSet(CFG.Path("*TMP*", "", "TYPE"), "LIBRARY");
                Main.cfgSet(CFG.Path("*TMP*", "", "FORMAT"), "2003");
                Main.cfgSet(CFG.Path("*TMP*", "", "CREATE"), tCreate.ToString("yyyyMMdd.hhmm"));
                Main.cfgSet(CFG.Path("*TMP*", "", "CHANGE"), tChange.ToString("yyyyMMdd.hhmm"));
            }

            // Only the first file loaded for this type supplies the library header; later loads
            // leave the existing header as it is.
            if (null == Main.cfgGet(CFG.Path("*OBJ_LIB*", LibType, "HEADER")))
            {
                var hdr = Main.cfgGet(CFG.Path("*TMP*", ""));
                Main.cfgSet(CFG.Path("*OBJ_LIB*", LibType, "HEADER"), hdr);
            }

            // The walk starts at the root, given as a null path, with a count of 0.
            int nObjLoaded = CountLoadedObjects(null, 0);

			// Runs after the walk, so folder labels merged by libFolderMap during the load are
			// spread into the type libraries and the drawing.
			UpdateLibFolder(null);
            // Cleared again so the answer given during this load stays local to it.
            Main.cfgSet(CFG.Path("*OBJ_LIB*", "OWRITE"), null);
			return nObjLoaded;
        }

        /// <summary>
        /// Walks *TMP* below path depth first, fills in absent TYPE, CREATE and CHANGE entries,
        /// imports LibType objects and recurses into TYPEDIR and FOLDER entries; i is the running
        /// count passed down into each recursive call and handed back up.
        /// </summary>
        private int CountLoadedObjects(string[] path, int i)
        {
            object[] tmp_path = CFG.Path("*TMP*");
            object[] obj_lib_path = CFG.Path("*OBJ_LIB*", LibType, "LIB");

            // Only a header FORMAT of exactly "2003" selects the encoded-name handling below; any
            // other value, "2014" included, takes the plain-name paths.
            var bOLBX = "2003" == CFG.cfgGet<string>(tmp_path, "", "FORMAT");
            var tCreate = CFG.cfgGet<string>(tmp_path, "", "CREATE");
            var tChange = CFG.cfgGet<string>(tmp_path, "", "CHANGE");

            // Read again at each recursion level, so deeper calls pick up an answer stored by an
            // earlier prompt further down in this method.
            int nOWrite = CFG.cfgGet<int>("*OBJ_LIB*", "OWRITE");      


            // The "" key holds a node's own header rather than a child, so it is skipped.
            foreach (var entry in CFG.cfgDir(tmp_path, path)
                                    .Remove(""))
            {
                object key = entry;

                // Default TYPE rules for the 2003 layout: children at depth 2 become type
                // directories, and children at depth 3 lacking TYPE take their parent's name.
                // Example: under {"A","B"} key "DOOR" becomes TYPEDIR, and in the recursive call
                // with {"A","B","DOOR"} a child "D1" gets TYPE "DOOR". Anything else without TYPE
                // becomes FOLDER, which covers every top-level entry because path is null there.
                if (bOLBX && path != null && path.Length == 2)
                {
                    Main.cfgSet(CFG.Path(tmp_path, path, key, "", "TYPE"), "TYPEDIR");
                }
                else if (bOLBX && path != null && path.Length == 3
                && CFG.cfgGet<string>(tmp_path, path, key, "", "TYPE") == null)
                {
                    Main.cfgSet(CFG.Path(tmp_path, path, key, "", "TYPE"), path[path.Length - 1]);
                }  
                else if (CFG.cfgGet<string>(tmp_path, path, key, "", "TYPE") == null)
                {
                    Main.cfgSet(CFG.Path(tmp_path, path, key, "", "TYPE"), "FOLDER");
                }

                // Absent timestamps fall back to the file-level ones read from the header.
                if (CFG.cfgGet<DataItem>(tmp_path, path, key, "", "CREATE") == null)
                {
                    Main.cfgSet(CFG.Path(tmp_path, path, key, "", "CREATE"), tCreate);
                }

                if (CFG.cfgGet<DataItem>(tmp_path, path, key, "", "CHANGE") == null)
                {
                    Main.cfgSet(CFG.Path(tmp_path, path, key, "", "CHANGE"), tChange);
                }

                var kind = CFG.cfgGet<string>(tmp_path, path, key, "", "TYPE");

                
                if (kind == "TYPEDIR")
                {
                    Main.cfgSet(CFG.Path(tmp_path, path, key, "", "TYPE"), "TYPEDIR");
                    // A type directory only groups objects, so it is walked but not copied into
                    // the library itself.
                    i = CountLoadedObjects(CFG.PathAsStrArr(path, key), i);
                }
                else if (kind == LibType)
                {
                    // In the 2003 layout the last path element is the type directory, so it is
                    // dropped, each remaining folder name is encoded with strLib("FOLDER", …) and
                    // the key with strLib(LibType, …); the data is still read from *TMP* under the
                    // plain name given by strLibName.
                    var path_lib = bOLBX ? cpl.lst_cut(path, -1) : path;

                    if (bOLBX)
                    {
                        string[] path_tmp = null;
                        foreach (var item in path_lib)
                            path_tmp = CFG.PathAsStrArr(path_tmp, Main.strLib("FOLDER", item));

                        path_lib = path_tmp;
                        key = Main.strLib(LibType, (string)key);
                    }

                    // An existing entry leads to a prompt, unless an answer of 2 (yes to all) or
                    // 3 (no to all) was given: such an answer is kept and no more prompts are
                    // shown. An existing entry is overwritten on yes or yes to all.
                    if (CFG.cfgDir(obj_lib_path, path_lib, key) != null && nOWrite != 2)
                    {
                        nOWrite = nOWrite == 3 ? nOWrite : (int)MsgBox.Show (
                                Main.libFolderPath(CFG.PathAsStrArr(path_lib, key)) + "\n"
                                + Main.msgGet("ATH_OBJ024", "Name vorhanden") + "\n"
                                + Main.msgGet("ATH_OBJ019", "Daten ueberschreiben"),
                                Main.msgGet("CPL_DCL_154", "Bestätigen"), MsgBoxType.Yes | MsgBoxType.No);

                        // Stored so that recursive calls, which read OWRITE when they start, see
                        // the answer just given.
                        Main.cfgSet(CFG.Path("*OBJ_LIB*", "OWRITE"), nOWrite);
                    }                   
                    // The object is written when the target is free or on answer 1 or 2; on any
                    // other answer the existing entry stays as it was.
                    if (CFG.cfgDir(obj_lib_path, path_lib, key) == null || nOWrite == 1 || nOWrite == 2)
                    {
                        var data = CFG.cfgGet<DataItem>(tmp_path, path, bOLBX ? Main.strLibName(key.ToString()) : key); 
                        // The imported entry goes to the encoded library path, and its reference
                        // is then added to this type's cross-reference index.
                        Main.cfgSet(CFG.Path(obj_lib_path, path_lib, key), libImportedData(LibType, key, data));
                        libMapAdd(LibType, Main.libRef(LibType, CFG.PathAsStrArr(path_lib, key)));
                    }

                    // Counted whether or not it was written.
                    i++;
                }
                else if (kind == "FOLDER")
                {
                    // A folder's header is merged with the shared folder tree before descending,
                    // so the label is settled before its children are handled.
                    var cur_path = CFG.PathAsStrArr(path, key);
                    var folderdata = CFG.cfgGet<DataItem>(tmp_path, cur_path, "");

                    var index = CFG.cfgGet<DataItem>(tmp_path, cur_path, "");
                    index = libFolderMap(cur_path, folderdata, index);
                    Main.cfgSet(CFG.Path(tmp_path, cur_path, ""), index);

                    i = CountLoadedObjects(CFG.PathAsStrArr(path, key), i);

                    folderdata = CFG.cfgGet<DataItem>(tmp_path, cur_path, "");

                    // In the 2003 layout every element of the folder path is encoded as a FOLDER
                    // name; otherwise the path is used as it stands.
                    string[] lib_path = new string[0];

                    if (bOLBX)
                    {                        
                        foreach (var item in cur_path)
                            lib_path = lib_path.Append(Main.strLib("FOLDER", item));
                    }
                    else
                    {
                        lib_path = cur_path;
                    }
                    
                    // A library folder that exists but has no header yet gets the header from the
                    // file; a folder that already has one keeps it.
                    if (CFG.cfgDir(obj_lib_path, lib_path) != null
                    && CFG.cfgDir(obj_lib_path, lib_path, "") == null)
                    {
                        Main.cfgSet(CFG.Path(obj_lib_path, lib_path, ""),
                            CFG.cfgGet<DataItem>(tmp_path, cur_path, ""));
                    }     
                }
            }

            return i;
        }


        private DataItem libFolderMap(string[] path, DataItem root_data, DataItem folder_data)
        {
            // The tree is keyed by plain names, so encoded path elements are decoded first.
            path = Methods.MapCar(path, item => { return Main.strLibName(item); });

            var cur_label = "";
            folder_data.get("LABEL", ref cur_label);
            cur_label = string.IsNullOrEmpty(cur_label) ? "" : cur_label;

            // KIND and REFX are removed from the header before it is stored back.
            folder_data.set("KIND", null);
            folder_data.set("REFX", null);

            var map_label = CFG.cfgGet<string>("*LIB_FOLDER*", "TREE", path, "", "LABEL");
            map_label = string.IsNullOrEmpty(map_label) ? "" : map_label;

            // When the labels differ, each country's text from the tree label replaces that
            // country's text in the file label, but only where the tree's text is non-empty;
            // countries the tree leaves empty keep the file's text.
            if (cur_label != map_label)
            {
                object[] cntry = new object[0];
                Dlg.countrys().getKeyList(ref cntry);

                foreach (var country in cntry)
                {
                    if (Main.bezGet(map_label, country.ToString()) != ""
                    )
                        Main.bezSet(ref cur_label, Main.bezGet(map_label, country.ToString()), country.ToString());
                }                
            }


            // Checked before the write below, because that write creates the tree entry.
            bool new_folder = CFG.cfgGet<DataItem>("*LIB_FOLDER*", "TREE", path, "") == null;

            Main.cfgSet(CFG.Path("*LIB_FOLDER*", "TREE", path, "", "LABEL"), cur_label);
            folder_data.set("LABEL", cur_label);

            if (new_folder)
            {
                // Adding a new folder to the tree clears the *FOLDER_TREE* entry.
                Main.cfgSet(CFG.Path("*FOLDER_TREE*"), null);
            }

            return folder_data;
        }


        private void libMapAdd(string LibType, string refObj)
        {
            string[] path = new string[0];
            Main.libPath(refObj, ref path);
            // With no stored data a new pointer is created, so the calls below have an object to
            // act on.
            DtaFilePointer fp = DtaFilePointer.lobjOpen(Main.cfgGet(path));

            if (fp == null)
                fp = new DtaFilePointer();

            if (LibType == "BAR")
            {
                // Each BT entry with a non-empty XREF adds refObj to the list kept for that XREF,
                // built by lst_cons_uniq from refObj and the old list.
                foreach (var id in (object[])(Main.lobjDir(fp, new DataKey("BT"))))
                {
                    string refX = string.Empty;
                    fp.get ( CFG.Path("BT", id, "XREF"), ref refX);

                    if (!string.IsNullOrEmpty(refX))
                    {
                        var oldXrefData = CFG.cfgGet<string[]>("*OBJ_LIB*", LibType, "XREF", refX);
                        Main.cfgSet(CFG.Path("*OBJ_LIB*", LibType, "XREF", refX), cpl.lst_cons_uniq(refObj, oldXrefData));
                    }
                }

                // GLAZING

                object[] folderNames = new object[0];                
                fp.lobjDir(CFG.Path("GLAZING", "GD"), ref folderNames);

                foreach (var folder in folderNames)
                {
                    object[] glasNames = new object[0];
                    fp.lobjDir(CFG.Path("GLAZING", "GD", folder), ref glasNames);

                    foreach (var gls in glasNames)
                    {
                        string refX = string.Empty;
                        // A glazing entry is indexed only when reading its XREF succeeds and the
                        // value is neither *GLAS1* nor *GLAS2*.
                        if (fp.get(CFG.Path("GLAZING", "GD", folder, gls, "XREF"), ref refX)
                        && !(CplArray.Contains(new string[] { "*GLAS1*", "*GLAS2*" }, refX))
                        )
                        {
                            var oldXrefData = CFG.cfgGet<string[]>("*OBJ_LIB*", LibType, "XREF", refX);
                            Main.cfgSet(CFG.Path("*OBJ_LIB*", LibType, "XREF", refX), cpl.lst_cons_uniq(refObj, oldXrefData));
                        }
                    }
                }

                object[] pfNames = new object[0];
                fp.dir(CFG.Path("GLAZING", "EXCHG"), ref pfNames);

                foreach (var pf in pfNames)
                {
                    object[] grpNames = new object[0];

                    fp.dir(CFG.Path("GLAZING", "EXCHG", pf), ref grpNames);

                    foreach (var grp in grpNames)
                    {
                        object[] sheetNames = new object[0];

                        fp.dir(CFG.Path("GLAZING", "EXCHG", pf, grp), ref sheetNames);

                        foreach (var sheet in sheetNames)
                        {
                            string refX = string.Empty;
                            fp.get(CFG.Path("GLAZING", "EXCHG", pf, grp, sheet, "XREF"), ref refX);

                            // An exchange sheet is indexed only when its name passes libRefp and
                            // its XREF is non-empty.
                            if (Main.libRefp((string)sheet) && !string.IsNullOrEmpty (refX))
                            {
                                var oldXrefData = CFG.cfgGet<string[]>("*OBJ_LIB*", LibType, "XREF", refX);
                                Main.cfgSet(CFG.Path("*OBJ_LIB*", LibType, "XREF", refX), cpl.lst_cons_uniq(refObj, oldXrefData));
                            }
                        }
                    }
                }

                // EXCHANGE

                object[] sys_names =  new object[0];

                fp.lobjDir("EXCHG", ref sys_names);

                foreach (var prod in sys_names)
                {
                    object[] exch_data_names = new object[0];

                    fp.lobjDir(CFG.Path("EXCHG", prod), ref exch_data_names);

                    // Under EXCHG the entry names themselves are the referenced names, not XREF
                    // values; "NUL" is left out.
                    exch_data_names = exch_data_names.Remove("NUL");

                    foreach (var data in exch_data_names)
                    {
                        var oldXrefData = CFG.cfgGet<string[]>("*OBJ_LIB*", LibType, "XREF", data);
                        Main.cfgSet(CFG.Path("*OBJ_LIB*", LibType, "XREF", data), cpl.lst_cons_uniq(refObj, oldXrefData));
                    }
                }
            }

            DtaFilePointer.close(ref fp);
        }

        /// <summary>
        /// Wraps the key as a root-valued DataItem, with non-string keys giving an empty name,
        /// calls libImportData with it and returns the same data instance it was given.
        /// </summary>
        private DataItem libImportedData (string LibType, object obj, DataItem data)
        {
            string name = obj.GetType() == typeof(string) ? (string)obj : string.Empty;
                        
            DataItem ename = new DataItem();
            ename.set (null, name);

            Main.libImportData(LibType, ename, data);

            return data;
        }


        private void UpdateLibFolder(string[] path)
        {
            object[] lib_path = CFG.Path("*LIB_FOLDER*", "TREE");
            // Before any library folder was loaded there is no tree, and nothing to walk.
            List<object> folder = new List<object>(CFG.cfgDir(lib_path, path) ?? new object[0]);
            // The header key is not a subfolder.
            folder.Remove("");

            foreach(var tx in folder)
            {
                var keyLabel = CFG.cfgGet<string>(lib_path, path, tx, "", "LABEL");

                if (!string.IsNullOrEmpty(keyLabel))
                {
                    // The folder's ate path is resolved through ateRef and atePath; dict_path is
                    // that path cut with lst_cut(…, 1) and prefixed with "CPL_OBJ", naming the
                    // drawing dictionary used further down.
                    var prod = 
                    Main.ateRef("FOLDER", CFG.PathAsStrArr(path == null ? (object)"" : path, tx));

                    string[] cur_path = new string[0];
                    Main.atePath(prod, ref cur_path);
                    List <string> dict_path = new List<string> (cpl.lst_cut(cur_path, 1));
                    dict_path.Insert(0, "CPL_OBJ");
                 
                    // fol_path first holds the FOLDER reference's path; inside the loop it is
                    // replaced by each qualifying type's path, so after the loop it holds the path
                    // of the last type whose LIB branch is non-empty.
                    var sys = Main.libRef("FOLDER", CFG.PathAsStrArr(path, tx));
                    string[] fol_path = new string[0];
                    Main.libPath(sys, ref fol_path);

                    var types = Main.atetypes();
                    object[] tp = new object[0];

                    if (types != null)
                        types.getKeyList(ref tp);

                    // Only types whose LIB branch has entries are relabelled.
                    foreach (string type in tp)
                    {
                    object[] libtp = CFG.cfgDir("*OBJ_LIB*", type, "LIB");

                        if (libtp != null && 0 != libtp.Length)
                        {
                            sys = Main.libRef(type, CFG.PathAsStrArr(path, tx));
                            Main.libPath(sys, ref fol_path, false);

                            var xLabel = CFG.cfgGet<string>(fol_path, "", "LABEL");
     
                            if (!string.IsNullOrEmpty(xLabel))
                            {
                                object[] cntryX = null;
                                
                                if(null != Dlg.countrys())
                                    Dlg.countrys().getKeyList(ref cntryX);

                                foreach (var country in cntryX)
                                {
                                    // Each country's text from the tree label is written into the
                                    // type's header label, with no check for empty texts, unlike
                                    // in libFolderMap.
                                    Main.bezSet (ref xLabel, Main.bezGet(keyLabel, country.ToString()), country.ToString());
                                }

                                Main.cfgSet(CFG.Path(fol_path, "", "LABEL"), xLabel);
                            }
                        }
                    }

                    // The label stored at the ate path gets the same merge and is written to
                    // fol_path.
                    var label = CFG.cfgGet<string>(cur_path, "", "LABEL");

                    if (!string.IsNullOrEmpty(label))
                    {
                        object[] cntry = null;

                        if (null != Dlg.countrys())
                            Dlg.countrys().getKeyList(ref cntry);

                        foreach (var country in cntry)
                        {
                            Main.bezSet(ref label, Main.bezGet(keyLabel, country.ToString()), country.ToString());
                        }

                        Main.cfgSet(CFG.Path(fol_path, "", "LABEL"), label);
                    }

                    var lib = Main.dictDir(dict_path.ToArray());

                    // Only when the drawing has entries under dict_path is its map opened
                    // read-write, relabelled and closed.
                    if (null != lib && 0 != lib.Length)
                    {
                        var ename = Main.dictObj(dict_path.ToArray());
                        DtaFilePointer fp = DtaFilePointer.open(DtaType.CPL_MAP, DtaFilePointer.kReadWrite, ename);

                        fp.get(CFG.Path("", "LABEL"), ref label);

                        object[] cntry = null;

                        if (null != Dlg.countrys())
                            Dlg.countrys().getKeyList(ref cntry);

                        foreach (var country in cntry)
                        {
                            Main.bezSet(ref label, Main.bezGet(keyLabel, country.ToString()), country.ToString());
                        }

                        fp.set(CFG.Path("", "LABEL"), label);
                        DtaFilePointer.close(ref fp);
                    }
                }
                
                // The root call passes null, which becomes an empty array so Append can build the
                // child path; recursion happens for every folder, labelled or not.
                if (path == null)
                    path = new string[0];

                UpdateLibFolder(path.Append((string)tx));
            }
        }

        #endregion


        #region Save/Close


        /// <summary>
        /// Offers to save a changed library, then clears this type's file name, content, name,
        /// cross-reference index, tree and change flag in every case and returns true; answering No
        /// discards the changes.
        /// </summary>
        internal bool Close()
        {
            // The flag is set by Add and cleared by each save.
            var bLibChg = CFG.cfgGet<bool>("*OBJ_LIB*", LibType, "LBR_CHG");

            if (bLibChg)
            {
                DialogResult res = System.Windows.Forms.MessageBox.Show(
                    Main.msgGet("ATH_OBJ022", "Bibliothek wurde geändert") + "\n"
                    + Main.msgGet("ATH_OBJ023", "Speichern"),
                    Main.MsgBoxTitle(), MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (bLibChg && res == DialogResult.Yes)
                {
                    var lbrName = CFG.cfgGet<string>("*OBJ_LIB*", LibType, "LBR") ?? "";
                    var libName = Path.GetFileName(lbrName);
                    var libExt = lbrName.Length > 0 ? Path.GetExtension(lbrName) : "";

                    // .olbx and .olb files go to Save with the name held in LBR, .olb only after
                    // calling cpl.libDwgIsTree; anything else, an empty name included, goes to
                    // SaveAs, which asks for a file.
                    if (lbrName.Length > 0 && libExt == ".olbx")
                    {
                        this.Save();
                        Main.cfgSet(CFG.Path("*OBJ_LIB*", LibType, "LBR_CHG"), null);
                    }
                    else if (lbrName.Length > 0 && libExt == ".olb")
                    {
                        cpl.libDwgIsTree();
                        this.Save();
                        Main.cfgSet(CFG.Path("*OBJ_LIB*", LibType, "LBR_CHG"), null);
                    }
                    else
                    {
                        this.SaveAs();
                        Main.cfgSet(CFG.Path("*OBJ_LIB*", LibType, "LBR_CHG"), null);
                    }
                }
            }

            // Runs whether or not the library was saved.
            Main.cfgSet(CFG.Path("*OBJ_LIB*", LibType, "LBR"), null);
            Main.cfgSet(CFG.Path("*OBJ_LIB*", LibType, "LIB"), null);
            Main.cfgSet(CFG.Path("*OBJ_LIB*", LibType, "LBR_NAM"), null);
            Main.cfgSet(CFG.Path("*OBJ_LIB*", LibType, "XREF"), null);
            Main.cfgSet(CFG.Path("*LIB_TREE*", LibType), null);
            Main.cfgSet(CFG.Path("*OBJ_LIB*", LibType, "LBR_CHG"), null);

            return true;
        }


        /// <summary>
        /// Writes the library to its current file in the format given by its extension. Other
        /// extensions write nothing, yet still clear LBR_CHG and report the save. With LBR unset
        /// nothing is written.
        /// </summary>
        internal bool Save()
        {
            var libName = CFG.cfgGet<string>("*OBJ_LIB*", LibType, "LBR") ?? "";

            if (libName.Length > 0)
            {
                var libExt = libName.Length > 0 ? Path.GetExtension(libName) : "";

                if (libExt == ".olbx")
                {
                    libOlbxSave(libName);
                }
                else if (libExt == ".olb")
                {
                libOlbSave(libName);
                }

                Main.cfgSet(CFG.Path("*OBJ_LIB*", LibType, "LBR"), libName);
                Main.cfgSet(CFG.Path("*OBJ_LIB*", LibType, "LBR_CHG"), null);


                System.Windows.Forms.MessageBox.Show(
                                    libName + "\n" + Main.msgGet("ATH_OBJ030", "Daten gespeichert"),
                                    Main.MsgBoxTitle(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            return true;
        }


        /// <summary>
        /// Writes the library to an .olb file in its fixed folder/folder/type/object layout with
        /// plain names, keeping other types' data already in the file and replacing this type's
        /// data with the session library.
        /// </summary>
        private void libOlbSave(string fnam)
        {
            // The existing file is read back in, so the pruning loop below runs over its contents.
            Main.cfgSet("*TMP*", null);
            string olbx = "";
            // Without an existing file *TMP* stays empty, and only the session data is written.
            if (Main.cpl_file_find(fnam, ref olbx))
                Main.cfgBread(fnam, "*TMP*");

            object[] paths = new object[0];
            object[] xkeys = new object[0];
            object[] mkeys = new object[0];

            Main.cfgDir("*TMP*", ref paths);

            // First pass: for top-level folders the library no longer has, checked by their
            // encoded name, this type's branch is removed from each subfolder, and subfolders and
            // then the folder are dropped once empty; data of other types keeps them.
            foreach (string key in paths)
            {
                var path_ = Main.strLib("FOLDER", key);

                object[] path_2 = new object[0];

                if (false == Main.cfgDir(CFG.Path("*OBJ_LIB*", LibType, "LIB", path_), ref path_2))
                {
                    Main.cfgDir(CFG.Path("*TMP*", key), ref xkeys);

                    foreach (string xkey in xkeys)
                    {
                        Main.cfgSet(CFG.Path("*TMP*", key, xkey, LibType), null);

                        if (false == Main.cfgDir(CFG.Path("*TMP*", key, xkey), ref mkeys))
                            Main.cfgSet(CFG.Path("*TMP*", key, xkey), null);
                    }
                }

                xkeys = new object[0];

                if (false == Main.cfgDir(CFG.Path("*TMP*", key), ref xkeys))
                {
                    Main.cfgSet(CFG.Path("*TMP*", key), null);
                }
            }

            object[] sys = new object[0];
            Main.cfgDir(CFG.Path("*OBJ_LIB*", LibType, "LIB"), ref sys);


            // Second pass over the library's top folders; each header is copied under its plain
            // name.
            foreach (string key_s_1 in sys)
            {
                string key_s_1_n = Main.strLibName(key_s_1);

                DataItem ename = CFG.cfgGet<DataItem>("*OBJ_LIB*", LibType, "LIB", key_s_1, "");
                Main.cfgSet(CFG.Path("*TMP*", key_s_1_n, ""), ename);

                xkeys = new object[0];
                Main.cfgDir(CFG.Path("*TMP*", key_s_1_n), ref xkeys);

                // Subfolders present in the file but absent from this library folder lose their
                // LibType branch.
                foreach (string key in xkeys)
                {
                    object[] path_2 = new object[0];

                    if (false == Main.cfgDir(CFG.Path("*OBJ_LIB*", LibType, "LIB", key_s_1, Main.strLib("FOLDER", key)), ref path_2))
                    {
                        Main.cfgSet(CFG.Path("*TMP*", key_s_1_n, key, LibType), null);
                    }
                }

                object[] key_s_2 = new object[0];
                Main.cfgDir(CFG.Path("*OBJ_LIB*", LibType, "LIB", key_s_1), ref key_s_2);

                // For each library subfolder the LibType branch is cleared and rebuilt, so objects
                // deleted from the library disappear from the file as well.
                foreach (string key_s_2_Item in key_s_2)
                {
                    string key_s_2_ItemN = Main.strLibName(key_s_2_Item);
                    Main.cfgSet(CFG.Path("*TMP*", key_s_1_n, key_s_2_ItemN, LibType), null);

                    ename = CFG.cfgGet<DataItem>("*OBJ_LIB*", LibType, "LIB", key_s_1, key_s_2_Item, "");
                    Main.cfgSet(CFG.Path("*TMP*", key_s_1_n, key_s_2_ItemN, ""), ename);

                    xkeys = new object[0];
                    Main.cfgDir(CFG.Path("*OBJ_LIB*", LibType, "LIB", key_s_1, key_s_2_Item), ref xkeys);

                    foreach (string key in xkeys)
                    {
                        var keyN = Main.strLibName(key);

                        ename = CFG.cfgGet<DataItem>("*OBJ_LIB*", LibType, "LIB", key_s_1, key_s_2_Item, key);

                        if (ename == null)
                        {
                            // An absent entry gets an empty item so PROD and SYS can still be
                            // stamped.
                            ename = new DataItem();
                        }

                        ename.set(new object[] { "", "PROD" }, key_s_1_n);
                        ename.set(new object[] { "", "SYS" }, key_s_2_ItemN);

                        Main.cfgSet(CFG.Path("*TMP*", key_s_1_n, key_s_2_ItemN, LibType, keyN), ename);

                    }
                }
            }

            Main.cfgBwrite(fnam, "*TMP*");

            Main.cfgSet(CFG.Path("*OBJ_LIB*", LibType, "LBR"), fnam);
            Main.cfgSet(CFG.Path("*OBJ_LIB*", LibType, "LBR_CHG"), null);
        }

        /// <summary>
        /// Merges the session library into the file's existing tree: this type's objects and
        /// emptied folders are purged first, then the library is copied in, the header is updated
        /// and the tree is written to fnam.
        /// </summary>
        private void libOlbxSave(string fnam)
        {
            Main.cfgSet("*TMP*", null);
            Main.cfgBread(fnam, "*TMP*");

            // The purge has to run before the copy; otherwise objects deleted during the session
            // would survive from the file.
            libOlbxTypePurge(null);
            libOlbxObjSave(null);

            // The header is marked as a LIBRARY in FORMAT "2014", so a later load takes the
            // plain-name branch for it.
            Main.cfgSet(CFG.Path("*TMP*", "", "CHANGE"), DateTime.Now); 
            Main.cfgSet(CFG.Path("*TMP*", "", "TYPE"), "LIBRARY");
            Main.cfgSet(CFG.Path("*TMP*", "", "FORMAT"), "2014");

            // CREATE is filled only when it reads as "", taken from the file's creation time when
            // the file is found and otherwise from CHANGE.
            if (CFG.cfgGet<string>("*TMP*", "", "CREATE") == "")
            {
                string olb = "";
                if (Main.cpl_file_find(fnam, ref olb))
                {
                    DateTime tCreate  = File.GetCreationTime(fnam);
                    Main.cfgSet(CFG.Path("*TMP*", "", "CREATE"), tCreate.ToString("yyyyMMdd.hhmm"));
                }
                else
                {
                    var _tChange = CFG.cfgGet<string>("*TMP*", "", "CHANGE");
                    if (_tChange.Length > 0)
                    {
                        Main.cfgSet(CFG.Path("*TMP*", "", "CREATE"), _tChange);
                    }
                }
            }

            Main.cfgBwrite(fnam, "*TMP*");
        }

        /// <summary>
        /// Removes each entry of type LibType from *TMP* below path, recursing into FOLDER entries;
        /// entries of other types stay.
        /// </summary>
        private void libOlbxTypePurge (object[] path)
        {
            var tmp = CFG.Path("*TMP*");

            foreach (var key in CFG.cfgDir(tmp, path).Remove(""))
            {
                var kind = CFG.cfgGet<string>(tmp, path, key, "", "TYPE");

                if ("FOLDER" == kind)
                {
                    // The recursion runs before the emptiness test, so a folder left with only its
                    // "" header is removed too, and this carries upward through its parents.
                    libOlbxTypePurge(CFG.Path(path, key));

                    if (CFG.cfgDir(tmp, path, key).Remove("") .Length == 0)
                    {
                        Main.cfgSet(CFG.Path(tmp, path, key), null);
                    }
                }
                else if (LibType == kind)
                {
                    Main.cfgSet(CFG.Path(tmp, path, key), null);
                }
            }
        }
        
        /// <summary>
        /// Copies the session library below path into *TMP*: objects replace whatever sits at the
        /// same key, and folders are merged.
        /// </summary>
        private void libOlbxObjSave(object[] path)
        {
            var obj_lib = CFG.Path("*OBJ_LIB*", LibType, "LIB");
            var tmp     = CFG.Path("*TMP*");

            foreach (string key in CFG.cfgDir(obj_lib, path).Remove(""))
            {
                var kx = CFG.cfgGet<string>(obj_lib, path, key, "", "TYPE");

                if ("FOLDER" == kx)
                {
                    // A folder new to the file takes the library's full header; an existing folder
                    // keeps its header except CHANGE and LABEL, which are always overwritten from
                    // the library.
                    if (CFG.cfgDir(tmp, path, key).Remove("").Length == 0)
                        Main.cfgSet(CFG.Path(tmp, path, key, ""), Main.cfgGet(CFG.Path(obj_lib, path, key, "")));

                    var tChange = CFG.cfgGet<string>(CFG.Path(obj_lib, path, key, "", "CHANGE"));
                    var kLabel = CFG.cfgGet<string>(CFG.Path(obj_lib, path, key, "", "LABEL"));

                    Main.cfgSet(CFG.Path(tmp, path, key, "", "CHANGE"), tChange);
                    Main.cfgSet(CFG.Path(tmp, path, key, "", "LABEL"), kLabel);

                    libOlbxObjSave(CFG.Path(path, key));
                }
                else
                {
                    Main.cfgSet(CFG.Path(tmp, path, key), Main.cfgGet(CFG.Path(obj_lib, path, key)));
                }
            }
        }
 

        /// <summary>
        /// Asks for an .olbx name, writes the session library there and makes it the current file;
        /// returns the chosen name, or "" when the dialog is cancelled.
        /// </summary>
        internal string SaveAs()
        {
            var oldPath = CFG.cfgGet<string>("*OBJ_LIB*", LibType, "LBR") ?? "";
            var oldExt = Path.GetExtension(oldPath);
            // Example: "lib/doors.olb" gives the base "lib/doors", olbName "lib/doors.olb" and
            // olbxName "lib/doors.olbx".
            if (oldExt.Length > 0)
                oldPath = oldPath.Replace(oldExt, "");

            var olbName = oldPath.Length > 0 ? oldPath + ".olb" : "";
            var olbxName = olbName.Length > 0 ? oldPath + ".olbx" : "";

            var cplFnam = "";

            // When the .olb exists without an .olbx beside it, the old file is first converted and
            // written as .olbx, so the name proposed below exists.
            if (olbName.Length > 0 && Main.cpl_file_find(olbName, ref cplFnam) && !Main.cpl_file_find(olbxName, ref cplFnam))
            {
                libOlbToOlbx(olbName, true);
            }

            cplFnam = oldPath.Length > 0 ? olbxName : "";

            // Without a current file the drawing's folder is proposed, with backslashes turned
            // into forward slashes.
            if (cplFnam.Length == 0)
            {
                cplFnam = (string)Main.acadGetVar("DWGPREFIX");
                cplFnam = cplFnam.Replace("\\", "/");
            }
            
            var cFileName = "";
            var fnam = Main.dlFileSelect(Main.msgGet("ATH_OBJ031", "Sichern als"), "olbx", cplFnam, 1729 );

            if (fnam.Length != 0)
            {
                cFileName = fnam[0];
                // The session library is written to the chosen file.
                libOlbxSave(cFileName);

                Main.cfgSet(CFG.Path("*OBJ_LIB*", LibType, "LBR"), cFileName);
                Main.cfgSet(CFG.Path("*OBJ_LIB*", LibType, "LBR_CHG"), null);

                System.Windows.Forms.MessageBox.Show(
                                    cFileName + "\n" + Main.msgGet("ATH_OBJ030", "Daten gespeichert"),
                                    Main.MsgBoxTitle(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            return cFileName;
        }


        /// <summary>
        /// Converts an .olb tree into the .olbx layout inside *TMP*: both folder levels get
        /// FOLDER-encoded keys and full headers, the type level is removed and each object sits
        /// directly in its second-level folder under a key encoded with its type. Returns the .olbx
        /// name, or "" when the file yields no entries.
        /// </summary>
        private string libOlbToOlbx(string fnam, bool save)
        {
            var olbxName = Path.ChangeExtension(fnam, null);
            if (olbxName.Length > 0)
            {
                olbxName += ".olbx";
            }

            var tmp = CFG.Path("*TMP*");

            var tChange = File.GetCreationTime(fnam);
            // tChange holds the file's creation time, which always becomes CREATE; with save,
            // CHANGE is the current time and FORMAT "2014", without it CHANGE equals the creation
            // time and FORMAT "2006".
            var newDate = save ? DateTime.Now : tChange;

            Main.cfgSet("*TMP*", null);
            Main.cfgBread(fnam, "*TMP*");
            Main.cfgSet(CFG.Path("*TMP*", "", "FORMAT"), save ? "2014" : "2006");
            Main.cfgSet(CFG.Path("*TMP*", "", "CREATE"), tChange.ToString("yyyyMMdd.hhmm"));
            Main.cfgSet(CFG.Path("*TMP*", "", "CHANGE"), newDate.ToString("yyyyMMdd.hhmm"));

            object[] path = new object[0];
            object[] mkeys = new object[0];
            object[] pkeys = new object[0];
            object[] xkeys = new object[0];
            object[] zkeys = new object[0];

            Main.cfgDir(tmp, ref path);

            foreach (var key in path)
            {
                // Each top-level key's content moves to its encoded key and the plain key is
                // deleted, then the folder header is completed with an empty LABEL when none is
                // set, the timestamps, TYPE FOLDER and no REFX.
                var path_ = Main.strLib("FOLDER", (string)key);
                string content = "";
                if (Main.cfgGet(CFG.Path(tmp, key), ref content))
                {
                    Main.cfgSet(CFG.Path(tmp, path_), content);
                }
                Main.cfgSet(CFG.Path(tmp, key), null);

                string label = "";
                if (false == Main.cfgGet(CFG.Path(tmp, path_, "", "LABEL"), ref label))
                {
                    Main.cfgSet(CFG.Path(tmp, path_, "", "LABEL"), "");
                }
                Main.cfgSet(CFG.Path(tmp, path_, "", "CREATE"), tChange.ToString("yyyyMMdd.hhmm"));
                Main.cfgSet(CFG.Path(tmp, path_, "", "CHANGE"), newDate.ToString("yyyyMMdd.hhmm"));
                Main.cfgSet(CFG.Path(tmp, path_, "", "TYPE"), "FOLDER");
                Main.cfgSet(CFG.Path(tmp, path_, "", "REFX"), null);

                Main.cfgDir(CFG.Path(tmp, path_), ref pkeys);


                foreach (var key_p in pkeys)
                {
                    // Second-level keys are handled the same way inside the already encoded
                    // top-level folder.
                    var path_p = Main.strLib("FOLDER", (string)key_p);

                    content = "";
                    if (Main.cfgGet(CFG.Path(tmp, path_, key_p), ref content))
                    {
                        Main.cfgSet(CFG.Path(tmp, path_, path_p), content);
                    }
                    Main.cfgSet(CFG.Path(tmp, path_, key_p), null);

                    label = "";
                    if (false == Main.cfgGet(CFG.Path(tmp, path_, path_p, "", "LABEL"), ref label))
                        Main.cfgSet(CFG.Path(tmp, path_, path_p, "", "LABEL"), "");

                    Main.cfgSet(CFG.Path(tmp, path_, path_p, "", "CREATE"), tChange.ToString("yyyyMMdd.hhmm"));
                    Main.cfgSet(CFG.Path(tmp, path_, path_p, "", "CHANGE"), newDate.ToString("yyyyMMdd.hhmm"));
                    Main.cfgSet(CFG.Path(tmp, path_, path_p, "", "TYPE"), "FOLDER");
                    Main.cfgSet(CFG.Path(tmp, path_, path_p, "", "REFX"), null);

                    Main.cfgDir(CFG.Path(tmp, path_, path_p), ref xkeys);

                    foreach (var key_x in xkeys)
                    {
                        Main.cfgDir(CFG.Path(tmp, path_, path_p, key_x), ref zkeys);

                        foreach (var key_z in zkeys)
                        {
                            // Example: object "X" of type "DOOR" under A/B moves from A/B/DOOR/X
                            // to A/B/strLib("DOOR","X"), TYPE defaults to "DOOR", and the PROD and
                            // SYS stamps that libOlbSave writes are removed.
                            var path_z = Main.strLib((string)key_x, (string)key_z);

                            Main.cfgSet(CFG.Path(tmp, path_, path_p, path_z), Main.cfgGet(CFG.Path(tmp, path_, path_p, key_x, key_z)));

                            string kind = "";
                            if (false == Main.cfgGet(CFG.Path(tmp, path_, path_p, path_z, "", "TYPE"), ref kind))
                                Main.cfgSet(CFG.Path(tmp, path_, path_p, path_z, "", "TYPE"), key_x);

                            Main.cfgSet(CFG.Path(tmp, path_, path_p, path_z, "", "CREATE"), tChange.ToString("yyyyMMdd.hhmm"));
                            Main.cfgSet(CFG.Path(tmp, path_, path_p, path_z, "", "CHANGE"), newDate.ToString("yyyyMMdd.hhmm"));
                            Main.cfgSet(CFG.Path(tmp, path_, path_p, path_z, "", "PROD"), null);
                            Main.cfgSet(CFG.Path(tmp, path_, path_p, path_z, "", "SYS"), null);
                        }

                        // The type level is deleted once all its objects have moved.
                        Main.cfgSet(CFG.Path(tmp, path_, path_p, key_x), null);
                    }
                }
            }

            object[] tp = new object[0];
            Main.cfgDir(tmp, ref tp);

            // Written and cleared only when saving; otherwise the converted tree stays in *TMP*
            // for the caller.
            if (tp.Length != 0 & save)
            {
                Main.cfgBwrite(olbxName, "*TMP*");
                Main.cfgSet("*TMP*", null);
            }

            return (tp.Length != 0)? olbxName : "";
        }


        #endregion


        #region External Methods


        /// <summary>
        /// Lets the user pick an .olb file and loads it into the session library; returns true only
        /// when the load found at least one object, and then marks the library changed.
        /// </summary>
        internal bool Add()
        {
            var olbFilename = CFG.cfgGet<string>("*OBJ_LIB*", LibType, "LBR");

            // Without a current file the dialog starts in the drawing's folder.
            if(string.IsNullOrEmpty(olbFilename))
            {
                olbFilename = (string)Main.acadGetVar("dwgprefix");
                olbFilename = olbFilename.Replace("\\", "/");
            }

            // File Select
            var fnam = Main.dlFileSelect(Main.msgGet("ATH_OBJ027", "Öffnen"), "olb", olbFilename, 1728);

            if (fnam.Length != 0)
            {
                var library = fnam[0];
                var libExt = Path.GetExtension(library);

                // Load *.olb data
                if (libExt == ".olb")
                { 
                    Main.cfgSet("*TMP*", null);

                    if(LoadLibrary(library) == 0)
                    {
                        System.Windows.Forms.MessageBox.Show(
                                    Main.msgGet("ATH_OBJ028", "Keine Objekte gefunden"),
                                    Main.MsgBoxTitle(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }

                    Main.cfgSet(CFG.Path("*OBJ_LIB*", LibType, "LBR_CHG"), 1);
                    return true;

                }
            }

            return false;
        }


        /// <summary>
        /// Builds and shows a yes/no question about removing the current drawing object or library
        /// node, chosen by CUR_SRC being "DWG" or "LBR"; any other source shows nothing.
        /// </summary>
        internal void Remove (bool treeNodeIsFolder)
        {
            var libSrc = "";
            Main.cfgGet(new object[] { "*OBJ_LIB*", LibType, "CUR_SRC" }, ref libSrc);

            if ("DWG" == libSrc)
            {
                var dict = Main.msgGet("ATH_DCL_0000_064", "Aktuelle Zeichnung") + "\n";

                Ename obj = new Ename();
                Main.cfgGet(new object[] { "*OBJ_LIB*", LibType, "DWG_OBJ" }, ref obj);
                dict = dict + Main.lobjLabel(obj) + "\n";
                dict = dict + Main.msgGet("ATH_OBJ025", "Objekt entfernen");

                MessageBox.Show(dict,
                                Main.MsgBoxTitle(), MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                return;
            }
            else if ("LBR" == libSrc)
            {
                var activePath = "";
                Main.cfgGet(new object[] { "*OBJ_LIB*", LibType, "LBR_NAM" }, ref activePath);

                var path = new string[0];
                var dict = Main.msgGet("ATH_DCL_0000_074", "Aktuelle Bibliothek") + "\n";

                // For a folder the question names it by the plain form of the last element of its
                // library path; for an object it carries the remove text.
                if (treeNodeIsFolder)
                {
                    Main.libPath(activePath, ref path, false);
                    if (path.Length != 0)
                    {
                        dict += Main.strLibName(path[path.Length - 1]);
                    }
                }
                else
                {
                    dict += Main.msgGet("ATH_OBJ025", "Objekt entfernen");
                }

                DialogResult userResponse = MessageBox.Show(dict,
                                                    Main.MsgBoxTitle(), MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (userResponse == DialogResult.Yes)
                {
                path = new string[0];

                Main.libPath(activePath, ref path, !treeNodeIsFolder);
                }
            }
        }

        /// <summary>
        /// Clears library objects in the drawing that nothing refers to, counting referrers in the
        /// CPL_LOBJ REF and XREF tables; always returns true.
        /// </summary>
        internal bool Purge(Ename libObj, string libtype)
        {
            // In tree mode the walk starts at libObj, or at CPL_OBJ when none is given and that
            // has entries, and recurses into subdictionaries; otherwise it covers each type's flat
            // dictionary, for libtype alone or, when libtype is empty, for all types from
            // atetypes.
            if (cpl.libDwgIsTree())
            {
                if (Ename.isNullOrEmpty(libObj) && 0 != Main.dictDir("CPL_OBJ").Length)
                {
                    libObj = Main.dictObj("CPL_OBJ");
                }

                if (!Ename.isNullOrEmpty(libObj))
                {
                    var kObjs = Main.objDictDir(libObj);

                    foreach (var kObj in kObjs)
                    {
                        DtaFilePointer fp = DtaFilePointer.lobjOpen(kObj);
                        string kObjType = "";
                        Main.objectType(kObj, ref kObjType);
                        var kObjLib = "";
                        fp.lobjGet(new object[] { "", "TYPE" }, ref kObjLib);

                        Ename[] eName = new Ename[0];
                        var fpSearch = DtaFilePointer.open(DtaType.CPL_LOBJ, DtaFilePointer.kReadWrite,
                                                                                new object[] { "CPL_LOBJ", "REF" });
                        fpSearch.get(kObj, ref eName);
                        // nr and nr_2 are the referrer counts found in the two tables; an object
                        // is cleared only when both are 0.
                        int nr = eName.Length;
                        DtaFilePointer.close(ref fpSearch);

                        var fpSearch_2 = DtaFilePointer.open(DtaType.CPL_LOBJ, DtaFilePointer.kReadWrite,
                                                                                  new object[] { "CPL_LOBJ", "XREF" });
                        fpSearch_2.get(kObj, ref eName);
                        int nr_2 = eName.Length;
                        DtaFilePointer.close(ref fpSearch_2);

                        // Subdictionaries are purged first; afterwards either their CREATE is set
                        // to the current time or the entry is deleted, depending on whether libObj
                        // still lists entries.
                        if (kObjType == "DICTIONARY")
                        {
                            this.Purge(kObj, libtype);

                            if (0 != Main.objDictDir(libObj).Length)
                            {
                                fp.lobjSet(new object[] { "", "CREATE" }, DateTime.Now);

                            }
                            else
                            {
                                Main.entDel(kObj);
                            }
                        }
                        else
                        {
                            // An empty libtype matches every object type.
                            if(libtype.Length == 0 || libtype == kObjLib)
                            if (nr == 0 && nr_2 == 0)
                            {
                                fp.set(null, null);
                            }
                        }

                        DtaFilePointer.close(ref fp);
                    }

                }
            }
            else
            {
                object[] lib_types = new object[0];

                if(libtype.Length > 0)
                {
                    lib_types = new object[] { libtype };
                }
                else
                {
                    var types = Main.atetypes();

                    if (types != null)
                        types.getKeyList(ref lib_types);
                }

                foreach (var type in lib_types)
                {
                    var kObjs = Main.objDictDir(Main.objDict((string)type));

                    foreach (var kObj in kObjs)
                    {
                        DtaFilePointer fp = DtaFilePointer.lobjOpen(kObj);

                        Ename[] eName = new Ename[0];
                        var fpSearch = DtaFilePointer.open(DtaType.CPL_LOBJ, DtaFilePointer.kReadWrite,
                                                                                new object[] { "CPL_LOBJ", "REF" });
                        fpSearch.get(kObj, ref eName);
                        int nr = eName.Length;
                        DtaFilePointer.close(ref fpSearch);

                        var fpSearch_2 = DtaFilePointer.open(DtaType.CPL_LOBJ, DtaFilePointer.kReadWrite,
                                                                                  new object[] { "CPL_LOBJ", "XREF" });
                        fpSearch_2.get(kObj, ref eName);
                        int nr_2 = eName.Length;
                        DtaFilePointer.close(ref fpSearch_2);

                        if (nr == 0 && nr_2 == 0)
                        {
                            fp.set(null, null);
                        }

                        DtaFilePointer.close(ref fp);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Normalises newStr with strName, passing the result back to the caller through ref, and
        /// renames the current drawing object; returns true only when the dictionary rename
        /// succeeds, and false for any source other than "DWG".
        /// </summary>
        internal bool Rename(TreeNode tn, string oldStr, ref string newStr)
        {
            var libSrc = "";
            Main.cfgGet(new object[] { "*OBJ_LIB*", LibType, "CUR_SRC" }, ref libSrc);

            newStr = Main.strName(newStr);

            // A name that is empty after normalising is rejected with a message.
            if (string.IsNullOrEmpty(newStr))
            {
                MessageBox.Show(Main.msgGet("ATH_OBJ026", "Eintragung ungültig"),
                    Main.MsgBoxTitle(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            if ("DWG" == libSrc)
            {
                Ename obj = new Ename();
                bool gotDwgObj = Main.cfgGet(new object[] { "*OBJ_LIB*", LibType, "DWG_OBJ" }, ref obj);

                // Both pointers start empty and are opened only when DWG_OBJ is found.
                var fML = new DtaFilePointer();
                var FS = new DtaFilePointer();

                if (gotDwgObj)
                {
                    fML = DtaFilePointer.open(DtaType.CPL_LOBJ, DtaFilePointer.kReadWrite, obj);
                    FS = DtaFilePointer.open(DtaType.CPL_OFLD, DtaFilePointer.kReadWrite, obj);


                }

                int xkRef = 0;
                fML.get("REF", ref xkRef);

                string kObjType = "";
                Main.objectType(obj, ref kObjType);
                bool is_dict = kObjType == "DICTIONARY";

                var oldKey = Main.objDictName(obj);
                var newKey = newStr;

                // In tree mode dictionary keys are encoded, with FOLDER for dictionaries and
                // LibType for objects.
                if (cpl.libDwgIsTree())
                {
                    newKey = Main.strLib(is_dict ? "FOLDER" : LibType, newStr);
                }

                var path = new string[0];
                Main.objDictPath(obj, ref path);
                // The parent dictionary's path is the object's dictionary path cut with lst_cut(…,
                // 1) when it has more than one element, and for dictionaries cut further with
                // lst_cut(…, -1).
                path = (path.Length > 1) ? cpl.lst_cut(path, 1) : new string[0];
                path = is_dict ? cpl.lst_cut(path, -1) : path;

                Ename dictObj = Main.dictObj(path);

                // An unchanged name renames nothing and returns false.
                if (oldStr == newStr)
                {
                    return false;
                }

                // The new name is written to both data sets only after the dictionary key has been
                // renamed.
                if (Main.dictRename(dictObj, oldKey, newKey))
                {
                    FS.set(new object[] { "", "NAME" }, newStr);
                    fML.set(new object[] { "", "NAME" }, newStr);

                    cpl.lobj_rename(obj);
                    return true;
                }
            }

            return false;
        }

        #endregion

    }
}
