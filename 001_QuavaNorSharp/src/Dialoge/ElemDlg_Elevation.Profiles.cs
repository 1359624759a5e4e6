/*
 * Builds the sample data for the elevation dialog's preview: one window section and one door
 * section, each made of frame, bar, sash, gasket and glass pieces. cpl_elem_profile_data collects
 * the profile dimensions for WINDOW and DOOR from the element configuration under *ELEM*, falling
 * back to *ATH_ELEM* elevation defaults passed through cpl_elem_init_value. cpl_elem_profiles_calc
 * reads those dimensions back and turns them into a numbered list of entries, each with a section
 * (OBJ) and a placement matrix (MTX), and optionally MODE or PARM. Bar sections come from
 * cpl_elem_cs_bar_data; every pane uses the one infill section from cpl_elem_cs_panel_data. All
 * vertical positions derive from the dimensions, so the profile data must be complete before any
 * placement is computed.
 */
#pragma warning disable CA1050, CA1303, CA1307, CA1707, CA1822, CA5394

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Media3D;
using Cpl_Net;

namespace QuavaNorSharp.Dialoge
{
    /// <summary>
    /// Dialog for display of elevation parameter
    /// </summary>
    public partial class ElemDlg_Elevation : Basics.CplForm
	{
		/// <summary>
		/// Returns a DataItem keyed 0, 1, 2, … with OBJ and MTX on every entry, MODE FRAME or SASH
		/// on profiles, and PARM on panes. Each pass of the door loop adds 15 entries, so window
		/// entries are 0–14 and door entries 15–29. Pieces are laid out along Y in a nominal 1000
		/// high section: frame at 0 and 1000, frame bar at 600, sash bottom and top profiles, sash
		/// bar at 300, and gaskets on the faces that border the three glass fields.
		/// </summary>
		public static DataItem cpl_elem_profiles_calc() {
            // Profile
            Cpl_Net.DataItem prof = new Cpl_Net.DataItem();

            // Geometrie Fenster und Tür
            Cpl_Net.DataItem geom_prof = ElemDlg_Elevation.cpl_elem_profile_data();

            // Scheibe
            double infill_thick = 0;
            double glas_inset = 0;
            double glas_vt = 0;
            // A missing key leaves its variable at 0, so the panes then get no inset past the
            // gasket lines and no shift along x.
            Cpl_Net.Main.cfgGet(new string[] { "*ELEM*", "PROFILE", "INFILL", "PANEL", "THICK" }, ref infill_thick);
            Cpl_Net.Main.cfgGet(new string[] { "*ELEM*", "PROFILE", "INFILL", "PANEL", "INSET" }, ref glas_inset);
            Cpl_Net.Main.cfgGet(new string[] { "*ELEM*", "PROFILE", "INFILL", "PANEL", "VT" }, ref glas_vt);

            // The infill section is built once from the configured thickness and placed for all
            // three panes of each pass; only the PARM item differs per pane.
            Cpl_Net.DataItem panel_data = ElemDlg_Elevation.cpl_elem_cs_panel_data(infill_thick);

            // Angaben für die Ermittlung der Scheibe
            Cpl_Net.DataItem panel = new Cpl_Net.DataItem();
            // PARM for each pane: CNS stays V, and L is overwritten with that pane's length just
            // before the pane entry is stored.
            panel.set("CNS", "V");
            // Nominal section height; the frame bar sits at 0.6 of it (600) and the sash bar at
            // 0.3 (300), so changing this rescales every field.
            double win_height = 1000;

            // Objekt

            int ii_o = 0;
            double slope_angle = 4.71238898038469; // 270 Grad
            // ap_sb and ap_wb differ only in the sign of x. Every OKTANT 4 piece is placed with
            // ap_sb and every OKTANT 0 piece with ap_wb; keep that pairing when adding pieces.
            Cpl_Net.Point3d ap_sb = new Cpl_Net.Point3d(1.0, 1.0, 1.0);

            Cpl_Net.Point3d ap_wb = new Cpl_Net.Point3d(-1.0, 1.0, 1.0);
            // One matrix object is set up again by setToSRM or setCoordSystem before each entry is
            // stored.
            Cpl_Net.Matrix3d m3d = new Cpl_Net.Matrix3d();
            // ii_o keeps counting across both passes, so the door entries follow the window
            // entries without a gap.
            foreach (bool door in new bool[] { false, true })
            {
                // The door pass is shifted 500 along x (0.5 × 1000) so it is drawn beside the
                // window; every later position adds ofs through sum or move.
                Cpl_Net.Vector3d ofs = new Cpl_Net.Vector3d(door ? 0.5 * win_height : 0, 0);

                // All dimensions are nullable so an absent key stays null. Positions substitute 0
                // with ?? 0, while WIDTH, DEPTH, OVER and VT values are passed on as read.
                double? bfz1 = null;
                double? bfz2 = null;
                double? fz2ef = null;
                double? bfz1bar1 = null;
                double? fz2barbt = null;
                double? shb1 = null;
                double? shb2 = null;
                double? vt2sashbt = null;
                double? fshb1 = null;
                double? fshb2 = null;
                double? sashvt = null;
                double? shbarb1 = null;
                double? sashbardp = null;

                // If the profile data has no directory for this pass, every dimension stays null
                // and all pieces are placed as if their sizes were 0.
                if (geom_prof != null && geom_prof.isDir())
                {
                    DataItem win_prof = geom_prof.get(!door ? "WINDOW" : "DOOR");

                    if (win_prof != null && win_prof.isDir())
                    {
                        win_prof.get(new object[] { "FRAME", "B0" }, ref bfz1);
                        win_prof.get(new object[] { "FRAME", "B1" }, ref bfz2);
                        win_prof.get(new object[] { "FRAME", "DEPTH" }, ref fz2ef);
                        win_prof.get(new object[] { "FRAME", "BAR", "B0" }, ref bfz1bar1);
                        win_prof.get(new object[] { "FRAME", "BAR", "DEPTH" }, ref fz2barbt);
                        win_prof.get(new object[] { "SASH", "B0" }, ref shb1);
                        win_prof.get(new object[] { "SASH", "B1" }, ref shb2);
                        win_prof.get(new object[] { "SASH", "DEPTH" }, ref vt2sashbt);
                        win_prof.get(new object[] { "SASH", "FB0" }, ref fshb1);
                        win_prof.get(new object[] { "SASH", "FB1" }, ref fshb2);
                        win_prof.get(new object[] { "SASH", "VT" }, ref sashvt);
                        win_prof.get(new object[] { "SASH", "BAR", "B0" }, ref shbarb1);
                        win_prof.get(new object[] { "SASH", "BAR", "DEPTH" }, ref sashbardp);
                    }
                }

                // Bottom frame profile at y 0, using frame B1 as its width. Its NB2 is the sash of
                // the same kind, and OVER and VT0 carry the sash FB1 and VT.
                DataItem objz1 = new DataItem();
                objz1.set("PTYPE", "FRAME");
                objz1.set("DOOR", door);
                objz1.set("OKTANT", 0);
                objz1.set("WIDTH", bfz2);
                objz1.set("DEPTH", fz2ef);
                objz1.set(new object[] { "NB2", "TYPE" }, "SASH");
                objz1.set(new object[] { "NB2", "DOOR" }, door);
                objz1.set("OVER", fshb2);
                objz1.set("VT0", sashvt);


                // Each piece follows the same order: build the section, set the matrix, store OBJ,
                // MTX and MODE under ii_o, then advance ii_o. Gaskets and panes get no MODE.
                DataItem el_struct = ElemDlg_Elevation.cpl_elem_cs_bar_data(objz1);

                m3d.setToSRM(ap_wb, slope_angle, ofs);
                prof.set(new object[] { ii_o, "OBJ" }, el_struct);
                prof.set(new object[] { ii_o, "MTX" }, m3d);
                prof.set(new Object[] { ii_o, "MODE" }, "FRAME");
                ii_o = ii_o + 1;


                // Top frame profile at y 1000, using frame B0 as its width. Its NB2 is a FIX field
                // with no overlap and no offset.
                DataItem objz2 = new DataItem();
                objz2.set("PTYPE", "FRAME");
                objz2.set("DOOR", door);
                objz2.set("OKTANT", 4);
                objz2.set("WIDTH", bfz1);
                objz2.set("DEPTH", fz2ef);
                objz2.set(new object[] { "NB2", "TYPE" }, "FIX");
                objz2.set(new object[] { "NB2", "DOOR" }, 0);
                objz2.set("OVER", 0.0);
                objz2.set("VT0", 0.0);

                DataItem el_stru = ElemDlg_Elevation.cpl_elem_cs_bar_data(objz2);
                m3d.setToSRM(ap_sb, slope_angle, ofs.sum(new Vector3d(0, win_height)));
                prof.set(new object[] { ii_o, "OBJ" }, el_stru);
                prof.set(new object[] { ii_o, "MTX" }, m3d);
                prof.set(new Object[] { ii_o, "MODE" }, "FRAME");
                ii_o = ii_o + 1;

                // Gasket on the inner face of the top frame, at 1000 − B0; for example B0 60 gives
                // y 940.
                DataItem objz3 = new DataItem();
                objz3.set("PTYPE", "GASKET");
                objz3.set("MAIN", "FRAME");
                objz3.set("BAS_TYPE", "BAR");
                objz3.set("DOOR", door);
                objz3.set("OKTANT", 4);
                objz3.set("WIDTH", bfz1);
                objz3.set("DEPTH", fz2ef);
                objz3.set("VT0", 0.0);

                DataItem el_stru_2 = ElemDlg_Elevation.cpl_elem_cs_bar_data(objz3);
                m3d.setToSRM(ap_sb, slope_angle, ofs.sum(new Vector3d(0, win_height - (bfz1 ?? 0))));
                prof.set(new object[] { ii_o, "OBJ" }, el_stru_2);
                prof.set(new object[] { ii_o, "MTX" }, m3d);
                ii_o = ii_o + 1;

                // Frame bar at y 600 using the FRAME BAR sizes. The sash lies on its NB2 side with
                // the sash VT, and the fixed field lies on its NB1 side with VT 0.
                DataItem objz4 = new DataItem();
                objz4.set("PTYPE", "BAR");
                objz4.set("MAIN", "FRAME");
                objz4.set("DOOR", door);
                objz4.set("OKTANT", 0);
                objz4.set("WIDTH", bfz1bar1);
                objz4.set("DEPTH", fz2barbt);
                objz4.set(new object[] { "NB2", "TYPE" }, "SASH");
                objz4.set(new object[] { "NB2", "DOOR" }, door);
                objz4.set(new object[] { "NB2", "VT" }, sashvt);
                objz4.set(new object[] { "NB1", "TYPE" }, "FIX");
                objz4.set(new object[] { "NB1", "DOOR" }, door);
                objz4.set(new object[] { "NB1", "VT" }, 0.0);

                DataItem el_stru_4 = ElemDlg_Elevation.cpl_elem_cs_bar_data(objz4);
                m3d.setToSRM(ap_wb, slope_angle, ofs.sum(new Vector3d(0, 0.6 * win_height)));
                prof.set(new object[] { ii_o, "OBJ" }, el_stru_4);
                prof.set(new object[] { ii_o, "MTX" }, m3d);
                prof.set(new Object[] { ii_o, "MODE" }, "FRAME");
                ii_o = ii_o + 1;

                // Gasket on the upper face of the frame bar, at 600 + half the bar width; for
                // example a bar width of 80 gives y 640.
                DataItem objz5 = new DataItem();
                objz5.set("PTYPE", "GASKET");
                objz5.set("MAIN", "FRAME");
                objz5.set("BAS_TYPE", "AXIS");
                objz5.set("DOOR", door);
                objz5.set("OKTANT", 0);
                objz5.set("WIDTH", bfz1bar1);
                objz5.set("DEPTH", fz2barbt);
                objz5.set("VT", 0.0);

                DataItem el_stru_5 = ElemDlg_Elevation.cpl_elem_cs_bar_data(objz5);
                m3d.setToSRM(ap_wb, slope_angle, ofs.sum(new Vector3d(0, 0.6 * win_height + 0.5 * (bfz1bar1 ?? 0))));
                prof.set(new object[] { ii_o, "OBJ" }, el_stru_5);
                prof.set(new object[] { ii_o, "MTX" }, m3d);
                ii_o = ii_o + 1;

                // Glasscheibe im festen Feld
                Cpl_Net.Point3d fix_start = new Cpl_Net.Point3d(-glas_vt, win_height - ((bfz1 ?? 0) - glas_inset)).move(ofs);
                // The fixed pane runs between the two gaskets of the fixed field and reaches
                // glas_inset past each one. With B0 60, bar 80 and inset 15, its start is 940 + 15
                // = 955 and its end is 640 − 15 = 625.
                Cpl_Net.Point3d fix_end = new Cpl_Net.Point3d(-glas_vt, 0.6 * win_height + (0.5 * (bfz1bar1 ?? 0) - glas_inset)).move(ofs);

                // L is the unsigned distance, 330 in that example, so the start point must be the
                // upper end.
                panel.set("L", fix_start.distanceTo(fix_end));
                // The local x axis points along −Y from the upper point, so the pane extends
                // downward by L from fix_start.
                m3d.setCoordSystem(fix_start, new Cpl_Net.Vector3d(Cpl_Net.Vector3d.kYAxis).scale(-1), Cpl_Net.Vector3d.kXAxis, Cpl_Net.Vector3d.kZAxis);

                // A pane entry carries the shared infill section, its own matrix and the PARM item
                // with the current L.
                prof.set(new object[] { ii_o, "OBJ" }, panel_data);
                prof.set(new object[] { ii_o, "MTX" }, m3d);
                prof.set(new object[] { ii_o, "PARM" }, panel);
                ii_o = ii_o + 1;

                // Bottom sash profile, shifted −VT along x and raised to frame B1 − sash FB1; for
                // example 70 − 20 gives y 50. DEPTH0 is the frame depth.
                DataItem objz55 = new DataItem();
                objz55.set("PTYPE", "SASH");
                objz55.set("DOOR", door);
                objz55.set("OKTANT", 0);
                objz55.set("WIDTH", shb2);
                objz55.set("DEPTH", vt2sashbt);
                objz55.set("OVER", fshb2);
                objz55.set("VT", sashvt);
                objz55.set("VT0", sashvt);
                objz55.set("DEPTH0", fz2ef);


                DataItem el_stru_55 = ElemDlg_Elevation.cpl_elem_cs_bar_data(objz55);
                m3d.setToSRM(ap_wb, slope_angle, ofs.sum(new Vector3d(-(sashvt ?? 0), (bfz2 ?? 0) - (fshb2 ?? 0))));
                prof.set(new object[] { ii_o, "OBJ" }, el_stru_55);
                prof.set(new object[] { ii_o, "MTX" }, m3d);
                prof.set(new Object[] { ii_o, "MODE" }, "SASH");
                ii_o = ii_o + 1;

                // Top sash profile under the frame bar at 600 − (half bar − FB0); for example bar
                // 80 and FB0 20 give y 580. Unlike the bottom profile, DEPTH0 here is the frame
                // bar depth.
                DataItem objz6 = new DataItem();
                objz6.set("PTYPE", "SASH");
                objz6.set("DOOR", door);
                objz6.set("OKTANT", 4);
                objz6.set("WIDTH", shb1);
                objz6.set("DEPTH", vt2sashbt);
                objz6.set("OVER", fshb1);
                objz6.set("VT", sashvt);
                objz6.set("VT0", sashvt);
                objz6.set("DEPTH0", fz2barbt);



                DataItem el_stru_6 = ElemDlg_Elevation.cpl_elem_cs_bar_data(objz6);
                m3d.setToSRM(ap_sb, slope_angle, ofs.sum(new Vector3d(-(sashvt ?? 0), 0.6 * win_height - (0.5 * (bfz1bar1 ?? 0) - (fshb1 ?? 0)))));
                prof.set(new object[] { ii_o, "OBJ" }, el_stru_6);
                prof.set(new object[] { ii_o, "MTX" }, m3d);
                prof.set(new Object[] { ii_o, "MODE" }, "SASH");
                ii_o = ii_o + 1;

                // Sash bar at y 300 with the SASH BAR sizes; it carries no neighbours, OVER or
                // VT0.
                DataItem objz7 = new DataItem();
                objz7.set("PTYPE", "BAR");
                objz7.set("MAIN", "SASH");
                objz7.set("DOOR", door);
                objz7.set("OKTANT", 0);
                objz7.set("WIDTH", shbarb1);
                objz7.set("DEPTH", sashbardp);



                DataItem el_stru_7 = ElemDlg_Elevation.cpl_elem_cs_bar_data(objz7);
                m3d.setToSRM(ap_wb, slope_angle, ofs.sum(new Vector3d(-(sashvt ?? 0), 0.3 * win_height)));
                prof.set(new object[] { ii_o, "OBJ" }, el_stru_7);
                prof.set(new object[] { ii_o, "MTX" }, m3d);
                prof.set(new Object[] { ii_o, "MODE" }, "SASH");
                ii_o = ii_o + 1;

                // Gasket on the inner face of the bottom sash, at frame B1 + (sash B1 − FB1); with
                // 70, 60 and 20 that gives y 110.
                DataItem objz8 = new DataItem();
                objz8.set("PTYPE", "GASKET");
                objz8.set("MAIN", "SASH");
                objz8.set("BAS_TYPE", "BAR");
                objz8.set("DOOR", door);
                objz8.set("OKTANT", 0);
                objz8.set("WIDTH", shb2);
                objz8.set("DEPTH", vt2sashbt);
                objz8.set("VT0", 0.0);



                DataItem el_stru_8 = ElemDlg_Elevation.cpl_elem_cs_bar_data(objz8);
                m3d.setToSRM(ap_wb, slope_angle, ofs.sum(new Vector3d(-(sashvt ?? 0), (bfz2 ?? 0) + ((shb2 ?? 0) - (fshb2 ?? 0)))));

                prof.set(new object[] { ii_o, "OBJ" }, el_stru_8);
                prof.set(new object[] { ii_o, "MTX" }, m3d);
                ii_o = ii_o + 1;

                // Gasket under the top sash profile, at 600 − half bar − (sash B0 − FB0); with bar
                // 80, B0 60 and FB0 20 that gives y 520.
                DataItem objz9 = new DataItem();
                objz9.set("PTYPE", "GASKET");
                objz9.set("MAIN", "SASH");
                objz9.set("BAS_TYPE", "BAR");
                objz9.set("DOOR", door);
                objz9.set("OKTANT", 4);
                objz9.set("WIDTH", shb2);
                objz9.set("DEPTH", vt2sashbt);
                objz9.set("VT0", 0.0);



                DataItem el_stru_9 = ElemDlg_Elevation.cpl_elem_cs_bar_data(objz9);
                m3d.setToSRM(ap_sb, slope_angle, ofs.sum(new Vector3d(-(sashvt ?? 0), 0.6 * win_height - 0.5 * (bfz1bar1 ?? 0) - ((shb1 ?? 0) - (fshb1 ?? 0)))));
                prof.set(new object[] { ii_o, "OBJ" }, el_stru_9);
                prof.set(new object[] { ii_o, "MTX" }, m3d);
                ii_o = ii_o + 1;

                // This gasket and the next sit on the two faces of the sash bar, at 300 ∓ half its
                // width; a width of 50 gives y 275 and y 325. Here, as with every piece in this
                // layout, OKTANT 4 is used for a piece above the field it borders and OKTANT 0 for
                // one below it.
                DataItem objz10 = new DataItem();
                objz10.set("PTYPE", "GASKET");
                objz10.set("MAIN", "SASH");
                objz10.set("BAS_TYPE", "AXIS");
                objz10.set("DOOR", door);
                objz10.set("OKTANT", 4);
                objz10.set("WIDTH", shbarb1);
                objz10.set("DEPTH", sashbardp);
                objz10.set("VT0", 0.0);



                DataItem el_stru_10 = ElemDlg_Elevation.cpl_elem_cs_bar_data(objz10);
                m3d.setToSRM(ap_sb, slope_angle, ofs.sum(new Vector3d(-(sashvt ?? 0), 0.3 * win_height - 0.5 * (shbarb1 ?? 0))));
                prof.set(new object[] { ii_o, "OBJ" }, el_stru_10);
                prof.set(new object[] { ii_o, "MTX" }, m3d);
                ii_o = ii_o + 1;

                DataItem objz11 = new DataItem();
                objz11.set("PTYPE", "GASKET");
                objz11.set("MAIN", "SASH");
                objz11.set("BAS_TYPE", "AXIS");
                objz11.set("DOOR", door);
                objz11.set("OKTANT", 0);
                objz11.set("WIDTH", shbarb1);
                objz11.set("DEPTH", sashbardp);
                objz11.set("VT0", 0.0);



                DataItem el_stru_11 = ElemDlg_Elevation.cpl_elem_cs_bar_data(objz11);
                m3d.setToSRM(ap_wb, slope_angle, ofs.sum(new Vector3d(-(sashvt ?? 0), 0.3 * win_height + 0.5 * (shbarb1 ?? 0))));
                prof.set(new object[] { ii_o, "OBJ" }, el_stru_11);
                prof.set(new object[] { ii_o, "MTX" }, m3d);
                ii_o = ii_o + 1;


                // Glasscheiben im Flügel
                Cpl_Net.Point3d raw_start = new Cpl_Net.Point3d(-(glas_vt + (sashvt ?? 0)), 0.3 * win_height - (0.5 * (shbarb1 ?? 0) - glas_inset)).move(ofs);
                // Lower sash pane: it starts 15 (glas_inset) above the lower face of the sash bar
                // and ends 15 below the bottom sash gasket. With the numbers above, that is y 290
                // down to 95, an L of 195, all shifted −(glas_vt + VT) along x.
                Cpl_Net.Point3d raw_end = new Cpl_Net.Point3d(-(glas_vt + (sashvt ?? 0)), (bfz2 ?? 0) - (fshb2 ?? 0) + (shb2 ?? 0) - glas_inset).move(ofs);

                panel.set("L", raw_start.distanceTo(raw_end));
                m3d.setCoordSystem(raw_start, new Cpl_Net.Vector3d(Cpl_Net.Vector3d.kYAxis).scale(-1), Cpl_Net.Vector3d.kXAxis, Cpl_Net.Vector3d.kZAxis);

                prof.set(new object[] { ii_o, "OBJ" }, panel_data);
                prof.set(new object[] { ii_o, "MTX" }, m3d);
                prof.set(new object[] { ii_o, "PARM" }, panel);
                ii_o = ii_o + 1;

                // Upper sash pane: from glas_inset above the gasket under the top sash down to
                // glas_inset below the upper face of the sash bar. With the numbers above, that is
                // 520 + 15 = 535 down to 325 − 15 = 310, an L of 225.
                Cpl_Net.Point3d raw_1 = new Cpl_Net.Point3d(-(glas_vt + (sashvt ?? 0)), 0.6 * win_height - (0.5 * (bfz1bar1 ?? 0) - (fshb1 ?? 0)) - ((shb1 ?? 0) - glas_inset)).move(ofs);
                Cpl_Net.Point3d raw_2 = new Cpl_Net.Point3d(-(glas_vt + (sashvt ?? 0)), 0.3 * win_height + (0.5 * (shbarb1 ?? 0) - glas_inset)).move(ofs);
                panel.set("L", raw_1.distanceTo(raw_2));
                m3d.setCoordSystem(raw_1, new Cpl_Net.Vector3d(Cpl_Net.Vector3d.kYAxis).scale(-1), Cpl_Net.Vector3d.kXAxis, Cpl_Net.Vector3d.kZAxis);

                prof.set(new object[] { ii_o, "OBJ" }, panel_data);
                prof.set(new object[] { ii_o, "MTX" }, m3d);
                prof.set(new object[] { ii_o, "PARM" }, panel);
                ii_o = ii_o + 1;

            }

            // In each pass the three pane entries use the same panel_data and the same panel item,
            // with L rewritten before each is stored.
            return prof;
        }

		/// <summary>
		/// Returns WINDOW and DOOR directories with FRAME, FRAME BAR, SASH and SASH BAR sizes, in
		/// the key layout that cpl_elem_profiles_calc reads.
		/// </summary>
		public static DataItem cpl_elem_profile_data()
        {
            DataItem prof = new DataItem();

            foreach (string win_doo in new string[] { "WINDOW", "DOOR" }) {

                // 1a Feststehender Rahmen

                double bfz1 = 0, bfz2 = 0, fz2ef = 0;
                // The window pass reads FRAME1 and the door pass reads FRAME2, both from field 0.
                string pai = win_doo == "WINDOW" ? "FRAME1" : "FRAME2";
                // When the *ELEM* key is missing, the *ATH_ELEM* default is read and passed
                // through cpl_elem_init_value. That call runs even if the default is also missing,
                // starting from 0. Values found under *ELEM* are used as read.
                if (!Main.cfgGet(new string[] { "*ELEM*", "FIELD0", pai, "B0" }, ref bfz1))
                {
                    Main.cfgGet(new string[] { "*ATH_ELEM*", "ELEVATION", pai, "FIELD", "0", "B0" }, ref bfz1);
                    bfz1 = cpl_elem_init_value(bfz1);
                }

                if (!Main.cfgGet(new string[] { "*ELEM*", "FIELD0", pai, "B1" }, ref bfz2))
                {
                    Main.cfgGet(new string[] { "*ATH_ELEM*", "ELEVATION", pai, "FIELD", "0", "B1" }, ref bfz2);
                    bfz2 = cpl_elem_init_value(bfz2);
                }

                if (!Main.cfgGet(new string[] { "*ELEM*", "FIELD0", pai, "DEPTH" }, ref fz2ef))
                {
                    Main.cfgGet(new string[] { "*ATH_ELEM*", "ELEVATION", pai, "FIELD", "0", "DEPTH" }, ref fz2ef);
                    fz2ef = cpl_elem_init_value(fz2ef);
                }

                // Frame sizes are always stored as plain doubles, never null.
                prof.set(new string[] { win_doo, "FRAME", "B0" }, bfz1);
                prof.set(new string[] { win_doo, "FRAME", "B1" }, bfz2);
                prof.set(new string[] { win_doo, "FRAME", "DEPTH" }, fz2ef);

                // 1e 2-te sichtbare Sprosse vom feststehenden Rahmen

                double? bfz1bar1 = null;
                double? fz2barbt = null;

                // DOOR defaults to true, so field 0's axes are scanned only when the configuration
                // sets it to false. The same field 0 result is used for both the WINDOW and DOOR
                // passes.
                bool door = true;
                Main.cfgGet(new string[] { "*ELEM*", "FIELD", "0", "DOOR" }, ref door);

                if (!door)
                {
                    DataItem el_axes = Main.cfgGet(new string[] { "*ELEM*", "FIELD", "0", "AXIS" });
                    object[] axe_keys = new object[0];

                    // Every qualifying axis overwrites the previous one, so the last key in the
                    // list wins.
                    if (el_axes != null && el_axes.isDir() && el_axes.getKeyList(ref axe_keys) && axe_keys.Length > 0)
                    {
                        foreach (var k in axe_keys)
                        {
                            int iis_div = 1;
                            // An axis qualifies when IS_DIV is absent or non-zero and both B0 and
                            // DEPTH are non-zero.
                            if (!el_axes.get(new object[] { k, "IS_DIV" }, ref iis_div) || iis_div != 0)
                            {
                                double ib0 = 0;
                                double dep = 0;
                                el_axes.get(new object[] { k, "B0" }, ref ib0);
                                el_axes.get(new object[] { k, "DEPTH" }, ref dep);
                                if ((ib0) != 0 && (dep) != 0)
                                {
                                    bfz1bar1 = ib0;
                                    fz2barbt = dep;
                                }
                            }
                        }
                    }
                }

                // With no qualifying axis, the FRAME1 VARIANT 1 AXIS 1 defaults are used for both
                // passes. Each value is converted only when its lookup succeeds, otherwise it
                // stays null.
                if (bfz1bar1 == null)
                {
                    if (Main.cfgGet(new string[] { "*ATH_ELEM*", "ELEVATION", "FRAME1",
                                    "VARIANT", "1", "AXIS", "1", "B0" }, ref bfz1bar1))
                        bfz1bar1 = cpl_elem_init_value((double)bfz1bar1);

                    if (Main.cfgGet(new string[] { "*ATH_ELEM*", "ELEVATION", "FRAME1",
                                    "VARIANT", "1", "AXIS", "1", "DEPTH" }, ref fz2barbt))
                        fz2barbt = cpl_elem_init_value((double)fz2barbt);
                }

                prof.set(new string[] { win_doo, "FRAME", "BAR", "B0" }, bfz1bar1);
                prof.set(new string[] { win_doo, "FRAME", "BAR", "DEPTH" }, fz2barbt);

                // 2a/b Bewegliche Profile

                double? shb1 = null;
                double? shb2 = null;
                double? vt2sashbt = null;
                double? fshb1 = null;
                double? fshb2 = null;
                double? sashvt = null;
                double? shbarb1 = null;
                double? sashbardp = null;

                object shkey = null;

                // Scans every field; the last one with TYPE SASH whose DOOR flag matches this pass
                // becomes shkey. A field without DOOR counts as a window sash.
                DataItem elk = Main.cfgGet(new object[] { "*ELEM*", "FIELD" });
                object[] ks = new object[0];

                if (elk != null && elk.isDir() && elk.getKeyList(ref ks) && ks.Length > 0)
                {
                    foreach (var k in ks)
                    {
                        string typ = "";
                        if (elk.get(new object[] { k, "TYPE" }, ref typ) && typ == "SASH")
                        {
                            bool isd = false;
                            elk.get(new object[] { k, "DOOR" }, ref isd);
                            if (win_doo == "WINDOW" && !isd || win_doo == "DOOR" && isd)  // Fenster?
                                shkey = k;
                        }
                    }
                }

                // Sash sizes from the matching field are taken as read without conversion, and any
                // absent key stays null.
                if (shkey != null)
                {
                    if (elk != null && elk.isDir())
                    {
                        elk.get(new object[] { shkey, "B0" }, ref shb1);
                        elk.get(new object[] { shkey, "B1" }, ref shb2);
                        elk.get(new object[] { shkey, "FB0" }, ref fshb1);
                        elk.get(new object[] { shkey, "FB1" }, ref fshb2);
                        elk.get(new object[] { shkey, "DEPTH" }, ref vt2sashbt);
                        elk.get(new object[] { shkey, "VT" }, ref sashvt);
                    }

                    // The sash bar comes from the last axis with IS_DIV absent or non-zero and a
                    // non-zero B0. Unlike the frame bar, its DEPTH may be 0.
                    DataItem el_axes = Main.cfgGet(new object[] { "*ELEM*", "FIELD", shkey, "AXIS" });
                    object[] axe_keys = new object[0];

                    if (el_axes != null && el_axes.isDir() && el_axes.getKeyList(ref axe_keys) && axe_keys.Length > 0)
                    {
                        foreach (var k in axe_keys)
                        {
                            int iis_div = 1;
                            if (!el_axes.get(new object[] { k, "IS_DIV" }, ref iis_div) || iis_div != 0)
                            {
                                double ib0 = 0;
                                double dep = 0;
                                el_axes.get(new object[] { k, "B0" }, ref ib0);
                                el_axes.get(new object[] { k, "DEPTH" }, ref dep);
                                if ((ib0) != 0)
                                {
                                    shbarb1 = ib0;
                                    sashbardp = dep;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // With no matching sash field, the window uses the DFL defaults and the door
                    // uses DFL-TA, each value converted only when found.
                    string kn = win_doo == "WINDOW" ? "DFL" : "DFL-TA";

                    if (Main.cfgGet(new string[] { "*ATH_ELEM*", "ELEVATION", kn, "FIELD", "0", "B0" }, ref shb1))
                        shb1 = cpl_elem_init_value((double)shb1);

                    if (Main.cfgGet(new string[] { "*ATH_ELEM*", "ELEVATION", kn, "FIELD", "0", "B1" }, ref shb2))
                        shb2 = cpl_elem_init_value((double)shb2);

                    if (Main.cfgGet(new string[] { "*ATH_ELEM*", "ELEVATION", kn, "FIELD", "0", "FB0" }, ref fshb1))
                        fshb1 = cpl_elem_init_value((double)fshb1);

                    if (Main.cfgGet(new string[] { "*ATH_ELEM*", "ELEVATION", kn, "FIELD", "0", "FB1" }, ref fshb2))
                        fshb2 = cpl_elem_init_value((double)fshb2);

                    if (Main.cfgGet(new string[] { "*ATH_ELEM*", "ELEVATION", kn, "FIELD", "0", "DEPTH" }, ref vt2sashbt))
                        vt2sashbt = cpl_elem_init_value((double)vt2sashbt);

                    if (Main.cfgGet(new string[] { "*ATH_ELEM*", "ELEVATION", kn, "FIELD", "0", "VT" }, ref sashvt))
                        sashvt = cpl_elem_init_value((double)sashvt);

                }

                // 3a Bewegliche Profile

                if (shbarb1 == null)
                {
                    // The sash bar falls back to DFL VARIANT 5 AXIS 1 for both passes. This also
                    // happens when a sash field exists but none of its axes qualifies.
                    if (Main.cfgGet(new string[] { "*ATH_ELEM*", "ELEVATION", "DFL", "VARIANT", "5", "AXIS", "1", "B0" }, ref shbarb1))
                        shbarb1 = cpl_elem_init_value((double)shbarb1);

                    if (Main.cfgGet(new string[] { "*ATH_ELEM*", "ELEVATION", "DFL", "VARIANT", "5", "AXIS", "1", "DEPTH" }, ref sashbardp))
                        sashbardp = cpl_elem_init_value((double)sashbardp);
                }

                // Sash values may be stored as null; cpl_elem_profiles_calc reads them as nullable
                // and uses 0 wherever it computes positions.
                prof.set(new string[] { win_doo, "SASH", "B0" }, shb1);
                prof.set(new string[] { win_doo, "SASH", "B1" }, shb2);
                prof.set(new string[] { win_doo, "SASH", "FB0" }, fshb1);
                prof.set(new string[] { win_doo, "SASH", "FB1" }, fshb2);
                prof.set(new string[] { win_doo, "SASH", "DEPTH" }, vt2sashbt);
                prof.set(new string[] { win_doo, "SASH", "VT" }, sashvt);
                prof.set(new string[] { win_doo, "SASH", "BAR", "B0" }, shbarb1);
                prof.set(new string[] { win_doo, "SASH", "BAR", "DEPTH" }, sashbardp);
            }

            return prof;
        }

		/// <summary>
		/// Builds an infill section of the given thickness: header entries under the empty key,
		/// plus one layer SN 0 holding thickness, material and generated geometry.
		/// </summary>
		public static DataItem cpl_elem_cs_panel_data(double thick)
        {
            DataItem pa = new DataItem();

            pa.set(new object[] { "", "TYPE" }, "PANEL");
            pa.set(new object[] { "", "NAME" }, "");
            pa.set(new object[] { "", "ORDER" }, "");
            pa.set(new object[] { "", "LABEL" }, "");

            // Einheit
            pa.set(new object[] { "", "INSUNIT" }, 4); // mm

            // default
            DataItem mat_par = Main.cfgGet(new object[] { "*CPL_MAT*", "MAT", "GLASS" });

            // GLASS is chosen only when the material table has GLASS as a directory; otherwise the
            // infill is AL sheet, and the choice also selects the generator.
            bool glas = mat_par != null && mat_par.isDir();
            string mat = glas ? "GLASS" : "AL";

            // The thickness is stored twice: at top level as D and in layer 0 as D.
            pa.set("D", thick);

            DataItem gen = glas ? Main.panelFoGen(mat, thick, "") : Main.panelBlechGen(mat, thick, "");

            // When the generator returns nothing usable, VERS is not copied and INSUNIT is not set
            // on it. The layer still receives GEN exactly as returned.
            if (gen != null && gen.isDir())
            {
                gen.set("INSUNIT", 4); //mm
                pa.set(new object[] { "", "VERS" }, gen.get("VERS"));
            }

            // The layer's material string matches the generator that was chosen above.
            pa.set(new object[] { "SN", 0, "D" }, thick);
            pa.set(new object[] { "SN", 0, "MAT" }, mat);
            pa.set(new object[] { "SN", 0, "GEN" }, gen);


            return pa;

        }

    }
}
