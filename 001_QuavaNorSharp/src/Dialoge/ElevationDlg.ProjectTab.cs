/*
 * Handles the project and renumbering controls of ElevationDlg. Most handlers find the selected
 * elevation from the *ELEVATION* config entries, using either OBJ or the ACT tree index. They open
 * that elevation's record through DtaFilePointer, change it and close it again. Lot edits
 * (removing the active lot, or changing its position or count) write to the BUILD/<lot> subtree
 * and then call projectDefaults, which rebuilds every label, list and enabled state from the
 * stored data. projectDefaults sets m_defaults_is_running while it writes to the controls, and
 * every handler except applyBtn_Click and resetBtn_Click returns at once while it is set, so these
 * updates are not written back. The prefix handlers store trimmed text under RENUMBER, and
 * resetBtn_Click clears that subtree.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Cpl_Net;

using QuavaNorSharp.Basics;
using QuavaNorSharp.Controls;

namespace QuavaNorSharp.Dialoge
{
    public partial class ElevationDlg : CplForm
    {
        void remBtn2_Click(object sender, EventArgs e)
        {
            // Ignored while projectDefaults is rebuilding the controls.
            if (m_defaults_is_running) return;

            Ename o_elevation = new Ename();
            // The elevation comes from the config entry OBJ; when it is empty, the code goes on
            // with an unopened default DtaFilePointer.
            Cpl_Net.Main.cfgGet(new object[] { "*ELEVATION*", "OBJ" }, ref o_elevation);

            DtaFilePointer o_dw_elevation = new DtaFilePointer();
            if (!Ename.isNullOrEmpty(o_elevation))
                o_dw_elevation = DtaFilePointer.open(
                    DtaType.ELEVATION,
                    DtaFilePointer.kReadWrite,
                    o_elevation);

            Ename o_project = new Ename();
            o_dw_elevation.get("PROJECT", ref o_project);
            Ename o_lot = new Ename();
            // The lot to remove is the active one stored under ACT_LOT in the config.
            Cpl_Net.Main.cfgGet(new object[] { "*ELEVATION*", "ACT_LOT" }, ref o_lot);
            string cpos = "";
            if (!Ename.isNullOrEmpty(o_lot))
                o_dw_elevation.get(new object[] { "BUILD", o_lot, "CPOS" }, ref cpos);

            // Writing null into BUILD/<lot> replaces the lot's entry, including its NBR and CPOS,
            // in this elevation's record.
            o_dw_elevation.set(new object[] { "BUILD", o_lot }, null); 

            DtaFilePointer o_dw_lot = new DtaFilePointer();
            string[] rem_o_lots_ret;
            if (!Ename.isNullOrEmpty(o_lot))
            {
                // The lot has its own record that lists its elevations under EL; this elevation is
                // taken out of that list so that both records agree.
                o_dw_lot = DtaFilePointer.open(
                    DtaType.ELEVATION,
                    DtaFilePointer.kReadWrite,
                    o_lot);

                Ename[] o_els = new Ename[0];
                o_dw_lot.get("EL", ref o_els);
                o_els = CplArray.Remove(o_els, o_elevation);
                o_dw_lot.lobjSet("EL", o_els); 
                DtaFilePointer.close(ref o_dw_lot);
            }

            rem_o_lots_ret = new string[0];           
            // The position read before the BUILD entry was cleared is passed to buildPositionRem
            // for the project; rem_o_lots_ret is filled by the call but not read here.
            Cpl_Net.Main.buildPositionRem(ref rem_o_lots_ret, o_project, cpos);

            // elevationBuildChk and the refresh run while o_dw_elevation is still open; the record
            // is closed last.
            Cpl_Net.Main.elevationBuildChk(o_elevation);
            projectDefaults();

            DtaFilePointer.close(ref o_dw_elevation);
        }

        void positionTb_Validating(object sender, CancelEventArgs e)
        {
            // Returns while projectDefaults sets positionTb.Text, so the refresh does not write a
            // position back.
            if (m_defaults_is_running) return;

            Ename o_elevation = new Ename();
            Cpl_Net.Main.cfgGet(new object[] { "*ELEVATION*", "OBJ" }, ref o_elevation);

            DtaFilePointer o_dw_elevation = new DtaFilePointer();
            if (!Ename.isNullOrEmpty(o_elevation))
                o_dw_elevation = DtaFilePointer.open(
                    DtaType.ELEVATION,
                    DtaFilePointer.kReadWrite,
                    o_elevation);

            Ename o_project = new Ename();
            o_dw_elevation.get("PROJECT", ref o_project);
            Ename o_lot = new Ename();
            Cpl_Net.Main.cfgGet(new object[] { "*ELEVATION*", "ACT_LOT" }, ref o_lot);
            string cpos = "";
            if (!Ename.isNullOrEmpty(o_lot))
                o_dw_elevation.get(new object[] { "BUILD", o_lot, "CPOS" }, ref cpos);

            string[] rem_o_lots_ret = new string[0];
            // The current position goes to buildPositionRem before buildPositionChk sees the new
            // one; this happens on every validation, also when the text is unchanged.
            Cpl_Net.Main.buildPositionRem(ref rem_o_lots_ret, o_project, cpos);

            string new_cpos = positionTb.Text.Trim();
            // An empty box keeps the old position: text "  " trims to "" and new_cpos becomes
            // cpos.
            new_cpos = new_cpos.Length == 0 ? cpos : new_cpos;
            // buildPositionChk takes new_cpos by ref and can change it before it is compared with
            // the old value.
            Cpl_Net.Main.buildPositionChk(ref new_cpos, o_project, "ELEVATION");

            // Only a changed position is stored and triggers a refresh.
            if (new_cpos != cpos)
            {
                o_dw_elevation.set(new object[] { "BUILD", o_lot, "CPOS" }, new_cpos);
                projectDefaults();
            }

            DtaFilePointer.close(ref o_dw_elevation);
        }

        void nbrTb_Validating(object sender, CancelEventArgs e)
        {
            if (m_defaults_is_running) return;

            Ename o_elevation = new Ename();
            Cpl_Net.Main.cfgGet(new object[] { "*ELEVATION*", "OBJ" }, ref o_elevation);

            DtaFilePointer o_dw_elevation = new DtaFilePointer();
            if (!Ename.isNullOrEmpty(o_elevation))
                o_dw_elevation = DtaFilePointer.open(
                    DtaType.ELEVATION,
                    DtaFilePointer.kReadWrite,
                    o_elevation);

            // o_bim_lots maps each lot to the BIMs whose BUILD entry names it, rebuilt from every
            // BIM of the elevation; BIMs b1 and b2 with BUILD = L1 give L1 → [b1, b2].
            DataItem o_bim_lots = new DataItem();
            Ename[] o_bims = new Ename[0];
            o_dw_elevation.get("BIM", ref o_bims);
            foreach (Ename o_bim in o_bims)
            {
                DtaFilePointer o_dw_bim = DtaFilePointer.open(DtaType.BIM,
                    DtaFilePointer.kReadWrite,
                    o_bim);

                Ename o_bim_lot = new Ename();
                o_dw_bim.get("BUILD", ref o_bim_lot);

                Ename[] o_lot_bims = new Ename[0];
                o_bim_lots.get(o_bim_lot, ref o_lot_bims);
                // Read, append and write back, starting from the empty array above when the lot
                // has no list yet.
                o_bim_lots.set(o_bim_lot, CplArray.Append(o_lot_bims, o_bim));

                DtaFilePointer.close(ref o_dw_bim);
            }

            Ename o_lot = new Ename();
            Cpl_Net.Main.cfgGet(new object[] { "*ELEVATION*", "ACT_LOT" }, ref o_lot);
            int nbr = 0;
            if (!Ename.isNullOrEmpty(o_lot))
                o_dw_elevation.get(new object[] { "BUILD", o_lot, "NBR" }, ref nbr);

            Ename[] o_bims_in_lot = new Ename[0];
            o_bim_lots.get(o_lot, ref o_bims_in_lot);

            // The count can't drop below the number of BIMs already in the active lot: with 3 BIMs
            // in the lot and 1 typed, new_nbr becomes 3.
            int nbr_bims = o_bims_in_lot.Length;
            int new_nbr = nbr;
            nbrTb.getVal(ref new_nbr);
            new_nbr = Math.Max(new_nbr, nbr_bims);
            // The clamped value is written back into the box even when nothing is stored.
            nbrTb.setVal(new_nbr);

            if (new_nbr != nbr)
            {
                // Only a changed count is stored; elevationBuildChk and projectDefaults then run
                // with the elevation still open.
                o_dw_elevation.set(new object[] { "BUILD", o_lot, "NBR" }, new_nbr);
                Cpl_Net.Main.elevationBuildChk(o_elevation);
                projectDefaults();

                // update also the other definition of the project
                Ename o_project = new Ename();
                o_dw_elevation.get("PROJECT", ref o_project);
                if (!Ename.isNullOrEmpty(o_project))
                {
                    // The project's GUID is read from its own ELEVATION record, which is closed at
                    // once; only the two GUIDs are passed on to logi2ElevationSetNbr.
                    DtaFilePointer o_dw_project = DtaFilePointer.open(
                DtaType.ELEVATION,
                DtaFilePointer.kReadWrite,
                o_project);
                    string project_guid = "";
                    o_dw_project.get("GUID", ref project_guid);
                    DtaFilePointer.close(ref o_dw_project);

                    string elevation_guid = "";
                    o_dw_elevation.get("GUID", ref elevation_guid);

                    Cpl_Net.Main.logi2ElevationSetNbr(
                        project_guid,
                        elevation_guid,
                        new_nbr);

                    string versionguid = "";
                    // If the config holds a VERSIONGUID for this project and elevation pair, it is
                    // copied into the elevation record; otherwise the stored VERSIONGUID is left
                    // as it is.
                    if (Cpl_Net.Main.cfgGet(new object[] {
                            "*LOGI_PROJECT*",
                            project_guid,
                            elevation_guid,
                            "VERSIONGUID"},
                                    ref versionguid))
                        o_dw_elevation.set("VERSIONGUID", versionguid);


                }
            }

            DtaFilePointer.close(ref o_dw_elevation);
        }

        void bimPosCb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;
        }

        void projectDefaults()
        {
            // Stays set for the whole method so that the handlers ignore the control changes made
            // here; it is cleared at the end.
            m_defaults_is_running = true;

            int iInd = 0;
            // ACT holds the index of the selected tree entry, clamped below to [0, count-1]. With
            // an empty tree, Min(n,-1) gives -1 and Max(0,-1) gives 0, and the length check then
            // leaves oEname empty.
            Cpl_Net.Main.cfgGet(new object[] { "*ELEVATION*", "ACT" }, ref iInd);


            // convert TreeViewItem in Ename
            Ename[] es_treeNode = new Ename[lstTv._treeMap.Values.Count];
            // check indix
            iInd = Math.Max(0, Math.Min(iInd, es_treeNode.Length - 1));
            // data aus der Map übergeben
            lstTv._treeMap.Values.CopyTo(es_treeNode, 0);

            Ename oEname = new Ename();
            // The tree map's values are indexed in their enumeration order, so ACT has to follow
            // that same order.
            if (es_treeNode != null && es_treeNode.Length > iInd) oEname = es_treeNode[iInd];

            DtaFilePointer o_wc = new DtaFilePointer();
            if (!Ename.isNullOrEmpty(oEname))
                o_wc = DtaFilePointer.open(DtaType.ELEVATION, DtaFilePointer.kReadWrite, oEname);

            string type = "";
            // TYPE and SUBTYPE sit under the empty-string key of the record; a TYPE of PROJECT
            // puts the tab into a read-only project view.
            o_wc.get(new object[] { "", "TYPE" }, ref type);
            int iDbxCol = 33676;

            // guid
            string selevation_guid = "";
            o_wc.get("GUID", ref selevation_guid);

            bool guid_is_empty = selevation_guid.Length == 0;

            string subtype = "";
            o_wc.get(new object[] { "", "SUBTYPE" }, ref subtype);
            // The add button shows the change text only for a LOGI_ELEM entry that already has a
            // GUID; msgGet looks up the text by key, with the second argument as fallback.
            if (subtype == "LOGI_ELEM" && !guid_is_empty)
            {
                addBtn.Text = Cpl_Net.Main.msgGet("ATH_CS_BIM_008", "Ändern");
            }
            else
            {
                addBtn.Text = Cpl_Net.Main.msgGet("ATH_STAIR_134", "Hinzu");
            }

            Ename oProject  = new Ename();
            string name  = "";
            string label = "";
            string offer = "";
            object[] o_builds = new object[0];
            Ename oAct_build = new Ename();
            string lotName = "";
            string lotLabel = "";

            DataItem oBimLotsDI = new DataItem();

            int elevation_number = 0;
            // A project record supplies its own name, label and offer; o_builds stays empty, so
            // the lot list below ends up empty.
            if (type == "PROJECT")
            {
                o_wc.get("NAME", ref name);
                o_wc.get("LABEL", ref label);
                o_wc.get("OFFER", ref offer);
            }
            else
            {
                // The same lot-to-BIM map as in nbrTb_Validating, used below to count the BIMs of
                // the active lot.
                Ename[] o_bims = new Ename[0];
                o_wc.get("BIM", ref o_bims);
                foreach (Ename o_bim in o_bims)
                {
                    DtaFilePointer o_dw_bim = DtaFilePointer.open(DtaType.BIM,
                        DtaFilePointer.kReadWrite,
                        o_bim);

                    Ename o_bim_lot = new Ename();
                    o_dw_bim.get("BUILD", ref o_bim_lot);

                    Ename[] o_lot_bims = new Ename[0];
                    oBimLotsDI.get(o_bim_lot, ref o_lot_bims);
                    oBimLotsDI.set(o_bim_lot, CplArray.Append(o_lot_bims, o_bim));

                    DtaFilePointer.close(ref o_dw_bim);
                }

                DtaFilePointer o_dw_group = new DtaFilePointer();
                if (!Ename.isNullOrEmpty(oEname))
                    o_dw_group = DtaFilePointer.open(DtaType.BIM, DtaFilePointer.kReadWrite, oEname);
                DtaFilePointer.close(ref o_dw_group);

                // For an elevation, name, label and offer come from its project record and stay
                // empty when no project is set.
                o_wc.get("PROJECT", ref oProject);

                name = "";
                label = "";
                DtaFilePointer o_dw_project = new DtaFilePointer();
                if (!Ename.isNullOrEmpty(oProject))
                {
                    o_dw_project = DtaFilePointer.open(DtaType.ELEVATION, DtaFilePointer.kReadWrite, oProject);

                    o_dw_project.get("NAME", ref name);
                    o_dw_project.get("LABEL", ref label);
                    o_dw_project.get("OFFER", ref offer);

                    DtaFilePointer.close(ref o_dw_project);
                }

                if (o_wc != null)
                    o_wc.dir("BUILD", ref o_builds);

                Cpl_Net.Main.cfgGet(new object[] { "*ELEVATION*", "ACT_LOT" }, ref oAct_build);
                // A stored active lot that does not belong to this elevation falls back to the
                // first lot. With no lots, the configured value is kept. Either way the result is
                // written back to ACT_LOT so that the other handlers use the same lot.
                if (!CplArray.Contains(o_builds, oAct_build) && o_builds.Length > 0)
                    oAct_build = (Ename)o_builds[0];

                elevation_number = 0;
                Cpl_Net.Main.cfgSet(new object[] { "*ELEVATION*", "ACT_LOT" }, oAct_build);

                // elevation_number is the sum of NBR over all lots: lots with NBR 2 and 3 give 5,
                // which is shown in totalLbl.
                for (int i = 0; i < o_builds.Length; ++i)
                {
                    int buildNbr = 0;
                    o_wc.get(new object[] { "BUILD", o_builds[i], "NBR" }, ref buildNbr);
                    elevation_number += buildNbr;
                }
            }

            // list populating
            bindsLb.Items.Clear();
            // Each lot becomes one row of NBR, CPOS, name and label separated by tabs; name and
            // label come from the lot's own record and stay empty for a lot equal to the project.
            foreach (Ename oBuild in o_builds)
            {
                lotName = lotLabel = "";
                if (!object.Equals(oBuild, oProject))
                {
                    DtaFilePointer o_dw_build = DtaFilePointer.open(DtaType.ELEVATION, DtaFilePointer.kReadWrite, oBuild);
                    o_dw_build.get("NAME", ref lotName);
                    o_dw_build.get("LABEL", ref lotLabel);
                    DtaFilePointer.close(ref o_dw_build);
                }

                int nbr = 0;
                o_wc.get(new object[] { "BUILD", oBuild, "NBR" }, ref nbr);

                string cpos = "";
                o_wc.get(new object[] { "BUILD", oBuild, "CPOS" }, ref cpos);

                String liststring = nbr + " " + "\t" + cpos + " " + "\t" + lotName + " " + "\t" + Cpl_Net.Main.bezGet(lotLabel);
                bindsLb.Items.Add(liststring);
            }

            // The TOTAL labels stay hidden unless a TOTAL value is found further down.
            totalLbl2.Visible = false;
            totalLbl3.Visible = false;

            // Project view: lot editing is switched off and only the project fields are filled.
            if (type == "PROJECT")
            {
                remBtn2.Enabled = false;
                bindsLb.Enabled = false;
                positionTb.Text = "";
                positionTb.Enabled = false;
                nbrTb.Text = "";
                bimNbrLbl.Text = "";
                nbrTb.Enabled = false;
                totalLbl.Text = "";
                addBtn.Enabled = false;

                lotNameLbl.Text = "";
                lotLabelLbl.Text = "";

                projectNameLbl.Text = name;
                projectLabelLbl.Text = Cpl_Net.Main.bezGet(label);
                lotNameLbl.Text = lotName;
                lotLabelLbl.Text = Cpl_Net.Main.bezGet(lotLabel);
                offerLbl.Text = offer;
                labelLbl.Text = "";

                bimPosCb.Enabled = false;
            }
            else if (!Ename.isNullOrEmpty(oAct_build))
            {
                // Selects the row of the active lot; handlers raised by this see
                // m_defaults_is_running set.
                int iIndex = CplArray.Contains(o_builds, oAct_build) ? CplArray.IndexOf(o_builds, oAct_build) : -1;
                if (iIndex != -1)
                {
                    bindsLb.SelectedIndex = iIndex;
                }

                int lotNbr = 0;
                o_wc.get(new object[] { "BUILD", oAct_build, "NBR" }, ref lotNbr);

                string cpos = "";
                o_wc.get(new object[] { "BUILD", oAct_build, "CPOS" }, ref cpos);

                Ename[] bims = new Ename[0];
                oBimLotsDI.get(oAct_build, ref bims);
                // total is the number of BIMs whose BUILD entry names the active lot.
                int total = bims.Length ;

                string tag = "";
                o_wc.get("TAG", ref tag);

                DataItem bpos_gen = o_wc.get("GEN");
                if (bpos_gen == null)
                    bpos_gen = new DataItem();

                // TXTGEN is set to a fixed value on the GEN item before objLabel builds the label
                // text from it; a missing GEN gets a new empty item.
                bpos_gen.set("TXTGEN", iDbxCol);
                string labelStr = Cpl_Net.Main.objLabel(bpos_gen);

                string[] cposBimsList =  new string[0];
                // Collects the CPOS of each BIM in the lot that has one and skips the rest. The
                // list is then sorted with the default string comparer, filled into the combo box,
                // and its first entry is selected.
                foreach (Ename bim in bims)
                {
                    DtaFilePointer o_dw_bim = DtaFilePointer.open(DtaType.BIM,
                        DtaFilePointer.kReadWrite,
                        bim);

                    string cposBim = "";
                    if (o_dw_bim.get("CPOS", ref cposBim))
                            cposBimsList = CplArray.InsertAt(cposBimsList, 0, cposBim); 

                    DtaFilePointer.close(ref o_dw_bim);
                }

                System.Array.Sort(cposBimsList);
                bimPosCb.Items.Clear();
                foreach (string c in cposBimsList)
                    bimPosCb.Items.Add(c);
                bimPosCb.Enabled = cposBimsList.Length> 0;
                if (cposBimsList.Length > 0)
                    bimPosCb.SelectedIndex = 0;

                labelLbl.Text = tag + " " + labelStr;

                lotName = lotLabel = "";
                if (!oAct_build.Equals(oProject))
                {
                    DtaFilePointer o_dw_build = DtaFilePointer.open(DtaType.ELEVATION, DtaFilePointer.kReadWrite, oAct_build);
                    o_dw_build.get("NAME", ref lotName);
                    o_dw_build.get("LABEL", ref lotLabel);
                    string lotType = "";
                    o_dw_build.get(new object[] { "", "TYPE" }, ref lotType);
                        
                    // lbl11 is set only for LOT and GROUP; any other type leaves its previous
                    // text.
                    switch(lotType){
                        case "LOT":
                            lbl11.Text = Cpl_Net.Main.msgGet("ATH_BUILD_033", "Teilauftrag");

                            break;
                        case "GROUP":
                            lbl11.Text = Cpl_Net.Main.msgGet("ATH_BUILD_052", "Gruppe");
                            break;
                    }

                    DtaFilePointer.close(ref o_dw_build);
                }

                projectNameLbl.Text = name;
                projectLabelLbl.Text = Cpl_Net.Main.bezGet(label);
                lotNameLbl.Text = lotName;
                lotLabelLbl.Text = lotLabel;
                offerLbl.Text = offer;
                nbrTb.setVal(lotNbr);
                bimNbrLbl.Text = (total == 0) ? "" : total.ToString();
                positionTb.Text = cpos;
                // The position can be edited only while the lot's count differs from its BIM
                // count, for example NBR 4 with 3 BIMs; with 3 and 3 it is locked.
                positionTb.Enabled = (lotNbr != total);
                // Removing is allowed only for a lot without BIMs, and only when the elevation has
                // more than one lot.
                remBtn2.Enabled = total > 0 || o_builds.Length == 1 ? false : true;
                bindsLb.Enabled = true;
                totalLbl.Text = elevation_number.ToString();

                // The selected entry is opened a second time, as BIM data, to look for TOTAL; when
                // it is found, both total labels are shown with that value.
                DtaFilePointer o_dw_build2 = new DtaFilePointer();
                    if (!Ename.isNullOrEmpty(oEname))
                        o_dw_build2 = DtaFilePointer.open(DtaType.BIM, DtaFilePointer.kReadWrite, oEname);
                    int all_elevations = 0;

                    {
                        if (o_dw_build2.get("TOTAL", ref all_elevations))
                        {
                            totalLbl2.Visible = true;
                            totalLbl3.Visible = true;
                            totalLbl3.Text = all_elevations.ToString();
                        }
                        DtaFilePointer.close(ref o_dw_build2);
                    }


                    // For LOGI_ELEM entries, adding and changing the count both depend on
                    // logi2ProjectAvailable for the project; all other entries allow both.
                    if ( subtype == "LOGI_ELEM")
                    {
                        addBtn.Enabled = cpl.logi2ProjectAvailable(oProject);
                        nbrTb.Enabled = cpl.logi2ProjectAvailable(oProject);
                    }
                    else
                    {
                        addBtn.Enabled = true;
                        nbrTb.Enabled = true;
                    }
            }
            else
            {
                // No active lot: everything is cleared and disabled, except add, which stays
                // enabled when an elevation is selected.
                projectNameLbl.Text = "";
                projectLabelLbl.Text = "";
                offerLbl.Text = "";
                lotNameLbl.Text = "";
                lotLabelLbl.Text = "";
                remBtn2.Enabled = false;
                addBtn.Enabled = !Ename.isNullOrEmpty(oEname);
                bindsLb.Enabled = false;
                positionTb.Text = "";
                positionTb.Enabled = false;
                nbrTb.Text = "";
                bimNbrLbl.Text = "";
                nbrTb.Enabled = false;
                totalLbl.Text = "";
                bimPosCb.Enabled = false;
                labelLbl.Text = "";
            }

            // o_wc is closed only after all reads, and the flag is reset last so that the handlers
            // respond again.
            DtaFilePointer.close(ref o_wc);

            m_defaults_is_running = false;
        }

        void mullionBarPrefixTb_Validating(object sender, CancelEventArgs e)
        {
            // These prefix handlers find the elevation through the ACT tree index, as
            // projectDefaults does, not through the OBJ config entry.
            if (m_defaults_is_running) return;

            int iInd = 0;
            Cpl_Net.Main.cfgGet(new object[] { "*ELEVATION*", "ACT" }, ref iInd);

            // convert TreeViewItem in Ename
            Ename[] es_treeNode = new Ename[lstTv._treeMap.Values.Count];
            // check indix
            iInd = Math.Max(0, Math.Min(iInd, es_treeNode.Length - 1));
            // data aus der Map übergeben
            lstTv._treeMap.Values.CopyTo(es_treeNode, 0);

            Ename oEname = new Ename();
            if (es_treeNode != null && es_treeNode.Length > iInd) oEname = es_treeNode[iInd];

            DtaFilePointer o_wc = new DtaFilePointer();
            if (!Ename.isNullOrEmpty(oEname))
                o_wc = DtaFilePointer.open(DtaType.ELEVATION, DtaFilePointer.kReadWrite, oEname);

            // The trimmed text is stored under RENUMBER/MULLION/BAR/PREFIX and also put back into
            // the box; an empty box stores an empty prefix.
            string prefix = mullionBarPrefixTb.Text.Trim();

            o_wc.set(new object[] { "RENUMBER", "MULLION", "BAR", "PREFIX" }, prefix);
            mullionBarPrefixTb.Text = prefix;

            DtaFilePointer.close(ref o_wc);
        }

        void mullionGlazingPrefixTb_Validating(object sender, CancelEventArgs e)
        {
            // Ignored while projectDefaults is filling the prefix boxes.
            if (m_defaults_is_running) return;

            int iInd = 0;
            Cpl_Net.Main.cfgGet(new object[] { "*ELEVATION*", "ACT" }, ref iInd);

            // convert TreeViewItem in Ename
            Ename[] es_treeNode = new Ename[lstTv._treeMap.Values.Count];
            // check indix
            iInd = Math.Max(0, Math.Min(iInd, es_treeNode.Length - 1));
            // data aus der Map übergeben
            lstTv._treeMap.Values.CopyTo(es_treeNode, 0);

            Ename oEname = new Ename();
            if (es_treeNode != null && es_treeNode.Length > iInd) oEname = es_treeNode[iInd];

            DtaFilePointer o_wc = new DtaFilePointer();
            if (!Ename.isNullOrEmpty(oEname))
                o_wc = DtaFilePointer.open(DtaType.ELEVATION, DtaFilePointer.kReadWrite, oEname);

            string prefix = mullionGlazingPrefixTb.Text.Trim();

            // Same flow as the mullion bar prefix, stored under the GLAZING branch of MULLION.
            o_wc.set(new object[] { "RENUMBER", "MULLION", "GLAZING", "PREFIX" }, prefix);
            mullionGlazingPrefixTb.Text = prefix;

            DtaFilePointer.close(ref o_wc);
        }

        void transomBarPrefixTb_Validating(object sender, CancelEventArgs e)
        {
            // Ignored while projectDefaults is filling the prefix boxes.
            if (m_defaults_is_running) return;

            int iInd = 0;
            Cpl_Net.Main.cfgGet(new object[] { "*ELEVATION*", "ACT" }, ref iInd);

            // convert TreeViewItem in Ename
            Ename[] es_treeNode = new Ename[lstTv._treeMap.Values.Count];
            // check indix
            iInd = Math.Max(0, Math.Min(iInd, es_treeNode.Length - 1));
            // data aus der Map übergeben
            lstTv._treeMap.Values.CopyTo(es_treeNode, 0);

            Ename oEname = new Ename();
            if (es_treeNode != null && es_treeNode.Length > iInd) oEname = es_treeNode[iInd];

            DtaFilePointer o_wc = new DtaFilePointer();
            if (!Ename.isNullOrEmpty(oEname))
                o_wc = DtaFilePointer.open(DtaType.ELEVATION, DtaFilePointer.kReadWrite, oEname);

            string prefix = transomBarPrefixTb.Text.Trim();

            // Same flow, stored under TRANSOM/BAR.
            o_wc.set(new object[] { "RENUMBER", "TRANSOM", "BAR", "PREFIX" }, prefix);
            transomBarPrefixTb.Text = prefix;

            DtaFilePointer.close(ref o_wc);
        }

        void transomGlazingPrefixTb_Validating(object sender, CancelEventArgs e)
        {
            if (m_defaults_is_running) return;

            int iInd = 0;
            Cpl_Net.Main.cfgGet(new object[] { "*ELEVATION*", "ACT" }, ref iInd);

            // convert TreeViewItem in Ename
            Ename[] es_treeNode = new Ename[lstTv._treeMap.Values.Count];
            // check indix
            iInd = Math.Max(0, Math.Min(iInd, es_treeNode.Length - 1));
            // data aus der Map übergeben
            lstTv._treeMap.Values.CopyTo(es_treeNode, 0);

            Ename oEname = new Ename();
            if (es_treeNode != null && es_treeNode.Length > iInd) oEname = es_treeNode[iInd];

            DtaFilePointer o_wc = new DtaFilePointer();
            if (!Ename.isNullOrEmpty(oEname))
                o_wc = DtaFilePointer.open(DtaType.ELEVATION, DtaFilePointer.kReadWrite, oEname);

            string prefix = transomGlazingPrefixTb.Text.Trim();

            // Same flow, stored under TRANSOM/GLAZING.
            o_wc.set(new object[] { "RENUMBER", "TRANSOM", "GLAZING", "PREFIX" }, prefix);
            transomGlazingPrefixTb.Text = prefix;

            DtaFilePointer.close(ref o_wc);
        }

        void receptorPrefixTb_Validating(object sender, CancelEventArgs e)
        {
            if (m_defaults_is_running) return;

            int iInd = 0;
            Cpl_Net.Main.cfgGet(new object[] { "*ELEVATION*", "ACT" }, ref iInd);

            // convert TreeViewItem in Ename
            Ename[] es_treeNode = new Ename[lstTv._treeMap.Values.Count];
            // check indix
            iInd = Math.Max(0, Math.Min(iInd, es_treeNode.Length - 1));
            // data aus der Map übergeben
            lstTv._treeMap.Values.CopyTo(es_treeNode, 0);

            Ename oEname = new Ename();
            if (es_treeNode != null && es_treeNode.Length > iInd) oEname = es_treeNode[iInd];

            DtaFilePointer o_wc = new DtaFilePointer();
            if (!Ename.isNullOrEmpty(oEname))
                o_wc = DtaFilePointer.open(DtaType.ELEVATION, DtaFilePointer.kReadWrite, oEname);

            string prefix = receptorPrefixTb.Text.Trim();

            // The receptor prefix uses the BAR sub-key, like the mullion and transom bar prefixes.
            o_wc.set(new object[] { "RENUMBER", "RECEPTOR", "BAR", "PREFIX" }, prefix);
            receptorPrefixTb.Text = prefix;

            DtaFilePointer.close(ref o_wc);
        }

        void panelPrefixTb_Validating(object sender, CancelEventArgs e)
        {
            if (m_defaults_is_running) return;

            int iInd = 0;
            Cpl_Net.Main.cfgGet(new object[] { "*ELEVATION*", "ACT" }, ref iInd);

            // convert TreeViewItem in Ename
            Ename[] es_treeNode = new Ename[lstTv._treeMap.Values.Count];
            // check indix
            iInd = Math.Max(0, Math.Min(iInd, es_treeNode.Length - 1));
            // data aus der Map übergeben
            lstTv._treeMap.Values.CopyTo(es_treeNode, 0);

            Ename oEname = new Ename();
            if (es_treeNode != null && es_treeNode.Length > iInd) oEname = es_treeNode[iInd];

            DtaFilePointer o_wc = new DtaFilePointer();
            if (!Ename.isNullOrEmpty(oEname))
                o_wc = DtaFilePointer.open(DtaType.ELEVATION, DtaFilePointer.kReadWrite, oEname);

            string prefix = panelPrefixTb.Text.Trim();

            // The panel prefix has no BAR or GLAZING level: its path is RENUMBER/PANEL/PREFIX.
            o_wc.set(new object[] { "RENUMBER", "PANEL", "PREFIX" }, prefix);
            panelPrefixTb.Text = prefix;

            DtaFilePointer.close(ref o_wc);
        }

        void framePrefixTb_Validating(object sender, CancelEventArgs e)
        {
            if (m_defaults_is_running) return;

            int iInd = 0;
            Cpl_Net.Main.cfgGet(new object[] { "*ELEVATION*", "ACT" }, ref iInd);

            // convert TreeViewItem in Ename
            Ename[] es_treeNode = new Ename[lstTv._treeMap.Values.Count];
            // check indix
            iInd = Math.Max(0, Math.Min(iInd, es_treeNode.Length - 1));
            // data aus der Map übergeben
            lstTv._treeMap.Values.CopyTo(es_treeNode, 0);

            Ename oEname = new Ename();
            if (es_treeNode != null && es_treeNode.Length > iInd) oEname = es_treeNode[iInd];

            DtaFilePointer o_wc = new DtaFilePointer();
            if (!Ename.isNullOrEmpty(oEname))
                o_wc = DtaFilePointer.open(DtaType.ELEVATION, DtaFilePointer.kReadWrite, oEname);

            string prefix = framePrefixTb.Text.Trim();

            // The frame prefix also has no BAR or GLAZING level: its path is
            // RENUMBER/FRAME/PREFIX.
            o_wc.set(new object[] { "RENUMBER", "FRAME", "PREFIX" }, prefix);
            framePrefixTb.Text = prefix;

            DtaFilePointer.close(ref o_wc);
        }

        void barPrefixTb_Validating(object sender, CancelEventArgs e)
        {
            if (m_defaults_is_running) return;

            int iInd = 0;
            Cpl_Net.Main.cfgGet(new object[] { "*ELEVATION*", "ACT" }, ref iInd);

            // convert TreeViewItem in Ename
            Ename[] es_treeNode = new Ename[lstTv._treeMap.Values.Count];
            // check indix
            iInd = Math.Max(0, Math.Min(iInd, es_treeNode.Length - 1));
            // data aus der Map übergeben
            lstTv._treeMap.Values.CopyTo(es_treeNode, 0);

            Ename oEname = new Ename();
            if (es_treeNode != null && es_treeNode.Length > iInd) oEname = es_treeNode[iInd];

            DtaFilePointer o_wc = new DtaFilePointer();
            if (!Ename.isNullOrEmpty(oEname))
                o_wc = DtaFilePointer.open(DtaType.ELEVATION, DtaFilePointer.kReadWrite, oEname);

            string prefix = barPrefixTb.Text.Trim();

            // The general bar prefix sits under BAR/BAR, and the general glazing prefix below it
            // sits under BAR/GLAZING.
            o_wc.set(new object[] { "RENUMBER", "BAR", "BAR", "PREFIX" }, prefix);
            barPrefixTb.Text = prefix;

            DtaFilePointer.close(ref o_wc);
        }

        void glazingPrefixTb_Validating(object sender, CancelEventArgs e)
        {
            if (m_defaults_is_running) return;

            int iInd = 0;
            Cpl_Net.Main.cfgGet(new object[] { "*ELEVATION*", "ACT" }, ref iInd);

            // convert TreeViewItem in Ename
            Ename[] es_treeNode = new Ename[lstTv._treeMap.Values.Count];
            // check indix
            iInd = Math.Max(0, Math.Min(iInd, es_treeNode.Length - 1));
            // data aus der Map übergeben
            lstTv._treeMap.Values.CopyTo(es_treeNode, 0);

            Ename oEname = new Ename();
            if (es_treeNode != null && es_treeNode.Length > iInd) oEname = es_treeNode[iInd];

            DtaFilePointer o_wc = new DtaFilePointer();
            if (!Ename.isNullOrEmpty(oEname))
                o_wc = DtaFilePointer.open(DtaType.ELEVATION, DtaFilePointer.kReadWrite, oEname);

            string prefix = glazingPrefixTb.Text.Trim();

            // Same flow, stored under BAR/GLAZING.
            o_wc.set(new object[] { "RENUMBER", "BAR", "GLAZING", "PREFIX" }, prefix);
            glazingPrefixTb.Text = prefix;

            DtaFilePointer.close(ref o_wc);
        }

        void applyBtn_Click(object sender, EventArgs e)
        {
            // Nothing is written here because the Validating handlers have already stored each
            // edit; applying only sets m_ret to 21 and closes.
            m_ret = 21;
            Close();
        }

        void resetBtn_Click(object sender, EventArgs e)
        {
            // Unlike the other handlers, this one has no m_defaults_is_running check; it acts on
            // the tree selection given by ACT.
            int iInd = 0;
            Cpl_Net.Main.cfgGet(new object[] { "*ELEVATION*", "ACT" }, ref iInd);

            // convert TreeViewItem in Ename
            Ename[] es_treeNode = new Ename[lstTv._treeMap.Values.Count];
            // check indix
            iInd = Math.Max(0, Math.Min(iInd, es_treeNode.Length - 1));
            // data aus der Map übergeben
            lstTv._treeMap.Values.CopyTo(es_treeNode, 0);

            Ename oEname = new Ename();
            if (es_treeNode != null && es_treeNode.Length > iInd) oEname = es_treeNode[iInd];

            DtaFilePointer o_wc = new DtaFilePointer();
            // With no selected elevation, nothing is reset and positioningDefaults does not run.
            if (!Ename.isNullOrEmpty(oEname))
            {
                o_wc = DtaFilePointer.open(DtaType.ELEVATION, DtaFilePointer.kReadWrite, oEname);
                // Setting RENUMBER to null replaces all stored prefixes at once, before
                // frontBuildRenumberInit runs on the same element.
                o_wc.set("RENUMBER", null);

                Cpl_Net.Main.frontBuildRenumberInit( oEname );

                DtaFilePointer.close(ref o_wc);

                // positioningDefaults runs only after the record has been closed.
                positioningDefaults();
            }
        }
    }
}
