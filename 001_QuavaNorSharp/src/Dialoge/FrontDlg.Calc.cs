/*
 * Computes the full geometry of a mullion-and-transom façade from the parameter tree behind obj0
 * and stores it as one DataItem under "*FRONT_CALC*". Counts, widths, gaps, insets and receptor
 * settings are read first. Nested outlines follow: rough, then glass (rough moved by the gaps),
 * then frame (glass moved by the receptor deductions). Mullions are computed before the
 * intermediate transoms and the head and sill bars, because those read the MULLION AXIS0 and WIDTH
 * entries that the mullion step writes into dtaCal_out. Fields, unions, receptors, optional
 * sections, SSG glazing and panel tags then work on that same output tree, which is published only
 * at the end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Cpl_Net;
using QuavaNorSharp.Basics;


namespace QuavaNorSharp.Dialoge
{
	public partial class FrontDlg : CplForm
	{
        // calculation of a curtain wall / frame
		public static void cpl_front_calc(DtaFilePointer obj0)
		{
			#region obj

			// A null input or a missing data root returns before anything is written, so this call
			// publishes no new result.
			if (obj0 == null)
				return;

			// data base
			DtaFilePointer dtaCal = obj0.lobjGet(null);

			// pointer adress
			if (dtaCal == null)
				return;

			// calculation node
			DataItem dtaCal_out = new DataItem();

			// key
			DataKey key = new DataKey();

			#endregion

			#region parms

			// nbr:
			int nbrIntVert = 0;
			int nbrIntHor = 0;

			// MULLION INT NBR feeds nbrIntVert and TRANSOM INT NBR feeds nbrIntHor. Both stay 0
			// when absent, which leaves a single bay with no intermediate bars.
			dtaCal.lobjGet(new object[] { "MULLION", "INT", "NBR" }, ref nbrIntVert);
			dtaCal.lobjGet(new object[] { "TRANSOM", "INT", "NBR" }, ref nbrIntHor);
			// These indices fix the layout of the DIFFER tables: 0 is the sill (or the left edge
			// bar), 1..count are the intermediates, and count+1 is the head (or the right edge
			// bar). With 2 intermediate transoms the head override sits at TRANSOM DIFFER 3; with
			// 3 intermediate mullions the right edge override sits at MULLION DIFFER 4.
			int nbrVertIdx = nbrIntHor + 1;
			int nbrHorIdx = nbrIntVert + 1;

			#endregion

			#region head

			// inset:
			double inset_head = 0.0;
			double inset_sill = 0.0;

			// head:
			bool head_nbr = false;
			bool head_store = false;

			// head:
			dtaCal.lobjGet(new object[] { "TRANSOM", "HEAD", "NBR" }, ref head_nbr);
			// A head inset is read only for a non-store head. A store head is instead placed on
			// its own centre line when the axis outline is built further down.
			if (head_nbr)
			{
				// store:
				string style_head = "";
				dtaCal.lobjGet(new object[] { "TRANSOM", "HEAD", "STYLE" }, ref style_head);
				// Only the exact string STORE selects store mode. In that mode the head becomes
				// one continuous bar stored as HEAD 0; any other style yields one head bar per
				// bay.
				head_store = (style_head == "STORE");

				// inset
				if (!head_store)
					dtaCal.lobjGet(new object[] { "TRANSOM", "HEAD", "INSET" }, ref inset_head);
			}

			// sill:
			bool sill_nbr = false;
			bool sill_store = false;

			// sill:
			dtaCal.lobjGet(new object[] { "TRANSOM", "SILL", "NBR" }, ref sill_nbr);
			// Unlike the head, the sill inset is read whatever the style, because both the sill
			// mitre outline and the store sill axis offset use it.
			if (sill_nbr)
			{
				// store:
				string style_sill = "";
				dtaCal.lobjGet(new object[] { "TRANSOM", "SILL", "STYLE" }, ref style_sill);
				sill_store = (style_sill == "STORE");

				// insets:
				dtaCal.lobjGet(new object[] { "TRANSOM", "SILL", "INSET" }, ref inset_sill);
			}

			#endregion

			#region Wid

			// widths
			double width_sill = 0.0;
			double width_head = 0.0;

			// Only the presence of a DIFFER entry at the head index decides the source. When it
			// exists its WIDTH replaces the shared HEAD width.
			key.set(new object[] { "TRANSOM", "DIFFER", nbrVertIdx });
			if (dtaCal.get(key) != null)
			{
				dtaCal.lobjGet(new object[] { "TRANSOM", "DIFFER", nbrVertIdx, "WIDTH" }, ref width_head);
			}
			else
			{
				dtaCal.lobjGet(new object[] { "TRANSOM", "HEAD", "WIDTH" }, ref width_head);
			}

			// Index 0 of TRANSOM DIFFER is the sill override, mirroring the head lookup above.
			key.set(new object[] { "TRANSOM", "DIFFER", 0 });
			if (dtaCal.get(key) != null)
			{
				dtaCal.lobjGet(new object[] { "TRANSOM", "DIFFER", 0, "WIDTH" }, ref width_sill);
			}
			else
			{
				dtaCal.lobjGet(new object[] { "TRANSOM", "SILL", "WIDTH" }, ref width_sill);
			}

			// horizontal
			double width_left = 0.0;
			double width_right = 0.0;

			double width_vert_out = 0.0;

			// The outer mullion width is the default for both edge bars. It is replaced per side
			// when MULLION DIFFER 0 (left) or MULLION DIFFER nbrHorIdx (right) exists.
			dtaCal.lobjGet(new object[] { "MULLION", "OUT", "WIDTH" }, ref width_vert_out);

			key.set(new object[] { "MULLION", "DIFFER", 0 });
			if (dtaCal.get(key) != null)
				dtaCal.lobjGet(new object[] { "MULLION", "DIFFER", 0, "WIDTH" }, ref width_left);
			else
				width_left = width_vert_out;
			key.set(new object[] { "MULLION", "DIFFER", nbrHorIdx });
			if (dtaCal.get(key) != null)
				dtaCal.lobjGet(new object[] { "MULLION", "DIFFER", nbrHorIdx, "WIDTH" }, ref width_right);
			else
				width_right = width_vert_out;

			// vertical
			double gap_head = 0.0;
			double gap_sill = 0.0;
			double gap_left = 0.0;
			double gap_right = 0.0;

			// These are the gaps between the rough opening and the glass line, one per side. They
			// are the first offset applied to the rough outline.
			dtaCal.lobjGet(new object[] { "GAP", "HEAD" }, ref gap_head);
			dtaCal.lobjGet(new object[] { "GAP", "SILL" }, ref gap_sill);
			dtaCal.lobjGet(new object[] { "GAP", "LEFT" }, ref gap_left);
			dtaCal.lobjGet(new object[] { "GAP", "RIGHT" }, ref gap_right);

			double rough_height = 0.0;
			double rough_width = 0.0;

			dtaCal.lobjGet(new object[] { "ROUGH", "HEIGHT" }, ref rough_height);
			dtaCal.lobjGet(new object[] { "ROUGH", "WIDTH" }, ref rough_width);

			#endregion

			#region receptor

			// recep:
			bool nbr_rec_head = false;
			bool nbr_rec_sill = false;

			bool nbr_rec_left = false;
			bool nbr_rec_right = false;

			// recep
			double ded_rec_head = 0.0;
			double ded_rec_sill = 0.0;

			double ded_rec_left = 0.0;
			double ded_rec_right = 0.0;

			// thick:
			double wid_rec_head = 0.0;
			double wid_rec_sill = 0.0;

			double wid_rec_left = 0.0;
			double wid_rec_right = 0.0;

			// nbr:
			dtaCal.lobjGet(new object[] { "RECEPTOR", "HEAD", "NBR" }, ref nbr_rec_head);
			// Each receptor side is active only when its NBR flag is set. An inactive side keeps
			// deduction and width at 0, so on that side the frame outline coincides with the glass
			// outline.
			dtaCal.lobjGet(new object[] { "RECEPTOR", "SILL", "NBR" }, ref nbr_rec_sill);

			dtaCal.lobjGet(new object[] { "RECEPTOR", "LEFT", "NBR" }, ref nbr_rec_left);
			dtaCal.lobjGet(new object[] { "RECEPTOR", "RIGHT", "NBR" }, ref nbr_rec_right);

			// vertical
			// head
			if (nbr_rec_head)
			{
				dtaCal.lobjGet(new object[] { "RECEPTOR", "HEAD", "DEDUCTION" }, ref ded_rec_head);
				dtaCal.lobjGet(new object[] { "RECEPTOR", "HEAD", "WIDTH" }, ref wid_rec_head);
			}

			// sill
			if (nbr_rec_sill)
			{
				dtaCal.lobjGet(new object[] { "RECEPTOR", "SILL", "DEDUCTION" }, ref ded_rec_sill);
				dtaCal.lobjGet(new object[] { "RECEPTOR", "SILL", "WIDTH" }, ref wid_rec_sill);
			}

			// horizontal
			// left
			if (nbr_rec_left)
			{
				dtaCal.lobjGet(new object[] { "RECEPTOR", "LEFT", "DEDUCTION" }, ref ded_rec_left);
				dtaCal.lobjGet(new object[] { "RECEPTOR", "LEFT", "WIDTH" }, ref wid_rec_left);
			}
			if (nbr_rec_right)
			{
				dtaCal.lobjGet(new object[] { "RECEPTOR", "RIGHT", "DEDUCTION" }, ref ded_rec_right);
				dtaCal.lobjGet(new object[] { "RECEPTOR", "RIGHT", "WIDTH" }, ref wid_rec_right);
			}

			#endregion

			#region outline


			// outline
			VertexArray ptr_rough = cpl_front_calc_outl(dtaCal, false);
			// The code treats the outline from cpl_front_calc_outl as four edges ordered sill,
			// right, head, left. The four-value offsets below and the getVertex(0..3) receptor
			// lookups use the same order.
			dtaCal_out.set(new object[] { "ROUGH", "VL" }, ptr_rough);

			// The glass outline is a copy of the rough outline offset per edge by the negated
			// gaps. For example, with gap_sill 10 the sill edge moves by -10 while the other edges
			// follow their own gaps.
			VertexArray ptr_glass = new VertexArray(ptr_rough);
			ptr_glass.offset(new double[] { -gap_sill, -gap_right, -gap_head, -gap_left });

			VertexArray ptr_frame = new VertexArray(ptr_glass);
			// The frame outline is the glass outline moved further by each receptor deduction.
			// Most later bar outlines and cut shapes are intersected with this one.
			ptr_frame.offset(new double[] { -ded_rec_sill, -ded_rec_right, -ded_rec_head, -ded_rec_left });

			dtaCal_out.set(new object[] { "FRAME", "VL" }, ptr_frame);

			bool head_mitre_left_in = false;
			bool head_mitre_left_out = false;
			// A head mitre is kept when either the stored MITRE flag or cpl_front_head_mitre
			// reports one. If neither does, the vertex is set back to null, and the head bar code
			// below then keeps the plain mullion offset line at that end.
			dtaCal.lobjGet(new object[] { "TRANSOM", "HEAD", "MITRE", "LEFT" }, ref head_mitre_left_in);
			Vertex head_mitre_left = null;
			cpl_front_head_mitre(dtaCal, ptr_frame, "LEFT", ref head_mitre_left_out, ref head_mitre_left);
			if (!head_mitre_left_out && !head_mitre_left_in)
				head_mitre_left = null;

			bool head_mitre_right_in = false;
			bool head_mitre_right_out = false;
			dtaCal.lobjGet(new object[] { "TRANSOM", "HEAD", "MITRE", "RIGHT" }, ref head_mitre_right_in);
			Vertex head_mitre_right = null;
			cpl_front_head_mitre(dtaCal, ptr_frame, "RIGHT", ref head_mitre_right_out, ref head_mitre_right);
			if (!head_mitre_right_out && !head_mitre_right_in)
				head_mitre_right = null;

			// mitre req:
			bool sill_mitre_left = false;
			bool sill_mitre_right = false;
			// Sill mitres are computed only when flagged. They use the frame outline offset by
			// -inset_sill at its sill edge alone, so the mitre lines match the inset sill.
			dtaCal.lobjGet(new object[] { "TRANSOM", "SILL", "MITRE", "LEFT" }, ref sill_mitre_left);
			dtaCal.lobjGet(new object[] { "TRANSOM", "SILL", "MITRE", "RIGHT" }, ref sill_mitre_right);

			Vertex sill_mitre_left_ptr = null;
			Vertex sill_mitre_right_ptr = null;

			VertexArray ptr_sill_mitre = new VertexArray(ptr_frame);
			ptr_sill_mitre.offset(new double[] { -inset_sill, 0.0, 0.0, 0.0 });

			if (sill_mitre_left)
			{
				cpl_front_sill_mitre(dtaCal, ptr_sill_mitre, "LEFT", ref sill_mitre_left_ptr);
			}
			if (sill_mitre_right)
			{
				cpl_front_sill_mitre(dtaCal, ptr_sill_mitre, "RIGHT", ref sill_mitre_right_ptr);
			}

			// outline
			VertexArray ptr_axis = new VertexArray(ptr_frame);
			// The axis outline is the frame outline with the sill and head edges moved to the
			// centre lines of store-style bars. A store sill of width 60 with inset 5 moves the
			// sill edge by -35; a non-store sill or head is not moved.
			ptr_axis.offset(new double[] {
				(sill_nbr&&sill_store)?(-0.5 * width_sill - inset_sill):0.0, 0.0,
				(head_nbr&&head_store)?(-0.5 * width_head):0.0, 0.0
			});

			VertexArray ptr_axis_ext = new VertexArray(ptr_axis);
			// This closed copy is the shape that each mullion's vertical line is intersected with
			// in the loop below.
			ptr_axis_ext.close(true);

			#endregion

			#region splice

			// splice
			double[] splice_hor = new double[0];
			double[] splice_head = new double[0];
			double[] splice_sill = new double[0];

			// A splice list is taken only when it is read successfully and is non-empty. Any 0.0
			// entries are removed and the rest sorted ascending, so splice index i follows
			// position order.
			if (dtaCal.lobjGet(new object[] { "ROUGH", "SPLICE", "HOR" }, ref splice_hor) && splice_hor.Length > 0)
			{
				// Remove x from list(0.0 is from qui)
				splice_hor = CplArray.Remove(splice_hor, 0.0);
				Array.Sort(splice_hor);
			}
			// Head and sill splice positions are read only for store-style bars. For other styles
			// the arrays stay empty and no splice lines are produced from them.
			if (head_store && dtaCal.lobjGet(new object[] { "ROUGH", "SPLICE", "HEAD" }, ref splice_head) && splice_head.Length > 0)
			{
				// Remove x from list(0.0 is from qui)
				splice_head = CplArray.Remove(splice_head, 0.0);
				Array.Sort(splice_head);
			}
			if (sill_store && dtaCal.lobjGet(new object[] { "ROUGH", "SPLICE", "SILL" }, ref splice_sill) && splice_sill.Length > 0)
			{
				// Remove x from list(0.0 is from qui)
				splice_sill = CplArray.Remove(splice_sill, 0.0);
				Array.Sort(splice_sill);
			}

			// horizontals
			for (int i = 0; i < splice_hor.Length; i++)
			{
				// Each horizontal splice becomes a full-width line at height xl, running from x 0
				// to rough_width. It is stored under its sorted index together with that height.
				double xl = splice_hor[i];

				// horizontal line
				Vertex ln = new Vertex(new Point3d(0.0, xl), new Point3d(rough_width, xl));
				dtaCal_out.set(new object[] { "ROUGH", "SPLICE", "HOR", i, "HEIGHT" }, xl);
				dtaCal_out.set(new object[] { "ROUGH", "SPLICE", "HOR", i, "VX" }, ln);
			}

			#endregion

			#region intersection

			// z last:
			double y_sill_bottom = sill_nbr ? 0.5 * width_sill : 0.0;
			// y_sill_bottom is the distance from the frame's sill edge to the sill centre line,
			// and y_sill the distance to its far face; a store inset adds to both. With width_sill
			// 60, inset 5 and a store sill these are 35 and 65.
			if (sill_store)
				y_sill_bottom += inset_sill;
			// For the head the inset is added only when it is not a store head, since no inset was
			// read for a store head.
			double y_head_bottom = head_nbr ? (0.5 * width_head + (head_store ? 0.0 : inset_head)) : 0.0;

			double y_sill = sill_nbr ? width_sill : 0.0;
			if (sill_store)
				y_sill += inset_sill;
			double y_head = head_nbr ? (width_head + (head_store ? 0.0 : inset_head)) : 0.0;

			// axis_height comes from Main.gVlExtmaxY of the axis outline. It is added to ys to
			// give pnt_top, the upper end of every mullion line.
			double axis_height = Main.gVlExtmaxY(ptr_axis);
			// These are the start coordinates of the first mullion axis. x is gap plus left
			// deduction plus half the left edge width, e.g. 10 + 5 + 25 = 40. y is gap plus sill
			// deduction, plus half the sill width and the inset for a store sill.
			double xs = gap_left + ded_rec_left + 0.5 * width_left;
			double ys = gap_sill + ded_rec_sill + (sill_nbr ? (sill_store ? (0.5 * width_sill + inset_sill) : 0.0) : 0.0);
			Point3d pnt_bottom = new Point3d(xs, ys);
			Point3d pnt_top = new Point3d(xs, ys + axis_height);

			// The columns returned by cpl_front_cell_sill_not decide which mullion lines are
			// extended down to the frame's sill edge in the loop below.
			ArrayList splice_not = cpl_front_cell_sill_not(dtaCal);

			// verticals
			double x = xs;
			// The loop runs nbrHorIdx + 1 times: index 0 is the left edge bar and nbrHorIdx the
			// right edge bar. x accumulates MULLION INT DIST i-1, so with xs 40 and distances 500
			// and 600 the axes lie at 40, 540 and 1140.
			for (int i = 0; i <= nbrHorIdx; i++)
			{
				double h = 0.0;

				if (i != 0)
					dtaCal.lobjGet(new object[] { "MULLION", "INT", "DIST", i - 1 }, ref h);

				x += h;

				// vertical line
				Vertex axis_line = new Vertex(new Point3d(x, 0.0), new Point3d(x, ys + axis_height));
				Point3dArray x_axis_ld = ptr_axis_ext.intersectWith(new VertexArray(axis_line), VertexIntFlag.Extend);

				// A mullion is extended when the column on its open side is listed. That means the
				// left bar for column 0, the right bar for the last column, and an inner bar only
				// when both neighbouring columns are listed. The added point is the axis line's
				// crossing with the frame's sill edge nearest p1, or p1 itself at y 0 when they do
				// not meet.
				if ((i == 0 && splice_not.Contains(0)) ||
					(i == nbrHorIdx && splice_not.Contains(i - 1)) ||
					(splice_not.Contains(i) && splice_not.Contains(i - 1)))
				{
					Point3d mp = new Point3d();
					if (!axis_line.intNear(ptr_frame.getVertex(0), axis_line.p1, ref mp))
						mp = axis_line.p1;
					x_axis_ld.append(mp);
				}

				// The points are ordered along the vertical direction, so the first and last are
				// the extreme ones. new_ln then spans every hit plus any added sill point.
				x_axis_ld.sort(0.5 * Math.PI);

				// The trimmed line and the mitre vertices go to cpl_front_calc_mullion. That call
				// is the only step before this point that receives dtaCal_out, and it fills the
				// MULLION i entries that every later bar step reads.
				Vertex new_ln = new Vertex(x_axis_ld.getPt(0), x_axis_ld.getPt(x_axis_ld.len() - 1));

				// vertical req
				cpl_front_calc_mullion(dtaCal, ref dtaCal_out, i, axis_line, new VertexArray(new_ln), splice_hor, head_mitre_left, head_mitre_right, sill_mitre_left_ptr, sill_mitre_right_ptr);
			}

			// intermediate transoms
			VertexArray ptr_trans = new VertexArray(ptr_frame);
			// Transom bar axes are clipped to ptr_trans. It is the frame outline moved to the sill
			// and head centre lines and by half the outer mullion widths at the sides.
			ptr_trans.offset(new double[] { -y_sill_bottom, -0.5 * width_right, -y_head_bottom, -0.5 * width_left });

			VertexArray ptr_trans_clip = new VertexArray(ptr_frame);
			// The clipping outline for transom shapes uses the full sill, head and edge widths
			// where ptr_trans uses half widths.
			ptr_trans_clip.offset(new double[] { -y_sill, -width_right, -y_head, -width_left });

			double y_curr = ys;
			// Each intermediate transom is placed by accumulating its DIST from ys. A per-index
			// DIST that cannot be read falls back to the shared DIST0, so with ys 40 and DIST0 800
			// the transoms lie at 840, 1640 and so on.
			for (int i = 0; i < nbrIntHor; i++)
			{
				double dist = 0.0;
				if (!dtaCal.lobjGet(new object[] { "TRANSOM", "INT", "DIST", i }, ref dist))
					dtaCal.lobjGet(new object[] { "TRANSOM", "INT", "DIST0" }, ref dist);

				y_curr += dist;
				Point3d pnt_curr = new Point3d(xs, y_curr);

				// parm
				double trans_splice = 0.0;
				double trans_width = 0.0;
				double trans_depth = 0.0;
				double trans_gap = 0.0;

				dtaCal.lobjGet(new object[] { "TRANSOM", "INT", "SPLICE" }, ref trans_splice);

				// TRANSOM DIFFER i+1 is transom i's override because index 0 belongs to the sill.
				// Without it the shared INT width, depth and gap apply.
				key.set(new object[] { "TRANSOM", "DIFFER", i + 1 });
				bool trans_differ = dtaCal.get(key) != null;
				if (trans_differ)
				{
					dtaCal.lobjGet(new object[] { "TRANSOM", "DIFFER", i + 1, "WIDTH" }, ref trans_width);
					dtaCal.lobjGet(new object[] { "TRANSOM", "DIFFER", i + 1, "DEPTH" }, ref trans_depth);
					dtaCal.lobjGet(new object[] { "TRANSOM", "DIFFER", i + 1, "GAP" }, ref trans_gap);
				}
				else
				{
					dtaCal.lobjGet(new object[] { "TRANSOM", "INT", "WIDTH" }, ref trans_width);
					dtaCal.lobjGet(new object[] { "TRANSOM", "INT", "DEPTH" }, ref trans_depth);
					dtaCal.lobjGet(new object[] { "TRANSOM", "INT", "GAP" }, ref trans_gap);
				}
				// The glass value is the bar width less two gaps, e.g. 80 - 2*10 = 60. It is
				// stored as computed, so a gap over half the width gives a negative value.
				double trans_glass = trans_width - 2 * trans_gap;

				// Each transom row has one piece per bay. j runs 0..nbrIntVert and pairs mullion j
				// with mullion j+1, so with two intermediate mullions each row has three pieces.
				for (int j = 0; j <= nbrIntVert; j++)
				{
					// hor:
					double wid_int = 0.0;

					Vertex int_left = new Vertex();
					dtaCal_out.get(new object[] { "MULLION", j, "AXIS0" }, ref int_left);
					dtaCal_out.get(new object[] { "MULLION", j, "WIDTH" }, ref wid_int);

					// The bay's side limits are the mullion axes shifted by half the mullion width
					// plus the transom splice allowance. With width 50 and splice 2 the left limit
					// lies 27 from mullion j, and the right one -27 from mullion j+1.
					Vertex offset_left = new Vertex(int_left).offset(trans_splice + 0.5 * wid_int);

					Vertex int_right = new Vertex();
					dtaCal_out.get(new object[] { "MULLION", j + 1, "AXIS0" }, ref int_right);
					dtaCal_out.get(new object[] { "MULLION", j + 1, "WIDTH" }, ref wid_int);

					Vertex offset_right = new Vertex(int_right).offset(-(trans_splice + 0.5 * wid_int));

					Point3d i_left = new Point3d();
					Point3d i_right = new Point3d();
					// The transom axis is the horizontal through pnt_curr cut by both mullion
					// axes. Its ends are stored as AXIS0 whatever happens to the clipped bar.
					Main.inters(pnt_curr, pnt_curr.move(new Vector3d(1.0, 0.0)), int_left.p1, int_left.p2, false, ref i_left);
					Main.inters(pnt_curr, pnt_curr.move(new Vector3d(1.0, 0.0)), int_right.p1, int_right.p2, false, ref i_right);

					Vertex curr_axis = new Vertex(i_left, i_right);
					Vertex bar_line = new Vertex(curr_axis);

					// outside the frame
					int? bar_error = null;
					// The axis is clipped to ptr_trans. Two hits become both ends, and one hit
					// replaces only the end that lies outside. When the outline is hit but neither
					// end lies inside, ERROR 1 is recorded and no outline is built.
					Point3dArray pnt_trans = ptr_trans.intersectWith(new VertexArray(bar_line), VertexIntFlag.Extend);
					if (pnt_trans != null && pnt_trans.len() > 0)
					{
						pnt_trans.sort(0.0);
						if (pnt_trans.len() == 2)
							bar_line = new Vertex(pnt_trans.getPt(0), pnt_trans.getPt(1));
						else if (Main.gVlPtInside(ptr_trans, bar_line.p2, false))
							bar_line.setStartPoint(pnt_trans.getPt(0));
						else if (Main.gVlPtInside(ptr_trans, bar_line.p1, false))
							bar_line.setEndPoint(pnt_trans.getPt(0));
						else if (!Main.gVlPtInside(ptr_trans, bar_line.p1) && !Main.gVlPtInside(ptr_trans, bar_line.p2))
							bar_error = 1;
					}

					// closed shape
					VertexArray bar_outl = new VertexArray();
					if (!bar_error.HasValue)
					{
						Vertex hor_line_bottom = new Vertex(bar_line);
						Vertex hor_line_top = new Vertex(bar_line);
						// The bar band is the axis offset by plus and minus half the transom
						// width. Its corners against the side limits are collected top-left,
						// bottom-left, bottom-right, top-right and closed into an outline.
						hor_line_bottom.offset(0.5 * trans_width);
						hor_line_top.offset(-0.5 * trans_width);

						Point3dArray pnt_corner = new Point3dArray();
						Point3d iP_top_left = null;
						Point3d iP_top_right = null;
						Point3d iP_bottom_right = null;
						Point3d iP_bottom_left = null;

						if (Main.inters(hor_line_top.p1, hor_line_top.p2, offset_left.p1, offset_left.p2, false, ref iP_top_left) && iP_top_left != null)
							pnt_corner.append(iP_top_left);
						if (Main.inters(hor_line_bottom.p1, hor_line_bottom.p2, offset_left.p1, offset_left.p2, false, ref iP_bottom_left) && iP_bottom_left != null)
							pnt_corner.append(iP_bottom_left);
						if (Main.inters(hor_line_bottom.p1, hor_line_bottom.p2, offset_right.p1, offset_right.p2, false, ref iP_bottom_right) && iP_bottom_right != null)
							pnt_corner.append(iP_bottom_right);
						if (Main.inters(hor_line_top.p1, hor_line_top.p2, offset_right.p1, offset_right.p2, false, ref iP_top_right) && iP_top_right != null)
							pnt_corner.append(iP_top_right);

						if (pnt_corner.len() > 0)
						{
							bar_outl.fromPoints(pnt_corner, true);

							// sect with frame
							Vertex3Array sect_outl = new Vertex3Array();
							// The band is intersected with ptr_trans_clip and only the first
							// resulting loop is kept. If the intersection fails or is empty the
							// outline is emptied; AXIS and VLL are then skipped for this piece,
							// while AXIS0 and the properties are still written.
							if (Main.gRegionSect(new Vertex2Array(ptr_trans_clip), new Vertex2Array(bar_outl), ref sect_outl) && sect_outl.len() > 0)
								bar_outl = sect_outl.getVertex2Array(0).getVertexArray(0);
							else
								bar_outl.setLogicalLength(0);
						}
					}

					if (bar_outl.len() > 0)
						dtaCal_out.set(new object[] { "TRANSOM", j, i, "AXIS" }, new VertexArray(bar_line));
					dtaCal_out.set(new object[] { "TRANSOM", j, i, "AXIS0" }, curr_axis);
					if (bar_outl.len() > 0)
						dtaCal_out.set(new object[] { "TRANSOM", j, i, "VLL" }, new Vertex2Array(bar_outl));

					// properties
					dtaCal_out.set(new object[] { "TRANSOM", j, i, "WIDTH" }, trans_width);
					dtaCal_out.set(new object[] { "TRANSOM", j, i, "DEPTH" }, trans_depth);
					dtaCal_out.set(new object[] { "TRANSOM", j, i, "GLASS" }, trans_glass);

					if (bar_error.HasValue)
						dtaCal_out.set(new object[] { "TRANSOM", j, i, "ERROR" }, bar_error.Value);

					// Bar and glazing object and parameter entries are copied from the same cell
					// the sizes came from: the DIFFER cell when present, otherwise the shared INT
					// cell.
					DataItem trans_cell = dtaCal.get(trans_differ ? new object[] { "TRANSOM", "DIFFER", i + 1 } : new object[] { "TRANSOM", "INT" });
					if (trans_cell != null)
					{
						dtaCal_out.set(new object[] { "TRANSOM", j, i, "BAR", "OBJ" }, trans_cell.get(new string[] { "BAR", "OBJ" }));
						dtaCal_out.set(new object[] { "TRANSOM", j, i, "BAR", "PARM" }, trans_cell.get(new string[] { "BAR", "PARM" }));
						dtaCal_out.set(new object[] { "TRANSOM", j, i, "GLAZING", "OBJ" }, trans_cell.get(new string[] { "GLAZING", "OBJ" }));
						dtaCal_out.set(new object[] { "TRANSOM", j, i, "GLAZING", "PARM" }, trans_cell.get(new string[] { "GLAZING", "PARM" }));
					}
				}
			}

			// head
			VertexArray head_max = new VertexArray(ptr_frame);
			// head_max locates the head centre line. For a store head the head edge moves by
			// y_head_bottom and the sides stay; otherwise the sides are also moved by half the
			// outer mullion widths. head_vert is its head edge reversed.
			head_max.offset(new double[] { head_store ? Math.Max(width_right, width_left) : 0.0, head_store ? 0.0 : -0.5 * width_right, head_nbr ? -y_head_bottom : 0.0, head_store ? 0.0 : -0.5 * width_left });

			Vertex head_vert = head_max.getVertex(2).revert();

			Point3dArray pnt_axis = new Point3dArray();

			// Each head splice x is projected vertically onto head_vert. Hits are collected in
			// pnt_axis for splitting the head axis, and each is stored as a short line reaching
			// three head widths each way, 360 long for width 60.
			for (int i = 0; i < splice_head.Length; i++)
			{
				double xh = splice_head[i];

				Vertex axis_line = new Vertex(new Point3d(xh, 0.0), new Point3d(xh, rough_height));

				Point3dArray pnt_ld = head_vert.intersectWith(axis_line, VertexIntFlag.Extend);

				if (pnt_ld.len() > 0)
				{
					Point3d pnt = pnt_ld.getPt(0);
					pnt_axis.append(pnt);

					axis_line = new Vertex(pnt.move(new Vector3d(0.0, -3 * width_head)), pnt.move(new Vector3d(0.0, 3 * width_head)));

					dtaCal_out.set(new object[] { "ROUGH", "SPLICE", "HEAD", i, "VX" }, axis_line);
					dtaCal_out.set(new object[] { "ROUGH", "SPLICE", "HEAD", i, "X" }, xh);
				}
			}

			// parm
			double head_depth = 0.0;
			double head_gap = 0.0;
			double head_over = 0.0;
			double head_glass = 0.0;
			double head_splice = 0.0;

			if (head_nbr)
			{
				// Head sizes are read only when a head exists. Otherwise width, gap, depth and
				// glass stay 0, and the no-head branch still writes them for every bay.
				head_depth = width_head;

				key.set(new object[] { "TRANSOM", "DIFFER", nbrVertIdx });
				if (dtaCal.get(key) != null)
				{
					dtaCal.lobjGet(new object[] { "TRANSOM", "DIFFER", nbrVertIdx, "GAP" }, ref head_gap);
					dtaCal.lobjGet(new object[] { "TRANSOM", "DIFFER", nbrVertIdx, "DEPTH" }, ref head_over);
				}
				else
				{
					dtaCal.lobjGet(new object[] { "TRANSOM", "HEAD", "GAP" }, ref head_gap);
					dtaCal.lobjGet(new object[] { "TRANSOM", "HEAD", "DEPTH" }, ref head_over);
				}
				// For example, width 60 and gap 8 give a head glass value of 44.
				head_glass = head_depth - 2 * head_gap;
				if (!head_store)
					dtaCal.lobjGet(new object[] { "TRANSOM", "HEAD", "SPLICE" }, ref head_splice);
			}

			// outline
			// horizontals
			if (head_nbr && head_store)
			{
				// axis
				Vertex head_vx = new Vertex(head_vert);

				// common horizontals
				VertexArray head_intersect = new VertexArray(head_vx);
				// For a store head the axis is trimmed to its crossings with the frame outline,
				// but only when exactly two are found. Otherwise the untrimmed head line is kept.
				Point3dArray head_intersect_pnt = ptr_frame.intersectWith(new VertexArray(head_vx), VertexIntFlag.Extend);

				if (head_intersect_pnt.len() == 2)
				{
					head_intersect_pnt.sort(0.0);
					head_vx.setStartPoint(head_intersect_pnt.getPt(0));
					head_vx.setEndPoint(head_intersect_pnt.getPt(1));
					head_intersect = new VertexArray(head_vx);
				}

				// Splitting at the projected splice points turns the head axis into consecutive
				// segments.
				if (pnt_axis.len() > 0)
					head_intersect = Main.gVlSplit(head_intersect, pnt_axis);

				ArrayList splice_head_y = Main.gVlExtmax(head_intersect);
				// head_axis runs horizontally at the y of the second point returned by
				// Main.gVlExtmax, from the first point's x to the second point's x.
				Vertex head_axis = new Vertex(new Point3d(((Point3d)splice_head_y[0]).x, ((Point3d)splice_head_y[1]).y), new Point3d(((Point3d)splice_head_y[1]).x, ((Point3d)splice_head_y[1]).y));

				// calculation
				cpl_front_calc_transom(dtaCal, ref dtaCal_out, "HEAD", 0, head_intersect, head_depth, head_mitre_left, head_mitre_right, ptr_frame);

				// A store head is always stored as the single index 0, whatever the number of
				// bays.
				dtaCal_out.set(new object[] { "HEAD", 0, "AXIS" }, head_intersect);
				dtaCal_out.set(new object[] { "HEAD", 0, "AXIS0" }, head_axis);

				// properties
				dtaCal_out.set(new object[] { "HEAD", 0, "WIDTH" }, head_depth);
				dtaCal_out.set(new object[] { "HEAD", 0, "GLASS" }, head_glass);
				dtaCal_out.set(new object[] { "HEAD", 0, "DEPTH" }, head_over);

				// Bar and glazing objects always come from the TRANSOM HEAD cell; a DIFFER
				// override at the head index changes only the sizes.
				key.set(new object[] { "TRANSOM", "HEAD", "BAR", "OBJ" });
				dtaCal_out.set(new object[] { "HEAD", 0, "BAR", "OBJ" }, dtaCal.get(key));

				key.set(new object[] { "TRANSOM", "HEAD", "BAR", "PARM" });
				dtaCal_out.set(new object[] { "HEAD", 0, "BAR", "PARM" }, dtaCal.get(key));

				key.set(new object[] { "TRANSOM", "HEAD", "GLAZING", "OBJ" });
				dtaCal_out.set(new object[] { "HEAD", 0, "GLAZING", "OBJ" }, dtaCal.get(key));

				key.set(new object[] { "TRANSOM", "HEAD", "GLAZING", "PARM" });
				dtaCal_out.set(new object[] { "HEAD", 0, "GLAZING", "PARM" }, dtaCal.get(key));
			}
			else if (head_nbr)
			{
				// inset:
				double head_inset = 0.0;
				dtaCal.lobjGet(new object[] { "TRANSOM", "HEAD", "INSET" }, ref head_inset);

				// last y
				Point3d last_ptr = new Point3d(pnt_top);
				// Non-store head bars sit on a line lowered from pnt_top by inset plus half the
				// width, e.g. 20 + 30 = 50 for width 60.
				last_ptr.y -= head_inset + 0.5 * width_head;

				// There is one head bar per bay, nbrHorIdx in all, each bounded by the offset
				// lines of its two mullions.
				for (int i = 0; i < nbrHorIdx; i++)
				{
					// hor:
					double wid_int = 0.0;

					// hor-mullions
					Vertex int_left = new Vertex();
					Vertex int_right = new Vertex();

					dtaCal_out.get(new object[] { "MULLION", i, "AXIS0" }, ref int_left);
					dtaCal_out.get(new object[] { "MULLION", i, "WIDTH" }, ref wid_int);

					Vertex offset_left = new Vertex(int_left).offset(head_splice + 0.5 * wid_int);

					dtaCal_out.get(new object[] { "MULLION", i + 1, "AXIS0" }, ref int_right);
					dtaCal_out.get(new object[] { "MULLION", i + 1, "WIDTH" }, ref wid_int);

					Vertex offset_right = new Vertex(int_right).offset(-(head_splice + 0.5 * wid_int));

					Point3d i_left = new Point3d();
					Point3d i_right = new Point3d();
					Main.inters(last_ptr, last_ptr.move(new Vector3d(1.0, 0.0)), int_left.p1, int_left.p2, false, ref i_left);
					Main.inters(last_ptr, last_ptr.move(new Vector3d(1.0, 0.0)), int_right.p1, int_right.p2, false, ref i_right);

					Vertex curr_axis = new Vertex(i_left, i_right);

					// vertical intersection
					Point3dArray pnt_ld = head_vert.intersectWith(int_left, VertexIntFlag.Extend);

					// Where a mullion axis meets head_vert sets that end of the bar on the head
					// line. When they do not meet, head_vert's start point is used.
					if (pnt_ld.len() > 0)
						i_left = pnt_ld.getPt(0);
					else
						i_left = new Point3d(head_vert.p1);

					pnt_ld = head_vert.intersectWith(int_right, VertexIntFlag.Extend);

					if (pnt_ld.len() > 0)
						i_right = pnt_ld.getPt(0);
					else
						i_right = new Point3d(head_vert.p1);

					// The head line cut between the two hits gives hor_line_trim. Offsetting it by
					// plus and minus half the head depth gives the band's two long sides.
					Vertex hor_line_trim = Main.gVlCut(new VertexArray(head_vert), i_left, i_right).getVertex(0);
					// offset top / bottom line
					Vertex hor_line_bottom = new Vertex(hor_line_trim), hor_line_top = new Vertex(hor_line_trim);
					hor_line_bottom.offset(0.5 * head_depth);
					hor_line_top.offset(-0.5 * head_depth);

					// outside intersection
					if (i == 0 && head_mitre_left != null)
					{
						// Only the outermost bays use a mitre: bay 0 on the left and bay
						// nbrIntVert on the right. There the mitre line replaces the mullion
						// offset line.
						offset_left = new Vertex(head_mitre_left);
					}

					if (i == nbrIntVert && head_mitre_right != null)
					{
						offset_right = new Vertex(head_mitre_right);
					}

					// intersec:
					Point3d iP1_top_left = new Point3d();
					Point3d iP1_top_right = new Point3d();
					Point3d iP1_bottom_right = new Point3d();
					Point3d iP1_bottom_left = new Point3d();
					// Each corner is the crossing nearest the relevant band end. When no crossing
					// is found, an end point of the band's top line is used instead.
					if (!offset_left.intNear(hor_line_top, hor_line_top.p1, ref iP1_top_left))
						iP1_top_left = hor_line_top.p1;
					if (!offset_right.intNear(hor_line_top, hor_line_top.p2, ref iP1_top_right))
						iP1_top_right = hor_line_top.p2;
					if (!offset_right.intNear(hor_line_bottom, hor_line_bottom.p2, ref iP1_bottom_right))
						iP1_bottom_right = hor_line_top.p2;
					if (!offset_left.intNear(hor_line_bottom, hor_line_bottom.p1, ref iP1_bottom_left))
						iP1_bottom_left = hor_line_top.p1;

					// closed shape
					Vertex shape_top = new Vertex(hor_line_bottom);
					// The four sides are cut to the corners, and the bottom and left sides are
					// reversed so the pieces form one chain. Main.gVlOrientSet then orients that
					// chain.
					Vertex shape_right = new Vertex(offset_right);
					Vertex shape_bottom = new Vertex(hor_line_top);
					Vertex shape_left = new Vertex(offset_left);

					shape_top.setStartPoint(iP1_top_left);
					shape_top.setEndPoint(iP1_top_right);

					shape_right.setStartPoint(iP1_top_right);
					shape_right.setEndPoint(iP1_bottom_right);

					shape_bottom.setStartPoint(iP1_bottom_left);
					shape_bottom.setEndPoint(iP1_bottom_right);
					shape_bottom.revert();

					shape_left.setStartPoint(iP1_top_left);
					shape_left.setEndPoint(iP1_bottom_left);
					shape_left.revert();

					VertexArray shape = new VertexArray(shape_top);
					shape.append(shape_right);
					shape.append(shape_bottom);
					shape.append(shape_left);

					// sect with rough
					Main.gVlOrientSet(ref shape);
					Vertex3Array sect_outl = new Vertex3Array();
					// The shape is intersected with the frame outline and the first loop kept. If
					// that fails, the unclipped shape is kept.
					if (Main.gRegionSect(new Vertex2Array(ptr_frame), new Vertex2Array(shape), ref sect_outl) && sect_outl.len() > 0)
						shape = sect_outl.getVertex2Array(0).getVertexArray(0);

					// trim:
					VertexArray bar_axis = new VertexArray(hor_line_trim);
					Vertex2Array bar_frame = new Vertex2Array(shape);

					// The bar axis is split at the head splice points, giving one segment per
					// splice interval.
					if (pnt_axis.len() > 0)
						bar_axis = Main.gVlSplit(bar_axis, pnt_axis);

					// splice:
					DataItem cellSplice = dtaCal_out.get(new DataKey(new object[] { "ROUGH", "SPLICE", "HEAD" }));
					// Splice lines written earlier under ROUGH SPLICE HEAD are read back by key.
					// Each one that crosses hor_line_trim exactly once is rotated at the crossing
					// by the tangent angle there.
					object[] key_sp = new object[0];
					if (cellSplice != null && cellSplice.isDir())
						cellSplice.getKeyList(ref key_sp);
					for (int k = 0; k < key_sp.Length; k++)
					{
						Vertex lnSplice = new Vertex();
						object[] keyHorSp = new object[] { "ROUGH", "SPLICE", "HEAD", key_sp[k], "VX" };

						if (!dtaCal_out.get(keyHorSp, ref lnSplice))
							continue;

						// intersect
						Point3dArray ptrSplice = hor_line_trim.intersectWith(lnSplice, VertexIntFlag.Extend);

						if (ptrSplice.len() != 1)
							continue;

						double angleSplice = hor_line_trim.wTan(ptrSplice.getPt(0));
						lnSplice.rotate(angleSplice, ptrSplice.getPt(0));

						for (int idSplice = 0; idSplice < bar_frame.len(); idSplice++)
						{
							if (bar_frame.getVertexArray(idSplice)
								.intersectWith(new VertexArray(lnSplice), VertexIntFlag.Extend)
								.len() > 0)
							{
								// copy
								Vertex2Array barVll = new Vertex2Array(bar_frame.getVertexArray(idSplice));
								// The crossed piece is replaced by two slices, one taken with the
								// reversed line and one with the line itself. The second slice is
								// inserted right after the first, and the loop stops, so each
								// splice cuts at most one piece.
								bar_frame.setVertexArrayAt(idSplice, Main.gRegionSlice(barVll, lnSplice.reverse()).getVertexArray(0));
								bar_frame.insertAt(idSplice + 1, Main.gRegionSlice(barVll, lnSplice).getVertexArray(0));
								break;
							}
						}


					}

					// Non-store head entries use the bay index i, unlike the store head's single
					// index 0.
					dtaCal_out.set(new object[] { "HEAD", i, "AXIS" }, bar_axis);
					dtaCal_out.set(new object[] { "HEAD", i, "AXIS0" }, curr_axis);
					dtaCal_out.set(new object[] { "HEAD", i, "VLL" }, bar_frame);

					// properties
					dtaCal_out.set(new object[] { "HEAD", i, "WIDTH" }, head_depth);
					dtaCal_out.set(new object[] { "HEAD", i, "DEPTH" }, head_over);
					dtaCal_out.set(new object[] { "HEAD", i, "GLASS" }, head_glass);

					key.set(new object[] { "TRANSOM", "HEAD", "BAR", "OBJ" });
					dtaCal_out.set(new object[] { "HEAD", i, "BAR", "OBJ" }, dtaCal.get(key));

					key.set(new object[] { "TRANSOM", "HEAD", "BAR", "PARM" });
					dtaCal_out.set(new object[] { "HEAD", i, "BAR", "PARM" }, dtaCal.get(key));

					key.set(new object[] { "TRANSOM", "HEAD", "GLAZING", "OBJ" });
					dtaCal_out.set(new object[] { "HEAD", i, "GLAZING", "OBJ" }, dtaCal.get(key));

					key.set(new object[] { "TRANSOM", "HEAD", "GLAZING", "PARM" });
					dtaCal_out.set(new object[] { "HEAD", i, "GLAZING", "PARM" }, dtaCal.get(key));
				}
			}
			else
			{
				// Without a head bar only axes are produced. AXIS0 runs along pnt_top between the
				// mullions and AXIS is the head line trimmed at the mullion hits, stored with zero
				// sizes.
				for (int i = 0; i < nbrHorIdx; i++)
				{
					// hor:
					Vertex int_left = new Vertex();
					Vertex int_right = new Vertex();

					dtaCal_out.get(new object[] { "MULLION", i, "AXIS0" }, ref int_left);
					dtaCal_out.get(new object[] { "MULLION", i + 1, "AXIS0" }, ref int_right);

					Point3d i_left = new Point3d();
					Point3d i_right = new Point3d();
					Main.inters(pnt_top, pnt_top.move(new Vector3d(1.0, 0.0)), int_left.p1, int_left.p2, false, ref i_left);
					Main.inters(pnt_top, pnt_top.move(new Vector3d(1.0, 0.0)), int_right.p1, int_right.p2, false, ref i_right);

					Vertex curr_axis = new Vertex(i_left, i_right);

					// vertical intersection
					Point3dArray pnt_ld = head_vert.intersectWith(int_left, VertexIntFlag.Extend);

					if (pnt_ld.len() > 0)
						i_left = pnt_ld.getPt(0);
					else
						i_left = head_vert.p1;

					pnt_ld = head_vert.intersectWith(int_right, VertexIntFlag.Extend);

					if (pnt_ld.len() > 0)
						i_right = pnt_ld.getPt(0);
					else
						i_right = head_vert.p2;

					Vertex hor_line_trim = Main.gVlCut(new VertexArray(head_vert), i_left, i_right).getVertex(0);

					// head
					dtaCal_out.set(new object[] { "HEAD", i, "AXIS" }, new VertexArray(hor_line_trim));
					dtaCal_out.set(new object[] { "HEAD", i, "AXIS0" }, curr_axis);

					// properties
					dtaCal_out.set(new object[] { "HEAD", i, "WIDTH" }, head_depth);
					dtaCal_out.set(new object[] { "HEAD", i, "DEPTH" }, head_over);
					dtaCal_out.set(new object[] { "HEAD", i, "GLASS" }, head_glass);
				}
			}

			// parm
			Vertex sill_axis = new Vertex(ptr_axis.getVertex(0));
			// Sill splice positions are projected onto the sill axis, the axis outline's sill
			// edge, in the same way as the head splices. Each line reaches three sill widths each
			// way.
			Point3dArray pnt_sill_axis = new Point3dArray();

			for (int i = 0; i < splice_sill.Length; i++)
			{
				double xh = splice_sill[i];

				Vertex axis_line = new Vertex(new Point3d(xh, 0.0), new Point3d(xh, rough_height));

				Point3dArray pnt_ld = sill_axis.intersectWith(axis_line, VertexIntFlag.Extend);

				if (pnt_ld.len() > 0)
				{
					Point3d pnt = pnt_ld.getPt(0);
					pnt_sill_axis.append(pnt);

					axis_line = new Vertex(pnt.move(new Vector3d(0.0, -3 * width_sill)), pnt.move(new Vector3d(0.0, 3 * width_sill)));

					dtaCal_out.set(new object[] { "ROUGH", "SPLICE", "SILL", i, "VX" }, axis_line);
					dtaCal_out.set(new object[] { "ROUGH", "SPLICE", "SILL", i, "X" }, xh);
				}
			}

			double sill_depth = 0.0;
			double sill_gap = 0.0;
			double sill_over = 0.0;
			double sill_glass = 0.0;
			double sill_splice = 0.0;

			if (sill_nbr)
			{
				// Sill sizes mirror the head: DIFFER 0 overrides gap and depth, glass is width
				// less two gaps, and the splice allowance applies only to non-store sills.
				sill_depth = width_sill;

				key.set(new object[] { "TRANSOM", "DIFFER", 0 });
				if (dtaCal.get(key) != null)
				{
					dtaCal.lobjGet(new object[] { "TRANSOM", "DIFFER", 0, "GAP" }, ref sill_gap);
					dtaCal.lobjGet(new object[] { "TRANSOM", "DIFFER", 0, "DEPTH" }, ref sill_over);
				}
				else
				{
					dtaCal.lobjGet(new object[] { "TRANSOM", "SILL", "GAP" }, ref sill_gap);
					dtaCal.lobjGet(new object[] { "TRANSOM", "SILL", "DEPTH" }, ref sill_over);
				}
				sill_glass = sill_depth - 2 * sill_gap;
				if (!sill_store)
					dtaCal.lobjGet(new object[] { "TRANSOM", "SILL", "SPLICE" }, ref sill_splice);
			}

			// A store sill is a single bar at index 0 along the whole sill axis, split at the
			// splice points. cpl_front_calc_transom shapes it with the sill mitres and null in
			// place of the frame outline.
			if (sill_nbr && sill_store)
			{
				VertexArray bar_axis = new VertexArray(sill_axis);

				if (pnt_sill_axis.len() > 0)
					bar_axis = Main.gVlSplit(bar_axis, pnt_sill_axis);

				dtaCal_out.set(new object[] { "SILL", 0, "AXIS" }, bar_axis);
				dtaCal_out.set(new object[] { "SILL", 0, "AXIS0" }, sill_axis);

				cpl_front_calc_transom(dtaCal, ref dtaCal_out, "SILL", 0, bar_axis, sill_depth, sill_mitre_left_ptr, sill_mitre_right_ptr, null);

				dtaCal_out.set(new object[] { "SILL", 0, "WIDTH" }, sill_depth);
				dtaCal_out.set(new object[] { "SILL", 0, "GLASS" }, sill_glass);
				dtaCal_out.set(new object[] { "SILL", 0, "DEPTH" }, sill_over);

				key.set(new object[] { "TRANSOM", "SILL", "BAR", "OBJ" });
				dtaCal_out.set(new object[] { "SILL", 0, "BAR", "OBJ" }, dtaCal.get(key));

				key.set(new object[] { "TRANSOM", "SILL", "BAR", "PARM" });
				dtaCal_out.set(new object[] { "SILL", 0, "BAR", "PARM" }, dtaCal.get(key));

				key.set(new object[] { "TRANSOM", "SILL", "GLAZING", "OBJ" });
				dtaCal_out.set(new object[] { "SILL", 0, "GLAZING", "OBJ" }, dtaCal.get(key));

				key.set(new object[] { "TRANSOM", "SILL", "GLAZING", "PARM" });
				dtaCal_out.set(new object[] { "SILL", 0, "GLAZING", "PARM" }, dtaCal.get(key));
			}
			else if (sill_nbr)
			{
				Point3d last_ptr = new Point3d(pnt_bottom);
				// Non-store sill bars sit on a line raised from pnt_bottom by inset plus half the
				// width, e.g. 5 + 30 = 35 for width 60.
				last_ptr.y += inset_sill + 0.5 * width_sill;

				for (int i = 0; i < nbrHorIdx; i++)
				{
					// hor:
					double wid_int = 0.0;

					Vertex int_left = new Vertex();
					Vertex int_right = new Vertex();

					dtaCal_out.get(new object[] { "MULLION", i, "AXIS0" }, ref int_left);
					dtaCal_out.get(new object[] { "MULLION", i, "WIDTH" }, ref wid_int);

					// Bay limits use the sill splice allowance. As for the head, mitres replace
					// them only at bay 0 and the last bay.
					Vertex offset_left = new Vertex(int_left).offset(sill_splice + 0.5 * wid_int);

					dtaCal_out.get(new object[] { "MULLION", i + 1, "AXIS0" }, ref int_right);
					dtaCal_out.get(new object[] { "MULLION", i + 1, "WIDTH" }, ref wid_int);

					Vertex offset_right = new Vertex(int_right).offset(-(sill_splice + 0.5 * wid_int));

					Point3d i_left = new Point3d();
					Point3d i_right = new Point3d();
					Main.inters(last_ptr, last_ptr.move(new Vector3d(1.0, 0.0)), int_left.p1, int_left.p2, false, ref i_left);
					Main.inters(last_ptr, last_ptr.move(new Vector3d(1.0, 0.0)), int_right.p1, int_right.p2, false, ref i_right);

					Vertex curr_axis = new Vertex(i_left, i_right);

					// offset top / bottom line
					Vertex hor_line_bottom = new Vertex(curr_axis);
					Vertex hor_line_top = new Vertex(curr_axis);
					hor_line_bottom.offset(0.5 * sill_depth);
					hor_line_top.offset(-0.5 * sill_depth);

					// outside intersection
					if (i == 0 && sill_mitre_left_ptr != null)
						offset_left = new Vertex(sill_mitre_left_ptr);

					if (i == nbrIntVert && sill_mitre_right_ptr != null)
						offset_right = new Vertex(sill_mitre_right_ptr);

					// intersec:
					Point3d iP_top_left = new Point3d();
					Point3d iP_top_right = new Point3d();
					Point3d iP_bottom_right = new Point3d();
					Point3d iP_bottom_left = new Point3d();
					// Corners are the crossings of the band sides with the limit lines, collected
					// top-left, top-right, bottom-right, bottom-left. They are closed, oriented
					// and clipped to the frame, and when clipping fails the unclipped shape stays.
					Main.inters(hor_line_top.p1, hor_line_top.p2, offset_left.p1, offset_left.p2, false, ref iP_top_left);
					Main.inters(hor_line_top.p1, hor_line_top.p2, offset_right.p1, offset_right.p2, false, ref iP_top_right);
					Main.inters(hor_line_bottom.p1, hor_line_bottom.p2, offset_right.p1, offset_right.p2, false, ref iP_bottom_right);
					Main.inters(hor_line_bottom.p1, hor_line_bottom.p2, offset_left.p1, offset_left.p2, false, ref iP_bottom_left);

					// closed shape
					Point3dArray pnt_shape = new Point3dArray();
					pnt_shape.append(iP_top_left);
					pnt_shape.append(iP_top_right);
					pnt_shape.append(iP_bottom_right);
					pnt_shape.append(iP_bottom_left);

					VertexArray shape = new VertexArray();
					shape.fromPoints(pnt_shape, true);

					// sect with frame
					Main.gVlOrientSet(ref shape);
					Vertex3Array sect_outl = new Vertex3Array();
					if (Main.gRegionSect(new Vertex2Array(ptr_frame), new Vertex2Array(shape), ref sect_outl) && sect_outl.len() > 0)
						shape = sect_outl.getVertex2Array(0).getVertexArray(0);

					// trim:
					VertexArray bar_axis = new VertexArray(curr_axis);
					Vertex2Array bar_frame = new Vertex2Array(shape);

					if (pnt_sill_axis.len() > 0)
						bar_axis = Main.gVlSplit(bar_axis, pnt_sill_axis);

					// splice:
					DataItem cellSplice = dtaCal_out.get(new DataKey(new object[] { "ROUGH", "SPLICE", "SILL" }));
					// Sill splices are matched by x alone, unlike the head. The first piece whose
					// x extent strictly contains the splice line's start x is sliced in two.
					object[] key_sp = new object[0];
					if (cellSplice != null && cellSplice.isDir())
						cellSplice.getKeyList(ref key_sp);
					for (int k = 0; k < key_sp.Length; k++)
					{
						Vertex lnSplice = new Vertex();

						if (!dtaCal_out.get(new object[] { "ROUGH", "SPLICE", "SILL", key_sp[k], "VX" }, ref lnSplice))
							continue;

						for (int idSplice = 0; idSplice < bar_frame.len(); idSplice++)
						{
							Point3d ext_min = new Point3d();
							Point3d ext_max = new Point3d();
							bar_frame.getVertexArray(idSplice).extents(ref ext_min, ref ext_max);

							if (ext_min.x < lnSplice.p1.x && lnSplice.p1.x < ext_max.x)
							{
								// copy
								Vertex2Array barVll = new Vertex2Array(bar_frame.getVertexArray(idSplice));
								bar_frame.setVertexArrayAt(idSplice, Main.gRegionSlice(barVll, lnSplice.reverse()).getVertexArray(0));
								bar_frame.insertAt(idSplice + 1, Main.gRegionSlice(barVll, lnSplice).getVertexArray(0));
								break;
							}
						}
					}

					dtaCal_out.set(new object[] { "SILL", i, "AXIS" }, bar_axis);
					dtaCal_out.set(new object[] { "SILL", i, "AXIS0" }, curr_axis);
					dtaCal_out.set(new object[] { "SILL", i, "VLL" }, bar_frame);

					dtaCal_out.set(new object[] { "SILL", i, "WIDTH" }, sill_depth);
					dtaCal_out.set(new object[] { "SILL", i, "GLASS" }, sill_glass);
					dtaCal_out.set(new object[] { "SILL", i, "DEPTH" }, sill_over);

					key.set(new object[] { "TRANSOM", "SILL", "BAR", "OBJ" });
					dtaCal_out.set(new object[] { "SILL", i, "BAR", "OBJ" }, dtaCal.get(key));

					key.set(new object[] { "TRANSOM", "SILL", "BAR", "PARM" });
					dtaCal_out.set(new object[] { "SILL", i, "BAR", "PARM" }, dtaCal.get(key));

					key.set(new object[] { "TRANSOM", "SILL", "GLAZING", "OBJ" });
					dtaCal_out.set(new object[] { "SILL", i, "GLAZING", "OBJ" }, dtaCal.get(key));

					key.set(new object[] { "TRANSOM", "SILL", "GLAZING", "PARM" });
					dtaCal_out.set(new object[] { "SILL", i, "GLAZING", "PARM" }, dtaCal.get(key));
				}
			}
			else
			{
				// Without a sill only axes along pnt_bottom between the mullions are stored, with
				// zero sizes.
				for (int i = 0; i < nbrHorIdx; i++)
				{
					// hor:
					Vertex int_left = new Vertex();
					Vertex int_right = new Vertex();

					dtaCal_out.get(new object[] { "MULLION", i, "AXIS0" }, ref int_left);
					dtaCal_out.get(new object[] { "MULLION", i + 1, "AXIS0" }, ref int_right);

					Point3d i_left = new Point3d();
					Point3d i_right = new Point3d();
					Main.inters(pnt_bottom, pnt_bottom.move(new Vector3d(1.0, 0.0)), int_left.p1, int_left.p2, false, ref i_left);
					Main.inters(pnt_bottom, pnt_bottom.move(new Vector3d(1.0, 0.0)), int_right.p1, int_right.p2, false, ref i_right);

					Vertex curr_axis = new Vertex(i_left, i_right);

					dtaCal_out.set(new object[] { "SILL", i, "AXIS" }, new VertexArray(curr_axis));
					dtaCal_out.set(new object[] { "SILL", i, "AXIS0" }, curr_axis);

					dtaCal_out.set(new object[] { "SILL", i, "WIDTH" }, sill_depth);
					dtaCal_out.set(new object[] { "SILL", i, "GLASS" }, sill_glass);
					dtaCal_out.set(new object[] { "SILL", i, "DEPTH" }, sill_over);
				}
			}

			#endregion

			#region field

			// fields
			cpl_front_calc_field(dtaCal, ref dtaCal_out);

			#endregion

			#region union

			// union
			cpl_front_calc_union(dtaCal, ref dtaCal_out);

			#endregion

			#region receptor
			// sizes
			Vertex ptr_sill = ptr_glass.getVertex(0);
			// The glass outline's four edges become the receptor reference lines: 0 sill, 1 right,
			// 2 head, 3 left.
			Vertex ptr_right = ptr_glass.getVertex(1);
			Vertex ptr_head = ptr_glass.getVertex(2);
			Vertex ptr_left = ptr_glass.getVertex(3);

			dtaCal_out.set(new object[] { "RECEPTOR", "SILL", "VX" }, ptr_sill);
			dtaCal_out.set(new object[] { "RECEPTOR", "RIGHT", "VX" }, ptr_right);
			dtaCal_out.set(new object[] { "RECEPTOR", "HEAD", "VX" }, ptr_head);
			dtaCal_out.set(new object[] { "RECEPTOR", "LEFT", "VX" }, ptr_left);

			// head receptor
			if (nbr_rec_head)
			{
				// axis:
				Vertex axis_3 = new Vertex(ptr_head);
				// The head receptor band lies between the glass head edge and that edge offset by
				// -wid_rec_head. The offset line's p1 end is cut at the right edge and its p2 end
				// at the left edge, and each end stays as is when no crossing is found.
				Vertex outl_3 = new Vertex(axis_3);
				outl_3.offset(-wid_rec_head);
				Point3d iP3_1 = new Point3d();
				Point3d iP3_2 = new Point3d();

				//left
				if (!outl_3.intNear(ptr_right, outl_3.p1, ref iP3_1))
					iP3_1 = new Point3d(outl_3.p1);
				//right
				if (!outl_3.intNear(ptr_left, outl_3.p2, ref iP3_2))
					iP3_2 = new Point3d(outl_3.p2);

				outl_3.setStartPoint(iP3_1);
				outl_3.setEndPoint(iP3_2);

				// closed area
				VertexArray outl_3_c = new VertexArray();
				// outl_3_c starts as three pieces: offset line p1 end to the axis, the axis
				// itself, and the axis back to the offset line's p2 end. The offset line stays
				// separate as the hidden part.
				outl_3_c.append(new Vertex(iP3_1, axis_3.p1));
				outl_3_c.append(axis_3);
				outl_3_c.append(new Vertex(axis_3.p2, iP3_2));


				// right
				if (ded_rec_right > 0.0)
				{
					// With a right deduction, the stretch of the offset line up to the deducted
					// right edge moves from the hidden line into the shown outline, and the hidden
					// line then starts there. The left deduction does the same at the other end.
					Vertex ln_right = new Vertex(ptr_right);
					ln_right.offset(-ded_rec_right);

					Point3d iP = new Point3d();
					// left
					if (!outl_3.intNear(ln_right, iP3_1, ref iP))
						iP = new Point3d(iP3_1);

					Vertex mp_right = Main.gVlCut(new VertexArray(outl_3), iP3_1, iP).getVertex(0);
					mp_right.revert();
					outl_3.setStartPoint(iP);

					outl_3_c.insertAt(0, mp_right);
				}

				// left
				if (ded_rec_left > 0.0)
				{
					Vertex ln_left = new Vertex(ptr_left);
					ln_left.offset(-ded_rec_left);

					Point3d iP = new Point3d();
					// right
					if (!outl_3.intNear(ln_left, iP3_2, ref iP))
						iP = new Point3d(iP3_2);

					Vertex mp_left = Main.gVlCut(new VertexArray(outl_3), iP, iP3_2).getVertex(0);
					mp_left.revert();
					outl_3.setEndPoint(iP);

					outl_3_c.append(mp_left);
				}

				// When the receptor is not wider than its deduction (e.g. width 20, deduction 25),
				// the whole offset line is shown. The outline is closed and normalised, and outl_3
				// becomes null so no hidden line remains.
				if (wid_rec_head <= ded_rec_head)
				{
					outl_3_c.append(outl_3.reverse());
					outl_3_c.norm();
					outl_3 = null;
				}

				// The rough-side head axis is the glass sill edge offset by -(rough_height -
				// gap_head - gap_sill), e.g. 3000 - 10 - 15 = 2975.
				Vertex axis_3_rough = new Vertex(ptr_sill).offset(-(rough_height - gap_head - gap_sill));

				// vertical intersection
				Vertex2Array head_show = new Vertex2Array(outl_3_c);
				Vertex2Array head_hide = outl_3 != null ? new Vertex2Array(new VertexArray(outl_3)) : new Vertex2Array();
				VertexArray axis_1 = new VertexArray(axis_3);

				// sorting
				ArrayList head_splice_not = cpl_front_cell_head_not(dtaCal);
				// head_splice_not lists column indices and head_splice_not_plus lists [column,
				// row] field pairs. If either is non-empty, the head receptor is cut around those
				// fields.
				int[][] head_splice_not_plus = cpl_front_cell_head_not_plus(dtaCal, dtaCal_out);

				if (head_splice_not.Count > 0 || head_splice_not_plus.Length != 0)
				{
					// The shown outline is rebuilt as one chain that includes the reversed offset
					// line, and the hidden list restarts empty. The clear step further down
					// derives the hidden parts again against the frame.
					VertexArray head_show_line = new VertexArray(outl_3_c);
					if (outl_3 != null)
						head_show_line.append(outl_3.reverse());

					head_show = new Vertex2Array(head_show_line);
					head_hide = new Vertex2Array();

					// Each listed column becomes a [column, row] pair. A HEADWALL base cell keeps
					// its column and gets row max(nbrIntHor - VER + 1, 0), e.g. 2 - 1 + 1 = 2;
					// otherwise the FIELD base cell is used. A pair already present is not added
					// again.
					foreach (int i in head_splice_not)
					{
						// mullion: parameter
						int[] indVer = null;
						int[] indVer0 = cpl_front_cell_base(dtaCal, "HEADWALL", i, nbrIntHor);
						indVer = indVer0;

						// glz/ mid
						if (indVer0 != null && indVer.Length == 2)
						{
							int intVert = 1;
							dtaCal.lobjGet(new object[] { "HEADWALL", indVer[0], 0, "VER" }, ref intVert);
							indVer[1] = Math.Max(nbrIntHor - intVert + 1, 0);
						}
						else
						{
							indVer = cpl_front_cell_base(dtaCal, "FIELD", i, nbrIntHor);
						}

						if (indVer.Length == 2 && !CplArray.Contains(head_splice_not_plus, indVer))
						{
							head_splice_not_plus = CplArray.Append(head_splice_not_plus, indVer);
						}

					}

					// These mullions are extended to the glass head edge: mullion 0 when column 0
					// is listed and has a field base cell, and mullion nbrHorIdx for the last
					// column under the same test. An inner mullion c qualifies when columns c-1
					// and c are both listed and c's base cell starts at c; a HEADWALL cell counts
					// only if column c-1 has a field base cell.
					ArrayList head_splice_not_left = new ArrayList(head_splice_not);
					ArrayList head_splice_not_right = new ArrayList();

					if (head_splice_not_left.Contains(0) && cpl_front_cell_base(dtaCal, "FIELD", 0, nbrIntHor).Length == 2)
						head_splice_not_right.Add(0);

					if (head_splice_not_left.Contains(nbrIntVert) && cpl_front_cell_base(dtaCal, "FIELD", nbrIntVert, nbrIntHor).Length == 2)
						head_splice_not_right.Add(nbrHorIdx);

					for (int i = 1; i < head_splice_not_left.Count; i++)
					{
						// step
						if ((int)head_splice_not_left[i - 1] + 1 == (int)head_splice_not_left[i])
						{
							int[] checkVer = cpl_front_cell_base(dtaCal, "FIELD", (int)head_splice_not_left[i], nbrIntHor);

							if (checkVer.Length != 2)
							{
								checkVer = cpl_front_cell_base(dtaCal, "HEADWALL", (int)head_splice_not_left[i], nbrIntHor);

								if (checkVer.Length == 2 && cpl_front_cell_base(dtaCal, "FIELD", (int)head_splice_not_left[i - 1], nbrIntHor).Length != 2)
									continue;
							}

							if (checkVer.Length == 2 && checkVer[0] == (int)head_splice_not_left[i])
							{
								head_splice_not_right.Add(head_splice_not_left[i]);
							}
						}
					}

					if (head_splice_not_right.Count > 0)
					{
						// For each such mullion the last axis segment's end moves to its nearest
						// crossing with the glass head edge. When there is no crossing the whole
						// mullion is skipped, including its outline.
						Vertex op_head_right = ptr_glass.getVertex(2);
						foreach (int i in head_splice_not_right)
						{
							// vertical
							VertexArray curr_line = new VertexArray();
							Point3d curr_inters = new Point3d();

							// right
							if (dtaCal_out.get(new object[] { "MULLION", i, "AXIS" }, ref curr_line) && curr_line.len() > 0)
							{
								Vertex curr_ln = curr_line.getVertex(curr_line.len() - 1);
								if (!op_head_right.intNear(curr_ln, curr_ln.p1, ref curr_inters))
									continue;

								curr_ln.setEndPoint(curr_inters);
								curr_line.setVertexAt(curr_line.len() - 1, curr_ln);

								dtaCal_out.set(new object[] { "MULLION", i, "AXIS" }, curr_line);
							}


							Vertex2Array curr_show = new Vertex2Array();
							if (dtaCal_out.get(new object[] { "MULLION", i, "VLL" }, ref curr_show) && curr_show.len() > 0)
							{
								VertexArray curr_show_ln = curr_show.getVertexArray(curr_show.len() - 1);

								//exterior
								Point3d curr_ext_min = new Point3d();
								Point3d curr_ext_max = new Point3d();

								curr_show_ln.extents(ref curr_ext_min, ref curr_ext_max);

								// The last outline piece is replaced by the Main.gOutline shape
								// built from the piece's minimum corner, with its width and a
								// height up to rough_height. That shape is clipped to the glass
								// outline, and when clipping fails the unclipped outline is kept.
								curr_show_ln = Main.gOutline(1, curr_ext_min.asVector(), new double[] { curr_ext_max.x - curr_ext_min.x, rough_height - curr_ext_min.y });

								Vertex3Array curr_inters_all = new Vertex3Array();
								if (Main.gRegionSect(new Vertex2Array(ptr_glass), new Vertex2Array(curr_show_ln), ref curr_inters_all))
								{
									curr_show.setVertexArrayAt(curr_show.len() - 1, curr_inters_all.getVertex2Array(0).getVertexArray(0));
								}

								dtaCal_out.set(new object[] { "MULLION", i, "VLL" }, curr_show);
							}


						}
					} // end intersection

					// splice

					for (int i = 0; i < head_splice_not_plus.Length; i++)
					{
						// Each listed field with a stored DLO outline cuts the head receptor. Its
						// spans HOR and VER come from the field, or else from the column's
						// HEADWALL cell, giving last column vInd + HOR - 1 and last row hInd + VER
						// - 1; vInd 1 with HOR 2 ends at column 2.
						int vInd = head_splice_not_plus[i][0];
						int hInd = head_splice_not_plus[i][1];

						VertexArray checkPtr = new VertexArray();

						if (dtaCal_out.get(new object[] { "FIELD", vInd, hInd, "DLO" }, ref checkPtr) && checkPtr.len() > 0)
						{
							int intHor = 1;
							int intVer = 1;

							if (!dtaCal.lobjGet(new object[] { "FIELD", vInd, hInd, "HOR" }, ref intHor))
								dtaCal.lobjGet(new object[] { "HEADWALL", vInd, 0, "HOR" }, ref intHor);

							if (!dtaCal.lobjGet(new object[] { "FIELD", vInd, hInd, "VER" }, ref intVer))
								dtaCal.lobjGet(new object[] { "HEADWALL", vInd, 0, "VER" }, ref intVer);

							int max_mull = vInd + intHor - 1;
							int max_trans = hInd + intVer - 1;

							double axis_x_min = 0.0;
							double axis_x_max = 0.0;

							// The side amounts grow at the edges. A field in column 0 adds mullion
							// 0's width, plus the left deduction when there is a left receptor. A
							// field reaching the last column, or followed by another cut column or
							// pair, adds the next mullion's width (index capped at the right edge
							// bar), plus the right deduction at the edge.
							if (vInd == 0)
							{
								dtaCal_out.get(new object[] { "MULLION", 0, "WIDTH" }, ref axis_x_min);
							}

							if (vInd == 0 && nbr_rec_left)
							{
								axis_x_min += ded_rec_left;
							}


							if (max_mull >= nbrIntVert || head_splice_not.Contains(max_mull + 1) || CplArray.Contains(head_splice_not_plus, new int[] { max_mull + 1, hInd }))
							{
								dtaCal_out.get(new object[] { "MULLION", Math.Min(max_mull + 1, nbrIntVert + 1), "WIDTH" }, ref axis_x_max);
							}

							if (max_mull >= nbrIntVert && nbr_rec_right)
							{
								axis_x_max += ded_rec_right;
							}

							// The third amount is the head deduction only for fields whose rows
							// reach the top row. The last argument passes the head deduction in
							// every case.
							checkPtr = apply_offset(checkPtr, 0, axis_x_max, max_trans >= nbrIntHor ? ded_rec_head : 0.0, axis_x_min, ded_rec_head);

							Vertex2Array head_show_split = new Vertex2Array();

							// Each shown piece has the field region subtracted, and every
							// resulting loop is kept. A piece is kept whole when Main.gRegionDiff
							// reports failure.
							for (int j = 0; j < head_show.len(); j++)
							{
								VertexArray glz = head_show.getVertexArray(j);
								Vertex3Array interLn = new Vertex3Array();

								if (Main.gRegionDiff(new Vertex2Array(glz), new Vertex2Array(checkPtr), ref interLn))
								{
									for (int k = 0; k < interLn.len(); k++)
									{
										head_show_split.append(interLn.getVertex2Array(k).getVertexArray(0));
									}
								}
								else
									head_show_split.append(glz);
							}

							head_show = new Vertex2Array(head_show_split);

							// intersection
							Point3dArray curr_inters = axis_1.intersectWith(checkPtr, VertexIntFlag.Extend);

							// Only one axis segment changes per field. A segment lying wholly
							// inside the field is removed; one broken into several pieces, or the
							// only segment, is replaced by its pieces outside the field. The loop
							// stops after the first change.
							for (int j = 0; j < axis_1.len(); j++)
							{
								Vertex2Array interLn = new Vertex2Array();
								if (curr_inters.len() > 0)
									interLn = Main.gVlBreak(new VertexArray(axis_1.getVertex(j)), curr_inters);
								else
									interLn = new Vertex2Array(new VertexArray(axis_1.getVertex(j)));

								if (interLn.len() == 1 && Main.gVlPtInside(checkPtr, interLn.getVertexArray(0).getVertex(0).mid()))
								{
									axis_1.remove(j);
									break;
								}
								else if (interLn.len() > 1 || axis_1.len() == 1)
								{
									axis_1.remove(j);

									for (int k = 0; k < interLn.len(); k++)
									{
										if (!Main.gVlPtInside(checkPtr, interLn.getVertexArray(k).getVertex(0).mid()))
											axis_1.insertAt(j++, interLn.getVertexArray(k).getVertex(0));
									}
									break;
								}
							}

						}
					}

					// -----
					// clear
					// -----
					{
						// Main.gVlHide splits every shown piece against the frame into shown and
						// hidden parts. Pieces for which it fails are dropped from both lists.
						Vertex2Array head_line_show_new = new Vertex2Array();
						for (int j = 0; j < head_show.len(); j++)
						{
							Vertex2Array wall = new Vertex2Array();
							Vertex2Array head = new Vertex2Array();
							if (Main.gVlHide(head_show.getVertexArray(j), new Vertex2Array(ptr_frame), ref wall, ref head))
							{
								head_line_show_new.append(wall);
								head_hide.append(head);
							}
						}

						head_show = new Vertex2Array(head_line_show_new);
					}
				}

				// AXIS0 holds the rough-side axis and AXIS the glass-side axis, possibly split.
				// DEPTH and OVER are copied unchanged from the input tree.
				dtaCal_out.set(new object[] { "RECEPTOR", "HEAD", "AXIS0" }, axis_3_rough);
				dtaCal_out.set(new object[] { "RECEPTOR", "HEAD", "AXIS" }, axis_1);
				dtaCal_out.set(new object[] { "RECEPTOR", "HEAD", "VLL" }, head_show);
				dtaCal_out.set(new object[] { "RECEPTOR", "HEAD", "HIDDEN" }, head_hide);

				dtaCal_out.set(new object[] { "RECEPTOR", "HEAD", "WIDTH" }, wid_rec_head);
				dtaCal_out.set(new object[] { "RECEPTOR", "HEAD", "DEDUCTION" }, ded_rec_head);

				key.set(new object[] { "RECEPTOR", "HEAD", "DEPTH" });
				dtaCal_out.set(key, dtaCal.get(key));

				key.set(new object[] { "RECEPTOR", "HEAD", "OVER" });
				dtaCal_out.set(key, dtaCal.get(key));
			}

			// sill receptor
			if (nbr_rec_sill)
			{
				// axis:
				Vertex new_axis = new Vertex(ptr_sill);
				// The sill receptor repeats the head construction on the glass sill edge, with the
				// left and right edges swapped at the two ends.
				Vertex new_outl = new Vertex(new_axis);
				new_outl.offset(-wid_rec_sill);
				Point3d iP3_1 = new Point3d();
				Point3d iP3_2 = new Point3d();

				//left
				if (!new_outl.intNear(ptr_left, new_outl.p1, ref iP3_1))
					iP3_1 = new Point3d(new_outl.p1);
				//right
				if (!new_outl.intNear(ptr_right, new_outl.p2, ref iP3_2))
					iP3_2 = new Point3d(new_outl.p2);

				new_outl.setStartPoint(iP3_1);
				new_outl.setEndPoint(iP3_2);

				// closed area
				VertexArray new_shape = new VertexArray();
				new_shape.append(new Vertex(iP3_1, new_axis.p1));
				new_shape.append(new_axis);
				new_shape.append(new Vertex(new_axis.p2, iP3_2));


				// left
				if (ded_rec_left > 0.0)
				{
					Vertex ln_left = new Vertex(ptr_left);
					ln_left.offset(-ded_rec_left);

					Point3d iP = new Point3d();
					// left
					if (!new_outl.intNear(ln_left, iP3_1, ref iP))
						iP = new Point3d(iP3_1);

					Vertex new_mp = Main.gVlCut(new VertexArray(new_outl), iP3_1, iP).getVertex(0);
					new_mp.revert();
					new_outl.setStartPoint(iP);

					new_shape.insertAt(0, new_mp);
				}

				// right
				if (ded_rec_right > 0.0)
				{
					Vertex ln_right = new Vertex(ptr_right);
					ln_right.offset(-ded_rec_right);

					Point3d iP = new Point3d();
					// right
					if (!new_outl.intNear(ln_right, iP3_2, ref iP))
						iP = new Point3d(iP3_2);

					Vertex new_mp = Main.gVlCut(new VertexArray(new_outl), iP, iP3_2).getVertex(0);
					new_mp.revert();
					new_outl.setEndPoint(iP);

					new_shape.append(new_mp);
				}

				if (wid_rec_sill <= ded_rec_sill)
				{
					new_shape.append(new_outl.reverse());
					new_shape.norm();
					new_outl = null;
				}


				Vertex2Array sill_show = new Vertex2Array(new_shape);
				Vertex2Array sill_hide = new_outl != null ? new Vertex2Array(new VertexArray(new_outl)) : new Vertex2Array();
				VertexArray axis_2 = new VertexArray(new_axis);

				ArrayList sill_splice_not;
				// Cut columns are processed only when cpl_front_cell_sill_not returns any. KNEWALL
				// cells stand in where the head code uses HEADWALL, and row 0 is passed instead of
				// nbrIntHor.
				if ((sill_splice_not = cpl_front_cell_sill_not(dtaCal)).Count > 0)
				{
					ArrayList sill_splice_not_sub = new ArrayList();

					if (sill_splice_not.Contains(0) && cpl_front_cell_base(dtaCal, "FIELD", 0, 0).Length == 2)
						sill_splice_not_sub.Add(0);

					if (sill_splice_not.Contains(nbrIntVert) && cpl_front_cell_base(dtaCal, "FIELD", nbrIntVert, 0).Length == 2)
						sill_splice_not_sub.Add(nbrHorIdx);

					for (int i = 1; i < sill_splice_not.Count; i++)
					{
						// step
						if ((int)sill_splice_not[i - 1] + 1 == (int)sill_splice_not[i])
						{
							int[] checkVer = cpl_front_cell_base(dtaCal, "FIELD", (int)sill_splice_not[i], 0);

							if (checkVer.Length != 2)
							{
								checkVer = cpl_front_cell_base(dtaCal, "KNEWALL", (int)sill_splice_not[i], 0);

								if (checkVer.Length == 2 && cpl_front_cell_base(dtaCal, "FIELD", (int)sill_splice_not[i - 1], 0).Length != 2)
									continue;
							}

							if (checkVer.Length == 2 && checkVer[0] == (int)sill_splice_not[i])
							{
								sill_splice_not_sub.Add(sill_splice_not[i]);
							}
						}
					}

					if (sill_splice_not_sub.Count > 0)
					{
						// The frame's sill edge is set to height gap_sill. Each chosen mullion's
						// first axis segment then has its start moved to its nearest crossing with
						// that line, and a mullion with no crossing is skipped entirely.
						Vertex op_sill_left = ptr_frame.getVertex(0);
						op_sill_left.p1.y = op_sill_left.p2.y = gap_sill;

						foreach (int i in sill_splice_not_sub)
						{
							// vertical
							VertexArray curr_line = new VertexArray();
							Point3d curr_inters = new Point3d();

							// left
							if (dtaCal_out.get(new object[] { "MULLION", i, "AXIS" }, ref curr_line) && curr_line.len() > 0)
							{
								Vertex curr_ln = curr_line.getVertex(0);
								if (!op_sill_left.intNear(curr_ln, curr_ln.p1, ref curr_inters))
									continue;

								curr_ln.setStartPoint(curr_inters);
								curr_line.setVertexAt(0, curr_ln);

								dtaCal_out.set(new object[] { "MULLION", i, "AXIS" }, curr_line);
							}


							Vertex2Array curr_show = new Vertex2Array();
							if (dtaCal_out.get(new object[] { "MULLION", i, "VLL" }, ref curr_show) && curr_show.len() > 0)
							{
								// split
								double curr_step = 0.0;
								Point3d curr_ext_min = new Point3d();

								// curr_step is the mullion's own width: the left or right edge
								// width for the outer bars, and the DIFFER or shared INT width for
								// inner bars.
								if (i == 0)
									curr_step = width_left;
								else if (i == nbrHorIdx)
									curr_step = width_right;
								else
								{
									DataKey curr_key = new DataKey();
									curr_key.set(new object[] { "MULLION", "DIFFER", i });

									if (dtaCal.get(curr_key) != null)
										dtaCal.lobjGet(new object[] { "MULLION", "DIFFER", i, "WIDTH" }, ref curr_step);
									else
										dtaCal.lobjGet(new object[] { "MULLION", "INT", "WIDTH" }, ref curr_step);
								}

								// A strip curr_step wide, from the crossing to the point
								// ded_rec_sill above it, is united with each outline piece it
								// touches.
								curr_ext_min = new Point3d(curr_inters);
								curr_ext_min.y += ded_rec_sill;
								VertexArray curr_show_ln0 = Main.gVlThick(new VertexArray(new Vertex(curr_inters, curr_ext_min)), curr_step).getVertexArray(0);
								for (int j = 0; j < curr_show.len(); j++)
								{
									VertexArray curr_show_ln = curr_show.getVertexArray(j);
									if (curr_show_ln0.intersectWith(curr_show_ln, VertexIntFlag.Extend).len() > 0)
									{
										Vertex3Array curr_inters_all = new Vertex3Array();
										if (Main.gRegionUnion(new Vertex2Array(curr_show_ln0), new Vertex2Array(curr_show_ln), ref curr_inters_all))
										{
											curr_show.setVertexArrayAt(j, curr_inters_all.getVertex2Array(0).getVertexArray(0));
										}
									}
								}


								dtaCal_out.set(new object[] { "MULLION", i, "VLL" }, curr_show);
							}


						}
					}

					VertexArray sill_show_line = new VertexArray(new_shape);
					if (new_outl != null)
						sill_show_line.append(new_outl.reverse());

					sill_show = new Vertex2Array(sill_show_line);
					sill_hide = new Vertex2Array();
					// Consecutive listed columns merge into one run and are removed from the list.
					// [1, 2, 3, 5] gives runs ending at curr_next 4 and 6, and curr_next is capped
					// at nbrHorIdx.
					for (int i = 0; i < sill_splice_not.Count; i++)
					{
						int curr_ind = (int)sill_splice_not[i];
						int curr_next = curr_ind + 1;

						while (sill_splice_not.Count > i + 1 && (int)sill_splice_not[i + 1] == curr_next)
						{
							curr_next++;
							sill_splice_not.RemoveAt(i + 1);
						}

						if (curr_next > nbrHorIdx)
							curr_next = nbrHorIdx;

						bool curr_over_is = false;
						bool curr_over = false;
						// IS_EXTEND_FULL is read only when IS_EXTEND is set. It flips which side
						// of each bounding mullion the cut rectangle uses.
						dtaCal.lobjGet(new object[] { "FIELD", curr_ind, 0, "IS_EXTEND" }, ref curr_over_is);
						if (curr_over_is)
							dtaCal.lobjGet(new object[] { "FIELD", curr_ind, 0, "IS_EXTEND_FULL" }, ref curr_over);

						double curr_max = 0.0;
						double curr_min = rough_width;

						// The cut rectangle spans curr_max to curr_min in x, defaulting to 0 and
						// rough_width at the outer edges, and 0 to rough_height in y. With a
						// mullion at x 600 and width 50, the left bound is 625, or 575 with the
						// full extension.
						if (curr_ind > 0)
						{
							Vertex curr_ver = new Vertex();
							double curr_ver_wid = 0;
							dtaCal_out.get(new object[] { "MULLION", curr_ind, "AXIS0" }, ref curr_ver);
							dtaCal_out.get(new object[] { "MULLION", curr_ind, "WIDTH" }, ref curr_ver_wid);
							curr_max = curr_ver.p1.x + (curr_over ? (-0.5 * curr_ver_wid) : 0.5 * curr_ver_wid);
						}

						if (curr_next < nbrHorIdx)
						{
							Vertex curr_ver = new Vertex();
							double curr_ver_wid = 0;
							dtaCal_out.get(new object[] { "MULLION", curr_next, "AXIS0" }, ref curr_ver);
							dtaCal_out.get(new object[] { "MULLION", curr_next, "WIDTH" }, ref curr_ver_wid);
							curr_min = curr_ver.p1.x + (curr_over ? (0.5 * curr_ver_wid) : (-0.5 * curr_ver_wid));
						}

						VertexArray curr_rec = new VertexArray();
						Point3dArray curr_pnt = new Point3dArray();
						curr_pnt.append(new Point3d(curr_max, 0.0));
						curr_pnt.append(new Point3d(curr_min, 0.0));
						curr_pnt.append(new Point3d(curr_min, rough_height));
						curr_pnt.append(new Point3d(curr_max, rough_height));

						curr_rec.fromPoints(curr_pnt, true);
						// interesection
						Vertex2Array show_split = new Vertex2Array();
						for (int j = 0; j < sill_show.len(); j++)
						{
							VertexArray curr_line = sill_show.getVertexArray(j);
							Vertex3Array axis_curr_ln = new Vertex3Array();
							// As for the head, each shown piece has the rectangle subtracted, and
							// a piece is kept whole when the subtraction reports failure.
							if (Main.gRegionDiff(new Vertex2Array(curr_line), new Vertex2Array(curr_rec), ref axis_curr_ln))
							{
								for (int k = 0; k < axis_curr_ln.len(); k++)
								{
									show_split.append(axis_curr_ln.getVertex2Array(k).getVertexArray(0));
								}
							}
							else
								show_split.append(curr_line);
						}
						sill_show = new Vertex2Array(show_split);

						// The axis is cut in the same way as the head axis. At most one segment
						// changes per run: it is either removed, or replaced by its parts outside
						// the rectangle.
						Point3dArray all_inters = axis_2.intersectWith(curr_rec, VertexIntFlag.Extend);
						for (int k = 0; k < axis_2.len(); k++)
						{
							Vertex2Array inters_1 = new Vertex2Array();
							if (all_inters.len() > 0)
								inters_1 = Main.gVlBreak(new VertexArray(axis_2.getVertex(k)), all_inters);
							else
								inters_1 = new Vertex2Array(new VertexArray(axis_2.getVertex(k)));

							if (inters_1.len() == 1 && Main.gVlPtInside(curr_rec, inters_1.getVertexArray(0).getVertex(0).mid()))
							{
								axis_2.remove(k);
								break;
							}
							else if (inters_1.len() > 1 || axis_2.len() == 1)
							{
								axis_2.remove(k);

								for (int j = 0; j < inters_1.len(); j++)
								{
									if (!Main.gVlPtInside(curr_rec, inters_1.getVertexArray(j).getVertex(0).mid()))
										axis_2.insertAt(k++, inters_1.getVertexArray(j).getVertex(0));
								}
								break;
							}
						}
					}


					// clear
					{
						// Pieces that Main.gVlHide cannot split against the frame are dropped. The
						// others feed the shown and hidden lists.
						Vertex2Array sill_show_new = new Vertex2Array();
						for (int i = 0; i < sill_show.len(); i++)
						{
							Vertex2Array wall = new Vertex2Array();
							Vertex2Array head = new Vertex2Array();
							if (Main.gVlHide(sill_show.getVertexArray(i), new Vertex2Array(ptr_frame), ref wall, ref head))
							{
								sill_show_new.append(wall);
								sill_hide.append(head);
							}
						}

						sill_show = new Vertex2Array(sill_show_new);
					}
				}

				dtaCal_out.set(new object[] { "RECEPTOR", "SILL", "AXIS0" }, new_axis);
				dtaCal_out.set(new object[] { "RECEPTOR", "SILL", "AXIS" }, axis_2);
				dtaCal_out.set(new object[] { "RECEPTOR", "SILL", "VLL" }, sill_show);
				dtaCal_out.set(new object[] { "RECEPTOR", "SILL", "HIDDEN" }, sill_hide);

				dtaCal_out.set(new object[] { "RECEPTOR", "SILL", "WIDTH" }, wid_rec_sill);
				dtaCal_out.set(new object[] { "RECEPTOR", "SILL", "DEDUCTION" }, ded_rec_sill);

				key.set(new object[] { "RECEPTOR", "SILL", "DEPTH" });
				dtaCal_out.set(key, dtaCal.get(key));

				key.set(new object[] { "RECEPTOR", "SILL", "OVER" });
				dtaCal_out.set(key, dtaCal.get(key));
			}

			// left receptor
			if (nbr_rec_left)
			{
				// axis
				Vertex ln_6_1 = new Vertex(ptr_left);
				// The left receptor's axis is the glass left edge, cut at its nearest crossings
				// with the head edge (p1 end) and the sill edge (p2 end). The hidden line is that
				// edge offset by -wid_rec_left and cut the same way, except that its head end
				// stays uncut when Main.gVxIsTang reports the left and head edges tangent there.
				Vertex ln_6_2 = new Vertex(ptr_head);
				Vertex ln_6_3 = new Vertex(ptr_sill);

				Point3d iP5_1 = new Point3d();
				Point3d iP5_2 = new Point3d();

				//head
				if (!ln_6_1.intNear(ln_6_2, ln_6_1.p1, ref iP5_1))
					iP5_1 = new Point3d(ln_6_1.p1);
				//sill
				if (!ln_6_1.intNear(ln_6_3, ln_6_1.p2, ref iP5_2))
					iP5_2 = new Point3d(ln_6_1.p2);

				Vertex ln_6_1_c = new Vertex(ln_6_1);
				ln_6_1_c.setStartPoint(iP5_1);
				ln_6_1_c.setEndPoint(iP5_2);

				// offset
				Vertex ln_6_2_c = new Vertex(ln_6_1);
				ln_6_2_c.offset(-wid_rec_left);

				// head
				if (Main.gVxIsTang(ln_6_1, ln_6_2, ln_6_1.p1) || !ln_6_2_c.intNear(ln_6_2, ln_6_2_c.p1, ref iP5_1))
					iP5_1 = new Point3d(ln_6_2_c.p1);
				//sill
				if (!ln_6_2_c.intNear(ln_6_3, ln_6_2_c.p2, ref iP5_2))
					iP5_2 = new Point3d(ln_6_2_c.p2);

				ln_6_2_c.setStartPoint(iP5_1);
				ln_6_2_c.setEndPoint(iP5_2);

				double? topWall = null;
				double? botWall = null;
				// show line
				int startVer = 1;
				// A HEADWALL in column 0 caps the head-side end. Row index nbrVertIdx - VER - 1
				// selects the transom 0 entry at that row, and the cap is its axis y plus half its
				// width. A negative index means the sill's axis y plus half the sill width, or 0
				// without a sill; nbrIntHor 2 with VER 1 gives index 1.
				if (dtaCal.lobjGet(new object[] { "HEADWALL", 0, 0, "VER" }, ref startVer))
				{
					int ind = nbrVertIdx - startVer - 1;

					if (ind < 0)
						if (!sill_nbr)
							topWall = 0.0;
						else
						{
							Vertex curr_ver = new Vertex();
							if (dtaCal_out.get(new object[] { "SILL", 0, "AXIS0" }, ref curr_ver))
								topWall = curr_ver.p1.y + 0.5 * width_sill;
						}
					else
					{
						Vertex curr_ver = new Vertex();
						double curr_ver_min = 0;
						if (dtaCal_out.get(new object[] { "TRANSOM", 0, ind, "AXIS0" }, ref curr_ver))
						{
							dtaCal_out.get(new object[] { "TRANSOM", 0, ind, "WIDTH" }, ref curr_ver_min);
							topWall = curr_ver.p1.y + 0.5 * curr_ver_min;
						}
					}
				}

				// A KNEWALL in column 0 sets a floor for the sill-side end. Index VER - 1 selects
				// the transom 0 entry at that row, and the floor is its axis y minus half its
				// width. An index at or past nbrIntHor uses the head's axis y minus half the head
				// width, or rough_height without a head.
				if (dtaCal.lobjGet(new object[] { "KNEWALL", 0, 0, "VER" }, ref startVer))
				{
					int ind = startVer - 1;

					if (ind >= nbrIntHor)
						if (!head_nbr)
							botWall = rough_height;
						else
						{
							Vertex curr_ver = new Vertex();
							if (dtaCal_out.get(new object[] { "HEAD", 0, "AXIS0" }, ref curr_ver))
								botWall = curr_ver.p1.y - 0.5 * width_head;
						}
					else
					{
						Vertex curr_ver = new Vertex();
						double curr_ver_min = 0;
						if (dtaCal_out.get(new object[] { "TRANSOM", 0, ind, "AXIS0" }, ref curr_ver))
						{
							dtaCal_out.get(new object[] { "TRANSOM", 0, ind, "WIDTH" }, ref curr_ver_min);
							botWall = curr_ver.p1.y - 0.5 * curr_ver_min;
						}
					}
				}

				// p1 is capped at topWall with Math.Min and p2 floored at botWall with Math.Max,
				// for both the axis and the hidden line.
				if (topWall.HasValue)
				{
					ln_6_2_c.p1.y = Math.Min(topWall.Value, ln_6_2_c.p1.y);
					ln_6_1_c.p1.y = Math.Min(topWall.Value, ln_6_1_c.p1.y);
				}

				if (botWall.HasValue)
				{
					ln_6_2_c.p2.y = Math.Max(botWall.Value, ln_6_2_c.p2.y);
					ln_6_1_c.p2.y = Math.Max(botWall.Value, ln_6_1_c.p2.y);
				}

				// closed area
				VertexArray left_shape = new VertexArray();
				left_shape.append(new Vertex(ln_6_2_c.p1, ln_6_1_c.p1));
				left_shape.append(ln_6_1_c);
				left_shape.append(new Vertex(ln_6_1_c.p2, ln_6_2_c.p2));

				// right
				if (wid_rec_left <= ded_rec_left)
				{
					left_shape.append(ln_6_2_c.reverse());
					left_shape.norm();
					ln_6_2_c = null;
				}

				dtaCal_out.set(new object[] { "RECEPTOR", "LEFT", "AXIS0" }, ln_6_1);

				// AXIS, VLL and HIDDEN are written only when the clamped line still runs downward
				// from p1 to p2. Otherwise only AXIS0 and the sizes are stored.
				if (ln_6_2_c == null ? ln_6_1_c.p2.y < ln_6_1_c.p1.y : ln_6_2_c.p2.y < ln_6_2_c.p1.y)
				{
					dtaCal_out.set(new object[] { "RECEPTOR", "LEFT", "AXIS" }, new VertexArray(ln_6_1_c));
					dtaCal_out.set(new object[] { "RECEPTOR", "LEFT", "VLL" }, new Vertex2Array(left_shape));
					dtaCal_out.set(new object[] { "RECEPTOR", "LEFT", "HIDDEN" }, ln_6_2_c != null ? new Vertex2Array(new VertexArray(ln_6_2_c)) : new Vertex2Array());
				}

				dtaCal_out.set(new object[] { "RECEPTOR", "LEFT", "WIDTH" }, wid_rec_left);
				dtaCal_out.set(new object[] { "RECEPTOR", "LEFT", "DEDUCTION" }, ded_rec_left);

				key.set(new object[] { "RECEPTOR", "LEFT", "DEPTH" });
				dtaCal_out.set(key, dtaCal.get(key));

				key.set(new object[] { "RECEPTOR", "LEFT", "OVER" });
				dtaCal_out.set(key, dtaCal.get(key));
			}

			// right receptor
			if (nbr_rec_right)
			{
				// axis
				Vertex ln_6_1 = new Vertex(ptr_right);
				// The right receptor mirrors the left with its ends swapped. p1 is cut at the sill
				// edge and p2 at the head edge, and the tangency check applies to the head end.
				Vertex ln_6_2 = new Vertex(ptr_sill);
				Vertex ln_6_3 = new Vertex(ptr_head);

				Point3d iP5_1 = new Point3d();
				Point3d iP5_2 = new Point3d();

				// sill
				if (!ln_6_1.intNear(ln_6_2, ln_6_1.p1, ref iP5_1))
					iP5_1 = new Point3d(ln_6_1.p1);
				// head
				if (!ln_6_1.intNear(ln_6_3, ln_6_1.p2, ref iP5_2))
					iP5_2 = new Point3d(ln_6_1.p2);

				Vertex ln_6_1_c = new Vertex(ln_6_1);
				ln_6_1_c.setStartPoint(iP5_1);
				ln_6_1_c.setEndPoint(iP5_2);

				// offset
				Vertex ln_6_2_c = new Vertex(ln_6_1);
				ln_6_2_c.offset(-wid_rec_right);

				// sill
				if (!ln_6_2_c.intNear(ln_6_2, ln_6_2_c.p1, ref iP5_1))
					iP5_1 = new Point3d(ln_6_2_c.p1);
				// head
				if (Main.gVxIsTang(ln_6_1, ln_6_3, ln_6_1.p2) || !ln_6_2_c.intNear(ln_6_3, ln_6_2_c.p2, ref iP5_2))
					iP5_2 = new Point3d(ln_6_2_c.p2);

				ln_6_2_c.setStartPoint(iP5_1);
				ln_6_2_c.setEndPoint(iP5_2);

				//show line
				int? topWall = null;
				int? botWall = null;

				// The cells that cap the right side are found by scanning HEADWALL, then KNEWALL,
				// for the first entry whose LEFT plus HOR exceeds nbrIntVert. With nbrIntVert 2,
				// LEFT 1 and HOR 2 give 3, so that cell is chosen.
				DataItem cell_head = cpl_front_field_lst(dtaCal, "HEADWALL");
				// first vertical
				if (cell_head != null && cell_head.isDir())
				{
					object[] keyDir = new object[0];
					cell_head.getKeyList(ref keyDir);
					for (int i = 0; i < keyDir.Length; i++)
					{
						key.set(keyDir[i]);
						DataItem curr_cell = cell_head.get(key);

						// walls
						if (curr_cell != null && curr_cell.isDir())
						{
							// get:
							int curr_hor = 0;
							int curr_vert = 0;
							curr_cell.get("HOR", ref curr_hor);
							curr_cell.get("LEFT", ref curr_vert);

							if (curr_vert + curr_hor > nbrIntVert)
							{
								topWall = curr_vert;
								break;
							}
						}
					}
				}

				// last vertical
				DataItem cell_knee = cpl_front_field_lst(dtaCal, "KNEWALL");
				if (cell_knee != null && cell_knee.isDir())
				{
					object[] keyDir = new object[0];
					cell_knee.getKeyList(ref keyDir);
					for (int i = 0; i < keyDir.Length; i++)
					{
						key.set(keyDir[i]);
						// get:
						DataItem curr_cell = cell_knee.get(key);

						if (curr_cell != null && curr_cell.isDir())
						{
							int curr_hor = 0;
							int curr_vert = 0;
							curr_cell.get("HOR", ref curr_hor);
							curr_cell.get("LEFT", ref curr_vert);

							// walls
							if (curr_vert + curr_hor > nbrIntVert)
							{
								botWall = curr_vert;
								break;
							}
						}
					}
				}


				// vertical
				double? topY = null;
				double? botY = null;
				int startVer = 1;

				// The chosen cells' VER values give the caps exactly as on the left side, but here
				// topY caps p2 and botY floors p1.
				if (topWall.HasValue && dtaCal.lobjGet(new object[] { "HEADWALL", topWall.Value, 0, "VER" }, ref startVer))
				{
					int ind = nbrVertIdx - startVer - 1;

					if (ind < 0)
						if (!sill_nbr)
							topY = 0.0;
						else
						{
							Vertex curr_ver = new Vertex();
							if (dtaCal_out.get(new object[] { "SILL", 0, "AXIS0" }, ref curr_ver))
								topY = curr_ver.p1.y + 0.5 * width_sill;
						}
					else
					{
						Vertex curr_ver = new Vertex();
						double curr_ver_min = 0;
						if (dtaCal_out.get(new object[] { "TRANSOM", 0, ind, "AXIS0" }, ref curr_ver))
						{
							dtaCal_out.get(new object[] { "TRANSOM", 0, ind, "WIDTH" }, ref curr_ver_min);
							topY = curr_ver.p1.y + 0.5 * curr_ver_min;
						}
					}
				}

				if (botWall.HasValue && dtaCal.lobjGet(new object[] { "KNEWALL", botWall.Value, 0, "VER" }, ref startVer))
				{
					int ind = startVer - 1;

					if (ind >= nbrIntHor)
						if (!head_nbr)
							botY = rough_height;
						else
						{
							Vertex curr_ver = new Vertex();
							if (dtaCal_out.get(new object[] { "HEAD", 0, "AXIS0" }, ref curr_ver))
								botY = curr_ver.p1.y - 0.5 * width_head;
						}
					else
					{
						Vertex curr_ver = new Vertex();
						double curr_ver_min = 0;
						if (dtaCal_out.get(new object[] { "TRANSOM", 0, ind, "AXIS0" }, ref curr_ver))
						{
							dtaCal_out.get(new object[] { "TRANSOM", 0, ind, "WIDTH" }, ref curr_ver_min);
							botY = curr_ver.p1.y - 0.5 * curr_ver_min;
						}
					}
				}

				if (topY.HasValue)
				{
					ln_6_2_c.p2.y = Math.Min(topY.Value, ln_6_2_c.p2.y);
					ln_6_1_c.p2.y = Math.Min(topY.Value, ln_6_1_c.p2.y);
				}

				if (botY.HasValue)
				{
					ln_6_2_c.p1.y = Math.Max(botY.Value, ln_6_2_c.p1.y);
					ln_6_1_c.p1.y = Math.Max(botY.Value, ln_6_1_c.p1.y);
				}

				// closed area    
				VertexArray right_shape = new VertexArray();
				right_shape.append(new Vertex(ln_6_2_c.p1, ln_6_1_c.p1));
				right_shape.append(ln_6_1_c);
				right_shape.append(new Vertex(ln_6_1_c.p2, ln_6_2_c.p2));

				// right
				if (wid_rec_right <= ded_rec_right)
				{
					right_shape.append(ln_6_2_c.reverse());
					right_shape.norm();
					ln_6_2_c = null;
				}

				dtaCal_out.set(new object[] { "RECEPTOR", "RIGHT", "AXIS0" }, ln_6_1);

				// As on the left, the outline entries are written only when the line runs upward
				// from p1 to p2.
				if (ln_6_2_c == null ? ln_6_1_c.p1.y < ln_6_1_c.p2.y : ln_6_2_c.p1.y < ln_6_2_c.p2.y)
				{
					dtaCal_out.set(new object[] { "RECEPTOR", "RIGHT", "AXIS" }, new VertexArray(ln_6_1_c));
					dtaCal_out.set(new object[] { "RECEPTOR", "RIGHT", "VLL" }, new Vertex2Array(right_shape));
					dtaCal_out.set(new object[] { "RECEPTOR", "RIGHT", "HIDDEN" }, ln_6_2_c != null ? new Vertex2Array(new VertexArray(ln_6_2_c)) : new Vertex2Array());
				}

				dtaCal_out.set(new object[] { "RECEPTOR", "RIGHT", "WIDTH" }, wid_rec_right);
				dtaCal_out.set(new object[] { "RECEPTOR", "RIGHT", "DEDUCTION" }, ded_rec_right);

				key.set(new object[] { "RECEPTOR", "RIGHT", "DEPTH" });
				dtaCal_out.set(key, dtaCal.get(key));

				key.set(new object[] { "RECEPTOR", "RIGHT", "OVER" });
				dtaCal_out.set(key, dtaCal.get(key));
			}
			#endregion

			#region Sections


			bool output_sec_h = false;
			bool output_sec_v = false;

			// Horizontal and vertical section drawings are computed only when their SETTING DRAW
			// flags are set.
			dtaCal.lobjGet(new object[] { "SETTING", "DRAW", "SECT_HOR" }, ref output_sec_h);
			dtaCal.lobjGet(new object[] { "SETTING", "DRAW", "SECT_VERT" }, ref output_sec_v);

			if (output_sec_h)
			{
				cpl_front_calc_sect_hor(dtaCal, ref dtaCal_out);
			}
			if (output_sec_v)
			{
				cpl_front_calc_sect_vert(dtaCal, ref dtaCal_out);
			}

			#endregion

			#region SSG
			string glz_type = "";
			dtaCal.lobjGet(new object[] { "GLAZING", "TYPE" }, ref glz_type);
			// SSG glazing is computed only for the exact GLAZING TYPE string SSG.
			if (glz_type == "SSG")
			{
				cpl_front_calc_ssg(dtaCal, ref dtaCal_out);

			}
			#endregion

			#region Tag
			string strTag = "";

			// Tagging runs whenever the TAG setting can be read, whatever its value. It receives
			// obj0 itself rather than the data root.
			if (dtaCal.lobjGet(new object[] { "SETTING", "LDR", "PANEL", "TAG" }, ref strTag))
			{
				cpl_front_panel_tagging(obj0, ref dtaCal_out);
			}
			#endregion

			// The finished tree is published only here; every earlier step fills the local
			// dtaCal_out.
			Main.cfgSet("*FRONT_CALC*", dtaCal_out);
		}
	}
}
