/*
 * Static helpers for the CAD add-in: label tables for object and leader subtypes, bar cut data
 * read through DtaFilePointer handles, dimension and drawing-template settings kept in the
 * configuration tree, two-dimensional vertex-list geometry, and unique temporary library names.
 * Most methods open a DtaFilePointer on an entity, read or write keyed paths, and close it with
 * DtaFilePointer.close before returning. Configuration read with Main.cfgGet and written with
 * Main.cfgSet is shared state. dwg_bkr_read fills the *DWT* branch that dwg_bkr_layouts reads, and
 * libDwgIsTree caches under *OBJ_DICT_TREE* the mode that libTmpName and objDictLst branch on.
 * bar_cut_classes hands its open pointer to bar_cut_notch to drop notch cuts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Cpl_Net;
using QuavaNorSharp.Basics;
using QuavaNorSharp.Dialoge;



namespace QuavaNorSharp {
// ------------------------------------------------------------

public class cpl {

// ------------------------------------------------------------

public static DataItem ateSubtypes() {
  // Maps each subtype key to its display label. Fixed object types take Main.objTypeLabel. Leader
  // types are copied only when Main.ldrSubtypes has a LABEL under the leader key, and are stored
  // under the renamed keys that objLeaderSubtypes maps back (PANEL becomes PANEL_LDR, GRID becomes
  // GRID_LDR).
  DataItem dat = new DataItem();
  dat.set("BLECH", Main.objTypeLabel("BLECH"));
  dat.set("FOLIE", Main.objTypeLabel("FOLIE"));
  dat.set("SILIKON", Main.objTypeLabel("SILIKON"));
  dat.set("KLOTZ", Main.objTypeLabel("KLOTZ"));
  dat.set("DICHT", Main.objTypeLabel("DICHT"));
  dat.set("REGION", Main.objTypeLabel("REGION"));
  dat.set("HLBZ", Main.objTypeLabel("HLBZ"));
  dat.set("DM", Main.objTypeLabel("DM"));
  dat.set("DIN", Main.objTypeLabel("DIN"));
  dat.set("PIECE", Main.objTypeLabel("DIN"));
  dat.set("FSHEET", Main.objTypeLabel("FSHEET"));
  dat.set("DRILL", Main.objTypeLabel("DRILL"));
  dat.set("EXTR", Main.msgGet("", "Extrusion"));
  DataItem ldst = Main.ldrSubtypes();
  // ss is reset before every lookup so each one starts from an empty string.
  string ss = "";
  if (ldst.get(new object[] {"LDR","LABEL"}, ref ss)) dat.set("LDR", ss);
  ss = "";
  if (ldst.get(new object[] {"PANEL","LABEL"}, ref ss)) dat.set("PANEL_LDR", ss);
  ss = "";
  if (ldst.get(new object[] {"BAR","LABEL"}, ref ss)) dat.set("BAR_LDR", ss);
  ss = "";
  if (ldst.get(new object[] {"BAR_SPLICE","LABEL"}, ref ss)) dat.set("BAR_SPLICE", ss);
  ss = "";
  if (ldst.get(new object[] {"FRONT_PANEL","LABEL"}, ref ss)) dat.set("FRONT_PANEL", ss);
  ss = "";
  if (ldst.get(new object[] {"POS","LABEL"}, ref ss)) dat.set("POS", ss);
  ss = "";
  if (ldst.get(new object[] {"ORDER","LABEL"}, ref ss)) dat.set("ORDER", ss);
  ss = "";
  if (ldst.get(new object[] {"GRID","LABEL"}, ref ss)) dat.set("GRID_LDR", ss);
  ss = "";
  if (ldst.get(new object[] {"GRID_OUTL","LABEL"}, ref ss)) dat.set("GRID_OUTL", ss);
  ss = "";
  if (ldst.get(new object[] {"CSSYM","LABEL"}, ref ss)) dat.set("CSSYM", ss);
  ss = "";
  if (ldst.get(new object[] {"SHEET_UNFOLD","LABEL"}, ref ss)) dat.set("SHEET_UNFOLD", ss);
  ss = "";
  if (ldst.get(new object[] {"BUILD","LABEL"}, ref ss)) dat.set("BUILD_LDR", ss);
  ss = "";
  if (ldst.get(new object[] {"FRONT","LABEL"}, ref ss)) dat.set("FRONT_LDR", ss);
  return dat;
}


/// <summary>
/// Resolves the label of entry grp/bt in bar data, checking the sources in this order: a TOP
/// reference (followed recursively), FROMGRP (the object's own LABEL), XREF (the label of the
/// referenced BAR object), FROMOBJ (the label of the GEN sub-item), and otherwise the entry's own
/// LABEL. The text is translated with Main.bezGet for country. A null obj gives "".
/// </summary>
public static string bar_bt_label0(Cpl_Net.DtaFilePointer obj, string grp, string bt, string country) { 
  string bt_lbl = "";
  if (obj == null) return bt_lbl;
  // TOP is tested first, so when it is present it overrides every other label source of the entry.
  if (obj.get(new object[] {grp,bt,"","TOP"}) != null) { 
    string top = "";
    if (obj.lobjGet(new object[] {grp,bt,"","TOP"}, ref top)) { 
      bt_lbl = cpl.bar_bt_label0(obj, grp,top, country);                       // Achtung REKURSION
    }
  } else {
    if (obj.get(new object[] {grp,bt,"","FROMGRP"}) != null) { 
      // The root-level LABEL path is tried first, then the plain LABEL key.
      if (!obj.lobjGet(new object[] {"","LABEL"}, ref bt_lbl)) obj.lobjGet("LABEL",ref bt_lbl);   
      bt_lbl = Main.bezGet(bt_lbl,country);
    } else { 
      if (obj.get(new object[] { grp,bt,"XREF" })  != null) { 
        DataItem tmp = obj.get(new object[] { grp,bt,"XREF" });
        // Main.ateRefSearch may rewrite tmp by ref. The referenced object is opened only when the
        // search succeeds for type BAR.
        if (tmp != null && Main.ateRefSearch(ref tmp,"BAR")) { 
          // The using block disposes p0 once the label has been read.
          using (DtaFilePointer p0 = DtaFilePointer.lobjOpen(tmp)) {
            if (p0 != null) { 
              p0.lobjGet(new object[] {"","LABEL"},ref bt_lbl);
              bt_lbl = Main.bezGet(bt_lbl,country);
            }
          }
        }
      } else { 
        if (obj.get(new object[] {grp,bt,"","FROMOBJ"}) != null) { 
          DataItem from_obj = obj.get(new object[] {grp,bt,"GEN"});
          // Main.objLabel is used only when GEN is a directory item; otherwise bt_lbl stays "".
          if (from_obj != null && from_obj.isDir()) bt_lbl = Main.objLabel(from_obj, country);
        } else { 
          obj.lobjGet(new object[] { grp,bt,"LABEL" },ref bt_lbl);
          bt_lbl = Main.bezGet(bt_lbl,country);
        }
      }
    }
  }
  return bt_lbl;
}


/// <summary>
/// Collects the distinct CUT codes of all entries in the BT, ZZ and UG sections of a bar. obj may
/// be a string (a library or ate reference, or an ATH_BAR dictionary name), an Ename, or a
/// DataItem. Any other type, or a bar that cannot be opened, gives an empty list. With all false,
/// codes that bar_cut_notch reports as notches are removed. The result is sorted.
/// </summary>
public static List<string> bar_cut_classes(object obj, bool all) {
  List<string> cuts = new List<string>();
  if (obj == null) return cuts;
  DtaFilePointer p0 = null;
  string s0; Ename e0;
  // The type is matched exactly with GetType, so only these concrete types select a branch.
  if (obj.GetType()==typeof(string)) {
    s0 = (string)obj;
    // Among reference strings, a library reference opens as BAR_LREF and an ate reference as
    // BAR_AREF. Any other reference leaves p0 null and returns an empty list.
    if (Main.lobjRefp(s0)) {
      if (Main.libRefp(s0)) p0 = DtaFilePointer.open(DtaType.BAR_LREF,DtaFilePointer.kRead,s0);
      else if (Main.ateRefp(s0)) p0 = DtaFilePointer.open(DtaType.BAR_AREF,DtaFilePointer.kRead,s0);
    } else if (Main.dictDir("ATH_BAR").Contains(s0))  { 
      e0 = Main.dictObj(new string[] {"ATH_BAR", s0});
      // The dictionary entry is used only when both handle parts are nonzero.
      if (e0 != null && e0.e0 != 0 && e0.e1 != 0) p0 = DtaFilePointer.open(DtaType.BAR_TMP,DtaFilePointer.kRead,e0);
    }
  } else if (obj.GetType()==typeof(Ename)) {
    e0 = (Ename)obj;
    // A reference entity is read directly. Otherwise its BAR_DEF data decides where the bar data
    // lives.
    if (Main.lobjRefp(e0)) p0 = DtaFilePointer.open(DtaType.BAR_TMP,DtaFilePointer.kRead,e0);
    else { 
      DtaFilePointer dta = DtaFilePointer.open(DtaType.BAR_DEF,DtaFilePointer.kRead,e0);
      string type = ""; 
      if (dta.get("TYPE", ref type) && type=="BAR")  { 
        DtaFilePointer special = DtaFilePointer.open(DtaType.BAR_TMP,DtaFilePointer.kRead, e0);
        object[] values = new object[0];
        // A non-empty XR branch takes precedence. Otherwise NAME is used, either as a string
        // naming an ATH_BAR dictionary entry or as an Ename.
        if (special.dir("XR", ref values) && values.Length > 0) {
          p0 = DtaFilePointer.open(DtaType.BAR_TMP,DtaFilePointer.kRead,e0,"XR");
        } else {
          string name = "";
          Ename e1 = new Ename();
          if (dta.get("NAME", ref name))  { 
            if (Main.dictDir("ATH_BAR").Contains(name)) {
              e1 = Main.dictObj(new string[] {"ATH_BAR", name});
              if (e1 != null && e1.e0 != 0 && e1.e1 != 0) p0 = DtaFilePointer.open(DtaType.BAR_TMP,DtaFilePointer.kRead,name);   
            }
          } else if (dta.get("NAME", ref e1)) { 
            p0 = DtaFilePointer.open(DtaType.BAR_TMP,DtaFilePointer.kRead,e1);                 
          }
        }
        DtaFilePointer.close(ref special);
      }
      DtaFilePointer.close(ref dta);
    }
  } else if (obj.GetType()== typeof(DataItem)) {
    p0 = DtaFilePointer.open(DtaType.EXTR,DtaFilePointer.kRead,(DataItem)obj);
  }
  if (p0==null) return cuts;
    // Sections are scanned in the order BT, ZZ, UG. Empty CUT values are skipped, and each code is
    // added once.
    foreach (string s in new string[] {"BT","ZZ","UG"}) {
    object[] k = new object[0];
    p0.dir(s, ref k);
    foreach (object i in k) {
      string cut = "";
      if (p0.lobjGet(new object[] {s,i,"CUT"}, ref cut) && cut!="")
      if (!cuts.Contains(cut)) cuts.Add(cut);
    }
  }
  // Notch codes are removed before sorting, so the final order does not depend on the section
  // order.
  if (!all) foreach (string str in cpl.bar_cut_notch(p0).Keys) cuts.Remove(str);
  DtaFilePointer.close(ref p0);
  cuts.Sort();
  return cuts;
}


/// <summary>
/// Uses the same opening rules as bar_cut_classes and also accepts an already open DtaFilePointer.
/// It returns the notch cuts as a sorted map from cut code to the label of an entry that carries
/// SUBTRACT. A first pass collects the distinct codes, and a second pass keeps only those whose
/// entries subtract.
/// </summary>
public static SortedList<string, string> bar_cut_notch(object obj) {
  SortedList<string, string> cuts = new SortedList<string,string>();
  if (obj == null) return cuts;
  DtaFilePointer p0 = null;
  List<string> names;
  string s0; Ename e0;
  if (obj.GetType()==typeof(string)) {
    s0 = (string)obj;
    if (Main.lobjRefp(s0)) {
      if (Main.libRefp(s0)) p0 = DtaFilePointer.open(DtaType.BAR_LREF,DtaFilePointer.kRead,s0);
      else if (Main.ateRefp(s0)) p0 = DtaFilePointer.open(DtaType.BAR_AREF,DtaFilePointer.kRead,s0);
    } else if (Main.dictDir("ATH_BAR").Contains(s0))  { 
      e0 = Main.dictObj(new string[] {"ATH_BAR", s0});
      if (e0 != null && e0.e0 != 0 && e0.e1 != 0) p0 = DtaFilePointer.open(DtaType.BAR_TMP,DtaFilePointer.kRead,e0);
    }
  } else if (obj.GetType()==typeof(Ename)) {
    e0 = (Ename)obj;
    if (Main.lobjRefp(e0)) p0 = DtaFilePointer.open(DtaType.BAR_TMP,DtaFilePointer.kRead,e0);
    else { 
      DtaFilePointer dta = DtaFilePointer.open(DtaType.BAR_DEF,DtaFilePointer.kRead,e0);
      string type = ""; 
      if (dta.get("TYPE", ref type) && type=="BAR")  { 
        DtaFilePointer special = DtaFilePointer.open(DtaType.BAR_TMP,DtaFilePointer.kRead, e0);
        object[] values = new object[0];
        if (special.dir("XR", ref values) && values.Length > 0) {
          p0 = DtaFilePointer.open(DtaType.BAR_TMP,DtaFilePointer.kRead,e0,"XR");
        } else {
          string name = "";
          Ename e1 = new Ename();
          if (dta.get("NAME", ref name))  { 
            if (Main.dictDir("ATH_BAR").Contains(name)) {
              e1 = Main.dictObj(new string[] {"ATH_BAR", name});                             // check if target exists, otherwise embedded
              if (e1 != null && e1.e0 != 0 && e1.e1 != 0) p0 = DtaFilePointer.open(DtaType.BAR_TMP,DtaFilePointer.kRead,name);   
            }
          } else if (dta.get("NAME", ref e1)) { 
            p0 = DtaFilePointer.open(DtaType.BAR_TMP,DtaFilePointer.kRead,e1);                 
          }
        }
        DtaFilePointer.close(ref special);
      }
      DtaFilePointer.close(ref dta);
    }
  } else if (obj.GetType()== typeof(DataItem)) {
    p0 = DtaFilePointer.open(DtaType.EXTR,DtaFilePointer.kRead,(DataItem)obj);
  } else if (obj.GetType()==typeof(DtaFilePointer)) {
    p0 = (DtaFilePointer)obj;
  }
  // The pointer is closed at the end even when the caller passed it in.
  if (p0==null) return cuts;
  names = new List<string>();
  foreach (string s in new string[] { "BT","ZZ","UG" }) { 
    object[] k = new object[0];
    p0.dir(s, ref k);
    foreach (object i in k) {
      string cut = "";
      if (p0.lobjGet(new object[] {s,i,"CUT"}, ref cut) && cut!="")
      if (!names.Contains(cut)) names.Add(cut);
    }
  }
  // The keys are unique because names was de-duplicated, so Add does not meet an existing key.
  foreach (string str in names) cuts.Add(str,"");
  foreach (string s in new string[] { "BT","ZZ","UG" }) { 
    object[] k = new object[0];
    p0.dir(s, ref k);
    foreach (object i in k) {
      string cut = "";
      p0.lobjGet(new object[] {s,i,"CUT"}, ref cut);
      // A code stays in the map only if every entry that carries it has SUBTRACT true. The first
      // non-subtracting entry removes it, and later entries fail ContainsKey. The value is the
      // label of the last subtracting entry.
      if (cuts.ContainsKey(cut)) {
        bool sub = false;
        p0.lobjGet(new object[] {s,i,"SUBTRACT"}, ref sub);
        if (cut!="" & sub) {
          // "-1" is passed as the country argument to ath.bar_bt_label.
          string str = ath.bar_bt_label(p0, s, i.ToString(),"-1");
          str = str + "\t" + cut;
          // Appending a tab and the cut, then splitting, keeps the label text before its first
          // tab. "Notch\tX" gives "Notch", and an empty label gives "".
          str = str.Split('\t')[0].Trim();
          cuts[cut] = str;
        } else cuts.Remove(cut);
      }
    }
  }
  DtaFilePointer.close(ref p0);
  return cuts;
}


/// <summary>
/// Stores cut in data and clears settings that do not apply to that cut. The rules are: ORIG and
/// SOURCE are always cleared; NOTCH is kept only for S and Z; RECT, UNION and GROUP are kept only
/// for S, Z, 0 and 1; CUTLINE and SHADOW are kept only for Z.
/// </summary>
public static void bar_cut_data_set(DataItem data, string cut) { 
  if (data == null) return;
  data.set("CUT",cut);
  double[] d0 = new double[1];
  data.get("OFF", ref d0);
  // For a single-character cut found in "01G/<N", only the first OFF value is kept, so cut "G"
  // with OFF {5,7} becomes {5}. Other cuts keep OFF as read.
  data.set("OFF", "01G/<N".Contains(cut) && cut.Length == 1 ? new double[] { d0[0] } : d0);
  data.set("ORIG", null);
  data.set("SOURCE", null);
  if (!(cut == "S" || cut == "Z")) data.set("NOTCH", null);
  if (!(cut.Length == 1 && "SZ01".Contains(cut))) {
    data.set("RECT", null);
    data.set("UNION", null);
    data.set("GROUP", null);
  }
  string mode = "FACADE";
  data.get("MODE",ref mode);
  // Modes are taken before CUTLINE is cleared, so they reflect the incoming data. MODE defaults to
  // FACADE. If that mode is not allowed, the first allowed mode is used, or null when none is
  // allowed. For example, cut "0" allows BASIC and AXIS, so FACADE becomes BASIC.
  CplMap_Unsorted<string,string> modes = bar_cutline_modes(cut, data.get("CUTLINE")!=null);
  if (!modes.Keys.Contains(mode)) mode = modes.Count > 0? modes.Keys[0] : null;
  data.set("MODE",mode);
  // Only Z keeps CUTLINE and SHADOW. A Z cut without SHADOW gets 1.
  if (cut != "Z") {
    data.set("CUTLINE", null);
    data.set("SHADOW", null);
    return;
  } else if (data.get("SHADOW") == null) data.set("SHADOW", 1);
}


/// <summary>
/// Builds the data for cut on an empty item. For example, "Z" yields MODE FACADE and SHADOW 1.
/// </summary>
public static DataItem bar_cut_data_set(string cut) { 
  DataItem data = new DataItem();
  bar_cut_data_set(data,cut);
  return data;
}


/// <summary>
/// Lists the allowed modes per cut. Z allows BASIC and FACADE, plus SPECIFIC when a cutline exists.
/// S allows BASIC and FACADE only with a cutline. 0 allows BASIC and AXIS. 1 allows BASIC, AXIS and
/// GLASS. BASIC is added first in every non-empty case.
/// </summary>
public static CplMap_Unsorted<string, string> bar_cutline_modes(string cut, bool cutline) { 
  CplMap_Unsorted<string,string> mode = new CplMap_Unsorted<string, string>();
  // Contains is a substring test, so "" passes this guard but matches no branch and yields an
  // empty map.
  if (!"ZS01".Contains(cut)) return mode;
  if (cut == "Z" || (cut == "S" & cutline) || cut == "0" || cut == "1") { 
    mode.Add("BASIC", Main.msgGet("ATH_BAR_156","Basis"));
  }
  if (cut == "Z" || (cut == "S" & cutline))  mode.Add("FACADE", Main.msgGet("ATH_BAR_157","Fassade"));
  if (cut == "Z" & cutline)  mode.Add("SPECIFIC", Main.msgGet("ATH_BAR_158","Extern"));
  if (cut == "0" || cut == "1") mode.Add("AXIS", Main.msgGet("ATH_BAR_160","Achse"));
  if (cut == "1") mode.Add("GLASS", Main.msgGet("ATH_BAR_159","Füllung"));
  return mode;
}


/// <summary>
/// Returns the BLK entity of dimension e when it is non-empty and is either an INSERT with a
/// dimension block or e carries BAR_DEF data. In every other case it returns null. Both pointers
/// are closed before the test.
/// </summary>
public static Ename dimBlkLdrp(Ename e) {
  DtaFilePointer p = DtaFilePointer.open(DtaType.DIMENSION,DtaFilePointer.kReadWrite,e,null);
  DataItem dimgen = p.get((object)null);
  Ename blk = new Ename();
  dimgen.get("BLK", ref blk);
  bool hasBlk = !Ename.isNullOrEmpty(blk);
  string type = "";
  Main.objectType(blk, ref type);
  bool isDimInsert = type=="INSERT"  && !Ename.isNullOrEmpty(Main.dimBlkGet(blk));
  DtaFilePointer d = DtaFilePointer.open(DtaType.BAR_DEF,DtaFilePointer.kReadWrite,e,null);
  bool hasBarDef = d!=null;
  DtaFilePointer.close(ref p);
  DtaFilePointer.close(ref d);
  if (!(hasBlk && (isDimInsert || hasBarDef))) return null;
  else return blk; 
}


/// <summary>
/// Generates the text lines of a dimension object for each country and returns a map from country
/// to lines, holding only countries with text. For an INSERT with a dimension block, the BLK_LDR
/// branch of the block's data is used, and its TYPE is written when missing. Otherwise the BAR_DEF
/// root of e is used. gen1 entries then override the stored values.
/// </summary>
public static DataItem dimBlkTxt(Ename e, DataItem gen1, string[] countries) {
  // Sorting puts duplicates next to each other, and the backward loop removes them without
  // skipping indices: {"D","EN","D"} becomes {"D","D","EN"}, then {"D","EN"}. The caller's array
  // is sorted in place, but RemoveAt returns a new array.
  Array.Sort(countries);
  for (int i = countries.Length-1; i >= 0; i--) { 
    if (i > 0 && countries[i]==countries[i-1]) countries = countries.RemoveAt(i);
  }
  string type = "";
  Main.objectType(e, ref type);
  DataItem new1 = new DataItem();
  Ename blk = Main.dimBlkGet(e);
  if (type=="INSERT" && !Ename.isNullOrEmpty(blk))  {    
    DtaFilePointer p1 = DtaFilePointer.open(DtaType.BAR_TMP,DtaFilePointer.kReadWrite,blk);
    if (p1.get(new object[] { "BLK_LDR", "TYPE" }) == null) p1.set(new object[] { "BLK_LDR", "TYPE" }, "BLK_LDR");
    new1 = p1.get("BLK_LDR");
    DtaFilePointer.close(ref p1);
  } else {  
    DtaFilePointer p1 = DtaFilePointer.open(DtaType.BAR_DEF,DtaFilePointer.kReadWrite,e);
    new1 = p1.get((object)null);  
    DtaFilePointer.close(ref p1);
  }
  if (new1==null) new1 = new DataItem();
  if (ath.elemTyp(e)) new1.set("VL", Main.gEVl(e,false));
  // These text keys are cleared so that only gen1 can supply them.
  foreach (string key in new string[] { "TXTGEN", "TXTSEQU", "TXTLINE", "PREFIX", "SUFFIX", "XTXT3", "XTXT4", "XTXT5", "XTXT6"}) {
    new1.set(key, null);
  }    
  object[] keys = new object[0];
  gen1.getKeyList(ref keys);
  foreach (string key in keys) {
    new1.set(key,gen1.get(key));
  }

         DataItem data = new DataItem();
  if (new1!=null) foreach (string cnt in countries) { 
    type = "";
    new1.get("TYPE",ref type);
    string subtype = "";
    new1.get("SUBTYPE",ref subtype);
    string[] txt = new string[0];
    // UNFOLD, BUILD and FRONT types always use Main.objTxtGen. Otherwise a TAG subtype takes
    // Main.dimObjTagTxt, which does not depend on cnt.
    if (new string[] { "UNFOLD", "BUILD", "FRONT" }.Contains(type)) Main.objTxtGen(ref txt, new1,Main.lunits(),false,cnt);
    else if (subtype=="TAG") txt = Main.dimObjTagTxt(e,gen1);
    else Main.objTxtGen(ref txt,new1,Main.lunits(),false,cnt);
    if (txt.Length>0) data.set(cnt,txt);
  }
  return data;
}


/// <summary>
/// The list index is the precision. Metric index n has n decimal places, so 3 gives "0.000".
/// Imperial index n is a 1/2^n inch fraction, so 3 gives 1/8".
/// </summary>
public static string[] dim_dec_lst(bool is_imp) {
  string[] lst = null;
  if (is_imp) lst = new string[] {"0'-0\"","0'-0 1/2\"","0'-0 1/4\"","0'-0 1/8\"","0'-0 1/16\"","0'-0 1/32\"","0'-0 1/64\"","0'-0 1/128\"","0'-0 1/256\"" };
  else lst = new string[] {"0","0.0","0.00","0.000","0.0000","0.00000","0.000000","0.0000000","0.00000000"};
  return lst;
}


/// <summary>
/// Keys are the separator characters. Each value shows the quoted character followed by its
/// localized name.
/// </summary>
public static DataItem dim_dsep_lst() { 
  DataItem dsep = new DataItem();
  string str = "\".\"" + " (" + Main.msgGet("CPL_DIM_021","Punkt") + ")";
  dsep.set(".",str);
  str = "\",\"" + " (" + Main.msgGet("CPL_DIM_022","Komma") + ")";
  dsep.set(",",str);
  str = "\" \"" + " (" + Main.msgGet("CPL_DIM_023","Leerzeichen") + ")";
  dsep.set(" ",str);
  return dsep;
}


/// <summary>
/// Reads the DIM_MODE setting for asz and the key path. If it is missing, the empty-asz entry is
/// tried next. If that is also missing, OFFS defaults to 150.0, MAT defaults to the default
/// material, and other keys get an empty item. The result is written back and read again, so the
/// caller gets the stored copy. An empty key array becomes {""}.
/// </summary>
public static DataItem dim_mode_get(string asz, string[] key) {
  asz = asz.Length>0 ? asz : "";
  key = key.Length!= 0 ? key : new string[] { ""};
  string[] all_mats = new MatMgr().matExAll();
  string[] cfg_mat = new string[0];
  string default_mat = "";
  // The default material is the configured string, or else the first element of a configured
  // array. A known material is passed through Main.matSubst. An unknown one is replaced by the
  // first material of MatMgr, so "X" with materials {"A","B"} gives "A".
  if (!Main.cfgGet(new object[] {"*ATL_SYS*","MAT"}, ref default_mat)) Main.cfgGet(new object[] {"*ATL_SYS*","MAT"}, ref cfg_mat);
  default_mat = cfg_mat.Length>0 ? cfg_mat[0] : default_mat;
  if (all_mats.Contains(default_mat)) default_mat = Main.matSubst(default_mat);
  else if (all_mats.Length > 0) default_mat = all_mats[0];
  // The path is DIM_MODE, asz, then the key elements. For example, asz "A1" with key {"OFFS"}
  // gives {"DIM_MODE","A1","OFFS"}.
  object[] value = new object[key.Length+2];
  value[0] = "DIM_MODE";
  value[1] = asz;
  for (int i = 0; i < key.Length; i++) value[i + 2] = key[i];

  DataItem dat = Main.cfgGet(value);
  if (dat==null) dat = Main.cfgGet(new object[] {"DIM_MODE","",key});
  if (dat==null) {
    dat = new DataItem();
    if (key[0]=="OFFS") dat.set((object)null, 150.0);
    else if (key[0]=="MAT") dat.set((object)null, default_mat); 
  }
  value = new object[key.Length+2];
  value[0] = "DIM_MODE";
  value[1] = asz;
  for (int i = 0; i < key.Length; i++) value[i + 2] = key[i];
  // The write-back stores any default, so the next call finds the value in the first lookup.
  Main.cfgSet(value, dat);
  return Main.cfgGet(value);
}


/// <summary>
/// Nine anchor keys are built from a row letter (T, C, B) and a column letter (L, C, R), plus "00"
/// for the origin, each with a localized label.
/// </summary>
public static DataItem dl_vl_base() {
  DataItem db = new DataItem();
  db.set("TL",Main.msgGet("CPL163","oben links"));
  db.set("TC",Main.msgGet("CPL164","oben mitte"));
  db.set("TR",Main.msgGet("CPL165","oben rechts"));
  db.set("CL",Main.msgGet("CPL166","mitte links"));
  db.set("CC",Main.msgGet("CPL167","zentriert"));
  db.set("CR",Main.msgGet("CPL168","mitte rechts"));
  db.set("BL",Main.msgGet("CPL169","unten links"));
  db.set("BC",Main.msgGet("CPL170","unten mitte"));
  db.set("BR",Main.msgGet("CPL171","unten rechts"));
  db.set("00",Main.msgGet("","0,0"));
  return (db);
}


public static string[] dwg_bkr_layouts(string dwt) {
  DataItem layout = Main.cfgGet(new object[] {"*DWT*",dwt,"LAYOUT"});
  object[] idx = new object[0];
  if (layout!=null) layout.getKeyList(ref idx);
  string[] str_idx = new string[0];
  for (int i = 0; i < idx.Length; i++) { 
    if ((string)idx[i]!="Model") str_idx = str_idx.Append((string)idx[i]);
  }
  return str_idx;
}


public static DataItem dwg_bkr_scales(string dwt) { 
  return Main.cfgGet(new object[] {"*DWT*",dwt,"SCALES"});
}


/// <summary>
/// Fills the *DWT* branch for template dwt from the drawing at dwt_path, but only when that branch
/// is still empty, so repeat calls do nothing. It copies the DIMENSION values into HEADER and
/// ensures DIMTXT. Then, for each layout, a block whose name starts with ATH_FRAME and has
/// attributes becomes FRAME, and one starting with SCHRIFT or LEGEND becomes CAPTION. Each
/// attribute is stored under its normalized name with TAG, LABEL and VALUE.
/// </summary>
public static void dwg_bkr_read(string dwt, string dwt_path) { 
  DataItem table = Main.cfgGet(new object[] {"*DWT*",dwt});
  object[] idx = new object[0];
  if (table!=null) table.getKeyList(ref idx);
  if (idx.Length==0) {  
    DataItem info = Main.dwgInfo(dwt_path);
    if (info!=null) Main.cfgSet(new object[] {"*DWT*",dwt},info);
    info = Main.cfgGet(new object[] {"*DWT*",dwt, "DIMENSION" });
    idx = new object[0];
    if (info!=null) info.getKeyList(ref idx);
    foreach (object i in idx) { 
      object val = new object();
      if (Main.cfgGet(new object[] {"*DWT*",dwt,"DIMENSION",i}, ref val))  {
        Main.cfgSet(new object[] {"*DWT*",dwt,"HEADER",i},val);     
      }
    }
    // double.MaxValue marks "not found". DIMTXT from the system variable is stored only when
    // HEADER has none and the variable returned another value.
    double dimtxt = double.MaxValue;
    if (!Main.cfgGet(new object[] {"*DWT*",dwt,"HEADER","DIMTXT" },ref dimtxt)) {
      dimtxt = (double)Main.acadGetVar("dimtxt");
      if (dimtxt!=double.MaxValue) Main.cfgSet(new object[] { "*DWT*",dwt,"HEADER","DIMTXT" },dimtxt);
    }
    info = Main.cfgGet(new object[] {"*DWT*",dwt,"LAYOUT"});
    idx = new object[0];
    if (info!=null) info.getKeyList(ref idx);
    // foreach evaluates idx once, so reassigning idx for the block keys does not change the layout
    // loop.
    foreach (string i in idx) { 
      bool flag = false;
      info = Main.cfgGet(new object[] { "*DWT*",dwt,"LAYOUT", i,"BLOCK"});
      idx = new object[0];
      if (info!=null) info.getKeyList(ref idx);
      foreach (string j in idx) { 
        flag = false;
        if (j.ToUpper().StartsWith("ATH_FRAME")) flag = true;
        DataItem att = Main.cfgGet(new object[] {"*DWT*",dwt, "LAYOUT",i,"BLOCK",j,"ATT"});
        object[] attKeys = new object[0];
        if (att!=null) att.getKeyList(ref attKeys);
        bool hasAtts = attKeys.Length != 0;
        if (j.Length>0 & flag & hasAtts) { 
          // FRAME/ATT is cleared before it is filled. When several matching blocks have
          // attributes, the last one processed determines NAME and ATT.
          Main.cfgSet(new object[] { "*DWT*",dwt, "LAYOUT", i,"FRAME","NAME" },(object)j);
          Main.cfgSet(new object[] { "*DWT*",dwt, "LAYOUT", i,"FRAME","ATT" },null);
          foreach (string key in attKeys)  { 
            string sValue = "";
            Main.cfgGet(new object[] {"*DWT*",dwt,"LAYOUT", i,"BLOCK", j, "ATT", key,"VALUE" },ref sValue);
            string sPrompt = "";
            Main.cfgGet(new object[] { "*DWT*",dwt,"LAYOUT", i,"BLOCK", j, "ATT", key,"PROMPT" },ref sPrompt);
            string name = "";
            // The ATH_PATH_PL tag maps to PATH_FULL. Other tags are named by
            // ath.plan_caption_att_name.
            if (key.ToUpper() == "ATH_PATH_PL") name = "PATH_FULL";
            else name = ath.plan_caption_att_name(key);                              // only name
            string sLabel = "";
            DataItem tmp = ath.plan_att_label0();
            if (tmp!=null) tmp.get(name,ref sLabel);
            if (sLabel.Length == 0) {
              sPrompt = sPrompt.Replace(":","");
              sPrompt = sPrompt.Trim();
            }
            // Without an entry in the label table, the raw attribute tag becomes the label.
            if (sLabel.Length == 0) sLabel = key;
            // An attribute value of "_" is stored as empty.
            if (sValue=="_") sValue = "";
            Main.cfgSet(new object[] { "*DWT*",dwt,"LAYOUT", i,"FRAME","ATT",name, "TAG" },key);
            Main.cfgSet(new object[] { "*DWT*",dwt,"LAYOUT", i,"FRAME","ATT",name, "LABEL" }, sLabel);
            Main.cfgSet(new object[] { "*DWT*",dwt,"LAYOUT", i,"FRAME","ATT",name, "VALUE" }, sValue);
          }
        }
        // The length checks keep Substring within range. Together with ToUpper, this makes the
        // prefix test case-insensitive.
        if ((j.Length>=7 && j.ToUpper().Substring(0,7)=="SCHRIFT") || (j.Length>=6 && j.ToUpper().Substring(0,6)=="LEGEND")) {
          flag = true;
        } else flag = false;
        att = Main.cfgGet(new object[] {"*DWT*",dwt,"LAYOUT",i,"BLOCK",j,"ATT"} );
        attKeys = new object[0];
        if (att!=null) att.getKeyList(ref attKeys);
        hasAtts = attKeys.Length!=0;
        if (j.Length>0 & flag & hasAtts) {
          // The CAPTION branch follows the same rules as FRAME, and the last matching block wins.
          Main.cfgSet(new object[] {"*DWT*",dwt, "LAYOUT", i, "CAPTION","NAME" },(object)j);
          Main.cfgSet(new object[] {"*DWT*",dwt, "LAYOUT", i, "CAPTION","ATT" },null);
          foreach (string key in attKeys) {
            string sValue = "";
            Main.cfgGet(new object[] { "*DWT*",dwt, "LAYOUT", i, "BLOCK",j,"ATT", key,"VALUE" },ref sValue);
            string sPrompt = "";
            Main.cfgGet(new object[] { "*DWT*",dwt, "LAYOUT", i,"BLOCK",j, "ATT", key,"PROMPT" },ref sPrompt);
            string name = ath.plan_caption_att_name(key);
            string sLabel = "";
            DataItem tmp = ath.plan_att_label0();
            if (tmp!=null) tmp.get(name,ref sLabel);
            if (sLabel.Length==0)  {
              sPrompt = sPrompt.Replace(":","");
              sPrompt = sPrompt.Trim();
            }
            if (sLabel.Length==0) sLabel = key;
            if (sValue=="_") sValue = "";
            Main.cfgSet(new object[] { "*DWT*",dwt, "LAYOUT", i, "CAPTION","ATT",name, "TAG" },key);
            Main.cfgSet(new object[] { "*DWT*",dwt, "LAYOUT", i, "CAPTION","ATT",name, "LABEL" }, sLabel);
            Main.cfgSet(new object[] { "*DWT*",dwt, "LAYOUT", i, "CAPTION","ATT",name, "VALUE" }, sValue);
          }
        }
      }
    }

  }
}


/// <summary>
/// True only when the entity type is CPL_ELEVATION, BAR_DEF TYPE is FRONT, ELEM or LOGI_ELEM, and
/// SUBTYPE is BIM or DRAW. An empty entity gives false.
/// </summary>
public static bool elevationType(Ename ex)  {
  string type = "";
  Main.objectType(ex,ref type);
  bool isElevation = type == "CPL_ELEVATION";
  bool isElemType = false, isBimOrDraw = false;
  DtaFilePointer p = null;
  if (!Ename.isNullOrEmpty(ex))  {
    p = DtaFilePointer.open(DtaType.BAR_DEF,DtaFilePointer.kReadWrite,ex,null);
    string barType = "";
    p.get("TYPE", ref barType);
    isElemType = barType == "FRONT" || barType == "ELEM" || barType == "LOGI_ELEM";
    string subType = "";
    p.get("SUBTYPE", ref subType);
    isBimOrDraw = subType == "BIM" || subType == "DRAW";
    DtaFilePointer.close(ref p);
  }
  if (isElevation && isElemType && isBimOrDraw) return true;
  else return false;
}
    

/// <summary>
/// True for an XRECORD whose root TYPE in its BAR_TMP data is ELEVATION. An empty entity gives
/// false.
/// </summary>
public static bool elevationModel(Ename ex) {
  string type = "";
  Main.objectType(ex, ref type);
  bool flag = type == "XRECORD";
  DtaFilePointer p = new DtaFilePointer(); 
  type = "";
  if (!Ename.isNullOrEmpty(ex)) { 
    p = DtaFilePointer.open(DtaType.BAR_TMP, DtaFilePointer.kReadWrite, ex, null);
    p.get(new object[] {"","TYPE" }, ref type);
    DtaFilePointer.close(ref p);
  }
  return (flag && type == "ELEVATION");
}


/// <summary>
/// Same test as elevationModel, with root TYPE GROUP.
/// </summary>
public static bool buildGroupType(Ename ex) {
  string type = "";
  Main.objectType(ex, ref type);
  bool flag = type == "XRECORD";
  DtaFilePointer p = new DtaFilePointer(); 
  type = "";
  if (!Ename.isNullOrEmpty(ex)) { 
    p = DtaFilePointer.open(DtaType.BAR_TMP, DtaFilePointer.kReadWrite, ex, null);
    p.get(new object[] {"","TYPE"}, ref type);
    DtaFilePointer.close(ref p);
  }
  return (flag && type == "GROUP");
}


/// <summary>
/// Collects the NAME of every BUILD_GROUP entry whose PROJECT equals project. The final sort with
/// AlphanumericComparer makes the insertion order irrelevant.
/// </summary>
public static string[] buildGroupNames(Ename project) {
  string[] names = new string[0];
  foreach (Ename en in Main.objDictDir("BUILD_GROUP")) {
    DtaFilePointer p = null;
    // p stays null for an empty entry, which is then skipped.
    if (!Ename.isNullOrEmpty(en)) p = DtaFilePointer.open(DtaType.BAR_TMP,DtaFilePointer.kReadWrite,en,null);  
    if (p == null) continue;
    Ename ep = new Ename();
    p.get("PROJECT", ref ep);
    if (!Ename.isNullOrEmpty(ep) && ep.Equals(project))  {
      string str = "";
      if (p.get("NAME", ref str)) names = names.InsertAt(0,str);
    }
    if (p!=null) DtaFilePointer.close(ref p);
  }
  Array.Sort(names, new AlphanumericComparer());
  return names;
}

  
/// <summary>
/// Returns bit flags for the vertex list: 2 when any vertex has a nonzero bulge, and 1 when any
/// straight vertex has an octant other than 0, 2, 4 or 6. The result ranges from 0 to 3. A copy of
/// the first vertex is appended before the scan.
/// </summary>
public static int g_vl_geom(VertexArray vl) {
  if (vl.len()>0) vl = vl.append(vl.getVertex(0));
  int p0 = 0;
  for (int i = 0; i < vl.len(); i++) { 
    Vertex vx = vl.getVertex(i);
    if (vx.bulg!=0) p0 |= 2;
    else if (!new int[] { 0,2,4,6}.Contains(Main.gVxOktant(vx))) p0 |= 1;
  }
  return p0;
}


/// <summary>
/// True when any octant reported for the list is 1, 3, 5 or 7, found by intersecting the two
/// arrays.
/// </summary>
public static bool g_vl_slantp(VertexArray vl) {
  int[] octants  = Main.gVlOktant(vl);
  return new int[] { 1,3,5,7}.SetSect(octants).Length != 0;
}

   
/// <summary>
/// Divides vl0 into n pieces by repeated trial. Starting from the first point, an outline from
/// Main.gOutline with -seed is moved to the current point, and its crossings with vl0 give the next
/// point. The residual at the end then adjusts seed until it is within tolerance. The points found
/// become the cut positions. n=0 or an empty or zero-length list gives an empty result, and n=1
/// returns the whole list.
/// </summary>
public static Vertex2Array g_vl_divide1(VertexArray vl0, int n) {
  Vertex2Array geom = new Vertex2Array();
  if (vl0==null || vl0.len()==0 || vl0.geomLength()==0) return geom; 
  if (n==0) return geom; 
  if (n<0) n=-n; 
  if (n==1) return new Vertex2Array(vl0);   
  double seed = vl0.geomLength()/n; 
  double residual = seed; 
  // The default tolerance is 0.00001, replaced by _RNDL when that setting exists.
  double geom_tol = 0.00001;
  Main.cfgGet("_RNDL", ref geom_tol);
  Point3dArray pp0 = new Point3dArray();
  for (int k = 0;residual>geom_tol;k++) {       
    // After 10000 trials without converging, an empty result is returned.
    if (k>10000) return geom; 
    VertexArray vl2 = Main.gOutline(22, new double[] {-seed});
    Point3d pp1 = vl0.getVertex(0).p1;    
    pp0 = new Point3dArray();
    pp0.append(pp1);
    Point3dArray cross = new Point3dArray();
    while ((cross = vl0.intersectWith(new VertexArray(vl2).move(pp1.asVector()), VertexIntFlag.BOUNDED)).len() > 0) {  
      bool flag = false;
      Point3d p = cross.getPt(0);
      // A crossing within tolerance of an earlier point on every axis is skipped for the second
      // crossing. Stepping stops when there is no second crossing.
      for (int k1 = pp0.len()-1; k1>=0; k1--)  if (Math.Abs(pp0.getPt(k1).x - p.x) < geom_tol && Math.Abs(pp0.getPt(k1).y - p.y) < geom_tol && Math.Abs(pp0.getPt(k1).z - p.z) < geom_tol) { flag = true; break; }
      if (!flag) pp1 = cross.getPt(0);
      else if (cross.len()>1)  pp1 = cross.getPt(1); 
      else break;
      pp0.append(pp1);
    }
    residual = Main.disTance(pp0.getPt(-1),vl0.getVertex(-1).p2);
    // Seed shrinks by (seed - residual)/(2n). For example, n=4, seed 10 and residual 2 give 10 -
    // 8/8 = 9.
    seed -= (seed - residual)/(2*n);
  }
  // Each pair of consecutive found points cuts one piece from vl0, which is normalized.
  for (int j = 0; j < pp0.len()-1; j++) {     
    VertexArray vl = Main.gVlCut(vl0, pp0.getPt(j), pp0.getPt(j+1));    
    geom.append(vl.norm());
  }
  return geom;
}


/// <summary>
/// Intersects vx with the vertex of vl found near px. The result is returned if it lies on vl.
/// Otherwise vx is extended by half its bulge length at both ends along its mid tangent, and the
/// bounded crossing nearest px is used. When no vertex is found near px, the result is null.
/// </summary>
public static Point3d g_vx_int_vl_near(Vertex vx, VertexArray vl, Point3d px) { 
  Vertex vx1 = null;
  if (!Main.gVxSearch(vl,px,ref vx1)) return null;
  Point3d ppMid = Main.gVxIntNear(vx, vx1, px);
  if (vl.isPoint(ppMid)) return ppMid;
  double ang = vx.wTan(vx.mid());
  double gap = 0.5*vx.bulgLen();
  Vertex vx2 = new Vertex(Main.polar(vx.p1,ang, -gap),Main.polar(vx.p2, ang, gap));
  Point3dArray inters = vl.intersectWith(new VertexArray(vx2), VertexIntFlag.BOUNDED);
  if (inters.len() > 0) ppMid = Main.gNearP1(px, inters);
  return ppMid;
}


// --> _RNDL return global resolution
public static double g_rndl(double r) {
  // Rounds r to the nearest multiple of _RNDL, with halves going away from zero. With tol 0.5, r =
  // 1.3 gives (1.3+0.25)/0.5 = 3.1, truncated to 3, so 1.5; r = -1.3 gives -1.5. A missing or zero
  // tolerance returns r unchanged.
  double tol = 0;
  if (Main.cfgGet("_RNDL", ref tol) && tol != 0) return tol*(int)((r + tol*(r < 0 ? -0.5 : 0.5))/tol);
  return r;
}


/// <summary>
/// Splits the arc list into n equal arcs. Centre, radius and direction come from the first vertex,
/// and the total angle sums the absolute angles of all vertices. A total of π with n=2 gives two
/// arcs of π/2 with the same bulge. n=0 or radius 0 gives an empty result.
/// </summary>
public static Vertex2Array g_vl_divide_arc(VertexArray vl, int n) { 
  Vertex2Array geom = new Vertex2Array();
  if (n==0) return geom; 
  double ang = 0;
  for (int i = 0; i < vl.len(); i++) ang += Math.Abs(Main.gBulgAng(vl.getVertex(i).bulg));
  Point3d ctr = vl.getVertex(0).cen();
  Point3d start = new Point3d(vl.getVertex(0).p1);
  double sgn = vl.getVertex(0).bulg < 0 ? -1 : 1;
  double radius = ctr.distanceTo(start);
  double int_ang = ang/n;
  double beg_ang = Main.angle(ctr,start);
  double b = Main.gAngBulg(int_ang);
  if (radius==0) return geom; 
  int_ang *= sgn;
  b *= sgn;
  for (int j = 0; j < n; j++) { 
    beg_ang += int_ang;
    Point3d end = Main.polar(ctr,beg_ang, radius);
    geom.append(new VertexArray(new Vertex(start, end, b)));
    start = end;
  }
  return geom;
}


/// <summary>
/// Replaces the DIMSTYLE, DIMTXSTY and DIMTXSYM entries that hold an Ename with that object's name,
/// in place. Entries that are not Enames, or whose names are empty, stay unchanged.
/// </summary>
public static DataItem genIdToStr(DataItem gen) { 
  if (gen==null) return null;
  foreach (string s in new string[] { "DIMSTYLE","DIMTXSTY","DIMTXSYM" }) { 
    Ename e = new Ename();
    if (gen.get(s,ref e)) { 
      string str = "";
      Main.getName(ref str, e);
      if (str.Length > 0) gen.set(s,str);
    }
  }
  return gen;
}


/// <summary>
/// Effective text height is DIMTXT times scale. DIMTXT comes from gen, or from the named dimension
/// style. With ANNOSCALE 1 the scale is 1/cannoscalevalue; otherwise it is DIMSCALE from gen, or
/// the dimscale variable. For example, 2.5 × 50 gives 125. A null or non-directory gen gives 0.
/// </summary>
public static double ldrTxtHeff(DataItem gen) { 
  if (gen==null || !(gen.isDir())) return 0;
  bool flag = false;
  int val = 0;
  if (gen.get("ANNOSCALE",ref val) && val==1) flag = true;
  string str = "";
  gen.get("DIMSTYLE",ref str);
  double txt_h = 0;
  if (!gen.get("DIMTXT",ref txt_h) && str.Length > 0) {
    txt_h = (double)Main.acadDimstyleGet(str,"DIMTXT",true);
  }
  double scale = 0;
  if (flag)  {
    scale = 1/(double)Main.acadGetVar("cannoscalevalue");
  } else  if (!gen.get("DIMSCALE",ref scale)) scale = (double)Main.acadGetVar("dimscale");
  return txt_h*scale;
}


/// <summary>
/// The mode is computed once and cached as 1 or 0 in *OBJ_DICT_TREE*. Later calls only read the
/// cache. The value is true unless the first entry of some type's dictionary is a reference object,
/// so with no types it is true.
/// </summary>
public static bool libDwgIsTree() {
  bool flag = false; 
  int val;   
  if (Main.cfgGet("*OBJ_DICT_TREE*") == null) {  
    flag = true;
    DataItem dat = Main.atetypes();
    object[] idx = new object[0];
    if (dat!=null) dat.getKeyList(ref idx);
    foreach (object k in idx) { 
      Ename[] en = Main.objDictDir(Main.objDict((string)k));
      Ename e0 = en.Length > 0 ? en[0] : null;
      if (e0 != null && Main.lobjRefp(e0)) flag = false;
    }
    Main.cfgSet("*OBJ_DICT_TREE*",flag ? 1 : 0);
  }
  val = 0;
  Main.cfgGet("*OBJ_DICT_TREE*", ref val);
  return val == 1;
}


/// <summary>
/// Builds the first free name from the prefix plus a four-digit counter. Prefix "ab" gives AB0001,
/// then AB0002 if that is taken, and an empty prefix gives TMP. In tree mode, existing names come
/// from CPL_OBJ and each folder's FOLDER dictionary, and candidates are wrapped with Main.strLib
/// before comparing. Main.strLibName strips the wrapper from the result.
/// </summary>
public static string libTmpName(string libtype, string[] folder, string prefix) {
  string[] dicts = new string[0];

  if (cpl.libDwgIsTree()) {
    dicts = new string[]{"CPL_OBJ"}; 
    if (folder != null) foreach (string f in folder) {
      string libname = Main.strLibName(f);
      string folder_name = Main.strLib("FOLDER",libname);
      if (folder_name.Length > 0) dicts = dicts.Append(folder_name);
    }
  } else dicts = new string[]{Main.objDict(libtype)};
  int i = 1;
  String[] vorhanden = new String[0];
  if (dicts.Length > 0) foreach (string s in Main.dictDir(dicts)) vorhanden = vorhanden.Append(s.ToUpper());

  prefix = prefix.Length>0 ? prefix.ToUpper(): "TMP" ;

  string tmp_n=i.ToString();
  // Zeros are inserted until the number has four digits. Counts from 10000 upward keep all their
  // digits.
  for (int k = tmp_n.Length;k<4;k++) tmp_n = tmp_n.Insert(0,"0"); 
  tmp_n = prefix + tmp_n;
  tmp_n = cpl.libDwgIsTree() ? Main.strLib(libtype,tmp_n) : tmp_n;

  while (Array.IndexOf(vorhanden, tmp_n) > -1) {
    i++;
    tmp_n=i.ToString();
    for (int k = tmp_n.Length;k<4;k++) tmp_n = tmp_n.Insert(0,"0"); 
    tmp_n = prefix + tmp_n;
    tmp_n = cpl.libDwgIsTree() ? Main.strLib(libtype,tmp_n) : tmp_n;
  }
  return Main.strLibName(tmp_n);
}


/// <summary>
/// Builds a backslash-separated path for obj. A BAR-type Ename first follows NAME to its ATH_BAR
/// entry or referenced Ename. An XRECORD in the CPL_OBJ tree yields its dictionary path without the
/// first two levels, followed by its name. Everything else yields PROD\SYS\NAME read from its data.
/// </summary>
public static string lobj_ref(object obj) {
  bool cond = (obj.GetType() == typeof(Ename));
  Ename ename = new Ename();
  string obj_type = "";
  if (cond) {
    ename = (Ename)obj;
    DtaFilePointer extr = DtaFilePointer.open(DtaType.BAR_DEF,DtaFilePointer.kRead,ename);
    if (extr.get("TYPE",ref obj_type) && obj_type=="BAR") {
      string name = "";
      Ename ename1 = new Ename();
      if (extr.get("NAME",ref name))  ename = Main.dictObj(new string[] {"ATH_BAR",name});
      else if (extr.get("NAME",ref ename1)) ename = ename1;
    }
  }
  string[] dicts = new string[0];
  if (cond) { 
    obj_type = "";
    Main.objectType(ename, ref obj_type);
    Main.objDictPath(ename, ref dicts);     
  }
  string path = "";
  if (cond && obj_type=="XRECORD" && dicts.Contains("CPL_OBJ")) {
    dicts = new string[0];
    Main.objDictPath(ename, ref dicts);
    // Two levels are dropped, so {"A","B","C"} becomes {"C"} before the object's name is appended.
    dicts = lst_cut(dicts,2);
    dicts = dicts.Append(Main.objDictName(ename,true));
    for (int i = 0; i < dicts.Length; i++) {
      path += Main.strLibName(dicts[i]);
      if (i < dicts.Length-1) path += "\\";
    }
  } else { 
    DtaFilePointer p0 = DtaFilePointer.open(DtaType.EXTR,DtaFilePointer.kRead,cond ? (object)ename : obj);
    string name = "";
    p0.get(new object[]{ "", "NAME" }, ref name);
    if (name.Length==0) p0.get("NAME",ref name);
    string folder = "";
    p0.get(new object[]{ "","PROD" }, ref folder);
    string path_sys = "";
    p0.get(new object[]{ "", "SYS" }, ref path_sys);
    path = folder  +"\\"+  path_sys + "\\" + name;
  }
  return path;
}


/// <summary>
/// Looks up the entities recorded for obj in CPL_LOBJ/REF and calls Main.objUpd on every entity in
/// each one's BOT list.
/// </summary>
public static void lobj_rename(Ename obj) { 
  Ename[] obj_lst = new Ename[0];
  DtaFilePointer p0 = DtaFilePointer.open(DtaType.DICT,DtaFilePointer.kReadWrite,new object[] { "CPL_LOBJ", "REF" },null);  
  p0.get(obj,ref obj_lst);
  foreach (Ename ename in obj_lst) {                       
    DtaFilePointer extr = DtaFilePointer.open(DtaType.DIMENSION,DtaFilePointer.kReadWrite,ename,null);
    Ename[] bound_lst = new Ename[0];
    extr.get("BOT", ref bound_lst);
    foreach (Ename e0 in bound_lst) Main.objUpd(e0);
    DtaFilePointer.close(ref extr);
  }                                                     
  DtaFilePointer.close(ref p0);
}


public static void lobj_time_stamp(DtaFilePointer obj) { 
  if (obj == null) return;
  DateTime dt = DateTime.Now;
  // CREATE is written only when missing, and CHANGE is written on every call. The two separate
  // DateTime.Now calls can differ slightly on the first stamp.
  if (!obj.lobjGet(new object[] { "", "CREATE" },ref dt)) obj.lobjSet(new object[] {"","CREATE"  },DateTime.Now);
  obj.lobjSet(new object[] {"","CHANGE"  },DateTime.Now);
}


/// <summary>
/// The six base types always match. all adds HALF, WORK and LEADER. Matching is exact and
/// case-sensitive.
/// </summary>
public static bool lobjFilterp(string typ, bool all) {
  string[] dist = new string[0];
  dist = new string[] { "BAR","BGR","FRAME","HOLE","SECTION","SYMBOL" };
  if (all) dist = dist.Append(new string[] { "HALF","WORK","LEADER" });
  return dist.Contains(typ);
}


/// <summary>
/// The project's GUID must be a key under *LOGI_PROJECT*. Contains compares by Equals, so string
/// values match. An empty project gives false.
/// </summary>
public static bool logi2ProjectAvailable(Ename project_ename) {
  if (!Ename.isNullOrEmpty(project_ename)) {
    DtaFilePointer p = DtaFilePointer.open(DtaType.BAR_TMP,DtaFilePointer.kReadWrite,project_ename,null);
    string guid = "";
    p.get("GUID",ref guid);
    DtaFilePointer.close(ref p);
    object[] log_projects = new object[0];
    Main.cfgDir("*LOGI_PROJECT*", ref log_projects);
    return log_projects.Contains((object)guid);
  }
  return false;
}


/// <summary>
/// Prepends p unless it lies strictly inside (ll-diff, ll+diff) of some element, or equals one when
/// diff is 0. With {1.0} and diff 0.1, 1.05 is skipped and 1.1 is added. The caller's array is
/// copied, not changed.
/// </summary>
public static double[] lst_cons_uniq(double p, double[] pl, double diff) {
  if (pl.Length==0) return new[] { p};
  double[] all = new double[pl.Length];
  pl.CopyTo(all,0);
  bool flag = false;
  foreach (double ll in pl) {  
    if (diff!=0) {
      double lower = ll-diff;
      double upper = ll+diff;
      flag = lower < p && p < upper;
    } else flag = ll==p;
    if (flag) break;
  }  
  if (!flag) all = all.InsertAt(0, p);  
  return all;
}

  
/// <summary>
/// Prepends e only when it is absent, comparing with Equals.
/// </summary>
public static Ename[] lst_cons_uniq(Ename e, Ename[] e_arr) {
  if (!e_arr.Contains(e)) e_arr = e_arr.InsertAt(0,e);
  return e_arr;
}


public static string[] lst_cons_uniq(string s, string[] s_arr) {
  if (!s_arr.Contains(s)) s_arr = s_arr.InsertAt(0,s);
  return s_arr;
}


/// <summary>
/// A positive n drops the first n items, and a negative n drops the last |n| by reversing around
/// the loop, so {"a","b","c"} with -1 gives {"a","b"}. n = 0 returns null.
/// </summary>
public static string[] lst_cut(string[] lst, int n) { 
  if (n == 0) lst = null;  
  else if (n < 0) { 
    lst = lst.Reverse();
    for (int i = 0; i < Math.Abs(n); i++) lst=lst.RemoveAt(0);
    lst = lst.Reverse();
  } else for (int k = 0; k < Math.Abs(n); k++) lst = lst.RemoveAt(0);
  return lst;
}


/// <summary>
/// Joins the items with sep, so {"a","b"} with "/" gives "a/b". An empty array gives "".
/// </summary>
public static string lst_key(string[] lst, string sep) { 
  if (lst.Length == 0) return "";
  string key = lst[0];
  for (int k = 1; k < lst.Length; k++) key = key + sep + lst[k];
  return key;
}


/// <summary>
/// Returns a new array without the points lying within tol of elem on every axis, with inclusive
/// bounds. This is a box test, not a distance test.
/// </summary>
public static Point3dArray lst_rem(Point3d elem, Point3dArray lst, double tol) {
  Point3dArray dist = new Point3dArray();
  for (int i = 0; i < lst.len(); i++) { 
    Point3d k = lst.getPt(i);
    bool sameX = Math.Abs(k.x-elem.x) <= tol;
    bool sameY = Math.Abs(k.y-elem.y) <= tol;
    bool sameZ = Math.Abs(k.z-elem.z) <= tol;
    if (!(sameX && sameY && sameZ)) dist = dist.append(k);
  }
  return dist;
}


/// <summary>
/// Joins the material labels of the reversed path with " &lt;- ". A path {A,B,C} gives the labels
/// of C &lt;- B &lt;- A.
/// </summary>
public static string mat_long(string mat, string country) {
  MatMgr m = new MatMgr();
  string[] path = new string[0]; 
  path = m.matPath(mat);
  path = path.Reverse();
  MatMgr m1 = new MatMgr();
  string str = ""; 
  while (path.Length > 0) {
    string separator = path.Length > 1 ? " <- " : "";
    str = str + m1.matLabel(path[0],country) + separator;
    path = path.RemoveAt(0);
  }
  return str;
}


/// <summary>
/// Returns the labels in path order without reversing. index is set to the first path position
/// whose property for key is LIM, or -1. An unknown key stays NONE, so index ends at -1. When
/// matPath returns null, index is not touched.
/// </summary>
public static string[] mat_long(string mat, string country, string key, ref int index) {
  MatMgr m = new MatMgr();
  string[] path = new string[0];
  path = m.matPath(mat);
  if (path==null) return new string[0];
  index = -1; 
  for (int i = 0; i < path.Length; i++) {
    MatProp mp = new MatProp();
    m.propGet(path[i],ref mp);
    PropMode mode = PropMode.NONE;
    if (key == "IS_LAY") mode = mp.is_lay;
    else if (key == "IS_HATCH") mode = mp.is_hatch;
    else if (key == "IS_FORM") mode = mp.is_form;
    else if (key == "IS_PHYS") mode = mp.is_phys;
    else if (key == "IS_EDGE") mode = mp.is_edge;
    if (index == -1 && mode == PropMode.LIM) index = i; 
  }
  string[] mlist = new string[0];
  while (path.Length > 0) {   
    mlist = mlist.Append(Main.matBez(path[0],country));
    path = path.RemoveAt(0);
  }
  return mlist;
}


/// <summary>
/// In tree mode, the folder path of the BAR reference loses its first element and gains CPL_OBJ in
/// front, and only entries whose root TYPE equals libtype are kept. Otherwise every entry of the
/// type's dictionary is returned.
/// </summary>
public static Ename[] objDictLst(string libtype, string[] folder) {
  Ename[] dict_entries = new Ename[0];
  if (libDwgIsTree()) {
    string[] folder_path = new string[0];
    Main.atePath(Main.ateRef("BAR",folder),ref folder_path, false);
    folder_path = lst_cut(folder_path,1);
    folder_path = folder_path.InsertAt(0,"CPL_OBJ");  
    Ename[] ee = Main.objDictDir(folder_path); 
    foreach (Ename e0 in ee) { 
      DtaFilePointer p0 = DtaFilePointer.open(DtaType.BAR_TMP,DtaFilePointer.kReadWrite,e0,null);
      string type = ""; 
      p0.get(new object[]{ "", "TYPE" }, ref type);
      if (type==libtype) dict_entries = dict_entries.Append(e0);
      DtaFilePointer.close(ref p0);
    }   
  } else dict_entries = Main.objDictDir(Main.objDict(libtype));
  return dict_entries;
}


/// <summary>
/// Maps each leader type key to its subtype key, the reverse of the renaming done in ateSubtypes.
/// </summary>
public static DataItem objLeaderSubtypes()  {   
  DataItem dat  = new DataItem();
  dat.set("LDR","LDR");
  dat.set("PANEL_LDR","PANEL");
  dat.set("BAR_LDR","BAR");
  dat.set("BAR_SPLICE","BAR_SPLICE");
  dat.set("FRONT_PANEL","FRONT_PANEL");
  dat.set("POS","POS");
  dat.set("ORDER","ORDER");
  dat.set("GRID_LDR","GRID");
  dat.set("GRID_OUTL","GRID_OUTL");
  dat.set("CSSYM","CSSYM");
  dat.set("SHEET_UNFOLD","SHEET_UNFOLD");
  dat.set("BUILD_LDR","BUILD");
  dat.set("FRONT_LDR","FRONT");
  return dat;
}


/// <summary>
/// A type in the interchangeable group, such as GRID_LDR, enables the whole group of nine subtypes.
/// Other known types enable only their own subtype, so POS gives {"POS"}, and unknown types give an
/// empty array.
/// </summary>
public static string[] objLeaderSubtypeEnable(string libtype) {
  string[] lst = new string[0];
  if (new string[] { "LDR","BAR_SPLICE","GRID_LDR","GRID_OUTL","FRONT_PANEL","BAR_LDR","SHEET_UNFOLD","BUILD_LDR","FRONT_LDR" }.Contains(libtype)) { 
    lst = new string[]{ "LDR", "BAR", "BAR_SPLICE", "GRID", "GRID_OUTL", "FRONT_PANEL", "SHEET_UNFOLD", "BUILD", "FRONT"};
  } else { 
    string key = "";
    if (objLeaderSubtypes().get(libtype, ref key)) lst = new string[] { key};
  }
  return lst;
}


// --> objLDRTypes
public static string[] objLeaderTypes() {
  // Same keys, in the same order, as objLeaderSubtypes.
  return new string[]{"LDR","PANEL_LDR","BAR_LDR","BAR_SPLICE","FRONT_PANEL","POS","ORDER","GRID_LDR","GRID_OUTL","CSSYM","SHEET_UNFOLD","BUILD_LDR","FRONT_LDR"};
}


/// <summary>
/// Flat counterpart of libTmpName that searches one type dictionary. A null or empty prefix gives
/// TMP, so the first candidate is TMP0001.
/// </summary>
public static string objTmpName(string typ, string prefix) {
  string dict = Main.objDict(typ);
  int i = 1;
  string[] vorhanden = new string[0];
  if (dict!=null && dict.Length > 0) {
    vorhanden = Main.dictDir(dict);
    for (int k = 0; k < vorhanden.Length; k++) vorhanden[k] = vorhanden[k].ToUpper();
  }     
  prefix = prefix!=null && prefix.Length>0 ? prefix.ToUpper() : "TMP";
  string tmp_n = prefix + Main.strLFill(i.ToString(),4,"0");
  while (vorhanden.Contains(tmp_n)) {
    i++; 
    tmp_n = prefix + Main.strLFill(i.ToString(),4,"0");
  }
  return tmp_n;
}


// --> objWorkTypes
public static string[] objWorkTypes() {
  return new string[]{"DRILL","EXTR" };
}


/// <summary>
/// Adds a space after every separator, so "a\b/c" becomes "a\ b/ c".
/// </summary>
public static string str_path_display(string path) { 
  path = path.Replace("\\","\\ ");
  path = path.Replace("/","/ ");
  return path;
}


public static string str_fromscale(double m) { 
  // dimzin is set to 8 for the conversion and restored afterwards. Scales 0 and 1 give "1:1", m >
  // 1 gives "1:m", and m < 1 gives "1/m:1", so 0.5 becomes "2:1" up to formatting.
  int dimzin = (int)Main.acadGetVar("dimzin");
  Main.acadSetVar("dimzin",8);         
  string sz = "";
  if (m==0) sz = "1:1";
  else if (m==1) sz = "1:1";
  else if (m > 1) {
    string value = "";
    Main.cplRtoS(ref value, m, lFormat.DECIMAL, 2);
    sz = "1:" + value;
  } else {
    string value = "";
    Main.cplRtoS(ref value, 1/m, lFormat.DECIMAL, 2);
    sz = value + ":1";
  }
  Main.acadSetVar("dimzin",dimzin);
  return sz;
}


// --> vportPaper
public static bool vportPaper()  {
  // Both conditions must hold: a layout tab is active (tilemode 0) and the current viewport is the
  // paper-space one (cvport 1).
  int tilemode = (int)Main.acadGetVar("tilemode");
  int cvport = (int)Main.acadGetVar("cvport");
  return tilemode == 0 && 1 == cvport; 
}


public static string version() {
  Version version = Assembly.GetExecutingAssembly().GetName().Version;
  return version.ToString().Substring(0,6);
}  
}
}
