/*
 * Normalizes a panel's per-level "SN" data and builds default block seals. ath_panel_sn_gen picks
 * a data source from the kind of argument, reads "SN", and renumbers it. For each level it then
 * fills in a default material and rebuilds the generator and seal entries when they no longer
 * match that level's material or thickness, and writes the result back to the source. Several
 * steps share one pattern: save a config entry, replace it with seed values, run an init routine,
 * read the entry back, then restore the saved value. Both dialog buttons set the edit mode to
 * "PART".
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using QuavaNorSharp.Basics;
using Cpl_Net;

namespace QuavaNorSharp.Dialoge
{
	public partial class PanelEditDlg: CplForm
	{
		/// <summary>
		/// Takes an Ename, a string or a DataItem and returns the processed SN tree, or null for
		/// null input. A passed DataItem is wrapped in a new DataItem and never written back, while
		/// the other kinds open dfp and store the result at the end.
		/// </summary>
		public static DataItem ath_panel_sn_gen(object obj)
		{
			if (obj == null)
				return null;
			lUnit mark_unit = Main.acadUnitGet();
			bool mark_sizeunit = (mark_unit == lUnit.lutCM || mark_unit == lUnit.lutMM) && (lUnit)(int)Main.acadGetVar("lunits") == lUnit.lutM || (lUnit)(int)Main.acadGetVar("lunits") == lUnit.lutFT;
			DtaFilePointer dfp = null;
			DataItem sn = null;
			// The branch order matters. An Ename passing lobjRefp uses the project dictionary and
			// any other Ename falls through to the drawing dictionary. Strings go to the
			// application or layer dictionary, or else to the ATH_PANEL entry named by the string.
			if (obj.GetType() == typeof(Ename) && Main.lobjRefp((Ename)obj))
			{
				dfp = DtaFilePointer.open(DtaType.PROJ_DICT, DtaFilePointer.kReadWrite, (Ename)obj, null);
			}
			else if (obj.GetType() == typeof(string) && Main.lobjRefp((string)obj) && Main.ateRefp((string)obj))
			{
				dfp = DtaFilePointer.open(DtaType.APP_DICT, DtaFilePointer.kReadWrite, (string)obj);
			}
			else if (obj.GetType() == typeof(string) && Main.lobjRefp((string)obj) && Main.libRefp((string)obj))
			{
				dfp = DtaFilePointer.open(DtaType.LAYER_DICT, DtaFilePointer.kReadWrite, (string)obj);
			}
			else if (obj.GetType() == typeof(string) && (string)obj != "")
			{
				Ename ename = Main.dictObj(new string[]{"ATH_PANEL", (string)obj});
				dfp = DtaFilePointer.open(DtaType.PROJ_DICT, DtaFilePointer.kReadWrite, ename, null);
			}
			else if (obj.GetType() == typeof(Ename))
			{
				dfp = DtaFilePointer.open(DtaType.DWG_DICT, DtaFilePointer.kReadWrite, (Ename)obj);
			}
			else if (obj.GetType() == typeof(DataItem))
			{
				sn = new DataItem((DataItem)obj);
				obj = null;
			}
			// Storage is read only when no DataItem was passed in.
			if (dfp != null && sn == null)
				sn = dfp.@get("SN");
			sn = ath_panel_sn_renumber(sn);
			object[] sn1 = new object[0];
			if (sn != null)
				sn.getKeyList(ref sn1);
			// Drops the "" key so that only level keys are left. The foreach casts each remaining
			// key to int, so level keys must be boxed ints.
			sn1 = CplArray.Remove(sn1, "");
			foreach (int level in sn1)
			{
				string mark_matsave = "";
				sn.@get(new object[]{level, "MAT"}, ref mark_matsave);
				double bh = 0.0;
				sn.@get(new object[]{level, "D"}, ref bh);
				MatMgr mgr = new MatMgr();
				MatProp matprop = new MatProp();
				// Tries each id from matPath in turn and keeps the first one whose propGet
				// succeeds. Its edge list is used later to check the EDGE value.
				string[] mark_id = mgr.matPath(mark_matsave);
				if (mark_id != null && mark_id.Length != 0)
				{
					for (var idx = 0; idx < mark_id.Length; idx++)
					{
						string id = mark_id[idx];
						if (mgr.propGet(id, ref matprop))
						{
							break;
						}
					}
				}
				string[] mark_mats = matprop.edge;
				/// GEN/SUFFIX
				string mark_label = "";
				sn.@get(new object[]{level, "GEN", "SUFFIX"}, ref mark_label);
				/// SPACE -> AL
				if (mark_matsave.Length == 0)
				{
					mark_matsave = "AL";
					sn.set(new object[]{level, "MAT"}, mark_matsave);
				}
				if (sn != null && sn.get(new object[]{level,"GEN"}) == null
				    && Main.matEdgeEnable(mark_matsave)) {
					// A material that allows edges gets the sheet-metal generator.
					sn.set(new object[]{level,"GEN"}, Main.panelBlechGen(mark_matsave, bh, ""));
				}

				string mark_duf = "";
				sn.@get(new object[]{level, "FILL"}, ref mark_duf);
				// Any material other than SPACE loses FILL and the generator suffix once a fill is
				// present.
				if (mark_matsave != "SPACE" && mark_duf.Length > 0) {
					sn.set(new object[]{level, "FILL"}, null);
					sn.set(new object[]{level, "GEN", "SUFFIX"}, null);
				}
				string mark_type = "";
				sn.@get(new object[]{level, "GEN", "TYPE"}, ref mark_type);
				if (mark_matsave == "SPACE" && mark_type == "KLOTZ") {
					sn.set(new object[]{level,"GEN"}, Main.panelFoGen(mark_matsave, bh, ""));
				}
				string mark_sealtype = "";
				sn.@get(new object[]{level, "SEAL", "TYPE"}, ref mark_sealtype);
				double mark_szr = 0.0;
				sn.@get(new object[]{level, "SEAL", "SZR"}, ref mark_szr);
				// Rebuilds a SPACE level's SEAL-type seal when its SZR differs from the thickness,
				// for example SZR 18 with D 20. The source name is read from "" SOURCE, then ""
				// NAME, then top-level NAME. The regenerated seal data goes into the seal's own
				// record, and SZR is set to D.
				if (mark_matsave == "SPACE" && mark_sealtype == "SEAL" && mark_szr != bh) {
					Ename mark_seal = new Ename();
					if (sn.@get(new object[]{level, "SEAL", "NAME"}, ref mark_seal)) {
						DtaFilePointer mark_seal_ename = DtaFilePointer.open(DtaType.PROJ_DICT, DtaFilePointer.kReadWrite, mark_seal, null);
						string mark_source = "";
						if (!mark_seal_ename.@get(new object[]{"", "SOURCE"}, ref mark_source) && !mark_seal_ename.@get(new object[]{"", "NAME"}, ref mark_source)) {
							mark_seal_ename.@get("NAME", ref mark_source);
						}
						Ename o_p_bar = null;
						// Obtains a record under the ATH_SEAL path and marks it with TYPE "BAR"
						// before the seal is regenerated.
						Main.dictXRec(ref o_p_bar, new string[]{"ATH_SEAL", "*U"}, true);
						DtaFilePointer o_p_ename = DtaFilePointer.open(DtaType.DWG_DICT, DtaFilePointer.kReadWrite, o_p_bar);
						o_p_ename.set(new object[]{"", "TYPE"}, "BAR");
						DtaFilePointer.close(ref o_p_ename);
						double mark_ge1 = 0.0;
						sn.@get(new object[]{level, "SEAL", "GE1"}, ref mark_ge1);
						double mark_gd1 = 0.0;
						sn.@get(new object[]{level, "SEAL", "GD1"}, ref mark_gd1);
						double mark_a1 = 0.0;
						sn.@get(new object[]{level, "SEAL", "SZR2"}, ref mark_a1);
						DataItem new_seal = Main.panelSeal(ref mark_source, bh, mark_ge1, mark_gd1, mark_a1).get((object)null);
						sn.set(new object[]{level, "SEAL", "SZR"}, bh);
						sn.set(new object[]{level, "SEAL", "NAME"}, mark_seal);
						mark_seal_ename.set((object)null, new_seal);
						DtaFilePointer.close(ref mark_seal_ename);
					}
				}
				double mark_h = 0.0;
				sn.@get(new object[]{level, "SEAL", "H"}, ref mark_h);
				// A KLOTZ seal's height is kept equal to the level thickness.
				if (mark_matsave == "SPACE" && mark_sealtype == "KLOTZ" && mark_h != bh) {
					sn.set(new object[]{level, "SEAL", "H"}, bh);
				}
				// A SPACE level with no seal gets a default block seal sized to its thickness,
				// unless its generator type is DM.
				if (mark_matsave == "SPACE" && sn != null && sn.get(new object[]{level, "SEAL"}) == null && mark_type != "DM") {
					DataItem object_seal = ath_panel_klotz_gen(bh, "");
					sn.set(new object[]{level, "SEAL"}, object_seal);
				}
				string mark_genmat = "";
				sn.@get(new object[]{level, "GEN", "MAT"}, ref mark_genmat);
				// Four checks decide whether the generator is out of date: a different material, a
				// SPACE FOLIE generator whose D differs, a SPACE non-FOLIE generator whose H
				// differs from the seal height, or a thickness mismatch for other materials. For
				// example, MAT "ST" with D 2 and GEN D 1.5 sets mark_isuserd and triggers a
				// rebuild.
				bool mark_isusermat = mark_matsave != mark_genmat;
				double mark_genmatd = 0.0;
				sn.@get(new object[]{level, "GEN", "D"}, ref mark_genmatd);
				bool mark_isuserspcd = mark_matsave == "SPACE" && mark_type == "FOLIE" && bh != mark_genmatd;
				double mark_payload = 0.0;
				sn.@get(new object[]{level, "GEN", "H"}, ref mark_payload);
				bool mark_isuserspch = mark_matsave == "SPACE" && mark_type != "FOLIE" && mark_h != mark_payload;
				bool mark_isuserd = mark_matsave != "SPACE" && bh != mark_genmatd;
				if (mark_isusermat || mark_isuserspcd || mark_isuserspch || mark_isuserd) {
					// A SPACE level with a DM generator is left untouched.
					if (!(mark_matsave == "SPACE" && mark_type == "DM")) {
						if (mark_matsave == "SPACE") {
							if (mark_type != "FOLIE") {
								sn.set(new object[]{level, "GEN"}, Main.panelFoGen(mark_matsave, bh, ""));
							} else {
								// An existing SPACE FOLIE generator is kept, and only its MAT and
								// D are updated.
								DataItem genapp = new DataItem();
								if (sn != null)
									genapp = sn.get(new object[]{level, "GEN"});
								genapp.set("MAT", mark_matsave);
								genapp.set("D", bh);
								sn.set(new object[]{level, "GEN"}, genapp);
							}
						}
						else if (Main.matEdgeEnable(mark_matsave)) {
							// Changing to a sheet generator keeps the old suffix and clears the
							// edge settings of the previous generator.
							if (mark_type != "BLECH") {
								sn.set(new object[]{level, "GEN"}, Main.panelBlechGen(mark_matsave, bh, ""));
								sn.set(new object[]{level, "GEN", "SUFFIX"}, mark_label.Length > 0 ? mark_label : null);
								foreach (var level1 in new[]{"EDGE_ANG","EDGE","CHAMFER"})
									sn.set(new object[]{level, level1}, null);
							} else {
								// An existing BLECH generator is regenerated through "*HZ_BLECH*"
								// using the save, seed, init and restore pattern. The result is
								// reduced by sheetCsGenRed. D is then taken from it only when
								// sheetCsD0 succeeds, and MAT is taken from it as well.
								DataItem mark_hzcfg = Main.cfgGet("*HZ_BLECH*");
								DataItem genapp = new DataItem();
								if (sn != null) {
									genapp = sn.get(new object[]{level, "GEN"});
									if (genapp == null)
										genapp = new DataItem();
								}
								string mark_edge = "";
								sn.@get(new object[]{level, "GEN", "EDGE"}, ref mark_edge);
								// Keeps the stored edge if it is in the material's edge list,
								// otherwise takes the first listed edge. For example, edges
								// {"R1","R2"} with a stored "X" give "R1". An empty list leaves
								// the edge unchanged.
								mark_edge = (mark_mats.Length != 0 && !CplArray.Contains(mark_mats, mark_edge)) ? mark_mats[0] : mark_edge;
								Main.cfgSet("*HZ_BLECH*", null);
								genapp.set("MAT", mark_matsave);
								genapp.set("D", bh);
								genapp.set("EDGE", mark_edge.Length > 0 ? mark_edge : null);
								genapp.set("SUFFIX", mark_label.Length > 0 ? mark_label : null);
								Main.cfgSet("*HZ_BLECH*", genapp);

								Main.hzBlInit();
								genapp = Main.cfgGet("*HZ_BLECH*");
								Main.sheetCsGenRed(ref genapp);
								sn.set(new object[]{level, "GEN"}, genapp);
								double mark_04 = Double.MaxValue;
								if (Main.sheetCsD0(ref mark_04, genapp)) {
									sn.set(new object[]{level, "D"}, mark_04);
								}
								sn.set(new object[]{level, "MAT"}, Main.sheetCsMat0(genapp));
								Main.cfgSet("*HZ_BLECH*", mark_hzcfg);
							}
						} else if (mark_type != "FOLIE") {
							sn.set(new object[]{level, "GEN"}, Main.panelFoGen(mark_matsave, bh, ""));
							sn.set(new object[]{level, "GEN", "SUFFIX"}, mark_label);
						} else {
							// Uses the same save, seed, init and restore pattern on "*HZ_FOLIE*",
							// and sets SN to 1 on the result.
							DataItem mark_hzcfg = Main.cfgGet("*HZ_FOLIE*");
							Main.cfgSet("*HZ_FOLIE*", null);
							DataItem genapp = new DataItem();
							if (sn != null) {
								genapp = sn.get(new object[]{level, "GEN"});
							}
							genapp.set("MAT", mark_matsave);
							genapp.set("D", bh);
							Main.cfgSet("*HZ_FOLIE*", genapp);

							Main.hzFoInit();
							genapp = Main.cfgGet("*HZ_FOLIE*");
							genapp.set("SN", 1);
							Main.cfgSet("*HZ_FOLIE*", mark_hzcfg);
							sn.set(new object[]{level, "GEN"}, genapp);
						}
					}
				}
				// SPACE FOLIE levels get DRAW "K" whether or not the generator was rebuilt.
				if (mark_matsave == "SPACE" && mark_type == "FOLIE") {
					sn.set(new object[]{level, "GEN", "DRAW"}, "K");
				}
				// Materials without edge support lose SW_D, SW_T and SW_ANG.
				if (!Main.matEdgeEnable(mark_matsave)) {
					foreach (var level1 in new[]{"SW_D","SW_T","SW_ANG"}) {
						sn.set(new object[]{level, level1}, null);
					}
				}
				sn.@get(new object[]{level, "MAT"}, ref mark_matsave);
			}
			// Writes back only to a source that was opened from storage.
			if (dfp != null) {
				dfp.set("SN", sn);
				DtaFilePointer.close(ref dfp);
			}
			return sn;
		}
		
		/// <summary>
		/// Builds a block seal with MAT "SPACE", width and height szr. In inch units the width is
		/// capped at 7, so szr 9 gives B 7 and H 9.
		/// </summary>
		public static DataItem ath_panel_klotz_gen(double szr, string label)
		{
			lUnit unit = Main.acadUnitGet();
			// Chooses between the two TXTGEN values set below, based on the drawing unit and the
			// lunits variable.
			bool issizeunit = !((unit == lUnit.lutCM || unit == lUnit.lutMM) && (lUnit)(int)Main.acadGetVar("lunits") == lUnit.lutM) && (lUnit)(int)Main.acadGetVar("lunits") != lUnit.lutFT;
			DataItem o_p_seal = Main.cfgGet("*HZ_KLOTZ*");
			string o_p_mark_mat = "SPACE";
			// The current "*HZ_KLOTZ*" entry is saved and cleared, replaced with seed values for
			// hzKlInit, and restored afterwards. B and H are applied again to the returned entry
			// so the result keeps the requested size.
			Main.cfgSet("*HZ_KLOTZ*", null);
			DataItem o_seal_KlotzSe = new DataItem();
			o_seal_KlotzSe.set("MAT", o_p_mark_mat);
			o_seal_KlotzSe.set("B", unit == lUnit.lutIN ? Math.Min(szr, 7.0) : szr); // in max 7
			o_seal_KlotzSe.set("H", szr);
			o_seal_KlotzSe.set("HATCH", "N");
			o_seal_KlotzSe.set("TXTGEN", 0x1E0A);
			o_seal_KlotzSe.set("TXTGEN", issizeunit ? 0x120A : 0x100A);
			Main.cfgSet("*HZ_KLOTZ*", o_seal_KlotzSe);

			Main.hzKlInit();
			DataItem o_seal = Main.cfgGet("*HZ_KLOTZ*");
			o_seal.set("B", unit == lUnit.lutIN ? Math.Min(szr, 7.0) : szr); // in max 7

			o_seal.set("H", szr);
			Main.cfgSet("*HZ_KLOTZ*", o_p_seal);
			// A suffix is added only for a non-empty label.
			if (label != null && label.Length > 0) {
				o_seal.set("SUFFIX", label);
			}
			return o_seal;
		}



		private void btn_OK_Click(object sender, EventArgs e)
		{
			// OK and Cancel store the same mode value, so the config ends up the same either way.
			Main.cfgSet(new object[]{"*PANEL_EDIT*", "MODE"}, "PART");
		}
		
		void btn_Cancel_Click(object sender, EventArgs e)
		{
			Main.cfgSet(new object[]{"*PANEL_EDIT*", "MODE"}, "PART");
		}
		
		/// <summary>
		/// Cleans up all the resources that are being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Designer components are released only on an explicit dispose, not from a finalizer.
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
	}
}
