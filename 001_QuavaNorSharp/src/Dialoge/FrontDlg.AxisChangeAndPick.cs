using System;
using System.Linq;
using System.Windows.Forms;

using QuavaNorSharp.Basics;

using Cpl_Net ;

using cplFl = Cpl_Net.CplFile ;
using cplpv = Cpl_Net.CplPivot ;


namespace QuavaNorSharp.Dialoge

{
    using cpl = Cpl_Net.Main ;
    public partial class FrontDlg :QuavaNorSharp.Basics.CplForm
    {






		/// <summary>
		/// Shifts the axis spacing when one profile distance changes from old to _new. dis = old -
		/// _new, so shrinking a gap from 500 to 450 gives dis = 50, and the neighbours of act gain
		/// that amount back.
		/// </summary>
		static public void cpl_front_axis_chg ( DtaFilePointer obj, string typ, string mode, int act, double old, double _new ) {

			object[] arr;

			// nimmt Quer/Längsprofil-Änderung entgegen
			DataItem  de_pblx = new DataItem();
			double    hil = 0;
			// Positive dis means the entered distance got smaller; negative means it grew. Every
			// correction below is signed from this one value.
			double    dis = old - _new;

			// Returns before any key lookup; with a null pointer nothing is read or written.
			if ( obj == null ) return ;

			DataKey key = new DataKey();
			key.set(new object[]{ typ,    "INT", "DIST" });
			DataItem obj_item = obj.get(key);

			// A missing INT/DIST record is replaced by an empty item, so every later get fails and
			// no value is corrected. The empty item is still written back under MULLION.
			if ( obj_item == null ) obj_item = new DataItem();

			

			//-- Mullion/Transom(typ) holen
			int io_nbr = 0;
			arr = new object[]{ typ,     "INT", "NBR" };
			obj.lobjGet( arr, ref io_nbr);



			//-----------------------------
			// MULLION:
			//----------
			if ( typ == "MULLION" )
			{

				//-- Pivot[act] modifizierbar?
				de_pblx = cpl_front_axis_modifiable( obj, typ, act );

				//-- vorhandene item vorher holen
				int[] pblx_prev = new int[0];
				// PREV holds the indices of the profiles before act, as reported by
				// cpl_front_axis_modifiable. The nearest one is taken as the largest index.
				de_pblx.get("PREV", ref pblx_prev );

				// -1 means "no neighbour on this side" and selects which correction branch runs
				// below.
				int come_from = -1;

				if ( pblx_prev.Length == 1 ) come_from = pblx_prev[0];

				else if ( pblx_prev.Length == 2 ) come_from = System.Math.Max( pblx_prev[0], pblx_prev[1] );

				else if ( pblx_prev.Length > 2 ) {
					
					// For three or more entries the loop starts at i = 0 and reads i+1, so every
					// entry is compared. For {3, 7, 5} the result is 7.
					come_from = pblx_prev[0];

					for ( int i = 0; i < pblx_prev.Length - 1; i++ ) {
						
						come_from = System.Math.Max ( come_from, pblx_prev[i+1] );
					
					} // for
				
				} // if


				//-- vorhandene item nachher holen
				int[] pblx_next = new int[0];
				// NEXT holds the indices after act. The nearest one is the smallest index.
				de_pblx.get("NEXT", ref pblx_next );
				
				int go_to = -1;

				if ( pblx_next.Length == 1 ) go_to = pblx_next[0];

				else if ( pblx_next.Length == 2 ) go_to = System.Math.Min( pblx_next[0], pblx_next[1] );

				else if ( pblx_next.Length != 0 ) {
				
					go_to = pblx_next[0];
					
					// Same loop shape as for PREV: every entry is compared. For {9, 4, 6} the result
					// is 4.
					for ( int i = 0; i < pblx_next.Length - 1; i++ ) {
						
						go_to = System.Math.Min ( go_to, pblx_next[i+1] );
					
					} // for
				
				} // if

				//-- Korrektur vorher/nachher durchführen
				if ( mode == "DIST" ||  mode == "DLO" ) {

					//-- vorher und nachher vorhanden
					if ( come_from != -1 && go_to != -1 ) {

						//-- act silt vornehmen
						hil = 0;
						
						// With neighbours on both sides, act loses dis and each neighbour gains
						// half of it, so the three values keep the same sum. For dis = 50: act
						// -50, come_from +25, go_to +25.
						if ( obj_item.get( act, ref hil )) {
							
							hil -= dis;
							
							obj_item.set( act, hil );
						} // if

						//-- von silt kommendes silt vornehmen
						hil = 0;
						
						if ( obj_item.get( come_from, ref hil )) {
							
							hil += .5 * dis;
							
							obj_item.set( come_from, hil ); 
						} // if

						//-- zu silt gehendes silt vornehmen
						hil = 0;
						
						if ( obj_item.get( go_to, ref hil )) {
							
							hil += .5 * dis;

							obj_item.set( go_to, hil );
						} // if

					
					//-- nur vorher vorhanden
					} else if ( come_from != -1 ) {

						//-- act silt vornehmen
						hil = 0;
						
						// With only a preceding neighbour, that neighbour takes the whole dis. The
						// sum of both values stays unchanged.
						if ( obj_item.get( act, ref hil )) {
							
							hil -= dis;
						
							obj_item.set( act, hil );
						
						} // if

						//-- von silt kommendes silt vornehmen
						hil = 0;
						
						if ( obj_item.get( come_from, ref hil )) {
							
							hil += dis;
							
							obj_item.set( come_from, hil );
						
						} // if  

					//-- nur nachher vorhanden
					} else if ( go_to != -1 ) {

						//-- act silt vornehmen
						hil = 0;

						// With only a following neighbour, that neighbour takes the whole dis.
						if ( obj_item.get( act, ref hil )) { 

							hil -= dis;
							
							obj_item.set( act, hil ); 
						
						} // if

						//-- zu silt gehendes silt vornehmen
						hil = 0;
						
						if ( obj_item.get( go_to, ref hil )) {
							
							hil += dis;
							
							obj_item.set( go_to, hil ); 
						
						} // if
					
					} // if

				} // if15 


				// Written back for every mode, including ones other than DIST or DLO where nothing
				// was corrected.
				arr = new object[]{ typ,     "INT", "DIST" };
				obj.lobjSet( arr, obj_item );


			//-----------------------------
			// TRANSOM:
			//----------
			} else if ( typ == "TRANSOM" ) {

				//-- von 'DIST' nach 'AXIS'
				DataItem de_trsx = cpl_front_dist_to_mode( obj, "TRANSOM", "DIST" );

				//-- act modifizieren
				hil = 0;
				
				// Copies the transom's io_nbr entry from the AXIS-style item returned by
				// cpl_front_dist_to_mode into obj_item. This gives the corrections below a value
				// at that index; the copy is removed again before saving.
				if ( de_trsx.get( io_nbr, ref hil ) ) {
				
					obj_item.set( io_nbr, hil );  
				
				} // if

				//-- Pivot[act] modifizierbar?
				de_pblx = cpl_front_axis_modifiable( obj, typ, act );

				//-- vorhandene item vorher holen
				int[] pblx_prev = new int[0];
				// Neighbour search as in the MULLION branch.
				de_pblx.get("PREV", ref pblx_prev );
				
				int come_from = -1;
				
				if ( pblx_prev.Length == 1 ) come_from = pblx_prev[0];
				
				else if ( pblx_prev.Length == 2 ) 
					
					come_from = System.Math.Max( pblx_prev[0], pblx_prev[1] );
				
				else if ( pblx_prev.Length != 0 ) {
				
					come_from = pblx_prev[0];
				
					for ( int i = 0; i < pblx_prev.Length - 1; i++ ) {
						
						come_from = System.Math.Max ( come_from, pblx_prev[i+1] );
					
					} // for
				
				} // if


				//-- vorhandene item nachher holen
				int[] pblx_next = new int[0];
				de_pblx.get("NEXT", ref pblx_next ); 
				
				int go_to = -1;

				if ( pblx_next.Length == 1 ) go_to = pblx_next[0];

				// This if has no else before it, so a single NEXT entry is still checked here. It
				// keeps its value because the other branches need a length of 2 or more.
				if ( pblx_next.Length == 2 ) go_to = System.Math.Min( pblx_next[0], pblx_next[1] );

				else if ( pblx_next.Length != 0 ) {
					
					go_to = pblx_next[0];

					for ( int i = 0; i < pblx_next.Length - 1; i++ ) {
						
						go_to = System.Math.Min ( go_to, pblx_next[i+1] );
					
					} // for
				
				} // if


				//-- Korrektur vorher/nachher durchführen
				if ( mode == "DIST" ||  mode == "DLO" ) {

					//-- vorher und nachher vorhanden
					if ( come_from != -1 && go_to != -1 ) {

						//-- act silt vornehmen
						hil = 0;
						// Same half-and-half split as for mullions. The order of go_to and
						// come_from does not change the result, since each only adds to its own
						// entry.
						if ( obj_item.get( act, ref hil )) {
							
							hil -= dis;

							obj_item.set( act, hil );
						
						} // if

						//-- zu silt gehendes silt vornehmen
						hil = 0;
						if ( obj_item.get( go_to, ref hil )) {
							
							hil += .5 * dis;
							
							obj_item.set( go_to, hil );
						
						} // if
						 
						//-- von silt kommendes silt vornehmen
						hil = 0;
						if ( obj_item.get( come_from, ref hil )) {
							
							hil += .5 * dis;
							
							obj_item.set( come_from, hil );
						
						} // if

					
					//-- nur nachher vorhanden
					} else if ( go_to != -1 ) {

						//-- act silt vornehmen
						hil = 0;
						if ( obj_item.get( act, ref hil )) {
							
							hil -= dis;
							
							obj_item.set( act, hil );
						
						} // if
						
						//-- zu silt gehendes silt vornehmen
						hil = 0;

						if ( obj_item.get( go_to, ref hil )) {
							hil += dis;
							obj_item.set( go_to, hil );
						} // if

					//-- nur vorher vorhanden
					} else if ( come_from != -1 ) {

						//-- act silt vornehmen
						hil = 0;
						if ( obj_item.get( act, ref hil )) {
							
							hil -= dis;
							
							obj_item.set( act, hil ); 
						
						} // if


						hil = 0;

						//-- von silt kommendes silt vornehmen
						if ( obj_item.get( come_from, ref hil )) {
							
							hil += dis;
							
							obj_item.set( come_from, hil );
						
						} // if
					
					} // if


					// The temporary io_nbr entry is removed before saving, so it never reaches the
					// stored DIST record.
					obj_item.set ( io_nbr, null );

					// Unlike the MULLION branch, the record is saved only in DIST or DLO mode.
					arr = new object[]{ typ,     "INT", "DIST" };
					obj.lobjSet( arr, obj_item );

				} // if15


			} // if09


		} // cpl_front_axis_chg



		//===============================================
		//===============================================
		static public bool cpl_front_DistDlo_chg ( DtaFilePointer obj, string typ, int act_axis, double old, double _new ) {

			// nimmt Dist/Dlo-Eingabe entgegen
			// Änderungen im Dlo-Modus werden in den Dist-Modus übertragen
			// Anpassung durch Skalierung der Längsdimensionen (Dlo-Modus)

			DataItem de_pivt = cpl_front_DistDlo_modifiable ( obj, typ, act_axis );
			// The values are converted to AXIS form so one shift can move every axis between the
			// two neighbours at once.
			DataItem  de_param = cpl_front_dist_to_mode (obj, typ, "AXIS" );

			//-- vorhandene item vorher holen
			int[] pivt_prev = new int[0];
			de_pivt.get("PREV", ref pivt_prev );
			
			int come_from = -1;

			if ( pivt_prev.Length == 1 ) come_from = pivt_prev[0];

			// With no else before it, a single PREV entry also reaches the else-if chain and keeps
			// its value. The same holds for the NEXT search below.
			if ( pivt_prev.Length == 2 ) come_from = System.Math.Max( pivt_prev[0], pivt_prev[1] );

			else if ( pivt_prev.Length > 2 ) {
				
				come_from = pivt_prev[0];

				for (int i = 0; i < pivt_prev.Length - 1; i++ ) {
					
					come_from = System.Math.Max ( come_from, pivt_prev[i+1] );
				
				} // for
			
			} // if


			//-- vorhandene item nachher holen
			int[] pivt_next = new int[0];
			de_pivt.get("NEXT", ref pivt_next );
			
			int go_to = -1;
			
			if ( pivt_next.Length == 1 ) go_to = pivt_next[0];

			if ( pivt_next.Length == 2 ) go_to = System.Math.Min( pivt_next[0], pivt_next[1] );

			else if ( pivt_next.Length != 0 ) { 
			
				go_to = pivt_next[0];

				for ( int i = 0; i < pivt_next.Length - 1; i++ ) {
					
					go_to = System.Math.Min ( go_to, pivt_next[i+1] );
				
				} // for
			
			} // if


			//--
			bool back = false;
			// dis > 0 (gap made smaller) needs a preceding neighbour; dis <= 0 needs a following
			// one. Even so, the transfer below runs only when both exist.
			double dis = old - _new;


			//-- dis nur positiv zulässig
			if ( dis > 0 ) {

				if ( come_from != -1 ) {

					back = true;
				
				} // if

			//-- dis nur negativ zulässig
			} else if ( go_to != -1 ) {
				
				back = true;
			
			} // if


			//-- Dlo-Daten in Dist-Daten übertragen 
			if ( back && come_from != -1 && go_to != -1 ) {

				//-- Dlo
				for ( int i = come_from + 1; i <= go_to; i++ ) {
				
					double silt = 0;
					
					if ( de_param.get( i, ref silt ) ) {
					
						silt -= dis;
						
						de_param.set( i, silt );
					
					} // if

				} // for 

				//--
				DataItem   de_dist = cpl_front_dist_from_mode ( obj, typ, "AXIS", de_param );

				DataKey key = new DataKey();
				key.set( new object[]{ typ, "INT", "DIST" } );
				obj.set( key, de_dist );

				return true;

			
			} // if


			// false tells the caller that the change was rejected and nothing was written.
			return false ;

		} // cpl_front_DistDlo_chg


		//===============================================
		//===============================================
		static public bool cpl_front_chk_axis_removable ( DtaFilePointer obj, string typ, int act_axis ) {



			//-- Liste holen: Update d.Dist-Eingabe zu Quer/Längsprofil
			int[] li_trans = new int[0];
			
			if ( obj != null ) {

				obj.lobjGet( new object[]{ typ,        "LOCK", "DIST" }, ref li_trans );
			} // if
			

			//-- Liste holen: Update d.Dlo-Eingabe zu Quer/Längsprofil
			int[] li_upright = new int[0];
			
			if ( obj != null ) {

				// The DLO lock list is always read from MULLION, whatever typ is.
				obj.lobjGet( new object[]{ "MULLION",  "LOCK", "DLO" }, ref li_upright );
			} // if

			//-- Listen zusammenhängen:
			int[] li_all = new int[0];
			
			li_all = CplArray.Append( li_all, li_trans );
			li_all = CplArray.Append( li_all, li_upright );
			
			//-- index prüfen
			if ( !CplArray.Contains( li_all, act_axis ) &&
				 !CplArray.Contains( li_all, act_axis - 1 ) ) {
				
				return true;
			
			} // if

			return false;

		}  // cpl_front_chk_axis_removable



		//==========================================================-
		static private Ename find_frontplus_infill ( DtaFilePointer ob_fp_xr, string name_infill ) {

			DataItem  item = null;
			
			object[] keys_1 = new object[0];
			
			object[]  keys_2 = new object[0];

			Ename  infill = new Ename ();


			if ( ob_fp_xr != null ) {
				
				item = ob_fp_xr.get( "FIELD" );
			} // if
			
			if ( item != null ) {
				
				item.getKeyList(ref keys_1);
			} // if


			//-----------------------------------------i-loop
			//-- in alle FIELD/i
			foreach ( int i in keys_1 ) {

				item = null;

				if ( ob_fp_xr != null ) {
					
					item = ob_fp_xr.get( new object[]{ "FIELD", i } );
				} // if

				keys_2 = new object[0];
			
				if ( item != null ) {
				
					item.getKeyList( ref keys_2);
				} // if


				//-----------------------------------------j-loop
				//--- in alle FIELD/i/j
				foreach ( int j in keys_2 ) {

					item = null;

					if ( ob_fp_xr != null ) {
						
						item = ob_fp_xr.get( new object[]{ "FIELD", i, j, "INFILL" } );
					} // if

					//-- gibt es INFILL/NAME ?
					if ( item != null ) {
						
						string name = "" ;

						item.get("NAME", ref name );

						if ( name_infill == name ) {

							//-- gibt es INFILL/OBJ ?
							if ( item.get("OBJ", ref infill ) ) {
						
								return infill ;

							} // if
					
						} // if
				
					} // if
				
				} // for-j

			} // for-i


			return null;

		} // find_frontplus_infill

		//==========================================================
		//==========================================================
		// create/update front-update-dataitem
		// file-pointer              ( DtaType.frontXref/DtaType.?? )
		// file-pointer  for update  ( DtaType.frontXref )
		// o   - Ename: id of main     object          - 0 : only new config
		// u   - Ename: id of update   object (config) - 0 : no update
		// rc  - DataItem id* of front object
		static public DataItem cpl_build_front_upd ( Ename obj, Ename edit_obj ) {

			
			// An Ename counts as set only when both e0 and e1 are nonzero.
			bool obj_is = obj != null && obj.e0 != 0 && obj.e1 != 0 ;
			bool edit_obj_is = edit_obj != null && edit_obj.e0 != 0 && edit_obj.e1 != 0 ;

			DataItem  de_fp_upd    = new DataItem () ;

			DtaFilePointer obj_fp_upd = new DtaFilePointer ();
			

			if ( obj_is ) { 
				
				// de_fp_upd is the existing front record, or a new one when none is stored. Its
				// TXT fields are kept below when they are already present.
				obj_fp_upd = DtaFilePointer.open( DtaType.frontXref, DtaFilePointer.kReadWrite, obj, null );
				
				de_fp_upd = obj_fp_upd.get( null );
			
				if (de_fp_upd == null) {

					de_fp_upd = new DataItem () ;

				} // if
			
			} // if


			// check if front is main and build leaf-update
			DtaFilePointer obj_fp_xr = new DtaFilePointer ();
			
			// update file-pointer for leaf
			if ( obj_is ) {
				
				obj_fp_xr = DtaFilePointer.open( DtaType.frontData, DtaFilePointer.kReadWrite, obj, null );
			
			} // if


			// updatefile
			DtaFilePointer obj_fp_upd_edit = new DtaFilePointer ();
			
			if ( edit_obj_is ) { obj_fp_upd_edit = DtaFilePointer.open( DtaType.frontData, DtaFilePointer.kReadWrite, edit_obj, null );
			} // if
			

			// already existing: name, label, order
			string name = "" ;
			string label = "" ;
			string order = "" ;

			// NAME, LABEL and ORDER come from edit_obj when it is set; otherwise they come from
			// the MAIN front. Without either, they stay empty strings.
			if ( edit_obj != null && edit_obj.e0 != 0 && edit_obj.e1 != 0 ) {
				
				// get for edit
				obj_fp_upd_edit.lobjGet( new object[]{ "", "NAME" }, ref name );
				obj_fp_upd_edit.lobjGet( new object[]{ "", "LABEL" }, ref label );
				obj_fp_upd_edit.lobjGet( new object[]{ "", "ORDER" }, ref order );
			
			} else {

				// get from main (edit_obj == 0)
				Ename obj_main = new Ename();
				
				// obj_fp_xr is opened only when obj is set. Without obj this reads from an
				// unopened pointer.
				if ( obj_fp_xr.get( "MAIN", ref obj_main ) ) {
					
					DtaFilePointer obj_fp_main = DtaFilePointer.open( DtaType.frontData, DtaFilePointer.kReadWrite, obj_main, null );
					
					obj_fp_main.lobjGet( new object[]{ "FRONT", "", "NAME"  }, ref name  );
					obj_fp_main.lobjGet( new object[]{ "FRONT", "", "LABEL" }, ref label );
					obj_fp_main.lobjGet( new object[]{ "FRONT", "", "ORDER" }, ref order );

					DtaFilePointer.close ( ref obj_fp_main );
				} // if

			} // if


			object[] objs = new object[0];
			
			if ( obj_is ) {
				
				obj_fp_xr.dir( "BUILD", ref objs );
			} // if

			Ename build = new Ename() ;
			
			string cpos  = "" ;
			
			int nbr = 1;

			if ( objs.Length != 0 ) {

				// if *BUILD*-objects more than 1, create new build-object
				if ( objs.Length > 1 ) {

					build = objs.Length != 0 ? cpl.buildObjProject( (Ename)objs[0] ) : null;
					
					nbr = 0 ;
					
					foreach ( Ename o in objs ) {

						int b_nbr = 0 ;
						
						obj_fp_xr.lobjGet( new object[]{ "BUILD", o, "NBR" }, ref b_nbr );
						
						nbr += b_nbr ;

					} // foreach

				// *BUILD-object = 1
				} else {
					
					// *BUILD-object exist: get *BUILD/NBR + *BUILD/CPOS
					build = objs.Length != 0 ? (Ename)objs[0] : null ;

					obj_fp_xr.lobjGet( new object[] { "BUILD", build, "NBR" }, ref nbr );
					obj_fp_xr.lobjGet( new object[] { "BUILD", build, "CPOS" }, ref cpos );

				} // if

			} // if


			// build:     TYPE, NAME, LABEL, ORDER and 
			// from main: NBR, CPOS, BUILD
			de_fp_upd.set ( "TYPE",  "FRONT" );
			de_fp_upd.set ( "NAME",  name    );
			de_fp_upd.set ( "LABEL", label   );
			de_fp_upd.set ( "ORDER", order   );

			de_fp_upd.set( "NBR",   nbr );

			// An empty CPOS or build is stored as null, which removes the key instead of storing
			// an empty value.
			de_fp_upd.set( "CPOS",  cpos.Length > 0 ? cpos : null       );
			de_fp_upd.set( "BUILD", ! Ename.isNullOrEmpty( build ) ? build : null );


			// set TXTGEN, TXTLINE, TXTSEQU --> damit wird's angezeigt
			int   texgen = 0;
			
			// Values already stored are kept; defaults are used only for missing keys.
			if ( ! de_fp_upd.get ( "TXTGEN",  ref texgen ) ) {
			
				texgen = cpl.objTxtBit ( de_fp_upd );
			
			} // if SET

			int[]   texline = new int[0];

			if ( !de_fp_upd.get ( "TXTLINE",  ref texline ) ) {
				
				texline = cpl.objTxtLine ( "FRONT" );
			} // if SET

			int[]   texsequ = new int[0];
			
			if ( ! de_fp_upd.get ( "TXTSEQU",  ref texsequ ) ) {
				
				texsequ = cpl.objTxtSequ ( "FRONT" );
			} // if SET


			//-- set long help-text
			int[]   l_texsequ = cpl.objTxtSequ ( "FRONT" );

			// When the stored sequence and the current default sequence have different sums, the
			// stored one is replaced with the default. Sequences with equal sums but a different
			// order are kept.
			int in1 = 0, in2 = 0;

			foreach ( int i in texsequ ) { in1 = in1 + i; }
			foreach ( int i in l_texsequ ) { in2 = in2 + i; }
			if ( in1 != in2 ) { texsequ = cpl.objTxtSequ ( "FRONT" ); }


			//-- set TEXTVALUES
			de_fp_upd.set ( "TXTGEN", texgen );
			de_fp_upd.set ( "TXTLINE", texline );
			de_fp_upd.set ( "TXTSEQU", texsequ );


			string[] txt = new string[0];

			// The text is built only after TXTGEN, TXTLINE and TXTSEQU are set, because it is
			// generated from those fields.
			cpl.objTxtGen ( ref txt, de_fp_upd );



			// write *.FRONT/'keys' + *.FRONTITEM/BOT/item-1[/infill-1[/modul-1[/.../..]]]
			// in main/upd
			if ( obj_is ) {
				
				// Written only when obj is set. Without obj the record is built and returned but
				// not stored.
				obj_fp_upd.set( null, de_fp_upd );

				
				DtaFilePointer obj_fp_top = DtaFilePointer.open( DtaType.frontItem, DtaFilePointer.kReadWrite, obj, null );
				
				obj_fp_top.set( "TXT", txt );

				Ename[] bots = new Ename[0];
				
				obj_fp_top.get ( "BOT", ref bots );

				//-- Update objects
				foreach( Ename bot in bots ) {
				
					cpl.objUpd( bot );
				
				} // foreach
				
				
				DtaFilePointer.close ( ref obj_fp_top );
				DtaFilePointer.close ( ref obj_fp_upd );
				DtaFilePointer.close ( ref obj_fp_xr );

			} // if


			if ( edit_obj_is ) {
				
				DtaFilePointer.close ( ref obj_fp_upd_edit );
			} // if

			return de_fp_upd;

		} // cpl_build_front_upd



		//==========================================================
		//==========================================================
		static public void attachReset ( DtaFilePointer objFpXr ) {

			//-- Attachement-/Infill-/knownSubFrame-data löschen

			string[] pivt = { "MULLION", "TRANSOM", "RECEPTOR" } ;
			
			string[]  barORglaz = { "BAR", "GLAZING" } ;

			object[] keys_1 ;
			object[] keys_2 = new object[0];


			foreach ( var typ in pivt ) {

				keys_1 = new object[0];

				if ( objFpXr != null ) {
					objFpXr.dir( typ, ref keys_1 );
				} // if


				foreach ( string key in keys_1 )	{

					foreach ( string str in barORglaz )	{

						// Null keys are skipped by the dir calls, but these writes and the final
						// ATTACH write call objFpXr without a check, so a null objFpXr fails here.
						objFpXr.lobjSet( new object[] { typ, key, str, "OBJ" }, null );
						objFpXr.lobjSet( new object[] { typ, key, str, "PARM" }, null );

					} // foreach

				} // foreach

				
				keys_2 = new object[0];

				if ( objFpXr != null ) {
					objFpXr.dir( new object[] { typ, "DIFFER" }, ref keys_2 );
				} // if


				foreach ( int key in keys_2 ) {

					foreach (string str in barORglaz) {

						// Under DIFFER, OBJ sits directly below the index, so the same key is
						// cleared once for each entry of barORglaz. PARM is cleared per BAR or
						// GLAZING.
						objFpXr.lobjSet( new object[] { typ, "DIFFER", key, "OBJ" }, null );
					
						objFpXr.lobjSet( new object[] { typ, "DIFFER", key, str, "PARM" }, null );

					} // foreach

				} // foreach

			} // foreach
			

			object[] keys_f1, keys_f2;
				
			keys_f1 = new object[0];

			if ( objFpXr != null ) {
				objFpXr.dir( "FIELD", ref keys_f1 );
			} // if

			//-----------------------------------------------loop-FX
			foreach ( int key_f1 in keys_f1 )
			{

				keys_f2 = new object[0];

				if ( objFpXr != null ) {
					objFpXr.dir( new object[]{ "FIELD", key_f1 }, ref keys_f2 );
				} // if


				//-----------------------------------------------loop-FIELDS
				foreach ( int key_f2 in keys_f2 )
				{

						objFpXr.lobjSet( new object[] { "FIELD", key_f1, key_f2, "INFILL", "OBJ" }, null );

				} // foreach-FIELDS

			} // foreach-FX



			objFpXr.lobjSet( "ATTACH", null );
			
		} // attachReset



		// Returns false: Die daraufhin entscheidene def. Dialog sollte also nicht öffnen
		private bool hasAttach ( DtaFilePointer objFpXr ) {
			
			string[] pivt = new string[] { "MULLION", "TRANSOM",    "RECEPTOR" };
			string[] str = new string[] {    "BAR",    "GLAZING" } ;


			object[] keys_1;
			object[] keys_2 = new object[0];


			foreach (string t in pivt) {

				keys_1 = new object[0];

				if (objFpXr != null) {
					objFpXr.dir(t, ref keys_1);
				} // if

				//--  anyone OBJ here?
				foreach (string key in keys_1) {
						
					foreach (string s in str) {

						//-- es ist schon OBJ da
						if (objFpXr.get(new object[] { t, key, s, "OBJ" }) != null) {
							return true;
						} // if
							
					} // foreach

				} // foreach



				
				keys_2 = new object[0];

				if (objFpXr != null) {
					objFpXr.dir(new object[] { t, "DIFFER" }, ref keys_2);
				} // if

				//-- anyone OBJ here?
				foreach (int key in keys_2)	{

					foreach (string s in str) {

						//-- es ist schon OBJ da
						if (objFpXr.get(new object[] { t, "DIFFER", key, "OBJ" }) != null) {
							return true;
						} // if

					} // foreach

				} // foreach

			} // foreach


			object[]  keys_f1, keys_f2 ; 

			keys_f1 = new object[0];

			if ( objFpXr != null ) objFpXr.dir( "FIELD", ref keys_f1 );

			foreach ( int key_f1 in keys_f1 ) {
				
				keys_f2 = new object[0];

				if ( objFpXr != null ) objFpXr.dir( new object[]{ "FIELD", key_f1 }, ref keys_f2 );


				//-- anyone OBJ here?
				foreach ( int key_f2 in keys_f2 ) {
					
					if ( objFpXr.get( new object[] { "FIELD", key_f1, key_f2, "INFILL", "OBJ" } ) != null ) {
						return true;
					} // if

				} // foreach

			} // foreach



			if ( objFpXr.get( "ATTACH" ) != null ) {
				return true;
			} // if


			return false;

		} // hasAttach



		private void        btn_OK_Click( object sender, EventArgs e )
                {
			// OK and Cancel both put the front mode back to MAIN.
			cpl.cfgSet( new object[]{ "*FRONT*", "MODE" }, "MAIN" );
                }



		private void        btn_Cancel_Click( object sender, EventArgs e )
                {
			cpl.cfgSet( new object[]{ "*FRONT*", "MODE" }, "MAIN" );
                }




        protected override void Dispose ( bool disposing )
                {
                        if ( disposing && ( components != null ) )
                        {
                                components.Dispose();
                        }
                        base.Dispose(disposing);
                }






		//--------------------------------------------------------}
		static public bool cpl_front_pick_input ( DtaFilePointer obj, string[] key, double val ) {

			if ( obj == null ) return false;

			// prüft Wert-Eingabe und setzt gültige
			// setzt dynamische Updates um
			// true: gültig - false: ungültig

			double  old_val  = 0 ;

			// An unchanged value is accepted at once, with no message and no recalculation.
			if ( obj.lobjGet( key, ref old_val ) && old_val == val ) return true;
				

			if ( val < 0 ) {

				// Daten sind negativ: Fehlermeldung und zurück
				System.Windows.Forms.MessageBox.Show (

					cpl.msgGet( "CPL024", "Wert darf nicht negativ sein" ) ,
					cpl.MsgBoxTitle(),
					
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Hand

				);

				
				return false;
			} else if ( val == 0 && key.Length == 2 && key[0] == "ROUGH" ) {
				if ( key[1] == "WIDTH" || key[1] == "HEIGHT" || key[1] == "LEFT" || key[1] == "RIGHT" ) {

					// Daten sind Null: Fehlermeldung und zurück
					System.Windows.Forms.MessageBox.Show ( 

						cpl.msgGet( "CPL023", "Wert darf nicht Null sein" ),
						cpl.MsgBoxTitle(),
						
						System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Hand

					);

					return false;
					
				} // if

			} // if

			
			DataItem roh_data = null;


			if ( key.Length == 2 && key[0] == "ROUGH" ) {
			
				if ( key[1] == "LEFT" || key[1] == "RIGHT" ) {
					
					double height = 0;

					//-- Wahl im FrontDialog auf 'arched'
					if ( obj.lobjGet( new object[]{ "ROUGH", "HEIGHT" }, ref height ) && val > height ) {

						val = height;

					} // if
						
				} // if
			
			} // if



			//----------------------------------------------------F-Cor-rough-arch
			//-- Korrektur ( val )
			if ( key.Length == 2 && key[0] == "ROUGH" && key[1] == "ARCH" ) {
				
					
				double height = 0;
				double width = 0;
				double m_left = 0; 
				double m_right = 0;
				double m_arch = 0;


				obj.lobjGet( new object[]{ "ROUGH", "HEIGHT" }, ref height );
				obj.lobjGet( new object[]{ "ROUGH", "WIDTH"  }, ref width );

				
				// A missing side height counts as the full HEIGHT.
				if ( ! obj.lobjGet( new object[]{ "ROUGH", "LEFT" }, ref m_left ) ) {
					m_left = height;
					
				} else if ( m_left > height ) {
					m_left = height;
				
				} // if
				
				if ( ! obj.lobjGet( new object[]{ "ROUGH", "RIGHT" } , ref m_right ) ) {
					m_right = height; 
				
				} else if ( m_right > height ) {
					m_right = height; 
				
				} // if
				
				obj.lobjGet( new object[]{ "ROUGH", "ARCH" }, ref m_arch );

				bool  arched = false ;
				bool  left_arched  = false; 
				bool  right_arched = false;

				// The opening counts as arched when exactly one side reaches the full height. When
				// both sides are equal it is a V cut. When both are below height and differ,
				// maxArch stays 0, so val is forced to 0.
				if ( m_left == height && m_right != height )                                              left_arched = true;
				if ( m_right == height && m_left != height )                                              right_arched = true;
				if ( left_arched | right_arched ) arched = true;

				
				bool v_cut = m_right == m_left ;
				   

				double maxArch = 0;
				
				if ( arched ) maxArch = cpl_front_calc_arch( obj, true );
				else if ( v_cut ) maxArch = System.Math.Min( .5 * width, height );


				if ( val > maxArch ) val = maxArch;


				//-- modifiziere roh* wg. weiterer Kontrolle
				roh_data = obj.get( new DataKey( "ROUGH" ) );


				if ( arched ) {

					double m_arch_t = 0;
					obj.lobjGet( new object[]{ "ROUGH", "ARCH" }, ref m_arch_t);
					
					if (val == m_arch_t)
						return true;

					obj.lobjSet( new object[]{ "ROUGH", "ARCH"  },                  val );
					obj.lobjSet( new object[]{ "ROUGH", "ORTHO" }, null);
					
					} else if ( v_cut ) {
						
						// V-cat No changes
						if ( val == height - m_left ) {

							return true;

						} // if

						// In V-cut mode the arch is stored as the side heights: both become height
						// - val. Example: 2400 - 300 = 2100. An arch of 0 removes both keys.
						obj.lobjSet( new object[]{ "ROUGH", "LEFT"  }, ( val == 0 ? null : (object)(height - val) ) );
						obj.lobjSet( new object[]{ "ROUGH", "RIGHT" }, ( val == 0 ? null : (object)(height - val) ) );
					
				} // if

			} // if ARCH


			//----------------------------------------------F-Tst-Cor-rough-arch
			//-- Test ob input oK ( = alte Routine) und ob chg ( val )
			bool rechgHeight = false;
			bool rechgWidth = false;

			// Runs after the ARCH writes above; on failure the saved ROUGH record undoes them.
			bool ok = cpl_front_chk_input( obj, key, val, ref rechgHeight, ref rechgWidth);

			//-- Wenn Fehler, dann alte Config zurückholen:
			if ( !ok ) { 
				
				if ( roh_data != null ) obj.set( new DataKey( "ROUGH" ), roh_data );

				return ok;
			
			} // if



			// Tst war oKay, also Cor ( val ) ...
			// ... jetzt ist val == old_val

			obj.set( new DataKey( key ), val );


			// Quelle ist ROUGH, use new ROUGH
			if ( key.Length == 2 && key[0] == "ROUGH" && key[1] == "WIDTH" ) {
				
				rechgWidth = true;

			// Quelle ist ROUGH, use new ROUGH
			} else if ( key.Length == 2 && key[0] == "ROUGH" && key[1] == "HEIGHT" ) {
				
				rechgHeight = true;
			
			} else if ( key.Length == 3 && key[0] == "TRANSOM" && 
			          ( key[1] == "HEAD" || key[1] == "SILL" ) &&
			                                key[2] == "INSET" ) {
			
				// TRANSOM nix Width / Height
				rechgWidth = rechgHeight = false;

			//-----------------------------------F-Tst-Cor-chg-is-gap
			// Quelle ist GAB, wenn HEAD
			} else if ( key.Length == 2 && 
			        key[0] == "GAP" && 
			        key[1] == "HEAD" ) {

				rechgHeight = true;

				bool  def = false ;
				obj.lobjGet( new object[]{ "GAP", "EQUAL" }, ref def );

				//---GAP/HEAD
				if ( def ) {

					rechgWidth = true;

					// With GAP/EQUAL set, a HEAD gap is copied to SILL, LEFT and RIGHT, so the
					// width has to be recalculated too.
					foreach ( string s in new string[]{ "SILL", "LEFT", "RIGHT" } ) {

						obj.lobjSet( new object[]{ "GAP", s }, val );
					
					} // foreach

				} // if


				// Quelle ist GAB: SILL
			} else if ( key.Length == 2 && key[0] == "GAP" && key[1] == "SILL" ) {
			
				rechgHeight = true;
				rechgWidth = false;
			
			} else if ( key.Length == 2 && key[0] == "GAP" && key[1] == "LEFT" ) {
			
				rechgWidth = true;

			} else if ( key.Length == 2 && key[0] == "GAP" && key[1] == "RIGHT" ) {
			
				rechgWidth = true;
			
			} // if


			// muß als Front-Update im Arch-Modus reCalc werden
			// macht nix wenn nicht Arch-Modus
			// führt auch RegelTransom aus
			if ( rechgHeight is true ) { 
				
				// Height changes recalculate the transoms and width changes recalculate the
				// mullions; each runs only when its flag is set.
				cpl_front_recalc_transom( obj );
			
			} // if


			// RegelUpright im  jede Mod
			if ( rechgWidth is true ) {

				cpl_front_recalc_mullion ( obj );
			
			} // if


			// ! hier wird nix an pivot übertragen, area ist immer aktuell

			return ok;

		} // pick_INPUT



		//--------------------------------------------------------
		static public bool cpl_front_pick_dist ( DtaFilePointer obj, string type, string mode, int act, double old, double val ) {

			// prüft Wert-Eingabe(Dist/Dlo)
			// setzt an active pivot.dist/dlo neuen Wert
			// true: gültig - false: ungültig

			//--es hat sich wohl nix geändert ?
			if ( old == val ) return true;

			//--negativer Wert?
			if ( val < 0 ) {
				
				//--- old-Wert zurück in Dialogbox
				System.Windows.Forms.MessageBox.Show (

					cpl.msgGet ( "CPL024", "Wert darf nicht negativ sein" ),
			        cpl.MsgBoxTitle(),
					
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Hand

				);

				// Negative and zero distances are both rejected, unlike cpl_front_pick_input,
				// where only some zero values are.
				return false;

			//--- Null ist auch nicht OK
			} else if ( val == 0 ) {

				System.Windows.Forms.MessageBox.Show (

					cpl.msgGet ( "CPL023", "Wert darf nicht Null sein" ),
					cpl.MsgBoxTitle(),
					
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Hand
				);

				return false;

			} // if

			
			//--prüft auf Kollission mit Pivot[act_axis], act_axis +/- 1
			bool ok = cpl_front_chk_dist( obj, type, mode, act, old, val );
			
			// war nicht ok, nix weiteres
			if ( !ok ) return ok;
			

			//die Eingabe des act_axis wurde geprüft
			if ( mode == "AXIS" ) {

				//--ok?
				if ( !(ok = cpl_front_DistDlo_chg(obj, type, act, old, val)) ) {

					//--old-Wert zurück in Dialogbox
					System.Windows.Forms.MessageBox.Show ( 

						cpl.msgGet ( "ATH_FRONT_CS_005", "Unzulässig" ),
						cpl.MsgBoxTitle(),
						
						System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Exclamation );

				} // if

			} else {

				cpl_front_axis_chg( obj, type, mode, act, old, val );

			} // if

			return ok ;

		} // cpl_front_pick_dist



		//--------------------------------------------------------
		static public bool cpl_front_get_width ( DtaFilePointer obj, string type, ref double[] width, ref double max, ref double sum ) {

			if ( obj == null ) return false;
			
			// gibt die Breiten der einzelnen Profile zurück
			// type Mullion/Transom; max: max. Breite; sum: Summe alle


			//-- pivots of styles
			sum = 0;
			max = 0;


			//-- Anzahl holen
			//   ist ramId im DIFFER gesetzt, so wird auch bei defi
			//   rm_id immer die zu findende Breite berechnet
			int    io_nbr = 0;
			// A missing NBR leaves io_nbr at 0, so the array still has the two outer entries.
			obj.lobjGet( new object[]{ type, "INT", "NBR" }, ref io_nbr );

			//-- Pivotpunkte ( mehr als 1 !) haben in der Breite für
			//   jedes reales Profil getrennte Einträge
			width = new double[io_nbr + 2];


			//----------------------------------------------width-MULLION
			if ( type == "MULLION" ) {

				
				//-- Def. Col width holen aus *FRONTDATA/MULLION/OUT and INT/WIDTH
				double   width_int = 0;
				double   width_ver = 0;

				obj.lobjGet( new object[]{ "MULLION", "INT", "WIDTH" }, ref width_int );
				obj.lobjGet( new object[]{ "MULLION", "OUT", "WIDTH" }, ref width_ver );


				for ( int i = 0; i < io_nbr + 2; i++ ) {
					
					//----------------------------------------------INT-MULLION
					double width_real = 0;

					DataKey key = new DataKey();
					key.set( new object[]{ "MULLION", "DIFFER", i } );

					//-- DIFFERn
					if ( obj.get( key ) != null ) {
						
						obj.lobjGet( new object[]{ "MULLION", "DIFFER", i, "WIDTH" }, 
						                                                 ref width_real );
					
					//-- Defaults
					} else {
						
						//-- Vertikal-Col
						if ( i == 0 || i == io_nbr + 1 ) width_real = width_ver;

						//-- Standart-Col
						else                            width_real = width_int;
					
					} // if


					width.SetValue( width_real, i );
					
					sum = sum + width_real;
					
					if ( max < width_real ) max = width_real;
				
				} // for


			//--------------------------------------------width-TRANSOM
			} else if ( type == "TRANSOM" ) {

				bool head_nbr = false;
				bool sill_nbr = false;
				double width_int = 0;
				double width_top = 0;
				double width_bot = 0;


				//-- Def. Col Breite INT/Width holen aus *FRONTDATA/TRANSOM/INT/Width
				obj.lobjGet( new object[]{ "TRANSOM", "INT", "WIDTH" }, ref width_int );


				//-- Kopfrahmen
				obj.lobjGet( new object[]{ "TRANSOM", "HEAD", "NBR" }, ref head_nbr );
				// When HEAD or SILL NBR is false, that outer width stays 0 but still takes up its
				// place in the array.
				if ( head_nbr ) obj.lobjGet( new object[]{ "TRANSOM", "HEAD", "WIDTH" }, ref width_top );


				//-- Sillrahmen
				obj.lobjGet( new object[]{ "TRANSOM", "SILL", "NBR" }, ref sill_nbr );
				if ( sill_nbr ) obj.lobjGet( new object[]{ "TRANSOM", "SILL", "WIDTH" }, ref width_bot );


				for ( int i = 0; i < io_nbr + 2; i++ ) {
				
					//----------------------------------------------INT-TRANSOM
					double width_real = 0;

					DataKey key = new DataKey();
					key.set(new object[] { "TRANSOM", "DIFFER", i});

					//-- DIFFER wenn ja holen
					if ( obj.get( key ) != null ) {

						obj.lobjGet( new object[] { "TRANSOM", "DIFFER", i, "WIDTH" }, ref width_real );
					
					//-- Defaults
					} else {

						//-- Sillrahmen
						if (i == 0) { width_real = width_bot;

						//-- Kopfrahmen 
						}            else if( i == io_nbr + 1 ) { width_real = width_top;

						//-- Standart-Col
						}            else                            width_real = width_int;

					} // if


					//-- Hole Werte
					width.SetValue( width_real, i );

					sum = sum + width_real;

					//-- max Wert
					if ( max < width_real ) max = width_real;
			
				} // for

			} // if

			return true ;

		} // cpl_front_get_width



		//--------------------------------------------------------
		static public bool cpl_front_chk_input ( DtaFilePointer obj, object[] key, object val ) {

			// Overload for callers that don't need the height and width recalculation flags.
			bool dummy_h = false, dummy_b = false;
			return cpl_front_chk_input( obj, key, val, ref dummy_h, ref dummy_b );

		} // cpl_front_chk_input





        }
}
