/*
 * Walks the *IFC_OBJECTS* configuration tree kept by Cpl_Net and turns it into a tree of
 * ExportObject nodes, each with a BIM name, type, attribute dictionary, solids and placement
 * matrices. IfcConverter then writes that tree with SaveFile. The public entry points check that
 * the tree exists, use the key list of its root as the starting path, and call the recursive
 * ExportIterator with order numbers that decide which branches are kept. Attributes come from the
 * Cpl_Net label table, merged with BimItem entries matched by item number. When solid output is
 * on, referenced drawing entities are cloned, transformed and collected in _SolidIds for the
 * converter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;
using QuavaNorSharp;
using QuavaNorSharp.Basics;
using NetBase;

namespace RalvoNor.Model.Ifc
{
    /// <summary>
    /// Holds per-export state: the BimItem attribute list, the cloned solids and the two output
    /// flags. One instance can run several exports, and this state carries over from one to the
    /// next.
    /// </summary>
    public class Exporter
    {
        /// <summary>
        /// BimItem entries whose Attributes are merged into every exported node whose order's item
        /// number equals the entry's ItemNumber; replaced as a whole by setAttributes.
        /// </summary>
        private List<QuavaNorSharp.Models.BimExport.BimItem> ObjectAttributes = new List<QuavaNorSharp.Models.BimExport.BimItem>();
        /// <summary>
        /// Transformed clones made by AddSolid during the tree walk, handed to
        /// IfcConverter.AddSolid before saving. Nothing in this class clears the list, so a second
        /// export on the same instance also passes on the clones from the first one.
        /// </summary>
        private List<Entity> _SolidIds = new List<Entity>();
        /// <summary>
        /// Output flags read by ExportIfcbool; ExportRevit turns solids on and IFC off, while
        /// ExportIfc turns IFC on and solids on only when *SOLID_EXPORT* is 1.
        /// </summary>
        private bool output_solid = false;
        private bool output_ifc = true;
        public string soild_output_name = "";

        /// <summary>
        /// Copies the TXTLINE and TXTSEQU integer arrays from the type's export settings gen0 into
        /// the object's data item gen; setData calls it for six specific TXTGEN values.
        /// </summary>
        private void setDataTxtLine(Cpl_Net.DataItem gen0, ref Cpl_Net.DataItem gen)
        {
            int[] idnt = new int[0];
            gen0.get("TXTLINE", ref idnt);
            gen.set("TXTLINE", idnt);

            int[] idsq = new int[0];
            gen0.get("TXTSEQU", ref idsq);
            gen.set("TXTSEQU", idsq);
        }

        /// <summary>
        /// Empties the list currently held and then keeps a reference to attrib itself. Because the
        /// old list is cleared in place, a list a caller passed in earlier is left empty as well.
        /// </summary>
        public void setAttributes(List<QuavaNorSharp.Models.BimExport.BimItem> attrib)
        {
            if (ObjectAttributes.Count > 0) ObjectAttributes.RemoveRange(0, ObjectAttributes.Count);
            ObjectAttributes = attrib;
        }

        /// <summary>
        /// Adds key with value only when at least one ObjectAttributes entry has this item number
        /// and the key is not yet present, so an existing value is kept. ExportIterator calls this
        /// before AddAttributes, which can still overwrite the key.
        /// </summary>
        public void AddSingleAttribute(string itemnumber, ref System.Collections.Generic.Dictionary<string, string> attributes,
            string key, string value)
        {
            for (int i = 0; i < ObjectAttributes.Count; i++)
            {
                if (ObjectAttributes[i].ItemNumber == itemnumber)
                {
                    if (attributes.ContainsKey(key))
                    {
                    }
                    else
                    {
                        attributes.Add(key, value);
                    }
                }
            }
        }

        /// <summary>
        /// Copies every attribute of each entry with this item number. A key that already exists
        /// in attributes, including a key added by AddSingleAttribute or GetObjectAttributes, is
        /// overwritten, and for a key repeated across two entries with the same number the later
        /// entry wins.
        /// </summary>
        public void AddAttributes(string itemnumber, ref System.Collections.Generic.Dictionary<string, string> attributes)
        {
            for (int i = 0; i < ObjectAttributes.Count; i++)
            {
                if (ObjectAttributes[i].ItemNumber == itemnumber)
                {
                    foreach (System.Collections.Generic.KeyValuePair<string, string> keyValue in ObjectAttributes[i].Attributes)
                    {
                        attributes[keyValue.Key] = keyValue.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Copies selected text settings from gen0 into gen. TXTGEN in gen0 is read as a bit mask
        /// and TXTSEQU as a list of values. Every value whose bits all lie inside the mask is
        /// written to gen's TXTGEN, so gen ends up with the last matching value in sequence order.
        /// Example: mask 3072 with sequence [2048, 1024, 4096] writes 2048, then 1024, skips 4096,
        /// and leaves 1024. A null gen0 leaves gen unchanged.
        /// </summary>
        public void setData(Cpl_Net.DataItem gen0, ref Cpl_Net.DataItem gen)
        {
            if (gen0 != null)
            {
                int txtgen = 0;
                gen0.get("TXTGEN", ref txtgen);
                int[] sequ = new int[0];
                gen0.get("TXTSEQU", ref sequ);
                foreach (int itxt in sequ)
                {
                    // A value of 0 always passes this test, since 0 & mask is 0.
                    if (itxt == (itxt & txtgen))
                    {
                        gen.set("TXTGEN", itxt);
                        // For these six values the TXTLINE and TXTSEQU arrays are copied as well;
                        // any other matching value only sets TXTGEN.
                        switch (itxt)
                        {
                            case 1024:
                                setDataTxtLine(gen0, ref gen);
                                break;
                            case 2048:
                                setDataTxtLine(gen0, ref gen);
                                break;
                            case 33554432:
                                setDataTxtLine(gen0, ref gen);
                                break;
                            case 67108864:
                                setDataTxtLine(gen0, ref gen);
                                break;
                            case 134217728:
                                setDataTxtLine(gen0, ref gen);
                                break;
                            case 268435456:
                                setDataTxtLine(gen0, ref gen);
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the ExportObject for the configuration node at path and, recursively, for its
        /// child nodes. It returns null when orders is empty, when the node has an order number
        /// that is not in orders (which drops the whole branch), or when any step throws. The
        /// node's solids are gathered in act_solids and its matrices in cpl_Mtx, and they are also
        /// cloned into _SolidIds when SaveDWG is true. The orders list is the caller's own list,
        /// shared by all recursive calls.
        /// </summary>
        private ExportObject ExportIterator(object[] path, bool SaveDWG, List<string> orders)
        {
            ExportObject act_obj = null;

            try
            {
                string[] str_list = new string[0];
                // All of the work below needs at least one order number; with an empty list
                // act_obj stays null.
                if (orders.Count > 0)
                {
                    // Keys of the ORDERGROUP section are appended to orders unless checkItemnumber
                    // finds them already there. This changes the caller's list and repeats at
                    // every recursion level.
                    Cpl_Net.DataItem group_order = Cpl_Net.Main.cfgGet(CFG.Path("*IFC_EXPORT*", "ORDERGROUP"));
                    if (group_order != null)
                    {
                        object[] ogroup = new object[0];
                        group_order.getKeyList(ref ogroup);
                        for (long ilist = 0; ilist < ogroup.Length; ilist++)
                        {
                            if (!IfcConverter.checkItemnumber(orders, ogroup.GetValue(ilist).ToString()))
                                orders.Add(ogroup.GetValue(ilist).ToString());
                        }
                    }

                    string item_nr_path = string.Empty;
                    string path_order = string.Empty;
                    // The node's order number is taken from the first non-empty of four places:
                    // ORDER, GEN/ORDER, GEN0/ORDER, then ORDERTAG.
                    Cpl_Net.Main.cfgGet(CFG.Path("*IFC_OBJECTS*", path, "", "ORDER"), ref path_order);
                    if (path_order == "")
                    {
                        Cpl_Net.Main.cfgGet(CFG.Path("*IFC_OBJECTS*", path, "", "GEN" , "ORDER"), ref path_order);
                        if (path_order == "")
                        {
                            Cpl_Net.Main.cfgGet(CFG.Path("*IFC_OBJECTS*", path, "", "GEN0", "ORDER"), ref path_order);
                            if (path_order == "") Cpl_Net.Main.cfgGet(CFG.Path("*IFC_OBJECTS*", path, "", "ORDERTAG"), ref path_order);
                        }
                    }
                    // A node without any order number is kept; a node whose order number is not in
                    // orders is skipped together with all its children.
                    if (path_order != "" && !IfcConverter.checkItemnumber(orders, path_order))
                    {
                        return null;
                    }

                    string type_str = string.Empty;
                    Cpl_Net.Main.cfgGet(CFG.Path("*IFC_OBJECTS*", path, "", "TYPE"), ref type_str);
                    ExportObjectType act_type = ExportObject.StringToType(type_str);

                    // A node with GEN0 takes the container path. A node with only GEN is a part
                    // whose geometry is read below (is_panel), except BUILD nodes, which read GEN
                    // but stay on the container path.
                    Cpl_Net.DataItem act_gen0 = Cpl_Net.Main.cfgGet(CFG.Path("*IFC_OBJECTS*", path, "", "GEN0"));
                    bool is_panel = false;
                    if(act_gen0 == null)
                    {
                        if (act_type != ExportObjectType.BUILD) is_panel = true;
                        act_gen0 = Cpl_Net.Main.cfgGet(CFG.Path("*IFC_OBJECTS*", path, "", "GEN"));
                    }
                    string label_str = string.Empty;
                    string name_str = string.Empty;
                    if (act_gen0 != null)
                    {
                        act_gen0.get("LABEL", ref name_str);
                    }
                    string bim_name = string.Empty;
                    // GROUP nodes take their BIM name from CPOS on the node itself, and all other
                    // types from CPOS inside GEN0 or GEN. If neither data item exists, this get
                    // throws and the catch turns the node into null.
                    if (act_type == ExportObjectType.GROUP)
                    {
                        Cpl_Net.Main.cfgGet(CFG.Path("*IFC_OBJECTS*", path, "", "CPOS"), ref bim_name);
                    }
                    else
                    {
                        act_gen0.get("CPOS", ref bim_name);
                    }

                    string assembly_name = string.Empty;
                    int last_assembly = 0;
                    System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<Cpl_Net.Color, Cpl_Net.Ename>>
                        act_solids = null;
                    System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<Cpl_Net.Color, Cpl_Net.Ename>>
                        act_bgr_solids = null;
                    System.Collections.Generic.List<Cpl_Net.Matrix3d> solids_mtx = null;
                    System.Collections.Generic.List<Cpl_Net.Matrix3d> bgr_mtx = null;

                    Cpl_Net.Matrix3d mtx = null;
                    Cpl_Net.Matrix3d transform_mtx = null;
                    double transparency = 0.0;

                    // Part nodes read the node colour, the placement matrix mtx and the
                    // transparency, then collect solids according to their type.
                    if (is_panel)
                    {

                        Cpl_Net.Color act_color = new Cpl_Net.Color();
                        Cpl_Net.Main.cfgGet(CFG.Path("*IFC_OBJECTS*", path, "", "COLOR"), ref act_color);

                        mtx = new Cpl_Net.Matrix3d();
                        Cpl_Net.Main.cfgGet(CFG.Path("*IFC_OBJECTS*", path, "", "MTX"), ref mtx);

                        Cpl_Net.Main.cfgGet(CFG.Path("*IFC_OBJECTS*", path, "", "TRANSPARENCY"), ref transparency);

                        Cpl_Net.Ename solid = new Cpl_Net.Ename();
                        // BAR and SOLID: if a SOLID entry exists, BGRSOLIDS supplies extra solids,
                        // solid i placed by BGRMATRIXi (BGRMATRIX0, BGRMATRIX1, ...) and all given
                        // the node's COLOR. Otherwise the main solid is the last path element,
                        // when that element is an Ename.
                        if (act_type == ExportObjectType.BAR || act_type == ExportObjectType.SOLID)
                        {
                            if (Cpl_Net.Main.cfgGet(CFG.Path("*IFC_OBJECTS*", path, "", "SOLID"), ref solid))
                            {
                                Cpl_Net.Ename[] solids = new Cpl_Net.Ename[0];
                                Cpl_Net.Main.cfgGet(CFG.Path("*IFC_OBJECTS*", path, "", "BGRSOLIDS"), ref solids);
                                bgr_mtx = new System.Collections.Generic.List<Cpl_Net.Matrix3d>();
                                act_bgr_solids = new System.Collections.Generic.List<
                                    System.Collections.Generic.KeyValuePair<Cpl_Net.Color, Cpl_Net.Ename>>();
                                for (int i = 0; i < solids.Length; i++)
                                {
                                    transform_mtx = new Cpl_Net.Matrix3d();
                                    Cpl_Net.Main.cfgGet(CFG.Path("*IFC_OBJECTS*", path, "", "BGRMATRIX" + i.ToString()), ref transform_mtx);
                                    Cpl_Net.Main.cfgGet(CFG.Path("*IFC_OBJECTS*", path, "", "COLOR"), ref act_color);

                                    bgr_mtx.Add(transform_mtx);
                                    act_bgr_solids.Add(
                                        new System.Collections.Generic.KeyValuePair<Cpl_Net.Color, Cpl_Net.Ename>(
                                        act_color, solids[i]));
                                    if (SaveDWG) AddSolid(transform_mtx, solids[i], act_color);
                                }
                                Cpl_Net.Main.cfgGet(CFG.Path("*IFC_OBJECTS*", path, "", "ASSEMBLYNAME"), ref assembly_name);
                                Cpl_Net.Main.cfgGet(CFG.Path("*IFC_OBJECTS*", path, "", "LASTINASSEMBLY"), ref last_assembly);
                            }
                            else
                            {
                                object last_path = (path != null && path.Length > 0) ? path[path.Length - 1] : null;
                                if (last_path != null && last_path.GetType() == typeof(Cpl_Net.Ename)) solid = (Cpl_Net.Ename)last_path;
                            }
                        }
                        else
                        {
                            // ESHEET, EXTR, DIN and GROUP read nothing here; the ESHEET, EXTR and
                            // DIN solids are gathered in the block after this one.
                            if (act_type == ExportObjectType.ESHEET || act_type == ExportObjectType.EXTR ||
                                act_type == ExportObjectType.DIN || act_type == ExportObjectType.GROUP)
                            {
                            }
                            else
                            {
                                Cpl_Net.Main.cfgGet(CFG.Path("*IFC_OBJECTS*", path, "", "ASSEMBLYNAME"), ref assembly_name);
                                object last_path = (path != null && path.Length > 0) ? path[path.Length - 1] : null;
                                // BGR: if a SOLID entry exists, the node's SOLIDS list becomes
                                // act_solids directly, each solid with its own BGRMATRIXi, so the
                                // main solid is not put into the list for BGR.
                                if (act_type == ExportObjectType.BGR)
                                {
                                    if (Cpl_Net.Main.cfgGet(CFG.Path("*IFC_OBJECTS*", path, "", "SOLID"), ref solid))
                                    {
                                        Cpl_Net.DataItem actData = Cpl_Net.Main.cfgGet(CFG.Path("*IFC_OBJECTS*", path, ""));
                                        Cpl_Net.Ename[] solids = new Cpl_Net.Ename[0];
                                        object[] str_list2 = new object[0];
                                        actData.getKeyList(ref str_list2);
                                        actData.get("SOLIDS", ref solids);
                                        bgr_mtx = new System.Collections.Generic.List<Cpl_Net.Matrix3d>();
                                        act_solids = new System.Collections.Generic.List<
                                            System.Collections.Generic.KeyValuePair<Cpl_Net.Color, Cpl_Net.Ename>>();
                                        for (int i = 0; i < solids.Length; i++)
                                        {
                                            transform_mtx = new Cpl_Net.Matrix3d();
                                            Cpl_Net.Main.cfgGet(CFG.Path("*IFC_OBJECTS*", path, "", "BGRMATRIX" + i.ToString()), ref transform_mtx);
                                            Cpl_Net.Main.cfgGet(CFG.Path("*IFC_OBJECTS*", path, "", "COLOR"), ref act_color);
                                            bgr_mtx.Add(transform_mtx);
                                            act_solids.Add(
                                                new System.Collections.Generic.KeyValuePair<Cpl_Net.Color, Cpl_Net.Ename>(
                                                act_color, solids[i]));
                                            if (SaveDWG) AddSolid(transform_mtx, solids[i], act_color);
                                        }
                                    }
                                }
                                else
                                {
                                    if (last_path != null && last_path.GetType() == typeof(Cpl_Net.Ename)) solid = (Cpl_Net.Ename)last_path;
                                }
                            }
                        }
                        // ESHEET, EXTR and DIN nodes contribute every SOLIDS entry, all with the
                        // node colour and all placed by the single mtx, because bgr_mtx stays null
                        // for them.
                        if (act_type == ExportObjectType.ESHEET || act_type == ExportObjectType.EXTR ||
                          act_type == ExportObjectType.DIN)
                        {
                            Cpl_Net.DataItem actData = Cpl_Net.Main.cfgGet(CFG.Path("*IFC_OBJECTS*", path, ""));
                            Cpl_Net.Ename[] solids = new Cpl_Net.Ename[0];
                            object[] str_list2 = new object[0];
                            actData.getKeyList(ref str_list2);
                            actData.get("SOLIDS", ref solids);
                            act_solids = new System.Collections.Generic.List<
                                System.Collections.Generic.KeyValuePair<Cpl_Net.Color, Cpl_Net.Ename>>();
                            for (int i = 0; i < solids.Length; i++)
                            {
                                Cpl_Net.Main.cfgGet(CFG.Path("*IFC_OBJECTS*", path, "", "COLOR"), ref act_color);
                                act_solids.Add(
                                    new System.Collections.Generic.KeyValuePair<Cpl_Net.Color, Cpl_Net.Ename>(
                                    act_color, solids[i]));

                                if (SaveDWG) AddSolid(mtx, solids[i], act_color);
                            }
                        }
                        else if (act_type != ExportObjectType.GROUP)
                        {


                            // For every remaining type except GROUP the main solid is cloned under
                            // mtx. For non-BGR types it also starts act_solids, followed by any
                            // BGRSOLIDS of a BAR or SOLID node; for example, a BAR with two
                            // BGRSOLIDS gives [main, b0, b1].
                            if (SaveDWG) AddSolid(mtx, solid, act_color);
                            if (act_type != ExportObjectType.BGR)
                            {
                                act_solids = new System.Collections.Generic.List<
                                    System.Collections.Generic.KeyValuePair<Cpl_Net.Color, Cpl_Net.Ename>>();
                                act_solids.Add(
                                    new System.Collections.Generic.KeyValuePair<Cpl_Net.Color, Cpl_Net.Ename>(
                                        act_color, solid));
                            }
                            if (act_bgr_solids != null)
                            {
                                if (act_bgr_solids.Count > 0)
                                {
                                    for (int i = 0; i < act_bgr_solids.Count; i++)
                                    {
                                        act_solids.Add(act_bgr_solids[i]);
                                    }
                                }
                            }

                            //Add sonstige Teile
                            object[] solid_list = new object[0];
                            // Each key under the SOLIDS subdirectory is itself an Ename with its
                            // own COLOR, TRANSPARENCY and ASSEMBLYNAME. A value read here replaces
                            // the node's value, so after several entries the last one's
                            // transparency and assembly name are the ones kept.
                            if (Cpl_Net.Main.cfgDir(CFG.Path("*IFC_OBJECTS*", path, "", "SOLIDS"), ref solid_list))
                            {
                                foreach (object cpl_ename in solid_list)
                                {
                                    Cpl_Net.Main.cfgGet(CFG.Path("*IFC_OBJECTS*", path, "", "SOLIDS", cpl_ename, "COLOR"), ref act_color);
                                    act_solids.Add(
                                        new System.Collections.Generic.KeyValuePair<Cpl_Net.Color, Cpl_Net.Ename>(
                                            act_color, (Cpl_Net.Ename)cpl_ename));
                                    Cpl_Net.Main.cfgGet(CFG.Path("*IFC_OBJECTS*", path, "", "SOLIDS", cpl_ename, "TRANSPARENCY"), ref transparency);
                                    Cpl_Net.Main.cfgGet(CFG.Path("*IFC_OBJECTS*", path, "", "SOLIDS", cpl_ename, "ASSEMBLYNAME"), ref assembly_name);
                                    if (SaveDWG) AddSolid(mtx, cpl_ename, act_color);
                                }
                            }
                        }
                    }
                    else
                    {
                        // LOGI_ELEM and FRONT containers read their assembly name and take the
                        // order number from GEN0/ORDER, replacing the one found by the search
                        // above.
                        if(act_type == ExportObjectType.LOGI_ELEM || act_type == ExportObjectType.FRONT)
                        {
                            Cpl_Net.Main.cfgGet(CFG.Path("*IFC_OBJECTS*", path, "", "ASSEMBLYNAME"), ref assembly_name);
                            Cpl_Net.Main.cfgGet(CFG.Path("*IFC_OBJECTS*", path, "", "GEN0", "ORDER"), ref path_order);
                        }
                    }

                    //Set common attributes
                    Cpl_Net.DataItem act_gen = new Cpl_Net.DataItem(act_gen0);
                    Cpl_Net.DataItem ifcGen = Cpl_Net.Main.cfgGet(new object[] { "*IFC_EXPORT*", "TYPE", type_str, "GEN" });
                    setData(ifcGen, ref act_gen);
                    int export_mode = -1;
                    Cpl_Net.Main.cfgGet(new object[] { "*IFC_EXPORT_MODE*", "MODE" }, ref export_mode);
                    // In export mode 0, TXTGEN is instead set to the type's whole TXTGEN entry,
                    // replacing the value setData chose.
                    if(export_mode == 0)
                    {
                        Cpl_Net.DataItem typeExport = Cpl_Net.Main.cfgGet(new object[] { "*IFC_EXPORT*", "TYPE", type_str, "GEN", "TXTGEN" });
                        act_gen.set("TXTGEN", typeExport);
                    }

                    // Attribute precedence: the label table from act_gen comes first, then TAG for
                    // logical elements if absent, then every matching BimItem attribute, which
                    // overwrites both.
                    System.Collections.Generic.Dictionary<string, string> attributes = GetObjectAttributes(act_gen);

                    // item_nr is derived from the order number and is the value compared with each
                    // BimItem's ItemNumber.
                    string item_nr = IfcConverter.GetItemnumber(path_order);

                    if(act_type == ExportObjectType.LOGI_ELEM)
                    {
                        AddSingleAttribute(item_nr, ref attributes, "TAG", path_order);
                    }
                    
                    AddAttributes(item_nr, ref attributes);

                    //Set act_Solids with corresponding matrix
                    System.Collections.Generic.List<Cpl_Net.Matrix3d> cpl_Mtx = new System.Collections.Generic.List<Cpl_Net.Matrix3d>();
                    // BUILD gets no matrices. Without background matrices the list is just [mtx],
                    // which is [null] for container nodes, since mtx is only set for parts.
                    // Otherwise non-BGR types put mtx first, then each BGRMATRIXi. Example: a BAR
                    // with two BGRSOLIDS gets [mtx, m0, m1] beside [main, b0, b1], while a BGR
                    // with three SOLIDS gets [m0, m1, m2].
                    if(act_type == ExportObjectType.BUILD)
                    {
                    }else
                    {
                        if (bgr_mtx == null)
                        {
                            cpl_Mtx.Add(mtx);
                        }
                        else
                        {
                            if (act_type != ExportObjectType.BGR)
                            {
                                cpl_Mtx.Add(mtx);
                            }
                            if (bgr_mtx.Count > 0)
                            {
                                for (int i = 0; i < bgr_mtx.Count; i++)
                                {
                                    cpl_Mtx.Add(bgr_mtx[i]);
                                }
                            }
                        }
                    }

                    act_obj = new ExportObject(bim_name, 
                        act_type, 
                        attributes, 
                        act_solids, cpl_Mtx);

                    // GROUP nodes keep transparency 0 and use their BIM name as assembly name; all
                    // other nodes take the transparency read above.
                    act_obj.Transparency = 0.0;
                    if (act_type == ExportObjectType.GROUP)
                    {
                        act_obj.AssemblyName = bim_name;
                        object[] act_dir = new object[0];
                        Cpl_Net.Main.cfgDir(CFG.Path("*IFC_OBJECTS*",path),ref act_dir);
                        // The empty key is dropped from the child key list because the "" path
                        // element is where the node's own entries such as ORDER, TYPE and GEN are
                        // read, not a child node.
                        if(act_dir != null && act_dir.Length > 0) act_dir = CplArray.Remove(act_dir, "");
                        foreach (object cpl_ait in act_dir)
                        {
                            // Each child path is this path extended by the child's key. A null
                            // result, from a skipped order or an error, is not added, so the rest
                            // of the group is still exported.
                            ExportObject new_obj = this.ExportIterator(CFG.Path(path, cpl_ait), SaveDWG, orders);
                            if (new_obj != null)
                            {
                                act_obj.AddSubItem(new_obj);
                            }
                        }
                    }
                    else
                    {
                        act_obj.Transparency = transparency;
                        act_obj.AssemblyName = string.Empty;
                        // Only BAR nodes carry LastAssembly, taken from LASTINASSEMBLY together
                        // with the assembly name.
                        if (act_type == ExportObjectType.BAR)
                        {
                            if (assembly_name.Length > 0)
                            {
                                act_obj.AssemblyName = assembly_name;
                                act_obj.LastAssembly = last_assembly;
                            }
                        }
                        else
                        {
                            if (assembly_name.Length > 0)
                            {
                                act_obj.AssemblyName = assembly_name;
                            }
                        }
                        // The label is the LABEL value of GEN0 or GEN, empty when neither exists.
                        act_obj.Label = name_str;

                       //Add subitems
                        object[] act_dir = new object[0];
                        // Non-group nodes recurse into their children in the same way, so a part
                        // can hold further parts.
                        Cpl_Net.Main.cfgDir(CFG.Path("*IFC_OBJECTS*", path), ref act_dir);
                        if (act_dir != null && act_dir.Length > 0) act_dir = CplArray.Remove(act_dir, "");
                        foreach (object cpl_ait in act_dir)
                        {
                            ExportObject new_obj = this.ExportIterator(CFG.Path(path, cpl_ait), SaveDWG, orders);
                            if (new_obj != null)
                            {
                                act_obj.AddSubItem(new_obj);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return act_obj;
        }

        /// <summary>
        /// Turns the label table Cpl_Net fills for gen into a dictionary. Each row is read as key
        /// at index 0 and value at index 1. Rows that are null or shorter than two are skipped, and
        /// for a repeated key the later row's value wins. An empty table gives an empty dictionary.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> GetObjectAttributes(Cpl_Net.DataItem gen)
        {
            string[][] att_tab = new string[0][];
            Cpl_Net.Main.ifc_export_label_tab(ref att_tab, gen, false);
            System.Collections.Generic.Dictionary<string, string> ret_att = new System.Collections.Generic.Dictionary<string, string>();
            foreach (string[] att_sub in att_tab)
            {
                if (att_sub != null && att_sub.Length > 1)
                {
                    if (ret_att.ContainsKey(att_sub[0]))
                    {
                        ret_att[att_sub[0]] = att_sub[1];
                    }
                    else
                    {
                        ret_att.Add(att_sub[0], att_sub[1]);
                    }
                }
            }
            return ret_att;
        }

        /// <summary>
        /// Builds the AutoCAD matrix that maps the world axes at the origin onto the coordinate
        /// system stored in mtx (its origin and three axis vectors), the same transform that
        /// AddSolid builds inline.
        /// </summary>
        void GetMatrix(Cpl_Net.Matrix3d mtx, ref Autodesk.AutoCAD.Geometry.Matrix3d acadmtx)
        {
            Cpl_Net.Point3d org = new Cpl_Net.Point3d();
            Cpl_Net.Vector3d v1 = new Cpl_Net.Vector3d();
            Cpl_Net.Vector3d v2 = new Cpl_Net.Vector3d();
            Cpl_Net.Vector3d v3 = new Cpl_Net.Vector3d();
            mtx.getCoordSystem(ref org, ref v1, ref v2, ref v3);

            Autodesk.AutoCAD.Geometry.Point3d origin = new Point3d();

            Autodesk.AutoCAD.Geometry.Vector3d x = new Autodesk.AutoCAD.Geometry.Vector3d(1, 0, 0);
            Autodesk.AutoCAD.Geometry.Vector3d y = new Autodesk.AutoCAD.Geometry.Vector3d(0, 1, 0);
            Autodesk.AutoCAD.Geometry.Vector3d z = new Autodesk.AutoCAD.Geometry.Vector3d(0, 0, 1);

            Autodesk.AutoCAD.Geometry.Point3d o = new Autodesk.AutoCAD.Geometry.Point3d(org.x, org.y, org.z);
            Autodesk.AutoCAD.Geometry.Vector3d xv = new Autodesk.AutoCAD.Geometry.Vector3d(v1.x, v1.y, v1.z);
            Autodesk.AutoCAD.Geometry.Vector3d yv = new Autodesk.AutoCAD.Geometry.Vector3d(v2.x, v2.y, v2.z);
            Autodesk.AutoCAD.Geometry.Vector3d zv = new Autodesk.AutoCAD.Geometry.Vector3d(v3.x, v3.y, v3.z);

            acadmtx = Autodesk.AutoCAD.Geometry.Matrix3d.AlignCoordinateSystem(origin, x, y, z, o, xv, yv, zv);
        }

        /// <summary>
        /// Clones the drawing entity whose id comes from the Ename's oldId, moves the clone from
        /// world coordinates into mtx's coordinate system, sets its colour index from cplColor and
        /// stores it in _SolidIds. The source entity is only opened for read, so it stays where it
        /// is. solid must be a Cpl_Net.Ename, or the cast throws.
        /// </summary>
        void AddSolid(Cpl_Net.Matrix3d mtx, Object solid, Cpl_Net.Color cplColor)
        {
            Cpl_Net.Point3d org = new Cpl_Net.Point3d();
            Cpl_Net.Vector3d v1 = new Cpl_Net.Vector3d();
            Cpl_Net.Vector3d v2 = new Cpl_Net.Vector3d();
            Cpl_Net.Vector3d v3 = new Cpl_Net.Vector3d();

            Autodesk.AutoCAD.Geometry.Point3d origin = new Point3d();

            Autodesk.AutoCAD.Geometry.Vector3d x = new Autodesk.AutoCAD.Geometry.Vector3d(1, 0, 0);
            Autodesk.AutoCAD.Geometry.Vector3d y = new Autodesk.AutoCAD.Geometry.Vector3d(0, 1, 0);
            Autodesk.AutoCAD.Geometry.Vector3d z = new Autodesk.AutoCAD.Geometry.Vector3d(0, 0, 1);
            mtx.getCoordSystem(ref org, ref v1, ref v2, ref v3);

            Autodesk.AutoCAD.Geometry.Point3d o = new Autodesk.AutoCAD.Geometry.Point3d(org.x, org.y, org.z);
            Autodesk.AutoCAD.Geometry.Vector3d xv = new Autodesk.AutoCAD.Geometry.Vector3d(v1.x, v1.y, v1.z);
            Autodesk.AutoCAD.Geometry.Vector3d yv = new Autodesk.AutoCAD.Geometry.Vector3d(v2.x, v2.y, v2.z);
            Autodesk.AutoCAD.Geometry.Vector3d zv = new Autodesk.AutoCAD.Geometry.Vector3d(v3.x, v3.y, v3.z);

            // The ObjectId is rebuilt from the raw id value that oldId returns.
            ObjectId id = new ObjectId((IntPtr)((Cpl_Net.Ename)solid).oldId());

            Autodesk.AutoCAD.ApplicationServices.Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Autodesk.AutoCAD.EditorInput.Editor ed = doc.Editor;
            Database acCurDb = Autodesk.AutoCAD.DatabaseServices.HostApplicationServices.WorkingDatabase;
            // Model space is opened for write, but the clone is not appended to it; it exists only
            // in _SolidIds until IfcConverter receives it.
            using (Transaction acTransAsm = acCurDb.TransactionManager.StartTransaction())
            {
                BlockTable acBlkTbl;
                acBlkTbl = acTransAsm.GetObject(acCurDb.BlockTableId, OpenMode.ForRead) as BlockTable;
                BlockTableRecord acBlkTblRec;
                acBlkTblRec = acTransAsm.GetObject(acBlkTbl[BlockTableRecord.ModelSpace],
                                                    OpenMode.ForWrite) as BlockTableRecord;

                DBObject dbObj = acTransAsm.GetObject(id, OpenMode.ForRead);
                Entity newEnt = (Entity)dbObj.Clone();
                Autodesk.AutoCAD.Geometry.Matrix3d transform_to_mw_mtx;
                transform_to_mw_mtx = Autodesk.AutoCAD.Geometry.Matrix3d.AlignCoordinateSystem(origin, x, y, z, o, xv, yv, zv);
                newEnt.TransformBy(transform_to_mw_mtx);

                // The colour index from Cpl_Net is cast to int for the AutoCAD ColorIndex
                // property.
                newEnt.ColorIndex = (int)cplColor.colorIndex();
                _SolidIds.Add(newEnt);
                
                acTransAsm.Commit();
            }

            return;
        }

        /// <summary>
        /// Builds a BimProject with all nine item lists created empty. IfcConverter.create_dia_data
        /// fills them only when the *IFC_OBJECTS* section exists; otherwise the empty project is
        /// returned, and any exception gives null.
        /// </summary>
        public QuavaNorSharp.Models.BimExport.BimProject ExportBim()
        {
            try
            {
                QuavaNorSharp.Models.BimExport.BimProject ret_prj = new QuavaNorSharp.Models.BimExport.BimProject();
                ret_prj.Bars = new System.Collections.Generic.List<QuavaNorSharp.Models.BimExport.BimItem>();
                ret_prj.Panels = new System.Collections.Generic.List<QuavaNorSharp.Models.BimExport.BimItem>();
                ret_prj.Solids = new System.Collections.Generic.List<QuavaNorSharp.Models.BimExport.BimItem>();
                ret_prj.EasySheets = new System.Collections.Generic.List<QuavaNorSharp.Models.BimExport.BimItem>();
                ret_prj.StandardParts = new System.Collections.Generic.List<QuavaNorSharp.Models.BimExport.BimItem>();
                ret_prj.Elements = new System.Collections.Generic.List<QuavaNorSharp.Models.BimExport.BimItem>();
                ret_prj.LogiElements = new System.Collections.Generic.List<QuavaNorSharp.Models.BimExport.BimItem>();
                ret_prj.Fronts = new System.Collections.Generic.List<QuavaNorSharp.Models.BimExport.BimItem>();
                ret_prj.Assemblies = new System.Collections.Generic.List<QuavaNorSharp.Models.BimExport.BimItem>();

                object[] act_dir = new object[0];
                if(Cpl_Net.Main.cfgDir(CFG.Path("*IFC_OBJECTS*"),ref act_dir))
                {
                    IfcConverter ifc_conv = new IfcConverter();
                    ifc_conv.create_dia_data(ref ret_prj);
                }
                return ret_prj;
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Runs a full export to filename using the given order numbers. The key list of the
        /// *IFC_OBJECTS* root becomes the starting path. solid_out makes ExportIterator clone
        /// solids and also hands _SolidIds to the converter, while ifc_out only goes to SaveFile.
        /// Nothing happens when the section is missing, and any exception stops the export without
        /// being passed on.
        /// </summary>
        public void ExportBimRevit(string filename, List<string> activ_itemnumbers, bool ifc_out, bool solid_out)
        {
            try
            {
                //First check if there is a data-set loaded / valid
                object[] act_dir = new object[0];
                if(Cpl_Net.Main.cfgDir(CFG.Path("*IFC_OBJECTS*"),ref act_dir))
                {
                    //Build base_ path to *IFC_OBJECTS*
                    Cpl_Net.Main.cfgGet(CFG.Path("*IFC_OBJECTS*")).getKeyList(ref act_dir);

                    //Create IFC-Structure and list of AutoCAD-3D Entities
                    IfcConverter ifc_conv = new IfcConverter();
                    // activ_itemnumbers is passed as the orders list, so any ORDERGROUP keys are
                    // appended to the caller's list during the walk.
                    ExportObject export_obj = this.ExportIterator(act_dir, solid_out, activ_itemnumbers);
                    //export_obj now contains the complete data structure in the right tree structure ready to export
                    //tree structure is:Project->Construction->(Lager->LogiElements->Front)->Element->[Peldetro_Bar,Peldetro_Standart,Peldetro_Panel]

                    if (solid_out)
                    {
                        // The solids reach the converter before SaveFile, which then receives the
                        // finished tree.
                        foreach (Entity act_ent in _SolidIds) ifc_conv.AddSolid(act_ent);
                    }

                    ifc_conv.SaveFile(export_obj, filename, ifc_out, solid_out);


                }
            }
            catch (Exception)
            {
            }

        }


        /// <summary>
        /// Export From External DLL nach Peldetro_Revit
        /// </summary>
        /// <param name="activ_itemnumbers"></param>
        /// <param name="ifc_out"></param>
        /// <param name="solid_out"></param>
        public void ExportBimIfc(List<string> activ_itemnumbers, bool ifc_out, bool solid_out)
        {
            string filename = string.Empty;
            Cpl_Net.Main.cfgGet(new object[] { "*IFC_EXPORT*", "TARGET" }, ref filename);
            if(filename.Length < 1)
            {
                filename = "c:\\temp\\bimifc1.ifc";
            }
            ExportBimRevit(filename, activ_itemnumbers, ifc_out, solid_out);
        }

        /// <summary>
        /// Export direkt nach Revit -geht mit solids und Atributen
        /// </summary>
        public void ExportRevit()
        {
            // These flag values stay set on the instance after the export has finished.
            output_solid = true;
            output_ifc = false;
            ExportIfcbool();
        }

        /// <summary>
        /// IFC output is always on here; solids are added only when the *SOLID_EXPORT* value is
        /// exactly 1.
        /// </summary>
        public void ExportIfc()
        {
            output_solid = false;
            output_ifc = true;
            int export_solids = 0;
            Cpl_Net.Main.cfgGet(new object[] { "*SOLID_EXPORT*" }, ref export_solids);
            if (export_solids == 1)
            {
                output_solid = true;
            }
            ExportIfcbool();
        }


        /// <summary>
        /// Ausführender Teil für datenstruktur und SAve IFC
        /// Kann so noch von außen angezifft werden
        /// Export nach Revit kann nicht ifc und solids gleichzeitig
        /// </summary>
        public void ExportIfcbool()
        {
            try
            {
                //First check if there is a data-set loaded / valid
                object[] act_dir = new object[0];
                if (Cpl_Net.Main.cfgDir(CFG.Path("*IFC_OBJECTS*"), ref act_dir))
                {
                    //Build base_ path to *IFC_OBJECTS*
                    Cpl_Net.Main.cfgGet(CFG.Path("*IFC_OBJECTS*")).getKeyList(ref act_dir);

                    //Create IFC-Structure and list of AutoCAD-3D Entities
                    IfcConverter ifc_conv = new IfcConverter();
                    string[] idOrder = new string[0];
                    Cpl_Net.Main.cfgGet(new object[] { "*IFC_EXPORT*", "ORDERS" },
                            ref idOrder);
                    // A new list is built from the configured array on each call, so ORDERGROUP
                    // keys appended during the walk do not carry over to the next export.
                    List<string> itemOrderString = new List<string>();
                    foreach (string sOrd in idOrder) itemOrderString.Add(sOrd);

                    ExportObject export_obj = this.ExportIterator(act_dir, output_solid, itemOrderString);
                    //export_obj now contains the complete data structure in the right tree structure ready to export
                    //tree structure is:Project->Construction->(Lager->LogiElements->Front)->Element->[Peldetro_Bar,Peldetro_Standart,Peldetro_Panel]

                    string filename = string.Empty;
                    Cpl_Net.Main.cfgGet(new object[] { "*IFC_EXPORT*", "TARGET" }, ref filename);

                    if (output_solid)
                    {
                        foreach (Entity act_ent in _SolidIds) ifc_conv.AddSolid(act_ent);
                    }

                    // output_ifc and output_solid decide what SaveFile writes; the solids were
                    // already handed over just above when output_solid is set.
                    ifc_conv.SaveFile(export_obj, filename, output_ifc, output_solid);


                }
            }
            catch (Exception)
            {
            }


        }
    }
}
