using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

using Cpl_Net;
using QuavaNorSharp.Basics;
using QuavaNorSharp.Controls;
using System.Windows.Forms;

namespace QuavaNorSharp.Dialoge
{
    public partial class FrontDlg : QuavaNorSharp.Basics.CplForm
    {
        private void ath_front_setting_defaults0()
        {
            // Set before any control is changed below, so that the change events this method
            // raises are ignored by the action handlers, which return early while the flag is
            // true.
            m_defaults_is_running = true;

            Cpl_Net.Ename _ename = new Cpl_Net.Ename();
            DtaFilePointer _dfp = new DtaFilePointer();

            // If no FRONT object is being edited, _dfp stays the default-constructed pointer, and
            // every read below keeps the initial value of its variable.
            if (Main.editObj(ref _ename, "FRONT") == true)
                _dfp = DtaFilePointer.open(DtaType.EDATA, DtaFilePointer.kReadWrite, _ename, null);


            Object[] _path;
            string _s = "";

            // GET IS_DIM
            int _i = 1;
            bool _is_dim = true;
            _path = new Object[] { "SETTING", "DIM", "IS_DIM" };
            // Dimensions are on unless the stored value is found and equals 0, so a missing entry
            // counts as on.
            if (_dfp.lobjGet(_path, ref _i) && _i == 0) _is_dim = false;
            else _is_dim = true;

            // GET HALING STATUS
            _i = Int32.MaxValue;
            bool _is_haling = false;
            // Leaders are on only when the entry exists and is exactly 1. The start value
            // Int32.MaxValue keeps a failed read from being taken as 1.
            _path = new Object[] { "SETTING", "LDR", "IS_LDR" };
            if (_dfp.lobjGet(_path, ref _i) && _i == 1) _is_haling = true;

            // SET VALUE
            athModalPopup_Check4.InternalCheckBox.Checked = _is_dim;    // IS DIM
            athModalPopup_Check3.InternalCheckBox.Checked = _is_haling; // IS HALING


            // UPDATE VIEW
            _s = "";
            // SETTING_MODE is read from the program configuration, not from the front data, so the
            // popup that was open last is opened again for any front.
            _path = new Object[] { "*FRONT*", "SETTING_MODE" };
            Main.cfgGet(_path, ref _s);
            // Any value other than CALC, DRAW, DIM or LDR, including an empty string, closes all
            // popups.
            switch (_s)
            {
                case "CALC":
                    this.athFlowLayoutForPopup2.UpdateView(this.athModalPopup6);
                    break;
                case "DRAW":
                    this.athFlowLayoutForPopup2.UpdateView(this.athModalPopup3);
                    break;
                case "DIM":
                    this.athFlowLayoutForPopup2.UpdateView(this.athModalPopup_Check4);
                    break;
                case "LDR":
                    this.athFlowLayoutForPopup2.UpdateView(this.athModalPopup_Check3);
                    break;
                default:
                    this.athFlowLayoutForPopup2.CloseAll();
                    break;
            }



            // GET GLAZING TYPE
            string _type = "";
            // If the entry is missing, _type stays empty and the SSG box is unchecked.
            _dfp.lobjGet(new Object[] { "GLAZING", "TYPE" }, ref _type);

            // SET SSG CHECK BOX
            chk_is_ssglazing.Checked = _type == "SSG" ? true : false;

            // SET EINGRIFF FIELD
            double _dx = 0.0;
            // Clamp and cover show 0.0 when no value is stored.
            _dfp.lobjGet(new Object[] { "GLAZING", "CLAMP" }, ref _dx);
            tb_dx.setVal(_dx);

            // SET ÜBERDECKLUNG FIELD
            double _cover = 0.0;
            _dfp.lobjGet(new Object[] { "GLAZING", "COVER" }, ref _cover);
            tb_cover.setVal(_cover);

            // UPDATE VIEW
            cpl_dcl_image_front1(_dfp, null);

            // The pointer is closed before the flag is reset, so the flag covers the whole update
            // of the view.
            DtaFilePointer.close(ref _dfp);
            // Only after this point do control events write to the front data again.
            m_defaults_is_running = false;
        }


        /// <summary>
        /// Handles a change of the calculation method. key selects the axis and the method:
        /// is_mullion_dlo, is_mullion_dist, is_transom_dlo or is_transom_dist. Any other key only
        /// opens and closes the data.
        /// </summary>
        private void peldetro_front_setting_calc_action(string key)
        {
            // While a defaults method is filling the controls, the radio buttons raise events
            // here, and this return keeps that refill from writing back or recalculating.
            if (m_defaults_is_running) return;

            Object[] _path;
            Cpl_Net.Ename _ename = new Cpl_Net.Ename();
            DtaFilePointer _dfp = new DtaFilePointer();

            if (Main.editObj(ref _ename, "FRONT") == true)
                _dfp = DtaFilePointer.open(DtaType.EDATA, DtaFilePointer.kReadWrite, _ename, null);


            // GET CURRENT CALC METHODE - TRANSOM
            string _c_TRANSOM = "";
            _path = new Object[] { "SETTING", "CALC", "TRANSOM" };
            _dfp.lobjGet(_path, ref _c_TRANSOM);

            // GET CURRENT CALC METHODE - MULLION
            string _c_MULLION = "";
            _path = new Object[] { "SETTING", "CALC", "MULLION" };
            _dfp.lobjGet(_path, ref _c_MULLION);
            // An empty mullion method counts as DLO, so choosing DLO on a new front stores nothing
            // and does not recalculate. The transom method has no such default, so an empty value
            // always differs from DLO and DIST.
            if (_c_MULLION.Length == 0) _c_MULLION = "DLO";




            // IS_MULLION_DLO
            if (key == "is_mullion_dlo")
            {
                // NEW CALC METHODE
                string _n = "DLO";

                // UPDATE ONLY IF DIFFERENT
                if (_n != _c_MULLION)
                {
                    // SET IN CFG
                    _path = new Object[] { "SETTING", "CALC", "MULLION" };
                    // The new method is stored even when the axis is locked. In that case only the
                    // recalculation and the redraw are skipped.
                    _dfp.lobjSet(_path, _n);

                    // ONLY IF AXIS IS NOT LOCKED
                    if (cpl_front_axis_locked(_dfp, "MULLION").Length == 0)
                    {
                        // RECALC MULLION
                        int _nbr = 0;
                        // The existing mullion count is kept, and only the positions are
                        // recalculated with the new method. If no count is stored, 0 is passed.
                        _path = new Object[] { "MULLION", "INT", "NBR" };
                        _dfp.lobjGet(_path, ref _nbr);
                        cpl_front_recalc_mullion(_dfp, _nbr);

                        // REIMAGE
                        cpl_dcl_image_front1(_dfp, null);
                    }
                }
            }
            else if (key == "is_mullion_dist")
            {
                // NEW CALC METHODE
                string _n = "DIST";

                // UPDATE ONLY IF DIFFERENT
                if (_n != _c_MULLION)
                {
                    // SET IN CFG
                    _path = new Object[] { "SETTING", "CALC", "MULLION" };
                    _dfp.lobjSet(_path, _n);

                    // ONLY IF AXIS IS NOT LOCKED
                    if (cpl_front_axis_locked(_dfp, "MULLION").Length == 0)
                    {
                        // RECALC MULLION
                        int _nbr = 0;
                        _path = new Object[] { "MULLION", "INT", "NBR" };
                        _dfp.lobjGet(_path, ref _nbr);
                        cpl_front_recalc_mullion(_dfp, _nbr);

                        // REIMAGE
                        cpl_dcl_image_front1(_dfp, null);
                    }
                }
            }
            else if (key == "is_transom_dlo")
            {
                // NEW CALC METHODE
                string _n = "DLO";

                // UPDATE ONLY IF DIFFERENT
                if (_n != _c_TRANSOM)
                {
                    // SET IN CFG
                    _path = new Object[] { "SETTING", "CALC", "TRANSOM" };
                    _dfp.lobjSet(_path, _n);

                    // ONLY IF AXIS IS NOT LOCKED
                    if (cpl_front_axis_locked(_dfp, "TRANSOM").Length == 0)
                    {
                        // RECALC TRANSOM
                        int _nbr = 0;
                        // As for mullions, the stored transom count is reused, or 0 if none is
                        // stored.
                        _path = new Object[] { "TRANSOM", "INT", "NBR" };
                        _dfp.lobjGet(_path, ref _nbr);
                        cpl_front_recalc_transom(_dfp, _nbr);

                        // REIMAGE
                        cpl_dcl_image_front1(_dfp, null);
                    }
                }
            }
            else if (key == "is_transom_dist")
            {
                // NEW CALC METHODE
                string _n = "DIST";

                // UPDATE ONLY IF DIFFERENT
                if (_n != _c_TRANSOM)
                {
                    // SET IN CFG
                    _path = new Object[] { "SETTING", "CALC", "TRANSOM" };
                    _dfp.lobjSet(_path, _n);

                    // ONLY IF AXIS IS NOT LOCKED
                    if (cpl_front_axis_locked(_dfp, "TRANSOM").Length == 0)
                    {
                        // RECALC TRANSOM
                        int _nbr = 0;
                        _path = new Object[] { "TRANSOM", "INT", "NBR" };
                        _dfp.lobjGet(_path, ref _nbr);
                        cpl_front_recalc_transom(_dfp, _nbr);

                        // REIMAGE
                        cpl_dcl_image_front1(_dfp, null);
                    }
                }
            }





            // CLOSE DTA TO SAVE
            DtaFilePointer.close(ref _dfp);
        }

        /// <summary>
        /// Sets the two pairs of radio buttons from the stored methods. The flag stops their
        /// Checked events from calling the calc action again.
        /// </summary>
        private void ath_front_setting_calc_defaults()
        {
            m_defaults_is_running = true;

            Object[] _path;
            Cpl_Net.Ename _ename = new Cpl_Net.Ename();
            DtaFilePointer _dfp = new DtaFilePointer();

            if (Main.editObj(ref _ename, "FRONT") == true)
                _dfp = DtaFilePointer.open(DtaType.EDATA, DtaFilePointer.kReadWrite, _ename, null);


            // GET CURRENT CALC METHODE - TRANSOM
            string _c_TRANSOM = "";
            _path = new Object[] { "SETTING", "CALC", "TRANSOM" };
            // An empty or unknown value selects DLO below, which matches the mullion fallback in
            // the calc action.
            _dfp.lobjGet(_path, ref _c_TRANSOM);

            // GET CURRENT CALC METHODE - MULLION
            string _c_MULLION = "";
            _path = new Object[] { "SETTING", "CALC", "MULLION" };
            _dfp.lobjGet(_path, ref _c_MULLION);

            // UPDATE VIEW
            if (_c_TRANSOM == "DIST") this.radio_is_transom_dist.Checked = true;
            else this.radio_is_transom_dlo.Checked = true;

            // UPDATE VIEW
            if (_c_MULLION == "DIST") this.radio_is_mullion_dist.Checked = true;
            else this.radio_is_mullion_dlo.Checked = true;

            // UPDATE VIEW
            cpl_dcl_image_front1(_dfp, null);

            // Closing stores nothing new here, since this method only reads.
            DtaFilePointer.close(ref _dfp);
            m_defaults_is_running = false;
        }


        /// <summary>
        /// Handles every drawing option and every splice control. All current values are read
        /// first, so each branch can compare against them and update only on a change.
        /// </summary>
        private void peldetro_front_setting_draw_action(string key)
        {
            if (m_defaults_is_running) return;

            Object[] _path;
            Cpl_Net.Ename _ename = new Cpl_Net.Ename();
            DtaFilePointer _dfp = new DtaFilePointer();

            if (Main.editObj(ref _ename, "FRONT") == true)
                _dfp = DtaFilePointer.open(DtaType.EDATA, DtaFilePointer.kReadWrite, _ename, null);


            int _i = 1;

            // GET IF PROFIL OPTION
            _i = 0; // ZEICHENRICHTUNG
            _path = new Object[] { "SETTING", "DRAW", "PROFIL" };
            // This read has no effect. Only the AXIS and IS_DIM entries below are used.
            if (_dfp.lobjGet(_path, ref _i)) _i = _i;

            // GET IF AXIS OPTION
            _i = 1;
            bool axis;
            _path = new Object[] { "SETTING", "DRAW", "AXIS" };
            if (_dfp.lobjGet(_path, ref _i)) axis = _i != 0;
            else axis = true;

            // GET IF DIM OPTION
            bool dim;
            _path = new Object[] { "SETTING", "DIM", "IS_DIM" };
            // _i still holds the AXIS value from the line before, so if IS_DIM is missing, dim
            // falls back to true and _i is unchanged.
            if (_dfp.lobjGet(_path, ref _i)) dim = _i != 0;
            else dim = true;

            // GET IF HEAD T1
            bool _head = false;
            _path = new Object[] { "TRANSOM", "HEAD", "NBR" };
            // A head counts only when exactly one head is stored. A failed read leaves _i at its
            // previous value, which could be 1.
            if (_dfp.lobjGet(_path, ref _i) && _i == 1) _head = true;

            // GET IF HEAD T1
            bool _head_store = false;
            _path = new Object[] { "TRANSOM", "HEAD", "STYLE" };
            string _s_style = "";   _dfp.lobjGet(_path, ref _s_style);
            if (_s_style == "STORE") _head_store = true;

            // GET IF SILL T1
            bool _sill = false;
            _path = new Object[] { "TRANSOM", "SILL", "NBR" };
            // This reads NBR straight into a bool, unlike the head, which requires NBR == 1.
            _dfp.lobjGet(_path, ref _sill);

            // GET IF SILL T1
            bool _sill_store = false;
            _path = new Object[] { "TRANSOM", "SILL", "STYLE" };
            _s_style = "";   _dfp.lobjGet(_path, ref _s_style);
            if (_s_style == "STORE") _sill_store = true;


            // GET TRANSOM TYPES
            DataItem _transom_types = cpl_front_transom_types(_dfp);

            // GET MULLION TYPES
            DataItem _mullion_types = cpl_front_mullion_types(_dfp);

            // SET HEAD FOR MULLION SELECTION INSTEAD
            if (_head && _head_store)
            {
                // GET VALUE
                string _label = "";
                // A head in store style is listed among the mullion types, under the label it has
                // among the transom types, so its splice is edited together with the mullions.
                _transom_types.get("HEAD", ref _label);

                // SET VALUE INSTEAD MULLION
                _mullion_types.set("HEAD", _label);
            }

            // SET SILL FOR MULLION SELECTION INSTEAD
            if (_sill && _sill_store)
            {
                // GET VALUE
                string _label = "";
                _transom_types.get("SILL", ref _label);

                // SET VALUE INSTEAD MULLION
                _mullion_types.set("SILL", _label);
            }

            // GET CURRENT MULLIONs TYPE
            string _c_MULLION = "";
            // The chosen mullion type is stored in the program configuration, not in the front
            // data. If it is not among the current keys, the first key is used. When the list is
            // empty, the stored name is kept unchanged.
            _path = new Object[] { "*FRONT*", "IJOIN", "TYPE" };  Main.cfgGet(_path, ref _c_MULLION);
            Object[] _ms = new Object[0];
            if (_mullion_types != null) _mullion_types.getKeyList(ref _ms);
            if (_ms.Length != 0)
            {
                // The keys are cast to string here, so a non-string first key would throw.
                if (!CplArray.Contains(_ms, _c_MULLION)) _c_MULLION = (string)_ms[0];
            }

            // GET CURRENT MULLIONs SPLICE EQUAL STATUS
            bool _is_mullion_equal = false;
            _path = new Object[] { "MULLION", "SPLICE_EQUAL" };
            if (_dfp.lobjGet(_path, ref _i) && _i == 1) _is_mullion_equal = true;

            // UNSET THE HEAD AND SILL FOR TRANSOM TYPES
            if (_sill_store) _transom_types.set("SILL", null);
            // Store-style head and sill are removed from the transom types only after they have
            // been copied to the mullion list, so each one appears in just one of the two lists.
            if (_head_store) _transom_types.set("HEAD", null);

            // GET CURRENT TRANSOMs TYPE
            string _c_TRANSOM = "";
            _path = new Object[] { "*FRONT*", "TRANSOM", "TYPE" };  Main.cfgGet(_path, ref _c_TRANSOM);
            _ms = new Object[0];
            if (_transom_types != null) _transom_types.getKeyList(ref _ms);
            if (_ms.Length != 0)
            {
                if (!CplArray.Contains(_ms, _c_TRANSOM)) _c_TRANSOM = (string)_ms[0];
            }

            // GET CURRENT TRANSOMs SPLICE EQUAL STATUS
            bool _is_transom_equal = false;
            _path = new Object[] { "TRANSOM", "SPLICE_EQUAL" };
            if (_dfp.lobjGet(_path, ref _i) && _i == 1) _is_transom_equal = true;


            // GET CURRENT SPLICE WERTE 
            double _dist_transom = 0.0;
            _path = new Object[] { "TRANSOM", _c_TRANSOM, "SPLICE" };
            _dfp.lobjGet(_path, ref _dist_transom);

            double _dist_mullion = 0.0;
            // HEAD and SILL in the mullion list are really transoms, so their splice is read from
            // and written to the TRANSOM branch.
            if (_c_MULLION == "HEAD" || _c_MULLION == "SILL")
            {
                _path = new Object[] { "TRANSOM", _c_MULLION, "SPLICE" };
                _dfp.lobjGet(_path, ref _dist_mullion);
            }
            else
            {
                _path = new Object[] { "MULLION", _c_MULLION, "SPLICE" };
                _dfp.lobjGet(_path, ref _dist_mullion);
            }



            // CHANGE AXIS STATUS - REIMAGE
            if (key == "is_axis")
            {
                // CHANGE STATUS IN WFR
                if (this.chk_is_axis.Checked == true)
                {
                    _path = new Object[] { "SETTING", "DRAW", "AXIS" };
                    _dfp.lobjSet(_path, 1);
                }
                else
                {
                    // Axes and profiles cannot both be off: turning axes off forces profiles on.
                    // The is_profil branch does the same the other way round.
                    _path = new Object[] { "SETTING", "DRAW", "AXIS" };
                    _dfp.lobjSet(_path, 0);

                    _path = new Object[] { "SETTING", "DRAW", "PROFIL" };
                    _dfp.lobjSet(_path, 1);
                }

                // UPDATE ATHDLGDrawSettingFront1AthModalPopup ( Zeichenoptione anzeigen )
                ath_front_setting_draw_defaults();
            }

            // CHANGE PROFIL STATUS - REIMAGE
            else if (key == "is_profil")
            {
                // CHANGE STATUS IN WFR
                if (this.chk_is_profil.Checked == true)
                {
                    _path = new Object[] { "SETTING", "DRAW", "PROFIL" };
                    _dfp.lobjSet(_path, 1);
                }
                else
                {
                    _path = new Object[] { "SETTING", "DRAW", "PROFIL" };
                    _dfp.lobjSet(_path, 0);

                    _path = new Object[] { "SETTING", "DRAW", "AXIS" };
                    _dfp.lobjSet(_path, 1);
                }

                // UPDATE ATHDLGDrawSettingFront1AthModalPopup ( Zeichenoptione anzeigen )
                ath_front_setting_draw_defaults();
            }

            // CHANGE PANEL STATUS - REIMAGE
            else if (key == "is_field")
            {
                // GET VALUE FROM CHECK BOX
                int _panel_i = chk_is_field.Checked == true ? 1 : 0;

                // SET TO CFG
                _path = new Object[] { "SETTING", "DRAW", "PANEL" };
                _dfp.lobjSet(_path, _panel_i);

                // UPDATE ATHDLGDrawSettingFront1AthModalPopup
                ath_front_setting_draw_defaults();
            }

            // CHANGE SYMBOL STATUS - REIMAGE
            else if (key == "is_symbol")
            {
                // This is the only option written with set instead of lobjSet.
                _dfp.set(
                    new object[] { "SETTING", "DRAW", "SYMBOL" }, 
                    this.chk_is_symbol.Checked == true ? 1 : 0
                );

                // UPDATE ATHDLGDrawSettingFront1AthModalPopup
                this.ath_front_setting_draw_defaults();
            }

            // CHANGE PROFILE ROUGH STATUS - REIMAGE
            else if (key == "is_rough")
            {
                // GET VALUE FROM CHECK BOX
                int _is_rough_i = chk_is_rough.Checked == true ? 1 : 0;

                // SET TO CFG
                _path = new Object[] { "SETTING", "DRAW", "ROUGH" };
                _dfp.lobjSet(_path, _is_rough_i);

                // UPDATE ATHDLGDrawSettingFront1AthModalPopup
                ath_front_setting_draw_defaults();
            }

            // CHANGE PROFILE HIDE LINES STATUS - REIMAGE
            else if (key == "is_profil_hide")
            {
                // GET VALUE FROM CHECK BOX
                int _is_rough_i = chk_is_profil_hide.Checked == true ? 1 : 0;

                // SET TO CFG
                _path = new Object[] { "SETTING", "DRAW", "HIDE" };
                _dfp.lobjSet(_path, _is_rough_i);

                // UPDATE ATHDLGDrawSettingFront1AthModalPopup
                ath_front_setting_draw_defaults();
            }



            // IS MULLION UPDATE LAYER
            else if (key == "layer")
            {
                // UPDATE LAYER
                int _i0 = ath_front_layer(_dfp);

                // UPDATE ATHDLGDrawSettingFront1AthModalPopup
                if (_i0 == 1) ath_front_setting_draw_defaults();
            }


            // "TRANSOM TYPE HAS CHANGED"
            else if (key == "transom_type")
            {
                // GET SELECTED _ITEM
                int _n = this.cb_transom_type2.SelectedIndex;

                // GET METHODE NAME
                _ms = new Object[0];
                // The combo box items were inserted at the index of each key, so SelectedIndex is
                // taken to match the key list. A selected index of -1 or an out-of-range index
                // throws here.
                if (_transom_types != null) _transom_types.getKeyList(ref _ms);
                string _n_TRANSOM = (string)_ms[_n];

                // UPDATE ONLY IF DIFFERENT
                if (_n_TRANSOM != _c_TRANSOM)
                {
                    // SET IN CFG
                    _path = new Object[] { "*FRONT*", "TRANSOM", "TYPE" };
                    Main.cfgSet(_path, _n_TRANSOM);

                    // UPDATE ATHDLGDrawSettingFront1AthModalPopup
                    ath_front_setting_draw_defaults();
                }
            }



            // UPDATE TRANSOM SPLICE EQUAL STATUS
            else if (key == "transom_equal")
            {
                // SET TO CFG
                _path = new Object[] { "TRANSOM", "SPLICE_EQUAL" };
                // The flag is stored both ways, but values are made equal only when it is switched
                // on. Every transom type then gets the splice of the current type.
                _dfp.lobjSet(_path, this.chk_transom_equal2.Checked == true ? 1 : 0);

                // UPDATE ALL WERTE
                if (this.chk_transom_equal2.Checked == true)
                {
                    // GET WERTE
                    double _dl = _dist_transom;

                    // GET VALID TYPES
                    _ms = new Object[0];
                    if (_transom_types != null)
                        _transom_types.getKeyList(ref _ms);

                    // FOR ALL VALID TYPES
                    for (int _i1 = 0; _i1 < _ms.Length; _i1++)
                    {
                        // CONSIDER ONLY STRINGS
                        if (_ms[_i1].GetType() == typeof(System.String))
                        {
                            // SET VALUE
                            _path = new Object[] { "TRANSOM", _ms[_i1], "SPLICE" };
                            // If no splice was stored for the current type, 0.0 is written to
                            // every type, the value the view shows for it.
                            _dfp.lobjSet(_path, _dl);
                        }
                    }

                    // UPDATE SHAPE
                    cpl_dcl_image_front1(_dfp, null);
                }
            }

            // TRANSOM DIST HAS CHANGED
            else if (key == "transom_splice")
            {
                // GET VALUE FROM VIEW
                double _dist = _dist_transom;
                // If the field cannot be read, _dist keeps the old value, so nothing is written.
                // Writing it back normalizes how the value is shown.
                tb_transom_splice2.getVal(ref _dist);

                // UPDATE VALUE DISPLAY (2) 
                tb_transom_splice2.setVal(_dist);

                // UPDATE ONLY IF VALUE CHANGES
                if (_dist != _dist_transom)
                {
                    // UPDATE ALL
                    if (_is_transom_equal)
                    {
                        // CHANGE WERTE(ALL)
                        _ms = new Object[0];
                        if (_transom_types != null)
                            _transom_types.getKeyList(ref _ms);

                        // Unlike the equal branch above, the keys are not checked for being
                        // strings before they are used in the path.
                        for (int _i1 = 0; _i1 < _ms.Length; _i1++)
                        {
                            _path = new Object[] { "TRANSOM", _ms[_i1], "SPLICE" };
                            _dfp.lobjSet(_path, _dist);
                        }
                    }

                    // UPDATE ONLY THE CURRENTS
                    else
                    {
                        // CHANGE WERTE(SINGLE)
                        _path = new Object[] { "TRANSOM", _c_TRANSOM, "SPLICE" };
                        _dfp.lobjSet(_path, _dist);
                    }

                    // UPDATE
                    cpl_dcl_image_front1(_dfp, null);
                }
            }



            // IS MULLION IS CHANGE EQUAL
            else if (key == "mullion_equal")
            {
                // SET TO CFG
                _path = new Object[] { "MULLION", "SPLICE_EQUAL" };
                // The same as for transoms, except that HEAD and SILL entries in the mullion list
                // send their value to the TRANSOM branch.
                _dfp.lobjSet(_path, this.chk_mullion_equal2.Checked == true ? 1 : 0);

                // UPDATE ALL WERTE
                if (this.chk_mullion_equal2.Checked == true)
                {
                    // GET WERTE
                    double _dl = _dist_mullion;

                    // GET VALID TYPES
                    _ms = new Object[0];
                    if (_mullion_types != null) _mullion_types.getKeyList(ref _ms);

                    for (int _i1 = 0; _i1 < _ms.Length; _i1++)
                    {
                        if (_ms[_i1].GetType() == typeof(System.String))
                        {
                            // CHANGE TRANSOM
                            if (((string)_ms[_i1] == "HEAD") || ((string)_ms[_i1] == "SILL"))
                            {
                                // SET VALUE
                                _path = new Object[] { "TRANSOM", _ms[_i1], "SPLICE" };
                                _dfp.lobjSet(_path, _dl);
                            }

                            // CHANGE MULLION
                            else
                            {
                                // SET VALUE
                                _path = new Object[] { "MULLION", _ms[_i1], "SPLICE" };
                                _dfp.lobjSet(_path, _dl);
                            }
                        }
                    }

                    // UPDATE SHAPE
                    cpl_dcl_image_front1(_dfp, null);
                }
            }

            // MULLION DIST HAS CHANGED
            else if (key == "mullion_splice")
            {
                // GET VALUE FROM VIEW
                double _dist = _dist_mullion;
                tb_mullion_splice2.getVal(ref _dist);

                // UPDATE VALUE DISPLAY (2) 
                tb_mullion_splice2.setVal(_dist);

                // UPDATE ONLY IF VALUE CHANGES
                if (_dist != _dist_mullion)
                {
                    // UPDATE ALL
                    if (_is_mullion_equal)
                    {
                        // CHANGE WERTE(ALL)
                        _ms = new Object[0];
                        if (_mullion_types != null) _mullion_types.getKeyList(ref _ms);

                        for (int _i1 = 0; _i1 < _ms.Length; _i1++)
                        {
                            // CHANGE TRANSOM
                            if (((string)_ms[_i1] == "HEAD") || ((string)_ms[_i1] == "SILL"))
                            {
                                _path = new Object[] { "TRANSOM", _ms[_i1], "SPLICE" };
                                _dfp.lobjSet(_path, _dist);
                            }

                            // CHANGE MULLION
                            else
                            {
                                _path = new Object[] { "MULLION", _ms[_i1], "SPLICE" };
                                _dfp.lobjSet(_path, _dist);
                            }
                        }
                    }

                    // UPDATE ONLY THE CURRENTS
                    else
                    {
                        // CHANGE WERTE(SINGLE)
                        if (_c_MULLION == "HEAD" || _c_MULLION == "SILL")
                        {
                            _path = new Object[] { "TRANSOM", _c_MULLION, "SPLICE" };
                            _dfp.lobjSet(_path, _dist);
                        }
                        else
                        {
                            _path = new Object[] { "MULLION", _c_MULLION, "SPLICE" };
                            _dfp.lobjSet(_path, _dist);
                        }
                    }

                    // UPDATE
                    cpl_dcl_image_front1(_dfp, null);
                }
            }



            // "MULLION TYPE HAS CHANGED"
            else if (key == "mullion_type")
            {
                // GET SELECTED _ITEM
                int _n = this.cb_mullion_type2.SelectedIndex;

                // GET METHODE NAME
                _ms = new Object[0];
                if (_mullion_types != null) _mullion_types.getKeyList(ref _ms);
                // The same index rule as for transom_type: the selected index must fall within the
                // key list.
                string _n_MULLION = (string)_ms[_n];

                // UPDATE ONLY IF DIFFERENT
                if (_n_MULLION != _c_MULLION)
                {
                    // SET IN CFG
                    _path = new Object[] { "*FRONT*", "IJOIN", "TYPE" };
                    // The current mullion type uses the configuration key IJOIN, not MULLION.
                    Main.cfgSet(_path, _n_MULLION);

                    // UPDATE ATHDLGDrawSettingFront1AthModalPopup
                    ath_front_setting_draw_defaults();
                }
            }

            // DATA SAVE ON ENT
            DtaFilePointer.close(ref _dfp);
        }


        /// <summary>
        /// Reads the front and fills every drawing control. The flag stops the events of these
        /// controls from writing back through the draw action. This method also writes the type
        /// that was finally chosen back to the configuration.
        /// </summary>
        private void ath_front_setting_draw_defaults()
        {
            m_defaults_is_running = true;

            // GET CURRENT FRONT NAME
            Object[] _path;
            Cpl_Net.Ename _ename = new Cpl_Net.Ename();
            DtaFilePointer _dfp = new DtaFilePointer();

            if (Main.editObj(ref _ename, "FRONT") == true)
                _dfp = DtaFilePointer.open(DtaType.EDATA, DtaFilePointer.kReadWrite, _ename, null);



            int _i = 0;

            // GET IF PROFIL OPTION
            _i = 0; // ZEICHENRICHTUNG
            _path = new Object[] { "SETTING", "DRAW", "PROFIL" };
            // The value read here is not used. PROFIL is read again further down for the check
            // box.
            if (_dfp.lobjGet(_path, ref _i)) _i = _i; // ?? no effect ??

            // GET IF AXIS OPTION
            _i = 1;
            bool axis;
            _path = new Object[] { "SETTING", "DRAW", "AXIS" };
            if (_dfp.lobjGet(_path, ref _i)) axis = _i != 0;
            else axis = true;

            // GET IF DIM OPTION
            bool dim;
            _path = new Object[] { "SETTING", "DIM", "IS_DIM" };
            if (_dfp.lobjGet(_path, ref _i)) dim = _i != 0;
            else dim = true;



            // GET IF HEAD T1
            bool _head = false;
            _path = new Object[] { "TRANSOM", "HEAD", "NBR" };
            if (_dfp.lobjGet(_path, ref _i) && _i == 1) _head = true;

            // GET IF HEAD T1
            bool _head_store = false;
            _path = new Object[] { "TRANSOM", "HEAD", "STYLE" };
            string _s_style = "";   _dfp.lobjGet(_path, ref _s_style);
            if (_s_style == "STORE") _head_store = true;

            // GET IF SILL T1
            bool _sill = false;
            _path = new Object[] { "TRANSOM", "SILL", "NBR" };
            // Unlike the draw action, the sill counts here only when NBR == 1, so both methods can
            // disagree about whether a store sill is shown.
            if (_dfp.lobjGet(_path, ref _i) && _i == 1) _sill = true;

            // GET IF SILL T1
            bool _sill_store = false;
            _path = new Object[] { "TRANSOM", "SILL", "STYLE" };
            _s_style = "";   _dfp.lobjGet(_path, ref _s_style);
            if (_s_style == "STORE") _sill_store = true;



            // GET TRANSOM TYPES
            DataItem _transom_types = null;
            _transom_types = cpl_front_transom_types(_dfp);

            // GET MULLION TYPES
            DataItem _mullion_types = null;
            _mullion_types = cpl_front_mullion_types(_dfp);

            // SET HEAD FOR MULLION SELECTION INSTEAD
            if (_head && _head_store)
            {
                // GET VALUE
                string _label = "";
                // The head is copied only if a transom label exists for it. The draw action copies
                // it even when the read fails, and then sets an empty label.
                if (_transom_types.get("HEAD", ref _label)) _mullion_types.set("HEAD", _label);
            }

            // SET SILL FOR MULLION SELECTION INSTEAD
            if (_sill && _sill_store)
            {
                // GET VALUE
                string _label = "";
                if (_transom_types.get("SILL", ref _label)) _mullion_types.set("SILL", _label);
            }

            // GET CURRENT MULLION TYPE
            string _c_MULLION = "";
            _path = new Object[] { "*FRONT*", "IJOIN", "TYPE" };  Main.cfgGet(_path, ref _c_MULLION);
            Object[] _ms = new Object[0];
            if (_mullion_types != null) _mullion_types.getKeyList(ref _ms);
            if (_ms.Length != 0)
            {
                if (!CplArray.Contains(_ms, _c_MULLION)) _c_MULLION = (string)_ms[0];
            }

            // GET CURRENT MULLION SPLICE EQUAL STATUS
            bool _is_mullion_equal = false;
            _path = new Object[] { "MULLION", "SPLICE_EQUAL" };
            if (_dfp.lobjGet(_path, ref _i) && _i == 1) _is_mullion_equal = true;

            // UNSET THE HEAD AND SILL FOR TRANSOM TYPES
            if (_sill_store) _transom_types.set("SILL", null);
            if (_head_store) _transom_types.set("HEAD", null);

            // GET CURRENT TRANSOM TYPE
            string _c_TRANSOM = "";
            _path = new Object[] { "*FRONT*", "TRANSOM", "TYPE" };  Main.cfgGet(_path, ref _c_TRANSOM);
            _ms = new Object[0];
            if (_transom_types != null) _transom_types.getKeyList(ref _ms);
            if (_ms.Length != 0)
            {
                if (!CplArray.Contains(_ms, _c_TRANSOM)) _c_TRANSOM = (string)_ms[0];
            }

            // GET CURRENT TRANSOM SPLICE EQUAL STATUS
            bool _is_transom_equal = false;
            _path = new Object[] { "TRANSOM", "SPLICE_EQUAL" };
            if (_dfp.lobjGet(_path, ref _i) && _i == 1) _is_transom_equal = true;

            // GET CURRENT SPLICE WERTE 
            double _dist_transom = 0.0;
            _path = new Object[] { "TRANSOM", _c_TRANSOM, "SPLICE" };
            _dfp.lobjGet(_path, ref _dist_transom);

            double _dist_mullion = 0.0;
            if (_c_MULLION == "HEAD" || _c_MULLION == "SILL")
            {
                _path = new Object[] { "TRANSOM", _c_MULLION, "SPLICE" };
                _dfp.lobjGet(_path, ref _dist_mullion);
            }
            else
            {
                _path = new Object[] { "MULLION", _c_MULLION, "SPLICE" };
                _dfp.lobjGet(_path, ref _dist_mullion);
            }

            // SET CURRENTs TRANSOM TYPE
            _path = new Object[] { "*FRONT*", "TRANSOM", "TYPE" };
            // The fallback types are saved, so a later type change compares against what the combo
            // boxes show.
            Main.cfgSet(_path, _c_TRANSOM);

            // SET CURRENTs MULLION TYPE
            _path = new Object[] { "*FRONT*", "IJOIN", "TYPE" };
            Main.cfgSet(_path, _c_MULLION);


            // SET VALUE IN WDLG
            this.tb_transom_splice2.setVal(_dist_transom);
            this.tb_mullion_splice2.setVal(_dist_mullion);

            // SET AXIS in ZEICHNENOPTION
            _i = 0;
            _path = new Object[] { "SETTING", "DRAW", "AXIS" };
            // Each box changes only when its entry exists. Otherwise it keeps its current state.
            if (_dfp.lobjGet(_path, ref _i)) chk_is_axis.Checked = _i == 0 ? false : true;

            // SET PROFIL in ZEICHNENOPTION
            _i = 0;
            _path = new Object[] { "SETTING", "DRAW", "PROFIL" };
            if (_dfp.lobjGet(_path, ref _i)) chk_is_profil.Checked = _i == 0 ? false : true;

            // RADIO PANEL (FELDER) CHECK BUTTON
            _i = 0;
            _path = new Object[] { "SETTING", "DRAW", "PANEL" };
            if (_dfp.lobjGet(_path, ref _i)) chk_is_field.Checked = _i == 0 ? false : true;

            // SYMBOL CHECK BUTTON
            _i = 0;
            _path = new Object[] { "SETTING", "DRAW", "SYMBOL" };
            if (_dfp.lobjGet(_path, ref _i)) chk_is_symbol.Checked = _i == 0 ? false : true;

            // GET GLAZING TYPE
            string _type = "";
            _dfp.lobjGet(new Object[] { "GLAZING", "TYPE" }, ref _type);

            // UPDATE FIELD VISIBILITY
            this.chk_is_field.Enabled = _type == "SSG" ? false : true;

            // CHECK BOX PROFIL AS PSEUDO HIDE
            _path = new Object[] { "SETTING", "DRAW", "HIDE" };
            // _i still holds the SYMBOL value if HIDE is missing, but then the box is left
            // unchanged because the read fails.
            if (_dfp.lobjGet(_path, ref _i)) chk_is_profil_hide.Checked = (_i == 1) ? true : false;

            // CHECK BOX PROFIL ST 37 ROUGH
            _path = new Object[] { "SETTING", "DRAW", "ROUGH" };
            if (_dfp.lobjGet(_path, ref _i)) chk_is_rough.Checked = (_i == 1) ? true : false;



            // SET TRANSOM IS SPLICE EQUAL
            chk_transom_equal2.Checked = _is_transom_equal ? true : false;

            // UPDATE COMBOBOX OPTIONS
            int _transom_idx = -1;
            cb_transom_type2.Items.Clear();

            // GET SINGLE TRANSOM TYPES
            _ms = new Object[0];
            if (_transom_types != null) _transom_types.getKeyList(ref _ms);
            for (int _i1 = 0; _i1 < _ms.Length; _i1++)
            {
                // CONSIDER ONLY STRINGS
                if (_ms[_i1].GetType() == typeof(System.String))
                {
                    string _label = "";
                    _transom_types.get(_ms[_i1], ref _label);

                    // UPDATE COMBOBOX SET THE VALUE FROM ABOVE INSTEAD
                    cb_transom_type2.Items.Insert(_i1, _label);

                    // REMEMBER DEFAULT
                    if (_c_TRANSOM == _ms[_i1].ToString()) _transom_idx = _i1;
                }
            }

            // SET TRANSOM IS TYPE
            if (_transom_idx != -1) cb_transom_type2.SelectedIndex = _transom_idx;

            // SET MULLION IS SPLICE EQUAL
            chk_mullion_equal2.Checked = _is_mullion_equal ? true : false;

            // UPDATE COMBOBOX OPTIONS
            int _mullion_idx = -1;
            cb_mullion_type2.Items.Clear();

            // GET SINGLE MULLION TYPES
            _ms = new Object[0];
            if (_mullion_types != null)
                _mullion_types.getKeyList(ref _ms);

            for (int _i1 = 0; _i1 < _ms.Length; _i1++)
            {
                // CONSIDER ONLY STRINGS
                if (_ms[_i1].GetType() == typeof(System.String))
                {
                    // GET HUMAN READABLE KEY
                    string _label = "";
                    _mullion_types.get(_ms[_i1], ref _label);

                    // The item shows the readable label, while the key stays in the data item and
                    // is looked up again by index when the selection changes.
                    cb_mullion_type2.Items.Insert(_i1, _label);

                    if (_c_MULLION == _ms[_i1].ToString()) _mullion_idx = _i1;
                }
            }

            // SET MULLION IS TYPE
            if (_mullion_idx != -1) cb_mullion_type2.SelectedIndex = _mullion_idx;

            // UPDATE VIEW
            cpl_dcl_image_front1(_dfp, null);

            // Both combo boxes are already filled, and their SelectedIndex events ran while the
            // flag was still set.
            DtaFilePointer.close(ref _dfp);
            m_defaults_is_running = false;

        }
    }
}
