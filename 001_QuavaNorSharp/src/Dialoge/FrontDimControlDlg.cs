/*
 * Runs a settings dialog that controls, for a front element, which dimension chains are drawn, on
 * which sides, where their text goes and how far the first chain sits from the outline, and it
 * draws a live preview of the result. Every checkbox, combo box and factor box passes a fixed
 * string key to ath_front_dim_control_action, which opens the FRONT object's configuration store,
 * writes the matching SETTING/DIM entry and usually calls ath_front_dim_control_defaults. That
 * method reloads every control from the store and redraws the preview through
 * cpl_dcl_image_front_dim, which uses the geometry from cpl_front_dim_points and the row spacing
 * from cpl_front_dim_dist. The two methods share the m_defaults_is_running flag, so control
 * changes made during a reload are not written back into the store. The static helpers work on a
 * DtaFilePointer only and can be called without a dialog instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Data.Common;
using Cpl_Net;
using QuavaNorSharp;
using QuavaNorSharp.Basics;
using QuavaNorSharp.Controls;

namespace QuavaNorSharp.Dialoge
{
    public partial class FrontDimControlDlg : CplForm {
		
		/// <summary>
		/// Builds the designer controls and then sets m_isInitialized; reading the stored settings
		/// into the controls is left to DlgInit.
		/// </summary>
		public FrontDimControlDlg () {
			InitializeComponent ();
			m_isInitialized = true;
		}
		
		/// <summary>
		/// Prepares the dialog before it is shown, in this order: title, help topic and m_bez, then
		/// captions through setRscMAP, then a shared float edit setup (three decimals, normal
		/// units, engineering format) for the four factor boxes, and last
		/// ath_front_dim_control_defaults. The boxes are configured before the defaults call
		/// because that call is where they first receive values through setVal.
		/// </summary>
		public override void DlgInit () {
			setFormText ( "ATH_FRONT_193", "Bemaßungseinstellungen" );
			m_helpTopic = "~_FRONT_DIM_CONTROL";
			m_bez = "FRONT_DIM_CONTROL";
			setRscMAP ();
			// One cplEditProp instance is passed to all four factor boxes, so any change to it
			// here applies to each of them.
			cplEditProp prop = new cplEditProp ();
			prop.type = cplTextBox.type.kFloat;
			prop.flag = 7;
			prop.prec = 3;
			prop.baseUnits = lUnit.kNORMAL;
			prop.dispUnits = lUnit.kNORMAL;
			tb_fac_right.setEditFlags ( prop );
			tb_fac_right.setFormat ( lFormat.kEng );
			tb_fac_left.setEditFlags ( prop );
			tb_fac_left.setFormat ( lFormat.kEng );
			tb_fac_top.setEditFlags ( prop );
			tb_fac_top.setFormat ( lFormat.kEng );
			tb_fac_bot.setEditFlags ( prop );
			tb_fac_bot.setFormat ( lFormat.kEng );
			ath_front_dim_control_defaults ();
		}
		
		/// <summary>
		/// Registers, for each visible caption, the control name, a message key and a fallback
		/// text, and then lets upd apply them to the form's controls. The side column headings in
		/// the first group and the side labels in the second group reuse the same message keys, and
		/// gb1 shares its key with lbl_side, so changing one of those texts changes both places.
		/// </summary>
		private void setRscMAP () {
			RSC_MAP.Add ( new CtrlResourceItem (
				this.btn_OK.Name, "DLG_001", "Ok"
			));
			RSC_MAP.Add ( new CtrlResourceItem (
				this.btn_Cancel.Name, "DLG_002", "Abbrechen"
			));
			RSC_MAP.Add ( new CtrlResourceItem (
				this.gb1.Name, "ATH_FRONT_194", "Seite"
			));
			RSC_MAP.Add ( new CtrlResourceItem (
				this.lbl_right1.Name, "ATH_FRONT_196", "Rechts"
			));
			RSC_MAP.Add ( new CtrlResourceItem (
				this.lbl_left1.Name, "ATH_FRONT_197", "Links"
			));
			RSC_MAP.Add ( new CtrlResourceItem (
				this.lbl_top1.Name, "ATH_FRONT_198", "Oben"
			));
			RSC_MAP.Add ( new CtrlResourceItem (
				this.lbl_bot1.Name, "ATH_FRONT_199", "Unten"
			));
			RSC_MAP.Add ( new CtrlResourceItem (
				this.lbl_loc1.Name, "ATH_FRONT_200", "Textposition"
			));
			RSC_MAP.Add ( new CtrlResourceItem (
				this.chk_is_width.Name, "ATH_FRONT_051", "Profilbreite"
			));
			RSC_MAP.Add ( new CtrlResourceItem (
				this.chk_is_dlo.Name, "ATH_FRONT_052", "Lichtmaß"
			));
			RSC_MAP.Add ( new CtrlResourceItem (
				this.chk_is_axis.Name, "ATH_FRONT_195", "Achsen"
			));
			RSC_MAP.Add ( new CtrlResourceItem (
				this.chk_is_axro.Name, "ATH_FRONT_055", "Achse --> Rohmaß"
			));
			RSC_MAP.Add ( new CtrlResourceItem (
				this.chk_is_frame.Name, "ATH_FRONT_054", "Außenmaß"
			));
			RSC_MAP.Add ( new CtrlResourceItem (
				this.chk_is_ro.Name, "ATH_FRONT_053", "Rohmaß"
			));
			RSC_MAP.Add ( new CtrlResourceItem (
				this.gb2.Name, "ATH_FRONT_201", "Erster Bemaßungsabstand"
			));
			RSC_MAP.Add ( new CtrlResourceItem (
				this.lbl_side.Name, "ATH_FRONT_194", "Seite"
			));
			RSC_MAP.Add ( new CtrlResourceItem (
				this.lbl_fac.Name, "ATH_FRONT_202", "Faktor"
			));
			RSC_MAP.Add ( new CtrlResourceItem (
				this.lbl_eff.Name, "ATH_FRONT_203", "Effektiv"
			));
			RSC_MAP.Add ( new CtrlResourceItem (
				this.lbl_right2.Name, "ATH_FRONT_196", "Rechts"
			));
			RSC_MAP.Add ( new CtrlResourceItem (
				this.lbl_left2.Name, "ATH_FRONT_197", "Links"
			));
			RSC_MAP.Add ( new CtrlResourceItem (
				this.lbl_top2.Name, "ATH_FRONT_198", "Oben"
			));
			RSC_MAP.Add ( new CtrlResourceItem (
				this.lbl_bot2.Name, "ATH_FRONT_199", "Unten"
			));
			// Runs once, after every entry has been registered; entries added after this call
			// would not be applied by it.
			upd ( "RSC", this.Controls );
		}
		
		/// <summary>
		/// Each of the six checkboxes in the first column turns a whole chain type on or off; its
		/// handler only passes a key that names the chain type.
		/// </summary>
		private void chk_is_width_CheckedChanged ( object sender, EventArgs e ) {
			ath_front_dim_control_action ( "is_width" );
		}
		
		private void chk_is_dlo_CheckedChanged ( object sender, EventArgs e ) {
			ath_front_dim_control_action ( "is_dlo" );
		}
		
		private void chk_is_axis_CheckedChanged ( object sender, EventArgs e ) {
			ath_front_dim_control_action ( "is_axis" );
		}
		
		private void chk_is_axro_CheckedChanged ( object sender, EventArgs e ) {
			ath_front_dim_control_action ( "is_axro" );
		}
		
		private void chk_is_frame_CheckedChanged ( object sender, EventArgs e ) {
			ath_front_dim_control_action ( "is_frame" );
		}
		
		private void chk_is_ro_CheckedChanged ( object sender, EventArgs e ) {
			ath_front_dim_control_action ( "is_ro" );
		}
		
		/// <summary>
		/// The 24 side checkboxes form a grid of six chain types by four sides. Each handler passes
		/// a key of the form type_side, which the action method compares as a literal string, so
		/// renaming a key means changing both places.
		/// </summary>
		private void chk_width_right_CheckedChanged ( object sender, EventArgs e ) {
			ath_front_dim_control_action ( "width_right" );
		}
		
		private void chk_dlo_right_CheckedChanged ( object sender, EventArgs e ) {
			ath_front_dim_control_action ( "dlo_right" );
		}
		
		private void chk_axis_right_CheckedChanged ( object sender, EventArgs e ) {
			ath_front_dim_control_action ( "axis_right" );
		}
		
		private void chk_axro_right_CheckedChanged ( object sender, EventArgs e ) {
			ath_front_dim_control_action ( "axro_right" );
		}
		
		private void chk_frame_right_CheckedChanged ( object sender, EventArgs e ) {
			ath_front_dim_control_action ( "frame_right" );
		}
		
		private void chk_ro_right_CheckedChanged ( object sender, EventArgs e ) {
			ath_front_dim_control_action ( "ro_right" );
		}
		
		private void chk_width_left_CheckedChanged ( object sender, EventArgs e ) {
			ath_front_dim_control_action ( "width_left" );
		}
		
		private void chk_dlo_left_CheckedChanged ( object sender, EventArgs e ) {
			ath_front_dim_control_action ( "dlo_left" );
		}
		
		private void chk_axis_left_CheckedChanged ( object sender, EventArgs e ) {
			ath_front_dim_control_action ( "axis_left" );
		}
		
		private void chk_axro_left_CheckedChanged ( object sender, EventArgs e ) {
			ath_front_dim_control_action ( "axro_left" );
		}
		
		private void chk_frame_left_CheckedChanged ( object sender, EventArgs e ) {
			ath_front_dim_control_action ( "frame_left" );
		}
		
		private void chk_ro_left_CheckedChanged ( object sender, EventArgs e ) {
			ath_front_dim_control_action ( "ro_left" );
		}
		
		private void chk_width_top_CheckedChanged ( object sender, EventArgs e ) {
			ath_front_dim_control_action ( "width_top" );
		}
		
		private void chk_dlo_top_CheckedChanged ( object sender, EventArgs e ) {
			ath_front_dim_control_action ( "dlo_top" );
		}
		
		private void chk_axis_top_CheckedChanged ( object sender, EventArgs e ) {
			ath_front_dim_control_action ( "axis_top" );
		}
		
		private void chk_axro_top_CheckedChanged ( object sender, EventArgs e ) {
			ath_front_dim_control_action ( "axro_top" );
		}
		
		private void chk_frame_top_CheckedChanged ( object sender, EventArgs e ) {
			ath_front_dim_control_action ( "frame_top" );
		}
		
		private void chk_ro_top_CheckedChanged ( object sender, EventArgs e ) {
			ath_front_dim_control_action ( "ro_top" );
		}
		
		private void chk_width_bot_CheckedChanged ( object sender, EventArgs e ) {
			ath_front_dim_control_action ( "width_bot" );
		}
		
		private void chk_dlo_bot_CheckedChanged ( object sender, EventArgs e ) {
			ath_front_dim_control_action ( "dlo_bot" );
		}
		
		private void chk_axis_bot_CheckedChanged ( object sender, EventArgs e ) {
			ath_front_dim_control_action ( "axis_bot" );
		}
		
		private void chk_axro_bot_CheckedChanged ( object sender, EventArgs e ) {
			ath_front_dim_control_action ( "axro_bot" );
		}
		
		private void chk_frame_bot_CheckedChanged ( object sender, EventArgs e ) {
			ath_front_dim_control_action ( "frame_bot" );
		}
		
		private void chk_ro_bot_CheckedChanged ( object sender, EventArgs e ) {
			ath_front_dim_control_action ( "ro_bot" );
		}
		
		/// <summary>
		/// The text position combo boxes pass type_loc keys; the action method reads their
		/// SelectedIndex, not the displayed label.
		/// </summary>
		private void cb_width_loc_SelectedIndexChanged ( object sender, EventArgs e ) {
			ath_front_dim_control_action ( "width_loc" );
		}
		
		private void cb_dlo_loc_SelectedIndexChanged ( object sender, EventArgs e ) {
			ath_front_dim_control_action ( "dlo_loc" );
		}
		
		private void cb_axis_loc_SelectedIndexChanged ( object sender, EventArgs e ) {
			ath_front_dim_control_action ( "axis_loc" );
		}
		
		private void cb_axro_loc_SelectedIndexChanged ( object sender, EventArgs e ) {
			ath_front_dim_control_action ( "axro_loc" );
		}
		
		private void cb_frame_loc_SelectedIndexChanged ( object sender, EventArgs e ) {
			ath_front_dim_control_action ( "frame_loc" );
		}
		
		private void cb_ro_loc_SelectedIndexChanged ( object sender, EventArgs e ) {
			ath_front_dim_control_action ( "ro_loc" );
		}
		
		/// <summary>
		/// The factor boxes act on Validating, so a value is stored when focus leaves the box and
		/// not on every keystroke. These handlers never set e.Cancel, so focus is never held in the
		/// box.
		/// </summary>
		private void tb_fac_right_Validating ( object sender, System.ComponentModel.CancelEventArgs e ) {
			ath_front_dim_control_action ( "fac_right" );
		}
		
		private void tb_fac_left_Validating ( object sender, System.ComponentModel.CancelEventArgs e ) {
			ath_front_dim_control_action ( "fac_left" );
		}
		
		private void tb_fac_top_Validating ( object sender, System.ComponentModel.CancelEventArgs e ) {
			ath_front_dim_control_action ( "fac_top" );
		}
		
		private void tb_fac_bot_Validating ( object sender, System.ComponentModel.CancelEventArgs e ) {
			ath_front_dim_control_action ( "fac_bot" );
		}
		
		/// <summary>
		/// Applies a single control change to the stored configuration. It returns at once while
		/// ath_front_dim_control_defaults is refilling the controls, because setting Checked or
		/// SelectedIndex there raises these same events; without the check, the values would be
		/// written back and would trigger another refresh. Otherwise it opens the FRONT
		/// configuration read-write, reads the current factors, updates the entry named by key and,
		/// for most keys, reloads the dialog. Text position changes are stored without a reload,
		/// and an unknown key only opens and closes the store.
		/// </summary>
		private void ath_front_dim_control_action ( string key ) {
			if ( m_defaults_is_running ) {
				return;
			}
			// If editObj does not return an object, fpoint stays the pointer constructed here and
			// is never opened; the reads and writes below still go to it.
			Ename obj = new Ename ();
			DtaFilePointer fpoint = new DtaFilePointer ();
			if ( Main.editObj ( ref obj, "FRONT" ) ) {
				fpoint = DtaFilePointer.open (
					DtaType.kCFG, DtaFilePointer.kReadWrite, obj
				);
			}
			// The key list of the text position table maps each combo index to a stored value. The
			// defaults method builds it the same way, so index n here names the item shown at
			// index n there, provided every key produced a label.
			DataItem dataItem = ath_front_dim_txt_locations ();
			object[] keyList = new object[0];
			if ( dataItem != null ) {
				dataItem.getKeyList ( ref keyList );
			}
			// Each factor starts at 1 unless lobjGet supplies a stored value. Only the fac_
			// branches use these factors, to tell whether the typed value differs from the stored
			// one.
			double fac_right = 1d;
			fpoint.lobjGet (
				new object[] { "SETTING", "DIM", "FIRSTFAC", "RIGHT" }, ref fac_right
			);
			double fac_left = 1d;
			fpoint.lobjGet (
				new object[] { "SETTING", "DIM", "FIRSTFAC", "LEFT" }, ref fac_left
			);
			double fac_top = 1d;
			fpoint.lobjGet (
				new object[] { "SETTING", "DIM", "FIRSTFAC", "TOP" }, ref fac_top
			);
			double fac_bot = 1d;
			fpoint.lobjGet (
				new object[] { "SETTING", "DIM", "FIRSTFAC", "BOT" }, ref fac_bot
			);
			// MAKE flags are stored as the integers 1 or 0, which is the form the defaults method
			// checks with dataInt == 1. The refresh that follows enables or disables the chain's
			// four side checkboxes to match.
			if ( key == "is_width" ) {
				fpoint.lobjSet (
					new object[] { "SETTING", "DIM", "WIDTH", "MAKE" }, chk_is_width.Checked ? 1 : 0
				);
				ath_front_dim_control_defaults ();
			}
			else if ( key == "is_dlo" ) {
				fpoint.lobjSet (
					new object[] { "SETTING", "DIM", "DLO", "MAKE" }, chk_is_dlo.Checked ? 1 : 0
				);
				ath_front_dim_control_defaults ();
			}
			else if ( key == "is_axis" ) {
				fpoint.lobjSet (
					new object[] { "SETTING", "DIM", "AXIS", "MAKE" }, chk_is_axis.Checked ? 1 : 0
				);
				// Turning axes off also clears the AXRO flag, since the expression is 0 in this
				// branch. Turning axes on leaves the AXRO flag unchanged. The refresh then
				// disables chk_is_axro while axes are off.
				if ( !chk_is_axis.Checked ) {
					fpoint.lobjSet (
						new object[] { "SETTING", "DIM", "AXRO", "MAKE" }, chk_is_axis.Checked ? 1 : 0
					);
				}
				ath_front_dim_control_defaults ();
			}
			else if ( key == "is_axro" ) {
				fpoint.lobjSet (
					new object[] { "SETTING", "DIM", "AXRO", "MAKE" }, chk_is_axro.Checked ? 1 : 0
				);
				ath_front_dim_control_defaults ();
			}
			else if ( key == "is_frame" ) {
				fpoint.lobjSet (
					new object[] { "SETTING", "DIM", "FRAME", "MAKE" }, chk_is_frame.Checked ? 1 : 0
				);
				ath_front_dim_control_defaults ();
			}
			else if ( key == "is_ro" ) {
				fpoint.lobjSet (
					new object[] { "SETTING", "DIM", "RO", "MAKE" }, chk_is_ro.Checked ? 1 : 0
				);
				ath_front_dim_control_defaults ();
			}
			else if ( key == "width_right" ) {
				DataItem item = null;
				DataKey dummy_key = new DataKey ();
				dummy_key.set ( new object[] { "SETTING", "DIM", "WIDTH", "SIDE" } );
				if ( fpoint != null ) {
					item = fpoint.get ( dummy_key );
				}
				fpoint.lobjSet (
					new object[] { "SETTING", "DIM", "WIDTH", "SIDE", "RIGHT" }, chk_width_right.Checked ? 1 : 0
				);
				// The key is set to the same path again before the check, so the restore writes
				// back exactly the subtree that was read above.
				dummy_key.set ( new object[] { "SETTING", "DIM", "WIDTH", "SIDE" } );
				if ( !cpl_front_dim_control_pos_chk ( fpoint, "WIDTH" ) ) {
					if ( fpoint != null ) {
						fpoint.set ( dummy_key, item );
					}
				}
				ath_front_dim_control_defaults ();
			}
			else if ( key == "dlo_right" ) {
				DataItem item = null;
				DataKey dummy_key = new DataKey ();
				dummy_key.set ( new object[] { "SETTING", "DIM", "DLO", "SIDE" } );
				if ( fpoint != null ) {
					item = fpoint.get ( dummy_key );
				}
				fpoint.lobjSet (
					new object[] { "SETTING", "DIM", "DLO", "SIDE", "RIGHT" }, chk_dlo_right.Checked ? 1 : 0
				);
				dummy_key.set ( new object[] { "SETTING", "DIM", "DLO", "SIDE" } );
				if ( !cpl_front_dim_control_pos_chk ( fpoint, "DLO" ) ) {
					if ( fpoint != null ) {
						fpoint.set ( dummy_key, item );
					}
				}
				ath_front_dim_control_defaults ();
			}
			else if ( key == "axis_right" ) {
				DataItem item = null;
				DataKey dummy_key = new DataKey ();
				dummy_key.set ( new object[] { "SETTING", "DIM", "AXIS", "SIDE" } );
				if ( fpoint != null ) {
					item = fpoint.get ( dummy_key );
				}
				fpoint.lobjSet (
					new object[] { "SETTING", "DIM", "AXIS", "SIDE", "RIGHT" }, chk_axis_right.Checked ? 1 : 0
				);
				fpoint.lobjSet (
					new object[] { "SETTING", "DIM", "AXRO", "SIDE", "RIGHT" }, chk_axis_right.Checked ? 1 : 0
				);
				// Only the AXIS sides are counted here. If none is left, the AXIS snapshot is
				// written back under both the AXIS and the AXRO SIDE keys.
				if ( !cpl_front_dim_control_pos_chk ( fpoint, "AXIS" ) ) {
					dummy_key.set ( new object[] { "SETTING", "DIM", "AXIS", "SIDE" } );
					if ( fpoint != null ) {
						fpoint.set ( dummy_key, item );
					}
					dummy_key.set ( new object[] { "SETTING", "DIM", "AXRO", "SIDE" } );
					if ( fpoint != null ) {
						fpoint.set ( dummy_key, item );
					}
				}
				ath_front_dim_control_defaults ();
			}
			else if ( key == "axro_right" ) {
				DataItem item = null;
				DataKey dummy_key = new DataKey ();
				dummy_key.set ( new object[] { "SETTING", "DIM", "AXRO", "SIDE" } );
				if ( fpoint != null ) {
					item = fpoint.get ( dummy_key );
				}
				fpoint.lobjSet (
					new object[] { "SETTING", "DIM", "AXRO", "SIDE", "RIGHT" }, chk_axro_right.Checked ? 1 : 0
				);
				dummy_key.set ( new object[] { "SETTING", "DIM", "AXRO", "SIDE" } );
				if ( !cpl_front_dim_control_pos_chk ( fpoint, "AXRO" ) ) {
					if ( fpoint != null ) {
						fpoint.set ( dummy_key, item );
					}
				}
				ath_front_dim_control_defaults ();
			}
			else if ( key == "frame_right" ) {
				DataItem item = null;
				DataKey dummy_key = new DataKey ();
				dummy_key.set ( new object[] { "SETTING", "DIM", "FRAME", "SIDE" } );
				if ( fpoint != null ) {
					item = fpoint.get ( dummy_key );
				}
				fpoint.lobjSet (
					new object[] { "SETTING", "DIM", "FRAME", "SIDE", "RIGHT" }, chk_frame_right.Checked ? 1 : 0
				);
				dummy_key.set ( new object[] { "SETTING", "DIM", "FRAME", "SIDE" } );
				if ( !cpl_front_dim_control_pos_chk ( fpoint, "FRAME" ) ) {
					if ( fpoint != null ) {
						fpoint.set ( dummy_key, item );
					}
				}
				ath_front_dim_control_defaults ();
			}
			else if ( key == "ro_right" ) {
				DataItem item = null;
				DataKey dummy_key = new DataKey ();
				dummy_key.set ( new object[] { "SETTING", "DIM", "RO", "SIDE" } );
				if ( fpoint != null ) {
					item = fpoint.get ( dummy_key );
				}
				fpoint.lobjSet (
					new object[] { "SETTING", "DIM", "RO", "SIDE", "RIGHT" }, chk_ro_right.Checked ? 1 : 0
				);
				dummy_key.set ( new object[] { "SETTING", "DIM", "RO", "SIDE" } );
				if ( !cpl_front_dim_control_pos_chk ( fpoint, "RO" ) ) {
					if ( fpoint != null ) {
						fpoint.set ( dummy_key, item );
					}
				}
				ath_front_dim_control_defaults ();
			}
			else if ( key == "width_left" ) {
				DataItem item = null;
				DataKey dummy_key = new DataKey ();
				dummy_key.set ( new object[] { "SETTING", "DIM", "WIDTH", "SIDE" } );
				if ( fpoint != null ) {
					item = fpoint.get ( dummy_key );
				}
				fpoint.lobjSet (
					new object[] { "SETTING", "DIM", "WIDTH", "SIDE", "LEFT" }, chk_width_left.Checked ? 1 : 0
				);
				dummy_key.set ( new object[] { "SETTING", "DIM", "WIDTH", "SIDE" } );
				if ( !cpl_front_dim_control_pos_chk ( fpoint, "WIDTH" ) ) {
					if ( fpoint != null ) {
						fpoint.set ( dummy_key, item );
					}
				}
				ath_front_dim_control_defaults ();
			}
			else if ( key == "dlo_left" ) {
				DataItem item = null;
				DataKey dummy_key = new DataKey ();
				dummy_key.set ( new object[] { "SETTING", "DIM", "DLO", "SIDE" } );
				if ( fpoint != null ) {
					item = fpoint.get ( dummy_key );
				}
				fpoint.lobjSet (
					new object[] { "SETTING", "DIM", "DLO", "SIDE", "LEFT" }, chk_dlo_left.Checked ? 1 : 0
				);
				dummy_key.set ( new object[] { "SETTING", "DIM", "DLO", "SIDE" } );
				if ( !cpl_front_dim_control_pos_chk ( fpoint, "DLO" ) ) {
					if ( fpoint != null ) {
						fpoint.set ( dummy_key, item );
					}
				}
				ath_front_dim_control_defaults ();
			}
			else if ( key == "axis_left" ) {
				DataItem item = null;
				DataKey dummy_key = new DataKey ();
				dummy_key.set ( new object[] { "SETTING", "DIM", "AXIS", "SIDE" } );
				if ( fpoint != null ) {
					item = fpoint.get ( dummy_key );
				}
				fpoint.lobjSet (
					new object[] { "SETTING", "DIM", "AXIS", "SIDE", "LEFT" }, chk_axis_left.Checked ? 1 : 0
				);
				fpoint.lobjSet (
					new object[] { "SETTING", "DIM", "AXRO", "SIDE", "LEFT" }, chk_axis_left.Checked ? 1 : 0
				);
				if ( !cpl_front_dim_control_pos_chk ( fpoint, "AXIS" ) ) {
					dummy_key.set ( new object[] { "SETTING", "DIM", "AXIS", "SIDE" } );
					if ( fpoint != null ) {
						fpoint.set ( dummy_key, item );
					}
					dummy_key.set ( new object[] { "SETTING", "DIM", "AXRO", "SIDE" } );
					if ( fpoint != null ) {
						fpoint.set ( dummy_key, item );
					}
				}
				ath_front_dim_control_defaults ();
			}
			else if ( key == "axro_left" ) {
				DataItem item = null;
				DataKey dummy_key = new DataKey ();
				dummy_key.set ( new object[] { "SETTING", "DIM", "AXRO", "SIDE" } );
				if ( fpoint != null ) {
					item = fpoint.get ( dummy_key );
				}
				fpoint.lobjSet (
					new object[] { "SETTING", "DIM", "AXRO", "SIDE", "LEFT" }, chk_axro_left.Checked ? 1 : 0
				);
				dummy_key.set ( new object[] { "SETTING", "DIM", "AXRO", "SIDE" } );
				if ( !cpl_front_dim_control_pos_chk ( fpoint, "AXRO" ) ) {
					if ( fpoint != null ) {
						fpoint.set ( dummy_key, item );
					}
				}
				ath_front_dim_control_defaults ();
			}
			else if ( key == "frame_left" ) {
				DataItem item = null;
				DataKey dummy_key = new DataKey ();
				dummy_key.set ( new object[] { "SETTING", "DIM", "FRAME", "SIDE" } );
				if ( fpoint != null ) {
					item = fpoint.get ( dummy_key );
				}
				fpoint.lobjSet (
					new object[] { "SETTING", "DIM", "FRAME", "SIDE", "LEFT" }, chk_frame_left.Checked ? 1 : 0
				);
				dummy_key.set ( new object[] { "SETTING", "DIM", "FRAME", "SIDE" } );
				if ( !cpl_front_dim_control_pos_chk ( fpoint, "FRAME" ) ) {
					if ( fpoint != null ) {
						fpoint.set ( dummy_key, item );
					}
				}
				ath_front_dim_control_defaults ();
			}
			else if ( key == "ro_left" ) {
				DataItem item = null;
				DataKey dummy_key = new DataKey ();
				dummy_key.set ( new object[] { "SETTING", "DIM", "RO", "SIDE" } );
				if ( fpoint != null ) {
					item = fpoint.get ( dummy_key );
				}
				fpoint.lobjSet (
					new object[] { "SETTING", "DIM", "RO", "SIDE", "LEFT" }, chk_ro_left.Checked ? 1 : 0
				);
				dummy_key.set ( new object[] { "SETTING", "DIM", "RO", "SIDE" } );
				if ( !cpl_front_dim_control_pos_chk ( fpoint, "RO" ) ) {
					if ( fpoint != null ) {
						fpoint.set ( dummy_key, item );
					}
				}
				ath_front_dim_control_defaults ();
			}
			else if ( key == "width_top" ) {
				DataItem item = null;
				DataKey dummy_key = new DataKey ();
				dummy_key.set ( new object[] { "SETTING", "DIM", "WIDTH", "SIDE" } );
				if ( fpoint != null ) {
					item = fpoint.get ( dummy_key );
				}
				fpoint.lobjSet (
					new object[] { "SETTING", "DIM", "WIDTH", "SIDE", "TOP" }, chk_width_top.Checked ? 1 : 0
				);
				dummy_key.set ( new object[] { "SETTING", "DIM", "WIDTH", "SIDE" } );
				if ( !cpl_front_dim_control_pos_chk ( fpoint, "WIDTH" ) ) {
					if ( fpoint != null ) {
						fpoint.set ( dummy_key, item );
					}
				}
				ath_front_dim_control_defaults ();
			}
			else if ( key == "dlo_top" ) {
				DataItem item = null;
				DataKey dummy_key = new DataKey ();
				dummy_key.set ( new object[] { "SETTING", "DIM", "DLO", "SIDE" } );
				if ( fpoint != null ) {
					item = fpoint.get ( dummy_key );
				}
				fpoint.lobjSet (
					new object[] { "SETTING", "DIM", "DLO", "SIDE", "TOP" }, chk_dlo_top.Checked ? 1 : 0
				);
				dummy_key.set ( new object[] { "SETTING", "DIM", "DLO", "SIDE" } );
				if ( !cpl_front_dim_control_pos_chk ( fpoint, "DLO" ) ) {
					if ( fpoint != null ) {
						fpoint.set ( dummy_key, item );
					}
				}
				ath_front_dim_control_defaults ();
			}
			else if ( key == "axis_top" ) {
				DataItem item = null;
				DataKey dummy_key = new DataKey ();
				dummy_key.set ( new object[] { "SETTING", "DIM", "AXIS", "SIDE" } );
				if ( fpoint != null ) {
					item = fpoint.get ( dummy_key );
				}
				fpoint.lobjSet (
					new object[] { "SETTING", "DIM", "AXIS", "SIDE", "TOP" }, chk_axis_top.Checked ? 1 : 0
				);
				fpoint.lobjSet (
					new object[] { "SETTING", "DIM", "AXRO", "SIDE", "TOP" }, chk_axis_top.Checked ? 1 : 0
				);
				if ( !cpl_front_dim_control_pos_chk ( fpoint, "AXIS" ) ) {
					dummy_key.set ( new object[] { "SETTING", "DIM", "AXIS", "SIDE" } );
					if ( fpoint != null ) {
						fpoint.set ( dummy_key, item );
					}
					dummy_key.set ( new object[] { "SETTING", "DIM", "AXRO", "SIDE" } );
					if ( fpoint != null ) {
						fpoint.set ( dummy_key, item );
					}
				}
				ath_front_dim_control_defaults ();
			}
			else if ( key == "axro_top" ) {
				DataItem item = null;
				DataKey dummy_key = new DataKey ();
				dummy_key.set ( new object[] { "SETTING", "DIM", "AXRO", "SIDE" } );
				if ( fpoint != null ) {
					item = fpoint.get ( dummy_key );
				}
				fpoint.lobjSet (
					new object[] { "SETTING", "DIM", "AXRO", "SIDE", "TOP" }, chk_axro_top.Checked ? 1 : 0
				);
				dummy_key.set ( new object[] { "SETTING", "DIM", "AXRO", "SIDE" } );
				if ( !cpl_front_dim_control_pos_chk ( fpoint, "AXRO" ) ) {
					if ( fpoint != null ) {
						fpoint.set ( dummy_key, item );
					}
				}
				ath_front_dim_control_defaults ();
			}
			else if ( key == "frame_top" ) {
				DataItem item = null;
				DataKey dummy_key = new DataKey ();
				dummy_key.set ( new object[] { "SETTING", "DIM", "FRAME", "SIDE" } );
				if ( fpoint != null ) {
					item = fpoint.get ( dummy_key );
				}
				fpoint.lobjSet (
					new object[] { "SETTING", "DIM", "FRAME", "SIDE", "TOP" }, chk_frame_top.Checked ? 1 : 0
				);
				dummy_key.set ( new object[] { "SETTING", "DIM", "FRAME", "SIDE" } );
				if ( !cpl_front_dim_control_pos_chk ( fpoint, "FRAME" ) ) {
					if ( fpoint != null ) {
						fpoint.set ( dummy_key, item );
					}
				}
				ath_front_dim_control_defaults ();
			}
			else if ( key == "ro_top" ) {
				DataItem item = null;
				DataKey dummy_key = new DataKey ();
				dummy_key.set ( new object[] { "SETTING", "DIM", "RO", "SIDE" } );
				if ( fpoint != null ) {
					item = fpoint.get ( dummy_key );
				}
				fpoint.lobjSet (
					new object[] { "SETTING", "DIM", "RO", "SIDE", "TOP" }, chk_ro_top.Checked ? 1 : 0
				);
				dummy_key.set ( new object[] { "SETTING", "DIM", "RO", "SIDE" } );
				if ( !cpl_front_dim_control_pos_chk ( fpoint, "RO" ) ) {
					if ( fpoint != null ) {
						fpoint.set ( dummy_key, item );
					}
				}
				ath_front_dim_control_defaults ();
			}
			else if ( key == "width_bot" ) {
				DataItem item = null;
				DataKey dummy_key = new DataKey ();
				dummy_key.set ( new object[] { "SETTING", "DIM", "WIDTH", "SIDE" } );
				if ( fpoint != null ) {
					item = fpoint.get ( dummy_key );
				}
				fpoint.lobjSet (
					new object[] { "SETTING", "DIM", "WIDTH", "SIDE", "BOT" }, chk_width_bot.Checked ? 1 : 0
				);
				dummy_key.set ( new object[] { "SETTING", "DIM", "WIDTH", "SIDE" } );
				if ( !cpl_front_dim_control_pos_chk ( fpoint, "WIDTH" ) ) {
					if ( fpoint != null ) {
						fpoint.set ( dummy_key, item );
					}
				}
				ath_front_dim_control_defaults ();
			}
			else if ( key == "dlo_bot" ) {
				DataItem item = null;
				DataKey dummy_key = new DataKey ();
				dummy_key.set ( new object[] { "SETTING", "DIM", "DLO", "SIDE" } );
				if ( fpoint != null ) {
					item = fpoint.get ( dummy_key );
				}
				fpoint.lobjSet (
					new object[] { "SETTING", "DIM", "DLO", "SIDE", "BOT" }, chk_dlo_bot.Checked ? 1 : 0
				);
				dummy_key.set ( new object[] { "SETTING", "DIM", "DLO", "SIDE" } );
				if ( !cpl_front_dim_control_pos_chk ( fpoint, "DLO" ) ) {
					if ( fpoint != null ) {
						fpoint.set ( dummy_key, item );
					}
				}
				ath_front_dim_control_defaults ();
			}
			else if ( key == "axis_bot" ) {
				DataItem item = null;
				DataKey dummy_key = new DataKey ();
				dummy_key.set ( new object[] { "SETTING", "DIM", "AXIS", "SIDE" } );
				if ( fpoint != null ) {
					item = fpoint.get ( dummy_key );
				}
				fpoint.lobjSet (
					new object[] { "SETTING", "DIM", "AXIS", "SIDE", "BOT" }, chk_axis_bot.Checked ? 1 : 0
				);
				fpoint.lobjSet (
					new object[] { "SETTING", "DIM", "AXRO", "SIDE", "BOT" }, chk_axis_bot.Checked ? 1 : 0
				);
				if ( !cpl_front_dim_control_pos_chk ( fpoint, "AXIS" ) ) {
					dummy_key.set ( new object[] { "SETTING", "DIM", "AXIS", "SIDE" } );
					if ( fpoint != null ) {
						fpoint.set ( dummy_key, item );
					}
					dummy_key.set ( new object[] { "SETTING", "DIM", "AXRO", "SIDE" } );
					if ( fpoint != null ) {
						fpoint.set ( dummy_key, item );
					}
				}
				ath_front_dim_control_defaults ();
			}
			else if ( key == "axro_bot" ) {
				DataItem item = null;
				DataKey dummy_key = new DataKey ();
				dummy_key.set ( new object[] { "SETTING", "DIM", "AXRO", "SIDE" } );
				if ( fpoint != null ) {
					item = fpoint.get ( dummy_key );
				}
				fpoint.lobjSet (
					new object[] { "SETTING", "DIM", "AXRO", "SIDE", "BOT" }, chk_axro_bot.Checked ? 1 : 0
				);
				dummy_key.set ( new object[] { "SETTING", "DIM", "AXRO", "SIDE" } );
				if ( !cpl_front_dim_control_pos_chk ( fpoint, "AXRO" ) ) {
					if ( fpoint != null ) {
						fpoint.set ( dummy_key, item );
					}
				}
				ath_front_dim_control_defaults ();
			}
			else if ( key == "frame_bot" ) {
				DataItem item = null;
				DataKey dummy_key = new DataKey ();
				dummy_key.set ( new object[] { "SETTING", "DIM", "FRAME", "SIDE" } );
				if ( fpoint != null ) {
					item = fpoint.get ( dummy_key );
				}
				fpoint.lobjSet (
					new object[] { "SETTING", "DIM", "FRAME", "SIDE", "BOT" }, chk_frame_bot.Checked ? 1 : 0
				);
				dummy_key.set ( new object[] { "SETTING", "DIM", "FRAME", "SIDE" } );
				if ( !cpl_front_dim_control_pos_chk ( fpoint, "FRAME" ) ) {
					if ( fpoint != null ) {
						fpoint.set ( dummy_key, item );
					}
				}
				ath_front_dim_control_defaults ();
			}
			else if ( key == "ro_bot" ) {
				DataItem item = null;
				DataKey dummy_key = new DataKey ();
				dummy_key.set ( new object[] { "SETTING", "DIM", "RO", "SIDE" } );
				if ( fpoint != null ) {
					item = fpoint.get ( dummy_key );
				}
				fpoint.lobjSet (
					new object[] { "SETTING", "DIM", "RO", "SIDE", "BOT" }, chk_ro_bot.Checked ? 1 : 0
				);
				dummy_key.set ( new object[] { "SETTING", "DIM", "RO", "SIDE" } );
				if ( !cpl_front_dim_control_pos_chk ( fpoint, "RO" ) ) {
					if ( fpoint != null ) {
						fpoint.set ( dummy_key, item );
					}
				}
				ath_front_dim_control_defaults ();
			}
			else if ( key == "width_loc" ) {
				int v1 = this.cb_width_loc.SelectedIndex;
				string v2 = (string) keyList[v1];
				fpoint.lobjSet (
					new object[] { "SETTING", "DIM", "WIDTH", "TXTLOC" }, v2
				);
			}
			else if ( key == "dlo_loc" ) {
				int v1 = this.cb_dlo_loc.SelectedIndex;
				string v2 = (string) keyList[v1];
				fpoint.lobjSet (
					new object[] { "SETTING", "DIM", "DLO", "TXTLOC" }, v2
				);
			}
			else if ( key == "axis_loc" ) {
				int v1 = this.cb_axis_loc.SelectedIndex;
				string v2 = (string) keyList[v1];
				fpoint.lobjSet (
					new object[] { "SETTING", "DIM", "AXIS", "TXTLOC" }, v2
				);
			}
			else if ( key == "axro_loc" ) {
				int v1 = this.cb_axro_loc.SelectedIndex;
				string v2 = (string) keyList[v1];
				fpoint.lobjSet (
					new object[] { "SETTING", "DIM", "AXRO", "TXTLOC" }, v2
				);
			}
			else if ( key == "frame_loc" ) {
				int v1 = this.cb_frame_loc.SelectedIndex;
				string v2 = (string) keyList[v1];
				fpoint.lobjSet (
					new object[] { "SETTING", "DIM", "FRAME", "TXTLOC" }, v2
				);
			}
			else if ( key == "ro_loc" ) {
				int v1 = this.cb_ro_loc.SelectedIndex;
				string v2 = (string) keyList[v1];
				fpoint.lobjSet (
					new object[] { "SETTING", "DIM", "RO", "TXTLOC" }, v2
				);
			}
			else if ( key == "fac_right" ) {
				double val = fac_right;
				tb_fac_right.getVal ( ref val );
				tb_fac_right.setVal ( val );
				if ( val != fac_right ) {
					fpoint.lobjSet (
						new object[] { "SETTING", "DIM", "FIRSTFAC", "RIGHT" }, val
					);
					ath_front_dim_control_defaults ();
				}
			}
			else if ( key == "fac_left" ) {
				// The same steps as the right factor, applied to the LEFT entry and box.
				double val = fac_left;
				tb_fac_left.getVal ( ref val );
				tb_fac_left.setVal ( val );
				if ( val != fac_left ) {
					fpoint.lobjSet (
						new object[] { "SETTING", "DIM", "FIRSTFAC", "LEFT" }, val
					);
					ath_front_dim_control_defaults ();
				}
			}
			else if ( key == "fac_top" ) {
				double val = fac_top;
				tb_fac_top.getVal ( ref val );
				tb_fac_top.setVal ( val );
				if ( val != fac_top ) {
					fpoint.lobjSet (
						new object[] { "SETTING", "DIM", "FIRSTFAC", "TOP" }, val
					);
					ath_front_dim_control_defaults ();
				}
			}
			else if ( key == "fac_bot" ) {
				double val = fac_bot;
				tb_fac_bot.getVal ( ref val );
				tb_fac_bot.setVal ( val );
				if ( val != fac_bot ) {
					fpoint.lobjSet (
						new object[] { "SETTING", "DIM", "FIRSTFAC", "BOT" }, val
					);
					ath_front_dim_control_defaults ();
				}
			}
			// Reached after every branch, including keys that match none of them, so the store
			// opened above is closed each time this point is reached.
			DtaFilePointer.close ( ref fpoint );
		}
		
		/// <summary>
		/// Rebuilds the whole dialog state from the stored configuration: text position lists,
		/// chain on/off flags, side flags, enable states, factors, effective distances and, last,
		/// the preview. m_defaults_is_running stays raised for the whole method, so
		/// ath_front_dim_control_action ignores the events these assignments raise; the flag is
		/// cleared at the end.
		/// </summary>
		private void ath_front_dim_control_defaults () {
			m_defaults_is_running = true;
			DataItem dataItem = ath_front_dim_txt_locations ();
			object[] keyList = new object[0];
			if ( dataItem != null ) {
				dataItem.getKeyList ( ref keyList );
			}
			// Clearing the items also clears any selection. A combo whose stored text position is
			// missing or not in the key list therefore ends up with no item selected.
			this.cb_width_loc.Items.Clear ();
			this.cb_dlo_loc.Items.Clear ();
			this.cb_axis_loc.Items.Clear ();
			this.cb_axro_loc.Items.Clear ();
			this.cb_frame_loc.Items.Clear ();
			this.cb_ro_loc.Items.Clear ();
			// Each label is inserted at its loop index, so a combo's item order matches keyList.
			for ( int ii = 0; ii < keyList.Length; ii++ ) {
				string txt = "";
				if ( dataItem.get ( keyList[ii], ref txt ) ) {
					this.cb_width_loc.Items.Insert ( ii, txt );
					this.cb_dlo_loc.Items.Insert ( ii, txt );
					this.cb_axis_loc.Items.Insert ( ii, txt );
					this.cb_axro_loc.Items.Insert ( ii, txt );
					this.cb_frame_loc.Items.Insert ( ii, txt );
					this.cb_ro_loc.Items.Insert ( ii, txt );
				}
			}
			Ename obj = new Ename ();
			DtaFilePointer fpoint = new DtaFilePointer ();
			// The same pointer is later passed to cpl_dcl_image_front_dim, and it is closed only
			// after the preview has been drawn.
			if ( Main.editObj ( ref obj, "FRONT" ) ) {
				fpoint = DtaFilePointer.open (
					DtaType.kCFG, DtaFilePointer.kReadWrite, obj
				);
			}
			// A chain counts as on only when its MAKE entry exists and equals 1; a missing entry
			// or any other value leaves it off. Example: MAKE = 2 gives false.
			int dataInt = 0;
			bool is_axis = false;
			if (
				fpoint.lobjGet (
					new object[] { "SETTING", "DIM", "AXIS", "MAKE" }, ref dataInt
				) && dataInt == 1
			) {
				is_axis = true;
			}
			dataInt = 0;
			bool is_width = false;
			if (
				fpoint.lobjGet (
					new object[] { "SETTING", "DIM", "WIDTH", "MAKE" }, ref dataInt
				) && dataInt == 1
			) {
				is_width = true;
			}
			dataInt = 0;
			bool is_dlo = false;
			if (
				fpoint.lobjGet (
					new object[] { "SETTING", "DIM", "DLO", "MAKE" }, ref dataInt
				) && dataInt == 1
			) {
				is_dlo = true;
			}
			dataInt = 0;
			bool is_ro = false;
			if (
				fpoint.lobjGet (
					new object[] { "SETTING", "DIM", "RO", "MAKE" }, ref dataInt
				) && dataInt == 1
			) {
				is_ro = true;
			}
			dataInt = 0;
			bool is_frame = false;
			if (
				fpoint.lobjGet (
					new object[] { "SETTING", "DIM", "FRAME", "MAKE" }, ref dataInt
				) && dataInt == 1
			) {
				is_frame = true;
			}
			dataInt = 0;
			bool is_axro = false;
			if (
				fpoint.lobjGet (
					new object[] { "SETTING", "DIM", "AXRO", "MAKE" }, ref dataInt
				) && dataInt == 1
			) {
				is_axro = true;
			}
			// The base spacing between dimension rows, the same value the preview uses. The
			// effective labels below show it multiplied by each side's factor.
			double maxDim = cpl_front_dim_dist ( fpoint );
			double fac_right = 1d;
			fpoint.lobjGet (
				new object[] { "SETTING", "DIM", "FIRSTFAC", "RIGHT" }, ref fac_right
			);
			double fac_left = 1d;
			fpoint.lobjGet (
				new object[] { "SETTING", "DIM", "FIRSTFAC", "LEFT" }, ref fac_left
			);
			double fac_top = 1d;
			fpoint.lobjGet (
				new object[] { "SETTING", "DIM", "FIRSTFAC", "TOP" }, ref fac_top
			);
			double fac_bot = 1d;
			fpoint.lobjGet (
				new object[] { "SETTING", "DIM", "FIRSTFAC", "BOT" }, ref fac_bot
			);
			// A second lookup of the same text position table, so txtLocKeys has the same order as
			// the keyList the combos were filled from.
			DataItem txtLocations = ath_front_dim_txt_locations ();
			object[] txtLocKeys = new object[0];
			if ( txtLocations != null ) {
				txtLocations.getKeyList ( ref txtLocKeys );
			}
			string txtLoc = "";
			fpoint.lobjGet (
				new object[] { "SETTING", "DIM", "WIDTH", "TXTLOC" }, ref txtLoc
			);
			// The stored key selects the item at the same position in the key list. A key that is
			// not in the list leaves the combo with no selection.
			if ( CplArray.Contains<object> ( txtLocKeys, txtLoc ) ) {
				this.cb_width_loc.SelectedIndex = CplArray.IndexOf<object> ( txtLocKeys, txtLoc );
			}
			txtLoc = "";
			fpoint.lobjGet (
				new object[] { "SETTING", "DIM", "DLO", "TXTLOC" }, ref txtLoc
			);
			if ( CplArray.Contains<object> ( txtLocKeys, txtLoc ) ) {
				this.cb_dlo_loc.SelectedIndex = CplArray.IndexOf<object> ( txtLocKeys, txtLoc );
			}
			txtLoc = "";
			fpoint.lobjGet (
				new object[] { "SETTING", "DIM", "AXIS", "TXTLOC" }, ref txtLoc
			);
			if ( CplArray.Contains<object> ( txtLocKeys, txtLoc ) ) {
				this.cb_axis_loc.SelectedIndex = CplArray.IndexOf<object> ( txtLocKeys, txtLoc );
			}
			txtLoc = "";
			fpoint.lobjGet (
				new object[] { "SETTING", "DIM", "AXRO", "TXTLOC" }, ref txtLoc
			);
			if ( CplArray.Contains<object> ( txtLocKeys, txtLoc ) ) {
				this.cb_axro_loc.SelectedIndex = CplArray.IndexOf<object> ( txtLocKeys, txtLoc );
			}
			txtLoc = "";
			fpoint.lobjGet (
				new object[] { "SETTING", "DIM", "FRAME", "TXTLOC" }, ref txtLoc
			);
			if ( CplArray.Contains<object> ( txtLocKeys, txtLoc ) ) {
				this.cb_frame_loc.SelectedIndex = CplArray.IndexOf<object> ( txtLocKeys, txtLoc );
			}
			txtLoc = "";
			fpoint.lobjGet (
				new object[] { "SETTING", "DIM", "RO", "TXTLOC" }, ref txtLoc
			);
			if ( CplArray.Contains<object> ( txtLocKeys, txtLoc ) ) {
				this.cb_ro_loc.SelectedIndex = CplArray.IndexOf<object> ( txtLocKeys, txtLoc );
			}
			// A side checkbox changes only when its entry exists. Otherwise it keeps its current
			// state, which on first opening is the designer default, unchecked.
			dataInt = 0;
			if ( fpoint.lobjGet (
				new object[] { "SETTING", "DIM", "AXIS", "SIDE", "RIGHT" }, ref dataInt
			) ) {
				chk_axis_right.Checked = dataInt == 1 ? true : false;
			}
			dataInt = 0;
			if ( fpoint.lobjGet (
				new object[] { "SETTING", "DIM", "AXIS", "SIDE", "LEFT" }, ref dataInt
			) ) {
				chk_axis_left.Checked = dataInt == 1 ? true : false;
			}
			dataInt = 0;
			if ( fpoint.lobjGet (
				new object[] { "SETTING", "DIM", "AXIS", "SIDE", "TOP" }, ref dataInt
			) ) {
				chk_axis_top.Checked = dataInt == 1 ? true : false;
			}
			dataInt = 0;
			if ( fpoint.lobjGet (
				new object[] { "SETTING", "DIM", "AXIS", "SIDE", "BOT" }, ref dataInt
			) ) {
				chk_axis_bot.Checked = dataInt == 1 ? true : false;
			}
			dataInt = 0;
			if ( fpoint.lobjGet (
				new object[] { "SETTING", "DIM", "WIDTH", "SIDE", "RIGHT" }, ref dataInt
			) ) {
				chk_width_right.Checked = dataInt == 1 ? true : false;
			}
			dataInt = 0;
			if ( fpoint.lobjGet (
				new object[] { "SETTING", "DIM", "WIDTH", "SIDE", "LEFT" }, ref dataInt
			) ) {
				chk_width_left.Checked = dataInt == 1 ? true : false;
			}
			dataInt = 0;
			if ( fpoint.lobjGet (
				new object[] { "SETTING", "DIM", "WIDTH", "SIDE", "TOP" }, ref dataInt
			) ) {
				chk_width_top.Checked = dataInt == 1 ? true : false;
			}
			dataInt = 0;
			if ( fpoint.lobjGet (
				new object[] { "SETTING", "DIM", "WIDTH", "SIDE", "BOT" }, ref dataInt
			) ) {
				chk_width_bot.Checked = dataInt == 1 ? true : false;
			}
			dataInt = 0;
			if ( fpoint.lobjGet (
				new object[] { "SETTING", "DIM", "DLO", "SIDE", "RIGHT" }, ref dataInt
			) ) {
				chk_dlo_right.Checked = dataInt == 1 ? true : false;
			}
			dataInt = 0;
			if ( fpoint.lobjGet (
				new object[] { "SETTING", "DIM", "DLO", "SIDE", "LEFT" }, ref dataInt
			) ) {
				chk_dlo_left.Checked = dataInt == 1 ? true : false;
			}
			dataInt = 0;
			if ( fpoint.lobjGet (
				new object[] { "SETTING", "DIM", "DLO", "SIDE", "TOP" }, ref dataInt
			) ) {
				chk_dlo_top.Checked = dataInt == 1 ? true : false;
			}
			dataInt = 0;
			if ( fpoint.lobjGet (
				new object[] { "SETTING", "DIM", "DLO", "SIDE", "BOT" }, ref dataInt
			) ) {
				chk_dlo_bot.Checked = dataInt == 1 ? true : false;
			}
			dataInt = 0;
			if ( fpoint.lobjGet (
				new object[] { "SETTING", "DIM", "RO", "SIDE", "RIGHT" }, ref dataInt
			) ) {
				chk_ro_right.Checked = dataInt == 1 ? true : false;
			}
			dataInt = 0;
			if ( fpoint.lobjGet (
				new object[] { "SETTING", "DIM", "RO", "SIDE", "LEFT" }, ref dataInt
			) ) {
				chk_ro_left.Checked = dataInt == 1 ? true : false;
			}
			dataInt = 0;
			if ( fpoint.lobjGet (
				new object[] { "SETTING", "DIM", "RO", "SIDE", "TOP" }, ref dataInt
			) ) {
				chk_ro_top.Checked = dataInt == 1 ? true : false;
			}
			dataInt = 0;
			if ( fpoint.lobjGet (
				new object[] { "SETTING", "DIM", "RO", "SIDE", "BOT" }, ref dataInt
			) ) {
				chk_ro_bot.Checked = dataInt == 1 ? true : false;
			}
			dataInt = 0;
			if ( fpoint.lobjGet (
				new object[] { "SETTING", "DIM", "FRAME", "SIDE", "RIGHT" }, ref dataInt
			) ) {
				chk_frame_right.Checked = dataInt == 1 ? true : false;
			}
			dataInt = 0;
			if ( fpoint.lobjGet (
				new object[] { "SETTING", "DIM", "FRAME", "SIDE", "LEFT" }, ref dataInt
			) ) {
				chk_frame_left.Checked = dataInt == 1 ? true : false;
			}
			dataInt = 0;
			if ( fpoint.lobjGet (
				new object[] { "SETTING", "DIM", "FRAME", "SIDE", "TOP" }, ref dataInt
			) ) {
				chk_frame_top.Checked = dataInt == 1 ? true : false;
			}
			dataInt = 0;
			if ( fpoint.lobjGet (
				new object[] { "SETTING", "DIM", "FRAME", "SIDE", "BOT" }, ref dataInt
			) ) {
				chk_frame_bot.Checked = dataInt == 1 ? true : false;
			}
			dataInt = 0;
			if ( fpoint.lobjGet (
				new object[] { "SETTING", "DIM", "AXRO", "SIDE", "RIGHT" }, ref dataInt
			) ) {
				chk_axro_right.Checked = dataInt == 1 ? true : false;
			}
			dataInt = 0;
			if ( fpoint.lobjGet (
				new object[] { "SETTING", "DIM", "AXRO", "SIDE", "LEFT" }, ref dataInt
			) ) {
				chk_axro_left.Checked = dataInt == 1 ? true : false;
			}
			dataInt = 0;
			if ( fpoint.lobjGet (
				new object[] { "SETTING", "DIM", "AXRO", "SIDE", "TOP" }, ref dataInt
			) ) {
				chk_axro_top.Checked = dataInt == 1 ? true : false;
			}
			dataInt = 0;
			if ( fpoint.lobjGet (
				new object[] { "SETTING", "DIM", "AXRO", "SIDE", "BOT" }, ref dataInt
			) ) {
				chk_axro_bot.Checked = dataInt == 1 ? true : false;
			}
			// Enable states depend only on the MAKE flags read above. A chain that is off keeps
			// its stored side flags but has its boxes disabled. The axes flag also controls
			// chk_is_axro, so the axis-to-rough chain can only be turned on while axes are on.
			if ( is_axis ) {
				chk_is_axis.Checked = true;
				chk_axis_right.Enabled = true;
				chk_axis_left.Enabled = true;
				chk_axis_top.Enabled = true;
				chk_axis_bot.Enabled = true;
				chk_is_axro.Enabled = true;
			}
			else {
				chk_is_axis.Checked = false;
				chk_axis_right.Enabled = false;
				chk_axis_left.Enabled = false;
				chk_axis_top.Enabled = false;
				chk_axis_bot.Enabled = false;
				chk_is_axro.Enabled = false;
			}
			if ( is_width ) {
				chk_is_width.Checked = true;
				chk_width_right.Enabled = true;
				chk_width_left.Enabled = true;
				chk_width_top.Enabled = true;
				chk_width_bot.Enabled = true;
			}
			else {
				chk_is_width.Checked = false;
				chk_width_right.Enabled = false;
				chk_width_left.Enabled = false;
				chk_width_top.Enabled = false;
				chk_width_bot.Enabled = false;
			}
			if ( is_dlo ) {
				chk_is_dlo.Checked = true;
				chk_dlo_right.Enabled = true;
				chk_dlo_left.Enabled = true;
				chk_dlo_top.Enabled = true;
				chk_dlo_bot.Enabled = true;
			}
			else {
				chk_is_dlo.Checked = false;
				chk_dlo_right.Enabled = false;
				chk_dlo_left.Enabled = false;
				chk_dlo_top.Enabled = false;
				chk_dlo_bot.Enabled = false;
			}
			if ( is_ro ) {
				chk_is_ro.Checked = true;
				chk_ro_right.Enabled = true;
				chk_ro_left.Enabled = true;
				chk_ro_top.Enabled = true;
				chk_ro_bot.Enabled = true;
			}
			else {
				chk_is_ro.Checked = false;
				chk_ro_right.Enabled = false;
				chk_ro_left.Enabled = false;
				chk_ro_top.Enabled = false;
				chk_ro_bot.Enabled = false;
			}
			if ( is_frame ) {
				chk_is_frame.Checked = true;
				chk_frame_right.Enabled = true;
				chk_frame_left.Enabled = true;
				chk_frame_top.Enabled = true;
				chk_frame_bot.Enabled = true;
			}
			else {
				chk_is_frame.Checked = false;
				chk_frame_right.Enabled = false;
				chk_frame_left.Enabled = false;
				chk_frame_top.Enabled = false;
				chk_frame_bot.Enabled = false;
			}
			// Unlike the other chains, the AXRO side boxes are disabled whether AXRO is on or off.
			// Their flags change through the axis side handlers instead.
			if ( is_axro ) {
				chk_is_axro.Checked = true;
				chk_axro_right.Enabled = false;
				chk_axro_left.Enabled = false;
				chk_axro_top.Enabled = false;
				chk_axro_bot.Enabled = false;
			}
			else {
				chk_is_axro.Checked = false;
				chk_axro_right.Enabled = false;
				chk_axro_left.Enabled = false;
				chk_axro_top.Enabled = false;
				chk_axro_bot.Enabled = false;
			}
			// Each factor box shows the stored factor, and the label beside it shows maxDim times
			// that factor with three decimals in the dialog's current format. Example: maxDim 75
			// and factor 1.2 give 90.
			this.tb_fac_right.setVal ( fac_right );
			string txt1 = "";
			Methods.LabelFormatVal (
				ref txt1, maxDim * fac_right, "kFloat", 3, (lFormat)getFormat (), false
			);
			lbl_eff_right.Text = txt1;
			this.tb_fac_left.setVal ( fac_left );
			txt1 = "";
			Methods.LabelFormatVal (
				ref txt1, maxDim * fac_left, "kFloat", 3, (lFormat)getFormat (), false
			);
			lbl_eff_left.Text = txt1;
			this.tb_fac_top.setVal ( fac_top );
			txt1 = "";
			Methods.LabelFormatVal (
				ref txt1, maxDim * fac_top, "kFloat", 3, (lFormat)getFormat (), false
			);
			lbl_eff_top.Text = txt1;
			this.tb_fac_bot.setVal ( fac_bot );
			txt1 = "";
			Methods.LabelFormatVal (
				ref txt1, maxDim * fac_bot, "kFloat", 3, (lFormat)getFormat (), false
			);
			lbl_eff_bot.Text = txt1;
			// The preview is drawn from the same open store, with an empty parameter item.
			cpl_dcl_image_front_dim ( fpoint, new DataItem () );
			DtaFilePointer.close ( ref fpoint );
			// The flag is cleared only after the preview is drawn and the store is closed, so
			// events raised up to this point are still ignored.
			m_defaults_is_running = false;
		}
		
		/// <summary>
		/// Draws a schematic of the element and its dimension chains into displayImage1. Chain
		/// segments come from cpl_front_dim_points, grouped by side and chain type.
		/// cpl_front_dim_sort supplies, for each side, numbered rows that each list the chain types
		/// drawn on that row. Rows stack outward from the outline's extent rectangle: the first at
		/// FIRSTFAC times the base spacing, each next one a further base spacing out. Each segment
		/// is drawn as a dimension line plus two extension lines back to the base edge. Returns
		/// without drawing for a null store.
		/// </summary>
		private void cpl_dcl_image_front_dim ( DtaFilePointer obj, DataItem parm ) {
			if ( obj == null ) {
				return;
			}
			// Clearing first makes each refresh replace the previous drawing instead of adding to
			// it.
			displayImage1.gdx ().clear ();
			VertexArray vl_outl = FrontDlg.cpl_front_calc_outl ( obj, false );
			// The outline's extent rectangle, with no offset, supplies the base edge for each
			// side.
			VertexArray vl_outl_dim = Main.gVlExtrect ( vl_outl, 0d );
			VertexArray vl_frame = FrontDlg.cpl_front_calc_frame ( obj, vl_outl );
			double dimdist = cpl_front_dim_dist ( obj );
			DataItem stack = FrontDlg.cpl_front_dim_sort ( obj );
			DataItem points = cpl_front_dim_points ( obj, vl_outl, vl_frame );
			// An empty item replaces a null result, so the lookups below find no segments instead
			// of working on null.
			if ( points == null ) {
				points = new DataItem ();
			}
			string key = "";
			obj.lobjGet ( new object[] { "SETTING", "LAYER", "PART_CON" }, ref key );
			Color cl_con = new Color ();
			Main.layerColor ( ref cl_con, key );
			key = "";
			obj.lobjGet ( new object[] { "SETTING", "LAYER", "PART_ROUGH" }, ref key );
			Color cl_rough = new Color ();
			Main.layerColor ( ref cl_rough, key );
			// factor is the conversion between the drawing's unit and the normal unit, as returned
			// by acad_unit_cv, and it scales every offset. exe is the dimexe extension overshoot.
			// It is multiplied by the reciprocal of the annotation scale for annotative dimensions
			// and by dimscale otherwise. Example: dimexe 1.25 with dimscale 20 gives 25.
			double factor = 1d;
			Main.acad_unit_cv ( ref factor, Main.acadUnitGet (), lUnit.kNORMAL );
			double exe = (double) Main.acadGetVar ( "dimexe" );
			if ( (int) Main.acadGetVar ( "dimanno" ) == 1 ) {
				exe *= 1d / (double) Main.acadGetVar ( "cannoscalevalue" );
			}
			else {
				exe *= (double) Main.acadGetVar ( "dimscale" );
			}
			object[] keyList = new object[0];
			if ( stack != null ) {
				stack.getKeyList ( ref keyList );
			}
			// Base edge for each side of the extent rectangle: BOT uses edge 0, RIGHT 1, TOP 2 and
			// LEFT 3. Any other side key leaves an empty vertex.
			foreach ( string side in keyList ) {
				Vertex v_base = new Vertex ();
				if ( side == "BOT" ) {
					v_base = vl_outl_dim.getVertex ( 0 );
				}
				else if ( side == "LEFT" ) {
					v_base = vl_outl_dim.getVertex ( 3 );
				}
				else if ( side == "TOP" ) {
					v_base = vl_outl_dim.getVertex ( 2 );
				}
				else if ( side == "RIGHT" ) {
					v_base = vl_outl_dim.getVertex ( 1 );
				}
				// The side's first distance is its factor times the base spacing; the factor is 1
				// when no entry exists. Example: spacing 75 and factor 1.2 put the first row at
				// 90.
				double fac = 1d;
				obj.lobjGet ( new object[] { "SETTING", "DIM", "FIRSTFAC", side }, ref fac );
				double dist = fac * dimdist;
				DataItem sideRows = null;
				DataKey sideKey = new DataKey ();
				sideKey.set ( side );
				if ( stack != null ) {
					sideRows = stack.get ( sideKey );
				}
				object[] rows = new object[0];
				if ( sideRows != null ) {
					sideRows.getKeyList ( ref rows );
				}
				// For each row, the dimension line is the base edge offset by dist, and v_add lies
				// a further exe beyond it, so the extension lines reach past the dimension line.
				foreach ( int row in rows ) {
					Vertex v_txt = new Vertex ( v_base );
					v_txt.offset ( dist * factor );
					Vertex v_add = new Vertex ( v_txt );
					v_add.offset ( exe * factor );
					string[] chainTypes = new string[0];
					stack.get ( new object[] { side, row }, ref chainTypes );
					foreach ( string chainType in chainTypes ) {
						Point3dArray[] arrList = new Point3dArray[0];
						points.get ( new object[] { side, chainType }, ref arrList );
						foreach ( Point3dArray list in arrList ) {
							// Both ends of the segment are passed through lotp of the
							// dimension-line vertex, which gives the line drawn on this row.
							Point3d p1 = v_txt.lotp ( list.getPt ( 0 ) );
							Point3d p2 = v_txt.lotp ( list.getPt ( 1 ) );
							VertexArray vl = new VertexArray ();
							Point3dArray parr = new Point3dArray ();
							parr.append ( p1 );
							parr.append ( p2 );
							vl.fromPoints ( parr, true );
							uint color = 256;
							displayImage1.gdx ().imageVl (
								null, color, vl, new Color ()
							);
							// Extension lines run, at each end of the segment, from the overshoot
							// line back to the base edge.
							p1 = v_add.lotp ( list.getPt ( 0 ) );
							Point3d p3 = v_base.lotp ( list.getPt ( 0 ) );
							p2 = v_add.lotp ( list.getPt ( 1 ) );
							Point3d p4 = v_base.lotp ( list.getPt ( 1 ) );
							vl = new VertexArray ();
							parr = new Point3dArray ();
							parr.append ( p1 );
							parr.append ( p3 );
							vl.fromPoints ( parr, true );
							displayImage1.gdx ().imageVl (
								null, color, vl, new Color ()
							);
							vl = new VertexArray ();
							parr = new Point3dArray ();
							parr.append ( p2 );
							parr.append ( p4 );
							vl.fromPoints ( parr, true );
							displayImage1.gdx ().imageVl (
								null, color, vl, new Color ()
							);
						}
					}
					// Each following row moves out by one base spacing, whatever the factor.
					// Example: spacing 75 and factor 1.2 place rows at 90, 165 and 240, each then
					// scaled by factor.
					dist = dist + dimdist;
				}
			}
			// Outline and frame are drawn after the chains, in their layer colours, and the view
			// is then fitted to everything drawn.
			displayImage1.gdx ().imageVl (
				null, 0, vl_outl, cl_rough
			);
			displayImage1.gdx ().imageVl (
				null, 0, vl_frame, cl_con
			);
			displayImage1.zoomExtents ();
		}
		
		/// <summary>
		/// Builds the segments of every chain type for each side. It returns them keyed by side and
		/// type (RO, FRAME, AXIS, AXRO, WIDTH, DLO), each value an array of two-point arrays.
		/// Positions along a side lie on that side of the outline's extent rectangle; other edges
		/// and member axes are moved onto it through lotp or through polar steps in the edge
		/// direction. Member data comes from the *FRONT_CALC* configuration item: mullions for BOT
		/// and TOP, and sill, transoms and head for LEFT and RIGHT. Returns null for a null store.
		/// </summary>
		public static DataItem cpl_front_dim_points ( DtaFilePointer obj, VertexArray outl, VertexArray frame ) {
			if ( obj == null ) {
				return null;
			}
			// sc is the tolerance read from _RNDL and is used in most length tests below. While it
			// is 0, any non-zero difference passes them.
			double sc = 0d;
			Main.cfgGet ( "_RNDL", ref sc );
			DataItem front_calc = Main.cfgGet ( "*FRONT_CALC*" );
			VertexArray vl = Main.gVlExtrect ( outl, 0d );
			VertexArray vf = Main.gVlExtrect ( frame, 0d );
			int dummy_int = 0;
			bool is_head = false;
			// Head and sill count as present only when their NBR entry exists and equals 1.
			if (
				obj.lobjGet (
					new object[] { "TRANSOM", "HEAD", "NBR" }, ref dummy_int
				) && dummy_int == 1
			) {
				is_head = true;
			}
			dummy_int = 0;
			bool is_sill = false;
			if (
				obj.lobjGet (
					new object[] { "TRANSOM", "SILL", "NBR" }, ref dummy_int
				) && dummy_int == 1
			) {
				is_sill = true;
			}
			// Mullion axis distances, sorted in ascending order, become the axis points along BOT
			// and TOP; each key of the returned item is read as an integer.
			double[] ax_mullion = new double[0];
			DataItem stack11 = new DataItem ();
			stack11 = FrontDlg.cpl_front_dist_to_mode ( obj, "MULLION", "AXIS" );
			object[] keyList11 = new object[0];
			if ( stack11 != null ) {
				stack11.getKeyList ( ref keyList11 );
			}
			foreach ( int item in keyList11 ) {
				double wert = 0d;
				if ( stack11.get ( item, ref wert ) ) {
					ax_mullion = CplArray.Append<double> ( ax_mullion, wert );
				}
			}
			Array.Sort<double> ( ax_mullion );
			// Transom axis distances are collected and sorted the same way and are used for LEFT
			// and RIGHT.
			double[] ax_transom = new double[0];
			DataItem stack21 = new DataItem ();
			stack21 = FrontDlg.cpl_front_dist_to_mode ( obj, "TRANSOM", "AXIS" );
			object[] keyList21 = new object[0];
			if ( stack21 != null ) {
				stack21.getKeyList ( ref keyList21 );
			}
			foreach ( int item in keyList21 ) {
				double wert = 0d;
				if ( stack21.get ( item, ref wert ) ) {
					ax_transom = CplArray.Append<double> ( ax_transom, wert );
				}
			}
			Array.Sort<double> ( ax_transom );
			// The transom axes used on left and right are trimmed at the top end when there is no
			// head and at the bottom end when there is no sill.
			double[] points_ax_tl = new double[0];
			// Example of the trimming: transom axes [0, 900, 1800, 2400] with neither head nor
			// sill leave [900, 1800].
			if ( is_head ) {
				if ( ax_transom.Length != 0 ) {
					points_ax_tl = new double[ax_transom.Length];
					ax_transom.CopyTo ( points_ax_tl, 0 );
				}
			}
			else {
				points_ax_tl = CplArray.RemoveAt<double> (
					ax_transom, ax_transom.Length - 1
				);
			}
			if ( !is_sill ) {
				points_ax_tl = CplArray.RemoveAt<double> (
					points_ax_tl, 0
				);
			}
			Point3dArray[] points_width;
			Point3dArray[] points_axis;
			Point3dArray[] points_axro;
			Point3dArray[] points_frame;
			Point3dArray[] points_ro;
			Point3dArray[] points_dlo;
			DataItem stack1 = new DataItem ();
			// Sides are handled in the order BOT, RIGHT, TOP, LEFT, and all six chain types are
			// stored for each side, possibly as empty arrays.
			foreach ( string item in new string[] {
				"BOT", "RIGHT", "TOP", "LEFT"
			} ) {
				// Each side takes the matching edge of four rectangles: the outline extent
				// (v_axro), the outline itself (v_ro), the frame (v_frame) and the frame extent
				// (v_dlo). TOP and LEFT edges are reversed, so their p1 is the other end of the
				// stored edge.
				Vertex v_axro = new Vertex ();
				if ( item == "BOT" ) {
					v_axro = vl.getVertex ( 0 );
				}
				else if ( item == "RIGHT" ) {
					v_axro = vl.getVertex ( 1 );
				}
				else if ( item == "TOP" ) {
					v_axro = vl.getVertex ( 2 ).reverse ();
				}
				else if ( item == "LEFT" ) {
					v_axro = vl.getVertex ( 3 ).reverse ();
				}
				Vertex v_ro = new Vertex ();
				if ( item == "BOT" ) {
					v_ro = outl.getVertex ( 0 );
				}
				else if ( item == "RIGHT" ) {
					v_ro = outl.getVertex ( 1 );
				}
				else if ( item == "TOP" ) {
					v_ro = outl.getVertex ( 2 ).reverse ();
				}
				else if ( item == "LEFT" ) {
					v_ro = outl.getVertex ( 3 ).reverse ();
				}
				Vertex v_frame = new Vertex ();
				if ( item == "BOT" ) {
					v_frame = frame.getVertex ( 0 );
				}
				else if ( item == "RIGHT" ) {
					v_frame = frame.getVertex ( 1 );
				}
				else if ( item == "TOP" ) {
					v_frame = frame.getVertex ( 2 ).reverse ();
				}
				else if ( item == "LEFT" ) {
					v_frame = frame.getVertex ( 3 ).reverse ();
				}
				Vertex v_dlo = new Vertex ();
				if ( item == "BOT" ) {
					v_dlo = vf.getVertex ( 0 );
				}
				else if ( item == "RIGHT" ) {
					v_dlo = vf.getVertex ( 1 );
				}
				else if ( item == "TOP" ) {
					v_dlo = vf.getVertex ( 2 ).reverse ();
				}
				else if ( item == "LEFT" ) {
					v_dlo = vf.getVertex ( 3 ).reverse ();
				}
				// The RO chain is the outline edge itself, plus a closing segment from its end to
				// the extent corner when the two differ by more than sc on either axis. Example:
				// an edge ending at (980, 0), an extent corner at (1000, 0) and sc 0.5 add the
				// segment (980,0)-(1000,0).
				Point3dArray arr = new Point3dArray ();
				arr.append ( v_ro.p1 );
				arr.append ( v_ro.p2 );
				points_ro = new Point3dArray[] { arr };
				if (
					Math.Abs ( v_ro.p2.x - v_axro.p2.x ) > sc ||
					Math.Abs ( v_ro.p2.y - v_axro.p2.y ) > sc
				) {
					arr = new Point3dArray ();
					arr.append ( v_ro.p2 );
					arr.append ( v_axro.p2 );
					points_ro = CplArray.Append<Point3dArray> ( points_ro, arr );
				}
				stack1.set ( new object[] { item, "RO" }, points_ro );
				// The FRAME chain is the frame edge moved onto the extent edge, plus a segment
				// from its end to the frame extent's end when the two differ by more than sc on
				// either axis.
				Point3d p1 = v_axro.lotp ( v_frame.p1 );
				Point3d p2 = v_axro.lotp ( v_frame.p2 );
				Point3d p3 = v_axro.lotp ( v_dlo.p2 );
				arr = new Point3dArray ();
				arr.append ( p1 );
				arr.append ( p2 );
				points_frame = new Point3dArray[] { arr };
				if (
					Math.Abs ( p2.x - p3.x ) > sc ||
					Math.Abs ( p2.y - p3.y ) > sc
				) {
					arr = new Point3dArray ();
					arr.append ( p2 );
					arr.append ( p3 );
					points_frame = CplArray.Append<Point3dArray> ( points_frame, arr );
				}
				stack1.set ( new object[] { item, "FRAME" }, points_frame );
				// Axis points come from the trimmed transom list for LEFT and RIGHT and from the
				// mullion list for BOT and TOP. They are copied so the loop below can use them up
				// without changing the source lists.
				double[] points_ax = new double[0];
				if ( item == "RIGHT" || item == "LEFT" ) {
					if ( points_ax_tl.Length != 0 ) {
						points_ax = new double[points_ax_tl.Length];
						points_ax_tl.CopyTo ( points_ax, 0 );
					}
				}
				else {
					if ( ax_mullion.Length != 0 ) {
						points_ax = new double[ax_mullion.Length];
						ax_mullion.CopyTo ( points_ax, 0 );
					}
				}
				// dp_ax is the edge direction at its start point; polar steps that distance along
				// this direction from p1.
				double dp_ax = v_axro.wTan ( v_axro.p1 );
				points_axis = new Point3dArray[0];
				// Each pair of consecutive axis distances forms one segment, and pairs closer than
				// sc are skipped. Example: [0, 500, 1200] gives 0-500 and 500-1200.
				while ( points_ax.Length > 1 ) {
					arr = new Point3dArray ();
					p1 = Main.polar ( v_axro.p1, dp_ax, points_ax[0] );
					p2 = Main.polar ( v_axro.p1, dp_ax, points_ax[1] );
					if ( Math.Abs ( p1.distanceTo ( p2 ) ) > sc ) {
						arr.append ( p1 );
						arr.append ( p2 );
						points_axis = CplArray.Append<Point3dArray> ( points_axis, arr );
					}
					points_ax = CplArray.RemoveAt<double> ( points_ax, 0 );
				}
				stack1.set ( new object[] { item, "AXIS" }, points_axis );
				points_ax = new double[0];
				if ( item == "RIGHT" || item == "LEFT" ) {
					if ( points_ax_tl.Length != 0 ) {
						points_ax = new double[points_ax_tl.Length];
						points_ax_tl.CopyTo ( points_ax, 0 );
					}
				}
				else {
					if ( ax_mullion.Length != 0 ) {
						points_ax = new double[ax_mullion.Length];
						ax_mullion.CopyTo ( points_ax, 0 );
					}
				}
				// The AXRO chain runs from the edge start to the first axis point and from the
				// last axis point to the edge end; each segment is kept only if its length is not
				// zero. Example: an edge of length 2000 with axes [300, 1700] gives 0-300 and
				// 1700-2000.
				arr = new Point3dArray ();
				points_axro = new Point3dArray[] { };
				p1 = new Point3d ( v_axro.p1 );
				if ( points_ax.Length != 0 ) {
					p2 = Main.polar ( v_axro.p1, dp_ax, points_ax[0] );
				}
				if ( Math.Abs ( p1.distanceTo ( p2 ) ) != 0d ) {
					arr = new Point3dArray ();
					arr.append ( p1 );
					arr.append ( p2 );
					points_axro = CplArray.Append<Point3dArray> ( points_axro, arr );
				}
				if ( points_ax.Length != 0 ) {
					p1 = Main.polar ( v_axro.p1, dp_ax, points_ax[points_ax.Length - 1] );
				}
				p2 = new Point3d ( v_axro.p2 );
				if ( Math.Abs ( p1.distanceTo ( p2 ) ) != 0d ) {
					arr = new Point3dArray ();
					arr.append ( p1 );
					arr.append ( p2 );
					points_axro = CplArray.Append<Point3dArray> ( points_axro, arr );
				}
				stack1.set ( new object[] { item, "AXRO" }, points_axro );
				arr = new Point3dArray ();
				points_width = new Point3dArray[] { };
				// The WIDTH chain for BOT and TOP has one segment per mullion, centred on the
				// mullion's axis start moved onto the edge and as long as its width. Example: an
				// axis at 600 with width 80 gives 560-640.
				if ( item == "BOT" || item == "TOP" ) {
					DataKey key11 = new DataKey ();
					key11.set ( "MULLION" );
					stack11 = null;
					if ( front_calc != null ) {
						stack11 = front_calc.get ( key11 );
					}
					keyList11 = new object[0];
					if ( stack11 != null ) {
						stack11.getKeyList ( ref keyList11 );
					}
					// The empty key is removed before sorting, so the foreach can read every
					// remaining key as an int.
					keyList11 = CplArray.Remove<object> ( keyList11, "" );
					Array.Sort<object> ( keyList11 );
					foreach ( int mullion in keyList11 ) {
						Vertex v1 = new Vertex ();
						front_calc.get ( new object[] { "MULLION", mullion, "AXIS0" }, ref v1 );
						double w1 = 0d;
						front_calc.get ( new object[] { "MULLION", mullion, "WIDTH" }, ref w1 );
						p1 = v_axro.lotp ( v1.p1 );
						p2 = Main.polar ( p1, dp_ax, -0.5 * w1 );
						p3 = Main.polar ( p1, dp_ax, 0.5 * w1 );
						if ( w1 != 0d ) {
							arr = new Point3dArray ();
							arr.append ( p2 );
							arr.append ( p3 );
							points_width = CplArray.Append<Point3dArray> ( points_width, arr );
						}
						else {
							points_width = new Point3dArray[0];
							points_width = CplArray.Append<Point3dArray> ( points_width, arr );
						}
					}
				}
				else {
					// LEFT and RIGHT collect widths in the order sill, transoms of group 0, head;
					// sill and head are included only when present.
					if ( is_sill ) {
						Vertex v1 = new Vertex ();
						front_calc.get ( new object[] { "SILL", 0, "AXIS0" }, ref v1 );
						double w1 = 0d;
						front_calc.get ( new object[] { "SILL", 0, "WIDTH" }, ref w1 );
						p1 = v_axro.lotp ( v1.p1 );
						p2 = Main.polar ( p1, dp_ax, -0.5 * w1 );
						p3 = Main.polar ( p1, dp_ax, 0.5 * w1 );
						if ( w1 != 0d ) {
							arr = new Point3dArray ();
							arr.append ( p2 );
							arr.append ( p3 );
							points_width = CplArray.Append<Point3dArray> ( points_width, arr );
						}
						else {
							points_width = new Point3dArray[0];
							points_width = CplArray.Append<Point3dArray> ( points_width, arr );
						}
					}
					DataKey key12 = new DataKey ();
					key12.set ( new object[] { "TRANSOM", 0 } );
					stack11 = null;
					if ( front_calc != null ) {
						stack11 = front_calc.get ( key12 );
					}
					keyList11 = new object[0];
					if ( stack11 != null ) {
						stack11.getKeyList ( ref keyList11 );
					}
					keyList11 = CplArray.Remove<object> ( keyList11, "" );
					Array.Sort<object> ( keyList11 );
					foreach ( int transom in keyList11 ) {
						Vertex v1 = new Vertex ();
						front_calc.get ( new object[] { "TRANSOM", 0, transom, "AXIS0" }, ref v1 );
						double w1 = 0d;
						front_calc.get ( new object[] { "TRANSOM", 0, transom, "WIDTH" }, ref w1 );
						p1 = v_axro.lotp ( v1.p1 );
						p2 = Main.polar ( p1, dp_ax, -0.5 * w1 );
						p3 = Main.polar ( p1, dp_ax, 0.5 * w1 );
						if ( w1 != 0d ) {
							arr = new Point3dArray ();
							arr.append ( p2 );
							arr.append ( p3 );
							points_width = CplArray.Append<Point3dArray> ( points_width, arr );
						}
						else {
							points_width = new Point3dArray[0];
							points_width = CplArray.Append<Point3dArray> ( points_width, arr );
						}
					}
					if ( is_head ) {
						Vertex v1 = new Vertex ();
						front_calc.get ( new object[] { "HEAD", 0, "AXIS0" }, ref v1 );
						double w1 = 0d;
						front_calc.get ( new object[] { "HEAD", 0, "WIDTH" }, ref w1 );
						p1 = v_axro.lotp ( v1.p1 );
						p2 = Main.polar ( p1, dp_ax, -0.5 * w1 );
						p3 = Main.polar ( p1, dp_ax, 0.5 * w1 );
						if ( w1 != 0d ) {
							arr = new Point3dArray ();
							arr.append ( p2 );
							arr.append ( p3 );
							points_width = CplArray.Append<Point3dArray> ( points_width, arr );
						}
						else {
							points_width = new Point3dArray[0];
							points_width = CplArray.Append<Point3dArray> ( points_width, arr );
						}
					}
				}
				stack1.set ( new object[] { item, "WIDTH" }, points_width );
				arr = new Point3dArray ();
				points_dlo = new Point3dArray[] { };
				{
					// For the DLO chain, p5 and p6 are the frame extent's edge ends moved onto the
					// extent edge.
					Point3d p5 = v_axro.lotp ( v_dlo.p1 );
					Point3d p6 = v_axro.lotp ( v_dlo.p2 );
					if ( item == "BOT" || item == "TOP" ) {
						DataKey key12 = new DataKey ();
						key12.set ( "MULLION" );
						stack11 = null;
						if ( front_calc != null ) {
							stack11 = front_calc.get ( key12 );
						}
						keyList11 = new object[0];
						if ( stack11 != null ) {
							stack11.getKeyList ( ref keyList11 );
						}
						keyList11 = CplArray.Remove<object> ( keyList11, "" );
						Array.Sort<object> ( keyList11 );
						// For BOT and TOP, a segment runs from each mullion's plus-half-width face
						// to the next mullion's minus-half-width face. It is added only when a
						// mullion with the next key exists and the gap is larger than sc. Example:
						// mullions at 600 and 1400, both 80 wide, give 640-1360.
						foreach ( int mullion in keyList11 ) {
							Vertex v1 = new Vertex ();
							front_calc.get ( new object[] { "MULLION", mullion, "AXIS0" }, ref v1 );
							double w1 = 0d;
							front_calc.get ( new object[] { "MULLION", mullion, "WIDTH" }, ref w1 );
							p1 = v_axro.lotp ( v1.p1 );
							p2 = Main.polar ( p1, dp_ax, -0.5 * w1 );
							p3 = Main.polar ( p1, dp_ax, 0.5 * w1 );
							Vertex v2 = new Vertex ();
							if ( front_calc.get (
								new object[] { "MULLION", mullion + 1, "AXIS0" }, ref v2
							) ) {
								double w2 = 0d;
								front_calc.get ( new object[] { "MULLION", mullion + 1, "WIDTH" }, ref w2 );
								Point3d p4 = Main.polar ( v_axro.lotp ( v2.p1 ), dp_ax, -0.5 * w2 );
								if ( Math.Abs ( p3.distanceTo ( p4 ) ) > sc ) {
									arr = new Point3dArray ();
									arr.append ( p3 );
									arr.append ( p4 );
									points_dlo = CplArray.Append<Point3dArray> ( points_dlo, arr );
								}
							}
						}
					}
					else {
						DataKey key12 = new DataKey ();
						key12.set ( new object[] { "TRANSOM", 0 } );
						stack11 = null;
						if ( front_calc != null ) {
							stack11 = front_calc.get ( key12 );
						}
						keyList11 = new object[0];
						if ( stack11 != null ) {
							stack11.getKeyList ( ref keyList11 );
						}
						keyList11 = CplArray.Remove<object> ( keyList11, "" );
						Array.Sort<object> ( keyList11 );
						// For LEFT and RIGHT, the first transom adds a segment from p5 to its
						// minus-half-width face, and the last transom adds one from its
						// plus-half-width face to p6. Every other transom adds a segment to the
						// next transom's minus-half-width face. With a single transom, both end
						// segments are added.
						foreach ( int transom in keyList11 ) {
							Vertex v1 = new Vertex ();
							front_calc.get ( new object[] { "TRANSOM", 0, transom, "AXIS0" }, ref v1 );
							double w1 = 0d;
							front_calc.get ( new object[] { "TRANSOM", 0, transom, "WIDTH" }, ref w1 );
							p1 = v_axro.lotp ( v1.p1 );
							p2 = Main.polar ( p1, dp_ax, -0.5 * w1 );
							p3 = Main.polar ( p1, dp_ax, 0.5 * w1 );
							if ( transom == (int) keyList11[0] ) {
								if (
									Math.Abs ( p2.x - p5.x ) > sc ||
									Math.Abs ( p2.y - p5.y ) > sc
								) {
									arr = new Point3dArray ();
									arr.append ( p5 );
									arr.append ( p2 );
									points_dlo = CplArray.Append<Point3dArray> ( points_dlo, arr );
								}
							}
							if ( transom == (int) keyList11[keyList11.Length - 1] ) {
								if (
									Math.Abs ( p3.x - p6.x ) > sc ||
									Math.Abs ( p3.y - p6.y ) > sc
								) {
									arr = new Point3dArray ();
									arr.append ( p3 );
									arr.append ( p6 );
									points_dlo = CplArray.Append<Point3dArray> ( points_dlo, arr );
								}
								// The last transom has no next transom, so the gap step is
								// skipped.
								continue;
							}
							Vertex v2 = new Vertex ();
							front_calc.get (
								new object[] { "TRANSOM", 0, transom + 1, "AXIS0" }, ref v2
							);
							double w2 = 0d;
							front_calc.get ( new object[] { "TRANSOM", 0, transom + 1, "WIDTH" }, ref w2 );
							Point3d p4 = Main.polar ( v_axro.lotp ( v2.p1 ), dp_ax, -0.5 * w2 );
							if (
								Math.Abs ( p3.x - p4.x ) > sc ||
								Math.Abs ( p3.y - p4.y ) > sc
							) {
								arr = new Point3dArray ();
								arr.append ( p3 );
								arr.append ( p4 );
								points_dlo = CplArray.Append<Point3dArray> ( points_dlo, arr );
							}
						}
					}
				}
				stack1.set ( new object[] { item, "DLO" }, points_dlo );
			}
			// The result holds entries for all four sides, even when their arrays are empty.
			return stack1;
		}
		
		/// <summary>
		/// Returns true when the four side flags of chain typ add up to more than zero; a missing
		/// entry counts as 0. Example: RIGHT 0, LEFT 1 and the others missing sum to 1, so true;
		/// all 0 gives false. The side toggles use it to stop the last side from being turned off.
		/// </summary>
		bool cpl_front_dim_control_pos_chk ( DtaFilePointer obj, string typ ) {
			int count1 = 0;
			obj.lobjGet ( new object[] { "SETTING", "DIM", typ, "SIDE", "RIGHT" }, ref count1 );
			int count2 = 0;
			obj.lobjGet ( new object[] { "SETTING", "DIM", typ, "SIDE", "LEFT" }, ref count2 );
			int count3 = 0;
			obj.lobjGet ( new object[] { "SETTING", "DIM", typ, "SIDE", "TOP" }, ref count3 );
			int count4 = 0;
			obj.lobjGet ( new object[] { "SETTING", "DIM", typ, "SIDE", "BOT" }, ref count4 );
			if ( 0 >= ( count1 + count2 + count3 + count4 ) ) {
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Builds the text position table: the storage keys PREFIX, SUFFIX and UNDER, each mapped
		/// to a localized label with an English fallback. The keys are what gets stored in the
		/// configuration; the labels only fill the combo boxes. Both the action and the defaults
		/// methods derive combo indices from this item's key list.
		/// </summary>
		private DataItem ath_front_dim_txt_locations () {
			DataItem dataItem = new DataItem ();
			dataItem.set ( "PREFIX", Main.msgGet ( "ATH_FRONT_204", "Prefix" ) );
			dataItem.set ( "SUFFIX", Main.msgGet ( "ATH_FRONT_205", "Suffix" ) );
			dataItem.set ( "UNDER", Main.msgGet ( "ATH_FRONT_206", "Under text" ) );
			return dataItem;
		}
		
		/// <summary>
		/// Collects the dimension style names used by the chains under SETTING DIM, skipping the
		/// empty key and IS_DIM. A stored name for which no DIMGAP can be read is treated as a
		/// drawing variable name and replaced by that variable's value. When all is true, a chain
		/// with no style uses the current dimstyle variable. Each name is added once, at the front,
		/// so the list comes out in reverse order of first appearance.
		/// </summary>
		public static string[] cpl_front_dimstyles ( DtaFilePointer obj, bool all ) {
			DataItem stack = null;
			DataKey key = new DataKey ();
			key.set ( new object[] { "SETTING", "DIM" } );
			if ( obj != null ) {
				stack = obj.get ( key );
			}
			object[] keyList = new object[0];
			if ( stack != null ) {
				stack.getKeyList ( ref keyList );
			}
			keyList = CplArray.Remove<object> ( keyList, "" );
			keyList = CplArray.Remove<object> ( keyList, "IS_DIM" );
			string[] dimstyleList1 = new string[0];
			// A null store leaves the key list empty, so the calls on obj inside the loop are not
			// reached.
			foreach ( string item in keyList ) {
				string dimstyle = "";
				obj.lobjGet ( new object[] { "SETTING", "DIM", item, "DIMSTYLE" }, ref dimstyle );
				if (
					dimstyle.Length > 0 &&
					Main.acadDimstyleGet ( dimstyle, "DIMGAP", true ) == null
				) {
					dimstyle = (string) Main.acadGetVar ( dimstyle );
				}
				if (
					dimstyle.Length == 0 && all
				) {
					dimstyle = (string) Main.acadGetVar ( "dimstyle" );
				}
				if (
					!CplArray.Contains<string> ( dimstyleList1, dimstyle ) ||
					dimstyleList1.Length == 0
				) {
					dimstyleList1 = CplArray.InsertAt<string> ( dimstyleList1, 0, dimstyle );
				}
			}
			return dimstyleList1;
		}
		
		/// <summary>
		/// Computes the base spacing between dimension rows from the largest DIMTXT and the largest
		/// DIMGAP over the styles, as gap + text + gap, multiplied by the DIM_DIST config value and
		/// the dimension scale. Example: DIM_DIST 2, dimscale 10, gap 0.625 and text 2.5 give 2 *
		/// 10 * 3.75 = 75. With no styles, text and gap stay 0 and the result is 0.
		/// </summary>
		public static double cpl_front_dim_dist ( DtaFilePointer obj ) {
			string[] styleList = cpl_front_dimstyles ( obj, true );
			double txt = 0d;
			double gap = 0d;
			double[] txtList = new double[0];
			double[] gapList = new double[0];
			foreach ( string item in styleList ) {
				txt = (double) Main.acadDimstyleGet (
					item, "DIMTXT", true
				);
				txtList = CplArray.InsertAt<double> ( txtList, 0, txt );
				gap = (double) Main.acadDimstyleGet (
					item, "DIMGAP", true
				);
				gapList = CplArray.InsertAt<double> ( gapList, 0, gap );
			}
			// txt already holds the value of the last style read, which sits at index 0 because of
			// InsertAt. Comparing it with the entries from index 1 onward therefore gives the
			// maximum of them all; gap is handled the same way below.
			if ( txtList.Length == 1 ) {
				txt = (double) txtList[0];
			}
			else if ( txtList.Length > 1 ) {
				for ( int ii = 0; ii < txtList.Length - 1; ii++ ) {
					txt = Math.Max ( txt, txtList[ii + 1] );
				}
			}
			if ( gapList.Length == 1 ) {
				gap = (double) gapList[0];
			}
			else if ( gapList.Length > 1 ) {
				for ( int ii = 0; ii < gapList.Length - 1; ii++ ) {
					gap = Math.Max ( gap, gapList[ii + 1] );
				}
			}
			bool isanno = false;
			if ( (int) Main.acadGetVar ( "dimanno" ) == 1 ) {
				isanno = true;
			}
			// Annotative dimensions use the reciprocal of the annotation scale and others use
			// dimscale, the same rule the preview applies to the extension overshoot.
			double scale = isanno ? 1d / (double) Main.acadGetVar ( "cannoscalevalue" ) :
				(double) Main.acadGetVar ( "dimscale" );
			double val = 0d;
			Main.cfgGet ( "DIM_DIST", ref val );
			val = val * scale * ( gap + txt + gap );
			return val;
		}
	}
}
