/*
 * Builds the vertical section and the glazing field outlines of a front from the settings in obj
 * and the member geometry already stored in erg. The section routine projects the mullion,
 * transom, sill, head and receptor profiles onto a line placed right of the front and its
 * dimension rows, then writes them under SECT_VERT. The field routine intersects neighbouring
 * mullion axes with the bottom and top member axes of each bay, clips that quad to a frame inset,
 * and shrinks it once by half-widths less gaps (PANEL) and once by half-widths (DLO); results go
 * under FIELD. Both routines expect erg to already hold MULLION, TRANSOM, SILL, HEAD, ROUGH and
 * FRAME entries, and they only add keys to it. A separate helper sorts points to either side of an
 * axis.
 */
using QuavaNorSharp.Basics;
using QuavaNorSharp.Models;
using Cpl_Net;
using System;
using System.Windows;

namespace QuavaNorSharp.Dialoge
{
	public partial class FrontDlg : Basics.CplForm
	{

		#region ++++++  calc's ++++++

		/// <summary>
		/// Writes SECT_VERT AXIS and PROJECT, one MULLION VLL entry per splice piece set, TRANSOM,
		/// SILL and HEAD VL and AXIS entries, and RECEPTOR VL and AXIS entries; erg is changed
		/// through set, never replaced.
		/// </summary>
		public static void cpl_front_calc_sect_vert(DtaFilePointer obj, ref DataItem erg)
		{
			// obj: objekt-container, enthält variable zum rechnen, dta-db
			// erg: ergebnis container, als pointer in der form

			if (obj == null || erg == null)
				return;

			#region achse und projektion

			VertexArray rough_vl = new VertexArray();
			erg.get(new object[] { "ROUGH", "VL" }, ref rough_vl);
			// Vertex 3 of the rough outline becomes the section axis and vertex 1 the projection
			// line; both are shifted below before being stored.
			Vertex vx_ach = rough_vl.getVertex(3);
			Vertex vx_project = rough_vl.getVertex(1);

			// right_n counts the entries under RIGHT in the sorted dimension data, and stays 0
			// when that branch is absent.
			int right_n = 0;
			DataItem erg_dim = cpl_front_dim_sort(obj);
			if (erg_dim != null && erg_dim.isDir())
			{
				DataItem erg_dim_right = erg_dim.get("RIGHT");
				if (erg_dim_right != null && erg_dim_right.isDir())
				{
					object[] akeys_dim = new object[] { };
					erg_dim_right.getKeyList(ref akeys_dim);
					right_n = akeys_dim.Length;
				}
			}

			double dist_n = FrontDimControlDlg.cpl_front_dim_dist(obj);
			double first_f = 1.0;
			obj.lobjGet(new object[] { "SETTING", "DIM", "FIRSTFAC", "RIGHT" }, ref first_f);
			double p2p_unit = 1.0;
			// p2p_unit starts at 1.0 and is run through the conversion between the drawing
			// insertion unit and millimetres, giving one millimetre as a scale factor.
			Main.acad_unit_cv(ref p2p_unit, Main.acad_insunit(), lUnit.MM);
			double depth_max = cpl_front_depth_max(obj);

			// With a factor of 1, dist_n 10, first_f 1.0, right_n 2 and depth_max 150, x_project =
			// 1*10*(1+2)+150 = 180, so the projection line clears the profile depth and every
			// right dimension row.
			double x_project = p2p_unit * dist_n * (first_f + right_n) + depth_max;
			vx_project.move(new Cpl_Net.Vector3d(x_project, 0.0));

			double x_ach = 0.0;
			VertexArray umr_axis = new VertexArray();
			// If MULLION 1 has no AXIS, x_ach stays 0 and the section axis is not moved; otherwise
			// a third of that axis start x is used, and the zero test only skips dividing zero.
			if (erg.get(new object[] { "MULLION", 1, "AXIS" }, ref umr_axis))
			{
				x_ach = umr_axis.getVertex(0).p1.x;
				if (x_ach != 0.0)
					x_ach = x_ach / 3.0;
			}

			vx_ach.move(new Cpl_Net.Vector3d(x_ach, 0.0));
			erg.set(new object[] { "SECT_VERT", "AXIS" }, vx_ach);
			erg.set(new object[] { "SECT_VERT", "PROJECT" }, vx_project);
			#endregion

			#region riegeltype - head, sill
			bool is_head = false;
			bool is_sill = false;
			bool is_head_store = false;
			bool is_sill_store = false;
			// The NBR values are read as bools; the STYLE is only read for a member that exists,
			// so a missing head or sill is never treated as STORE.
			obj.lobjGet(new object[] { "TRANSOM", "HEAD", "NBR" }, ref is_head);
			obj.lobjGet(new object[] { "TRANSOM", "SILL", "NBR" }, ref is_sill);
			if (is_head)
			{
				string type = "";
				obj.lobjGet(new object[] { "TRANSOM", "HEAD", "STYLE" }, ref type);
				is_head_store = (type == "STORE");
			}
			if (is_sill)
			{
				string type = "";
				obj.lobjGet(new object[] { "TRANSOM", "SILL", "STYLE" }, ref type);
				is_sill_store = (type == "STORE");
			}

			#endregion

			#region highest number of mullion

			// n_max ends as the largest int key under MULLION; keys of any other type are skipped.
			int n_max = 0;
			DataKey erg_key = new DataKey();
			erg_key.set(new object[] { "MULLION" });
			DataItem erg_mullion = erg.get(erg_key);
			object[] mullion_keys = new object[] { };
			if (erg_mullion != null)
				if (erg_mullion.isDir())
					erg_mullion.getKeyList(ref mullion_keys);
			foreach (var item in mullion_keys)
			{
				if (item.GetType() != typeof(int))
					continue;
				if (n_max < (int)item)
					n_max = (int)item;
			}

			#endregion

			double rough_height_f = 0.0;
			double rough_sill_f = 0.0;
			double rough_head_f = 0.0;
			bool receptor_is_head = false;
			bool receptor_is_sill = false;
			double receptor_dwn_head = 0.0;
			double receptor_dwn_sill = 0.0;
			obj.lobjGet(new object[] { "ROUGH", "HEIGHT" }, ref rough_height_f);
			obj.lobjGet(new object[] { "GAP", "HEAD" }, ref rough_head_f);
			obj.lobjGet(new object[] { "GAP", "SILL" }, ref rough_sill_f);
			// The receptor deductions are only read when the receptor exists, so a missing
			// receptor deducts 0.
			obj.lobjGet(new object[] { "RECEPTOR", "HEAD", "NBR" }, ref receptor_is_head);
			if (receptor_is_head)
				obj.lobjGet(new object[] { "RECEPTOR", "HEAD", "DEDUCTION" }, ref receptor_dwn_head);
			obj.lobjGet(new object[] { "RECEPTOR", "SILL", "NBR" }, ref receptor_is_sill);
			if (receptor_is_sill)
				obj.lobjGet(new object[] { "RECEPTOR", "SILL", "DEDUCTION" }, ref receptor_dwn_sill);

			double transom_width_sill = 0.0;
			double transom_width_head = 0.0;
			// The sill width comes from the DIFFER 0 override when it exists, otherwise from the
			// general SILL WIDTH.
			erg_key.set(new object[] { "TRANSOM", "DIFFER", 0 });
			if (obj.get(erg_key) != null)
				obj.lobjGet(new object[] { "TRANSOM", "DIFFER", 0, "WIDTH" }, ref transom_width_sill);
			else
				obj.lobjGet(new object[] { "TRANSOM", "SILL", "WIDTH" }, ref transom_width_sill);
			// The head transom's override sits at the intermediate transom count plus one.
			int n_head = 0;
			obj.lobjGet(new object[] { "TRANSOM", "INT", "NBR" }, ref n_head);
			// With two intermediate transoms, the head override is looked up at DIFFER 3.
			erg_key.set(new object[] { "TRANSOM", "DIFFER", n_head + 1 });
			if (obj.get(erg_key) != null)
				obj.lobjGet(new object[] { "TRANSOM", "DIFFER", n_head + 1, "WIDTH" }, ref transom_width_head);
			else
				obj.lobjGet(new object[] { "TRANSOM", "HEAD", "WIDTH" }, ref transom_width_head);

			// Example: height 2400, sill gap 15, head gap 20, head deduction 30 gives y0 = 15 and
			// y1 = 2350; a STORE head of width 60 then lowers y1 to 2290.
			double vl_mullion_y0 = rough_sill_f + receptor_dwn_sill;
			double vl_mullion_y1 = rough_height_f - rough_head_f - receptor_dwn_head;
			if (is_head && is_head_store)
				vl_mullion_y1 -= transom_width_head;
			// A sill transom of style STORE likewise lifts the mullion start by its width.
			if (is_sill && is_sill_store)
				vl_mullion_y0 += transom_width_sill;
			VertexArray vl_mullion = new VertexArray(
				new Vertex(new Point3d(0.0, vl_mullion_y0),
				new Point3d(0.0, vl_mullion_y1)));

			double[] splice_hor = new double[] { };
			obj.lobjGet(new object[] { "ROUGH", "SPLICE", "HOR" }, ref splice_hor);
			// Each horizontal splice height splits the vertical mullion line, so every piece
			// between two splices becomes its own segment.
			if (splice_hor.Length != 0)
			{
				Point3dArray splice_pts = new Point3dArray();
				foreach (var item in splice_hor)
				{
					splice_pts.append(new Point3d(0.0, item));
				}
				vl_mullion = Main.gVlSplit(vl_mullion, splice_pts);
			}

			#region vl mullion

			// erg_splice is keyed by mullion type, each holding a splice width and a list of
			// profile depths; ii runs across all types and depths, so the VLL indices are
			// consecutive.
			DataItem erg_splice = cpl_front_depth_splice(obj, "MULLION");
			int ii = 0;
			object[] mullion_type = new object[] { };
			if (erg_splice != null)
			{
				if (erg_splice.isDir())
					erg_splice.getKeyList(ref mullion_type);
			}

			foreach (string m_type in mullion_type)
			{
				double splice_b_f = 0.0;
				double[] splice_depth_afp = new double[] { };
				erg_splice.get(new object[] { m_type, "SPLICE" }, ref splice_b_f);
				erg_splice.get(new object[] { m_type, "DEPTH" }, ref splice_depth_afp);
				for (int i = 0; i < splice_depth_afp.Length; i++)
				{
					Vertex2Array VL_loc = new Vertex2Array();
					for (int j = 0; j < vl_mullion.len(); j++)
					{
						Vertex vx_artic = vl_mullion.getVertex(j);
						double b_loc = vx_artic.bulgLen();
						// A single unsplit piece keeps its full length; end pieces lose half the
						// splice width and inner pieces the whole width.
						if (vl_mullion.len() != 1)
						{
							if (j == 0 || j == vl_mullion.len() - 1)
								b_loc = b_loc - 1.0 * 0.5 * splice_b_f;
							else
								b_loc = b_loc - 1.0 * splice_b_f;
						}
						VertexArray oln_loc = Main.gOutline(1,
							new Vector3d(-1.0 * splice_depth_afp[i], 0.0),
							new double[] { splice_depth_afp[i], b_loc });
						// Example: splice width 10 and pieces of 800 starting at 0, 800 and 1600
						// give lengths 795, 790 and 795, and every piece after the first starts 5
						// higher, at 805 and 1605, leaving a 10-wide gap centred on each split
						// point.
						Point3d pt_move = new Point3d(vx_artic.p1);

						if (vl_mullion.len() != 1 && j != 0)
							pt_move.y = pt_move.y + 0.5 * splice_b_f;

						// The piece start is taken onto the projection line through lotp before
						// the rectangle is moved there.
						pt_move = vx_project.lotp(pt_move);
						oln_loc.move(pt_move.asVector());
						VL_loc.append(oln_loc);
					}
					// Only depths that produced at least one piece get a VLL entry and use up an
					// index.
					if (VL_loc.len() > 0)
						erg.set(new object[] { "SECT_VERT", "MULLION", ii++, "VLL" }, VL_loc);
				}
			}
			#endregion

			#region transom, head, sill (vl)

			// TRANSOM entries in erg are keyed by mullion index and then transom index, as the
			// field routine reads them, so only the transoms of bay 0 are drawn in the section.
			erg_key.set(new object[] { "TRANSOM", 0 });
			DataItem erg_t_i = erg.get(erg_key);
			object[] i_keys = new object[] { };
			if (erg_t_i != null)
				if (erg_t_i.isDir())
					erg_t_i.getKeyList(ref i_keys);
			for (int ii_keys = 0; ii_keys < i_keys.Length; ii_keys++)
			{
				erg_key.set(i_keys[ii_keys]);
				DataItem erg_t_i1 = erg_t_i.get(erg_key);
				if (erg_t_i1 != null)
					if (erg_t_i1.isDir())
						calc_sect_vert_transom(ref erg, vx_project, erg_t_i1, "TRANSOM", (int)i_keys[ii_keys]);
			}

			// Sill and head are stored under index 0 and only when the member exists and erg holds
			// its data.
			if (is_sill)
			{
				erg_key.set(new object[] { "SILL", 0 });
				DataItem e_sill = erg.get(erg_key);
				if (e_sill != null)
					if (e_sill.isDir())
						calc_sect_vert_transom(ref erg, vx_project, e_sill, "SILL", 0);
			}

			if (is_head)
			{
				erg_key.set(new object[] { "HEAD", 0 });
				DataItem e_head = erg.get(erg_key);
				if (e_head != null)
					if (e_head.isDir())
						calc_sect_vert_transom(ref erg, vx_project, e_head, "HEAD", 0);
			}

			// This step must run after the sill and head outlines are written, since it reads
			// SECT_VERT HEAD 0 VL or SILL 0 VL to cut the receptor against it.
			string[] receptor_type = new string[] { "HEAD", "SILL" };
			foreach (string r_type in receptor_type)
			{
				erg_key.set(new object[] { "RECEPTOR", r_type });
				DataItem erg_r = erg.get(erg_key);
				if (erg_r != null)
				{
					if (erg_r.isDir())
					{
						Vertex vx_mitte = new Vertex();
						if (erg_r.get("AXIS0", ref vx_mitte))
						{
							double width_receptor = 0.0;
							double depth_receptor = 0.0;
							double ovr_receptor = 0.0;
							VertexArray vl_mullion0 = new VertexArray();
							erg_r.get("WIDTH", ref width_receptor);
							erg_r.get("DEPTH", ref depth_receptor);
							erg_r.get("OVER", ref ovr_receptor);
							erg.get(new object[] { "SECT_VERT", r_type, 0, "VL" }, ref vl_mullion0);
							VertexArray vl_receptor = Main.gOutline(1, new Vector3d(),
								new double[] { depth_receptor, width_receptor });
							// The head receptor is turned by half a turn and the sill receptor
							// mirrored, so each faces its own member.
							if (r_type == "HEAD")
								vl_receptor.rotate(Math.PI);
							else
								vl_receptor.mirror(0.5 * Math.PI);

							Point3d pt_add = vx_project.lotp(vx_mitte.p1);
							vl_receptor.move(pt_add.asVector());
							// OVER shifts both the outline and its axis along x by the receptor
							// overhang.
							vl_receptor.move(new Vector3d(ovr_receptor, 0.0));
							Vertex vx_axis = new Vertex(pt_add,
								pt_add.move(new Vector3d(-1.0 * depth_receptor, 0.0)));
							vx_axis.move(new Vector3d(ovr_receptor, 0.0));

							// When the receptor outline overlaps the sill or head profile, that
							// profile is subtracted and the first loop of the first resulting
							// region is kept; without overlap the outline is stored unchanged.
							if (vl_mullion0.len() > 0)
								if (vl_receptor.intersectWith(vl_mullion0, VertexIntFlag.UNION).len() > 0)
								{
									Vertex3Array reg_sum = new Vertex3Array();
									if (Main.gRegionDiff(new Vertex2Array(vl_receptor),
										new Vertex2Array(vl_mullion0), ref reg_sum))
									{
										vl_receptor = reg_sum.getVertex2Array(0).getVertexArray(0);
									}
								}

							erg.set(new object[] { "SECT_VERT", "RECEPTOR", r_type, "VL" }, vl_receptor);
							erg.set(new object[] { "SECT_VERT", "RECEPTOR", r_type, "AXIS" }, vx_axis);
						}
					}
				}
			}

			#endregion
		}

		/// <summary>
		/// Builds a depth-by-width rectangle centred in y on the member axis start once taken onto
		/// the projection line, plus an axis segment running one depth to the left from that point;
		/// missing WIDTH or DEPTH stay 0.
		/// </summary>
		private static void calc_sect_vert_transom(ref DataItem erg,
			Vertex vx_project, DataItem erg_t_i, string type, int nr)
		{
			if (erg_t_i == null || erg == null)
				return;
			Vertex vx_mitte_t_i = new Vertex();
			double d_b_i = 0.0;
			double d_t_i = 0.0;
			erg_t_i.get("AXIS0", ref vx_mitte_t_i);
			erg_t_i.get("WIDTH", ref d_b_i);
			erg_t_i.get("DEPTH", ref d_t_i);
			VertexArray vl_loc = Main.gOutline(1,
				new Vector3d(-1.0 * d_t_i, -0.5 * d_b_i),
				new double[] { d_t_i, d_b_i });
			Point3d pt_move = vx_project.lotp(vx_mitte_t_i.p1);
			vl_loc.move(pt_move.asVector());
			Vertex vx_mitte_loc = new Vertex(pt_move,
				pt_move.move(new Vector3d(-1.0 * d_t_i, 0.0)));
			erg.set(new object[] { "SECT_VERT", type, nr, "VL" }, vl_loc);
			erg.set(new object[] { "SECT_VERT", type, nr, "AXIS" }, vx_mitte_loc);
		}

		/// <summary>
		/// Builds one field per adjacent mullion pair and per transom slot of that bay, bounded
		/// below by the sill or a transom and above by a transom or the head.
		/// </summary>
		public static void cpl_front_calc_field(DtaFilePointer obj, ref DataItem erg)
		{
			if (obj == null || erg == null)
				return;

			// n_max is the rightmost mullion; its width sets one frame inset and its key is
			// removed before the field loop.
			int n_max = 0;
			DataKey erg_key = new DataKey();
			erg_key.set("MULLION");
			DataItem erg_mullion = erg.get(erg_key);
			object[] mullion_keys = new object[] { };
			if (erg_mullion != null)
				if (erg_mullion.isDir())
					erg_mullion.getKeyList(ref mullion_keys);
			foreach (var item in mullion_keys)
			{
				if (item.GetType() != typeof(int))
					continue;
				if (n_max < (int)item)
					n_max = (int)item;
			}

			#region riegeltype - head, sill, mitte
			int nTransom = 0;
			bool is_head = false;
			bool is_sill = false;
			bool is_head_store = false;
			bool is_sill_store = false;
			double offset_head = 0.0;
			double offset_sill = 0.0;
			obj.lobjGet(new object[] { "TRANSOM", "INT", "NBR" }, ref nTransom);
			obj.lobjGet(new object[] { "TRANSOM", "HEAD", "NBR" }, ref is_head);
			obj.lobjGet(new object[] { "TRANSOM", "SILL", "NBR" }, ref is_sill);
			if (is_head)
			{
				string type = "";
				obj.lobjGet(new object[] { "TRANSOM", "HEAD", "STYLE" }, ref type);
				is_head_store = (type == "STORE");
				// An inset is only read for a head or sill that is not STORE; a STORE member uses
				// half its width alone.
				if (!is_head_store)
					obj.lobjGet(new object[] { "TRANSOM", "HEAD", "INSET" }, ref offset_head);
			}
			if (is_sill)
			{
				string type = "";
				obj.lobjGet(new object[] { "TRANSOM", "SILL", "STYLE" }, ref type);
				is_sill_store = (type == "STORE");
				if (!is_sill_store)
					obj.lobjGet(new object[] { "TRANSOM", "SILL", "INSET" }, ref offset_sill);
			}
			#endregion

			Vertex vx_sill = new Vertex();
			Vertex vx_head = new Vertex();
			erg.get(new object[] { "SILL", 0, "AXIS0" }, ref vx_sill);
			erg.get(new object[] { "HEAD", 0, "AXIS0" }, ref vx_head);

			double d_tmax = 0.0;
			double d_bmax = 0.0;
			double len_hald_tmax = 0.0;
			if (is_head)
			{
				// Example: head width 80 and gap 5 give len_hald_tmax = 35, the panel inset used
				// at the top and at arc edges.
				erg.get(new object[] { "HEAD", 0, "WIDTH" }, ref d_tmax);
				double i_gap = 0.0;
				erg_key.set(new object[] { "TRANSOM", "DIFFER", nTransom + 1 });
				if (obj.get(erg_key) != null)
					obj.lobjGet(new object[] { "TRANSOM", "DIFFER", nTransom + 1, "GAP" }, ref i_gap);
				else
					obj.lobjGet(new object[] { "TRANSOM", "HEAD", "GAP" }, ref i_gap);
				len_hald_tmax = 0.5 * d_tmax - i_gap;
			}
			if (is_sill)
				erg.get(new object[] { "SILL", 0, "WIDTH" }, ref d_bmax);

			// If FRAME VL is missing, receptor_frame_vl stays empty and no inset is made.
			VertexArray receptor_frame_vl = new VertexArray();
			VertexArray frame = new VertexArray();
			if (erg.get(new object[] { "FRAME", "VL" }, ref frame))
			{
				double b_ramen_1 = 0.0;
				double b_ramen_n = 0.0;
				erg.get(new object[] { "MULLION", 0, "WIDTH" }, ref b_ramen_1);
				erg.get(new object[] { "MULLION", n_max, "WIDTH" }, ref b_ramen_n);
				double offset_b_h_ramen = 0.5 * b_ramen_1;
				double offset_b_t_ramen = 0.5 * b_ramen_n;
				// The value named ofeset_left is taken from the head and offset_right from the
				// sill. Example: a non-STORE head 80 wide with inset 10 gives 50; a STORE sill 60
				// wide gives 30.
				double ofeset_left = is_head && is_head_store ? 0.5 * d_tmax : is_head ? 0.5 * d_tmax + offset_head : 0.0;
				double offset_right = is_sill && is_sill_store ? 0.5 * d_bmax : is_sill ? 0.5 * d_bmax + offset_sill : 0.0;
				receptor_frame_vl = new VertexArray(frame);
				// The four negative values shrink the frame edges in order by the sill, last
				// mullion, head and first mullion amounts.
				receptor_frame_vl.offset(new double[] {
					-1.0 * offset_right, -1.0 * offset_b_t_ramen,
					-1.0 * ofeset_left, -1.0 * offset_b_h_ramen
				});
			}

			// Removing n_max lets each remaining key i pair with i+1 as the left and right mullion
			// of one bay.
			mullion_keys = CplArray.Remove<object>(mullion_keys, n_max);
			foreach (object obj_key_i in mullion_keys)
			{
				if (obj_key_i.GetType() != typeof(int))
					continue;

				int index_i = (int)obj_key_i;
				Vertex vx_mitte_w0 = new Vertex();
				Vertex vx_mitte_w1 = new Vertex();
				double b_w0 = 0.0;
				double b_w1 = 0.0;
				erg.get(new object[] { "MULLION", index_i, "AXIS0" }, ref vx_mitte_w0);
				erg.get(new object[] { "MULLION", index_i + 1, "AXIS0" }, ref vx_mitte_w1);
				erg.get(new object[] { "MULLION", index_i, "WIDTH" }, ref b_w0);
				erg.get(new object[] { "MULLION", index_i + 1, "WIDTH" }, ref b_w1);
				double gap0 = 0.0;
				double gap1 = 0.0;
				// A DIFFER entry overrides the gap; otherwise mullion 0 and mullion n_max use the
				// OUT gap and all others the INT gap.
				erg_key.set(new object[] { "MULLION", "DIFFER", index_i });
				if (obj.get(erg_key) != null)
					obj.lobjGet(new object[] { "MULLION", "DIFFER", index_i, "GAP" }, ref gap0);
				else
					obj.lobjGet(new object[] { "MULLION", index_i == 0 ? "OUT" : "INT", "GAP" }, ref gap0);
				erg_key.set(new object[] { "MULLION", "DIFFER", index_i + 1 });
				if (obj.get(erg_key) != null)
					obj.lobjGet(new object[] { "MULLION", "DIFFER", index_i + 1, "GAP" }, ref gap1);
				else
					obj.lobjGet(new object[] { "MULLION", index_i + 1 == n_max ? "OUT" : "INT", "GAP" }, ref gap1);
				// Example: width 50 and gap 3 give 22, the panel inset from that mullion axis.
				double len_hald_w0 = 0.5 * b_w0 - gap0;
				double len_hald_w1 = 0.5 * b_w1 - gap1;

				string W0 = "MULLION " + index_i;
				string W1 = "MULLION " + (index_i + 1);

				erg_key.set(new object[] { "TRANSOM", index_i });
				DataItem erg_t_i = erg.get(erg_key);
				object[] t_keys = new object[] { };
				if (erg_t_i != null)
					if (erg_t_i.isDir())
						erg_t_i.getKeyList(ref t_keys);
				// nTransom is appended to the bay's keys to add the top field under the head: with
				// nTransom 2 and keys {0,1}, fields 0, 1 and 2 span sill to transom 0, transom 0
				// to transom 1, and transom 1 to head.
				t_keys = CplArray.Append<object>(t_keys, nTransom);

				foreach (object obj_t_key_i in t_keys)
				{
					if (obj_t_key_i.GetType() != typeof(int))
						continue;

					int index_t_i = (int)obj_t_key_i;

					// The lower gap uses the sill gap for field 0 and the upper gap the head gap
					// for the top field, unless a DIFFER entry overrides either.
					double gap0_t_i = 0.0;
					double gap1_t_i = 0.0;
					erg_key.set(new object[] { "TRANSOM", "DIFFER", index_t_i });
					if (obj.get(erg_key) != null)
						obj.lobjGet(new object[] { "TRANSOM", "DIFFER", index_t_i, "GAP" }, ref gap0_t_i);
					else
						obj.lobjGet(new object[] { "TRANSOM", index_t_i == 0 ? "SILL" : "INT", "GAP" }, ref gap0_t_i);
					erg_key.set(new object[] { "TRANSOM", "DIFFER", index_t_i + 1 });
					if (obj.get(erg_key) != null)
						obj.lobjGet(new object[] { "TRANSOM", "DIFFER", index_t_i + 1, "GAP" }, ref gap1_t_i);
					else
						obj.lobjGet(new object[] { "TRANSOM", index_t_i == nTransom ? "HEAD" : "INT", "GAP" }, ref gap1_t_i);

					Vertex vx_w_0 = new Vertex();
					double len_w_0 = 0.0;
					double gap_w_0 = 0.0;
					string receptor_w_0 = "";
					// Field 0 is bounded by the sill axis; a missing sill leaves its width and gap
					// at 0. A STORE sill is labelled SILL 0 for every bay, otherwise SILL plus the
					// bay index.
					if (index_t_i == 0)
					{
						vx_w_0 = new Vertex(vx_sill);
						if (is_sill)
						{
							len_w_0 = d_bmax;
							gap_w_0 = 0.5 * len_w_0 - gap0_t_i;
						}
						receptor_w_0 = is_sill_store ? "SILL 0" : "SILL " + index_i;
					}
					else
					{
						erg.get(new object[] { "TRANSOM", index_i, index_t_i - 1, "AXIS0" }, ref vx_w_0);
						erg.get(new object[] { "TRANSOM", index_i, index_t_i - 1, "WIDTH" }, ref len_w_0);
						gap_w_0 = 0.5 * len_w_0 - gap0_t_i;
						receptor_w_0 = "TRANSOM " + index_i + " " + (index_t_i - 1);
					}

					Vertex vx_w_1 = new Vertex();
					double len_w_1 = 0.0;
					double gap_w_1 = 0.0;
					string receptor_w_1 = "";
					// The top field is bounded by the head axis, and its gap reuses len_hald_tmax,
					// which already includes the head gap override.
					if (index_t_i == nTransom)
					{
						vx_w_1 = new Vertex(vx_head);
						if (is_head)
						{
							len_w_1 = d_tmax;
							gap_w_1 = len_hald_tmax;
						}
						receptor_w_1 = is_head_store ? "HEAD 0" : "HEAD " + index_i;
					}
					else
					{
						erg.get(new object[] { "TRANSOM", index_i, index_t_i, "AXIS0" }, ref vx_w_1);
						erg.get(new object[] { "TRANSOM", index_i, index_t_i, "WIDTH" }, ref len_w_1);
						gap_w_1 = 0.5 * len_w_1 - gap1_t_i;
						receptor_w_1 = "TRANSOM " + index_i + " " + index_t_i;
					}

					Point3d pt_0 = new Point3d();
					Point3d pt_1 = new Point3d();
					Point3d pt_2 = new Point3d();
					Point3d pt_3 = new Point3d();

					// The corners are, in order, bottom with left mullion, bottom with right
					// mullion, top with right mullion and top with left mullion, forming a closed
					// quad; VL0 keeps this unclipped quad.
					Main.inters(vx_w_0.p1, vx_w_0.p2, vx_mitte_w0.p1, vx_mitte_w0.p2, false, ref pt_0);
					Main.inters(vx_w_0.p1, vx_w_0.p2, vx_mitte_w1.p1, vx_mitte_w1.p2, false, ref pt_1);
					Main.inters(vx_w_1.p1, vx_w_1.p2, vx_mitte_w1.p1, vx_mitte_w1.p2, false, ref pt_2);
					Main.inters(vx_w_1.p1, vx_w_1.p2, vx_mitte_w0.p1, vx_mitte_w0.p2, false, ref pt_3);

					Point3dArray pts = new Point3dArray();
					pts.append(pt_0);
					pts.append(pt_1);
					pts.append(pt_2);
					pts.append(pt_3);

					VertexArray vl_field = new VertexArray();
					vl_field.fromPoints(pts, true);

					VertexArray vl_field0 = new VertexArray(vl_field);

					// For the top field, a positive bulge on frame vertex 2 pushes the field's top
					// edge out by 1.0, against the sign of the insets, so the following clip takes
					// its top from the frame.
					if (index_t_i == nTransom)
						if (receptor_frame_vl.getVertex(2).bulg > 0.0)
							vl_field.offset(new double[] { 0.0, 0.0, 1.0, 0.0 });

					Vertex3Array reg_sum = new Vertex3Array();
					Main.gRegionSect(new Vertex2Array(receptor_frame_vl),
						new Vertex2Array(vl_field), ref reg_sum);

					// Only the first loop of the first intersection region is kept; orientation is
					// then normalised so edge directions map to fixed octants.
					vl_field = reg_sum.getVertex2Array(0).getVertexArray(0);

					if (vl_field.len() > 0)
						Main.gVlOrientSet(ref vl_field);

					VertexArray panel = new VertexArray();

					if (vl_field.len() > 0)
					{
						double[] rot_vertex_f = new double[vl_field.len()];
						for (int x = 0; x < vl_field.len(); x++)
						{
							Vertex vx_loc = vl_field.getVertex(x);
							double rot_vx_f = 0.0;
							// Arc edges get the head inset; straight edges by octant get the
							// bottom gap (0), right mullion (2), top gap (4) or left mullion (6)
							// value, and any other octant the head inset. Example: bottom transom
							// 60 wide with gap 4 moves that edge in by 26.
							if (Math.Abs(vx_loc.bulg) > 0.001)
								rot_vx_f = len_hald_tmax;
							else
							{
								switch (Main.gVxOktant(vx_loc))
								{
									case 0:
										rot_vx_f = gap_w_0; break;
									case 2:
										rot_vx_f = len_hald_w1; break;
									case 4:
										rot_vx_f = gap_w_1; break;
									case 6:
										rot_vx_f = len_hald_w0; break;
									default:
										rot_vx_f = len_hald_tmax; break;
								}
							}

							rot_vertex_f[x] = -1 * rot_vx_f;
						}

						panel = new VertexArray(vl_field);
						panel.offset(rot_vertex_f);
					}

					if (panel.len() > 1)
						Main.gVlOrientSet(ref panel);

					Point3d ptRef = new Point3d();
					if (panel.len() > 0)
					{
						Statics plStat = new Statics();
						// PX is the statics reference point of the panel points and stays at the
						// origin if the calculation fails.
						if (Main.gPlStatics(panel.pts(true, 0.01), ref plStat))
							ptRef = new Point3d(plStat.ps);
					}
					// A field whose panel collapses is cleared too, so it gets no VL, CELL or DLO
					// entries.
					if (panel.len() == 0)
						vl_field = new VertexArray();

					VertexArray field_cell = new VertexArray();
					if (vl_field.len() > 0)
					{
						double[] rot_vertex_f = new double[vl_field.len()];

						// The DLO outline uses half the full member widths without gaps: a bottom
						// transom 60 wide moves that edge in by 30, against 26 for the panel.
						for (int x = 0; x < vl_field.len(); x++)
						{
							Vertex vx_loc = vl_field.getVertex(x);
							double rot_vx_f = 0.0;
							if (Math.Abs(vx_loc.bulg) > 0.001)
								rot_vx_f = d_tmax;
							else
							{
								switch (Main.gVxOktant(vx_loc))
								{
									case 0:
										rot_vx_f = len_w_0; break;
									case 2:
										rot_vx_f = b_w1; break;
									case 4:
										rot_vx_f = len_w_1; break;
									case 6:
										rot_vx_f = b_w0; break;
									default:
										rot_vx_f = d_tmax; break;
								}
							}
							rot_vx_f *= 0.5;
							rot_vertex_f[x] = -1 * rot_vx_f;
						}
						field_cell = new VertexArray(vl_field);
						field_cell.offset(rot_vertex_f);
					}

					if (vl_field.len() > 0)
						erg.set(new object[] { "FIELD", index_i, index_t_i, "VL" }, vl_field);
					if (field_cell.len() > 0)
						erg.set(new object[] { "FIELD", index_i, index_t_i, "DLO" }, field_cell);
					if (vl_field.len() > 0)
						erg.set(new object[] { "FIELD", index_i, index_t_i, "CELL" }, vl_field);

					// VL0 and the four LIM labels are written for every field, even when the
					// clipped field is empty.
					erg.set(new object[] { "FIELD", index_i, index_t_i, "VL0" }, vl_field0);

					if (panel.len() > 0)
					{
						erg.set(new object[] { "FIELD", index_i, index_t_i, "PANEL" }, panel);
						erg.set(new object[] { "FIELD", index_i, index_t_i, "PX" }, ptRef);
					}

					erg.set(new object[] { "FIELD", index_i, index_t_i, "LIM", "TOP" }, receptor_w_1);
					erg.set(new object[] { "FIELD", index_i, index_t_i, "LIM", "BOT" }, receptor_w_0);
					erg.set(new object[] { "FIELD", index_i, index_t_i, "LIM", "LEFT" }, W0);
					erg.set(new object[] { "FIELD", index_i, index_t_i, "LIM", "RIGHT" }, W1);
				}
			}
		}

		/// <summary>
		/// Sorts the points of pl by side of the first axis segment: each point is taken onto the
		/// axis, a move-and-rotate matrix for the tangent there is inverted, and the point's local
		/// y decides the list. Points with y of 0 or above go to pl_head, others to pl_sill; both
		/// lists are appended to, not cleared. Returns false only when the axis is empty or a list
		/// is null.
		/// </summary>
		public static bool cpl_front_calc_transom_pl(Point3dArray pl, VertexArray axis,
			ref Point3dArray pl_head, ref Point3dArray pl_sill)
		{
			// pl: p2-punkte

			if (axis.len() == 0 || pl_head == null || pl_sill == null)
				return false;
			Vertex ax = axis.getVertex(0);
			Point3d point_loc;
			double phi_loc;
			Matrix3d matrix_loc = new Matrix3d();
			for (int i = 0; i < pl.len(); i++)
			{
				Point3d point_i = pl.getPt(i);
				point_loc = ax.lotp(point_i);
				phi_loc = ax.wTan(point_loc);
				// Scale is 1 on all axes, so the matrix only rotates by the tangent angle and
				// moves to the foot point; inverting it maps world points into that axis frame.
				matrix_loc.setToSRM(new Point3d(1.0, 1.0, 1.0), phi_loc, point_loc.asVector());
				matrix_loc.invert();
				if (0 <= new Point3d(point_i).transformBy(matrix_loc).y)
					pl_head.append(point_i);
				else
					pl_sill.append(point_i);
			}
			return true;
		}
		#endregion
	}
}
