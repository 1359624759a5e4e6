/*
 * Applies one change from the stair dialog's beam and navigation controls to the stair record open
 * for editing and to the "*STAIR*" configuration entry. The string key names the control that
 * fired. First the STAIR data file is opened and the active course number (ACT), beam mount and
 * beam mode are read. Then the key is handled in two passes: a shared pass covers mount toggles,
 * mode toggles and course navigation, and a second pass runs only for the mode that was stored at
 * entry (STRING, GIRDER or LADDER). At the end the course and the defaults are refreshed and the
 * file pointer is closed.
 */
using System;
using System.Windows.Forms;
using QuavaNorSharp.Basics;
using QuavaNorSharp.Controls;
using Cpl_Net;

namespace QuavaNorSharp.Dialoge {
  public partial class StairDlg : CplForm {

    #region STAIR.cs

    /// <summary>
    /// Reads every value it compares against before any write, so each "changed?" test compares the
    /// control's value with what was stored when the event began.
    /// </summary>
    void ath_stair_beam_action(string key)
    {
      // While m_defaults_is_running is set, the method returns before opening the file, so nothing
      // is read or written.
      if (m_defaults_is_running)
        return;

      // If editObj fails, stair_fp stays the freshly constructed pointer, not one returned by
      // open, and the calls below still run against it.
      Ename stair = new Ename();
      DtaFilePointer stair_fp = new DtaFilePointer();
      if(Main.editObj(ref stair, "STAIR") == true)
        stair_fp = DtaFilePointer.open(DtaType.STAIR, DtaFilePointer.kReadWrite, stair, null);

      // The active course number comes from the "*STAIR*" configuration item and stays 0 when that
      // item is missing; every per-course path below is keyed by "C" and this number.
      DataItem stair_data = Main.cfgGet("*STAIR*");
      int stair_act = 0;
      if(stair_data != null)
        stair_data.get("ACT", ref stair_act);

      // The course keys under "C" are sorted so that "first" and "last" can take the two ends of
      // the array.
      object[] floorActs = new object[0];
      if(stair_fp.dir("C", ref floorActs))
        Array.Sort(floorActs);

      // beam_mount starts as "N" when the course has no MOUNT entry, and it is read once here.
      // Changes to MOUNT made by the toggles below do not update this local, so the join-style
      // lookups later still use the old mount.
      string beam_mount = "N";
      stair_fp.lobjGet(new object[] { "C", stair_act, "BEAM", "MOUNT" }, ref beam_mount);
      string beam_mode = "";
      // beam_mode is read once and never re-read. A toggle that changes BEAM_MODE only takes
      // effect in the mode-specific pass on the next call.
      Main.cfgGet(new object[] { "*STAIR*", "BEAM_MODE" }, ref beam_mode);

      // The DEFAULT girder values are read whatever the mode; the GIRDER pass uses
      // girder_default_type to decide what the b_left box edits.
      string girder_default_type = "";
      stair_fp.lobjGet(new object[] { "DEFAULT", "BEAM", "GIRDER", "TYPE" }, ref girder_default_type);
      string girder_default_lead = "";
      stair_fp.lobjGet(new object[] { "DEFAULT", "BEAM", "GIRDER", "LEAD" }, ref girder_default_lead);
      double girder_default_width = 0;
      stair_fp.lobjGet(new object[] { "DEFAULT", "BEAM", "GIRDER", "WIDTH" }, ref girder_default_width);
      double girder_default_height = 0;
      stair_fp.lobjGet(new object[] { "DEFAULT", "BEAM", "GIRDER", "HEIGHT" }, ref girder_default_height);

      // Per-course girder measurements, kept so the text-box handlers below write only when the
      // entered value differs from the stored one.
      double beam_girder_left = 0;
      stair_fp.lobjGet(new object[] { "C", stair_act, "BEAM", "GIRDER", "LEFT" }, ref beam_girder_left);
      double beam_girder_right = 0;
      stair_fp.lobjGet(new object[] { "C", stair_act, "BEAM", "GIRDER", "RIGHT" }, ref beam_girder_right);
      double beam_girder_bot = 0;
      stair_fp.lobjGet(new object[] { "C", stair_act, "BEAM", "GIRDER", "BOT" }, ref beam_girder_bot);
      double beam_girder_off = 0;
      stair_fp.lobjGet(new object[] { "C", stair_act, "BEAM", "GIRDER", "OFF" }, ref beam_girder_off);
      
      // Each "is_*" checkbox sets the course MOUNT and switches the global BEAM_MODE to match.
      // Unchecking sets MOUNT back to "N" and clears BEAM_MODE only if it was that mode. For
      // example, unchecking the cheek box while beam_mode is "GIRDER" leaves BEAM_MODE as
      // "GIRDER".
      if(key == "is_cheek") {
        if(beam_cheek_chk_mp.InternalCheckBox.Checked == true) {
          // The cheek mount is the only one that also sets SIDE, and it sets it to "BOTH", so the
          // left and right boxes both start out set.
          stair_fp.lobjSet(new object[] { "C", stair_act, "BEAM", "MOUNT" }, "STRING");
          stair_fp.lobjSet(new object[] { "C", stair_act, "BEAM", "SIDE" }, "BOTH");
          if("STRING" != beam_mode)
            Main.cfgSet(new object[] { "*STAIR*", "BEAM_MODE" }, "STRING");
        } else {
          stair_fp.lobjSet(new object[] { "C", stair_act, "BEAM", "MOUNT" }, "N");
          if("STRING" == beam_mode) 
            Main.cfgSet(new object[] { "*STAIR*", "BEAM_MODE" }, null);
        }
      } else if(key == "beam_cheek")
        Main.cfgSet(new object[] { "*STAIR*", "BEAM_MODE" }, "STRING" != beam_mode ? "STRING" : null);

      else if(key == "is_girder") {
        // Checking the girder box leaves SIDE as it is, unlike the cheek branch.
        if(beam_girder_chk_mp.InternalCheckBox.Checked == true) {
          stair_fp.lobjSet(new object[] { "C", stair_act, "BEAM", "MOUNT" }, "GIRDER");
          if("GIRDER" != beam_mode)
            Main.cfgSet(new object[] { "*STAIR*", "BEAM_MODE" }, "GIRDER");
        } else {
          stair_fp.lobjSet(new object[] { "C", stair_act, "BEAM", "MOUNT" }, "N");
          if("GIRDER" == beam_mode) 
            Main.cfgSet(new object[] { "*STAIR*", "BEAM_MODE" }, null);
        }
      } else if(key == "beam_girder")
        Main.cfgSet(new object[] { "*STAIR*", "BEAM_MODE" }, "GIRDER" != beam_mode ? "GIRDER" : null);

      else if(key == "is_ladder") {
        // The ladder toggle follows the same pattern. The "beam_*" keys instead flip BEAM_MODE
        // alone, without touching MOUNT: for example, "beam_ladder" when the mode is "LADDER" sets
        // it to null, and in any other mode sets it to "LADDER".
        if(beam_ladder_chk_mp.InternalCheckBox.Checked == true) {
          stair_fp.lobjSet(new object[] { "C", stair_act, "BEAM", "MOUNT" }, "LADDER");
          if("LADDER" != beam_mode)
            Main.cfgSet(new object[] { "*STAIR*", "BEAM_MODE" }, "LADDER");
        } else {
          stair_fp.lobjSet(new object[] { "C", stair_act, "BEAM", "MOUNT" }, "N");
          if("LADDER" == beam_mode) 
            Main.cfgSet(new object[] { "*STAIR*", "BEAM_MODE" }, null);
        }
      } else if(key == "beam_ladder")
        Main.cfgSet(new object[] { "*STAIR*", "BEAM_MODE" }, "LADDER" != beam_mode ? "LADDER" : null);

      else if(key == "first") {
        // "first" and "last" only change ACT when the course list is not empty, but COURSE_MODE is
        // cleared in either case.
        if(floorActs != null && floorActs.Length > 0)
          Main.cfgSet(new object[] { "*STAIR*", "ACT" }, floorActs[0]);
        Main.cfgSet(new object[] { "*STAIR*", "COURSE_MODE" }, null);
      } else if(key == "last") {
        if(floorActs != null && floorActs.Length > 0)
          Main.cfgSet(new object[] { "*STAIR*", "ACT" }, floorActs[floorActs.Length - 1]);
        Main.cfgSet(new object[] { "*STAIR*", "COURSE_MODE" }, null);
      } else if(key == "next") {
        // "next" and "prev" step the course number by one without checking it against floorActs.
        // For example, ACT 3 becomes 4 even if no course 4 exists.
        Main.cfgSet(new object[] { "*STAIR*", "ACT" }, stair_act + 1);
        Main.cfgSet(new object[] { "*STAIR*", "COURSE_MODE" }, null);
      } else if(key == "prev") {
        Main.cfgSet(new object[] { "*STAIR*", "ACT" }, stair_act - 1);
        Main.cfgSet(new object[] { "*STAIR*", "COURSE_MODE" }, null);
      }

      // This pass runs for the mode stored at entry, so a mode toggle in this same call does not
      // reach it.
      if("STRING" == beam_mode) {
        // sCONS is the fixed "0" passed to every ath_stair_beam_join_styles call in all three mode
        // passes.
        string sCONS = "0";

        //depart
        object[] floor_acts = new object[0];
        // The depart join depends on the course below (ACT - 1). If dir returns no keys for it,
        // the default FLOOR CONS is used instead.
        if(stair_fp != null)
          stair_fp.dir(new object[] { "C", stair_act - 1 }, ref floor_acts);
        string floor_cons = "";
        if(floor_acts.Length > 0)
          stair_fp.lobjGet(new object[] { "C", stair_act - 1, "CONS" }, ref floor_cons);
        else
          stair_fp.lobjGet(new object[] { "DEFAULT", "FLOOR", "CONS" }, ref floor_cons);
        // Only the STRING pass maps a floor construction of "FLOOR" to "WALL" before looking up
        // the join styles; every other value is passed through unchanged.
        floor_cons = floor_cons == "FLOOR" ? "WALL" : floor_cons;
        DataItem join_styles = ath_stair_beam_join_styles(beam_mount, sCONS, "DEPART", floor_cons);
        string beam_depart_style = "";
        // The stored style is read from the branch named by beam_mount as read at entry; it is
        // compared against the combo box choice to detect a change.
        stair_fp.lobjGet(new object[] { "C", stair_act, "BEAM", beam_mount, "DEPART", "STYLE" }, ref beam_depart_style);

        //arrive
        object[] platform_acts = new object[0];
        // The arrive side works the same way but looks at the course above (ACT + 1), falling back
        // to the default PLATFORM CONS.
        if(stair_fp != null)
          stair_fp.dir(new object[] { "C", stair_act + 1 }, ref platform_acts);
        string platform_cons = "";
        if(platform_acts.Length > 0)
          stair_fp.lobjGet(new object[] { "C", stair_act + 1, "CONS" }, ref platform_cons);
        else
          stair_fp.lobjGet(new object[] { "DEFAULT", "PLATFORM", "CONS" }, ref platform_cons);
        DataItem a_join_styles = ath_stair_beam_join_styles(beam_mount, sCONS, "ARRIVE", platform_cons);
        string beam_arrive_style = "";
        stair_fp.lobjGet(new object[] { "C", stair_act, "BEAM", beam_mount, "ARRIVE", "STYLE" }, ref beam_arrive_style);

        // The width and heights are read here for the STRING pass, but only TOP and BOT are
        // compared below.
        double beam_default_width = 0;
        stair_fp.lobjGet(new object[] { "DEFAULT", "BEAM", "STRING", "WIDTH" }, ref beam_default_width);
        double beam_string_bot = 0;
        stair_fp.lobjGet(new object[] { "C", stair_act, "BEAM", "STRING", "BOT" }, ref beam_string_bot);
        double beam_string_top = 0;
        stair_fp.lobjGet(new object[] { "C", stair_act, "BEAM", "STRING", "TOP" }, ref beam_string_top);

        string beam_side = "";
        stair_fp.lobjGet(new object[] { "C", stair_act, "BEAM", "SIDE" }, ref beam_side);

        // The left and right boxes combine into SIDE. Checking left with SIDE "RIGHT" gives
        // "BOTH", and otherwise gives "LEFT". Unchecking with "BOTH" leaves "RIGHT". Unchecking
        // anything else removes SIDE and sets MOUNT to "N", so a cheek with no side left counts as
        // unmounted.
        if(key == "left") {
          if(left_chk.Checked == true)
            stair_fp.lobjSet(new object[] { "C", stair_act, "BEAM", "SIDE" }, "RIGHT" == beam_side ? "BOTH" : "LEFT");
          else if("BOTH" == beam_side)
            stair_fp.lobjSet(new object[] { "C", stair_act, "BEAM", "SIDE" }, "RIGHT");
          else {
            stair_fp.lobjSet(new object[] { "C", stair_act, "BEAM", "SIDE" }, null);
            stair_fp.lobjSet(new object[] { "C", stair_act, "BEAM", "MOUNT" }, "N");
          }
        } else if(key == "counter")
          stair_fp.lobjSet(new object[] { "C", stair_act, "BEAM", "COUNTER" }, counter_chk.Checked ? null : (object)0);
        else if(key == "right") {
          // This mirrors the left handler: checking right with SIDE "LEFT" gives "BOTH", and
          // unchecking right with "BOTH" leaves "LEFT".
          if(right_chk.Checked == true)
            stair_fp.lobjSet(new object[] { "C", stair_act, "BEAM", "SIDE" }, "LEFT" == beam_side ? "BOTH" : "RIGHT");
          else if("BOTH" == beam_side)
            stair_fp.lobjSet(new object[] { "C", stair_act, "BEAM", "SIDE" }, "LEFT");
          else {
            stair_fp.lobjSet(new object[] { "C", stair_act, "BEAM", "SIDE" }, null);
            stair_fp.lobjSet(new object[] { "C", stair_act, "BEAM", "MOUNT" }, "N");
          }
        } else if(key == "c_top") {
          // The value starts as the stored TOP, so a box that yields nothing keeps it unchanged.
          // It is written back to the box and saved only when it differs, for example 0.2 stored
          // and 0.25 entered.
          double val = beam_string_top;
          c_top_tb.getVal(ref val);
          c_top_tb.setVal(val);
          if(val != beam_string_top)
            stair_fp.lobjSet(new object[] { "C", stair_act, "BEAM", "STRING", "TOP" }, val);
        } else if(key == "c_bot") {
          double val = beam_string_bot;
          c_bot_tb.getVal(ref val);
          c_bot_tb.setVal(val);
          if(val != beam_string_bot)
            stair_fp.lobjSet(new object[] { "C", stair_act, "BEAM", "STRING", "BOT" }, val);
        } else if(key == "depart_style") {
          // The combo box index is mapped onto the join-style key list after empty keys are
          // removed, so the box's entries must follow the same order as that filtered list.
          int idx = depart_style6_cb.SelectedIndex;
          object[] strings = new object[0];
          if(join_styles != null)
            join_styles.getKeyList(ref strings);
          // Removing "" keeps a blank key from shifting the indexes. For example, keys {"", "A",
          // "B"} become {"A", "B"}, and index 1 selects "B".
          strings = CplArray.Remove<object>(strings, "");
          string sval = "";
          // An index past the list, or -1 when nothing is selected, leaves sval empty. A negative
          // index is checked on its own, since Length > -1 is always true.
          if(strings != null && idx >= 0 && strings.Length > idx)
            sval = (string)strings[idx];
          // Changing the style also clears PARM, so parameters stored for the previous style are
          // not kept with the new one.
          if(sval != beam_depart_style) {
            stair_fp.lobjSet(new object[] { "C", stair_act, "BEAM", "STRING", "DEPART", "STYLE" }, sval);
            stair_fp.lobjSet(new object[] { "C", stair_act, "BEAM", "STRING", "DEPART", "PARM" }, null);
          }
        } else if(key == "depart_edit") {
          // cpl_stair_style_edit_init is called before the editor opens. If ath_stair_style_edit
          // returns null, or "*STAIR_STYLE_EDIT*"/PARM is null afterwards, the stored PARM is left
          // as it was.
          cpl_stair_style_edit_init(stair_fp, stair_act, "DEPART");
          if(StairStyleEditDlg.ath_stair_style_edit() != null)
            if(Main.cfgGet(new object[] { "*STAIR_STYLE_EDIT*", "PARM" }) != null)
              stair_fp.lobjSet(new object[] { "C", stair_act, "BEAM", "STRING", "DEPART", "PARM" }, Main.cfgGet(new object[] { "*STAIR_STYLE_EDIT*", "PARM" }));
        } else if(key == "arrive_style") {
          int idx = arrive_style6_cb.SelectedIndex;
          object[] strings = new object[0];
          if(a_join_styles != null)
            a_join_styles.getKeyList(ref strings);
          strings = CplArray.Remove<object>(strings, "");
          string sval = "";
          if(strings != null && idx >= 0 && strings.Length > idx)
            sval = (string)strings[idx];
          if(sval != beam_arrive_style) {
            stair_fp.lobjSet(new object[] { "C", stair_act, "BEAM", "STRING", "ARRIVE", "STYLE" }, sval);
            stair_fp.lobjSet(new object[] { "C", stair_act, "BEAM", "STRING", "ARRIVE", "PARM" }, null);
          }
        } else if(key == "arrive_edit") {
          cpl_stair_style_edit_init(stair_fp, stair_act, "ARRIVE");
          if(StairStyleEditDlg.ath_stair_style_edit() != null)
            if(Main.cfgGet(new object[] { "*STAIR_STYLE_EDIT*", "PARM" }) != null)
              stair_fp.lobjSet(new object[] { "C", stair_act, "BEAM", "STRING", "ARRIVE", "PARM" }, Main.cfgGet(new object[] { "*STAIR_STYLE_EDIT*", "PARM" }));
        }
      }

      else if("GIRDER" == beam_mode) {
        // The GIRDER pass repeats the depart and arrive lookups of the STRING pass, but here a
        // floor construction of "FLOOR" is used as it is.
        string sCONS = "0";

        //depart
        object[] floor_acts = new object[0];
        if(stair_fp != null)
          stair_fp.dir(new object[] { "C", stair_act - 1 }, ref floor_acts);
        string floor_cons = "";
        if(floor_acts.Length > 0)
          stair_fp.lobjGet(new object[] { "C", stair_act - 1, "CONS" }, ref floor_cons);
        else
          stair_fp.lobjGet(new object[] { "DEFAULT", "FLOOR", "CONS" }, ref floor_cons);
        DataItem join_styles = ath_stair_beam_join_styles(beam_mount, sCONS, "DEPART", floor_cons);
        string beam_depart_style = "";
        stair_fp.lobjGet(new object[] { "C", stair_act, "BEAM", beam_mount, "DEPART", "STYLE" }, ref beam_depart_style);

        //arrive
        object[] platform_acts = new object[0];
        if(stair_fp != null)
          stair_fp.dir(new object[] { "C", stair_act + 1 }, ref platform_acts);
        string platform_cons = "";
        if(platform_acts.Length > 0)
          stair_fp.lobjGet(new object[] { "C", stair_act + 1, "CONS" }, ref platform_cons);
        else
          stair_fp.lobjGet(new object[] { "DEFAULT", "PLATFORM", "CONS" }, ref platform_cons);
        DataItem a_join_styles = ath_stair_beam_join_styles(beam_mount, sCONS, "ARRIVE", platform_cons);
        string beam_arrive_style = "";
        stair_fp.lobjGet(new object[] { "C", stair_act, "BEAM", beam_mount, "ARRIVE", "STYLE" }, ref beam_arrive_style);

        // b_side and b_mid write TYPE "S" or "M" for this course only.
        if(key == "b_side")
          stair_fp.lobjSet(new object[] { "C", stair_act, "BEAM", "GIRDER", "TYPE" }, "S");
        else if(key == "b_mid")
          stair_fp.lobjSet(new object[] { "C", stair_act, "BEAM", "GIRDER", "TYPE" }, "M");
        else if(key == "b_left" && "M" == girder_default_type) {
          // When the DEFAULT girder TYPE is "M", the left box edits OFF instead of LEFT. The test
          // reads the default type, not the per-course TYPE set by b_side or b_mid.
          double val = beam_girder_off;
          b_left_tb.getVal(ref val);
          b_left_tb.setVal(val);
          if(val != beam_girder_off)
            stair_fp.lobjSet(new object[] { "C", stair_act, "BEAM", "GIRDER", "OFF" }, val);
        } else if(key == "b_left") {
          // Otherwise the box edits LEFT, saving only when the entered value differs from the
          // stored one.
          double val = beam_girder_left;
          b_left_tb.getVal(ref val);
          b_left_tb.setVal(val);
          if(val != beam_girder_left)
            stair_fp.lobjSet(new object[] { "C", stair_act, "BEAM", "GIRDER", "LEFT" }, val);
        } else if(key == "b_right") {
          double val = beam_girder_right;
          b_right_tb.getVal(ref val);
          b_right_tb.setVal(val);
          if(val != beam_girder_right)
            stair_fp.lobjSet(new object[] { "C", stair_act, "BEAM", "GIRDER", "RIGHT" }, val);
        } else if(key == "is_lin") {
          // The three lead keys write a fixed LEAD value ("LIN", "TRAV" or "STEP") without reading
          // the radio buttons.
          string sval = "LIN";
          stair_fp.lobjSet(new object[] { "C", stair_act, "BEAM", "GIRDER", "LEAD" }, sval);
        } else if(key == "is_trav")
          stair_fp.lobjSet(new object[] { "C", stair_act, "BEAM", "GIRDER", "LEAD" }, "TRAV");
        else if(key == "is_step")
          stair_fp.lobjSet(new object[] { "C", stair_act, "BEAM", "GIRDER", "LEAD" }, "STEP");
        else if(key == "b_bot") {
          // The bottom value follows the same read, echo and compare steps as the other numeric
          // boxes.
          double val = beam_girder_bot;
          b_bot_tb.getVal(ref val);
          b_bot_tb.setVal(val);
          if(val != beam_girder_bot)
            stair_fp.lobjSet(new object[] { "C", stair_act, "BEAM", "GIRDER", "BOT" }, val);
        } else if(key == "depart_style") {
          // The GIRDER pass reads the *5_cb combo boxes, while STRING uses the *6_cb boxes and
          // LADDER the *4_cb boxes. Each combo box's entries must match that mode's filtered key
          // list.
          int idx = depart_style5_cb.SelectedIndex;
          object[] strings = new object[0];
          if(join_styles != null)
            join_styles.getKeyList(ref strings);
          strings = CplArray.Remove<object>(strings, "");
          string sval = "";
          if(strings != null && idx >= 0 && strings.Length > idx)
            sval = (string)strings[idx];
          if(sval != beam_depart_style) {
            stair_fp.lobjSet(new object[] { "C", stair_act, "BEAM", "GIRDER", "DEPART", "STYLE" }, sval);
            stair_fp.lobjSet(new object[] { "C", stair_act, "BEAM", "GIRDER", "DEPART", "PARM" }, null);
          }
        } else if(key == "depart_edit") {
          // A successful edit stores the returned PARM under the GIRDER branch of the given side.
          cpl_stair_style_edit_init(stair_fp, stair_act, "DEPART");
          if(StairStyleEditDlg.ath_stair_style_edit() != null)
            if(Main.cfgGet(new object[] { "*STAIR_STYLE_EDIT*", "PARM" }) != null)
              stair_fp.lobjSet(new object[] { "C", stair_act, "BEAM", "GIRDER", "DEPART", "PARM" }, Main.cfgGet(new object[] { "*STAIR_STYLE_EDIT*", "PARM" }));
        } else if(key == "arrive_style") {
          int idx = arrive_style5_cb.SelectedIndex;
          object[] strings = new object[0];
          if(a_join_styles != null)
            a_join_styles.getKeyList(ref strings);
          strings = CplArray.Remove<object>(strings, "");
          string sval = "";
          if(strings != null && idx >= 0 && strings.Length > idx)
            sval = (string)strings[idx];
          if(sval != beam_arrive_style) {
            stair_fp.lobjSet(new object[] { "C", stair_act, "BEAM", "GIRDER", "ARRIVE", "STYLE" }, sval);
            stair_fp.lobjSet(new object[] { "C", stair_act, "BEAM", "GIRDER", "ARRIVE", "PARM" }, null);
          }
        } else if(key == "arrive_edit") {
          cpl_stair_style_edit_init(stair_fp, stair_act, "ARRIVE");
          if(StairStyleEditDlg.ath_stair_style_edit() != null)
            if(Main.cfgGet(new object[] { "*STAIR_STYLE_EDIT*", "PARM" }) != null)
              stair_fp.lobjSet(new object[] { "C", stair_act, "BEAM", "GIRDER", "ARRIVE", "PARM" }, Main.cfgGet(new object[] { "*STAIR_STYLE_EDIT*", "PARM" }));
        }
      }
      
      else if("LADDER" == beam_mode) {
        // In the LADDER pass only OFF and the join styles can change; the default width and height
        // are read but are not used below.
        string sCONS = "0";

        double default_width = 0;
        stair_fp.lobjGet(new object[] { "DEFAULT", "BEAM", "LADDER", "WIDTH" }, ref default_width);
        double default_height = 0;
        stair_fp.lobjGet(new object[] { "DEFAULT", "BEAM", "LADDER", "HEIGHT" }, ref default_height);

        // The stored ladder offset is the baseline for the "off" comparison.
        double beam_off = 0;
        stair_fp.lobjGet(new object[] { "C", stair_act, "BEAM", "LADDER", "OFF" }, ref beam_off);

        //depart
        object[] floor_acts = new object[0];
        // The depart and arrive lookups are the same as in the GIRDER pass.
        if(stair_fp != null)
          stair_fp.dir(new object[] { "C", stair_act - 1 }, ref floor_acts);
        string floor_cons = "";
        if(floor_acts.Length > 0)
          stair_fp.lobjGet(new object[] { "C", stair_act - 1, "CONS" }, ref floor_cons);
        else
          stair_fp.lobjGet(new object[] { "DEFAULT", "FLOOR", "CONS" }, ref floor_cons);
        DataItem join_styles = ath_stair_beam_join_styles(beam_mount, sCONS, "DEPART", floor_cons);
        string beam_depart_style = "";
        stair_fp.lobjGet(new object[] { "C", stair_act, "BEAM", beam_mount, "DEPART", "STYLE" }, ref beam_depart_style);

        //arrive
        object[] platform_acts = new object[0];
        if(stair_fp != null)
          stair_fp.dir(new object[] { "C", stair_act + 1 }, ref platform_acts);
        string platform_cons = "";
        if(platform_acts.Length > 0)
          stair_fp.lobjGet(new object[] { "C", stair_act + 1, "CONS" }, ref platform_cons);
        else
          stair_fp.lobjGet(new object[] { "DEFAULT", "PLATFORM", "CONS" }, ref platform_cons);
        DataItem a_join_styles = ath_stair_beam_join_styles(beam_mount, sCONS, "ARRIVE", platform_cons);
        string beam_arrive_style = "";
        stair_fp.lobjGet(new object[] { "C", stair_act, "BEAM", beam_mount, "ARRIVE", "STYLE" }, ref beam_arrive_style);

        // OFF is saved only if the value from the text box differs from the stored offset.
        if(key == "off") {
          double val = beam_off;
          off_tb.getVal(ref val);
          off_tb.setVal(val);
          if(val != beam_off)
            stair_fp.lobjSet(new object[] { "C", stair_act, "BEAM", "LADDER", "OFF" }, val);
        } else if(key == "depart_style") {
          // The depart style index comes from depart_style4_cb and is checked against the filtered
          // list.
          int idx = depart_style4_cb.SelectedIndex;
          object[] strings = new object[0];
          if(join_styles != null)
            join_styles.getKeyList(ref strings);
          strings = CplArray.Remove<object>(strings, "");
          string sval = "";
          if(strings != null && idx >= 0 && strings.Length > idx)
            sval = (string)strings[idx];
          if(sval != beam_depart_style){
            stair_fp.lobjSet(new object[] { "C", stair_act, "BEAM", "LADDER", "DEPART", "STYLE" }, sval);
            stair_fp.lobjSet(new object[] { "C", stair_act, "BEAM", "LADDER", "DEPART", "PARM" }, null);
          }
        } else if(key == "depart_edit") {
          cpl_stair_style_edit_init(stair_fp, stair_act, "DEPART");
          if(StairStyleEditDlg.ath_stair_style_edit() != null)
            if(Main.cfgGet(new object[] { "*STAIR_STYLE_EDIT*", "PARM" }) != null)
              stair_fp.lobjSet(new object[] { "C", stair_act, "BEAM", "LADDER", "DEPART", "PARM" }, Main.cfgGet(new object[] { "*STAIR_STYLE_EDIT*", "PARM" }));
        } else if(key == "arrive_style") {
          int idx = arrive_style4_cb.SelectedIndex;
          object[] strings = new object[0];
          if(a_join_styles != null)
            a_join_styles.getKeyList(ref strings);
          strings = CplArray.Remove<object>(strings, "");
          string sval = "";
          if(strings != null && idx >= 0 && strings.Length > idx)
            sval = (string)strings[idx];
          // As in the other modes, a new arrive style clears its PARM.
          if(sval != beam_arrive_style) {
            stair_fp.lobjSet(new object[] { "C", stair_act, "BEAM", "LADDER", "ARRIVE", "STYLE" }, sval);
            stair_fp.lobjSet(new object[] { "C", stair_act, "BEAM", "LADDER", "ARRIVE", "PARM" }, null);
          }
        } else if(key == "arrive_edit") {
          cpl_stair_style_edit_init(stair_fp, stair_act, "ARRIVE");
          if(StairStyleEditDlg.ath_stair_style_edit() != null)
            if(Main.cfgGet(new object[] { "*STAIR_STYLE_EDIT*", "PARM" }) != null)
              stair_fp.lobjSet(new object[] { "C", stair_act, "BEAM", "LADDER", "ARRIVE", "PARM" }, Main.cfgGet(new object[] { "*STAIR_STYLE_EDIT*", "PARM" }));
        }
      }

      // Runs for every key that gets past the guard, including navigation and mode toggles, so the
      // course view and the defaults are refreshed from the values just written.
      ath_stair_course_update(stair_fp, stair_act);
      ath_stair_beam_defaults();
      // The file pointer is closed by reference at the end of the method.
      DtaFilePointer.close(ref stair_fp);
    }

    #endregion
  }
}
