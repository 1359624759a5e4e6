/*
 * Fills and handles the stair dialog's output and administration pages, using the stair object
 * being edited and the "*STAIR*" configuration. ath_stair_output_defaults picks the active
 * component, sets checkboxes and navigation buttons for the current output mode, then shows the
 * matching flow-layout panel. ath_stair_admin_defaults fills the name, order, country and label
 * fields and recalculates. ath_stair_admin_action acts on a key, writes to the object or the
 * configuration, and calls the defaults methods to refresh. Each method opens its own read-write
 * pointer and closes it at the end, and both defaults methods set m_defaults_is_running while they
 * work.
 */
using QuavaNorSharp.Controls;
using System;
using System.Linq;
using System.Windows.Forms;

using Cpl_Net;
using Ath_Net;

using QuavaNorSharp.Basics;
using QuavaNorSharp.Dialoge;
using QuavaNorSharp.Controls;

namespace QuavaNorSharp.Dialoge
{
    public partial class StairDlg : CplForm
    {
		/// <summary>
		/// Brings the output page into line with the stored data: it checks the active component,
		/// reads that component's type, sets the controls for the configured OUTPUT_MODE and shows
		/// the panel for that mode.
		/// </summary>
		void ath_stair_output_defaults ()
        {
			// While this flag is set, ath_stair_admin_action returns at once, so control changes
			// made here are not handled as user edits.
			m_defaults_is_running = true;

			Ename en = new Ename();
			DtaFilePointer fp_obj = new DtaFilePointer();
			// The pointer is opened only when a STAIR object is being edited; otherwise fp_obj
			// stays a default-constructed pointer.
			if(Main.editObj(ref en, "STAIR"))
			{
				fp_obj = DtaFilePointer.open(DtaType.DWG_OBJ, DtaFilePointer.kReadWrite, en);
			}

			DataItem lst = Main.cfgGet("*STAIR*");

            int act = 0;
            if (lst != null) lst.get("ACT", ref act);
     
            object[] fa = new object[0];

			// The "C" keys are sorted so that fa[0] is the first component and fa[fa.Length - 1]
			// is the last; the navigation buttons below depend on this order.
			if(fp_obj.dir("C", ref fa))
			{
				Array.Sort(fa);
			}

			// A stored ACT that no longer names a component falls back to the smallest key, e.g.
			// keys {0,1,2} with ACT 5 give act 0; with no components act keeps its stored value.
			// The cast needs the keys to be boxed ints.
			if(fa.Length > 0 && !CplArray.Contains(fa, act))
			{
				act = (int)fa[0];
			}


			// One variable serves every flag read below; each read either overwrites it or
			// short-circuits before it is used.
			int stored_flag = 1;
			
			string mode = "";
            Cpl_Net.Main.cfgGet(new object[] { "*STAIR*", "OUTPUT_MODE" }, ref mode);
            string typ = "";
            fp_obj.lobjGet(new object[] { "C", act, "TYPE" }, ref typ);


			// A PLATFORM component turns off the step diagram button and limits the beams button.
			bool isWind = (typ == "PLATFORM");

			// The corrected act is written back so that later readers of ACT get the same
			// component.
			Cpl_Net.Main.cfgSet(new object[] { "*STAIR*", "ACT" }, act);
            stepdia_btn.Enabled = !isWind;

			string mountType = "STRING";
            fp_obj.lobjGet(new object[] { "C", act, "BEAM", "MOUNT" }, ref mountType);
            // The condition reduces to "not a platform, or mounted as STRING"; mountType starts as
            // STRING before the read.
            beams_btn.Enabled = !isWind || (isWind && mountType == "STRING");


            if (mode == "DISPLAY")
            {
				bool show_course;
				// A flag that is missing or nonzero means checked. Only an explicitly stored 0
				// clears the box. stored_flag is reused between reads, but a failed read short-circuits to
				// true before stored_flag is looked at.
				if(! fp_obj.lobjGet( new object[]{ "OUTPUT", "DISPLAY", "COURSE" }, ref stored_flag ) || stored_flag != 0)
				{
					show_course = true;
				}
				else
				{
					show_course = false;
				}

				bool show_beam;
				if(! fp_obj.lobjGet( new object[]{ "OUTPUT", "DISPLAY", "BEAM" }, ref stored_flag ) || stored_flag != 0)
				{
					show_beam = true;
				}
				else
				{
					show_beam = false;
				}

				bool show_rail;
				if(! fp_obj.lobjGet( new object[]{ "OUTPUT", "DISPLAY", "RAIL" }, ref stored_flag ) || stored_flag != 0)
				{
					show_rail = true;
				}
				else
				{
					show_rail = false;
				}

				is_course_chk.Checked = show_course;
            	is_beam_chk.Checked = show_beam;
            	is_rail_chk.Checked = show_rail;
            }
            else if (mode == "GROUND")
            {
				// Same missing-means-checked rule as DISPLAY, plus a step label flag on the ground
				// page.
				bool show_course;
				if(! fp_obj.lobjGet( new object[]{ "OUTPUT", "GROUND", "COURSE" }, ref stored_flag ) || stored_flag != 0)
				{
					show_course = true;
				}
				else
				{
					show_course = false;
				}

				bool show_beam;
				if(! fp_obj.lobjGet( new object[]{ "OUTPUT", "GROUND", "BEAM" }, ref stored_flag ) || stored_flag != 0)
				{
					show_beam = true;
				}
				else
				{
					show_beam = false;
				}

				bool show_rail;
				if(! fp_obj.lobjGet( new object[]{ "OUTPUT", "GROUND", "RAIL" }, ref stored_flag ) || stored_flag != 0)
				{
					show_rail = true;
				}
				else
				{
					show_rail = false;
				}

				bool show_step_label;
				if(! fp_obj.lobjGet( new object[]{ "OUTPUT", "GROUND", "LABEL", "STEP" }, ref stored_flag ) || stored_flag != 0)
				{
					show_step_label = true;
				}
				else
				{
					show_step_label = false;
				}
				
				is_course2_chk.Checked = show_course;
				is_beam2_chk.Checked = show_beam;
				is_rail2_chk.Checked = show_rail;
				is_step_label_chk.Checked = show_step_label;
            }
            else if (mode == "STEPDIA")
            {
				// With zero or one component all four buttons are off. On the first component
				// first/prev are off, on the last next/last are off. In between all are on, e.g.
				// keys {0,1,2} with act 2 enable only first and prev.
				if(fa.Length <= 1)
				{
					first3_btn.Enabled = false;
					prev3_btn.Enabled = false;
	                last3_btn.Enabled = false;
	                next3_btn.Enabled = false;
				}
				else if(fa.Length > 0 && act == (int)fa[0])
                {
                    first3_btn.Enabled = false;
                    prev3_btn.Enabled = false;
                    next3_btn.Enabled = (fa.Length > 1 ? true : false);
                    last3_btn.Enabled = (fa.Length > 1 ? true : false);
                }
                else if (fa.Length > 0 && act == (int)fa[fa.Length - 1])
				{
                    last3_btn.Enabled = false;
                    next3_btn.Enabled = false;
                    prev3_btn.Enabled = (fa.Length > 1 ? true : false);
                    first3_btn.Enabled = (fa.Length > 1 ? true : false);
                }
                else
				{
                    first3_btn.Enabled = true;
                    prev3_btn.Enabled = true;
                    last3_btn.Enabled = true;
                    next3_btn.Enabled = true;
                }

				// The stored type becomes a message text with a built-in fallback; any other type,
				// PLATFORM included, gets the ATH_STAIR_113 text.
				if("COURSE" == typ)
				{
					typ = Cpl_Net.Main.msgGet("ATH_STAIR_129", "Lauf");
				}
				else if("SPIRAL" == typ)
				{
					typ = Cpl_Net.Main.msgGet("ATH_STAIR_151", "Wendel");
				}
				else if("SPINDLE" == typ)
				{
					typ = Cpl_Net.Main.msgGet("ATH_STAIR_152", "Spindel");
				}
				else
				{
					typ = Cpl_Net.Main.msgGet("ATH_STAIR_113", "Podest");
				}
				// The caption shows act plus one, so component key 0 is shown as "1".
				label7.Text = ( act + 1).ToString() + " " + typ;

            }
            else if (mode == "STEPS")
            {
				bool make_label;
				if(! fp_obj.lobjGet( new object[]{ "OUTPUT", "STEPS", "LABEL", "MAKE" }, ref stored_flag ) || stored_flag != 0)
				{
					make_label = true;
				}
				else
				{
					make_label = false;
				}

				bool make_dim;
				if(! fp_obj.lobjGet( new object[]{ "OUTPUT", "STEPS", "DIM", "MAKE" }, ref stored_flag ) || stored_flag != 0)
				{
					make_dim = true;
				}
				else
				{
					make_dim = false;
				}

				is_steps_label_chk.Checked = make_label;
				is_steps_dim_chk.Checked = make_dim;
				
				// ti starts at 0.0, so a missing S_THICK disables the riser button the same way an
				// explicit zero does.
				double ti = 0.0;

                fp_obj.lobjGet(new object[] { "DEFAULT", "STEP", "S_THICK" }, ref ti);
                if (0.0 == ti)
                {
                    riser_btn.Enabled = false;
                }
                else
                {
                    riser_btn.Enabled = true;
                }
            }
            else if (mode == "BEAMS")
            {
				bool show_step_label;
				// The beams page keeps its step label flag under the "STRING" output key, not
				// "BEAMS".
				if(! fp_obj.lobjGet( new object[]{ "OUTPUT", "STRING", "LABEL", "STEP" }, ref stored_flag ) || stored_flag != 0)
				{
					show_step_label = true;
				}
				else
				{
					show_step_label = false;
				}

				is_step_label_chk2.Checked = show_step_label;
				// Same first/last navigation rules as the step diagram page, for the fourth button
				// set.
				if(fa.Length <= 1)
				{
					first4_btn.Enabled = false;
					prev4_btn.Enabled = false;
	                last4_btn.Enabled = false;
	                next4_btn.Enabled = false;
				}
				else if(fa.Length > 0 && act == (int)fa[0])
                {
                    first4_btn.Enabled = false;
                    prev4_btn.Enabled = false;
                    next4_btn.Enabled = (fa.Length > 1 ? true : false);
                    last4_btn.Enabled = (fa.Length > 1 ? true : false);
                }
                else if (fa.Length > 0 && act == (int)fa[fa.Length - 1])
				{
                    last4_btn.Enabled = false;
                    next4_btn.Enabled = false;
                    prev4_btn.Enabled = (fa.Length > 1 ? true : false);
                    first4_btn.Enabled = (fa.Length > 1 ? true : false);
                }
                else
				{
                    first4_btn.Enabled = true;
                    prev4_btn.Enabled = true;
                    last4_btn.Enabled = true;
                    next4_btn.Enabled = true;
                }

				if("COURSE" == typ)
				{
					typ = Cpl_Net.Main.msgGet("ATH_STAIR_129", "Lauf");
				}
				else if("SPIRAL" == typ)
				{
					typ = Cpl_Net.Main.msgGet("ATH_STAIR_151", "Wendel");
				}
				else if("SPINDLE" == typ)
				{
					typ = Cpl_Net.Main.msgGet("ATH_STAIR_152", "Spindel");
				}
				else
				{
					typ = Cpl_Net.Main.msgGet("ATH_STAIR_113", "Podest");
				}

				label8.Text = ( act + 1).ToString() + " " + typ;

            }
			ath_stair_image();

            // 3D and PROJ only get their panel shown, as no control setup above applies to them;
            // any other mode closes all panels.
            switch (mode)
            {
                case "DISPLAY":
                    cplFlowLayoutForPopup4.UpdateView(output_display_mp);
                    break;
                case "GROUND":
                    cplFlowLayoutForPopup4.UpdateView(output_ground_mp);
                    break;
                case "3D":
                    cplFlowLayoutForPopup4.UpdateView(output_3d_mp);
                    break;
                case "PROJ":
                    cplFlowLayoutForPopup4.UpdateView(output_proj_mp);
                    break;
                case "STEPDIA":
                    cplFlowLayoutForPopup4.UpdateView(output_stepdia_mp);
                    break;
                case "STEPS":
                    cplFlowLayoutForPopup4.UpdateView(output_steps_mp);
                    break;
                case "BEAMS":
                    cplFlowLayoutForPopup4.UpdateView(output_beams_mp);
                    break;
                default:
                    cplFlowLayoutForPopup4.CloseAll();
                    break;
            }

			DtaFilePointer.close(ref fp_obj);

			m_defaults_is_running = false;
		}

		/// <summary>
		/// Handles an admin-page event named by key; most branches change the object or
		/// configuration and then call the defaults methods to refresh the page.
		/// </summary>
		void ath_stair_admin_action (string key)
        {
			// Events raised while a defaults method fills controls are ignored.
			if (m_defaults_is_running)
	        {
				return;
	        }

			Ename en = new Ename();
			DtaFilePointer fp_obj = new DtaFilePointer();
			if(Main.editObj(ref en, "STAIR"))
			{
				fp_obj = DtaFilePointer.open(DtaType.DWG_OBJ, DtaFilePointer.kReadWrite, en);
			}

			DataItem lst_cfg = Main.cfgGet("*STAIR*");

			string label = "";
			fp_obj.lobjGet(new object[] { "", "LABEL" }, ref label);

			string country = "";
			// The stair configuration's COUNTRY takes priority; the global _COUNTRY is read only
			// when that entry or the whole configuration is missing.
			if(lst_cfg == null || !lst_cfg.get("COUNTRY", ref country))
			{
				Main.cfgGet("_COUNTRY", ref country);
			}

			if (key == "img")
            {
				string vw = "";
				Cpl_Net.Main.cfgGet(new object[] { "*STAIR*", "VIEW" }, ref vw);

				// The view is taken from the last clicked point on the image; the refresh runs
				// only when that view differs from the stored one.
				string bt = img_dp.ViewGet(m_clickedPoint);
				if (bt != vw)
				{
					Cpl_Net.Main.cfgSet(new object[] { "*STAIR*", "VIEW" }, bt);

					// ATH_STAIR_012	Anzeigeansicht aktualisieren
					ath_stair_view_image("ADMIN");

					// ATH_STAIR_013	Dialoge aktualisieren nach Wechsel der Anzeigeansicht
					ath_stair_admin_defaults();
				}
            }
            else if (key == "restore")
            {
                // A return value of 1 means an object was restored; the dialog state is then
                // rebuilt in the same order as after a reset, and the image zooms to extents.
                if(Ath_Net.LspDlg.ObjRestore("STAIR", 1, Handle.ToInt64()) == 1)
                {
                    cpl_stair_init();
					ath_stair_defaults0();
					ath_stair_admin_defaults();

					img_dp.zoomExtents();
                }
            }
            if (key == "save")
            {
                // SAVE AS NEW !
                if(Ath_Net.LspDlg.ObjSave("STAIR", Handle.ToInt64()))
                {
					// The label is read back from the object after the save and shown.
					obj_label_lbl.Text = Main.lobjLabel(en, "-1");
					ath_stair_admin_defaults();
                }
            }
			else if(key == "object")
			{
				// m_ret records the reason the dialog closed before Close runs.
				m_ret = 15;
				Close();
			}



			if (key == "reset")
			{
				// Daten-Record loeschen
				DataItem rb = new DataItem();
				// The root record is replaced by one holding only the type, empty name, order and
				// label, and the current drawing unit.
				rb.set("TYPE", "STAIR");
				rb.set("NAME", "");
				rb.set("ORDER", "");
				rb.set("LABEL", "");
				rb.set("INSUNIT", (int)Main.acadUnitGet());

				// Objekt wird zurueckgesetzt, aber die cfg-Defaults bleiben erhalten !
				fp_obj.set("", rb);
				// Removing the components, the INCISION default and the configured COURSE_MODE
				// leaves cpl_stair_init nothing to rebuild from.
				fp_obj.lobjSet("C", null);
				fp_obj.lobjSet(new object[] { "DEFAULT", "INCISION" }, null);
				Cpl_Net.Main.cfgSet(new object[] { "*STAIR*", "COURSE_MODE" }, null);

				cpl_stair_init();
				ath_stair_defaults0();
				ath_stair_admin_defaults();

			}
			else if (key == "stair_country")
            {
					DataItem lst_cy = Cpl_Net.Dlg.countrys();
					object[] k = new object[0];
					lst_cy?.getKeyList(ref k);

					int ji = int.MaxValue;
					ji = stair_country_cb.SelectedIndex;
					// The country code is the key at the combo's selected index, so the combo
					// items must be in the same order as the key list.
					string jz = (string)k[ji];

					stair_label_tb.Text = Cpl_Net.Main.bezGet(label, jz);
					Cpl_Net.Main.cfgSet(new object[] { "*STAIR*", "COUNTRY" }, jz);
            }
			else if (key == "stair_label_edit")
            {
				// Bezeichnung verwalten ...
				string dz = stair_label_edit_btn.Clicked(label, country);
				// An empty result leaves the object and the text box unchanged.
				if (dz.Length > 0)
				{
					stair_label_tb.Text = Cpl_Net.Main.bezGet(dz, country);
					fp_obj.lobjSet(new object[] { "", "LABEL" }, dz);
				}
            }
			else if (key == "stair_label")
            {
				// Validate updates label by reference before it is stored and the page is
				// refreshed.
				stair_label_tb.Validate(ref label, country);
				fp_obj.lobjSet(new object[] { "", "LABEL" }, label);
				ath_stair_defaults0();
            }
			else if (key == "stair_order")
            {
				// The menu is built from the object's root record, and its result is stored and
				// shown.
				string fe = Ath_Net.Ath.objOrderMenu(fp_obj.get(""));
				fp_obj.lobjSet(new object[] { "", "ORDER" }, fe);
				order_lbl.Text = fe;
				ath_stair_defaults0();
            }

			// Closed on every key except the early return, including after Close for "object".
			DtaFilePointer.close(ref fp_obj);
        }


		/// <summary>
		/// Fills the admin page from the stair object: order number, label in the configured
		/// country, name and system labels. It then recalculates and redraws the image.
		/// </summary>
		void ath_stair_admin_defaults ()
        {
			m_defaults_is_running = true;

			Ename en = new Ename();
			DtaFilePointer fp_obj = new DtaFilePointer();
			if(Main.editObj(ref en, "STAIR"))
			{
				fp_obj = DtaFilePointer.open(DtaType.DWG_OBJ, DtaFilePointer.kReadWrite, en);
			}

			DataItem lst = Cpl_Net.Main.cfgGet("*STAIR*");

			int act = 0;
			if(lst != null) lst.get("ACT", ref act);

			string order = "";
			// Keys 3 and 4 of the root record decide whether the order number comes from the
			// object itself or through objOrderGet.
			if(Cpl_Net.Main.objKey(fp_obj.get(""), 3) == Cpl_Net.Main.objKey(fp_obj.get(""), 4))
			{
				// Objekt ist im Original, kein Duplikat, holt Auftragsnummer aus Treppendatensatz
				fp_obj.get(new object[] { "", "ORDER" }, ref order);
			}
			else
			{
				// Objekt ist im Duplikat, ggf. Auftragsnummer aus zugrunde liegender Zeichnung holen
				Ath_Net.Ath.objOrderGet(ref order, fp_obj.get(""));
			}


			string label = "";
			fp_obj.lobjGet(new object[] { "", "LABEL" }, ref label);

			string country = "";
			// Same country priority as in ath_stair_admin_action: stair configuration first,
			// global _COUNTRY as fallback.
			if(lst == null || !lst.get("COUNTRY", ref country))
			{
				Main.cfgGet("_COUNTRY", ref country);
			}

			stair_country_cb.selectCountry(country);

			name_lbl.setTxt(fp_obj);


			prodsys_lbl.setTxt(fp_obj);

			order_lbl.Text = order;
			stair_label_tb.Text = Cpl_Net.Main.bezGet(label, country);

			object[] p = new object[0];
			fp_obj.dir("P", ref p);

			// Recalculation runs before the image redraw, so the image reflects the calculated
			// values.
			cpl_stair_calc(fp_obj);
			ath_stair_image();

			DtaFilePointer.close(ref fp_obj);

			m_defaults_is_running = false;
		}
	}
}
