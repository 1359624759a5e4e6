/*
 * Fills the raster and panel tabs of the dialog from the object that Main.editObj returns for
 * "FRONT", and keeps the current selections in config entries under "*FRONT*". rasterDefaults and
 * panelDefaults repair a stale stored selection, rebuild the list boxes and previews, and set
 * m_defaults_is_running while they work so that panelAction returns at once during that time.
 * panelAction writes the user's change into the FIELD data and then calls panelDefaults to rebuild
 * the tab. The static helpers read a pointer into DataItem maps. panelMap groups fields by infill
 * name into "board datum" strings, which panelAction splits back into the two integer keys. Each
 * method opens its own pointers and closes them before it returns.
 */
using System.Windows.Forms;
using QuavaNorSharp.Basics;
using Cpl_Net;
using PRIBEREN.Model;
using Ath_Net;
using System;

namespace QuavaNorSharp.Dialoge {
    public partial class FrontPlusDlg {

    #region Raster Inputs 

        /// <summary>
        /// Rebuilds the bar list, the raster list and both raster previews from ATTACH/BAR and
        /// ATTACH/RASTER, fixing stored selections that no longer exist before using them. The flag
        /// stays true until the very end, so panelAction ignores calls made while controls are
        /// being refilled.
        /// </summary>
        void rasterDefaults() {
            m_defaults_is_running = true;

        #region Stabbaugruppen

            Ename editObjXe = new Ename();
            DtaFilePointer frontFpXr = new DtaFilePointer();
            // When editObj returns false, frontFpXr stays the default-constructed pointer rather
            // than an opened one.
            if(Main.editObj(ref editObjXe, "FRONT"))
                frontFpXr = DtaFilePointer.open(DtaType.kXref, DtaFilePointer.kReadWrite, editObjXe);

            DataItem frontMap = frontFpXr.get(null);


            // Starts as an empty array, so the loop below and the Length checks work when the get
            // call fills nothing.
            Ename[] barXes = new Ename[0];
            frontMap.get(new object[]{"ATTACH", "BAR"}, ref barXes);

            // Bars are keyed by label. The list box is filled from barMap.Keys and the selection
            // is found in barMap.Values, so both must come from this one map in the same order.
            CplMap<string, Ename> barMap = new CplMap<string, Ename>();
            foreach(var barXe in barXes) {
                string barLabel = Main.lobjLabel(barXe);
                barMap.Add(barLabel, barXe);
            }

            Ename barXe_act = new Ename();
            Main.cfgGet(new object[]{"*FRONT*", "RASTER", "BAR"}, ref barXe_act);
            // A stored bar that is no longer attached is replaced by the first value in map order
            // and written back, so later reads of the config agree with the list. For example, if
            // the stored bar was detached and two remain, the first of barMap.Values becomes
            // active.
            if(!CplArray.Contains(barXes, barXe_act) && barXes != null && barXes.Length > 0) {
                barXe_act = barMap.Values[0];
                Main.cfgSet(new object[]{"*FRONT*", "RASTER", "BAR"}, barXe_act);
            }

            // An empty active bar, meaning none was stored and none is attached, takes the final
            // else branch, which disables every control and shows the ATH_FRONT_314 message.
            if(!Ename.isNullOrEmpty(barXe_act)) {
                barLstLb.Enabled = rstLb.Enabled = true;
                barLstLb.Items.Clear();
                foreach(var barLabel in barMap.Keys) barLstLb.Items.Add(barLabel);
                // The position in Values equals the list box row, because the rows were added from
                // Keys in the same map order.
                int jj = barMap.Values.IndexOf(barXe_act);
                if(jj != -1) barLstLb.SelectedIndex = jj;
            #endregion

        #region Anordnung

                object[] rasterKys = new object[0];
                // Raster keys are the children of ATTACH/RASTER/<active bar>, so changing the bar
                // changes which arrangements are listed.
                if(frontFpXr != null) frontFpXr.dir(new object[]{"ATTACH", "RASTER", barXe_act}, ref rasterKys);

                string rasterKy = "";
                Main.cfgGet(new object[]{"*FRONT*", "RASTER", "RST"}, ref rasterKy);
                // Same repair as for the bar, but the value is always written back. For example,
                // keys {"A","B"} with stored "C" give "A", and no keys give "", which sends
                // control to the else branch below.
                if(!CplArray.Contains(rasterKys, rasterKy) && rasterKys != null && rasterKys.Length > 0) rasterKy = (String) rasterKys[0];
                if(rasterKys.Length == 0) rasterKy = "";
                Main.cfgSet(new object[]{"*FRONT*", "RASTER", "RST"}, rasterKy);

                if(rasterKy.Length > 0) {
                    rstImgDp.Enabled = barImgDp.Enabled = true;
                    addContextMnu.Enabled = remContextMnu.Enabled = editContextMnu.Enabled = true;
                    rstLb.Items.Clear();
                    // Each key must be a string, because foreach casts it, and each row label is
                    // built by rasterLstLabel from the key and its stored item.
                    foreach(string kyStr in rasterKys) {
                        DataItem rstItem = frontFpXr.get(new object[]{"ATTACH", "RASTER", barXe_act, kyStr});
                        rstLb.Items.Add(rasterLstLabel(kyStr, rstItem));
                    }
                    // Rows were added in rasterKys order, so the key's array index is its row
                    // index.
                    int kk = CplArray.IndexOf(rasterKys, rasterKy);
                    if(kk != -1) rstLb.SelectedIndex = kk;

                    DataItem rasterItem = frontFpXr.get(new object[]{"ATTACH", "RASTER", barXe_act, rasterKy});
                    rstImgDp.gdx().clear();
                    // The raster item is placed in the "*RASTER_PARM*" config entry right before
                    // Main.gdx_image_raster is called, since that call receives no arguments here.
                    Main.cfgSet(new object[]{"*RASTER_PARM*", "OBJ"}, rasterItem);
                    DataItem rasterImgParm = new DataItem();
                    rasterImgParm.set("IX", rstImgDp.Size.Width);
                    rasterImgParm.set("IY", rstImgDp.Size.Height);
                    rstImgDp.gdx().AddDisplayList(Main.gdx_image_raster());
                    rstImgDp.zoomExtents();

                    // The bar preview is drawn only when the raster item has a BGR entry. OBJ is
                    // set again and PARM gets the active bar before gdx_image_raster_bar is
                    // called.
                    if(rasterItem != null && rasterItem.get("BGR") != null) {
                        barImgDp.Enabled = true;
                        barImgDp.gdx().clear();
                        Main.cfgSet(new object[]{"*RASTER_PARM*", "OBJ"}, rasterItem);
                        rasterImgParm = new DataItem();
                        rasterImgParm.set("BAR", barXe_act);
                        Main.cfgSet(new object[]{"*RASTER_PARM*", "PARM"}, rasterImgParm);
                        barImgDp.gdx().AddDisplayList(Main.gdx_image_raster_bar());
                        barImgDp.zoomExtents();
                    }
                    else {
                        barImgDp.Enabled = false;
                    }
                    rstLstLbl.Visible = true;
                    errMsg.Visible = false;
        #endregion

                }
                else {
                    // With a bar but no arrangements, both previews are off and only the add menu
                    // stays enabled.
                    rstImgDp.Enabled = barImgDp.Enabled = false;
                    addContextMnu.Enabled = true;
                    remContextMnu.Enabled = editContextMnu.Enabled = false;
                    rstLb.Items.Clear();
                    rstLstLbl.Visible = false;

                    errMsg.Visible = true;
                    errMsg.Text = Main.msgGet("ATH_FRONT_313", "Keine Anordnungen");
                }
            }
            else {
                rstImgDp.Enabled = barImgDp.Enabled = false;
                barLstLb.Items.Clear();
                barLstLb.Enabled = addContextMnu.Enabled = remContextMnu.Enabled = editContextMnu.Enabled = rstLb.Enabled = false;
                rstLb.Items.Clear();
                rstLstLbl.Visible = false;

                errMsg.Visible = true;
                errMsg.Text = Main.msgGet("ATH_FRONT_314", "Keine Stabbaugruppen");
            }

            // The main front preview is redrawn with an empty parameter item on every branch. The
            // flag is cleared and the pointer closed only after that.
            imageFront(frontFpXr, new DataItem());
            m_defaults_is_running = false;
            DtaFilePointer.close(ref frontFpXr);
        }
        #endregion

    #region Panel Inputs 

        /// <summary>
        /// Handles a panel tab event by key. "infills" stores the newly selected infill, "isPanel"
        /// assigns or clears a panel object on every field of the active infill, and "panEdit"
        /// assigns a newly chosen one. Each branch that changes data ends with panelDefaults, which
        /// refreshes the list and the previews.
        /// </summary>
        void panelAction(string key) {
            #region null checks

            if(m_defaults_is_running) return;

            Ename editObjXe = new Ename();
            DtaFilePointer frontFpXr = new DtaFilePointer();
            if(Main.editObj(ref editObjXe, "FRONT"))
                frontFpXr = DtaFilePointer.open(DtaType.kXref, DtaFilePointer.kReadWrite, editObjXe);

            Ename buildXe = new Ename();
            Main.cfgGet(new object[]{"*FRONT*", "BUILD"}, ref buildXe);
            DtaFilePointer buildFpXe = new DtaFilePointer();
            if(!Ename.isNullOrEmpty(buildXe))
                buildFpXe = DtaFilePointer.open(DtaType.kXref, DtaFilePointer.kReadWrite, buildXe);
            FrontPlusDlg.buildRenumberPrefix(buildFpXe);
            #endregion

        #region Paneelfelder

            // The infill map is rebuilt from the FIELD data on each call and its keys are sorted
            // the same way as in panelDefaults, so a list box index maps to the same key in both
            // methods.
            DataItem infillMap = panelMap(frontFpXr).get("INFILL");
            if(infillMap == null) infillMap = new DataItem();
            object[] infillKys = new object[0];
            infillMap.getKeyList(ref infillKys);
            Array.Sort(infillKys);

            String infillKy = "";
            Main.cfgGet(new object[]{"*FRONT*", "ACT_INFILL"}, ref infillKy);

            Ename infillOb = new Ename();
            if(infillKy.Length > 0) infillMap.get(new object[]{infillKy, "OBJ"}, ref infillOb);

            // refStrs holds the "board datum" strings of the active infill, for example "3 7" for
            // FIELD/3/7.
            String[] refStrs = new String[0];
            infillMap.get(new object[]{infillKy, "REF"}, ref refStrs);

            #endregion

        #region Infill listbox

            if(key == "infills") {
                int index_act = infillsLb.SelectedIndex;

                String infillKy_new = "";
                // A missing selection or an index past the keys stores an empty string as the
                // active infill.
                if(index_act != -1 && infillKys.Length > index_act) infillKy_new = (String) infillKys[index_act];
                Main.cfgSet(new object[]{"*FRONT*", "ACT_INFILL"}, infillKy_new);

                panelDefaults();
            }
        #endregion

        #region Pane

            if(key == "isPanel") {
                if(isPanelChk.Checked) {
                    Ename panelXe = new Ename();
                    // Selection starts from the current panel object and is parented to this
                    // window's handle.
                    panelXe = Ath_Net.LspDlg.ObjSelect("PANEL", infillOb, Handle.ToInt64());

                    // An empty result unchecks the box again, so the checkbox matches the
                    // unchanged field data.
                    if(!Ename.isNullOrEmpty(panelXe)) {
                        foreach(var refStr_datums in refStrs) {
                            // "3 7" splits into board 3 and datum 7 and writes
                            // FIELD/3/7/INFILL/OBJ. A ref string without two numeric parts would
                            // make Convert.ToInt32 or the index access throw.
                            String[] splt = refStr_datums.Split(' ');
                            var boardNbrOdd = Convert.ToInt32(splt[0]);
                            var boardNbrEven = Convert.ToInt32(splt[1]);
                            frontFpXr.lobjSet(new object[]{"FIELD", boardNbrOdd, boardNbrEven, "INFILL", "OBJ"}, panelXe);
                        }
                        panelDefaults();
                    }
                    else isPanelChk.Checked = false;
                }
                else {
                    // Unchecking writes null as the OBJ of every field listed for the active
                    // infill.
                    foreach(var refStr_datums in refStrs) {
                        String[] splt = refStr_datums.Split(' ');
                        var boardNbrOdd = Convert.ToInt32(splt[0]);
                        var boardNbrEven = Convert.ToInt32(splt[1]);
                        frontFpXr.lobjSet(new object[]{"FIELD", boardNbrOdd, boardNbrEven, "INFILL", "OBJ"}, null);
                    }
                    panelDefaults();
                }
            }

            else if(key == "panEdit") {
                Ename panelXe = new Ename();
                panelXe = Ath_Net.LspDlg.ObjSelect("PANEL", infillOb, Handle.ToInt64());

                if(!Ename.isNullOrEmpty(panelXe)) {
                    foreach(var refStr_datums in refStrs) {
                        String[] splt = refStr_datums.Split(' ');
                        var boardNbrOdd = Convert.ToInt32(splt[0]);
                        var boardNbrEven = Convert.ToInt32(splt[1]);
                        frontFpXr.lobjSet(new object[]{"FIELD", boardNbrOdd, boardNbrEven, "INFILL", "OBJ"}, panelXe);
                    }
                    panelDefaults();
                }
            }

            DtaFilePointer.close(ref buildFpXe);
            DtaFilePointer.close(ref frontFpXr);                                
        }

        /// <summary>
        /// Rebuilds the infill list, the panel preview and the front preview. isAct records whether
        /// ACT_INFILL existed in the config, and a repaired key is written back only in that case.
        /// </summary>
        void panelDefaults() {
            #region null checks
            m_defaults_is_running = true;

            Ename editObjXe = new Ename();
            DtaFilePointer frontFpXr = new DtaFilePointer();
            if(Main.editObj(ref editObjXe, "FRONT"))
                frontFpXr = DtaFilePointer.open(DtaType.kXref, DtaFilePointer.kReadWrite, editObjXe);

            Ename buildXe = new Ename();
            Main.cfgGet(new object[]{"*FRONT*", "BUILD"}, ref buildXe);
            DtaFilePointer buildFpXe = new DtaFilePointer();
            if(!Ename.isNullOrEmpty(buildXe))
                buildFpXe = DtaFilePointer.open(DtaType.kXref, DtaFilePointer.kReadWrite, buildXe);
            #endregion
            
        #region Paneelfelder

            DataItem infillMap = panelMap(frontFpXr).get("INFILL");
            if(infillMap == null) infillMap = new DataItem();
            object[] infillKys = new object[0];
            infillMap.getKeyList(ref infillKys);
            Array.Sort(infillKys);

            String infillKy = ""; bool isAct = Main.cfgGet(new object[]{"*FRONT*", "ACT_INFILL"}, ref infillKy);
            // A stored key that no longer exists becomes the first sorted key. For example, keys
            // {"A","B"} with stored "X" give "A". With no keys, the stored value is kept.
            if(infillKys.Length > 0 && !CplArray.Contains(infillKys, infillKy)) infillKy = (String) infillKys[0];
            if(isAct) Main.cfgSet(new object[]{"*FRONT*", "ACT_INFILL"}, infillKy);


            auditBtn.Enabled = false;
            
            infillsLb.Items.Clear();
            Ename infillOb = new Ename();
            // For each infill, the panel object's own pointer is opened only long enough to read
            // NAME and LABEL, and it is closed inside the loop.
            foreach(string infillKy_loop in infillKys) {
           
                string[] refStrs_loop = new String[0]; 
                infillMap.get(new object[]{infillKy_loop, "REF"}, ref refStrs_loop);
                int refCount = refStrs_loop.Length;

                infillOb = new Ename();
                infillMap.get(new object[]{infillKy_loop, "OBJ"}, ref infillOb);
                String nameStr = "";
                String labelStr = "";
                if(!Ename.isNullOrEmpty(infillOb)) {
                    DtaFilePointer panelFpXr = DtaFilePointer.open(DtaType.kXref, DtaFilePointer.kReadWrite, infillOb);
                    panelFpXr.get(new object[]{"", "NAME"}, ref nameStr);
                    panelFpXr.get(new object[]{"", "LABEL"}, ref labelStr);
                    labelStr = Main.bezGet(labelStr);
                    DtaFilePointer.close(ref panelFpXr);
                }
                
                // Row format is count, "x", key, name and label joined by tabs. For example, three
                // fields of key "P1" give "3\tx\tP1 \t<name> \t<label>".
                String lboxItem = refCount.ToString() + "\t" + "x" + "\t" + infillKy_loop + " \t" + nameStr + " \t" + labelStr;
            #endregion

                infillsLb.Items.Add(lboxItem);
            }

            // Without a stored ACT_INFILL, the else branch disables the checkbox and the edit
            // button and hides the preview.
            if(isAct) {
                isPanelChk.Enabled = panEditBtn.Enabled = true;
                // The Contains check keeps IndexOf from running for a key that is not in the list.
                int index_act = CplArray.Contains(infillKys, infillKy) ? CplArray.IndexOf(infillKys, infillKy) : -1;
                if(index_act != -1) infillsLb.SelectedIndex = index_act;
                
              #region Images
                infillOb = new Ename();
                infillMap.get(new object[]{infillKy, "OBJ"}, ref infillOb);

                // The checkbox reflects whether the active infill has an OBJ, and the preview
                // draws that object through its own pointer.
                if(!Ename.isNullOrEmpty(infillOb)) {
                    isPanelChk.Enabled = true; isPanelChk.Checked = true;
                    DtaFilePointer infillFpXr = DtaFilePointer.open(DtaType.kXref, DtaFilePointer.kReadWrite, infillOb);
                    
                    panLabelLbl.Text = Main.lobjLabel(infillOb);
                    panImgDp.Visible = true;
                    panImgDp.gdx().clear();
                    panImgDp.gdx().AddDisplayList(Main.gdx_image_by_type("PANEL", infillFpXr));
                    panImgDp.zoomExtents();
                    
                    DtaFilePointer.close(ref infillFpXr);
                }
                
                else {
                    isPanelChk.Checked = false;
                    panLabelLbl.Text = "";
                    panImgDp.Visible = false;
                }
            }

            else {
                isPanelChk.Checked = false;
                panLabelLbl.Text = "";
                panImgDp.Visible = false;
                isPanelChk.Enabled = false;
                panEditBtn.Enabled = false;
            }

              #endregion

       #endregion
           
           // The front preview gets MODE "PANEL" and, when the active infill has refs, those
           // fields as PANEL_REFS.
           DataItem imgDlgParm = new DataItem();
           imgDlgParm.set("MODE", "PANEL");
           string[] refStr = new string[0];
           if(infillMap.get(new object[]{infillKy, "REF"}, ref refStr))
               imgDlgParm.set("PANEL_REFS", refStr);

           imageFront(frontFpXr, imgDlgParm);
           DtaFilePointer.close(ref buildFpXe);
           DtaFilePointer.close(ref frontFpXr);
           m_defaults_is_running = false;
        }

        /// <summary>
        /// A null pointer returns before clearing, so the old drawing stays. Otherwise the display
        /// list is cleared, redrawn through FrontDlg.cpl_dcl_image_front and invalidated so it
        /// repaints.
        /// </summary>
        public void imageFront(DtaFilePointer editObj, DataItem parm) {
            if(editObj == null) return;

            imgDp.gdx().clear();
            FrontDlg.cpl_dcl_image_front(imgDp.gdx(), editObj, parm, null);
            imgDp.Invalidate();
        }
        #endregion
        
    #region tables
        /// <summary>
        /// Maps mullion type keys to display text. INT appears only when its count is above zero,
        /// OUT always appears, and each sorted DIFFER key is labelled "Pfosten &lt;key&gt;". For
        /// example, an INT count of 0 and DIFFER {2,1} give OUT, 1 and 2.
        /// </summary>
        public static DataItem mullionTypes(DtaFilePointer obj) {
            int intNbr = 0;
            obj.lobjGet(new object[]{"MULLION", "INT", "NBR"}, ref intNbr);
            
            DataItem map = new DataItem();
            if(0 < intNbr) map.set("INT", Main.msgGet("ATH_FRONT_064", "Zwischenpfosten"));
            map.set("OUT", Main.msgGet("ATH_FRONT_065", "Aussenpfosten"));

            object[] differ_kys = new object[0];
            obj.dir(new object[]{"MULLION", "DIFFER"}, ref differ_kys);
            if(differ_kys.Length > 0) Array.Sort(differ_kys);
            foreach(var ky_loop in differ_kys) map.set(ky_loop, Main.msgGet("ATH_FRONT_118", "Pfosten") + " " + ky_loop.ToString());

            return map;
        }

        /// <summary>
        /// Works like mullionTypes, but INT, HEAD and SILL are each gated by their own count, and a
        /// null pointer yields an empty map.
        /// </summary>
        public static DataItem transomTypes(DtaFilePointer obj) {
            if(obj == null) return new DataItem();
            
            int intNbr = 0;
            obj.lobjGet(new object[]{"TRANSOM", "INT", "NBR"}, ref intNbr);
            int headNbr = 0;
            obj.lobjGet(new object[]{"TRANSOM", "HEAD", "NBR"}, ref headNbr);
            int sillNbr = 0;
            obj.lobjGet(new object[]{"TRANSOM", "SILL", "NBR"}, ref sillNbr);
            
            DataItem map = new DataItem();
            if(0 < intNbr)  map.set("INT",  Main.msgGet("ATH_FRONT_003", "Riegel"));
            if(0 < headNbr) map.set("HEAD", Main.msgGet("ATH_FRONT_012", "Kopfpunktriegel"));
            if(0 < sillNbr) map.set("SILL", Main.msgGet("ATH_FRONT_013", "Fusspunktriegel"));

            object[] differ_kys = new object[0];
            obj.dir(new object[]{"TRANSOM", "DIFFER"}, ref differ_kys);
            if(differ_kys.Length > 0) Array.Sort(differ_kys);
            foreach(var ky_loop in differ_kys) map.set(ky_loop, Main.msgGet("ATH_FRONT_003", "Riegel") + " " + ky_loop.ToString());
            return map;
        }

        /// <summary>
        /// A join type is offered only when cfgDir finds its config node under "*FRONT_NODES*". kys
        /// is reset before each lookup.
        /// </summary>
        public static DataItem joinTypes() {
            DataItem map = new DataItem();

            object[] kys = new object[0];
            if(Main.cfgDir(new object[]{"*FRONT_NODES*", "T_JOIN"}, ref kys))
                map.set("T", Main.msgGet("QUAVANOR3D_005", "T-Stoss"));

            kys = new object[0];
            if(Main.cfgDir(new object[]{"*FRONT_NODES*", "L_JOIN"}, ref kys))
                map.set("L", Main.msgGet("QUAVANOR3D_006", "L-Stoss"));

            kys = new object[0];
            if(Main.cfgDir(new object[]{"*FRONT_NODES*", "I_JOIN"}, ref kys))
                map.set("I", Main.msgGet("QUAVANOR3D_007", "I-Stoss"));

            return map;
        }

        /// <summary>
        /// Fixed two-entry map of bar kinds to display text.
        /// </summary>
        public static DataItem barTypes() {
            DataItem map = new DataItem();
            map.set("BAR", Main.msgGet("ATH_FRONT_043", "Profil"));
            map.set("GLAZING", Main.msgGet("ATH_FRONT_039", "Verglasung"));
           return map;
        }
        #endregion

    #region Static
        /// <summary>
        /// Collects the renumber prefixes in a fixed order and skips any that lobjGet does not
        /// find, so the result has between zero and seven entries. A null pointer gives an empty
        /// array.
        /// </summary>
        public static string[] buildRenumberPrefix(DtaFilePointer buildFpXr) {
            var ret = new string[0];
            if(buildFpXr == null) return ret;

            string itemSt = "";
            if(buildFpXr.lobjGet(new object[]{"RENUMBER", "PANEL", "PREFIX"}, ref itemSt))                  ret = CplArray.Append(ret, itemSt);
            if(buildFpXr.lobjGet(new object[]{"RENUMBER", "FRAME", "PREFIX"}, ref itemSt))                  ret = CplArray.Append(ret, itemSt);
            if(buildFpXr.lobjGet(new object[]{"RENUMBER", "RECEPTOR", "BAR", "PREFIX"}, ref itemSt))        ret = CplArray.Append(ret, itemSt);
            if(buildFpXr.lobjGet(new object[]{"RENUMBER", "MULLION", "BAR", "PREFIX"}, ref itemSt))         ret = CplArray.Append(ret, itemSt);
            if(buildFpXr.lobjGet(new object[]{"RENUMBER", "MULLION", "GLAZING", "PREFIX"}, ref itemSt))     ret = CplArray.Append(ret, itemSt);
            if(buildFpXr.lobjGet(new object[]{"RENUMBER", "TRANSOM", "BAR", "PREFIX"}, ref itemSt))         ret = CplArray.Append(ret, itemSt);
            if(buildFpXr.lobjGet(new object[]{"RENUMBER", "TRANSOM", "GLAZING", "PREFIX"}, ref itemSt))     ret = CplArray.Append(ret, itemSt);
            return ret;
        }

        /// <summary>
        /// Copies only receptors whose NBR is exactly 1, with NBR set to 1 and OBJ added when
        /// present. Counts of 0 or more than 1 are left out.
        /// </summary>
        public static DataItem receptorMap(DtaFilePointer objFpXr) {
            DataItem map = new DataItem();
            if(objFpXr == null) return map;

            object[] receptorNbrs = new object[0];
            if(objFpXr != null) objFpXr.dir("RECEPTOR", ref receptorNbrs);
            foreach(string receptorNbr in receptorNbrs) {
                int receptorCount = 0;
                ((DtaFilePointer) objFpXr).lobjGet(new object[]{"RECEPTOR", receptorNbr, "NBR"}, ref receptorCount);
                if(receptorCount == 1) {
                    map.set(new object[]{receptorNbr, "NBR"}, 1);
                    Ename receptorObj = new Ename();
                    if(objFpXr.get(new object[]{"RECEPTOR", receptorNbr, "OBJ"}, ref receptorObj))
                        map.set(new object[]{receptorNbr, "OBJ"}, receptorObj);
                }
            }
            return map;
        }

        /// <summary>
        /// Walks FIELD/&lt;board&gt;/&lt;datum&gt;. Fields with INFILL are grouped under
        /// INFILL/&lt;name&gt;, and each one appends "board datum" to REF. Other fields with FRAME
        /// go under ELEM/"board datum"/OBJ. A null pointer yields an empty map.
        /// </summary>
        public static DataItem panelMap(DtaFilePointer objFpXr) {
            DataItem map = new DataItem();

          #region Paneelfelder / Elementfelder

            object[] boardNbrs = new object[0];
            if(objFpXr != null) objFpXr.dir("FIELD", ref boardNbrs);
            // The foreach casts each key to int, so FIELD children and their datum children must
            // be integers.
            foreach(int boardNbr_loop in boardNbrs) {
                object[] datumNbrs = new object[0];
                if(objFpXr != null) objFpXr.dir(new object[]{"FIELD", boardNbr_loop}, ref datumNbrs);
                foreach(int datumNbr_loop in datumNbrs) {
                    String boardNbr_datuNbr = boardNbr_loop.ToString() + " " + datumNbr_loop.ToString();

                    object[] infillKys = new object[0];
                    if(objFpXr != null) objFpXr.dir(new object[]{"FIELD", boardNbr_loop, datumNbr_loop, "INFILL"}, ref infillKys);

                    object[] frameKys = new object[0];
                    if(objFpXr != null) objFpXr.dir(new object[]{"FIELD", boardNbr_loop, datumNbr_loop, "FRAME"}, ref frameKys);

                    if(infillKys.Length > 0) {
                        string nameSt = ""; objFpXr.lobjGet(new object[]{"FIELD", boardNbr_loop, datumNbr_loop, "INFILL", "NAME"}, ref nameSt);
                        Ename anyOb = new Ename(); objFpXr.get(new object[]{"FIELD", boardNbr_loop, datumNbr_loop, "INFILL", "OBJ"}, ref anyOb);
                        // Fields sharing a name overwrite OBJ, so the last field walked decides
                        // it. An empty object is stored as null.
                        map.set(new object[]{"INFILL", nameSt, "OBJ"}, Ename.isNullOrEmpty(anyOb) ? null : anyOb);

                        string[] refStrs = new string[0];
                        map.get(new object[]{"INFILL", nameSt, "REF"}, ref refStrs);
                        // Fields (1,2) and (1,3) both named "P1" give REF ["1 2","1 3"], which
                        // panelAction later splits back into keys.
                        refStrs = CplArray.Append(refStrs, boardNbr_datuNbr);
                        map.set(new object[]{"INFILL", nameSt, "REF"}, refStrs.Length == 0 ? null : refStrs);
                    }
                    else if(frameKys.Length > 0) {
                        // Frame fields are keyed by their own "board datum" string, so each one
                        // gets its own entry.
                        Ename anyOb = new Ename(); objFpXr.get(new object[]{"FIELD", boardNbr_loop, datumNbr_loop, "FRAME", "OBJ"}, ref anyOb);
                        map.set(new object[]{"ELEM", boardNbr_datuNbr, "OBJ"}, Ename.isNullOrEmpty(anyOb) ? null : anyOb);
                    }
                }
            }
            #endregion
            
           return map;
        }
        #endregion       
    }
}
