/*
 * Builds a bar cross-section record from a bar's data item, plus the designer Dispose override.
 * cpl_elem_cs_bar_data reads the bar's size, profile type, octant and overlap values, then starts
 * a region from a width × depth outline. Depending on the type and the neighbouring fields,
 * regl_diff cuts rebate rectangles out of that region and regl_fixing adds a fixing block. Both
 * helpers take the region by ref and swap in the new region only when the geometry call succeeds.
 * The last region, the first outline and an identity placement go into a new DataItem.
 */
using System.Windows.Forms;
using Cpl_Net;
using QuavaNorSharp.Basics;

namespace QuavaNorSharp.Dialoge
{
    public partial class ElemDlg : QuavaNorSharp.Basics.CplForm
    {// デザイン時には注意
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        //----------------------------------------
        public static DataItem cpl_elem_cs_bar_data(DataItem data)
        {
            // Only a directory item can hold the named values, so anything else gives null instead
            // of a record.
            if (data == null || !data.isDir()) return null;
            //----------
            double w = 0, d = 0;
            // Missing keys leave these defaults of 0, empty string or null, so a missing OVER or
            // VT0 turns off the overlap cuts further down.
            data.get("WIDTH", ref w);
            data.get("DEPTH", ref d);
            string typ = "";
            data.get("PTYPE", ref typ);
            int oktant = 0;
            data.get("OKTANT", ref oktant);
            double? ov = null;
            double? vt0 = null;
            data.get("OVER", ref ov);
            data.get("VT0", ref vt0);
            { // Open Glass Depth
                double depOpenGlass = 0;
                // VT is the open glass depth, subtracted from the depth to get the height of most
                // rebate cuts.
                Main.cfgGet(new object[] { "*ELEM*", "PROFILE", "INFILL", "PANEL", "VT" }, ref depOpenGlass);
                // check FIXIMG
                bool fixSill = false;
                Main.cfgGet(new object[] { "*ELEM*", "PROFILE", "FRAME", "FIXING", "IS_FIXING" }, ref fixSill);
                // For octant 0, IS_FIXING alone is not enough: SILL_FIXING must also be set. For
                // other octants, IS_FIXING decides by itself.
                if (oktant == 0 && fixSill)
                {
                    bool sillFixing = false;
                    Main.cfgGet(new object[] { "*ELEM*", "PROFILE", "FRAME", "FIXING", "SILL_FIXING" }, ref sillFixing);
                    fixSill = sillFixing;
                }

                // FRAME and SASH outlines start at x = 0, while other types start at -w/2 and so
                // centre on x = 0. With w = 60 the corner x is 0 or -30, and the corner y is -d in
                // both cases. cs keeps this outline for VLC, and regl is the copy that later steps
                // change.
                VertexArray cs = Main.gOutline(1, new Vector3d((typ == "FRAME" || typ == "SASH") ? 0 : -0.5 * w, -d), new double[] { w, d });
                Vertex3Array regl = new Vertex3Array(new Vertex2Array(cs));
                double de_fix = 0;

                // A gasket replaces the whole outline: it is de_fix wide and its height is d minus
                // the open glass depth and the panel thickness. It takes no later cuts.
                if (typ == "GASKET")
                {
                    double th = 0;
                    Main.cfgGet(new object[] { "*ELEM*", "PROFILE", "INFILL", "PANEL", "THICK" }, ref th);
                    string main = "", bas_type = "";
                    data.get("MAIN", ref main);
                    data.get("BAS_TYPE", ref bas_type);
                    // The rebate key depends on the main part (FRAME or SASH) and on the base
                    // type: FIX for a BAR base, otherwise BAR.
                    Main.cfgGet(new object[] { "*ELEM*", "PROFILE", (main == "FRAME") ? "FRAME" : "SASH", "REBATE", (bas_type == "BAR") ? "FIX" : "BAR" }, ref de_fix);
                    cs = Main.gOutline(1, new Vector3d(-de_fix, -d), new double[] { de_fix, d - depOpenGlass - th });
                    regl = new Vertex3Array(new Vertex2Array(cs));
                }
                else if (typ == "SASH")
                {
                    Main.cfgGet(new object[] { "*ELEM*", "PROFILE", "SASH", "REBATE", "FIX" }, ref de_fix);
                    // Cuts the fixed-side rebate at the right edge of the sash, reaching from the
                    // bottom (-d) up to the open glass depth.
                    regl_diff(ref regl, new Vector3d(w - de_fix, -d), new double[] { de_fix, d - depOpenGlass }, false);
                    // OvectherLap
                    double? depth0 = null;
                    data.get("DEPTH0", ref depth0);
                    {
                        bool doorSash = false;
                        data.get("DOOR", ref doorSash);
                        // de_fix is read again, here for the overlap groove: DOOR or BOTTOM for
                        // octant 0, FRAME for the other octants.
                        Main.cfgGet(new object[] { "*ELEM*", "PROFILE", "SASH", "REBATE", (oktant == 0) ? (doorSash ? "DOOR" : "BOTTOM") : "FRAME" }, ref de_fix);
                    }
                    // The overlap groove needs all three values and a positive overlap, otherwise
                    // the sash keeps only its first cut.
                    if (ov != null && depth0 != null && vt0 != null && (double)ov > 0)
                    {
                        if ((double)vt0 < 0)
                        {
                            // With a negative VT0 the groove ends at y = VT0. For example, DEPTH0
                            // = 70 and VT0 = -10 give vtx = 60 and a corner y of -70, so the cut
                            // spans -70 to -10.
                            double vtx = (double)depth0 + (double)vt0;
                            regl_diff(ref regl, new Vector3d(0, ((double)vt0 - vtx)), new double[] { de_fix, vtx }, false);
                        }
                        else
                        {
                            // With VT0 ≥ 0 the groove reaches the top: DEPTH0 = 70 and VT0 = 10
                            // give a cut from -60 to 0.
                            double vtx = (double)depth0 - (double)vt0;
                            // next groove
                            regl_diff(ref regl, new Vector3d(0, -vtx), new double[] { de_fix, vtx }, false);
                            if ((double)vt0 == 0 && depOpenGlass > 0)
                            { // adjust next openglass e2
                                // Only when VT0 is exactly 0 is a further strip, as wide as the
                                // overlap, cut down to the open glass depth.
                                regl_diff(ref regl, new Vector3d(0, -depOpenGlass), new double[] { (double)ov, depOpenGlass }, false);
                            }
                        }
                    }
                }
                else if (typ == "FRAME")
                {
                    string nb2 = "", nb2_typ = "";
                    DataItem gnb2 = null;
                    // When NB2 can't be read as a string, it is taken as a nested item. If neither
                    // form is there, nb2_typ stays empty and no branch below runs.
                    if (!data.get("NB2", ref nb2)) gnb2 = data.get("NB2");
                    if (nb2.Length > 0)
                        Main.cfgGet(new object[] { "*ELEM*", "FIELD", nb2, "TYPE" }, ref nb2_typ);
                    else if (gnb2 != null) gnb2.get("TYPE", ref nb2_typ);
                    if (nb2_typ == "SASH" && ov != null && vt0 != null)
                    {
                        bool _door = false;
                        if (nb2.Length > 0)
                            Main.cfgGet(new object[] { "*ELEM*", "FIELD", nb2, "DOOR" }, ref _door);
                        else gnb2.get("DOOR", ref _door);
                        bool doorSash = false;
                        // DOOR is read from the bar itself only when the neighbouring field is a
                        // door, so doorSash stays false otherwise.
                        if (_door)
                            data.get("DOOR", ref doorSash);
                        Main.cfgGet(new object[] { "*ELEM*", "PROFILE", "FRAME", "REBATE", (oktant == 0) ? (doorSash ? "DOOR" : "BOTTOM") : "SASH" }, ref de_fix);
                        if ((double)vt0 < 0)
                        {
                            // The rebate is cut at the right edge. A negative VT0 gives a height
                            // of d + VT0 from the top, for example 80 - 10 = 70. chk_fl makes
                            // regl_diff skip a cut whose area is not positive.
                            double vtx = d + (double)vt0;
                            regl_diff(ref regl, new Vector3d(w - de_fix, -vtx), new double[] { de_fix, vtx }, true);
                        }
                        else
                        {
                            // A VT0 of 0 falls back to the open glass depth: d = 80 with a glass
                            // depth of 25 gives a rebate 55 high, measured from the bottom.
                            double vtx = d - (((double)vt0 != 0) ? (double)vt0 : depOpenGlass);
                            regl_diff(ref regl, new Vector3d(w - de_fix, -d), new double[] { de_fix, vtx }, true);
                        }
                        // No fixing block for a door sill, even when fixing is enabled.
                        if (fixSill && !doorSash)
                        {
                            regl_fixing(ref regl);
                        }
                    }
                    else if (nb2_typ == "FIX")
                    {
                        Main.cfgGet(new object[] { "*ELEM*", "PROFILE", "FRAME", "REBATE", "FIX" }, ref de_fix);
                        regl_diff(ref regl, new Vector3d(w - de_fix, -d), new double[] { de_fix, d - depOpenGlass }, false);
                        if (fixSill)
                        {
                            regl_fixing(ref regl);
                        }
                    }
                }
                else if (typ == "BAR")
                {
                    int _div = 1;
                    // Division cuts are on when IS_DIV is missing or not zero, and off only when
                    // it is set to 0.
                    bool is_div = !data.get("IS_DIV", ref _div) || _div != 0;
                    string main = "";
                    if (is_div && data.get("MAIN", ref main))
                    {
                        if (main == "FRAME")
                        {
                            string nt = "";
                            if (data.get(new object[] { "NB1", "TYPE" }, ref nt))
                            {
                                if (nt == "FIX")
                                {
                                    Main.cfgGet(new object[] { "*ELEM*", "PROFILE", "FRAME", "REBATE", "BAR" }, ref de_fix);
                                    // For a FRAME bar, NB1 sets the cut on the right half: it ends
                                    // at x = w/2.
                                    regl_diff(ref regl, new Vector3d(0.5 * w - de_fix, -d), new double[] { de_fix, d - depOpenGlass }, false);
                                }
                                else if (nt == "SASH")
                                {
                                    Main.cfgGet(new object[] { "*ELEM*", "PROFILE", "FRAME", "REBATE", (oktant == 0) ? "BOTTOM" : "SASH" }, ref de_fix);
                                    double vt = 0;
                                    data.get(new object[] { "NB1", "VT" }, ref vt);
                                    if (vt < 0)
                                    {
                                        double vtx = d + vt;
                                        regl_diff(ref regl, new Vector3d(0.5 * w - de_fix, -vtx), new double[] { de_fix, vtx }, false);
                                    }
                                    else
                                    {
                                        double vtx = d - ((vt != 0) ? vt : depOpenGlass);
                                        regl_diff(ref regl, new Vector3d(0.5 * w - de_fix, -d), new double[] { de_fix, vtx }, false);
                                    }
                                }
                            }
                            string nt2 = "";
                            if (data.get(new object[] { "NB2", "TYPE" }, ref nt2))
                            {
                                if (nt2 == "FIX")
                                {
                                    Main.cfgGet(new object[] { "*ELEM*", "PROFILE", "FRAME", "REBATE", "BAR" }, ref de_fix);
                                    // NB2 sets the cut on the left half, which starts at x = -w/2.
                                    // Note that this side reads its SASH key for every octant.
                                    regl_diff(ref regl, new Vector3d(-0.5 * w, -d), new double[] { de_fix, d - depOpenGlass }, false);
                                }
                                else if (nt2 == "SASH")
                                {
                                    Main.cfgGet(new object[] { "*ELEM*", "PROFILE", "FRAME", "REBATE", "SASH" }, ref de_fix);
                                    double vt = 0;
                                    data.get(new object[] { "NB2", "VT" }, ref vt);
                                    if (vt < 0)
                                    {
                                        double vtx = d + vt;
                                        regl_diff(ref regl, new Vector3d(-0.5 * w, -vtx), new double[] { de_fix, vtx }, false);
                                    }
                                    else
                                    {
                                        double vtx = d - ((vt != 0) ? vt : depOpenGlass);
                                        regl_diff(ref regl, new Vector3d(-0.5 * w, -d), new double[] { de_fix, vtx }, false);
                                    }
                                }
                            }
                        }
                        else if (main == "SASH" || main == "FIX")
                        {
                            Main.cfgGet(new object[] { "*ELEM*", "PROFILE", (main == "SASH") ? "SASH" : "FRAME", "REBATE", "BAR" }, ref de_fix);
                            // Keeps the two cuts from meeting. With w = 20 and a rebate of 12,
                            // de_fix becomes 9.5, so the cuts cover -10..-0.5 and 0.5..10 and
                            // leave a web 1 wide.
                            if (w <= 2 * de_fix) de_fix = 0.5 * (w - 1);
                            regl_diff(ref regl, new Vector3d(0.5 * w - de_fix, -d), new double[] { de_fix, d - depOpenGlass }, false);
                            regl_diff(ref regl, new Vector3d(-0.5 * w, -d), new double[] { de_fix, d - depOpenGlass }, false);
                        }
                    }
                }
                // The header sits under the empty key, and LABEL holds the profile type.
                DataItem barData = new DataItem();
                barData.set(new object[] { "", "TYPE" }, "BAR");
                barData.set(new object[] { "", "NAME" }, "");
                barData.set(new object[] { "", "ORDER" }, "");
                barData.set(new object[] { "", "LABEL" }, typ);
                barData.set(new object[] { "", "INSUNIT" }, 4);

                DataItem barGen = new DataItem();
                barGen.set("TYPE", "BAR");
                barGen.set("MAT", "AL");
                // objGen may replace barGen through ref, so it is stored only after the call.
                Main.objGen(ref barGen);
                barData.set(new object[] { "BT", "1", "GEN" }, barGen);
                barData.set(new object[] { "BT", "1", "CUT" }, "BASIC");
                barData.set(new object[] { "BT", "1", "MAT" }, "AL");
                // VLC holds the outline as built by gOutline, without the cuts, while REGL and VL
                // hold the changed region and its first 2D ring.
                barData.set(new object[] { "BT", "1", "VLC" }, new Vertex2Array(cs));
                barData.set(new object[] { "BT", "1", "REGL" }, regl);
                barData.set(new object[] { "BT", "1", "VL" }, regl.getVertex2Array(0));
                barData.set(new object[] { "BT", "1", "ORDER" }, "");
                barData.set(new object[] { "BT", "1", "LABEL" }, "");
                // Unit scale, origin, zero rotation and the identity matrix place the section
                // without any transform.
                barData.set(new object[] { "BT", "1", "SCAL" }, new Vector3d(1, 1, 1));
                barData.set(new object[] { "BT", "1", "MOV" }, Point3d.kOrigin);
                barData.set(new object[] { "BT", "1", "ROT" }, 0.0);
                barData.set(new object[] { "BT", "1", "MTX" }, Matrix3d.kIdentity);
                return barData;
            }
        }
        private static void regl_diff(ref Vertex3Array regl, Vector3d p0, double[] size, bool chk_fl)
        {
            // The cut is the outline from corner p0 with the size {width, height}.
            VertexArray cs = Main.gOutline(1, p0, size);
            double fl = 0;
            if (chk_fl && cs.len() > 0)
            {
                Statics ss = new Statics();
                // When gPlStatics fails, fl stays 0, so a cut with chk_fl set is also skipped.
                if (Main.gPlStatics(cs.pts(true, 0.01), ref ss))
                {
                    fl = ss.fl;
                }
            }
            // Only checked cuts are dropped for zero or negative area. Unchecked cuts always go to
            // gRegionDiff.
            if (chk_fl && fl <= 0) return;
            Vertex3Array reglx = new Vertex3Array();
            // regl keeps its old value if the difference fails, so a failed cut leaves the section
            // unchanged.
            if (Main.gRegionDiff(regl.getVertex2Array(0), new Vertex2Array(cs), ref reglx)) regl = reglx;
        }
        private static void regl_fixing(ref Vertex3Array regl)
        {
            double fix_th = 0, fix_w = 0, fix_vt = 0;
            Main.cfgGet(new object[] { "*ELEM*", "PROFILE", "FRAME", "FIXING", "THICK" }, ref fix_th);
            Main.cfgGet(new object[] { "*ELEM*", "PROFILE", "FRAME", "FIXING", "WIDTH" }, ref fix_w);
            Main.cfgGet(new object[] { "*ELEM*", "PROFILE", "FRAME", "FIXING", "VT" }, ref fix_vt);
            // Adds a block fix_w wide to the left of x = 0, with its top at -fix_vt. For example,
            // fix_w = 10, fix_th = 5 and fix_vt = 3 give a corner at (-10, -8), so the block spans
            // y = -8 to -3.
            VertexArray cs = Main.gOutline(1, new Vector3d(-fix_w, -fix_th - fix_vt), new double[] { fix_w, fix_th });
            Vertex3Array reglx = new Vertex3Array();
            // As with the cuts, the region is replaced only when the union succeeds.
            if (Main.gRegionUnion(regl.getVertex2Array(0), new Vertex2Array(cs), ref reglx)) regl = reglx;
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components may be null, so it is released only when set and only on an explicit
            // dispose. The base call always runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
