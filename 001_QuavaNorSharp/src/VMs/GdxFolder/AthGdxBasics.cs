/*
 * Helpers that build drawing flags, view matrices and display-list images for wall and panel
 * editing. A flag packs an 8-bit value into bits 0 to 7 and a colour mode into bits 8 to 11. The
 * view helpers turn a compass name or a direction vector into a matrix that maps coordinates into
 * a view frame. The image routines read objects from Dta files and configuration entries, then add
 * outlines, hatches and points to a Gdx. The panel outline routine also writes its extents and
 * outline back into the configuration under *PANEL_OUTL*.
 */
using Cpl_Net;
using NetBase.GdxFolder;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuavaNorSharp.VMs.GdxFolder
{
    public class AthGdxBasics
    {
        /// <summary>
        /// Places the colour mode in bits 8 to 11 and leaves bits 0 to 7 clear. A mode with value 3
        /// gives 0x300; any bits of the mode above the fourth are masked away.
        /// </summary>
        public static uint flag_make(Gdx.color cmode)
        {
            return ((uint)cmode << 8) & 0x00000F00;
        }

        /// <summary>
        /// Keeps only the low byte of flag and adds the colour mode; flag 0x1FF with mode value 2
        /// gives 0xFF | 0x200 = 0x2FF.
        /// </summary>
        public static uint flag_make(uint flag, Gdx.color cmode)
        {
            return (flag & 0x000000FF) | (((uint)cmode << 8) & 0x00000F00);
        }

        /// <summary>
        /// Maps a compass name to a view direction and accepts both O and E forms for east.
        /// Diagonal results are not normalised, so "SW" gives (-1,-1,1). Any other string,
        /// including null, keeps the default (0,0,1).
        /// </summary>
        public static Vector3d cpl_gdx_view_vdir_get(string view)
        {
            Vector3d vdir = new Vector3d(0.0, 0.0, 1.0); // Default Value
            switch (view)
            {
                case "SW":
                    vdir.set(-1.0, -1.0, 1.0);
                    break;
                case "SO":
                case "SE":
                    vdir.set(1.0, -1.0, 1.0);
                    break;
                case "NO":
                case "NE":
                    vdir.set(1.0, 1.0, 1.0);
                    break;
                case "NW":
                    vdir.set(-1.0, 1.0, 1.0);
                    break;
                case "N":
                    vdir = Vector3d.kYAxis;
                    break;
                case "S":
                    vdir = Vector3d.kYAxis.getInverseCopy();
                    break;
                case "O":
                case "E":
                    vdir = Vector3d.kXAxis;
                    break;
                case "W":
                    vdir = Vector3d.kXAxis.getInverseCopy();
                    break;
                case "U":
                    vdir = Vector3d.kZAxis.getInverseCopy();
                    break;
                default:
                    break;
            }
            return vdir;
        }

        public static Matrix3d cpl_g_mtx_view_dir(string vdir)
        {
            return cpl_g_mtx_view_dir(vdir, Point3d.kOrigin);
        }

        public static Matrix3d cpl_g_mtx_view_dir(string vdir, Point3d vctr)
        {
            // Resolves the name with cpl_gdx_view_vdir_get and lets Main.gMtxView build the
            // matrix, with the flag passed as true.
            return Main.gMtxView(cpl_gdx_view_vdir_get(vdir), vctr, true);
        }

        public static Matrix3d cpl_g_mtx_view_get(Vector3d vdir, Point3d vctr, bool wcs
)
        {
            // The frame takes vn as the normalised direction. The top and bottom cases, matched
            // with a 0.01 tolerance on each component, use a fixed x axis because Z crossed with a
            // direction parallel to Z is zero and cannot be normalised. Example: vn = (0,-1,0)
            // gives vn1 = Z x vn = (1,0,0) and vn2 = vn x vn1 = (0,0,1). The inverse that is
            // returned maps coordinates into this frame.
            Matrix3d m3 = new Matrix3d();
            Matrix3d ucs = new Matrix3d();
            Vector3d vn;
            Vector3d vn1;
            Vector3d vn2;
            Vector3d vdirUCS = AppPtr.viewDir();
            Point3d vctrUCS = AppPtr.viewCtr();
            AppPtr.ucsMtx(ref ucs);
            // read relevant com objects 
            if (!wcs)
            {
                // With wcs false, the vdir and vctr arguments are ignored and replaced by the
                // application's current view direction and centre, transformed by the UCS matrix.
                vdir = vdirUCS.getTransformedCopy(ucs);
                vctr = vctrUCS.getTransformedCopy(ucs);
            }
            // view direction - sei N
            vn = vdir.normal();
            // has view direction a z srg of 1 (Top View) ?
            if (Math.Abs(0.0 - vn.x) <= 0.01 && Math.Abs(0.0 - vn.y) <= 0.01 && Math.Abs(1.0 - vn.z) <= 0.01)
            {
                // set up direction vector vn1 as 1, 0, 0
                vn1 = Vector3d.kXAxis;
            }
            // has view direction a z srg of -1 (Bottom View) ?
            else if (Math.Abs(0.0 - vn.x) <= 0.01 && Math.Abs(0.0 - vn.y) <= 0.01 && Math.Abs(-1.0 - vn.z) <= 0.01)
            {
                // set up direction vector vn1 as -1, 0, 0
                vn1 = new Vector3d(-1.0, 0.0, 0.0);
            }
            else // view direction vn neither top nor bottom view
            {
                // then set up direction vector vn1 as cross product of Z-Axis and vn
                vn1 = Vector3d.kZAxis.multiply(vn).normal();
            }

            // at this stage we have two direction vectors vn and vn1
            // now set up a third direction vector vn2 orthogonal to vn and vn1 through cross product
            vn2 = vn.multiply(vn1).normal();

            // set up a matrix from the vectors vn1, vn2 and vn with origin vctr
            m3.setCoordSystem(vctr, vn1, vn2, vn);
            // return the inversed matrix
            return m3.inverse();
        }

        /// <summary>
        /// Transforms a vertex array into the view coordinate system and flattens it.
        /// </summary>
        public static VertexArray cpl_g_vl_mtx_view(VertexArray vl, Vector3d vdir, Point3d vctr, bool wcs)
        {
            // Follows the same wcs rule as cpl_g_mtx_view_get: with wcs false, the current
            // application view is used instead of vdir and vctr.
            VertexArray retval = vl.getTransformedCopy(cpl_g_mtx_view_get(vdir, vctr, wcs));
            Main.g2d(ref retval);
            return retval;
        }

        /// <summary>
        /// Returns True - if a point inside given region.
        /// </summary>
        /// <param name="reg">Region.</param>
        /// <param name="pt">Point to test.</param>
        /// <returns>Returns True - if a point inside given region.</returns>
        public static bool cpl_gdx_pattern_reg_pt_inside(Vertex2Array reg, Point3d pt)
        {
            // Loop 0 is the outer boundary and every later loop is treated as a hole. The point
            // counts as inside only if it lies in loop 0 and in none of the others, so a point in
            // the outer loop and in loop 2 returns false.
            bool inside = true;
            // Eine Innenschleife außerhalb Außenschleife, dann lege offenen Flächenbereich zurück
            if (Main.gVlPtInside(reg.getVertexArray(0), pt))
            {
                // Innenschleife innerhalb Außenschleife prüfen, ob Pt innerhalb einer Schleife, dann lege geschl. Flächenbereich zurück
                for (int pat_loop = 1; pat_loop < reg.len(); pat_loop++)
                {
                    if (Main.gVlPtInside(reg.getVertexArray(pat_loop), pt))
                    {
                        inside = false;
                        break;
                    }
                }
            }
            else
            {
                inside = false;
            }

            return inside;
        }

        /// <summary>
        /// Transforms the contents of a l_obj pfile to a display file.
        /// </summary>
        /// <param name="pGdx">pGdx is the pointer to a generative graphic display list</param>
        /// <param name="pLobjFp">pLobjFp is a pointer to a PLOT.DTA-pfile</param>
        /// <param name="pParmFp">pParmFp is a pointer to a paramter pfile (NULL for default)</param>
        public static void cpl_gdx_image_shell(Gdx pGdx, DtaFilePointer pLobjFp, DtaFilePointer pParmFp)
        {
            int[] pSn = null;
            int mod_mode = 0;
            int col_mode = 0;
            bool def_loaded = false;
            string draw_mode;
            string hbinduse;
            string lBind;
            Color ptool, htool;

            // Without a parameter file, a default parser file is opened and closed again once
            // shellVll has used it. STACK, COORD and CMODE then keep their null and zero starting
            // values.
            if (pParmFp == null)
            {
                pParmFp = DtaFilePointer.open(DtaType.eDtaParser, DtaFilePointer.kReadWrite);
                def_loaded = true;
            }
            else
            {
                int sn = 0;
                // STACK may be stored either as a single int, which is wrapped in a one-element
                // array, or as an int array read directly.
                if (pParmFp.get("STACK", ref sn))
                {
                    pSn = new int[1];
                    pSn[0] = sn;
                }
                else
                {
                    pParmFp.get("STACK", ref pSn);
                }
                // Mod Mode
                pParmFp.get("COORD", ref mod_mode);
                // Color Mode
                pParmFp.get("CMODE", ref col_mode);
            }

            draw_mode = "";
            hbinduse = "";
            lBind = "";
            ptool = new Color();
            htool = new Color();

            pLobjFp.get(new object[] { "GEN", "DRAW" }, ref draw_mode);
            pLobjFp.get(new object[] { "GEN", "PART_CON" }, ref lBind);
            pLobjFp.get(new object[] { "GEN", "PART_FILL" }, ref hbinduse);
            // The line colour comes from the PART_CON layer; the fill colour from PART_FILL is
            // read only in hatch mode below.
            Main.layerColor(ref ptool, lBind);

            double[] pattern = null;
            double? hatch_scale = null;
            NetBase.GdxFolder.HatchPropGdx hprop = null;
            LayerProp layer_prop = new LayerProp();
            // A line pattern is used only when the layer exists and its line type resolves. The
            // unit factor from DEFUNIT is passed as hatch_scale only when it differs from 1.0;
            // otherwise hatch_scale stays null.
            if (Main.layerPropGet(lBind, ref layer_prop) && Main.lineTypeGet(layer_prop.lineType(), ref pattern))
            {
                // calculate pat scale, from mod units to db units 
                int u = 0;
                if (pParmFp.get("DEFUNIT", ref u))
                {
                    lUnit pUnit = (lUnit)u;
                    double c = 1.0;
                    if (Main.acad_unit_cv(ref c, pUnit) && c != 1.0)
                    {
                        hatch_scale = c;
                    }
                }
            }

            // Draw mode "H" adds a hatch. Its colour, pattern name, scale and angle are read here,
            // and the hatch region is drawn below only if shellVll produced a HATCH entry.
            if (draw_mode == "H")
            {
                hprop = new NetBase.GdxFolder.HatchPropGdx();
                Main.layerColor(ref htool, hbinduse);
                pLobjFp.get(new object[] { "GEN", "HPNAME" }, ref hprop.pattern);
                pLobjFp.get(new object[] { "GEN", "HPSCALE" }, ref hprop.scale);
                pLobjFp.get(new object[] { "GEN", "HPANG" }, ref hprop.angle);
            }

            // The Dta file returned by Main.shellVll holds VLL and HATCH and is closed at the end
            // of this method. pParmFp is not read after this point, so a default one can be closed
            // now.
            DtaFilePointer parm = Main.shellVll(pLobjFp, pParmFp);// gives me an VL DtaFilePointer
            if (def_loaded)
            {
                DtaFilePointer.close(ref pParmFp);
            }
            // Coord Pt
            if (mod_mode != 0)
            {
                // The coordinate point is drawn only when COORD is non-zero, so it is never drawn
                // with a default parameter file.
                uint flag = 1024;
                pGdx.imagePt(pSn, flag);
            }

            Vertex2Array vlla = new Vertex2Array();
            if (parm.get("VLL", ref vlla))
            {
                // Outline flags carry only the colour mode in bits 8 to 11, as flag_make(0, mode)
                // would; CMODE 5 gives 0x500.
                uint flag = (uint)((col_mode << 8) & 0x00000F00);

                for (int n = 0; n < vlla.len(); n++)
                {
                    pGdx.imageVl(pSn, flag, vlla.getVertexArray(n), ptool, null, pattern, hatch_scale);
                }
            }
            VertexArray vla = new VertexArray();
            if (draw_mode == "H" && parm.get("HATCH", ref vla))
            {
                // The hatch flag adds the value 2 to the same colour bits, so CMODE 5 gives 0x502.
                // hprop is non-null here because draw_mode is "H".
                uint flag = (uint)((col_mode << 8) & 0x00000F00 | 2);
                pGdx.imageReg(pSn, flag, new Vertex2Array(vla), new Color(), null, null, 1.0, 0, htool, hprop?.ToInterface());
            }
            DtaFilePointer.close(ref parm);
        }

        // Original cpl_wall_edit_image
        public static bool cpl_wall_edit_image(Gdx pGdx, DtaFilePointer pLobjFp)
        {
            // A null Gdx returns false before anything is opened; after this point, the parameter
            // file opened next is closed on the only remaining exit path.
            if (pGdx == null) return false;
            DtaFilePointer pParmFp = DtaFilePointer.open(DtaType.eDtaParser, DtaFilePointer.kReadWrite);
            object[] pSnList = new object[0];
            DataKey key = new DataKey();
            VertexArray VL = new VertexArray();
            int iOBJ_ACT = 0;
            string scMode = "";
            string scC_Mode = "";
            bool isOBJ_ACT = false;
            object[] string_array = new object[0];

            // Wandelemente: ACT wird im Plot-Objekt hinterlegt (cpl_vfy_slc), *WALL_EDIT*.BT kann für aktuelle Visualisierung geändert werden
            key.set("SN");
            // When SN is a directory, the SN keys of the plot object are the candidate active
            // elements.
            if (pLobjFp.get(key) != null && pLobjFp.get(key).isDir())
            {
                pLobjFp.get(key).getKeyList(ref pSnList);
            }
            string_array = new object[2];
            string_array[0] = "*WALL_EDIT*";
            string_array[1] = "BT";
            key.set(string_array);
            // The configured BT value names the active element. When it is not among the SN keys
            // and keys exist, the first key is used instead. IndexOf compares by object equality,
            // so the configured int matches only an int key of the same value. With no SN keys,
            // drawing depends only on whether BT could be read.
            isOBJ_ACT = Main.cfgGet(key, ref iOBJ_ACT);
            if (Array.IndexOf(pSnList, iOBJ_ACT) == -1 && pSnList.Length > 0)
            {
                isOBJ_ACT = true;
                iOBJ_ACT = (int)pSnList[0];
            }
            string_array = new object[2];
            string_array[0] = "*WALL_EDIT*";
            string_array[1] = "MODE";
            key.set(string_array);
            Main.cfgGet(key, ref scMode);
            string_array = new object[2];
            string_array[0] = "*WALL_EDIT*";
            string_array[1] = "VL";
            key.set(string_array);
            Main.cfgGet(key, ref VL);
            string_array = new object[2];
            string_array[0] = "CORNER";
            string_array[1] = "MODE";
            key.set(string_array);
            pLobjFp.get(key, ref scC_Mode);
            // parm ACTIVE user (or what ever was found) will be hilited
            if (VL.len() > 0)
            {
                // VL is forwarded only when the configuration holds a non-empty outline.
                pParmFp.set("VL", VL);
            }

            // mode neu
            if (scMode == "SHELL")
            {
                // ACT is set in SHELL mode, or in CORNER mode when the object's own CORNER.MODE is
                // SHELL; COORD is set to 1 in every branch.
                key.set("ACT");
                pParmFp.set(key, iOBJ_ACT);
                key.set("COORD");
                pParmFp.set(key, 1);
            }
            else if (scMode == "CORNER" && scC_Mode == "SHELL")
            {
                key.set("ACT");
                pParmFp.set(key, iOBJ_ACT);
                key.set("COORD");
                pParmFp.set(key, 1);
            }
            else
            {
                key.set("COORD");
                pParmFp.set(key, 1);
            }

            // The wall image is built by Main.gdx_image_by_type and appended only when an active
            // element was found or configured; the return value reports the same thing.
            if (isOBJ_ACT)
            {
                pGdx.AddDisplayList(Main.gdx_image_by_type("WALL", pLobjFp, pParmFp));
            }
            DtaFilePointer.close(ref pParmFp);

            return isOBJ_ACT;
        }

        public static void cpl_dcl_image_panel_outl(Gdx pGdx)
        {
            Main.cfgGet("*PANEL_EDIT*");
            VertexArray VL = new VertexArray();
            // Without a configured outline, nothing is drawn and no extents are written.
            if (!Main.cfgGet(new string[2] { "*PANEL_EDIT*", "VL" }, ref VL))
            { // not ready at model change
                return;
            }

            Matrix3d mtx = new Matrix3d();
            // A stored MTX is undone by applying its inverse to the outline.
            if (Main.cfgGet(new string[2] { "*PANEL_EDIT*", "MTX" }, ref mtx))
            {
                VL.transformBy(mtx.inverse());
            }

            // active view position
            int iVIEW_AT = 0;
            Main.cfgGet(new string[2] { "*PANEL_EDIT*", "ACT_VX" }, ref iVIEW_AT);
            // The active vertex index is clamped into the outline, so ACT_VX 7 on a 5-vertex
            // outline gives 4.
            if (iVIEW_AT < 0)
            {
                iVIEW_AT = 0;
            }
            else if (iVIEW_AT >= VL.len())
            {
                iVIEW_AT = VL.len() - 1;
            }

            double? scale_rep;
            scale_rep = null;

            Dictionary<object, List<double>> hash_repeat = new Dictionary<object, List<double>> { }; // ergibt z.B. {1 => [192,128,64], 2 => [192,64] }
                                                                                                     // Wiederholungsgrenzen packen
            DataItem dilim_obj = Main.cfgGet(new string[2] { "*PANEL_EDIT*", "LIM_SN" });
            // LIM_SN holds one entry per limit, with an absolute DX and an SN directory of
            // repeats, each of which has a DX relative to its limit.
            object[] Limits = new object[0];
            if (dilim_obj != null)
            {
                dilim_obj.getKeyList(ref Limits);
            }

            for (int li = 0; li < Limits.Length; li++)
            {
                double dilim_edg_abs = 0.0;
                dilim_obj.get(new object[2] { Limits[li], "DX" }, ref dilim_edg_abs);

                object[] Repeat = new object[0];
                DataItem dilim_rep = dilim_obj.get(new object[2] { Limits[li], "SN" });
                if (dilim_rep != null)
                {
                    // The repeats are sorted before their keys are read, so within one limit each
                    // key's offsets are appended in that order.
                    dilim_rep.sort();
                    dilim_rep.getKeyList(ref Repeat);
                }
                for (int ri = 0; ri < Repeat.Length; ri++)
                {
                    double dilim_edgr_rel = 0.0;
                    dilim_rep.get(new object[2] { Repeat[ri], "DX" }, ref dilim_edgr_rel);
                    // Offsets are grouped by repeat key across all limits. A limit at DX 128 with
                    // repeat 1 at DX 64 adds 192 to the list for key 1.
                    double dilim_edgr_abs = dilim_edg_abs + dilim_edgr_rel;
                    if (scale_rep != null)
                    {
                        dilim_edgr_abs *= (double)scale_rep;
                    }
                    if (hash_repeat.ContainsKey(Repeat[ri]))
                    {
                        hash_repeat[Repeat[ri]].Add(dilim_edgr_abs);
                    }
                    else
                    {
                        hash_repeat[Repeat[ri]] = new List<double>();
                        hash_repeat[Repeat[ri]].Add(dilim_edgr_abs);
                    }
                }
            }

            // Each repeat key yields one yellow copy of the outline, offset by its list of
            // distances. The outline itself is drawn in green, and the active vertex in red, both
            // as a line and as a point at its midpoint.
            foreach (List<double> repeatOffsets in hash_repeat.Values)
            {
                VertexArray vlRPT = new VertexArray(VL);
                vlRPT.offset(repeatOffsets.ToArray());
                pGdx.imageVl(null, flag_make(0, Gdx.color.eYELLOW), vlRPT);
            }
            pGdx.imageVl(null, flag_make(0, Gdx.color.eGREEN), VL);

            pGdx.imageVl(null, flag_make(0, Gdx.color.eRED), new VertexArray(VL.getVertex(iVIEW_AT)));
            pGdx.imagePt(null, flag_make(0, Gdx.color.eRED), VL.getVertex(iVIEW_AT).mid(), null, null, -10.0, 3); // mid pt ohne rueckgabe bei l-form ...

            // save extmin, extmax to extra config 
            Point3d min = null;
            Point3d max = null;
            // The extents of everything drawn, repeats included, are stored together with the
            // outline as drawn under *PANEL_OUTL*.
            pGdx.extmaxGet(ref min, ref max);
            Point3dArray ext = new Point3dArray();
            ext.append(min);
            ext.append(max);
            Main.cfgSet(new string[2] { "*PANEL_OUTL*", "EXT" }, ext);
            Main.cfgSet(new string[2] { "*PANEL_OUTL*", "VL" }, VL);

        }

        /// <summary>
        /// Public wrapper of cpl_dcl_image_panel_outl() (for standalone use only)
        /// </summary>
        /// <returns>Returns the display list of the panel outline, or null if nothing was drawn.</returns>
        public static GdxInterface cpl_dcl_image_panel_outl()
        {
            GdxInterface retval = null;
            Gdx pGdx = new Gdx();
            cpl_dcl_image_panel_outl(pGdx);
            // An empty display list yields null, which is the case when no VL is configured.
            if (pGdx.lenGet() > 0)
            {
                retval = new GdxInterface();
                retval.setDisplayList(pGdx.getDisplayList());
            }
            return retval;
        }
    }
}
