/*
 * Builds a stair course's walkline and handrail geometry from its left and right boundary
 * polylines and from settings read through obj. The walkline method picks one boundary, or both
 * for a centred line, and shifts it by one distance per segment, adding rail clearance where a
 * segment carries a handrail. The handrail method shifts each side's boundary segment by segment
 * and joins adjacent handrail segments at their intersection. It stores an axis and a thickened
 * outline per side in a DataItem. Both methods share the DEFAULT RAIL settings,
 * cpl_stair_string_width and the sorted segment keys under C, c, SEGM.
 */
using System;
using System.Windows.Forms;
using QuavaNorSharp.Basics;
using Cpl_Net;

namespace QuavaNorSharp.Dialoge
{
    public partial class StairDlg : CplForm
    {
		
		/// <summary>
		/// Returns the walkline of course c as a copy of vl_left or vl_right shifted sideways. When
		/// the side is neither LEFT nor RIGHT, it returns the midline between both boundaries. A
		/// null obj gives an empty VertexArray.
		/// </summary>
		public static VertexArray cpl_stair_calc_course_walkline (DtaFilePointer obj, int c, string side, VertexArray vl_left, VertexArray vl_right)
{
	if (obj == null) { return new VertexArray(); };
	VertexArray vl_course = null;
	double d_offset = 0;
	string s_rel = "";
	bool b_hr = false;
	obj.lobjGet(new string[]{"DEFAULT", "COURSE", "WALK_D"}, ref d_offset);
	obj.lobjGet(new string[]{"DEFAULT", "COURSE", "WALK_REL"}, ref s_rel);
	obj.lobjGet(new string[]{"DEFAULT", "COURSE", "WALK_HR"}, ref b_hr);
	string s_side = side;
	// Any WALK_REL other than "I" measures the walkline from the opposite boundary, so a requested
	// LEFT is computed from RIGHT.
	if (s_rel != "I") {
		if (side == "LEFT") {
			s_side = "RIGHT";
		}
		else if (side == "RIGHT") {
			s_side = "LEFT";
		}
	}
	// With WALK_HR set, the walkline keeps its distance from the handrail rather than from the
	// bare boundary. The clearance is therefore added per segment wherever IS_HR is true.
	if (b_hr) {
		// Handrail width
		double d_width = 0;
		string s_mount = "";
		obj.lobjGet(new object[]{"C", c, "BEAM", "MOUNT"}, ref s_mount);
		// d_width stays 0 for any other mount type, so the STRING rail relation then adds no half
		// beam width.
		if (s_mount == "STRING" || s_mount == "LADDER") {
			obj.lobjGet(new string[]{"DEFAULT", "BEAM", s_mount, "WIDTH"}, ref d_width);
		}
		double d_r = 0;
		double d_r_off_free = 0;
		double d_r_off_wall = 0;
		string s_r_rel = "";
		obj.lobjGet(new string[]{"DEFAULT", "RAIL", "D"}, ref d_r);
		obj.lobjGet(new string[]{"DEFAULT", "RAIL", "REL"}, ref s_r_rel);
		obj.lobjGet(new string[]{"DEFAULT", "RAIL", "HRD_FREE"}, ref d_r_off_free);
		obj.lobjGet(new string[]{"DEFAULT", "RAIL", "HRD_WALL"}, ref d_r_off_wall);
		if (s_side == "RIGHT" || s_side == "LEFT") {
			double d_width_cur = cpl_stair_string_width (obj, c, s_side);
			object[] vo_keys = new object[]{ };
			DataItem dif_c = obj.get(new object[]{"C", c, "SEGM"});
			if (dif_c != null && dif_c.isDir()) {
				dif_c.getKeyList(ref vo_keys);
				// Sorting fixes the segment order, so offsets[i] belongs to the i-th segment key.
				// If SEGM is missing, no keys are read and the offsets array is empty.
				Array.Sort(vo_keys);
			}
			double[] offsets = new double[vo_keys.Length];
			for (int i=0; i<vo_keys.Length; i++) {
				// Example: WALK_D 300, rail D 40, HRD_FREE 50, REL "STAIR" on a free rail gives
				// 300 + 50 + 20 = 370. On the right side this becomes -370.
				double d_off = d_offset;
				bool b = false;
				dif_c.get(new object[]{vo_keys[i], "RAIL", s_side, "IS_HR"}, ref b);
				if (b) {
					string s_type = "";
					dif_c.get(new object[]{vo_keys[i], "RAIL", s_side, "TYPE"}, ref s_type);
					if (s_type == "WALL") {
						d_off += d_r_off_wall + 0.5*d_r;
					}
					else {
						// A zero string width falls back to the STAIR rule. STEP adds the full
						// string width, and STRING adds half the beam width read above.
						if (d_width_cur == 0 || s_r_rel == "STAIR") { d_off += d_r_off_free + 0.5*d_r; }
						else if (s_r_rel == "STEP") { d_off += d_width_cur + d_r_off_free + 0.5*d_r; }
						else if (s_r_rel == "STRING") { d_off += (d_width_cur == 0 ? 0 : 0.5*d_width) + d_r_off_free + 0.5*d_r; }
					}
				}
				// Right-side distances are negated because offset moves toward positive values for
				// the left boundary.
				offsets[i] = (s_side == "RIGHT" ? -d_off : d_off);
			}
			// The boundary is copied so the caller's polyline is not shifted.
			vl_course = new VertexArray(s_side == "RIGHT" ? vl_right : vl_left);
			vl_course.offset(offsets);
		}
		else {
			// For a centred walkline, both sides are offset with their own handrail data. The
			// midpoints of the two results then form the line.
			s_side = "LEFT";
			double d_width_cur = cpl_stair_string_width (obj, c, s_side);
			object[] vo_keys = new object[]{ };
			DataItem dif_c = obj.get(new object[]{"C", c, "SEGM"});
			if (dif_c != null && dif_c.isDir()) {
				dif_c.getKeyList(ref vo_keys);
				Array.Sort(vo_keys);
			}
			double[] offsets = new double[vo_keys.Length];
			for (int i=0; i<vo_keys.Length; i++) {
				double d_off = d_offset;
				bool b = false;
				dif_c.get(new object[]{vo_keys[i], "RAIL", s_side, "IS_HR"}, ref b);
				if (b) {
					string s_type = "";
					dif_c.get(new object[]{vo_keys[i], "RAIL", s_side, "TYPE"}, ref s_type);
					if (s_type == "WALL") {
						d_off += d_r_off_wall + 0.5*d_r;
					}
					else {
						if (d_width_cur == 0 || s_r_rel == "STAIR") { d_off += d_r_off_free + 0.5*d_r; }
						else if (s_r_rel == "STEP") { d_off += d_width_cur + d_r_off_free + 0.5*d_r; }
						else if (s_r_rel == "STRING") { d_off += (d_width_cur == 0 ? 0 : 0.5*d_width) + d_r_off_free + 0.5*d_r; }
					}
				}
				offsets[i] = (s_side == "RIGHT" ? -d_off : d_off);
			}
			VertexArray vlLeft = new VertexArray(s_side == "RIGHT" ? vl_right : vl_left);
			vlLeft.offset(offsets);
			
			s_side = "RIGHT";
			d_width_cur = cpl_stair_string_width (obj, c, s_side);
			offsets = new double[vo_keys.Length];
			for (int i=0; i<vo_keys.Length; i++) {
				double d_off = d_offset;
				bool b = false;
				dif_c.get(new object[]{vo_keys[i], "RAIL", s_side, "IS_HR"}, ref b);
				if (b) {
					string s_type = "";
					dif_c.get(new object[]{vo_keys[i], "RAIL", s_side, "TYPE"}, ref s_type);
					if (s_type == "WALL") {
						d_off += d_r_off_wall + 0.5*d_r;
					}
					else {
						if (d_width_cur == 0 || s_r_rel == "STAIR") { d_off += d_r_off_free + 0.5*d_r; }
						else if (s_r_rel == "STEP") { d_off += d_width_cur + d_r_off_free + 0.5*d_r; }
						else if (s_r_rel == "STRING") { d_off += (d_width_cur == 0 ? 0 : 0.5*d_width) + d_r_off_free + 0.5*d_r; }
					}
				}
				offsets[i] = (s_side == "RIGHT" ? -d_off : d_off);
			}
			VertexArray vlRight = new VertexArray(s_side == "RIGHT" ? vl_right : vl_left);
			vlRight.offset(offsets);
			
			// Mittelachse bilden
			Point3dArray pl = new Point3dArray ();
			// The first point is the midpoint of both start points; every later point is the
			// midpoint of matching end points. This needs vlLeft and vlRight to have the same
			// vertex count.
			pl.append(new Vertex(vlLeft.getVertex(0).p1, vlRight.getVertex(0).p1).mid());
			for (int i=0; i<vlLeft.len(); ++i) {
				pl.append(new Vertex(vlLeft.getVertex(i).p2, vlRight.getVertex(i).p2).mid());
			}
			vl_course = new VertexArray();
			vl_course.fromPoints(pl);
		}
	}
	else {
		// Without handrail clearance, a single uniform offset of WALK_D is applied to the chosen
		// boundary.
		if (s_side == "RIGHT" || s_side == "LEFT") {
			vl_course = new VertexArray(s_side == "RIGHT" ? vl_right : vl_left);
			vl_course.offset(s_side == "RIGHT" ? -d_offset : d_offset);
		}
		else {
			Point3dArray pl = new Point3dArray ();
			pl.append(new Vertex(vl_left.getVertex(0).p1, vl_right.getVertex(0).p1).mid());
			for (int i=0; i<vl_left.len(); ++i) {
				pl.append(new Vertex(vl_left.getVertex(i).p2, vl_right.getVertex(i).p2).mid());
			}
			vl_course = new VertexArray();
			vl_course.fromPoints(pl);
		}
	}
	return vl_course;
}

/// <summary>
/// Returns a DataItem keyed by side. Each side holds AXIS, the rail centre lines, and VLL, those
/// lines thickened by rail diameter D. Sides without any handrail segment get no entries, and a
/// null obj gives an empty DataItem.
/// </summary>
public static DataItem cpl_stair_calc_course_handrail (DtaFilePointer obj, int c, VertexArray vl_left, VertexArray vl_right)
{
	if (obj == null) { return new DataItem(); }
	// Handrail width
	double d_width = 0;
	string s_mount = "";
	obj.lobjGet(new object[]{"C", c, "BEAM", "MOUNT"}, ref s_mount);
	if (s_mount == "STRING" || s_mount == "LADDER") {
		obj.lobjGet(new string[]{"DEFAULT", "BEAM", s_mount, "WIDTH"}, ref d_width);
	}
	double d_r = 0;
	double d_r_off_free = 0;
	double d_r_off_wall = 0;
	string s_r_rel = "";
	obj.lobjGet(new string[]{"DEFAULT", "RAIL", "D"}, ref d_r);
	obj.lobjGet(new string[]{"DEFAULT", "RAIL", "REL"}, ref s_r_rel);
	obj.lobjGet(new string[]{"DEFAULT", "RAIL", "HRD_FREE"}, ref d_r_off_free);
	obj.lobjGet(new string[]{"DEFAULT", "RAIL", "HRD_WALL"}, ref d_r_off_wall);
	object[] vo_keys = new object[]{ };
	DataItem dif_c = obj.get(new object[]{"C", c, "SEGM"});
	if (dif_c != null && dif_c.isDir()) {
		dif_c.getKeyList(ref vo_keys);
		Array.Sort(vo_keys);
	}
	DataItem dif_result = new DataItem();
	// LEFT is processed before RIGHT. Each pass copies its boundary, so changes in one pass do not
	// affect the other.
	foreach(string s_side in new string[]{"LEFT","RIGHT"})
	{
		double d_width_cur = cpl_stair_string_width (obj, c, s_side);
		VertexArray vl_rail_left = new VertexArray(s_side == "RIGHT" ? vl_right : vl_left);
		VertexArray vl_rail_handrail = new VertexArray();
		Vertex v_right_last = null;
		Vertex v_curve = null;
		bool b_right_last = false;
		for (int i=0; i<vo_keys.Length; i++) {
			bool b = false;
			dif_c.get(new object[]{vo_keys[i], "RAIL", s_side, "IS_HR"}, ref b);
			// A segment without a handrail breaks the chain, so the next handrail segment is not
			// trimmed to meet the previous one.
			if (b == false) { b_right_last = false; continue; }
			string s_type = "";
			double d_off_cur = 0;
			dif_c.get(new object[]{vo_keys[i], "RAIL", s_side, "TYPE"}, ref s_type);
			dif_c.get(new object[]{vo_keys[i], "RAIL", s_side, "OFF"}, ref d_off_cur);
			double d_left = 0;
			// The segment's own OFF is added to the wall or free clearance. Unlike the walkline,
			// no half rail diameter is added, and STAIR ignores the string width.
			if (s_type == "WALL") {
				d_left = d_r_off_wall + d_off_cur;
			}
			else {
				if (s_r_rel == "STAIR") { d_left = d_r_off_free + d_off_cur; }
				else if (s_r_rel == "STEP") { d_left = d_r_off_free + d_off_cur + d_width_cur; }
				else if (s_r_rel == "STRING") { d_left = (d_width_cur == 0 ? 0 : 0.5*d_width) + d_r_off_free + d_off_cur; }
			}
			// getVertex(i) takes the i-th vertex of the copied boundary, matching vo_keys[i],
			// before shifting it sideways.
			v_curve = vl_rail_left.getVertex (i);
			v_curve.offset(s_side == "RIGHT" ? -d_left : d_left);
			// bring the endpoints to the corner-points when the edge has been moved towards the outer side of the curve
			if (b_right_last == true) {
				// When the previous segment also had a handrail, both segments are cut or extended
				// to their intersection nearest the old end point. This closes the corner between
				// them.
				Point3d v = Main.gVxIntNear (v_right_last, v_curve, v_right_last.p2);
				v_right_last.setEndPoint (v, false);
				v_curve.setStartPoint (v, false);
			}
			// Each vertex is appended one step late, after its end point may have been trimmed.
			// This is why a copy is kept in v_right_last.
			if (v_right_last != null) { vl_rail_handrail.append(v_right_last); }
			v_right_last = new Vertex(v_curve);
			b_right_last = true;
		}
		// The last handrail vertex has no successor to trigger its append, so it is added here.
		if (v_curve != null) {
			vl_rail_handrail.append(v_curve);
		}
		if (vl_rail_handrail.len() == 0) { continue; }
		// gVlToVll converts the handrail vertices into a Vertex2Array. Each of its arrays is then
		// thickened by d_r with gVlThick to give the stored outline.
		Vertex2Array vl_rail_center = Main.gVlToVll (vl_rail_handrail);
		dif_result.set(new string[]{s_side, "AXIS"}, vl_rail_center);
		Vertex2Array vll_rail = new Vertex2Array();
		for (int i=0; i<vl_rail_center.len(); ++i) {
			vll_rail.append(Main.gVlThick (vl_rail_center.getVertexArray(i), d_r));
		}
		dif_result.set(new string[]{s_side, "VLL"}, vll_rail);
	}
	return dif_result;
}

    }
}
