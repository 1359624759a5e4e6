/*
 * Assigns tag numbers to the infill panels of a front and records them in the result item erg.
 * Fields are grouped per infill name by boundary shape, so identical panels share one entry that
 * keeps a usage count. Each boundary is shifted by its extents before comparison, and the
 * comparison uses the _RNDL tolerance. The entries are then numbered with a running counter
 * ordered by area, and each number is written back to every field reference under TAGGING FIELD
 * and to a per-number panel table under TAGGING PANEL. For an elevation-model project, the numbers
 * are also turned into tag strings, stored on each field's INFILL entry and in TAGGING INFILL.
 */
using System;
using System.Collections.Generic;
using QuavaNorSharp.Basics;
using Cpl_Net;

namespace QuavaNorSharp.Dialoge
{
    public partial class FrontDlg : CplForm
    {
        /// <summary>numbers the infill panels of a front and writes the tags into the result</summary>
        /// <param name="exr">pointer to the front</param>
        /// <param name="erg">current state of tagging</param>
        public static void cpl_front_panel_tagging(DtaFilePointer exr, ref DataItem erg)
        {
            // Returns without touching erg when either argument is null or erg is not a directory,
            // because all results are written as sub-keys of erg.
            if (exr == null || erg == null || !erg.isDir())
                return;

            Ename project_ename = null;
            // The project branch below runs only when exr yields an Ename and cpl.elevationModel
            // accepts it; otherwise the front itself is the drawing source.
            bool isProject = exr.get(null, ref project_ename) && cpl.elevationModel(project_ename);

            DtaFilePointer ptrDrawingSrs = null;
            Ename panel_source_ename = null;
            if (isProject)
            {
                // In the project case the drawing data lives in the object named by the
                // structure's FRONT entry, and the structure's PROJECT entry supplies the source
                // of the project-wide panel tags.
                DtaFilePointer structure_ptr = exr.lobjGet(null);
                ptrDrawingSrs = DtaFilePointer.lobjOpen(structure_ptr.get("FRONT"));
                structure_ptr.get("PROJECT", ref panel_source_ename);
            }
            else
            {
                ptrDrawingSrs = exr.lobjGet(null);
            }
            
            // The range defaults to ELEV, which keeps one counter running across all infill names;
            // only INFILL restarts it per infill name.
            string panelTagFmtRange = "ELEV";
            string panelTagFilter = "";
            // panel_source_ename can only be non-null in the project case, so outside a project
            // the start tag always comes from the drawing settings.
            if (panel_source_ename != null)
            {
                DtaFilePointer panel_source_ptr = DtaFilePointer.lobjOpen(panel_source_ename);
                if (panel_source_ptr != null)
                    panel_source_ptr.get(new[] {"TAG", "PANEL"}, ref panelTagFilter);
                // The stored value is advanced by one step before use, so the first panel handed
                // out gets the next tag after the one the source holds; the step is taken even
                // when the source could not be opened.
                Main.strIncrement(ref panelTagFilter, 1);
            }
            else
            {
                ptrDrawingSrs.get(new object[] {"SETTING", "LDR", "PANEL", "RANGE"}, ref panelTagFmtRange);
                ptrDrawingSrs.get(new object[] {"SETTING", "LDR", "PANEL", "TAG"}, ref panelTagFilter);

                string __pattern_ = "";
                // A configured tag that Main.strIncrType rejects is replaced by "00", so later
                // calls to Main.strIncrement always start from a value it accepts.
                if (!Main.strIncrType(ref __pattern_, panelTagFilter))
                    panelTagFilter = "00";
            }

            // panelTagFilterlevels maps a start tag to the reference orders that draw from it, and
            // panelTagReferences maps the same start tag to the next tag still to be handed out.
            // globalTag keeps the unmodified start tag as the fallback group.
            Dictionary<string, List<string>> panelTagFilterlevels = new Dictionary<string, List<string>>();
            Dictionary<string, string> panelTagReferences = new Dictionary<string, string>();
            string globalTag = panelTagFilter;
            if (isProject)
            {
                // The global group owns the wildcard "*", which is the reference order used later
                // for panels with no order or name.
                panelTagReferences[panelTagFilter] = panelTagFilter;
                panelTagFilterlevels[panelTagFilter] = new List<string>();
                panelTagFilterlevels[panelTagFilter].Add("*");
                
                DtaFilePointer ptrRefs = exr.lobjGet(null);
                
                object[] refs = new object[] {};
                ptrRefs.dir(new[] {"TAG0","PANEL"}, ref refs);

                // Each TAG0 PANEL entry maps a reference key s to a start tag rp; keys with the
                // same rp form one group whose counter begins at rp itself. A key whose rp equals
                // the global start tag joins the global group ahead of "*".
                foreach (string s in refs)
                {
                    string rp = "";
                    if (!ptrRefs.get(new [] {"TAG0", "PANEL", s}, ref rp))
                        continue;
                    
                    if (!panelTagReferences.ContainsKey(rp))
                    {
                        panelTagReferences[rp] = rp;
                        panelTagFilterlevels[rp] = new List<string>();
                        panelTagFilterlevels[rp].Add(s);
                    }
                    else
                    {
                        // prepend further references
                        panelTagFilterlevels[rp].Insert(0, s);
                    }
                }
            }

            // Clears any earlier tagging so the TAGGING subtree is rebuilt from scratch, and stays
            // empty if no field qualifies.
            erg.set("TAGGING", null);
            
            DataItem panelTag = new DataItem();

            // Tolerance for comparing two panel boundaries; 1e-6 unless the configuration key
            // _RNDL overrides it.
            double rnd_vl = .000001d;
            Main.cfgGet("_RNDL", ref rnd_vl);
            
            object[] panel_tag_fieldsg = new object[] {};

            DataItem pnl_field = ptrDrawingSrs.get("FIELD");
            if (pnl_field != null && pnl_field.isDir())
                pnl_field.getKeyList(ref panel_tag_fieldsg);
            
            // Field keys form two levels of integer indices; non-integer keys and non-directory
            // entries are skipped at both levels.
            foreach (object field_g in panel_tag_fieldsg)
            {
                if (field_g.GetType() != typeof(int))
                    continue;
                
                int iGrpGrd = (int) field_g;
                
                DataItem grp_field = pnl_field.get(iGrpGrd);
                if (grp_field == null || !grp_field.isDir())
                    continue;
                
                object[] panel_tag_fieldsh = new object[] {};
                grp_field.getKeyList(ref panel_tag_fieldsh);
                
                foreach (object field_h in panel_tag_fieldsh)
                {
                    if (field_h.GetType() != typeof(int))
                        continue;

                    int iGrpH = (int) field_h;
                    
                    DataItem field = grp_field.get(iGrpH);
                    if (field == null || !field.isDir())
                        continue;

                    string panelTagInfill = "";
                    VertexArray panelBoundary = new VertexArray();
                    // A field counts only if its infill has a non-empty name in the drawing source
                    // and erg already holds a non-empty PANEL boundary for it, read from erg
                    // rather than from the source.
                    if (!ptrDrawingSrs.get(new object[] {"FIELD", iGrpGrd, iGrpH, "INFILL", "NAME"}, ref panelTagInfill) || panelTagInfill.Length <= 0
                     || !erg.get(new object[] {"FIELD", iGrpGrd, iGrpH, "PANEL"}, ref panelBoundary) || panelBoundary.len() <= 0)
                        continue;

                    Point3d vec_a = new Point3d();
                    Point3d vec_b = new Point3d();
                    // Moves the boundary by the negative of its first extents point, so equal
                    // shapes placed at different positions compare equal below.
                    if (panelBoundary.extents(ref vec_a, ref vec_b))
                        panelBoundary.move(vec_a.asVector().scale(-1));

                    Ename infill_ename = new Ename();
                    ptrDrawingSrs.get(new object[] {"FIELD", iGrpGrd, iGrpH, "INFILL", "OBJ"}, ref infill_ename);
                    
                    // find suitable polyline and increase the counter
                    int? search_idx = null;
                    object[] add_keysg = new object[] {};
                    // Looks for an earlier entry under the same infill name whose stored boundary
                    // matches within rnd_vl; the first match is reused as this field's index.
                    if (panelTag.get(panelTagInfill) != null && panelTag.get(panelTagInfill).isDir())
                        panelTag.get(panelTagInfill).getKeyList(ref add_keysg);
                    
                    foreach (object add_idx in add_keysg)
                    {
                        if (add_idx.GetType() != typeof(int))
                            continue;
                
                        VertexArray comp_panel = new VertexArray();
                        if (!panelTag.get(new object[] {panelTagInfill, add_idx, "VL"}, ref comp_panel) || comp_panel.len() <= 0 || !Main.gVlEqual(panelBoundary, comp_panel, rnd_vl))
                            continue;
                        
                        search_idx = (int) add_idx;
                        break;
                    }
                    
                    if (!search_idx.HasValue)
                    {
                        // No match: the new index is one past the largest integer key, e.g. keys 0
                        // and 2 give 3, and an empty infill gives -1 + 1 = 0.
                        search_idx = -1;
                        foreach (object add_idx in add_keysg)
                        {
                            if (add_idx.GetType() != typeof(int))
                                continue;
                            if ((int) add_idx > search_idx)
                                search_idx = (int) add_idx;                            
                        }
                        search_idx = search_idx + 1;

                        // FORM is "(" when Main.gVlBulgp reports the boundary, otherwise "/" when
                        // cpl.g_vl_slantp does, otherwise empty.
                        string panel_form_add = Main.gVlBulgp(panelBoundary) ? "(" : cpl.g_vl_slantp(panelBoundary) ? "/" : "";
                        double? panel_area = null;
                        if (panelBoundary.len() > 0)
                        {
                            Statics s = new Statics();
                            // Area comes from the statics of the boundary points, taken with a
                            // 0.01 argument; if Main.gPlStatics fails, A is stored as null and is
                            // later read back as 0 when sorting.
                            if (Main.gPlStatics(panelBoundary.pts(true, 0.01), ref s))
                                panel_area = s.fl;
                        }

                        panelTag.set(new object[] {panelTagInfill, search_idx, "VL"}, panelBoundary);
                        panelTag.set(new object[] {panelTagInfill, search_idx, "A"}, panel_area);
                        panelTag.set(new object[] {panelTagInfill, search_idx, "U"}, panelBoundary.geomLength());
                        // NBR starts at 0 and is raised below for this field too, so after the
                        // loop it equals the number of fields sharing the shape.
                        panelTag.set(new object[] {panelTagInfill, search_idx, "NBR"}, 0);
                        panelTag.set(new object[] {panelTagInfill, search_idx, "NAME"}, panelTagInfill);
                        panelTag.set(new object[] {panelTagInfill, search_idx, "FORM"}, panel_form_add);
                        if (!Ename.isNullOrEmpty(infill_ename))
                            panelTag.set(new object[] {panelTagInfill, search_idx, "PANEL"}, infill_ename);
                    }

                    // pre-check so not to fail 'set' with +=
                    int panelTagFilterCount = 0;
                    panelTag.get(new object[] {panelTagInfill, search_idx, "NBR"}, ref panelTagFilterCount);
                    panelTag.set(new object[] {panelTagInfill, search_idx, "NBR"}, panelTagFilterCount + 1);
                    
                    // The cross reference "FIELD g h" is parsed back into the two indices in the
                    // project section, so its format must stay in step with that split.
                    string panelTagXref = "FIELD " + iGrpGrd + " " + iGrpH;
                    erg.set(new object[] {"TAGGING", "FIELD", panelTagInfill, panelTagXref, "IDX"}, search_idx);
                }
            }

            // Nothing qualified: TAGGING stays null as cleared above, and no numbers or tags are
            // written.
            if (erg.get(new object[] {"TAGGING", "FIELD"}) == null)
                return;
            
            {
                object[] tallgrdg = new object[] {};
                panelTag.getKeyList(ref tallgrdg);

                // Infill names are sorted so the running counter passes through them in a stable
                // order.
                Array.Sort(tallgrdg);
            
                int abs_ctr = 1;
                foreach (object tallgrd in tallgrdg)
                {
                    // first we populate sorted array for increments
                    CplMap<double, List<object>> __x = new CplMap<double, List<object>>();
                    // Groups the entry indices of one infill name by area, putting shapes of equal
                    // area in one list in key order.
                    object[] keys_por_tag = new object[] {};
                    panelTag.get(tallgrd).getKeyList(ref keys_por_tag);

                    foreach (object idx in keys_por_tag)
                    {
                        double p = 0;
                        panelTag.get(new object[] {tallgrd, idx, "A"}, ref p);

                        if (!__x.ContainsKey(p))
                            __x.Add(p, new List<object>());
                        __x[p].Add(idx);
                    }
                    
                    // then we do the tagging
                    abs_ctr = panelTagFmtRange == "INFILL" ? 1 : abs_ctr;
                    // Walks the area groups from the last map entry back to the first, and within
                    // a group in list order, giving each entry the next consecutive number.
                    for (int i = 0; i < __x.Count; i++)
                        for (int j = 0; j < __x.Values[__x.Count - 1 - i].Count; j++)
                            panelTag.set(new object[] {tallgrd, __x.Values[__x.Count - 1 - i][j], "TAG"}, abs_ctr++);
                }

                object[] panelTagXrefs = new object[] {};
                erg.get(new object[] {"TAGGING", "FIELD"}).getKeyList(ref panelTagXrefs);

                // Replaces each field reference's shape index with the final number, then removes
                // IDX so only TAG remains.
                foreach (string tallgrd in panelTagXrefs)
                {
                    object[] xrefs = new object[] {};
                    erg.get(new object[] {"TAGGING", "FIELD", tallgrd}).getKeyList(ref xrefs);
                    
                    foreach (string xref in xrefs)
                    {
                        int iPanelIdx = 0;
                        erg.get(new object[] {"TAGGING", "FIELD", tallgrd, xref, "IDX"}, ref iPanelIdx);
                        
                        int panelTagCounter = 0;
                        panelTag.get(new object[] {tallgrd, iPanelIdx, "TAG"}, ref panelTagCounter);
                        
                        erg.set(new object[] {"TAGGING", "FIELD", tallgrd, xref, "TAG"}, panelTagCounter);
                        erg.set(new object[] {"TAGGING", "FIELD", tallgrd, xref, "IDX"}, null);
                    }
                }
                
                
                object[] tallgrdg2 = new object[] {};
                {
                    object[] local_keysg = new object[] {};
                    
                    // tag is now per ugrd and do not include polyline sorting 
                    panelTag.getKeyList(ref tallgrdg2);
                    // Copies each shape's data to TAGGING PANEL keyed by its final number instead
                    // of its internal index; local_keysg is reused per infill name and refilled by
                    // getKeyList.
                    foreach (object tallgrd in tallgrdg2)
                    {
                        if (panelTag.get(tallgrd).getKeyList(ref local_keysg))
                        {
                            foreach (object idxpan in local_keysg)
                            {
                                int itmp = 0;
                                panelTag.get(new object[] {tallgrd, idxpan, "TAG"}, ref itmp);
                                foreach (string st in new [] {"NBR", "FORM", "A", "U", "VL", "PANEL", "NAME"})
                                    erg.set(new object[] {"TAGGING", "PANEL", tallgrd, itmp, st}, panelTag.get(new object[] {tallgrd, idxpan, st}));
                            }
                        }
                    }


                    // sort the panels
                    object[] panel_keysg = new object[] {};
                    erg.get(new object[] {"TAGGING", "PANEL"}).getKeyList(ref panel_keysg);
                    
                    // Replaces each infill name's panel table with the result of its sort().
                    foreach (object key_tallgrd in panel_keysg)
                        erg.set(new object[] {"TAGGING", "PANEL", key_tallgrd}, erg.get(new object[] {"TAGGING", "PANEL", key_tallgrd}).sort());


                    
                    if (isProject)
                    {
                        // allXrefs gathers, per infill name, the field references under each final
                        // number, ordered by number through the SortedList; newTagsForPanels
                        // receives the tag string chosen for each number.
                        Dictionary<string, SortedList<int, List<string>>> allXrefs = new Dictionary<string, SortedList<int, List<string>>>();
                        Dictionary<string, Dictionary<int, string>> newTagsForPanels = new Dictionary<string, Dictionary<int, string>>();

                        object[] tallGrdg = new object[] { };
                        object[] tallXrefg = new object[] { };
                        erg.getKeyList(ref tallGrdg, new[] {"TAGGING", "FIELD"});

                        foreach (string tallgrd in tallGrdg)
                        {
                            if (!erg.getKeyList(ref tallXrefg, new[] {"TAGGING", "FIELD", tallgrd}))
                                continue;

                            foreach (string xref in tallXrefg)
                            {
                                int panelIdx = 0;
                                erg.get(new object[] {"TAGGING", "FIELD", tallgrd, xref, "TAG"}, ref panelIdx);

                                if (!allXrefs.ContainsKey(tallgrd))
                                    allXrefs[tallgrd] = new SortedList<int, List<string>>();
                                
                                if (!allXrefs[tallgrd].ContainsKey(panelIdx))
                                    allXrefs[tallgrd][panelIdx] = new List<string>();

                                allXrefs[tallgrd][panelIdx].Insert(0, xref);
                            }
                        }

                        // Numbers are visited in ascending order, so within one tag group the tags
                        // are handed out in the order of the panel numbers.
                        foreach (string tallgrd in allXrefs.Keys)
                        {
                            foreach (int panelInfillCounter in allXrefs[tallgrd].Keys)
                            {
                                string reference_order = "";
                                // panelInfillCounter is the final TAG number, so the panel
                                // reference is read from TAGGING PANEL, which is keyed by that
                                // tag.
                                Ename panel_ename = null;
                                // The panel reference is looked up under TAGGING PANEL by the
                                // final number; its order, else its NAME, else "*" decides which
                                // tag group applies.
                                DtaFilePointer panel_reference_ptr = DtaFilePointer.lobjOpen(erg.get(new object[] {"TAGGING", "PANEL", tallgrd, panelInfillCounter, "PANEL"}));
                                if (erg.get(new object[] {"TAGGING", "PANEL", tallgrd, panelInfillCounter, "PANEL"}, ref panel_ename) && panel_reference_ptr != null)
                                    reference_order = Main.lobjOrder(panel_reference_ptr);

                                if (reference_order == "" && panel_reference_ptr != null)
                                    panel_reference_ptr.get(new[] {"", "NAME"}, ref reference_order);

                                if (reference_order == "")
                                    reference_order = "*";

                                string lore_lst = null;
                                // Takes the first group whose reference list contains the order;
                                // an order found in no group falls back to the global group, whose
                                // counter exists from the start.
                                foreach (string __key in panelTagFilterlevels.Keys)
                                    if (panelTagFilterlevels[__key].Contains(reference_order))
                                    {
                                        lore_lst = __key;
                                        break;
                                    }

                                if (lore_lst == null)
                                    lore_lst = globalTag;

                                string panelInfillTag = panelTagReferences[lore_lst];

                                if (!newTagsForPanels.ContainsKey(tallgrd))
                                    newTagsForPanels[tallgrd] = new Dictionary<int, string>();

                                // The group's current tag goes to this number, then the counter is
                                // advanced by one and stored back, so the next panel of the same
                                // group gets the following tag.
                                newTagsForPanels[tallgrd][panelInfillCounter] = panelInfillTag;
                                
                                Main.strIncrement(ref panelInfillTag, 1);
                                panelTagReferences[lore_lst] = panelInfillTag;
                            }
                        }

                        foreach (string tallgrd in tallGrdg)
                        {
                            if (!erg.getKeyList(ref tallXrefg, new[] {"TAGGING", "FIELD", tallgrd}))
                                continue;

                            foreach (string xref in tallXrefg)
                            {
                                // Splits "FIELD g h" back into the two field indices set when the
                                // reference was built.
                                string[] vsXref = xref.Split(' ');

                                int iFieldGrd = Convert.ToInt32(vsXref[1]);
                                int iFieldH = Convert.ToInt32(vsXref[2]);

                                string compField_ref_cpos = "";
                                Main.frontCposFromRef(ref compField_ref_cpos, exr, xref, -1, false);

                                int panelTagCounter = 0;
                                erg.get(new[] {"TAGGING", "FIELD", tallgrd, xref, "TAG"}, ref panelTagCounter);

                                string panelInfillTag = "";
                                // With a project panel source the tag comes from the per-group
                                // assignment; otherwise the start tag is advanced by number - 1
                                // and prefixed with the infill name and "-", so number 1 keeps the
                                // start tag unchanged.
                                if (panel_source_ename != null)
                                {
                                    panelInfillTag = newTagsForPanels[tallgrd][panelTagCounter];
                                }
                                else
                                {
                                    panelInfillTag = panelTagFilter;
                                    Main.strIncrement(ref panelInfillTag, panelTagCounter - 1);
                                    panelInfillTag = tallgrd + "-" + panelInfillTag;
                                }

                                erg.set(new object[] {"FIELD", iFieldGrd, iFieldH, "INFILL", "TAG"}, panelInfillTag);

                                erg.set(new object[] {"FIELD", iFieldGrd, iFieldH, "INFILL", "CPOS"}, compField_ref_cpos);

                                erg.set(new object[] {"FIELD", iFieldGrd, iFieldH, "INFILL", "PROJECT"}, panel_source_ename);

                                // The first field with a given tag copies the panel data into
                                // TAGGING INFILL; every field with that tag then adds its
                                // reference to REFS, so REFS lists all fields sharing the tag.
                                if (erg.get(new[] {"TAGGING", "INFILL", panelInfillTag}) == null)
                                    erg.set(new[] {"TAGGING", "INFILL", panelInfillTag}, erg.get(new object[] {"TAGGING", "PANEL", tallgrd, panelTagCounter}));

                                string[] fielrefs = new string[] { };

                                erg.get(new[] {"TAGGING", "INFILL", panelInfillTag, "REFS"}, ref fielrefs);
                                fielrefs = CplArray.Append(fielrefs, xref);

                                erg.set(new[] {"TAGGING", "INFILL", panelInfillTag, "REFS"}, fielrefs);
                            }
                        }

                    }
                    
                    
                }
                
            }
        }
    }
}
