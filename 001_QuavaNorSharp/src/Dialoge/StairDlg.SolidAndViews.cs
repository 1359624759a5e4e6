/*
 * Builds stair solids and schematic 2D views from a stair data pool. cpl_stair_slx walks the
 * integer course keys under "C" in obj and pairs each with the computed geometry stored in erg
 * under the same index. It extrudes platform outlines, treads and risers into slx, lifting each
 * course by the summed heights of the flights before it. The image methods read ACT, MODE and VIEW
 * from parm and draw onto a Gdx either a cross-section from cpl_stair_cs_vll or a top view from
 * cpl_stair_top_vll. cpl_stair_top_vll does not read real step geometry; it lays out a fixed
 * five-step plan from default and course dimensions.
 */
using System;
using System.Linq;
using System.Windows;
using Cpl_Net;
using QuavaNorSharp.Basics;

namespace QuavaNorSharp.Dialoge
{
	public partial class StairDlg : QuavaNorSharp.Basics.CplForm
	{
		//--------------------------------------------------------------------------------------------------------
		public static void cpl_stair_slx(ref Solid slx, DtaFilePointer obj, DataItem erg)
		{
			// Without a data pool or a result item, slx is left exactly as passed in.
			if (obj == null || erg == null)
			{
				return;
			}

			// a is the tread thickness, interrupted selects whether risers run up to the tread
			// underside or under the tread, and b is the fallback thickness for the platform that
			// follows a flight.
			double a = 0;
			double b = 0;
			bool interrupted = false;
			obj.lobjGet(new[] { "DEFAULT", "STEP", "A_THICK" }, ref a);
			obj.lobjGet(new[] { "DEFAULT", "STEP", "S_INTER" }, ref interrupted);
			obj.lobjGet(new[] { "DEFAULT", "PLATFORM", "THICK" }, ref b);
			// h is the running height offset; only COURSE and SPIRAL entries add to it, so
			// platforms are placed at the height reached by the flights before them.
			double h = 0;
			object[] courses = Array.Empty<object>();
			obj.dir("C", ref courses);
			for (int i = 0; i < courses.Length; i++)
			{
				// Non-integer keys under "C" are skipped; courses are handled in the order dir
				// returns them, and h depends on that order.
				if (courses[i].GetType() != typeof(int)) continue;
				int idx = (int) courses[i];
				DataItem dat = obj.get(new object[] { "C", idx });
				if (dat == null || !dat.isDir()) continue;
				var mtx = new Matrix3d();
				erg.get(new object[] { "C", idx, "MTX" }, ref mtx);
				string cType = ""; dat.get("TYPE", ref cType);
				if (cType == "PLATFORM")
				{
					string cons = ""; dat.get("CONS", ref cons);
					var vl = new VertexArray();
					// A landing takes its outline from its first step in the result, while other
					// platforms use the result's OUTL outline; an empty outline produces no solid.
					if (cons == "LANDING") erg.get(new object[] { "C", idx, "STEP", 1, "VL" }, ref vl);
					else erg.get(new object[] { "C", idx, "OUTL" }, ref vl);
					if (vl.len() == 0) continue;
					double hRel = 0;
					// Depth of the platform body: a landing uses the tread thickness, a WALL
					// platform uses the HEIGHT of the preceding course (idx - 1), and anything
					// else uses its own THICK.
					if (cons == "LANDING") hRel = a;
					else if (cons == "WALL") obj.lobjGet(new object[] { "C", idx - 1, "HEIGHT" }, ref hRel);
					else obj.lobjGet(new object[] { "C", idx, "THICK" }, ref hRel);
					var t = new Matrix3d(mtx);
					// The course matrix is copied and only its translation is raised by h, so
					// rotation from MTX is kept.
					t.setTranslation(mtx.translation().sum(new Vector3d(0, 0, h)));
					// The profile is extruded with the negated depth in local coordinates, then
					// placed by t, then added with solid(); every body below repeats this order.
					slx.extrude(new Vertex2Array(vl), -hRel);
					slx.transformBy(t);
					slx.solid();
				}
				else if (cType == "COURSE" || cType == "SPIRAL")
				{
					double v = 0;
					// S from the result's PROP is the base riser extrusion length for every step
					// of this flight.
					erg.get(new object[] { "C", idx, "PROP", "S" }, ref v);
					object[] steps = Array.Empty<object>();
					DataItem stepSet = erg.get(new object[] { "C", idx, "STEP" });
					if (stepSet != null && stepSet.isDir())
					{
						stepSet.getKeyList(ref steps);
						// Sorting the step keys makes j == steps.Length - 1 the last step, which
						// the riser rule below depends on.
						Array.Sort(steps);
					}
					string cCons = ""; double cThick = b; double cHeight = 0;
					// The following course's CONS and THICK decide how the last riser ends; cThick
					// stays b when that course has no THICK.
					obj.lobjGet(new object[] { "C", idx + 1, "CONS" }, ref cCons);
					obj.lobjGet(new object[] { "C", idx + 1, "THICK" }, ref cThick);
					obj.lobjGet(new object[] { "C", idx, "HEIGHT" }, ref cHeight);
					for (int j = 0; j < steps.Length; j++)
					{
						// stepSet is non-null here, because steps is only filled when stepSet is a
						// directory.
						DataItem stepDtm = stepSet.get(steps[j]);
						if (stepDtm == null || !stepDtm.isDir()) continue;
						VertexArray vlT = new VertexArray(), vlR = new VertexArray();
						double hStep = 0;
						stepDtm.get("VL", ref vlT);
						stepDtm.get("RISER", ref vlR);
						stepDtm.get("HEIGHT", ref hStep);
						if (vlT.len() > 0)
						{
							var t = new Matrix3d(mtx);
							t.setTranslation(mtx.translation().sum(new Vector3d(0, 0, hStep + h)));
							slx.extrude(new Vertex2Array(vlT), -a);
							slx.transformBy(t);
							slx.solid();
						}
						if (vlR.len() > 0)
						{
							// Riser length starts at v - a; with a tread present and not
							// interrupted it is the full v, and on the last step before a
							// non-landing it gains a and loses cThick. Example: v=180, a=40, not
							// interrupted, cThick=200 gives 180, then 180 + 40 - 200 = 20.
							double v2 = v - a;
							if (vlT.len() > 0)
							{
								if (!interrupted) v2 = v;
								if ((j == steps.Length - 1) && (cCons != "LANDING")) v2 = v2 + a - cThick;
							}
							var t = new Matrix3d(mtx);
							// When a tread exists and risers are not interrupted, the riser base
							// is dropped by a so it starts below the tread.
							t.setTranslation(mtx.translation().sum(new Vector3d(0, 0, h + hStep - ((interrupted || (vlT.len() == 0)) ? 0 : a))));
							// A negative riser length is dropped only when the step has a tread;
							// riser-only steps are always extruded.
							if ((vlT.len() == 0) || (v2 >= 0))
							{
								slx.extrude(new Vertex2Array(vlR), v2);
								slx.transformBy(t);
								slx.solid();
							}
						}
					}
					// The flight's HEIGHT from the data pool raises every later course.
					h += cHeight;
				}
			}
		}
		//--------------------------------------------------------------------------------------------------------
		// Bilddarstellung Steigung

		/// <summary>
		/// Grafische Ausgabe Dialogfeld
		/// </summary>
		public void cpl_dcl_image_stair_cs(DtaFilePointer obj, DataItem parm)
		{
			// Clearing first keeps earlier drawings from piling up; zoomExtents fits the view to
			// what was just drawn.
			img_dp.gdx().clear();
			cpl_dcl_image_stair_cs(img_dp.gdx(), obj, parm);
			img_dp.zoomExtents();
		}
		/// <summary>
		/// Grafische Ausgabe Kontext
		/// </summary>
		/// <param name="gdx">Bildausgabebereich</param>
		/// <param name="obj">Datenpool</param>
		/// <param name="parm">Parameter</param>
		public static void cpl_dcl_image_stair_cs(Cpl_Net.Gdx gdx, DtaFilePointer obj, DataItem parm)
		{
			// act selects a single course; without parm, view stays empty and neither branch draws
			// anything.
			int? act = null;
			string mode = "";
			string view = "";
			if (parm != null)
			{
				parm.get("ACT", ref act);
				parm.get("MODE", ref mode);
				parm.get("VIEW", ref view);
			}

			var vl = new VertexArray();
			var vll = new Vertex2Array();
			uint color1 = VMs.GdxFolder.AthGdxBasics.flag_make(0, Cpl_Net.Gdx.color.red);
			uint color2 = VMs.GdxFolder.AthGdxBasics.flag_make(0, Cpl_Net.Gdx.color.green);
			uint color3 = VMs.GdxFolder.AthGdxBasics.flag_make(0, Cpl_Net.Gdx.color.yellow);
			uint color4 = VMs.GdxFolder.AthGdxBasics.flag_make(0, Cpl_Net.Gdx.color.grey_6);
			if (view == "CS")
			{
				DataItem obs = cpl_stair_cs_vll(obj, act);
				if (obs == null) return;
				if (obs.get("STEPS", ref vll))
					for (int i = 0; i < vll.len(); i++) gdx.imageVl(null, color3, vll.getVertexArray(i));
				var off = new Vector3d();
				// When the active course is a platform, ARRIVE is shifted by the second point from
				// Main.gVllExtmax of the platform lists, used only if exactly two points come
				// back.
				if (obs.get("PLATFORM", ref vll))
				{
					for (int i = 0; i < vll.len(); i++) gdx.imageVl(null, color4, vll.getVertexArray(i));
					string tt = "FLIGHT";
					// tt defaults to "FLIGHT", so a failed lookup never counts as a platform.
					if (act != null && obj.get(new object[] { "C", (int) act, "TYPE" }, ref tt) && tt == "PLATFORM")
					{
						var lOutl = Main.gVllExtmax(vll);
						if (lOutl.Count == 2) off = new Vector3d(((Point3d) lOutl[1]).asVector());
					}
				}
				// Departure and arrival lines are shown when a single course is selected or a beam
				// mode is active.
				if ((act != null) || (mode == "STRING") || (mode == "LADDER") || (mode == "GIRDER"))
				{
					if (obs.get("DEPART", ref vll))
						for (int i = 0; i < vll.len(); i++) gdx.imageVl(null, color4, vll.getVertexArray(i));
					if (obs.get("ARRIVE", ref vll))
					{
						vll.move(off);
						for (int i = 0; i < vll.len(); i++) gdx.imageVl(null, color4, vll.getVertexArray(i));
					}
				}
				if ((mode == "STRING") || (mode == "LADDER") || (mode == "GIRDER"))
				{
					// GIRDER draws the BEAM lists; STRING and LADDER read a key equal to the mode
					// name.
					if (obs.get(mode == "GIRDER" ? "BEAM" : mode, ref vll))
						for (int i = 0; i < vll.len(); i++) gdx.imageVl(null, color1, vll.getVertexArray(i));
					if ((mode == "GIRDER") && obs.get("TRAV", ref vll))
						for (int i = 0; i < vll.len(); i++) gdx.imageReg(null, color4 | 1, new Vertex2Array(vll.getVertexArray(i)));
				}
				// Rails are drawn only when parm carries a RAIL entry.
				if ((parm.get("RAIL") != null) && obs.get("RAIL", ref vll))
					for (int i = 0; i < vll.len(); i++) gdx.imageVl(null, color2, vll.getVertexArray(i));
			}
			else if (view == "0")
			{
				DataItem obs = cpl_stair_top_vll(obj, act);
				if (obs == null) return;
				double[] xrefExcl = { 10.0, -4.0 };
				double[] xrefOut = { 11.0, -5.0, 0, -5.0 };
				var color = new Color();
				if (obs.get("STEPS", ref vll))
					for (int i = 0; i < vll.len(); i++) gdx.imageVl(null, 0, vll.getVertexArray(i), color);
				if (obs.get("STEPS_U", ref vll))
					for (int i = 0; i < vll.len(); i++) gdx.imageVl(null, color4, vll.getVertexArray(i));
				if (obs.get("STEPS_S", ref vll))
					for (int i = 0; i < vll.len(); i++) gdx.imageVl(null, color3, vll.getVertexArray(i), null, null, xrefExcl);
				if (obs.get("STRING", ref vll))
					for (int i = 0; i < vll.len(); i++) gdx.imageVl(null, 0, vll.getVertexArray(i), color);
				if (obs.get("BEAM_AX", ref vll))
					for (int i = 0; i < vll.len(); i++) gdx.imageVl(null, color2, vll.getVertexArray(i), null, null, xrefOut);
				if (obs.get("BEAM", ref vll))
					for (int i = 0; i < vll.len(); i++) gdx.imageVl(null, color3, vll.getVertexArray(i), null, null, xrefExcl);
				if (parm.get("RAIL") != null)
				{
					if (obs.get("RAIL_AX", ref vll))
						for (int i = 0; i < vll.len(); i++) gdx.imageVl(null, color1, vll.getVertexArray(i), null, null, xrefOut);
					if (obs.get("RAIL", ref vll))
						for (int i = 0; i < vll.len(); i++) gdx.imageVl(null, color1, vll.getVertexArray(i));
				}
			}
		}
		/// <summary>
		/// Grafische Ausgabe Interface
		/// </summary>
		/// <param name="obj">Datenpool</param>
		/// <param name="parm">Parameter</param>
		public static GdxInterface cpl_dcl_image_stair_cs_interface(DtaFilePointer obj, DataItem parm)
		{
			GdxInterface intf = null;
			// A temporary Gdx collects the drawing; null is returned when nothing was drawn, for
			// example when VIEW is neither "CS" nor "0".
			var gdx = new Cpl_Net.Gdx();
			cpl_dcl_image_stair_cs(gdx, obj, parm);
			if (gdx.lenGet() > 0)
			{
				intf = new GdxInterface();
				intf.setDisplayList(gdx.getDisplayList());
			}
			return intf;
		}
		/// <summary>
		/// Grafische Ausgabe Draufsicht
		/// </summary>
		public static DataItem cpl_stair_top_vll(DtaFilePointer obj, int? c)
		{
			// A missing data pool yields an empty item, but a missing course definition yields
			// null.
			if (obj == null) return new DataItem();
			// Stufen
			double a = 0;
			double s = 0;
			double u = 0;
			DataItem stepDef = obj.get(new[] { "DEFAULT", "STEP" });
			if (stepDef != null && stepDef.isDir())
			{
				stepDef.get("A", ref a);
				stepDef.get("S_THICK", ref s);
				stepDef.get("U", ref u);
			}
			// Zirkulationsweg
			object[] courses = Array.Empty<object>();
			obj.dir("C", ref courses);
			// An unknown course index falls back to the DEFAULT definition, which also enables
			// both rails below.
			if (c != null && !CplArray.Contains(courses, (object) c)) c = null;
			DataItem courseDef = obj.get((c != null) ? new object[] { "C", (int) c } : new object[] { "DEFAULT" });
			if (courseDef == null || !courseDef.isDir()) return null;
			double w = 0, wb = 0;
			// A specific course stores WIDTH directly; the defaults store it under COURSE.
			courseDef.get((c != null) ? new[] { "WIDTH" } : new[] { "COURSE", "WIDTH" }, ref w);
			// Stringer
			string mount = "";
			courseDef.get(new[] { "BEAM", "MOUNT" }, ref mount);
			string type = ""; double width = 0, left = 0, right = 0, off = 0;
			if (mount == "GIRDER")
			{
				courseDef.get(new[] { "BEAM", "GIRDER", "TYPE" }, ref type);
				courseDef.get(new[] { "BEAM", "GIRDER", "WIDTH" }, ref width);
				courseDef.get(new[] { "BEAM", "GIRDER", "LEFT" }, ref left);
				courseDef.get(new[] { "BEAM", "GIRDER", "RIGHT" }, ref right);
				courseDef.get(new[] { "BEAM", "GIRDER", "OFF" }, ref off);
			}
			double ws = 0, d = 0;
			if ((mount == "STRING") || (mount == "LADDER"))
			{
				courseDef.get(new[] { "BEAM", mount, "WIDTH" }, ref ws);
				courseDef.get(new[] { "BEAM", mount, "DIST" }, ref d);
			}
			// Schutzvorrichtung(en)
			DataItem railDef = obj.get(new[] { "DEFAULT", "RAIL" });
			string guide = "", side = ""; double railFree = 0, railWall = 0, railOff = 0;
			if (railDef != null && railDef.isDir())
			{
				railDef.get("HRD_FREE", ref railFree);
				railDef.get("HRD_WALL", ref railWall);
				railDef.get("REL", ref guide);
				railDef.get("SIDE", ref side);
				railDef.get("D", ref railOff);
			}
			bool leftRail = false, rightRail = false;
			if (c != null)
			{
				// For a specific course, zero width and zero stringer width fall back to the
				// DEFAULT values; no rails are drawn in that case.
				if (w == 0) obj.lobjGet(new[] { "DEFAULT", "COURSE", "WIDTH" }, ref w);
				if (((mount == "STRING") || (mount == "LADDER")) && (ws == 0)) obj.lobjGet(new[] { "DEFAULT", "BEAM", mount, "WIDTH" }, ref ws);
			}
			else leftRail = rightRail = true;
			var stepsVll = new Vertex2Array();
			var stepsUVll = new Vertex2Array();
			var stepsSVll = new Vertex2Array();
			var stringVll = new Vertex2Array();
			var beamAxVll = new Vertex2Array();
			var beamVll = new Vertex2Array();
			var railAxVll = new Vertex2Array();
			var railVll = new Vertex2Array();
			// wb is the clear tread width between both stringers and gaps. Example: w=1000, ws=50,
			// d=10 gives 1000 - 120 = 880.
			wb = w - ws - d - ws - d;
			// Each step is a rectangle of depth a starting at x = ws + d; the U strip and S strip
			// are stacked behind it at y = a and a + u and are only built when their size is
			// positive.
			var tmpl = Main.gOutline(1, new Vector3d(ws + d, 0), new double[] { wb, a });
			var tmps = (u > 0) ? Main.gOutline(1, new Vector3d(ws + d, a), new double[] { wb, u }) : null;
			var tmpr = (s > 0) ? Main.gOutline(1, new Vector3d(ws + d, a + u), new double[] { wb, s }) : null;
			int n = 5;
			var vtOff = new Vector3d();
			for (int k = 0; k < n; k++)
			{
				stepsVll.append(new VertexArray(tmpl).move(vtOff));
				if (tmps != null) stepsUVll.append(new VertexArray(tmps).move(vtOff));
				if (tmpr != null) stepsSVll.append(new VertexArray(tmpr).move(vtOff));
				vtOff.y += a;
			}
			// Plan length covers five treads plus the trailing strips, e.g. a=250, u=30, s=40
			// gives 1320.
			double height = n * a + u + s;
			// Inner stringer lines sit at x = ws and x = w - ws; outer lines at 0 and w are added
			// only for STRING or LADDER with a positive width.
			var vt = new Vertex(new Point3d(ws, 0), new Point3d(ws, height));
			var vtr = new Vertex(vt).move(new Vector3d(w - (2 * ws), 0));
			stringVll.append(new VertexArray(vt));
			stringVll.append(new VertexArray(vtr));
			if (((mount == "LADDER") || (mount == "STRING")) && (ws > 0))
			{
				vt = new Vertex(Point3d.kOrigin, new Point3d(0, height));
				vtr = new Vertex(vt).move(new Vector3d(w, 0));
				stringVll.append(new VertexArray(vt));
				stringVll.append(new VertexArray(vtr));
			}
			else if (mount == "GIRDER")
			{
				if (type == "M")
				{
					// A middle girder is centred at w/2 + off; its axis line is shifted by half
					// the width and then by the full width back, giving both edges.
					vt = new Vertex(new Point3d(0.5 * w + off, 0), new Point3d(0.5 * w + off, height));
					beamAxVll.append(new VertexArray(vt));
					vt.offset(0.5 * width); beamVll.append(new VertexArray(vt));
					vt.offset(-width); beamVll.append(new VertexArray(vt));
				}
				else if (type == "S")
				{
					// Side girders are inset from each edge by LEFT or RIGHT plus half the girder
					// width.
					vt = new Vertex(new Point3d(0.5 * width + left, 0), new Point3d(0.5 * width + left, height));
					beamAxVll.append(new VertexArray(vt));
					vt.offset(0.5 * width); beamVll.append(new VertexArray(vt));
					vt.offset(-width); beamVll.append(new VertexArray(vt));
					vt = new Vertex(new Point3d(w - (0.5 * width + right), 0), new Point3d(w - (0.5 * width + right), height));
					beamAxVll.append(new VertexArray(vt));
					vt.offset(0.5 * width); beamVll.append(new VertexArray(vt));
					vt.offset(-width); beamVll.append(new VertexArray(vt));
				}
			}
			// Rail axis distance from each edge: WALL uses HRD_WALL alone; otherwise HRD_FREE plus
			// ws + d for STEP or ws/2 for STRING. Example: 50 + 60 + 10 = 120, so the right rail
			// is at w - 120.
			double A = railFree;
			if (side == "WALL") A = railWall;
			else if (guide == "STEP") A += ws + d;
			else if (guide == "STRING") A += 0.5 * ws;
			if (leftRail)
			{
				vt = new Vertex(new Point3d(A, 0), new Point3d(A, height));
				railAxVll.append(new VertexArray(vt));
				vt.offset(0.5 * railOff); railVll.append(new VertexArray(vt));
				vt.offset(-railOff); railVll.append(new VertexArray(vt));
			}
			if (rightRail)
			{
				vt = new Vertex(new Point3d(w - A, 0), new Point3d(w - A, height));
				railAxVll.append(new VertexArray(vt));
				vt.offset(0.5 * railOff); railVll.append(new VertexArray(vt));
				vt.offset(-railOff); railVll.append(new VertexArray(vt));
			}
			// All eight keys are set, even when their lists are empty.
			var obs = new DataItem();
			obs.set("STEPS", stepsVll);
			obs.set("STEPS_U", stepsUVll);
			obs.set("STEPS_S", stepsSVll);
			obs.set("STRING", stringVll);
			obs.set("BEAM_AX", beamAxVll);
			obs.set("BEAM", beamVll);
			obs.set("RAIL", railVll);
			obs.set("RAIL_AX", railAxVll);
			return obs;
		}
	}
}
