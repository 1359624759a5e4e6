/*
 * Static helpers for bar buttons and bar parameters, dimension position symbols, layer lists,
 * element type tests and plan caption attributes, all reading DataItem trees, DtaFilePointer data
 * and Main lookups. bar_bt_label turns one bar button entry into a tab-separated label, order and
 * material line. barParmGet uses bar_parmp to decide whether to run the bar parameter dialog and
 * reads its result back from the "*BAR_PARM*" configuration entry. dim_pos_sym_lst filters a fixed
 * catalogue of leader and frame symbols by code number and use letter. plan_caption_att,
 * plan_caption_att_name and plan_att_label0 share one set of 18 caption keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Cpl_Net;
using QuavaNorSharp.Basics;

#pragma warning disable 1591

namespace QuavaNorSharp
{
  /// <summary>
  /// ath has only static methods and no fields, so its calls share no state here apart from what
  /// Main keeps, such as the "*BAR_PARM*" configuration entry that barParmGet reads and clears.
  /// </summary>
  public class ath
  {
    /// <summary>
    /// Builds a display line for button bt in group grp of the bar data obj by joining label, order
    /// and material with " \t"; for example, label "Door", order "12" and material "Alu" give "Door
    /// \t12 \tAlu". Which marker key is present under grp/bt decides where label and order come
    /// from. The markers are tested in a fixed order, TOP, FROMGRP, XREF and then FROMOBJ,
    /// otherwise plain LABEL/ORDER entries, and only the first one present is used. Parts that
    /// cannot be read stay empty, so the result still has both separators.
    /// </summary>
    public static string bar_bt_label(DtaFilePointer obj,
                                      string       grp,
                                      string       bt,
                                      string       country)
    {
      // A null pointer returns an empty string without separators, unlike every other path, whose
      // result always contains two tabs.
      if (obj == null) return "";

      string label = "";
      string order = "";
      string mat   = "";

      // The material is read before any branch is chosen and replaced by its country-specific name
      // through Main.matBez only when the MAT entry could be read; the XREF branch later clears it
      // again.
      if (obj.lobjGet(new object[] { grp, bt, "MAT" }, ref mat))
        mat = Main.matBez(mat, country);

      // TOP branch: the TOP value names another entry of the same group, and label and order are
      // both taken from that entry through cpl.bar_bt_label0 and Main.barBtOrder0 with the root
      // item. If the TOP value cannot be read as a string, label and order stay empty.
      if (obj.get(new object[] { grp, bt, "", "TOP" }) != null)
      {
        string top = "";
        if (obj.lobjGet(new object[] { grp, bt, "", "TOP" }, ref top))
        {
          label = cpl.bar_bt_label0(obj, grp, top,
                                    country);

          order = Main.barBtOrder0(obj.get(null), grp, top);
        }
      }
      else if (obj.get(new object[] {grp, bt, "", "FROMGRP" }) != null)
      {
        // FROMGRP branch: LABEL and ORDER are read from the root of obj, not from grp/bt. The
        // entry under the empty-string key is tried first, and the top-level key only if that read
        // fails.
        if (!obj.lobjGet(new object[] {"","LABEL"}, ref label))
          obj.lobjGet("LABEL", ref label);

        label = Main.bezGet(label, country);

        if (!obj.lobjGet(new object[] {"","ORDER"}, ref order))
          obj.lobjGet("ORDER", ref order);
      }
      else if (obj.get(new object[] { grp, bt, "XREF" }) != null)
      {
        // XREF branch: the referenced entry is opened as its own pointer, which the using block
        // disposes on leaving. If opening gives null, label, order and material keep the values
        // they already had.
        using (var xref = DtaFilePointer.lobjOpen(obj.get(new object[] { grp, bt, "XREF" })))
        {
          if (xref != null)
          {
            xref.lobjGet(new object[] {"","LABEL"}, ref label);
            label = Main.bezGet(label, country);

            // An empty localized label is replaced by "???", so the result reads "> ???" rather
            // than a bare "> ".
            if (label.Length == 0) label = "???";

            label = "> " + label;

            xref.lobjGet(new object[] {"","ORDER"}, ref order);

            // Material is dropped for referenced entries, so the line ends with " \t".
            mat = "";
          }
        }
      }
      else if (obj.get(new object[] { grp, bt, "", "FROMOBJ" }) != null)
      {
        // FROMOBJ branch: the GEN entry must exist and be a directory, otherwise label and order
        // stay empty. The order falls back to GEN/BST when GEN/ORDER cannot be read.
        DataItem gen = obj.get(new object[] { grp, bt, "GEN" });

        if (gen != null && gen.isDir())
        {
          label = Main.objLabel(gen, country);

          if (!obj.lobjGet(new object[] { grp, bt, "GEN", "ORDER" }, ref order))
            obj.lobjGet(new object[] { grp, bt, "GEN", "BST" }, ref order);
        }
      }
      else
      {
        // Default branch: label and order come straight from grp/bt, and the label is passed
        // through Main.bezGet for the country even when it was not found.
        obj.lobjGet(new object[] { grp, bt, "LABEL" }, ref label);
        
        label = Main.bezGet(label, country);
        
        obj.lobjGet(new object[] { grp, bt, "ORDER" }, ref order);
      }

      return label + " \t" + order + " \t" + mat;
    }

    //----------------------------------------------------------

    public static DataItem barParmGet(Ename obj)
    {
      // Opens the bar data for obj read-write and starts from the parameters already stored in it
      // through Main.barParm0; parm stays null when there are none. When bar_parmp finds parameter
      // keys and obj is set, the BarParmDlg dialog runs. If the dialog returns true, the result is
      // replaced by the PARM value in the "*BAR_PARM*" entry; otherwise the stored parameters, or
      // null, are returned.
      DtaFilePointer bar = DtaFilePointer.open(DtaType.DWGBAR,
                                               DtaFilePointer.kReadWrite,
                                               obj);

      DataItem parm = null;

      if (Main.barParm0(bar) != null)
        parm = Main.barParm0(bar).get(null);

      if (bar_parmp(bar) && !Ename.isNullOrEmpty(obj))
      {
        Ename cfgObj = new Ename();

        // The configuration remembers which object the last dialog result belongs to. When that
        // object differs from obj, the whole "*BAR_PARM*" entry is cleared before the dialog runs,
        // so a PARM left over from another object is not read afterwards.
        Main.cfgGet(new object[] { "*BAR_PARM*", "OBJ" }, ref cfgObj);

        if (!obj.Equals(cfgObj))
          Main.cfgSet("*BAR_PARM*", null);

        if (QuavaNorSharp.Dialoge.BarParmDlg.ath_bar_parm(obj))
          parm = Main.cfgGet(new object[] { "*BAR_PARM*", "PARM" });
      }

      // The pointer is closed on both paths, after parm has been taken from it.
      DtaFilePointer.close(ref bar);

      return parm;
    }

    /// <summary>
    /// Returns true when the nested object of obj, fetched with lobjGet(null, false), has any of
    /// the keys PLANANG, PA, GLAZING, EXCHG, STRUT or STRETCH, or when Main.barSurfacep accepts it.
    /// A null obj or a missing nested object gives false. The tests short-circuit in the listed
    /// order, so barSurfacep runs only when none of the keys is present.
    /// </summary>
    public static bool bar_parmp(DtaFilePointer obj)
    {
      if (obj == null) return false;

      DtaFilePointer parm = obj.lobjGet(null, false);

      if (parm == null) return false;

      return parm.get("PLANANG") != null ||
             parm.get("PA")      != null ||
             parm.get("GLAZING") != null ||
             parm.get("EXCHG")   != null ||
             parm.get("STRUT")   != null ||
             parm.get("STRETCH") != null ||
             Main.barSurfacep(parm);
    }

    /// <summary>
    /// When bar_parmp holds, the first matching test wins, in the order GLAZING, PLANANG, STRETCH,
    /// STRUT, EXCHG, SURFACE; a bar that passes both the glazing and the strut tests reports
    /// "GLAZING". Returns null when bar_parmp is false or no test matches. The mode tests get obj
    /// itself, while bar_parmp looks at its nested object.
    /// </summary>
    public static string bar_prop_parm_mode(DtaFilePointer obj)
    {
      if (bar_parmp(obj))
      {
        if (Main.barGlazingp(obj)) return "GLAZING";
        if (Main.barPlanangp(obj)) return "PLANANG";
        if (Main.barStretchp(obj)) return "STRETCH";
        if (Main.barStrutp(obj  )) return "STRUT";
        if (Main.barExchgp(obj  )) return "EXCHG";
        if (Main.barSurfacep(obj)) return "SURFACE";
      }

      return null;
    }

    //----------------------------------------------------------

    public static DataItem dim_pos_sym_lst(int n, string app)
    {
      // The catalogue has exactly 30 slots, and each must be filled with one top-level key, the
      // symbol name, because the filter loop below reads the first key of every slot. An empty
      // slot would have no key to read.
      DataItem[] pos = new DataItem[30];

      for (int i = 0; i < pos.Length; i++)
      {
        pos[i] = new DataItem();
      }

      // Each leader name (ATH_LDR_1, _1U, _2, _2U, _3, _3U) is set in two consecutive slots, one
      // with USE "G" and one with USE "P", each with its own SLIDE. Labels come from Main.msgGet,
      // with a German fallback text.
      pos[0].set(new object[] { "ATH_LDR_1", "LABEL" },
                 Main.msgGet("BGLA48", "Einzeilig"));

      pos[0].set(new object[] { "ATH_LDR_1", "SLIDE" },
                                "ATH_POS(ATH_LDR_1G)");

      // CODE lists the n values an entry accepts: one-row leaders take 7, 5, 3 and 1, two-row
      // leaders take 7, 5 and 3, and three-row leaders take only 7.
      pos[0].set(new object[] { "ATH_LDR_1", "CODE" },
                 new int[] { 7, 5, 3, 1 });

      pos[0].set(new object[] { "ATH_LDR_1", "GRP" },
                                "ATH_LDR");

      pos[0].set(new object[] { "ATH_LDR_1", "USE" },
                 new string[] {"G"});

      pos[0].set(new object[] { "ATH_LDR_1", "ROWS" },
                 1);

      // Every leader entry has FRAME 0. Names ending in U set GEN/BASELINE to 1, the others set it
      // to 0.
      pos[0].set(new object[] { "ATH_LDR_1", "GEN", "FRAME" },
                 0);

      pos[0].set(new object[] { "ATH_LDR_1", "GEN", "BASELINE" },
                 0);

      //-------

      pos[1].set(new object[] { "ATH_LDR_1", "LABEL" },
                 Main.msgGet("BGLA31", "Fuehrung einzeilig"));

      pos[1].set(new object[] { "ATH_LDR_1", "SLIDE" },
                                "ATH_POS(ATH_LDR_1)");

      pos[1].set(new object[] { "ATH_LDR_1", "CODE" },
                 new int[] { 7, 5, 3, 1 });

      pos[1].set(new object[] { "ATH_LDR_1", "GRP" },
                                "ATH_LDR");

      pos[1].set(new object[] { "ATH_LDR_1", "USE" },
                 new string[] {"P"});

      pos[1].set(new object[] { "ATH_LDR_1", "ROWS" },
                 1);

      pos[1].set(new object[] { "ATH_LDR_1", "GEN", "FRAME" },
                 0);

      pos[1].set(new object[] { "ATH_LDR_1", "GEN", "BASELINE" },
                 0);

      //-------

      pos[2].set(new object[] { "ATH_LDR_1U", "LABEL" },
                 Main.msgGet("BGLA49", "Einzeilig, unterstrichen"));

      pos[2].set(new object[] { "ATH_LDR_1U", "SLIDE" },
                                "ATH_POS(ATH_LDR_1GU)");

      pos[2].set(new object[] { "ATH_LDR_1U", "CODE" },
                 new int[] { 7, 5, 3, 1 });

      pos[2].set(new object[] { "ATH_LDR_1U", "GRP" },
                                "ATH_LDR_U");

      pos[2].set(new object[] { "ATH_LDR_1U", "USE" },
                 new string[] {"G"});

      pos[2].set(new object[] { "ATH_LDR_1U", "ROWS" },
                 1);

      pos[2].set(new object[] { "ATH_LDR_1U", "GEN", "FRAME" },
                 0);

      pos[2].set(new object[] { "ATH_LDR_1U", "GEN", "BASELINE" },
                 1);

      //-------

      pos[3].set(new object[] { "ATH_LDR_1U", "LABEL" },
                 Main.msgGet("BGLA50", "Fuehrung einzeilig, unterstrichen"));

      pos[3].set(new object[] { "ATH_LDR_1U", "SLIDE" },
                                "ATH_POS(ATH_LDR_1U)");

      pos[3].set(new object[] { "ATH_LDR_1U", "CODE" },
                 new int[] { 7, 5, 3, 1 });

      pos[3].set(new object[] { "ATH_LDR_1U", "GRP" },
                                "ATH_LDR_U");

      pos[3].set(new object[] { "ATH_LDR_1U", "USE" },
                 new string[] {"P"});

      pos[3].set(new object[] { "ATH_LDR_1U", "ROWS" },
                 1);

      pos[3].set(new object[] { "ATH_LDR_1U", "GEN", "FRAME" },
                 0);

      pos[3].set(new object[] { "ATH_LDR_1U", "GEN", "BASELINE" },
                 1);

      //-------

      pos[4].set(new object[] { "ATH_LDR_2", "LABEL" },
                 Main.msgGet("BGLA51", "Zweizeilig"));

      pos[4].set(new object[] { "ATH_LDR_2", "SLIDE" },
                                "ATH_POS(ATH_LDR_2G)");

      pos[4].set(new object[] { "ATH_LDR_2", "CODE" },
                 new int[] { 7, 5, 3 });

      pos[4].set(new object[] { "ATH_LDR_2", "GRP" },
                                "ATH_LDR");

      pos[4].set(new object[] { "ATH_LDR_2", "USE" },
                 new string[] {"G"});

      pos[4].set(new object[] { "ATH_LDR_2", "ROWS" },
                 2);

      pos[4].set(new object[] { "ATH_LDR_2", "GEN", "FRAME" },
                 0);

      pos[4].set(new object[] { "ATH_LDR_2", "GEN", "BASELINE" },
                 0);

      //-------

      pos[5].set(new object[] { "ATH_LDR_2", "LABEL" },
                 Main.msgGet("BGLA32", "Fuehrung zweizeilig"));

      pos[5].set(new object[] { "ATH_LDR_2", "SLIDE" },
                                "ATH_POS(ATH_LDR_2)");

      pos[5].set(new object[] { "ATH_LDR_2", "CODE" },
                 new int[] { 7, 5, 3 });

      pos[5].set(new object[] { "ATH_LDR_2", "GRP" },
                                "ATH_LDR");

      pos[5].set(new object[] { "ATH_LDR_2", "USE" },
                 new string[] {"P"});

      pos[5].set(new object[] { "ATH_LDR_2", "ROWS" },
                 2);

      pos[5].set(new object[] { "ATH_LDR_2", "GEN", "FRAME" },
                 0);

      pos[5].set(new object[] { "ATH_LDR_2", "GEN", "BASELINE" },
                 0);

      //-------

      pos[6].set(new object[] { "ATH_LDR_2U", "LABEL" },
                 Main.msgGet("BGLA52", "Zweizeilig, unterstrichen"));

      pos[6].set(new object[] { "ATH_LDR_2U", "SLIDE" },
                                "ATH_POS(ATH_LDR_2GU)");

      pos[6].set(new object[] { "ATH_LDR_2U", "CODE" },
                 new int[] { 7, 5, 3 });

      pos[6].set(new object[] { "ATH_LDR_2U", "GRP" },
                                "ATH_LDR_U");

      pos[6].set(new object[] { "ATH_LDR_2U", "USE" },
                 new string[] {"G"});

      pos[6].set(new object[] { "ATH_LDR_2U", "ROWS" },
                 2);

      pos[6].set(new object[] { "ATH_LDR_2U", "GEN", "FRAME" },
                 0);

      pos[6].set(new object[] { "ATH_LDR_2U", "GEN", "BASELINE" },
                 1);

      //-------

      pos[7].set(new object[] { "ATH_LDR_2U", "LABEL" },
                 Main.msgGet("BGLA53", "Fuehrung zweizeilig, unterstrichen"));

      pos[7].set(new object[] { "ATH_LDR_2U", "SLIDE" },
                                "ATH_POS(ATH_LDR_2U)");

      pos[7].set(new object[] { "ATH_LDR_2U", "CODE" },
                 new int[] { 7, 5, 3 });

      pos[7].set(new object[] { "ATH_LDR_2U", "GRP" },
                                "ATH_LDR_U");

      pos[7].set(new object[] { "ATH_LDR_2U", "USE" },
                 new string[] {"P"});

      pos[7].set(new object[] { "ATH_LDR_2U", "ROWS" },
                 2);

      pos[7].set(new object[] { "ATH_LDR_2U", "GEN", "FRAME" },
                 0);

      pos[7].set(new object[] { "ATH_LDR_2U", "GEN", "BASELINE" },
                 1);

      //-------

      pos[8].set(new object[] { "ATH_LDR_3", "LABEL" },
                 Main.msgGet("BGLA54", "Dreizeilig"));

      pos[8].set(new object[] { "ATH_LDR_3", "SLIDE" },
                                "ATH_POS(ATH_LDR_3G)");

      pos[8].set(new object[] { "ATH_LDR_3", "CODE" },
                 new int[] { 7 });

      pos[8].set(new object[] { "ATH_LDR_3", "GRP" },
                                "ATH_LDR");

      pos[8].set(new object[] { "ATH_LDR_3", "USE" },
                 new string[] {"G"});

      pos[8].set(new object[] { "ATH_LDR_3", "ROWS" },
                 3);

      pos[8].set(new object[] { "ATH_LDR_3", "GEN", "FRAME" },
                 0);

      pos[8].set(new object[] { "ATH_LDR_3", "GEN", "BASELINE" },
                 0);

      //-------

      pos[9].set(new object[] { "ATH_LDR_3", "LABEL" },
                 Main.msgGet("BGLA33", "Fuehrung dreizeilig"));

      pos[9].set(new object[] { "ATH_LDR_3", "SLIDE" },
                                "ATH_POS(ATH_LDR_3)");

      pos[9].set(new object[] { "ATH_LDR_3", "CODE" },
                 new int[] { 7 });

      pos[9].set(new object[] { "ATH_LDR_3", "GRP" },
                                "ATH_LDR");

      pos[9].set(new object[] { "ATH_LDR_3", "USE" },
                 new string[] {"P"});

      pos[9].set(new object[] { "ATH_LDR_3", "ROWS" },
                 3);

      pos[9].set(new object[] { "ATH_LDR_3", "GEN", "FRAME" },
                 0);

      pos[9].set(new object[] { "ATH_LDR_3", "GEN", "BASELINE" },
                 0);

      //-------

      pos[10].set(new object[] { "ATH_LDR_3U", "LABEL" },
                  Main.msgGet("BGLA55", "Dreizeilig, unterstrichen"));

      pos[10].set(new object[] { "ATH_LDR_3U", "SLIDE" },
                                 "ATH_POS(ATH_LDR_3GU)");

      pos[10].set(new object[] { "ATH_LDR_3U", "CODE" },
                  new int[] { 7 });

      pos[10].set(new object[] { "ATH_LDR_3U", "GRP" },
                                 "ATH_LDR_U");

      pos[10].set(new object[] { "ATH_LDR_3U", "USE" },
                  new string[] {"G"});

      pos[10].set(new object[] { "ATH_LDR_3U", "ROWS" },
                  3);

      pos[10].set(new object[] { "ATH_LDR_3U", "GEN", "FRAME" },
                  0);

      pos[10].set(new object[] { "ATH_LDR_3U", "GEN", "BASELINE" },
                  1);

      //-------

      pos[11].set(new object[] { "ATH_LDR_3U", "LABEL" },
                  Main.msgGet("BGLA56", "Fuehrung dreizeilig, unterstrichen"));

      pos[11].set(new object[] { "ATH_LDR_3U", "SLIDE" },
                                 "ATH_POS(ATH_LDR_3U)");

      pos[11].set(new object[] { "ATH_LDR_3U", "CODE" },
                  new int[] { 7 });

      pos[11].set(new object[] { "ATH_LDR_3U", "GRP" },
                                 "ATH_LDR_U");

      pos[11].set(new object[] { "ATH_LDR_3U", "USE" },
                  new string[] {"P"});

      pos[11].set(new object[] { "ATH_LDR_3U", "ROWS" },
                  3);

      pos[11].set(new object[] { "ATH_LDR_3U", "GEN", "FRAME" },
                  0);

      pos[11].set(new object[] { "ATH_LDR_3U", "GEN", "BASELINE" },
                  1);

      //-------

      pos[12].set(new object[] { "POS_SYM_2", "LABEL" },
                  Main.msgGet("BGLA40", "Abgerundet"));

      // From here the frame symbols come in pairs with distinct names. The plain entry has CODE
      // 3,1 or 3 and the M entry has CODE 7,5 or 7, so a given n selects at most one entry of each
      // pair. All of them accept both uses, "G" and "P", and set neither ROWS nor BASELINE.
      pos[12].set(new object[] { "POS_SYM_2", "SLIDE" },
                                 "ATH_POS(POS_SYM_2)");

      pos[12].set(new object[] { "POS_SYM_2", "CODE" },
                  new int[] { 3, 1 });

      pos[12].set(new object[] { "POS_SYM_2", "GRP" },
                                 "POS_SYM_A");

      pos[12].set(new object[] { "POS_SYM_2", "USE" },
                  new string[] { "G", "P" });

      pos[12].set(new object[] { "POS_SYM_2", "GEN", "FRAME" },
                  6);

      //-------

      pos[13].set(new object[] { "POS_SYM_2M", "LABEL" },
                  Main.msgGet("BGLA40", "Abgerundet"));

      // Each M entry reuses the label message of its plain partner.
      pos[13].set(new object[] { "POS_SYM_2M", "SLIDE" },
                                 "ATH_POS(POS_SYM_2M)");

      pos[13].set(new object[] { "POS_SYM_2M", "CODE" },
                  new int[] { 7, 5 });

      pos[13].set(new object[] { "POS_SYM_2M", "GRP" },
                                 "POS_SYM_A");

      pos[13].set(new object[] { "POS_SYM_2M", "USE" },
                  new string[] { "G", "P" });

      pos[13].set(new object[] { "POS_SYM_2M", "GEN", "FRAME" },
                  6);
      //-------

      pos[14].set(new object[] { "POS_SYM_1", "LABEL" },
                  Main.msgGet("BGLA34", "Abgerundet, geteilt"));

      pos[14].set(new object[] { "POS_SYM_1", "SLIDE" },
                                 "ATH_POS(POS_SYM_1)");

      pos[14].set(new object[] { "POS_SYM_1", "CODE" },
                  new int[] { 3 });

      pos[14].set(new object[] { "POS_SYM_1", "GRP" },
                                 "POS_SYM_AT");

      pos[14].set(new object[] { "POS_SYM_1", "USE" },
                  new string[] { "G", "P" });

      pos[14].set(new object[] { "POS_SYM_1", "GEN", "FRAME" },
                  38);

      //-------

      pos[15].set(new object[] { "POS_SYM_1M", "LABEL" },
                  Main.msgGet("BGLA34", "Abgerundet, geteilt"));

      pos[15].set(new object[] { "POS_SYM_1M", "SLIDE" },
                                 "ATH_POS(POS_SYM_1M)");

      pos[15].set(new object[] { "POS_SYM_1M", "CODE" },
                  new int[] { 7 });

      pos[15].set(new object[] { "POS_SYM_1M", "GRP" },
                                 "POS_SYM_AT");

      pos[15].set(new object[] { "POS_SYM_1M", "USE" },
                  new string[] { "G", "P" });

      pos[15].set(new object[] { "POS_SYM_1M", "GEN", "FRAME" },
                  38);

      //-------

      pos[16].set(new object[] { "POS_SYM_4", "LABEL" },
                  Main.msgGet("BGLA35", "Rechteck"));

      pos[16].set(new object[] { "POS_SYM_4", "SLIDE" },
                                 "ATH_POS(POS_SYM_4)");

      pos[16].set(new object[] { "POS_SYM_4", "CODE" },
                  new int[] { 3, 1 });

      pos[16].set(new object[] { "POS_SYM_4", "GRP" },
                                 "POS_SYM_R");

      pos[16].set(new object[] { "POS_SYM_4", "USE" },
                  new string[] { "G", "P" });

      pos[16].set(new object[] { "POS_SYM_4", "GEN", "FRAME" },
                  5);

      //-------

      pos[17].set(new object[] { "POS_SYM_4M", "LABEL" },
                  Main.msgGet("BGLA35", "Rechteck"));

      pos[17].set(new object[] { "POS_SYM_4M", "SLIDE" },
                                 "ATH_POS(POS_SYM_4M)");

      pos[17].set(new object[] { "POS_SYM_4M", "CODE" },
                  new int[] { 7, 5 });

      pos[17].set(new object[] { "POS_SYM_4M", "GRP" },
                                 "POS_SYM_R");

      pos[17].set(new object[] { "POS_SYM_4M", "USE" },
                  new string[] { "G", "P" });

      pos[17].set(new object[] { "POS_SYM_4M", "GEN", "FRAME" },
                  5);

      //-------

      pos[18].set(new object[] { "POS_SYM_3", "LABEL" },
                  Main.msgGet("BGLA36", "Rechteck, vertikal geteilt"));

      pos[18].set(new object[] { "POS_SYM_3", "SLIDE" },
                                 "ATH_POS(POS_SYM_3)");

      pos[18].set(new object[] { "POS_SYM_3", "CODE" },
                  new int[] { 3 });

      pos[18].set(new object[] { "POS_SYM_3", "GRP" },
                                 "POS_SYM_RV");

      pos[18].set(new object[] { "POS_SYM_3", "USE" },
                  new string[] { "G", "P" });

      pos[18].set(new object[] { "POS_SYM_3", "GEN", "FRAME" },
                  37);

      //-------

      pos[19].set(new object[] { "POS_SYM_3M", "LABEL" },
                  Main.msgGet("BGLA36", "Rechteck, vertikal geteilt"));

      pos[19].set(new object[] { "POS_SYM_3M", "SLIDE" },
                                 "ATH_POS(POS_SYM_3M)");

      pos[19].set(new object[] { "POS_SYM_3M", "CODE" },
                  new int[] { 7 });

      pos[19].set(new object[] { "POS_SYM_3M", "GRP" },
                                 "POS_SYM_RV");

      pos[19].set(new object[] { "POS_SYM_3M", "USE" },
                  new string[] { "G", "P" });

      pos[19].set(new object[] { "POS_SYM_3M", "GEN", "FRAME" },
                  37);

      //-------

      pos[20].set(new object[] { "POS_SYM_5", "LABEL" },
                  Main.msgGet("BGLA37", "Rechteck, horizontal geteilt"));

      pos[20].set(new object[] { "POS_SYM_5", "SLIDE" },
                                 "ATH_POS(POS_SYM_5)");

      pos[20].set(new object[] { "POS_SYM_5", "CODE" },
                  new int[] { 3 });

      pos[20].set(new object[] { "POS_SYM_5", "GRP" },
                                 "POS_SYM_RH");

      pos[20].set(new object[] { "POS_SYM_5", "USE" },
                  new string[] { "G", "P" });

      pos[20].set(new object[] { "POS_SYM_5", "GEN", "FRAME" },
                  21);

      //-------

      pos[21].set(new object[] { "POS_SYM_5M", "LABEL" },
                  Main.msgGet("BGLA37", "Rechteck, horizontal geteilt"));

      pos[21].set(new object[] { "POS_SYM_5M", "SLIDE" },
                                 "ATH_POS(POS_SYM_5M)");

      pos[21].set(new object[] { "POS_SYM_5M", "CODE" },
                  new int[] { 7 });

      pos[21].set(new object[] { "POS_SYM_5M", "GRP" },
                                 "POS_SYM_RH");

      pos[21].set(new object[] { "POS_SYM_5M", "USE" },
                  new string[] { "G", "P" });

      pos[21].set(new object[] { "POS_SYM_5M", "GEN", "FRAME" },
                  21);

      //-------

      pos[22].set(new object[] { "POS_SYM_6", "LABEL" },
                  Main.msgGet("BGLA38", "Kreis"));

      pos[22].set(new object[] { "POS_SYM_6", "SLIDE" },
                                 "ATH_POS(POS_SYM_6)");

      pos[22].set(new object[] { "POS_SYM_6", "CODE" },
                  new int[] { 3, 1 });

      pos[22].set(new object[] { "POS_SYM_6", "GRP" },
                                 "POS_SYM_K");

      pos[22].set(new object[] { "POS_SYM_6", "USE" },
                  new string[] { "G", "P" });

      pos[22].set(new object[] { "POS_SYM_6", "GEN", "FRAME" },
                  2);

      //-------

      pos[23].set(new object[] { "POS_SYM_6M", "LABEL" },
                  Main.msgGet("BGLA38", "Kreis"));

      pos[23].set(new object[] { "POS_SYM_6M", "SLIDE" },
                                 "ATH_POS(POS_SYM_6M)");

      pos[23].set(new object[] { "POS_SYM_6M", "CODE" },
                  new int[] { 7, 5 });

      pos[23].set(new object[] { "POS_SYM_6M", "GRP" },
                                 "POS_SYM_K");

      pos[23].set(new object[] { "POS_SYM_6M", "USE" },
                  new string[] { "G", "P" });

      pos[23].set(new object[] { "POS_SYM_6M", "GEN", "FRAME" },
                  2);

      //-------

      pos[24].set(new object[] { "POS_SYM_7", "LABEL" },
                  Main.msgGet("BGLA39", "Kreis, geteilt"));

      pos[24].set(new object[] { "POS_SYM_7", "SLIDE" },
                                 "ATH_POS(POS_SYM_7)");

      pos[24].set(new object[] { "POS_SYM_7", "CODE" },
                  new int[] { 3 });

      pos[24].set(new object[] { "POS_SYM_7", "GRP" },
                                 "POS_SYM_KH");

      pos[24].set(new object[] { "POS_SYM_7", "USE" },
                  new string[] { "G", "P" });

      pos[24].set(new object[] { "POS_SYM_7", "GEN", "FRAME" },
                  18);

      //-------

      pos[25].set(new object[] { "POS_SYM_7M", "LABEL" },
                  Main.msgGet("BGLA39", "Kreis, geteilt"));

      pos[25].set(new object[] { "POS_SYM_7M", "SLIDE" },
                                 "ATH_POS(POS_SYM_7M)");

      pos[25].set(new object[] { "POS_SYM_7M", "CODE" },
                  new int[] { 7 });

      pos[25].set(new object[] { "POS_SYM_7M", "GRP" },
                                 "POS_SYM_KH");

      pos[25].set(new object[] { "POS_SYM_7M", "USE" },
                  new string[] { "G", "P" });

      pos[25].set(new object[] { "POS_SYM_7M", "GEN", "FRAME" },
                  18);

      //-------

      pos[26].set(new object[] { "POS_SYM_8", "LABEL" },
                  Main.msgGet("BGLA57", "Rhombus"));

      pos[26].set(new object[] { "POS_SYM_8", "SLIDE" },
                                 "ATH_POS(POS_SYM_8)");

      pos[26].set(new object[] { "POS_SYM_8", "CODE" },
                  new int[] { 3, 1 });

      pos[26].set(new object[] { "POS_SYM_8", "GRP" },
                                 "POS_SYM_T");

      pos[26].set(new object[] { "POS_SYM_8", "USE" },
                  new string[] { "G", "P" });

      pos[26].set(new object[] { "POS_SYM_8", "GEN", "FRAME" },
                  3);

      //-------

      pos[27].set(new object[] { "POS_SYM_8M", "LABEL" },
                  Main.msgGet("BGLA57", "Rhombus"));

      pos[27].set(new object[] { "POS_SYM_8M", "SLIDE" },
                                 "ATH_POS(POS_SYM_8M)");

      pos[27].set(new object[] { "POS_SYM_8M", "CODE" },
                  new int[] { 7, 5 });

      pos[27].set(new object[] { "POS_SYM_8M", "GRP" },
                                 "POS_SYM_T");

      pos[27].set(new object[] { "POS_SYM_8M", "USE" },
                  new string[] { "G", "P" });

      pos[27].set(new object[] { "POS_SYM_8M", "GEN", "FRAME" },
                  3);

      //-------

      pos[28].set(new object[] { "POS_SYM_9", "LABEL" },
                  Main.msgGet("BGLA58", "Rhombus, geteilt"));

      pos[28].set(new object[] { "POS_SYM_9", "SLIDE" },
                                 "ATH_POS(POS_SYM_9)");

      pos[28].set(new object[] { "POS_SYM_9", "CODE" },
                  new int[] { 3 });

      pos[28].set(new object[] { "POS_SYM_9", "GRP" },
                                 "POS_SYM_TH");

      pos[28].set(new object[] { "POS_SYM_9", "USE" },
                  new string[] { "G", "P" });

      pos[28].set(new object[] { "POS_SYM_9", "GEN", "FRAME" },
                  19);

      //-------

      pos[29].set(new object[] { "POS_SYM_9M", "LABEL" },
                  Main.msgGet("BGLA58", "Rhombus, geteilt"));

      pos[29].set(new object[] { "POS_SYM_9M", "SLIDE" },
                                 "ATH_POS(POS_SYM_9M)");

      pos[29].set(new object[] { "POS_SYM_9M", "CODE" },
                  new int[] { 7 });

      pos[29].set(new object[] { "POS_SYM_9M", "GRP" },
                                 "POS_SYM_TH");

      pos[29].set(new object[] { "POS_SYM_9M", "USE" },
                  new string[] { "G", "P" });

      pos[29].set(new object[] { "POS_SYM_9M", "GEN", "FRAME" },
                  19);

      //-------

      DataItem lst = new DataItem();

      // An entry is kept only if its USE contains app and its CODE contains n. Both arrays start
      // empty, so an entry missing either key is skipped. For example, n = 1 with app "G" keeps
      // ATH_LDR_1, ATH_LDR_1U, POS_SYM_2, POS_SYM_4, POS_SYM_6 and POS_SYM_8.
      for (int i = 0; i < pos.Length; i++)
      {
        var pos_key_lst = new object[] { };

        if (pos[i] != null)
          pos[i].getKeyList(ref pos_key_lst);

        string[] use = new string[0];
        // pos_key_lst[0] is the slot's only top-level key, the symbol name, and the USE and CODE
        // paths are built from it.
        pos[i].get(new object[] { pos_key_lst[0], "USE" }, ref use);

        int[] code = new int[0];
        pos[i].get(new object[] { pos_key_lst[0], "CODE" }, ref code);

        if (use.Length != 0 && Array.IndexOf(use, app)  != -1 &&
            code.Length != 0 && Array.IndexOf(code, n) != -1)
        {
          // The subtree under the symbol name goes into lst under that same name, so the result
          // maps symbol names directly to their LABEL, SLIDE and other data. Leader pairs share a
          // name, but for one app value only one slot of a pair passes the filter; if both passed,
          // the later set would replace the earlier one.
          DataKey pos_key = new DataKey();

          pos_key.set(new object[] { pos_key_lst[0] });

          DataItem item = pos[i].get(pos_key);

          lst.set(pos_key_lst[0], item);
        }
      }

      // The result is an empty DataItem when nothing matches; n = 2, for example, is in no CODE
      // array.
      return lst;
    }

    //----------------------------------------------------------

    public static string[] dim_pos_layer()
    {
      // Returns all material layers except DEFPOINTS, ASHADE and the layer configured for
      // SYSTEM/AFENSTER, sorted. layer_all is an upper-cased copy kept index-parallel to
      // layer_lay, so the match ignores the case of the stored names while the returned names keep
      // their original case.
      var layer_lay = Main.matLayerAll();

      var layer_all = new string[layer_lay.Length];

      for (int i = 0; i < layer_lay.Length; i++)
      {
        layer_all[i] = layer_lay[i].ToUpper();
      }

      string sys_afenster = "";
      Main.matLayer("SYSTEM", "AFENSTER", ref sys_afenster);

      // These names are compared against upper-cased layer names, so they match only when written
      // in upper case. sys_afenster is used exactly as Main.matLayer returned it.
      string[] rem = new string[] { "DEFPOINTS", "ASHADE", sys_afenster };

      for (int i = 0; i < rem.Length; i++)
      {
        // Only one occurrence of each name is removed. Removing from both arrays keeps them
        // parallel for the next name, and layer_lay loses its entry through the original-case
        // value found at index j.
        if (layer_all.Length != 0 &&
            Array.IndexOf(layer_all, rem[i]) != -1)
        {
          int j = Array.IndexOf(layer_all, rem[i]);

          layer_lay = CplArray.Remove(layer_lay, layer_lay[j]);
          layer_all = CplArray.Remove(layer_all, rem[i]);
        }
      }

      // Array.Sort on strings uses the default, culture-sensitive comparison.
      Array.Sort(layer_lay);

      return layer_lay;
    }

    //----------------------------------------------------------

    public static bool elemTyp(Ename e)
    {
      // Returns true only when the DWGOBJECT data of e has TYPE "ELEM" and no SUBTYPE entry. The
      // && evaluates the TYPE comparison before get("SUBTYPE") overwrites typ, and it skips the
      // SUBTYPE read when TYPE does not match.
      string typ = "";

      DtaFilePointer cmp = DtaFilePointer.open(DtaType.DWGOBJECT,
                                               DtaFilePointer.kReadWrite,
                                               e);

      cmp.get("TYPE", ref typ);

      bool success = typ == "ELEM" && !cmp.get("SUBTYPE", ref typ);

      DtaFilePointer.close(ref cmp);

      return success;
    }

    //----------------------------------------------------------

    public static bool logiElemType(Ename e)
    {
      // Returns true only when Main.objectType reports "ATH_POLY" for e and its DWGOBJECT data has
      // TYPE "LOGI_ELEM". typ is reused for both reads, so the first result is saved in poly
      // before the second read overwrites it.
      string typ = "";

      Main.objectType(e, ref typ);

      bool poly = typ == "ATH_POLY";

      DtaFilePointer cmp = DtaFilePointer.open(DtaType.DWGOBJECT,
                                               DtaFilePointer.kReadWrite,
                                               e);

      cmp.get("TYPE", ref typ);

      bool elem = typ == "LOGI_ELEM";

      DtaFilePointer.close(ref cmp);

      return poly && elem;
    }

    //----------------------------------------------------------

    public static bool objLibPiecesp(string typ)
    {
      // Tests membership in a fixed set of 14 object type names.
      return CplArray.Contains(new string[] {"BAR", "SCORD", "BGR", "PANEL",
                                             "JOIN", "CSHEET", "ESHEET",
                                             "SECTION", "SURFACE", "FRAME",
                                             "RASTER", "EDGE", "WALL", "FRONT"},
                               typ);
    }

    //----------------------------------------------------------

    public static string[,] plan_caption_att()
    {
      // Each row pairs a caption key (column 0) with its attribute tag (column 1). There are 18
      // rows, and the last three use the same text in both columns. A new array is built on every
      // call. plan_att_label0 sets labels under the same 18 keys.
      return new string[,] { { "ORDER",      "AUFTR"       },
                             { "PART",       "TA"          },
                             { "KIND",       "AUSZ"        },
                             { "OBJECT",     "OBJEKT"      },
                             { "ARCHITECT",  "ARCHITEKT"   },
                             { "CONTENT1",   "INHALT1"     },
                             { "CONTENT2",   "INHALT2"     },
                             { "CONTENT3",   "INHALT3"     },
                             { "CONTENT4",   "INHALT4"     },
                             { "CREAT",      "ERST_DATUM"  },
                             { "DRAW",       "GEZ"         },
                             { "SCALE",      "MASST"       },
                             { "CHECK",      "GEPR"        },
                             { "FILE",       "DATEI"       },
                             { "DATE_TIME",  "DATUM_ZEIT"  },
                             { "LAYOUT",     "LAYOUT"      },
                             { "PATH",       "PATH"        },
                             { "TIME",       "TIME"        } };
    }

    /// <summary>
    /// Upper-cases tag and returns the matching key; an attribute tag returns its paired key, and
    /// any other tag is returned upper-cased. For example, "auftr" returns "ORDER". A null tag
    /// throws.
    /// </summary>
    public static string plan_caption_att_name(string tag)
    {
      string name = "";

      var att = plan_caption_att();

      // Splitting the table into two column arrays lets Array.IndexOf search keys and tags
      // separately, with a shared index.
      string[] att_key = new string[att.GetLength(0)];
      string[] att_att = new string[att.GetLength(0)];

      for (int i = 0; i < att.GetLength(0); i++)
      {
        att_key[i] = att[i, 0];
        att_att[i] = att[i, 1];
      }

      // Keys are searched before tags, and the Length checks always pass for the 18-row table. For
      // example, "inhalt2" is not a key but is the tag in row 6, so att_key[6], "CONTENT2", is
      // returned.
      if (att_key.Length != 0 &&
          Array.IndexOf(att_key, tag.ToUpper()) != -1)
      {
        // The key found here equals tag.ToUpper() itself.
        name = att_key[Array.IndexOf(att_key, tag.ToUpper())];
      }
      else if (att_att.Length != 0 &&
          Array.IndexOf(att_att, tag.ToUpper()) != -1)
      {
        name = att_key[Array.IndexOf(att_att, tag.ToUpper())];
      }
      else
      {
        name = tag.ToUpper();
      }

      return name;
    }

    /// <summary>
    /// Maps each of the 18 caption keys to its localized label from Main.msgGet, with a German
    /// fallback text.
    /// </summary>
    public static DataItem plan_att_label0()
    {
      DataItem lst = new DataItem();

      lst.set("ORDER",     Main.msgGet("PLKO09", "Auftrag"));
      lst.set("PART",      Main.msgGet("PLKO10", "Teilauftrag"));
      lst.set("KIND",      Main.msgGet("PLKO11", "Auszug"));
      lst.set("OBJECT",    Main.msgGet("PLKO13", "Objekt"));
      lst.set("ARCHITECT", Main.msgGet("PLKO12", "Architekt"));
      lst.set("CONTENT1",  Main.msgGet("PLKO14", "Inhalt Zeile 1"));
      lst.set("CONTENT2",  Main.msgGet("PLKO15", "Inhalt Zeile 2"));
      lst.set("CONTENT3",  Main.msgGet("PLKO16", "Inhalt Zeile 3"));
      lst.set("CONTENT4",  Main.msgGet("PLKO17", "Inhalt Zeile 4"));
      lst.set("CREAT",     Main.msgGet("PLKO18", "Erstellungsdatum"));
      lst.set("DRAW",      Main.msgGet("PLKO19", "Gezeichnet"));
      lst.set("SCALE",     Main.msgGet("PLKO20", "Massstab/Format"));
      lst.set("CHECK",     Main.msgGet("PLKO21", "Geprueft"));
      lst.set("FILE",      Main.msgGet("PLKO22", "Datei"));
      lst.set("DATE_TIME", Main.msgGet("PLKO23", "Datum, Zeit"));
      lst.set("LAYOUT",    Main.msgGet("PLKO24", "Layout"));
      lst.set("PATH",      Main.msgGet("PLKO25", "Zeichnungspfad"));
      lst.set("TIME",      Main.msgGet("PLKO26", "Zeit"));

      return lst;
    }

    //----------------------------------------------------------

    public static DataItem sn_renumber(DataItem sn_data)
    {
      // Rebuilds sn_data with integer keys 1, 2, 3, ... in the order getKeyList returns the
      // original keys; for example, keys 5, 9 and 12 become 1, 2 and 3. A null input returns null,
      // and an empty input returns an empty DataItem.
      if (sn_data == null) return null;

      DataItem sn_data_renum = new DataItem();

      int sn   = 1;
      var n    = new DataKey();
      var keys = new object[] { };

      sn_data.getKeyList(ref keys);

      for (int i = 0; i < keys.Length; i++)
      {
        n = new DataKey();
        n.set(keys[i]);

        DataItem item = sn_data.get(n);
        // sn advances even when an entry reads back as null, so such an entry leaves a gap in the
        // numbering.
        if (item != null) sn_data_renum.set(sn, item);

        sn++;
      }

      return sn_data_renum;
    }
  }
}

#pragma warning restore 1591
