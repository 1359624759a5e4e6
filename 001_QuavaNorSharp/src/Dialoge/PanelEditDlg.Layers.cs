/*
 * Reads and rewrites the numbered layer records kept under "SN" in a panel object's data, and
 * builds what the panel edit dialog shows from them. Methods reach nested values through
 * DtaFilePointer paths such as ["SN", layer, key], or through DataItem subtrees passed in.
 * Dialog-wide state lives in the "*PANEL_EDIT*" config branch via Main.cfgGet/cfgSet: the sandwich
 * setup stores the chosen layer under "SNR", and the preview reads it back. Each method that opens
 * a pointer closes it before returning.
 */
namespace QuavaNorSharp.Dialoge
{
    using Basics;
    using Cpl_Net;
    using QuavaNorSharp.Controls;
    using System;
    using System.CodeDom;
    using System.Collections;
    using System.Windows;
    using System.Windows.Forms;

	public partial class PanelEditDlg : CplForm
	{
		// The empty value the pieces compare data with and write to clear a key.
		const object NIL = null;

		/// <summary>
		/// Fills the sandwich keys SW_D, SW_T and SW_ANG of layer snr and stores snr as the
		/// selected layer under "*PANEL_EDIT*"/"SNR". If Main.panelSandwichGet lists no sandwich
		/// layers, the values are derived from neighbouring layers. Otherwise they, plus the GEN
		/// subtree, are copied from the first listed sandwich layer. Always returns snr unchanged.
		/// </summary>
		int ath_panel_sandwich_sn_init(
			Ename obj_ename, 
			int snr
		) {
			DtaFilePointer cfg_ptr= DtaFilePointer.open(
				DtaType.ATH, 
				DtaFilePointer.kReadWrite, 
				obj_ename, 
				null
			);
		
			DtaFilePointer sn_ptr= DtaFilePointer.open(
				DtaType.SN, 
				DtaFilePointer.kReadWrite, 
				obj_ename
			);

			// first access, init SW_X
			int[] sw_sn_list= Main.panelSandwichGet(obj_ename);
			// An empty sandwich list means no layer holds sandwich values yet, so they are built
			// from scratch instead of copied.
			if(0 == sw_sn_list.Length) {
				object[] sn_list= new object[0];
				sn_ptr.dir("SN", ref sn_list);
				double chk_d_val= 0.0;
				// dir gives the layer keys in order: the first layer takes the D of the second,
				// any other the D of the last but one. With fewer than two layers chk_d_val stays
				// at zero.
				if(1 < sn_list.Length && snr.Equals(sn_list[0])) {
					sn_ptr.get(new object[] {
						"SN", sn_list[1], "D"
					}, ref chk_d_val);
				}
				else if(1 < sn_list.Length) {
					sn_ptr.get(new object[] {
						"SN", sn_list[sn_list.Length-2], "D"
					}, ref chk_d_val);
				}

				double sn_d_val= 0.0;
				// This reads the top-level "D" of the pointer, not a layer's D. SW_T gets it, or 0
				// when the key is absent.
				sn_ptr.get("D", ref sn_d_val);

				// A new sandwich always starts with a zero angle.
				double angle_val= 0.0;

				sn_ptr.set(new object[] {
					"SN", snr, "SW_D"
				}, chk_d_val);
				sn_ptr.set(new object[] {
					"SN", snr, "SW_T"
				}, sn_d_val);
				sn_ptr.set(new object[] {
					"SN", snr, "SW_ANG"
				}, angle_val);

				Main.cfgSet(new object[] {
					"*PANEL_EDIT*", "SNR"
				}, snr);
			}
			else {
				// Each key is copied only when the template layer sw_sn_list[0] has it as a
				// number. A missing key leaves layer snr's own value in place.
				foreach(string key in new string[] {
					"SW_D", "SW_T", "SW_ANG"
				}) {
					double val= 0.0;
					if(sn_ptr.get(new object[] {
						"SN", sw_sn_list[0], key
					}, ref val)) {
						sn_ptr.set(new object[] {
							"SN", snr, key
						}, val);
					}
				}

				// GEN is copied as a whole subtree. When the template has none, snr keeps its own
				// GEN.
				DataItem sw_gen_data= sn_ptr.get(new object[] {
					"SN", sw_sn_list[0], "GEN"
				});
				if(sw_gen_data != NIL) {
					sn_ptr.set(new object[] {
						"SN", snr, "GEN"
					}, sw_gen_data);
				}

				// D-Reloaded
				double sw_gen_d_val= 0;
				// D and MAT are read back from snr's GEN after the copy, so they follow the
				// template's GEN whenever one was copied.
				if(sn_ptr.get(new object[] {
					"SN", snr, "GEN", "D"
				}, ref sw_gen_d_val)) {
					sn_ptr.set(new object[] {
						"SN", snr, "D"
					}, sw_gen_d_val);
				}

				// MAT-Reloaded
				string sw_gen_mat_val= "";
				if(sn_ptr.get(new object[] {
					"SN", snr, "GEN", "MAT"
				}, ref sw_gen_mat_val)) {
					sn_ptr.set(new object[] {
						"SN", snr, "MAT"
					}, sw_gen_mat_val);
				}

				Main.cfgSet(new object[] {
					"*PANEL_EDIT*", "SNR"
				}, snr);
			}

			// Both pointers are closed before the number is returned.
			DtaFilePointer.close(ref sn_ptr);
			DtaFilePointer.close(ref cfg_ptr);

			return snr;
		}
		
		/// <summary>
		/// Recomputes the stored seal values of layer snr. It acts only when the layer's MAT is
		/// "SPACE", its SEAL/TYPE is "SEAL", and a SEAL/NAME exists. Fresh values come from
		/// Ath.panelSealInit and are written to SN/snr/SEAL either for the catalog's associated
		/// seal or for the current one. Nothing is written when neither condition below holds.
		/// </summary>
		void ath_panel_seal_upd(
			DtaFilePointer obj, 
			int snr
		) {
			if(NIL == obj) return;

			// The unit starts as the drawing unit and is replaced by the object's own INSUNIT when
			// stored.
			lUnit acad_unit= Main.acadUnitGet();
			obj.get(new object[] {
				"", "INSUNIT"
			}, ref acad_unit);

			string mat_type= "";
			bool bool_space= ( 
				obj.get(new object[] {
					"SN", snr, "MAT"
				}, ref mat_type)
				&& "SPACE" == mat_type 
			);

			string is_seal= "";
			bool bool_seal= (
				obj.get(new object[] {
					"SN", snr, "SEAL", "TYPE"
				}, ref is_seal)
				&& "SEAL" == is_seal 
			);

			string seal_name= "";
			bool bool_seal_sel= obj.get(new object[] {
				"SN", snr, "SEAL", "NAME"
			}, ref seal_name);

			if(bool_space && bool_seal && bool_seal_sel)
			{
				// Catalog entries are looked up by seal name. SZR stays -1 and ASSOC stays empty
				// when the catalog is null or lacks the name.
				DataItem seal_cat_data= PanelSealSelectDlg.ath_panel_seal_lst(2, "-1");			
				int szr_val= -1;
				if(NIL != seal_cat_data) {
					seal_cat_data.get(new object[] {
						seal_name, "SZR"
					}, ref szr_val);
				}
				string assoc_sel= "";
				if(NIL != seal_cat_data) {
					seal_cat_data.get(new object[] {
						seal_name, "ASSOC"
					}, ref assoc_sel);
				}

				// SZR
				double old_szr_val = 0;
				// The stored SZR, GE1, GD1 and SZR2 default to 0 when absent. They are compared
				// below to detect a change.
				obj.get(new object[] {
					"SN", snr, "SEAL", "SZR"
				}, ref old_szr_val);

				double ge1_val = 0;
				obj.get(new object[] {
					"SN", snr, "SEAL", "GE1"
				}, ref ge1_val);

				double gd1_val = 0;
				obj.get(new object[] {
					"SN", snr, "SEAL", "GD1"
				}, ref gd1_val);

				double szr_chk_val = 0;
				obj.get(new object[] {
					"SN", snr, "SEAL", "SZR2"
				}, ref szr_chk_val);

				// SZR/TYP/GE1/GD1
				DataItem panel_obj_data= null;
				if(NIL != obj) {
					panel_obj_data= obj.get("SN");
				}

				// panelSealInit gets the whole SN subtree. Slot 0 is the selected SZR, 1 the type
				// SZR, 2 GD1, 3 GE1 and 4 SZR2. Slots beyond the returned length stay null.
				double[] sn_seal_list= Ath_Net.Ath.panelSealInit(snr, panel_obj_data);

				double? sel_szr_val= null;
				if(0 < sn_seal_list.Length) {
					sel_szr_val= sn_seal_list[0];
				}

				double? szr_typ_val= null;
				if(1 < sn_seal_list.Length) {
					szr_typ_val= sn_seal_list[1];
				}

				double? sel_gd1_val= null;
				if(2 < sn_seal_list.Length) {
					sel_gd1_val= sn_seal_list[2];
				}

				double? sel_ge1_val= null;
				if(3 < sn_seal_list.Length) {
					sel_ge1_val= sn_seal_list[3];
				}

				double? szr_chk_sel_val= null;
				if(4 < sn_seal_list.Length) {
					szr_chk_sel_val= sn_seal_list[4];
				}

				// associated seal
				DataItem sn_data= new DataItem();
				// Switches to the associated seal when the catalog names one and the fresh
				// selected SZR is below the catalog SZR. For example, a selected SZR of 1 against
				// a catalog SZR of 2 takes this branch.
				if(assoc_sel.Length > 0 && sel_szr_val != null
					&& sel_szr_val < szr_val
				) {
					sn_data.set("NAME", assoc_sel);
					sn_data.set("SZR", szr_typ_val);
					sn_data.set("GE1", sel_ge1_val);
					sn_data.set("GD1", sel_gd1_val);
					sn_data.set("SZR2", szr_chk_sel_val);

					// NAME is held only in sn_data. Just the four numeric keys that read back as
					// numbers are written to the object.
					foreach(string key in new string[] {
						"SZR", "GD1", "GE1", "SZR2"
					}) {
						double chk_val = 0;
						if(sn_data.get(key, ref chk_val)) {
							obj.set(new object[] {
								"SN", snr, "SEAL", key
							}, chk_val);
						}
					}
				}
				else if(
					// type changed
					old_szr_val != szr_typ_val

					// edged seal with changed values
					|| (
						2 == szr_val
						&& !CplArray.Equals(
							CplArray.RemoveAt<double>(sn_seal_list, 0),
							new double[] {
								old_szr_val,
								gd1_val,
								ge1_val,
								szr_chk_val
							}
						)
					)
				) {
					// Reached when the stored SZR differs from the fresh type SZR, or for an edged
					// seal (catalog SZR 2) when the fresh slots 1 to 4 differ from the stored SZR,
					// GD1, GE1 and SZR2. The current seal name is kept.
					sn_data.set("NAME", seal_name);
					sn_data.set("SZR", szr_typ_val);
					sn_data.set("GE1", sel_ge1_val);
					sn_data.set("GD1", sel_gd1_val);
					sn_data.set("SZR2", szr_chk_sel_val);

					foreach(string key in new string[] {
						"SZR", "GD1", "GE1", "SZR2"
					}) {
						double chk_val= 0;
						if(sn_data.get(key, ref chk_val)) {
							obj.set(new object[] {
								"SN", snr, "SEAL", key
							}, chk_val);
						}
					}

				}
			}
		}

		/// <summary>
		/// Looks two layers below snr for an edged seal on top of a spacer. For snr 5 it checks
		/// layer 3: both layers need MAT "SPACE", and layer 3 needs SEAL/TYPE "SEAL", a SEAL/NAME,
		/// and catalog SZR 2. It then returns 3; in every other case, including a null obj, it
		/// returns -1.
		/// </summary>
		int ath_panel_seal_top(
			DtaFilePointer obj, 
			int snr
		) {
			if(NIL == obj) return -1;

			int chk_snr= snr-2;

			string mat_type= "";
			bool bool_space= ( 
				obj.get(new object[] {
					"SN", snr, "MAT"
				}, ref mat_type)
				&& "SPACE" == mat_type 
			);

			string chk_mat_type= "";
			bool chk_bool_space= ( 
				obj.get(new object[] {
					"SN", chk_snr, "MAT"
				}, ref chk_mat_type)
				&& "SPACE" == chk_mat_type 
			);

			string is_seal= "";
			bool bool_seal= (
				obj.get(new object[] {
					"SN", chk_snr, "SEAL", "TYPE"
				}, ref is_seal)
				&& "SEAL" == is_seal 
			);

			string seal_name= "";
			bool bool_seal_sel= obj.get(new object[] {
				"SN", chk_snr, "SEAL", "NAME"
			}, ref seal_name);

			int chk_szr_val= -1;
			// The catalog is fetched with the same arguments as in the seal update. If NAME is
			// absent the lookup uses an empty name, but bool_seal_sel is already false then.
			DataItem seal_cat_data= PanelSealSelectDlg.ath_panel_seal_lst(2, "-1");
			bool bool_top= (
				NIL != seal_cat_data 
				&& seal_cat_data.get(new object[] {
					seal_name, "SZR"
				}, ref chk_szr_val)
				&& 2 == chk_szr_val // only acceptable if seal is edged            
			);
				
			if(!bool_space || !chk_bool_space || !bool_seal || !bool_seal_sel || !bool_top) {
				return -1;
			}
			else {
				return chk_snr;
			}
		}

		/// <summary>
		/// Returns the full SN data of a panel. An Ename opens the entity directly, and a string
		/// opens the record keyed "ATH_PANEL" plus that name. The check compares exact runtime
		/// types, so any other type yields an empty DataItem, while null yields null.
		/// </summary>
		DataItem ath_st3d_panel_dict_data(object nam) {
			if(NIL == nam) {
				return null;
			}

			// init
			DataItem data= new DataItem();

			if(typeof(Ename) == nam.GetType()) {
				DtaFilePointer obj_ptr= DtaFilePointer.open(
					DtaType.SN, 
					DtaFilePointer.kRead, 
					nam
				);				

				data= obj_ptr.get();

				DtaFilePointer.close(ref obj_ptr);
			}
			else if(typeof(string) == nam.GetType()) {
				DataKey obj_key= new DataKey();
				obj_key.set(new object[] {
					"ATH_PANEL", (string) nam
				});

				DtaFilePointer obj_ptr= DtaFilePointer.open(
					DtaType.SN, 
					DtaFilePointer.kRead, 
					obj_key, 
					null
				);				

				data= obj_ptr.get();

				DtaFilePointer.close(ref obj_ptr);
			}
			
			return data;
		}

		/// <summary>
		/// Tells whether layer snr may carry resin. Layers snr-1, snr and snr+1 must all exist with
		/// a MAT other than "SPACE", and snr must be above 0. A layer without a MAT key fails, so
		/// the lowest and highest layers never qualify. With solid layers 0, 1 and 2, only layer 1
		/// passes.
		/// </summary>
		bool ath_panel_resin_enable(int snr, DataItem sn_data)
		{
			if(NIL == sn_data) return false;

			string mat_type= "";
			bool bool_mat_type= (
				sn_data.get(new object[] {
					snr, "MAT"
				}, ref mat_type)
				&& "SPACE" != mat_type 
			);

			bool bool_base_snr= (
				0 < snr
			);

			string mat_type_bck= "";
			bool bool_mat_type_bck = (
				sn_data.get(new object[] {
					(snr-1), "MAT"
				}, ref mat_type_bck)
				&& "SPACE" != mat_type_bck
			);

			bool bool_base_snr_nxt= (
				NIL != sn_data
				&& NIL != sn_data.get(snr+1)
			);

			string mat_type_nxt= "";
			bool bool_mat_type_nxt = (
				sn_data.get(new object[] {
					(snr+1), "MAT"
				}, ref mat_type_nxt)
				&& "SPACE" != mat_type_nxt
			);

			return bool_mat_type && bool_base_snr && bool_mat_type_bck
				&& bool_base_snr_nxt && bool_mat_type_nxt;
		}

		/// <summary>
		/// Clears RESIN and GEN/SUFFIX, in place, on every layer that has RESIN set but no longer
		/// passes ath_panel_resin_enable. It expects the SN subtree keyed by layer numbers, with
		/// the empty key dropped first.
		/// </summary>
		void ath_panel_resin_enable_chk(DataItem sn_data) {
			if(NIL == sn_data) return;

			object[] snrs= new object[0];
			sn_data.getKeyList(ref snrs);
			snrs= CplArray.Remove(snrs, "");

			foreach(int snr in snrs) {
				// resin set?
				string resin_val= "";
				bool resin_set= sn_data.get(new object[] {
					snr, "RESIN"
				}, ref resin_val);


				if(resin_set) {
					if(!ath_panel_resin_enable(snr, sn_data)) {
						sn_data.set(new object[] {
							snr, "RESIN"
						}, NIL);

						sn_data.set(new object[] {
							snr, "GEN", "SUFFIX"
						}, NIL);
					}
				}
			}
		}

		/// <summary>
		/// Builds a new DataItem whose layers are renumbered from 0 in ascending key order. Keys 2,
		/// 5 and 9 become 0, 1 and 2, each holding its former subtree. The empty key is skipped,
		/// and a null input gives an empty result.
		/// </summary>
		public static DataItem ath_panel_sn_renumber(DataItem sn_data) {
			DataItem chk_data= new DataItem();	

			// old
			int chk_snr= 0;

			// numeric
			object[] snrs= new object[0];
			if(NIL != sn_data) {
				sn_data.getKeyList(ref snrs); 
			}
			snrs= CplArray.Remove(snrs, "");
			Array.Sort(snrs);

			foreach(int snr in snrs)
			{
				// old
				DataItem old_snr_data= new DataItem();
				if(NIL != sn_data) {
					old_snr_data= sn_data.get(snr);
				}

				// renumber
				chk_data.set(chk_snr, old_snr_data);

				chk_snr++;
			}

			return chk_data;
		}

		/// <summary>
		/// Builds one row per layer in ascending order. Each row is an object array: the thickness
		/// first, then the bracketed SZR text if flag bit 4 is set, the DXE value if bit 8 is set,
		/// and last the mark and label text. With ges a total row follows. SN is regenerated
		/// through ath_panel_sn_gen before reading. DIMZIN is forced to 0 while rows are built and
		/// restored afterwards.
		/// </summary>
		public static System.Collections.ArrayList ath_panel_sn_lst(
			DataItem data,
			bool ges,
			int flag
		) {
			if(NIL == data) return null;
		
			// Ensure object has valid SN data, initializing if needed
			data.set("SN", ath_panel_sn_gen(data.get("SN")));

			// unit
			lUnit drw_unit= Main.acadUnitGet();
			// The default unit is the drawing unit unless the object stores its own INSUNIT.
			lUnit dflt_unit= drw_unit;
			data.get(new object[] {
				"", "INSUNIT"
			}, ref dflt_unit);

			// base dimension tdv
			DataItem dim_tdv= new DataItem();
			dim_tdv.set("TYPE", "F");
			dim_tdv.set("WIDTH", 8);
			dim_tdv.set("EDITDEC", 2);
			dim_tdv.set("DEFUNIT", dflt_unit);
			dim_tdv.set("INSUNIT", drw_unit);
			dim_tdv.set("DIMZIN", 8);


			// numeric
			object[] snrs= new object[0];
			if(NIL != data.get("SN")) {
				data.get("SN").getKeyList(ref snrs); 
			}
			snrs= CplArray.Remove(snrs, "");
			Array.Sort(snrs);

			// zeropad if dimzin==0
			int old_dimzin= (int)Main.acadGetVar("DIMZIN");

			// init
			double chk_dist_val= 0.0;
			
			// flags
			flag= (-1==flag) ? 0 : flag;
			// A flag of -1 acts as 0. Bit 1 adds the evaluation mark, bit 2 the hatch mark, bit 4
			// the SZR column and bit 8 the DXE column.
			bool bool_mrk= (1 == (1 & flag));
			bool bool_hatch= (2 == (2 & flag));
			bool bool_gap= (4 == (4 & flag)); // inner/free cutout SZR
			bool bool_finish= (8 == (8 & flag)); // surface finish
			
			// layer
			int subventil_flag= 0;
			// With bit 16 the bracket choice follows EFIX from config, where 1 means no brackets.
			// Without bit 16 brackets are never added.
			if(16==(16 & flag)) {
				Main.cfgGet(new object[] {
					"*PANEL_EDIT*", 
					"EFIX"
				}, ref subventil_flag);
			}
			else {
				subventil_flag= 1;
			}
			bool subventil_bool= (1 == subventil_flag);

			// helper
			Main.acadSetVar("DIMZIN", 0);
			ArrayList sn_layer_lst= new ArrayList();
			foreach(int snr in snrs)
			{
				DataItem sn_gen_data= data.get(new object[] {
					"SN", snr, "GEN"
				});

				int txt_gen= 0;
				data.get(new object[] {
					"SN", snr, "GEN", "TXTGEN"
				}, ref txt_gen);

				// prefix
				string prefix_val= "";
				// TXTGEN bit 0x0400 enables the prefix and 0x0800 the suffix, both passed through
				// Main.dLabel. Bit 0x2000 enables the base surface BST, which is taken as stored.
				if(
					(0x0400 == (0x0400 & txt_gen))
					&& data.get(new object[] {
						"SN", snr, "GEN", "PREFIX"
					}, ref prefix_val)
				) {
					prefix_val= Main.dLabel(prefix_val);
				}

				// suffix
				string suffix_val= "";
				if(
					(0x0800 == (0x0800 & txt_gen))
					&& data.get(new object[] {
						"SN", snr, "GEN", "SUFFIX"
					}, ref suffix_val)
				) {
					suffix_val= Main.dLabel(suffix_val);
				}

				// base surface
				string surface_val= "";
				if(
					(0x2000 == (0x2000 & txt_gen))
				) {
					data.get(new object[] {
						"SN", snr, "GEN", "BST"
					}, ref surface_val);
				}

				// EVAL defaults to 1, which gives the "* " mark. Any other value gives "- ".
				int eval_flag= 0x01;
				data.get(new object[] {
					"SN", snr, "EVAL"
				}, ref eval_flag);

				int hatch_user= 0;
				bool hatch_user_bool= (
					data.get(new object[] {
						"SN", snr, "HATCH"
					}, ref hatch_user)
					&& 1 == hatch_user
				);

				double snc_distance= 0.0;

				// from user
				if(!data.get(new object[] {
					"SN", snr, "D"
				}, ref snc_distance)) {
					// Without a user thickness D, the value comes from Main.sheetCsD0 using the
					// layer's GEN data.
					Main.sheetCsD0(ref snc_distance, sn_gen_data);
				}

				// Every layer's thickness, stored or derived, goes into the total shown in the sum
				// row.
				chk_dist_val+= snc_distance;

				// SZR
				double sn_seal_szr= 0.0;
				data.get(new object[] {
					"SN", snr, "DX"
				}, ref sn_seal_szr);

				// DXE falls back to DX when not stored.
				double sn_seal_szr_free= sn_seal_szr;
				data.get(new object[] {
					"SN", snr, "DXE"
				}, ref sn_seal_szr_free);

				string sn_mat_type= "";
				data.get(new object[] {
					"SN", snr, "MAT"
				}, ref sn_mat_type);
				// "SYSTEM" counts as no material, so no material label is added for it.
				sn_mat_type= "SYSTEM" == sn_mat_type ? "" : sn_mat_type;

				// surface-finish
				string surface_finish_txt= "";
				string scons_val= "";
				// For bonded layers the label path is "*ATH_COMPOSITE*", the STACK entries, then
				// "" and "LABEL". A STACK of A, B gives ["*ATH_COMPOSITE*", "A", "B", "",
				// "LABEL"]. The found text is translated by Main.msgGet, with itself as fallback.
				if(
					sn_gen_data.get("SCONS", ref scons_val)
					&& "BOND" == scons_val) 
				{
					string[] insert_path= new string[0];
					sn_gen_data.get("STACK", ref insert_path);
					insert_path= CplArray.InsertAt<string>(insert_path, 0, "*ATH_COMPOSITE*");
					insert_path= CplArray.Append(insert_path, new string[] { "", "LABEL" });

					if(Main.cfgGet(insert_path, ref surface_finish_txt)) {
						surface_finish_txt= Main.msgGet(surface_finish_txt, surface_finish_txt);
					}
				}


				object[] sn_item= new object[0];

				// dimension
				string width_mark_txt= "";
				sn_item= CplArray.Append(sn_item, snc_distance);

				// SZR
				if(bool_gap) {
					// An SZR of 3.5 shows as "3.5", or as "[3.5]" when subventil_bool is false.
					width_mark_txt= "";
					width_mark_txt+= (subventil_bool ? "" : "[");
					width_mark_txt+= sn_seal_szr.ToString();
					width_mark_txt+= (subventil_bool ? "" : "]");

					sn_item= CplArray.Append(sn_item, width_mark_txt);
				}

				// finish
				if(bool_finish) {
					sn_item= CplArray.Append(sn_item, sn_seal_szr_free);
				}

				// base
				width_mark_txt= "";
				// With bits 1 and 2, EVAL 1, HATCH 1 and prefix "P", the text is "* #" plus the
				// finish or material label, then " P". The material label is used only when no
				// finish text was found.
				width_mark_txt+= (bool_mrk ? (1 == eval_flag ? "* " : "- ") : "");
				width_mark_txt+= (bool_hatch ? (hatch_user_bool ? "#" : "-") : "");
				if(surface_finish_txt.Length > 0) {
					width_mark_txt+= surface_finish_txt;
				}
				else if(0==surface_finish_txt.Length && ""!=sn_mat_type) {
					MatMgr mat_mgr= new MatMgr();
					width_mark_txt+= mat_mgr.matLabel(sn_mat_type);
				}
				
				width_mark_txt+= ((prefix_val.Length>0) ? (" "+prefix_val) : "");
				width_mark_txt+= ((surface_val.Length>0) ? (" "+surface_val) : "");
				width_mark_txt+= ((suffix_val.Length>0) ? (" "+suffix_val) : "");
				sn_item= CplArray.Append(sn_item, width_mark_txt);

				// inner result
				sn_layer_lst.Add(sn_item);
			}
			
			// sum up
			if(ges) {
				// The total row holds a single string: a dashed line, the summed thickness, a tab
				// and the "ST3D111" message.
				sn_layer_lst.Add(new object[] {
					"\"---------------\""+chk_dist_val+"\t"+Main.msgGet("ST3D111", "gesamt")
				});
			}

			// restore
			Main.acadSetVar("DIMZIN", old_dimzin);
			return sn_layer_lst;
		}

		/// <summary>
		/// Lets the user pick a PANEL through Main.editObj and normalises its data. NAME and ORDER
		/// are read from the "" branch, with top-level keys as fallback, and LABEL from the ""
		/// branch. They are written back under "" with VERS and INSUNIT, and the top-level copies
		/// are then cleared. Main.objGen regenerates the "" branch, and the picked Ename is
		/// returned; if nothing is picked, obj stays a fresh unopened DtaFilePointer.
		/// </summary>
		Ename init()
		{
			Ename qry_Sn= new Ename();	

			// query
			DtaFilePointer obj= new DtaFilePointer();
			if(Main.editObj(
				ref qry_Sn, "PANEL"
			)) {
				obj= DtaFilePointer.open(
					DtaType.ATH, 
					DtaFilePointer.kReadWrite,
					qry_Sn, 
					null
				);
			}

			// init
			string name_val= "";
			if(!obj.get(new object[] {
				"", "NAME"
			}, ref name_val)) {
				obj.get("NAME", ref name_val);
			}

			string label_val= "";
			obj.get(new object[] {
				"","LABEL"
			}, ref label_val);

			string order_val= "";
			if(!obj.get(new object[] {
				"", "ORDER"
			}, ref order_val)) {
				obj.get("ORDER", ref order_val);
			}

			// The result is the stored INSUNIT or, failing that, the current drawing unit.
			lUnit acad_unit= lUnit.mm;
			if(!obj.get(new object[] {
				"", "INSUNIT"
			}, ref acad_unit)) {
				acad_unit= Main.acadUnitGet();
			}

			// save to remove other stuff
			obj.set(new object[] {
				"", "NAME"
			}, name_val);

			obj.set(new object[] {
				"", "ORDER"
			}, order_val);

			obj.set(new object[] {
				"","LABEL"
			}, label_val);

			obj.set(new object[] {
				"", "VERS"
			}, cpl.version());

			obj.set(new object[] {
				"", "INSUNIT"
			}, acad_unit);

			// The top-level keys are cleared only after their values were read and rewritten under
			// "", so nothing read above is lost.
			foreach(string key in new string[] {
				"NAME", "ORDER", "BST", "LABEL",
				"SYS", "PROD", "VERS"
			}) {
				obj.set(key, NIL);
			}
			
			// The whole "" branch is regenerated by reference and then stored back.
			DataItem obj_data= obj.get("");
			Main.objGen(ref obj_data);
			obj.set("", obj_data);
			
			DtaFilePointer.close(ref obj);

			return qry_Sn;
		}

		/// <summary>
		/// Draws the panel preview into img_dp, or disables it when the picked panel has no layers.
		/// Elevation parameters from config are written to the root of a CFG pointer, with ACT set
		/// to the selected layer in PART or EXTEND mode. Rendering runs with the *PANEL* drawing
		/// options temporarily copied into *BAR*.
		/// </summary>
		void image()
		{
			Ename qry_Sn= new Ename();	

			// query
			DtaFilePointer obj= new DtaFilePointer();
			if(Main.editObj(
				ref qry_Sn, "PANEL"
			)) {
				obj= DtaFilePointer.open(
					DtaType.ATH, 
					DtaFilePointer.kReadWrite,
					qry_Sn, 
					null
				);
			}

			// mode
			string prompt_mode_val= "";
			Main.cfgGet(new object[] {
				"*PANEL_EDIT*", "MODE"
			}, ref prompt_mode_val);

			bool cur_elevation= false;
			Main.cfgGet(new object[] {
				"*PANEL_EDIT*", "IS_GLPK"
			}, ref cur_elevation);
			Ename cur_elevation_ename= new Ename();
			// A stored "E" switches on elevation mode even when IS_GLPK is false or absent.
			if(Main.cfgGet(new object[] {
				"*PANEL_EDIT*", "E"
			}, ref cur_elevation_ename)) {
				cur_elevation= true;
			}

			DataItem cur_elevation_data= new DataItem();
			if(cur_elevation) {
				cur_elevation_data= Main.cfgGet(new object[] {
					"*PANEL_EDIT*", "PARM"
				});
			}

			int sn_seq_sel= -1;
			Main.cfgGet(new object[] {
				"*PANEL_EDIT*", "SNR"
			}, ref sn_seq_sel);

			// Outside elevation mode cur_elevation_data is a new empty item, so only ACT is set on
			// it. Modes other than PART and EXTEND leave it unchanged.
			if(-1 != sn_seq_sel) {
				if("PART" == prompt_mode_val) {
					cur_elevation_data.set("ACT", sn_seq_sel);
				}
				else if("EXTEND" == prompt_mode_val) {
					cur_elevation_data.set("ACT", sn_seq_sel);
				}
			}

			// img
			object[] snrs= new object[0];
			if(NIL != obj) {
				obj.dir("SN", ref snrs); 
			}			
			if(0 < snrs.Length) {
				// enable
				img_dp.Enabled= true;

				// data
				DtaFilePointer cfg_ptr= DtaFilePointer.open(
					DtaType.CFG, 
					DtaFilePointer.kReadWrite
				);			
				// A NIL path writes the elevation data at the root of the CFG pointer. V and E are
				// then cleared there when an elevation entity is configured.
				cfg_ptr.set(NIL, cur_elevation_data);

				Ename clr_ename= new Ename();
				if(Main.cfgGet(new object[] {
					"*PANEL_EDIT*", "E"
				}, ref clr_ename)) {
					cfg_ptr.set("V", NIL);
					cfg_ptr.set("E", NIL);
				}

				// extract data from panel edit preview rendering mask
				DataItem cfg_ath_obj_prop= Main.cfgGet(new object[] {
					"*ATH_OBJ_PROP*", "*BAR*"
				});
				DataItem panel_ath_obj_prop= Main.cfgGet(new object[] {
					"*ATH_OBJ_PROP*", "*PANEL*"
				});

				string[] panel_ath_obj_prop_key_list= new string[] {
					"DRAW", "IS_HATCH", "IS_LAY"
				};

				// DRAW, IS_HATCH and IS_LAY are copied from *PANEL* to *BAR* only for this
				// drawing. The *BAR* subtree saved beforehand is written back after zoomExtents.
				foreach(string key in panel_ath_obj_prop_key_list) {
					Main.cfgSet(new object[] {
						"*ATH_OBJ_PROP*", "*BAR*", key
					}, Main.cfgGet(new object[] {
						"*ATH_OBJ_PROP*", "*PANEL*", key
					}));
				}

				// image
				img_dp.gdx().clear();
				img_dp.gdx().AddDisplayList(
					Main.gdx_image_by_type(
						"PANEL", 
						obj, 
						cfg_ptr
					)
				);
				img_dp.zoomExtents();
				
				// restore
				Main.cfgSet(new object[] {
					"*ATH_OBJ_PROP*", "*BAR*"
				}, cfg_ath_obj_prop);

				DtaFilePointer.close(ref cfg_ptr);
			}
			// disable
			else {
				img_dp.Enabled= false;
			}

			// obj is closed on both paths, whether or not layers were found.
			DtaFilePointer.close(ref obj);
		}	

		/// <summary>
		/// When is_mir is true, message ATH_DCL_ST3D_079 goes to r_txt_lbl and ATH_DCL_ST3D_080 to
		/// w_txt_lbl. Otherwise the two labels are swapped.
		/// </summary>
		void ath_panel_edit_defaults_txt(bool is_mir)
		{
			if(is_mir) {
				r_txt_lbl.Text= Main.msgGet("ATH_DCL_ST3D_079", "Wetter");
				w_txt_lbl.Text= Main.msgGet("ATH_DCL_ST3D_080", "Raum");
			}
			else {
				w_txt_lbl.Text= Main.msgGet("ATH_DCL_ST3D_079", "Wetter");
				r_txt_lbl.Text= Main.msgGet("ATH_DCL_ST3D_080", "Raum");
			}
		}
	}
}
