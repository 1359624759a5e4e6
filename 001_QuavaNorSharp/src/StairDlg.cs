/*
 * Fills and drives two pages of the stair dialog from the nested STAIR record: one page holds the
 * current segment's platform, wall or landing settings, the other its step distortion and
 * incisions. Each routine gets the edited STAIR object through Cpl_Net.Main.editObj, opens a
 * read-write DtaFilePointer on it, reads keys under "C", then the segment number, then the field,
 * plus fallbacks under "DEFAULT", and closes the pointer at its end. The current segment number is
 * kept in the shared config at "*STAIR*"/"ACT", which the navigation keys rewrite.
 * ath_stair_distort_action writes one user edit back and then calls ath_stair_distort_defaults,
 * which recalculates through cpl_stair_calc and refreshes every control. While either defaults
 * routine runs, m_defaults_is_running is true, so calls to ath_stair_distort_action made in that
 * time return at once.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using Cpl_Net;

namespace QuavaNorSharp
{
	namespace Dialoge
	{
		public partial class StairDlg : QuavaNorSharp.Basics.CplForm
		{
			/// <summary>
			/// Loads the current segment into the platform page: radio groups for own and arriving
			/// construction, the geometry fields chosen by CTYPE, and the thickness, offset, floor,
			/// ceiling and wall fields chosen by CONS, then redraws the preview.
			/// </summary>
			private void ath_stair_main_platform_defaults()
			{
				// Raised before any control is touched, so that calls to ath_stair_distort_action
				// triggered while filling return early; it is cleared again only after the pointer
				// is closed.
				this.m_defaults_is_running = true;

				Ename stair_e = new Ename();
				// If editObj finds no STAIR object, fp stays this unopened pointer and every read
				// below runs against it.
				DtaFilePointer fp = new DtaFilePointer();
				if (Cpl_Net.Main.editObj(ref stair_e, "STAIR"))
				{
					fp = DtaFilePointer.open(Cpl_Net.DtaType.kEmbeddedNested, DtaFilePointer.kReadWrite, stair_e, null);
				}

				// find indexes of assignments in the stair record (for cpl/dcl dialog)...
				object[] cc = new object[0];
				// cc holds the segment keys under "C"; sorting puts the first segment at cc[0] and
				// the last at the end.
				if (fp.dir("C", ref cc)) Array.Sort(cc);

				// what is the current segment...
				int act = 0;
				Cpl_Net.Main.cfgGet(new object[] { "*STAIR*", "ACT" }, ref act);
				// A stored ACT that is no longer a segment key falls back to segment 0, so the
				// reads below always name a segment from the config or 0.
				act = QuavaNorSharp.Basics.CplArray.Contains(cc, act) ? act : 0;

				// nested data of current segment...
				string type = "";
				fp.lobjGet(new object[] { "C", act, "TYPE" }, ref type);
				string cons = "";
				fp.lobjGet(new object[] { "C", act, "CONS" }, ref cons);
				string arr_cons = "";
				fp.lobjGet(new object[] { "C", act, "ARRIVE", "CONS" }, ref arr_cons);

				// immer erstmal etwas neu-berechnen...
				cpl_stair_calc(fp);

				// CTYPE is read only after cpl_stair_calc, so the field set chosen below reflects
				// the freshly calculated record rather than the stored one.
				string ctype = "";
				fp.lobjGet(new object[] { "C", act, "CTYPE" }, ref ctype);
				double thick = 0;
				// Example: with CONS "LANDING", thick comes from DEFAULT/STEP/A_THICK, and the
				// thickness box further down shows it but stays disabled.
				if ("LANDING" == cons)
				{
					// landing has no own thickness --> nearly defaults, do no differentiate "A" from other...
					fp.lobjGet(new object[] { "DEFAULT", "STEP", "A_THICK" }, ref thick);
				}
				else
				{
					fp.lobjGet(new object[] { "C", act, "THICK" }, ref thick);
				}
				double dir = 0;
				fp.lobjGet(new object[] { "C", act, "DIR" }, ref dir);
				string side = "";
				fp.lobjGet(new object[] { "C", act, "SIDE" }, ref side);
				double stairwell = 0;
				fp.lobjGet(new object[] { "C", act, "STAIRWELL" }, ref stairwell);
				bool is_stairwell = false;
				fp.lobjGet(new object[] { "C", act, "IS_STAIRWELL" }, ref is_stairwell);
				bool is_arch = false;
				fp.lobjGet(new object[] { "C", act, "IS_ARCH" }, ref is_arch);
				double width = 0;
				fp.lobjGet(new object[] { "C", act, "WIDTH" }, ref width);
				double depth = 0;
				fp.lobjGet(new object[] { "C", act, "DEPTH" }, ref depth);
				double floor = 0;
				fp.lobjGet(new object[] { "C", act, "FLOOR" }, ref floor);
				double ceil = 0;
				fp.lobjGet(new object[] { "C", act, "CEIL" }, ref ceil);
				double wall = 0;
				fp.lobjGet(new object[] { "C", act, "WALL" }, ref wall);
				double dx_depart = 0;
				fp.lobjGet(new object[] { "C", act, "DEPART", "DX" }, ref dx_depart);
				double dx_arrive = 0;
				fp.lobjGet(new object[] { "C", act, "ARRIVE", "DX" }, ref dx_arrive);

				// other properties - from segment before or after...
				double rc = 0;
				// search preceeding step form id act - 1...
				string str = "";
				// rc prefers the segment before act, then the one after, then the default; it is
				// shown only in the SPIRAL branch below. Example: act 3 with C/2/TYPE "SPIRAL"
				// takes C/2/RC.
				fp.lobjGet(new object[] { "C", act - 1, "TYPE" }, ref str);
				if ("SPIRAL" == str)
				{
					fp.lobjGet(new object[] { "C", act - 1, "RC" }, ref rc);
				}
				// search following step form id act + 1...
				else
				{
					// str is reset so a TYPE found at act - 1 cannot leak into the act + 1 test
					// when that key is absent.
					str = "";
					fp.lobjGet(new object[] { "C", act + 1, "TYPE" }, ref str);
					if ("SPIRAL" == str)
					{
						fp.lobjGet(new object[] { "C", act + 1, "RC" }, ref rc);
					}
					// or from defaults...
					else
					{
						fp.lobjGet(new object[] { "DEFAULT", "SPIRAL", "RC" }, ref rc);
					}
				}

				// Refreshes the rest of the page before this routine sets the platform-specific
				// radios and fields, which therefore take precedence.
				ath_stair_main_clst_defaults();

				ath_stair_platform_type_image(ctype, side);

				// Plattform hier...
				this.arr_landing_radio.Enabled = false;
				// Arriving landing is never offered for platform or wall segments; only a LANDING
				// segment checks it, and then the other two arriving choices are disabled. A CONS
				// matching none of the three cases leaves these radios as they were.
				if ("PLATFORM" == cons)
				{
					this.is_platform2_radio.Checked = true;
					this.arr_platform_radio.Enabled = true;
					this.arr_wall_radio.Enabled = true;
					// Any arriving construction other than "PLATFORM", including an empty one, is
					// shown as a wall.
					if ("PLATFORM" == arr_cons)
					{
						this.arr_platform_radio.Checked = true;
					}
					else
					{
						this.arr_wall_radio.Checked = true;
					}
				}
				else if ("WALL" == cons)
				{
					this.is_wall2_radio.Checked = true;
					this.arr_platform_radio.Enabled = true;
					this.arr_wall_radio.Enabled = true;
					if ("PLATFORM" == arr_cons)
					{
						this.arr_platform_radio.Checked = true;
					}
					else
					{
						this.arr_wall_radio.Checked = true;
					}
				}
				// Landing
				else if ("LANDING" == cons)
				{
					this.is_landing2_radio.Checked = true;
					this.arr_landing_radio.Checked = true;
					this.arr_platform_radio.Enabled = false;
					this.arr_wall_radio.Enabled = false;
				}

				// ...und hier
				this.is_arch2_radio.Checked = is_arch;
				// The label over the stairwell box switches between radius and width text, so it
				// must follow is_arch; the SPINDLE and SPIRAL branches below then force the arch
				// radio on.
				this.is_lin2_radio.Checked = ! is_arch;
				this.stairwell_txt2_lbl.Text =
					is_arch ?
					Cpl_Net.Main.msgGet("ATH_STAIR_231", "Radius") :
					Cpl_Net.Main.msgGet("ATH_STAIR_138", "Breite");

				// Each CTYPE enables a different subset: LIN edits only depth, SPINDLE and SPIRAL
				// only direction, P4 direction plus an optional stairwell, P2 direction, depth and
				// stairwell, and INPUT shows values read-only. Fields that do not apply are
				// cleared and disabled.
				if ("LIN" == ctype)
				{
					this.dir4_tb.Text = ""; this.dir4_tb.Enabled = false;
					this.depth4_tb.setVal(depth); this.depth4_tb.Enabled = true;
					this.width4_tb.Text = ""; this.width4_tb.Enabled = false;
					this.stairwell_tb.Text = ""; this.stairwell_tb.Enabled = false;
					this.is_stairwell_chk.Checked = false; this.is_stairwell_chk.Enabled = false;
					this.is_lin2_radio.Enabled = false;
					this.is_arch2_radio.Enabled = false;
				}
				else if ("SPINDLE" == ctype)
				{
					this.dir4_tb.setVal(dir); this.dir4_tb.Enabled = true;
					this.width4_tb.Text = ""; this.width4_tb.Enabled = false;
					this.depth4_tb.Text = ""; this.depth4_tb.Enabled = false;
					this.is_stairwell_chk.Checked = true; this.is_stairwell_chk.Enabled = false;
					this.stairwell_tb.Text = ""; this.stairwell_tb.Enabled = false;
					this.is_arch2_radio.Checked = true;
					this.is_lin2_radio.Enabled = false;
					this.is_arch2_radio.Enabled = false;
				}
				else if ("SPIRAL" == ctype)
				{
					this.dir4_tb.setVal(dir); this.dir4_tb.Enabled = true;
					this.width4_tb.Text = ""; this.width4_tb.Enabled = false;
					this.depth4_tb.Text = ""; this.depth4_tb.Enabled = false;
					this.is_stairwell_chk.Enabled = false;
					// The box shows the neighbouring or default spiral RC found above, not this
					// segment's STAIRWELL value, and cannot be edited here.
					this.stairwell_tb.setVal(rc); this.is_stairwell_chk.Checked = false; this.is_stairwell_chk.Enabled = false; this.stairwell_tb.Enabled = false;
					this.is_arch2_radio.Checked = true;
					this.is_lin2_radio.Enabled = false;
					this.is_arch2_radio.Enabled = false;
				}
				else if ("P4" == ctype)
				{
					this.dir4_tb.setVal(dir); this.dir4_tb.Enabled = true;
					this.width4_tb.Text = ""; this.width4_tb.Enabled = false;
					this.depth4_tb.Text = ""; this.depth4_tb.Enabled = false;
					this.is_stairwell_chk.Enabled = true;
					this.stairwell_tb.setVal(stairwell);
					// In P4 the stairwell box and the arch/linear choice are editable only while
					// IS_STAIRWELL is set in the record.
					if (is_stairwell){
						this.is_stairwell_chk.Checked = true; this.stairwell_tb.Enabled = true;
						this.is_lin2_radio.Enabled = true;
						this.is_arch2_radio.Enabled = true;
					}
					else{
						this.is_stairwell_chk.Checked = false; this.stairwell_tb.Enabled = false;
						this.is_lin2_radio.Enabled = false;
						this.is_arch2_radio.Enabled = false;
					}
				}
				else if ("P2" == ctype)
				{
					this.dir4_tb.setVal(dir);
					this.dir4_tb.Enabled = true;
					this.width4_tb.Text = ""; this.width4_tb.Enabled = false;
					this.depth4_tb.setVal(depth); this.depth4_tb.Enabled = true;
					this.is_stairwell_chk.Enabled = true;
					this.stairwell_tb.setVal(stairwell);
					// P2 always shows the stairwell as present and keeps the checkbox locked,
					// while the box and the arch/linear choice stay editable.
					this.is_stairwell_chk.Checked = true; this.stairwell_tb.Enabled = true; this.is_stairwell_chk.Enabled = false; this.is_arch2_radio.Enabled = true; this.is_lin2_radio.Enabled = true;
				}
				else if ("INPUT" == ctype)
				{
					// INPUT reads its values from the segment's own INPUT subtree instead of the
					// top-level keys, resetting each variable first so a missing key shows 0 or
					// false, and disables every control.
					dir = 0; fp.lobjGet(new object[] { "C", act, "INPUT", "DIR" }, ref dir); this.dir4_tb.setVal(dir);
					this.dir4_tb.Enabled = false;
					width = 0; fp.lobjGet(new object[] { "C", act, "INPUT", "WIDTH" }, ref width); this.width4_tb.Text = ""; this.width4_tb.Enabled = false;
					depth = 0; fp.lobjGet(new object[] { "C", act, "INPUT", "DEPTH" }, ref depth); this.depth4_tb.Text = ""; this.depth4_tb.Enabled = false;
					is_stairwell = false; fp.lobjGet(new object[] { "C", act, "INPUT", "IS_STAIRWELL" }, ref is_stairwell); this.is_stairwell_chk.Checked = is_stairwell; this.is_stairwell_chk.Enabled = false;
					is_arch = false; fp.lobjGet(new object[] { "C", act, "INPUT", "IS_ARCH" }, ref is_arch);
					this.is_arch2_radio.Checked = is_arch;
					this.is_lin2_radio.Checked = !is_arch;
					this.is_lin2_radio.Enabled = false;
					this.is_arch2_radio.Enabled = false;
					stairwell = 0; fp.lobjGet(new object[] { "C", act, "INPUT", "STAIRWELL" }, ref stairwell); this.stairwell_tb.setVal(stairwell); this.stairwell_tb.Enabled = false;
				}

				// Update Tabpage "LANDING, PLATFORM, WALL"...
				if ("LANDING" == cons)
				{
					// For a landing only the default thickness is shown, read-only; all other
					// fields are cleared and locked.
					thick_tb.setVal(thick);
					thick_tb.Enabled = false;
					dx_depart_tb.Text = "";
					dx_depart_tb.Enabled = false;
					dx_arrive_tb.Text = "";
					dx_arrive_tb.Enabled = false;
					floor_tb.Text = "";
					floor_tb.Enabled = false;
					ceil_tb.Text = "";
					ceil_tb.Enabled = false;
					wall_tb.Text = "";
					wall_tb.Enabled = false;
				}
				else if ("PLATFORM" == cons || "PLATFORM" == arr_cons)
				{
					thick_tb.setVal(thick);
					thick_tb.Enabled = true;
					dx_depart_tb.setVal(dx_depart);
					dx_depart_tb.Enabled = true;
					dx_arrive_tb.setVal(dx_arrive);
					dx_arrive_tb.Enabled = true;
					floor_tb.setVal(floor);
					floor_tb.Enabled = true;
					ceil_tb.setVal(ceil);
					ceil_tb.Enabled = true;
					wall_tb.setVal(wall);
					wall_tb.Enabled = true;
				}
				else if ("WALL" == cons)
				{
					thick_tb.Text = "";
					thick_tb.Enabled = false;
					dx_depart_tb.setVal(dx_depart);
					dx_depart_tb.Enabled = true;
					dx_arrive_tb.setVal(dx_arrive);
					dx_arrive_tb.Enabled = true;
					floor_tb.setVal(floor);
					floor_tb.Enabled = true;
					wall_tb.setVal(wall);
					wall_tb.Enabled = true;
					ceil_tb.Text = "";
					ceil_tb.Enabled = false;
				}

				// The preview is drawn from the open pointer together with the whole "*STAIR*"
				// config subtree.
				this.cpl_dcl_image_stair(fp,
					Cpl_Net.Main.cfgGet("*STAIR*")
				);

				// The pointer is closed before the flag is cleared, so the event guard stays
				// active for the whole fill.
				DtaFilePointer.close(ref fp);
				this.m_defaults_is_running = false;
			}

			// Buttons und Textfelder

			private void ath_stair_distort_action(string key)
			{
				// Handles one dialog key on the distortion page: the key picks a single value to
				// change in the STAIR record or the config, and each branch that changes something
				// calls ath_stair_distort_defaults to recalculate and repaint. Calls made while a
				// defaults routine fills controls are ignored here.
				if (this.m_defaults_is_running)
				{
					return;
				}
				
				Ename stair_e = new Ename();
				DtaFilePointer fp = new DtaFilePointer();
				if (Cpl_Net.Main.editObj(ref stair_e, "STAIR"))
				{
					fp = DtaFilePointer.open(Cpl_Net.DtaType.kEmbeddedNested, DtaFilePointer.kReadWrite, stair_e, null);
				}

				// find indexes of assignments in the stair record (for cpl/dcl dialog)...
				object[] cc = new object[0];
				// Sorted as in the other routines, so "first" and "last" can use cc[0] and
				// cc[cc.Length - 1].
				if (fp.dir("C", ref cc)) Array.Sort(cc);

				// does -> segment == 0 exist --> COURSE-Mode on or off...
				string type = "";
				if (null != fp && 0 != cc.Length)
				{
					fp.lobjGet(new object[] { "C", cc[0], "TYPE" }, ref type);
				}

				// These defaults are the comparison base for the incision edits; 0 stays when no
				// default is stored.
				double default_incision_start = 0;
				fp.lobjGet(new object[] { "DEFAULT", "INCISION", "START" }, ref default_incision_start);
				double default_incision_end = 0;
				fp.lobjGet(new object[] { "DEFAULT", "INCISION", "END" }, ref default_incision_end);

				// what is the current segment...
				int act = 0;
				// Unlike the platform page, act is not checked against cc here.
				Cpl_Net.Main.cfgGet(new object[] { "*STAIR*", "ACT" }, ref act);

				// Wendel setzt den Schalter sofort...
				cpl_stair_segment_ctype(fp, act);

				// which value of radial (from default or set in segment)...
				double radial = 0;
				// A segment's own DISTORT/RADIAL wins; only when it is absent does the DEFAULT
				// value become the base for comparison.
				if (!fp.lobjGet(new object[] { "C", act, "DISTORT", "RADIAL" }, ref radial))
				{
					fp.lobjGet(new object[] { "DEFAULT", "DISTORT", "RADIAL" }, ref radial);
				}

				// which values for idx[0][...] - only for current flight
				int idx00_start_set = 0; fp.lobjGet(new object[] { "C", act, "DISTORT", "IDX", 0, "START", "SET" }, ref idx00_start_set);
				int idx00_start_nrm = 0; fp.lobjGet(new object[] { "C", act, "DISTORT", "IDX", 0, "START", "NRM" }, ref idx00_start_nrm);
				int idx00_end_set = 0; fp.lobjGet(new object[] { "C", act, "DISTORT", "IDX", 0, "END", "SET" }, ref idx00_end_set);
				int idx00_end_nrm = 0; fp.lobjGet(new object[] { "C", act, "DISTORT", "IDX", 0, "END", "NRM" }, ref idx00_end_nrm);

				// which values for idx[1][...] - only for current flight
				int idx01_start_set = 0; fp.lobjGet(new object[] { "C", act, "DISTORT", "IDX", 1, "START", "SET" }, ref idx01_start_set);
				int idx01_start_nrm = 0; fp.lobjGet(new object[] { "C", act, "DISTORT", "IDX", 1, "START", "NRM" }, ref idx01_start_nrm);
				int idx01_end_set = 0; fp.lobjGet(new object[] { "C", act, "DISTORT", "IDX", 1, "END", "SET" }, ref idx01_end_set);
				int idx01_end_nrm = 0; fp.lobjGet(new object[] { "C", act, "DISTORT", "IDX", 1, "END", "NRM" }, ref idx01_end_nrm);

				// two parallel pointer for connecting 4 - points
				// set/change value from apllication...
				bool is_2p4 = false; fp.lobjGet(new object[] { "C", act, "DISTORT", "IS_2P4" }, ref is_2p4);

				// adapt styles of cpl-dialog...
				if (key == "radial")
				{
					// val starts as the current radial, so when the box yields the same number no
					// write and no refresh happen; setVal puts the read value back into the box.
					double val = radial;
					this.radial_tb.getVal(ref val);
					this.radial_tb.setVal(val);
					if (val != radial)
					{ fp.set(new object[] { "C", act, "DISTORT", "RADIAL" }, val); this.ath_stair_distort_defaults(); }
				}
				else if (key == "is_incision_start")
				{
					// Checking writes Main.gRad(80) as the start incision default; unchecking
					// writes null. ath_stair_distort_defaults then checks the box only when
					// lobjGet finds a value.
					if (this.is_incision_start_chk.Checked)
					{ fp.set(new object[] { "DEFAULT", "INCISION", "START" }, Main.gRad(80)); this.ath_stair_distort_defaults(); }
					else
					{ fp.set(new object[] { "DEFAULT", "INCISION", "START" }, null); this.ath_stair_distort_defaults(); }
				}
				else if (key == "incision_start")
				{
					double val = default_incision_start;
					this.incision_start_tb.getVal(ref val);
					// Inputs of π or more are rejected and replaced by the stored default.
					// Example: 3.5 is replaced by the stored value, so no write happens.
					val = (val >= Math.PI) ? default_incision_start : val;
					this.incision_start_tb.setVal(val);
					if (val != default_incision_start)
					{ fp.set(new object[] { "DEFAULT", "INCISION", "START" }, val); this.ath_stair_distort_defaults(); }
				}
				else if ("idx0_start_nrm" == key)
				{
					// Writing null to SET drops the manual shift for this end; the defaults
					// routine then compares SET with NRM to grey out the reset button.
					fp.set(new object[] { "C", act, "DISTORT", "IDX", 0, "START", "SET" }, null);
					this.ath_stair_distort_defaults();
				}
				else if ("idx0_start+" == key)
				{
					// For START, "+" lowers SET by one and "-" raises it. The defaults routine
					// enables "+" only while MIN < SET. Example: SET 3, MIN 1 writes 2; at SET 1
					// "+" is greyed.
					fp.set(new object[] { "C", act, "DISTORT", "IDX", 0, "START", "SET" }, idx00_start_set - 1);
					this.ath_stair_distort_defaults();
				}
				else if ("idx0_start-" == key)
				{
					fp.set(new object[] { "C", act, "DISTORT", "IDX", 0, "START", "SET" }, idx00_start_set + 1);
					this.ath_stair_distort_defaults();
				}

				else if ("idx0_end_nrm" == key)
				{
					fp.set(new object[] { "C", act, "DISTORT", "IDX", 0, "END", "SET" }, null);
					this.ath_stair_distort_defaults();
				}
				else if ("idx0_end+" == key)
				{
					// For END the direction is the other way: "+" raises SET and "-" lowers it,
					// matching the MAX - 1 and MIN limits used to enable these buttons.
					fp.set(new object[] { "C", act, "DISTORT", "IDX", 0, "END", "SET" }, idx00_end_set + 1);
					this.ath_stair_distort_defaults();
				}
				else if ("idx0_end-" == key)
				{
					fp.set(new object[] { "C", act, "DISTORT", "IDX", 0, "END", "SET" }, idx00_end_set - 1);
					this.ath_stair_distort_defaults();
				}

				// set/change value from apllication...
				else if ("is_2p4" == key)
				{
					// Checked stores 1, unchecked stores null; the defaults routine reads the flag
					// back as a bool.
					fp.set(new object[] { "C", act, "DISTORT", "IS_2P4" }, is_2p4_chk.Checked ? (object)1 : null);
					this.ath_stair_distort_defaults();
				}

				// higher index, might change lower ones...
				else if ("idx1_start_nrm" == key)
				{
					// Same handling for index 1 as for index 0 above, with the same plus/minus
					// directions for START and END.
					fp.set(new object[] { "C", act, "DISTORT", "IDX", 1, "START", "SET" }, null);
					this.ath_stair_distort_defaults();
				}
				else if ("idx1_start+" == key)
				{
					fp.set(new object[] { "C", act, "DISTORT", "IDX", 1, "START", "SET" }, idx01_start_set - 1);
					this.ath_stair_distort_defaults();
				}
				else if ("idx1_start-" == key)
				{
					fp.set(new object[] { "C", act, "DISTORT", "IDX", 1, "START", "SET" }, idx01_start_set + 1);
					this.ath_stair_distort_defaults();
				}

				else if ("idx1_end_nrm" == key)
				{
					fp.set(new object[] { "C", act, "DISTORT", "IDX", 1, "END", "SET" }, null);
					this.ath_stair_distort_defaults();
				}
				else if ("idx1_end+" == key)
				{
					fp.set(new object[] { "C", act, "DISTORT", "IDX", 1, "END", "SET" }, idx01_end_set + 1);
					this.ath_stair_distort_defaults();
				}
				else if ("idx1_end-" == key)
				{
					fp.set(new object[] { "C", act, "DISTORT", "IDX", 1, "END", "SET" }, idx01_end_set - 1);
					this.ath_stair_distort_defaults();
				}

				else if (key == "is_incision_end")
				{
					// Mirrors the start incision checkbox for the end incision default.
					if(this.is_incision_end_chk.Checked)
					{ fp.set(new object[] { "DEFAULT", "INCISION", "END" }, Main.gRad(80)); this.ath_stair_distort_defaults(); }
					else
					{ fp.set(new object[] { "DEFAULT", "INCISION", "END" }, null); this.ath_stair_distort_defaults(); }
				}
				else if (key == "incision_end")
				{
					double val = default_incision_end;
					this.incision_end_tb.getVal(ref val);
					// Same π limit and fallback to the stored default as for the start incision.
					val = (val >= Math.PI) ? default_incision_end : val;
					this.incision_end_tb.setVal(val);
					if (val != default_incision_end)
					{ fp.set(new object[] { "DEFAULT", "INCISION", "END" }, val); this.ath_stair_distort_defaults(); }
				}

				else if (key == "first")
				{
					if (null != cc && 0 != cc.Length)
					{
						// Jumps to the lowest segment key; with no segments ACT is left unchanged,
						// but COURSE_MODE is still cleared and the page refreshed.
						Cpl_Net.Main.cfgSet(new object[] { "*STAIR*", "ACT" }, cc[0]);
					}
					// Each navigation key clears "*STAIR*"/"COURSE_MODE" before refreshing, so the
					// radial box is not blanked by a leftover "PLATFORM" mode.
					Cpl_Net.Main.cfgSet(new object[] { "*STAIR*", "COURSE_MODE" }, null); ath_stair_distort_defaults();
				}
				else if (key == "prev")
				{
					// prev and next step ACT by one instead of moving through cc, so they land on
					// neighbouring key numbers; the defaults routine greys them out at the first
					// and last key.
					Cpl_Net.Main.cfgSet(new object[] { "*STAIR*", "ACT" }, act - 1);
					Cpl_Net.Main.cfgSet(new object[] { "*STAIR*", "COURSE_MODE" }, null);
					this.ath_stair_distort_defaults();
				}
				else if (key == "next")
				{
					Cpl_Net.Main.cfgSet(new object[] { "*STAIR*", "ACT" }, act + 1);
					Cpl_Net.Main.cfgSet(new object[] { "*STAIR*", "COURSE_MODE" }, null);
					this.ath_stair_distort_defaults();
				}
				else if (key == "last")
				{
					if (null != cc && 0 != cc.Length)
					{
						Cpl_Net.Main.cfgSet(new object[] { "*STAIR*", "ACT" }, cc[cc.Length - 1]);
					}
					Cpl_Net.Main.cfgSet(new object[] { "*STAIR*", "COURSE_MODE" }, null); this.ath_stair_distort_defaults();
				}

				// Closed only after any refresh, so the defaults routine opens its own pointer
				// while this one is still open.
				DtaFilePointer.close(ref fp);
			}

			/// <summary>
			/// Recalculates the stair and repaints the distortion page for the current segment:
			/// incision checkboxes, radial value with the smallest step radius, index shift
			/// buttons, the 2P4 checkbox, navigation buttons and the segment caption.
			/// </summary>
			private void ath_stair_distort_defaults()
			{
				// Raised first so that ath_stair_distort_action ignores calls triggered while
				// controls are filled.
				this.m_defaults_is_running = true;

				Ename stair_e = new Ename();
				DtaFilePointer fp = new DtaFilePointer();
				if (Cpl_Net.Main.editObj(ref stair_e, "STAIR"))
				{
					// As in the other routines, a missing STAIR object leaves fp as the unopened
					// pointer created above.
					fp = DtaFilePointer.open(Cpl_Net.DtaType.kEmbeddedNested, DtaFilePointer.kReadWrite, stair_e, null);
				}

				// --> m_scale will be calculated...
				DataItem result = cpl_stair_calc(fp);

				// find indexes of assignments in the stair record (for cpl/dcl dialog)...
				object[] cc = new object[0];
				if (fp.dir("C", ref cc)) Array.Sort(cc);

				// does -> segment == 0 exist --> COURSE-Mode on or off...
				string type = "";
				if (null != fp && 0 != cc.Length)
				{
					fp.lobjGet(new object[] { "C", cc[0], "TYPE" }, ref type);
				}
				// Incision editing exists only when the lowest segment is a COURSE; otherwise both
				// incision checkboxes and boxes are cleared and locked.
				bool is_course = (type == "COURSE");

				double default_incision_start = 0;
				// The return values tell whether a default is stored at all; they decide whether a
				// checkbox shows checked, not the numbers, which stay 0 when absent.
				bool is_default_incision_start_wert = fp.lobjGet(new object[] { "DEFAULT", "INCISION", "START" }, ref default_incision_start);
				double default_incision_end = 0;
				bool is_default_incision_end_wert = fp.lobjGet(new object[] { "DEFAULT", "INCISION", "END" }, ref default_incision_end);

				// status "course_mode"...
				string shadow = "";
				// Read from the config, not the record; "PLATFORM" here blanks the radial controls
				// below.
				Cpl_Net.Main.cfgGet(new object[] { "*STAIR*", "COURSE_MODE" }, ref shadow);

				// individual check-boxes for incision...
				if(is_course)
				{
					// With a stored start default the checkbox is checked and the value editable;
					// without one the checkbox stays clickable, so the user can create the default
					// through the action routine.
					if (is_default_incision_start_wert)
					{
						this.is_incision_start_chk.Checked = true;
						this.is_incision_start_chk.Enabled = true;
						this.incision_start_tb.setVal(default_incision_start);
						this.incision_start_tb.Enabled = true;
					}
					else
					{
						this.is_incision_start_chk.Checked = false;
						this.is_incision_start_chk.Enabled = true;
						this.incision_start_tb.Text = "";
						this.incision_start_tb.Enabled = false;
					}
				}
				else
				{
					this.is_incision_start_chk.Checked = false;
					this.is_incision_start_chk.Enabled = false;
					this.incision_start_tb.Text = "";
					this.incision_start_tb.Enabled = false;
				}

				// Same three states for the end incision: locked outside course mode, checked with
				// value, or unchecked with an empty box.
				if (is_course)
				{
					if (is_default_incision_end_wert)
					{
						this.is_incision_end_chk.Checked = true;
						this.is_incision_end_chk.Enabled = true;
						this.incision_end_tb.setVal(default_incision_end);
						this.incision_end_tb.Enabled = true;
					}
					else
					{
						this.is_incision_end_chk.Checked = false;
						this.is_incision_end_chk.Enabled = true;
						this.incision_end_tb.Text = "";
						this.incision_end_tb.Enabled = false;
					}
				}
				else
				{
					this.is_incision_end_chk.Checked = false;
					this.is_incision_end_chk.Enabled = false;
					this.incision_end_tb.Text = "";
					this.incision_end_tb.Enabled = false;
				}

				// what is the current segment...
				int act = 0;
				Cpl_Net.Main.cfgGet(new object[] { "*STAIR*", "ACT" }, ref act);

				// Wendel boxes --> immer erstmal neu dacheln, wenn act gewechselt hat...
				cpl_stair_segment_ctype(fp, act);

				// which value of radial (from default or set in segment)...
				double radial = 0;
				// Same fallback order as in the action routine, so the value shown matches the
				// value it compares against.
				if (!fp.lobjGet(new object[] { "C", act, "DISTORT", "RADIAL" }, ref radial))
				{
					fp.lobjGet(new object[] { "DEFAULT", "DISTORT", "RADIAL" }, ref radial);
				}

				// which values for idx[0][...] - only for current flight
				int idx00_start_set = 0; fp.lobjGet(new object[] { "C", act, "DISTORT", "IDX", 0, "START", "SET" }, ref idx00_start_set);
				// MIN, MAX and NRM come from the record after cpl_stair_calc and set the bounds
				// for the plus, minus and reset buttons; absent keys read as 0.
				int idx00_start_min = 0; fp.lobjGet(new object[] { "C", act, "DISTORT", "IDX", 0, "START", "MIN" }, ref idx00_start_min);
				int idx00_start_max = 0; fp.lobjGet(new object[] { "C", act, "DISTORT", "IDX", 0, "START", "MAX" }, ref idx00_start_max);
				int idx00_start_nrm = 0; fp.lobjGet(new object[] { "C", act, "DISTORT", "IDX", 0, "START", "NRM" }, ref idx00_start_nrm);
				int idx00_end_set = 0; fp.lobjGet(new object[] { "C", act, "DISTORT", "IDX", 0, "END", "SET" }, ref idx00_end_set);
				int idx00_end_min = 0; fp.lobjGet(new object[] { "C", act, "DISTORT", "IDX", 0, "END", "MIN" }, ref idx00_end_min);
				int idx00_end_nrm = 0; fp.lobjGet(new object[] { "C", act, "DISTORT", "IDX", 0, "END", "NRM" }, ref idx00_end_nrm);
				int idx00_end_max = 0; fp.lobjGet(new object[] { "C", act, "DISTORT", "IDX", 0, "END", "MAX" }, ref idx00_end_max);

				// which values for idx[1][...] - only for current flight
				int idx01_start_set = 0; fp.lobjGet(new object[] { "C", act, "DISTORT", "IDX", 1, "START", "SET" }, ref idx01_start_set);
				int idx01_start_min = 0; fp.lobjGet(new object[] { "C", act, "DISTORT", "IDX", 1, "START", "MIN" }, ref idx01_start_min);
				int idx01_start_max = 0; fp.lobjGet(new object[] { "C", act, "DISTORT", "IDX", 1, "START", "MAX" }, ref idx01_start_max);
				int idx01_start_nrm = 0; fp.lobjGet(new object[] { "C", act, "DISTORT", "IDX", 1, "START", "NRM" }, ref idx01_start_nrm);
				int idx01_end_set = 0; fp.lobjGet(new object[] { "C", act, "DISTORT", "IDX", 1, "END", "SET" }, ref idx01_end_set);
				int idx01_end_min = 0; fp.lobjGet(new object[] { "C", act, "DISTORT", "IDX", 1, "END", "MIN" }, ref idx01_end_min);
				int idx01_end_nrm = 0; fp.lobjGet(new object[] { "C", act, "DISTORT", "IDX", 1, "END", "NRM" }, ref idx01_end_nrm);
				int idx01_end_max = 0; fp.lobjGet(new object[] { "C", act, "DISTORT", "IDX", 1, "END", "MAX" }, ref idx01_end_max);

				// two parallel pointer for connecting 4 - points
				// registred and  possibly set/chnaged value...
				bool is_2p4 = false; fp.lobjGet(new object[] { "C", act, "DISTORT", "IS_2P4" }, ref is_2p4);
				// 2P4_ENABLE decides whether the IS_2P4 checkbox may be used; when it is off the
				// box is also shown unchecked, whatever is stored.
				bool is_2p4_enable = false; fp.lobjGet(new object[] { "C", act, "DISTORT", "2P4_ENABLE" }, ref is_2p4_enable);

				// for the following, only the actual minima make sense, keys for minimum radii are a must here!..
				// analytical reference value...
				double a_min = 0;
				// The minimum starts from the analytical PROP/A of the segment and is lowered by
				// every A1 and A2 found among the calculated steps.
				result.get(new object[] { "C", act, "PROP", "A" }, ref a_min); double a_min_distort = a_min;
				// With no STEP entry in result the null-conditional skips getKeyList and idcs
				// stays empty, so the loop does not run.
				object[] idcs = new object[0]; result.get(new object[] { "C", act, "STEP" })?.getKeyList(ref idcs);
				// The step keys are unboxed as int, so they must be stored as ints.
				foreach (int idx in idcs)
				{
					// Example: A 0.30, A1 values 0.28 and 0.31, one A2 of 0.26 gives 0.26; steps
					// lacking a key are skipped.
					double a = 0; if (result.get(new object[] { "C", act, "STEP", idx, "A1" }, ref a)) a_min_distort = Math.Min(a_min_distort, a);
					double ak = 0; if (result.get(new object[] { "C", act, "STEP", idx, "A2" }, ref ak)) a_min_distort = Math.Min(a_min_distort, ak);
				}

				// is in particular only usefull in aktt-Mode, where buttons "+" & "-" come into effect...
				if (is_2p4_enable)
				{
					this.is_2p4_chk.Enabled = true;
					this.is_2p4_chk.Checked = is_2p4;
				}
				else{
					this.is_2p4_chk.Enabled = false;
					this.is_2p4_chk.Checked = false;
				}

				// no impact on platforms - so its value becomes invalid, delete this entry...
				if (shadow == "PLATFORM")
				{
					// In platform course mode the radial value and the minimum-radius label are
					// blanked, and the box cannot be edited.
					this.radial_tb.Text = "";
					this.radial_tb.Enabled = false;
					this.a_min_distort_lbl2.Text = "";
				}
				// durchaus modifizierbar, immer infoPlatz zur Verfügung stellen...
				else
				{
					this.radial_tb.setVal(radial);
					this.radial_tb.Enabled = true;
					string txt = "";
					// The minimum is multiplied by m_scale, which cpl_stair_calc above sets, and
					// formatted with Cpl_Net.Main.lunits().
					Methods.LabelFormatVal(ref txt, a_min_distort* m_scale, "kFloat", 1, Cpl_Net.Main.lunits(), true);
					this.a_min_distort_lbl2.Text = txt;
				}

				// left segments and their states
				object[] cc_0 = new object[0];
				// The buttons are enabled only when the record has an IDX/0 subtree for this
				// segment; otherwise all six are disabled.
				if (fp.dir(new object[] { "C", act, "DISTORT", "IDX", 0 }, ref cc_0))
				{
					// Start limits: plus needs SET above MIN, minus needs SET below MAX, reset
					// needs SET to differ from NRM.
					this.idx0_start_plus_btn.Enabled = idx00_start_min < idx00_start_set;
					this.idx0_start_minus_btn.Enabled = idx00_start_set < idx00_start_max;
					this.idx0_start_nrm_btn.Enabled = (idx00_start_set != idx00_start_nrm);
					// End limits: plus stops one below MAX, minus stops at MIN. Example: MAX 5
					// allows plus up to SET 3, whose click writes 4.
					this.idx0_end_plus_btn.Enabled = idx00_end_set < idx00_end_max - 1;
					this.idx0_end_minus_btn.Enabled = idx00_end_min < idx00_end_set;
					this.idx0_end_nrm_btn.Enabled = (idx00_end_set != idx00_end_nrm);
				}
				else
				{ foreach (var item in new System.Windows.Forms.Button[] { idx0_start_nrm_btn, idx0_start_plus_btn, idx0_start_minus_btn, idx0_end_nrm_btn, idx0_end_plus_btn, idx0_end_minus_btn }) item.Enabled = false; }

				// left boxes and their states
				object[] cc_1 = new object[0];
				// Same limits for index 1, gated on its own IDX/1 subtree.
				if (fp.dir(new object[] { "C", act, "DISTORT", "IDX", 1 }, ref cc_1))
				{
					this.idx1_start_plus_btn.Enabled = idx01_start_min < idx01_start_set;
					this.idx1_start_minus_btn.Enabled = idx01_start_set < idx01_start_max;
					this.idx1_start_nrm_btn.Enabled = (idx01_start_set != idx01_start_nrm);
					this.idx1_end_plus_btn.Enabled = idx01_end_set < idx01_end_max - 1;
					this.idx1_end_minus_btn.Enabled = idx01_end_min < idx01_end_set;
					this.idx1_end_nrm_btn.Enabled = (idx01_end_set != idx01_end_nrm);
				}
				else
				{ foreach (var item in new System.Windows.Forms.Button[] { idx1_start_nrm_btn, idx1_start_plus_btn, idx1_start_minus_btn, idx1_end_nrm_btn, idx1_end_plus_btn, idx1_end_minus_btn }) item.Enabled = false; }

				// states of navigation buttons...
				if (cc.Length <= 1)
				{
					// With none or one segment there is nowhere to move, so all four navigation
					// buttons are greyed.
					this.first5_btn.Enabled = false;
					this.prev5_btn.Enabled = false;
					this.last5_btn.Enabled = false;
					this.next5_btn.Enabled = false;
				}
				// select first segment...
				else if (0 != cc.Length && act == (int)(cc[0]))
				{
					// Reached only with two or more keys, so next and last are on here. Example:
					// cc {0,1,2} and act 0 enable next and last; act 2 enables first and prev; act
					// 1 enables all four.
					this.first5_btn.Enabled = false;
					this.prev5_btn.Enabled = false;
					this.next5_btn.Enabled = 1 < cc.Length;
					this.last5_btn.Enabled = 1 < cc.Length;
				}
				// select last segment...
				else if (0 != cc.Length && act == (int)(cc[cc.Length - 1]))
				{
					this.last5_btn.Enabled = false;
					this.next5_btn.Enabled = false;
					this.prev5_btn.Enabled = 1 < cc.Length;
					this.first5_btn.Enabled = 1 < cc.Length;
				}
				// select regular segment...
				else
				{
					// Also reached when act is not among the keys, which enables every button.
					this.next5_btn.Enabled = true;
					this.last5_btn.Enabled = true;
					this.prev5_btn.Enabled = true;
					this.first5_btn.Enabled = true;
				}

				// The same ACT as above is read again for the caption.
				int segment = 0; Cpl_Net.Main.cfgGet(new object[] { "*STAIR*", "ACT" }, ref segment);
				string txt1 = "";
				fp.lobjGet(new object[] { "C", segment, "TYPE" }, ref txt1);
				// Any type other than COURSE, SPIRAL or SPINDLE, including an empty one, is
				// labelled with the landing text.
				if ("COURSE" == txt1) txt1 = Cpl_Net.Main.msgGet("ATH_STAIR_129", "Lauf");
				else if ("SPIRAL" == txt1) txt1 = Cpl_Net.Main.msgGet("ATH_STAIR_151", "Wendel");
				else if ("SPINDLE" == txt1) txt1 = Cpl_Net.Main.msgGet("ATH_STAIR_152", "Spindel");
				else txt1 = Cpl_Net.Main.msgGet("ATH_STAIR_113", "Podest");
				// The caption is 1-based: segment 0 shows as "1" followed by the type name.
				this.label4.Text = (segment + 1).ToString() + " " + txt1;
				// The image is redrawn while the pointer is still open and the flag still set.
				this.ath_stair_image();

				DtaFilePointer.close(ref fp);
				// Cleared last; calls to ath_stair_distort_action are handled again from here on.
				this.m_defaults_is_running = false;
			}
		}
	}
}
