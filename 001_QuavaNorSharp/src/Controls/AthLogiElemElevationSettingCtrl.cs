/*
 * Backs a settings panel for the attribute set named "LOGI_ELEM". Load swaps the designer captions
 * for message texts and shows either the 2D/3D group or the apply-switch group, depending on what
 * kind of object is stored under ORIG. Every control event passes a string key to action, which
 * writes the matching attribute or opens a sub-dialog. defaults reads the stored attributes, model
 * data and drawing variables back into the controls and raises the preview events. While defaults
 * runs, m_defaults_is_running makes action return at once, so the CheckedChanged events raised by
 * its own Checked assignments don't write values back.
 */
using Cpl_Net;
using System;
using Ath_Net;
using QuavaNorSharp.Dialoge;
using System.Windows.Forms;
using QuavaNorSharp.Basics;

namespace QuavaNorSharp.Controls
{
    public partial class AthLogiElemElevationSettingCtrl : CplDlgModul
    {
        /// <summary>
        /// Re-entrancy guard shared by defaults and action: true only between the first and last
        /// statements of defaults, where action returns at once.
        /// </summary>
        private bool m_defaults_is_running = false;

        /// <summary>
        /// Only builds the designer controls; their states are filled in later by defaults, and
        /// their captions and group visibility by Load.
        /// </summary>
        public AthLogiElemElevationSettingCtrl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Runs when the control loads: localizes the captions, then picks which optional groups to
        /// show for the current ORIG object.
        /// </summary>
        private void AthLogiElemElevationSettingCtrl_Load(object sender, EventArgs e)
        {
            // Each msgGet call gets a message key and, as its second argument, the same German
            // text the designer put on the control.
            this.gb4.Text = Cpl_Net.Main.msgGet("ATH_LOGI_041", "Darstellen");
            this.chk_is_symbol.Text = Cpl_Net.Main.msgGet("ATH_LOGI_026", "Symbol");
            this.gb5.Text = Cpl_Net.Main.msgGet("ATH_LOGI_114", "Bemaßung");
            this.chk_is_dim.Text = Cpl_Net.Main.msgGet("ATH_LOGI_085", "Element");
            this.lbl1.Text = Cpl_Net.Main.msgGet("ATH_LOGI_127", "Bemaßungsstil");
            this.lbl2.Text = Cpl_Net.Main.msgGet("ATH_LOGI_128", "Texthöhe eff.");
            this.lbl3.Text = Cpl_Net.Main.msgGet("ATH_LOGI_129", "Layer");
            this.gb6.Text = Cpl_Net.Main.msgGet("ATH_LOGI_115", "Beschriftung");

            this.chk_is_elem_label.Text = Cpl_Net.Main.msgGet("ATH_LOGI_085", "Element");
            this.chk_is_frame_label.Text = Cpl_Net.Main.msgGet("ATH_LOGI_116", "Einsätze");
            this.chk_is_bar_label.Text = Cpl_Net.Main.msgGet("ATH_CS_LOGI_001", "Stäbe");
            this.chk_is_panel_label.Text = Cpl_Net.Main.msgGet("ATH_BIM_005", "Füllungen");

            this.gb2.Text = Cpl_Net.Main.msgGet("ATH_LOGI_025", "Erzeugen");
            this.radio_2D.Text = Cpl_Net.Main.msgGet("ATH_DCL_DRAW_002", "Ansicht");
            this.radio_3D.Text = Cpl_Net.Main.msgGet("ATH_DCL_ST3D_176", "Volumenkörper");

            this.gb3.Text = Cpl_Net.Main.msgGet("ATH_CS_LOGI_005", "Schalter anwenden");
            this.chk_apply_all.Text = Cpl_Net.Main.msgGet("ATH_DIM_419", "Alle");
            this.chk_apply_act.Text = Cpl_Net.Main.msgGet("ATH_DIM_420", "Aktuell");
            this.chk_apply_new.Text = Cpl_Net.Main.msgGet("ATH_DIM_421", "Neu");

            // ORIG is read from the LOGI_ELEM attribute set; only when att_get reports success is
            // the object type tested.
            var att = new Cpl_Net.AttributeMgr("LOGI_ELEM");
            var ename = new Cpl_Net.Ename();

            if (att.att_get("ORIG", ref ename))
            {
                // A logic element type shows only the generation group (view or solid) and hides
                // the apply switches.
                if (ath.logiElemType(ename))
                {
                    this.gb2.Visible = true;
                    this.gb3.Visible = false;
                }
                else if (cpl.elevationType(ename))
                {
                    // Elevation types and elevation models both get the apply switches and no
                    // generation choice; if ORIG is found but matches none of the three tests,
                    // both groups keep the designer default, which is visible.
                    this.gb2.Visible = false;
                    this.gb3.Visible = true;
                }
                else if (cpl.elevationModel(ename))
                {
                    this.gb2.Visible = false;
                    this.gb3.Visible = true;
                }
            }
            else
            {
                // Without an ORIG object neither optional group applies, so both are hidden.
                this.gb2.Visible = false;
                this.gb3.Visible = false;
            }
        }

        /// <summary>
        /// Each handler below maps one control to one key for action. Checkbox and radio handlers
        /// also fire when defaults assigns Checked; the guard in action absorbs those calls.
        /// </summary>
        private void chk_is_symbol_CheckedChanged(object sender, EventArgs e)
        {
            this.action("is_symbol");
        }

        private void btn_layer_Click(object sender, EventArgs e)
        {
            this.action("layer");
        }

        private void chk_is_dim_CheckedChanged(object sender, EventArgs e)
        {
            this.action("is_dim");
        }

        private void AthLogiElemSettingCtrl_chk_is_elem_label_CheckedChanged(object sender, EventArgs e)
        {
            this.action("is_elem_label");
        }

        private void AthLogiElemSettingCtrl_btn_elem_label_Click(object sender, EventArgs e)
        {
            this.action("elem_label");
        }

        private void btn_txtgen_Click(object sender, EventArgs e)
        {
            this.action("txtgen");
        }

        private void AthLogiElemSettingCtrl_chk_is_frame_label_CheckedChanged(object sender, EventArgs e)
        {
            this.action("is_frame_label");
        }

        private void AthLogiElemSettingCtrl_btn_frame_label_Click(object sender, EventArgs e)
        {
            this.action("frame_label");
        }

        private void AthLogiElemSettingCtrl_chk_is_bar_label_CheckedChanged(object sender, EventArgs e)
        {
            this.action("is_bar_label");
        }

        /// <summary>
        /// Wired to btn_bar_order in the designer, and so sends the "bar_order" key.
        /// </summary>
        private void AthLogiElemSettingCtrl_btn_elem_label_bar_Click(object sender, EventArgs e)
        {
            this.action("bar_order");
        }

        private void AthLogiElemSettingCtrl_btn_bar_label_Click(object sender, EventArgs e)
        {
            this.action("bar_label");
        }

        private void AthLogiElemSettingCtrl_chk_is_panel_label_CheckedChanged(object sender, EventArgs e)
        {
            this.action("is_panel_label");
        }

        private void AthLogiElemSettingCtrl_btn_panel_label_Click(object sender, EventArgs e)
        {
            this.action("panel_label");
        }

        private void radio_2D_CheckedChanged(object sender, EventArgs e)
        {
            this.action("2D");
        }

        private void radio_3D_CheckedChanged(object sender, EventArgs e)
        {
            this.action("3D");
        }

        private void chk_apply_all_CheckedChanged(object sender, EventArgs e)
        {
            this.action("apply_all");
        }

        private void chk_apply_act_CheckedChanged(object sender, EventArgs e)
        {
            this.action("apply_act");
        }

        private void chk_apply_new_CheckedChanged(object sender, EventArgs e)
        {
            this.action("apply_new");
        }

        /// <summary>
        /// Handles one UI change identified by key. Most keys write a single attribute of
        /// LOGI_ELEM; some open a dialog; a few rerun defaults so that dependent enabled states
        /// follow the new value.
        /// </summary>
        public void action(string key)
        {
            if (this.m_defaults_is_running)
            {
                return;
            }

            var att_elem = new AttributeMgr("LOGI_ELEM");
            // If gen_from_cfg returns null, an empty DataItem takes its place, so the set calls
            // below always have a target.
            var dataCfgNew = att_elem.gen_from_cfg(true, true);

            if (dataCfgNew == null)
            {
                dataCfgNew = new Cpl_Net.DataItem();
            }

            var e = new Cpl_Net.Ename();
            // tmpbool2 records whether an ORIG object exists; preview updates are only raised when
            // it does. apply starts at 0 and keeps that value unless att_get assigns it.
            var tmpbool2 = att_elem.att_get("ORIG", ref e);
            var subtype = "";
            int apply = 0;
            att_elem.att_get("APPLY", ref apply);

            // The subtype is only read for elevation types; for anything else it stays "", so the
            // later "BIM" checks are false.
            if (cpl.elevationType(e))
            {

                var datItemElevation = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.DtaELEVATION, Cpl_Net.DtaFilePointer.kReadWrite, e);
                datItemElevation.get("SUBTYPE", ref subtype);
                Cpl_Net.DtaFilePointer.close(ref datItemElevation);
            }

            // The symbol flag goes both into the attribute and into the local config item, so the
            // preview built from that item reflects the new value at once.
            if (key == "is_symbol")
            {
                att_elem.att_set("SYMBOL", this.chk_is_symbol.Checked);
                dataCfgNew.set("SYMBOL", this.chk_is_symbol.Checked);

                if (tmpbool2 && this.do_image)
                {
                    // The preview gets a new DataItem built from dataCfgNew, with MTX set to null
                    // on it before it is passed to UpdateImage.
                    var dataTemp = new DataItem(dataCfgNew);
                    dataTemp.set("MTX", null);

                    if (this.UpdateImage != null)
                    {
                        this.UpdateImage(e, dataTemp);
                    }
                }
            }
            else if (key == "layer")
            {
                // The layer data is opened in a using block so it is disposed after the dialog;
                // config and preview are reloaded only when openDlg returns true.
                using (var db = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.DtaLAYER, Cpl_Net.DtaFilePointer.kReadWrite, "*LOGI_ELEM*"))
                {
                    if (this.btn_layer.openDlg("LOGI_ELEM", db))
                    {
                        dataCfgNew = new Cpl_Net.DataItem();
                        dataCfgNew = Cpl_Net.Main.cfgGet("*LOGI_ELEM*");

                        if (tmpbool2 && this.do_image)
                        {
                            var dataTemp = new Cpl_Net.DataItem(dataCfgNew);
                            dataTemp.set("MTX", null);

                            if (this.UpdateImage != null)
                            {
                                this.UpdateImage(e, dataTemp);
                            }
                        }
                    }
                }
            }
            else if (key == "is_dim")
            {
                // The IS_* keys store only the checkbox state; the dependent controls are updated
                // the next time defaults runs.
                att_elem.att_set("IS_DIM", this.chk_is_dim.Checked);
            }
            else if (key == "is_elem_label")
            {
                att_elem.att_set("IS_ELEM_LABEL", this.chk_is_elem_label.Checked);
            }
            else if (key == "is_frame_label")
            {
                att_elem.att_set("IS_FRAME_LABEL", this.chk_is_frame_label.Checked);
            }
            else if (key == "is_panel_label")
            {
                att_elem.att_set("IS_PANEL_LABEL", this.chk_is_panel_label.Checked);
            }
            else if (key == "is_bar_label")
            {
                att_elem.att_set("IS_BAR_LABEL", this.chk_is_bar_label.Checked);
                // defaults is rerun here because both btn_bar_order and btn_bar_label derive their
                // enabled state from IS_BAR_LABEL.
                defaults();
            }
            else if (key == "elem_label" || key == "frame_label" || key == "panel_label" || key == "bar_label")
            {
                // Derives the attribute group from the key, e.g. "frame_label" becomes "FRAME",
                // which selects the attribute "LABEL_FRAME\LDR".
                var tmpstr3 = key.Replace("_label", "").ToUpper();
                // The stored leader settings supply the SUBTYPE; if none are stored, tmpstr4 stays
                // "" and that empty subtype is looked up.
                var dataCfgLdrOld = att_elem.att_get("LABEL_" + tmpstr3 + "\\LDR");
                var tmpstr4 = "";

                if (dataCfgLdrOld != null)
                {
                    dataCfgLdrOld.get("SUBTYPE", ref tmpstr4);
                }

                // The SOURCE entry of the subtype table gives the config key un, under which the
                // leader settings are exchanged with the dialog.
                var subtypes = Cpl_Net.Main.ldrSubtypes();
                var un = "";
                subtypes.get(new object[] { tmpstr4, "SOURCE" }, ref un);

                var data = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.DtaLAYER, Cpl_Net.DtaFilePointer.kReadWrite, "*LOGI_ELEM*");
                var arr = new string[0];

                // Text generated from the layer data is stored as TXT only when objTxtGen reports
                // success; an empty leader item is created first if none existed.
                if (Cpl_Net.Main.objTxtGen(ref arr, data.get(null)))
                {
                    if (dataCfgLdrOld == null)
                    {
                        dataCfgLdrOld = new Cpl_Net.DataItem();
                    }

                    dataCfgLdrOld.set("TXT", arr);
                }

                Cpl_Net.DtaFilePointer.close(ref data);

                // The config is seeded before the dialog opens: the old leader settings under un,
                // plus APPL, SUBTYPE and RELEASE {2, 3} under *LDR*.
                Cpl_Net.Main.cfgSet(un, dataCfgLdrOld);
                Cpl_Net.Main.cfgSet(new object[] { "*LDR*", "APPL" }, "ATH");
                Cpl_Net.Main.cfgSet(new object[] { "*LDR*", "SUBTYPE" }, tmpstr4);
                Cpl_Net.Main.cfgSet(new object[] { "*LDR*", "RELEASE" }, new int[]
                {
                    2,
                    3
                });

                // ParentForm is dereferenced here, so this branch needs the control to be hosted
                // in a form. Only when Ldr returns true is the edited config copied back into the
                // label attribute.
                if (Ath_Net.LspDlg.Ldr(true, this.ParentForm.Handle.ToInt64()))
                {
                    att_elem.att_set("LABEL_" + tmpstr3 + "\\LDR", Cpl_Net.Main.cfgGet(un));
                }

                this.ParentForm.Focus();
            }
            else if (key == "bar_order")
            {
                // Opens the bar order dialog through menu; no result is read back here.
                var form = new LogiElemLabelBarDlg();
                form.menu();
            }
            else if (key == "txtgen")
            {
                // The text generation dialog works on the layer data of *LOGI_ELEM*; its result is
                // not checked and no preview is raised.
                using (var data = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.DtaLAYER, Cpl_Net.DtaFilePointer.kReadWrite, "*LOGI_ELEM*"))
                {
                    this.btn_txtgen.openDlg("LOGI_ELEM", data);
                }
            }
            else if (key == "2D")
            {
                // Whether SOLID is present picks the mode: 2D removes it and 3D sets it to true;
                // defaults reads SOLID back to choose the radio button.
                att_elem.att_remove("SOLID");
            }
            else if (key == "3D")
            {
                att_elem.att_set("SOLID", true);
            }
            else if (key == "apply_all")
            {
                // Bit 4 of APPLY stands for "all". Checking ORs it in; unchecking subtracts 4 only
                // if the bit is set, e.g. 6 becomes 2 and 2 stays 2.
                int tempval = 0;

                if (this.chk_apply_all.Checked)
                {
                    tempval = apply | 4;
                }
                else
                {
                    tempval = ((4 == (4 & apply)) ? (apply - 4) : apply);
                }

                att_elem.att_set("APPLY", tempval);

                // For BIM elevations the dim and label checkboxes are enabled only while APPLY is
                // non-zero, so defaults reruns to update them.
                if ("BIM" == subtype)
                {
                    defaults();
                }
            }
            else if (key == "apply_new")
            {
                // Same bit handling for "new" with bit 2, e.g. checking with APPLY 4 gives 6,
                // unchecking 6 gives 4.
                int tempval = 0;

                if (this.chk_apply_new.Checked)
                {
                    tempval = apply | 2;
                }
                else
                {
                    tempval = ((2 == (2 & apply)) ? (apply - 2) : apply);
                }

                att_elem.att_set("APPLY", tempval);

                if ("BIM" == subtype)
                {
                    defaults();
                }
            }
        }

        /// <summary>
        /// Loads the control states from the LOGI_ELEM and LOGI_INPUT attributes, the model data
        /// behind ORIG and the drawing variables, and raises the preview event that fits the
        /// current object.
        /// </summary>
        public void defaults()
        {
            // Set first, so the Checked assignments below cannot call back into action.
            this.m_defaults_is_running = true;
            var att_elem = new AttributeMgr("LOGI_ELEM");
            var att_input = new AttributeMgr("LOGI_INPUT");
            var dataCfgNew = att_elem.gen_from_cfg(true, true);

            if (dataCfgNew == null)
            {
                dataCfgNew = new Cpl_Net.DataItem();
            }

            var e = new Cpl_Net.Ename();
            var tmpbool1 = att_elem.att_get("ORIG", ref e);
            var subtype = "";

            if (cpl.elevationType(e))
            {
                Cpl_Net.DtaFilePointer datItemElevation = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.DtaELEVATION, Cpl_Net.DtaFilePointer.kReadWrite, e);
                datItemElevation.get("SUBTYPE", ref subtype);
                Cpl_Net.DtaFilePointer.close(ref datItemElevation);
            }

            //draw
            var tmpbool2 = false;
            // SOLID selects the 3D radio button and SYMBOL the symbol checkbox.
            att_elem.att_get("SOLID", ref tmpbool2);
            var symbol = false;
            att_elem.att_get("SYMBOL", ref symbol);

            //dim
            var tmpbool3 = false;

            // tmpbool3 says whether dimension data is available. Without ORIG there is nothing to
            // check against, so dimensioning is allowed.
            if (!tmpbool1)
            {
                tmpbool3 = true;
            }
            else if (cpl.elevationType(e))
            {
                // For an elevation type the ORIG object is opened as a model, and its BIM_MODEL
                // reference points to the model whose DIMENSION\DIM keys are tested.
                DtaFilePointer datItemElevation = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.DtaMODEL, Cpl_Net.DtaFilePointer.kReadWrite, e);

                if (datItemElevation != null)
                {
                    var objIdBimModel = new Cpl_Net.Ename();
                    datItemElevation.get("BIM_MODEL", ref objIdBimModel);

                    if (!Ename.isNullOrEmpty(objIdBimModel))
                    {
                        Cpl_Net.DataItem datItemModel = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.DtaMODEL, Cpl_Net.DtaFilePointer.kReadWrite, objIdBimModel).get(new object[] { "DIMENSION", "DIM" });
                        var arr = new object[0];
                        tmpbool3 = datItemModel.getKeyList(ref arr);
                    }
                }

                Cpl_Net.DtaFilePointer.close(ref datItemElevation);
            }
            else if (cpl.elevationModel(e))
            {
                // An elevation model holds the DIMENSION\DIM entry itself, so dir is called on it
                // directly.
                DtaFilePointer datItemModel = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.DtaMODEL, Cpl_Net.DtaFilePointer.kReadWrite, e);

                if (datItemModel != null)
                {
                    var arr = new object[0];
                    tmpbool3 = datItemModel.dir(new object[] { "DIMENSION", "DIM" }, ref arr);
                }

                Cpl_Net.DtaFilePointer.close(ref datItemModel);
            }
            else
            {
                // Any other ORIG object is checked through xrDir on the same key path.
                DtaFilePointer datItemModel = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.DtaMODEL, Cpl_Net.DtaFilePointer.kReadWrite, e);
                var arr = new object[0];
                tmpbool3 = Cpl_Net.Main.xrDir(datItemModel, new DataKey(new string[] { "DIMENSION", "DIM" }), ref arr);
                Cpl_Net.DtaFilePointer.close(ref datItemModel);
            }


            // The dim checkbox is shown checked only when IS_DIM is stored and dimension data is
            // available.
            var tmpbool5 = false;
            att_elem.att_get("IS_DIM", ref tmpbool5);
            tmpbool5 = tmpbool5 & tmpbool3;
            //Texthoehe	
            double tmpreal7 = Cpl_Net.Main.dim_htxt();
            //DIMANNO
            var dimanno = (int)Cpl_Net.Main.acadGetVar("dimanno");
            //layer
            var layer = Cpl_Net.Main.dimLayer(true, 1 == dimanno);
            var tmpclrt4 = new Color();
            Cpl_Net.Main.layerColor(ref tmpclrt4, layer);
            var tmpclrt6 = new Color();
            var tmpclrt2 = new Color();
            //dimclrt
            var dimclrt = (int)Cpl_Net.Main.acadGetVar("dimclrt");

            // A dimclrt of 0 or 256 falls back to the color of the dimension layer; any other
            // value is used as a color index, e.g. 1 gives index 1.
            if (CplArray.Contains<int>(new int[]
                {
                    0,
                    256
                }, dimclrt))
            {
                tmpclrt6 = tmpclrt4;
            }
            else
            {
                tmpclrt6.setColorIndex(dimclrt);
            }

            //annoscale
            var tmpbool9 = false;
            Cpl_Net.Main.cfgGet(new object[] { "*DIM_LDR*", "ANNOSCALE" }, ref tmpbool9);
            //anno_layer
            var anno_layer = "";
            Cpl_Net.Main.cfgGet(new object[] { "*DIM_LDR*", "LAYER" }, ref anno_layer);

            if (0 == anno_layer.Length)
            {
                anno_layer = Cpl_Net.Main.ldrLayer(false, tmpbool9);
            }

            var tmpclrt3 = new Color();
            Cpl_Net.Main.layerColor(ref tmpclrt3, anno_layer);

            //dimclrt
            if (!Cpl_Net.Main.cfgGet(new object[] { "*DIM_LDR*", "DIMCLRT" }, ref tmpclrt2))
            {
                tmpclrt2 = tmpclrt6;
            }

            cpl.ldrTxtHeff(Cpl_Net.Main.cfgGet("*DIM_LDR*"));
            var tmpstr2 = (string)Cpl_Net.Main.acadGetVar("dimstyle");
            Cpl_Net.Main.cfgGet(new object[] { "*DIM_LDR*", "DIMSTYLE" }, ref tmpstr2);

            //label
            var tmpbool4 = false;

            // tmpbool4 says whether label data is available, found the same way as for dimensions
            // but under DIMENSION\LABEL; without ORIG it is true.
            if (!tmpbool1)
            {
                tmpbool4 = true;
            }
            else if (cpl.elevationType(e))
            {
                DtaFilePointer datItemElevation = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.DtaMODEL, Cpl_Net.DtaFilePointer.kReadWrite, e);

                if (datItemElevation != null)
                {
                    var objIdBimModel = new Cpl_Net.Ename();

                    // Unlike the dimension check, this uses the return value of get before the BIM
                    // model is opened.
                    if (datItemElevation.get("BIM_MODEL", ref objIdBimModel))
                    {
                        Cpl_Net.DtaFilePointer datItemModel = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.DtaMODEL, Cpl_Net.DtaFilePointer.kReadWrite, objIdBimModel);
                        var arr = new object[0];
                        tmpbool4 = datItemModel.lobjDir(new object[] { "DIMENSION", "LABEL" }, ref arr);
                        Cpl_Net.DtaFilePointer.close(ref datItemModel);
                    }
                }

                Cpl_Net.DtaFilePointer.close(ref datItemElevation);
            }
            else if (cpl.elevationModel(e))
            {
                DtaFilePointer datItemModel = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.DtaMODEL, Cpl_Net.DtaFilePointer.kReadWrite, e);

                if (datItemModel != null)
                {
                    var arr = new object[0];
                    tmpbool4 = datItemModel.dir(new object[] { "DIMENSION", "LABEL" }, ref arr);
                }

                Cpl_Net.DtaFilePointer.close(ref datItemModel);
            }
            else
            {
                DtaFilePointer datItemModel = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.DtaMODEL, Cpl_Net.DtaFilePointer.kReadWrite, e);
                var arr = new object[0];
                tmpbool4 = Cpl_Net.Main.xrDir(datItemModel, new DataKey(new string[] { "DIMENSION", "LABEL" }), ref arr);
                Cpl_Net.DtaFilePointer.close(ref datItemModel);
            }


            var tmpbool6 = false;
            att_elem.att_get("IS_ELEM_LABEL", ref tmpbool6);
            var tmpbool7 = false;
            att_elem.att_get("IS_FRAME_LABEL", ref tmpbool7);
            // Frame labels show as checked only when label data is available; element, panel and
            // bar label flags are taken as stored.
            tmpbool7 = tmpbool4 & tmpbool7;
            var tmpbool8 = false;
            att_elem.att_get("IS_PANEL_LABEL", ref tmpbool8);
            var tmpbool10 = false;
            att_elem.att_get("IS_BAR_LABEL", ref tmpbool10);

            var intval = 0;
            att_elem.att_get("APPLY", ref intval);

            // appl defaults to "ATH" and is replaced by the *APPL* config if present; the value
            // "SCC" disables the label buttons further down.
            var appl = "ATH";
            Cpl_Net.Main.cfgGet("*APPL*", ref appl);

            var mode = "";
            var tmpvertarr7 = new VertexArray();

            // With no ORIG object, the input attributes MODE and VL describe an outline that is
            // being entered.
            if (Ename.isNullOrEmpty(e))
            {
                att_input.att_get("MODE", ref mode);
                att_input.att_get("VL", ref tmpvertarr7);
            }


            var vl = new VertexArray();

            // In OUTL mode the vertices are offset by the DL distances. If DL is empty, a single
            // 0.0 is repeated up to the vertex count, e.g. 4 vertices give {0, 0, 0, 0}.
            if (mode == "OUTL" && tmpvertarr7.len() > 0)
            {
                var tmpdbls4 = new double[0];
                att_input.att_get("DL", ref tmpdbls4);

                if (0 == tmpdbls4.Length && tmpvertarr7.len() > 0)
                {
                    tmpdbls4 = new double[1];

                    while (tmpdbls4.Length < tmpvertarr7.len())
                    {
                        tmpdbls4 = CplArray.Append<double>(tmpdbls4, tmpdbls4[tmpdbls4.Length - 1]);
                    }
                }

                // vl stays empty unless both vertices and distances exist, and an empty vl leads
                // to the ClearImage branch below.
                if (tmpvertarr7.len() > 0 && tmpdbls4.Length != 0)
                {
                    vl = new VertexArray(tmpvertarr7);
                    vl.offset(tmpdbls4);
                }
            }

            //Schalter
            if (tmpbool1)
            {
                // Three preview cases: an ORIG object raises UpdateImage, an entered outline
                // raises UpdateImage2 with the input and offset vertices, and anything else raises
                // ClearImage. All three need do_image.
                this.chk_is_bar_label.Enabled = true;
                // Bar order only applies to elevation types with bar labels switched on.
                this.btn_bar_order.Enabled = (tmpbool10 && cpl.elevationType(e));

                if (this.do_image)
                {
                    var dataTemp = new DataItem(dataCfgNew);
                    dataTemp.set("MTX", null);

                    if (this.UpdateImage != null)
                    {
                        this.UpdateImage(e, dataTemp);
                    }
                }
            }
            else if (tmpvertarr7.len() > 0 && vl.len() > 0)
            {
                this.chk_is_bar_label.Enabled = false;
                this.btn_bar_order.Enabled = false;

                if (this.do_image && this.UpdateImage2 != null)
                {
                    this.UpdateImage2(tmpvertarr7, vl, new DataItem());
                }
            }
            else
            {
                this.chk_is_bar_label.Enabled = false;
                this.btn_bar_order.Enabled = false;

                if (this.do_image && this.ClearImage != null)
                {
                    this.ClearImage(this, EventArgs.Empty);
                }
            }



            // Both radios are cleared before one is set, and the resulting events are absorbed by
            // the guard.
            this.radio_2D.Checked = false;
            this.radio_3D.Checked = false;

            if (tmpbool2)
            {
                this.radio_3D.Checked = true;
            }
            else
            {
                this.radio_2D.Checked = true;
            }

            this.chk_is_symbol.Checked = symbol;
            this.lbl_dim_heff.Text = tmpreal7.ToString();
            // The annotative scale icon is visible only when dimanno is 1.
            this.pb_dim_annoscale.Visible = (1 == (int)Cpl_Net.Main.acadGetVar("dimanno"));
            this.lbl_dimstyle.Text = (string)Cpl_Net.Main.acadGetVar("dimstyle");
            this.pb_dim_lcolor.Visible = true;
            this.pb_dim_lcolor.BackColor = tmpclrt4.asColor();
            this.pb_dim_dimclrt.Enabled = true;
            this.pb_dim_dimclrt.BackColor = tmpclrt6.asColor();
            this.lbl_dim_layertxt.Text = layer;
            this.chk_is_dim.Checked = tmpbool5;
            // The dim checkbox can't be switched on when no dimension data exists.
            this.chk_is_dim.Enabled = tmpbool3;
            this.chk_is_elem_label.Checked = tmpbool6;
            this.chk_is_frame_label.Checked = tmpbool7;
            this.chk_is_frame_label.Enabled = tmpbool4;
            this.chk_is_bar_label.Checked = tmpbool10;
            // This overwrites the enabled state set in the preview branch above, and for BIM
            // elevations the block below can change it again.
            this.chk_is_bar_label.Enabled = tmpbool1;
            // The chained assignment gives all three label buttons the same result: enabled unless
            // appl is "SCC".
            this.btn_elem_label.Enabled = (this.btn_frame_label.Enabled = (this.btn_panel_label.Enabled = ("SCC" != appl)));
            this.btn_bar_label.Enabled = (tmpbool10 && "SCC" != appl);

            this.chk_is_panel_label.Checked = tmpbool8;
            // All apply switches are enabled first; the type checks below then disable the ones
            // that don't apply.
            this.chk_apply_all.Enabled = (this.chk_apply_act.Enabled = (this.chk_apply_new.Enabled = true));

            //Schalter anwenden
            if (cpl.elevationType(e))
            {
                // For elevation types APPLY is corrected and stored again: DRAW always sets bit 1
                // (4 becomes 5), while BIM keeps only bits 2 and 4 (7 becomes 6).
                if ("DRAW" == subtype)
                {
                    intval |= 1;
                }
                else if ("BIM" == subtype)
                {
                    intval &= 6;
                }

                att_elem.att_set("APPLY", intval);
                this.chk_apply_act.Enabled = false;

                if ("BIM" == subtype)
                {
                    // A BIM elevation with APPLY 0 disables all dim and label checkboxes; any
                    // remaining bit, e.g. 4, enables them.
                    var tmpbool11 = int.Equals(intval, 0);
                    this.chk_is_panel_label.Enabled = (this.chk_is_dim.Enabled = (this.chk_is_bar_label.Enabled = (this.chk_is_frame_label.Enabled = (this.chk_is_elem_label.Enabled = !tmpbool11))));
                }
            }
            else if (cpl.elevationModel(e))
            {
                // Elevation models keep bit 4, clear bit 1 and always set bit 2, e.g. 5 becomes 6;
                // only "all" stays editable.
                intval &= 6;
                intval |= 2;
                att_elem.att_set("APPLY", intval);
                this.chk_apply_new.Enabled = (this.chk_apply_act.Enabled = false);
            }

            // The checkboxes mirror the final APPLY bits 1, 2 and 4.
            this.chk_apply_act.Checked = (1 == (intval & 1));
            this.chk_apply_new.Checked = (2 == (intval & 2));
            this.chk_apply_all.Checked = (4 == (intval & 4));
            // Cleared last, so action only handles events raised after defaults has finished.
            this.m_defaults_is_running = false;
        }

        /// <summary>
        /// Must be true for defaults and action to raise any of the preview events below.
        /// </summary>
        public bool do_image;
        /// <summary>
        /// Raised with the ORIG object and a parameter item whose MTX is set to null.
        /// </summary>
        public event UpdateImage3EventHandler UpdateImage;
        /// <summary>
        /// Raised by defaults for an entered outline, with the input vertices and their offset
        /// copy.
        /// </summary>
        public event UpdateImage4EventHandler UpdateImage2;
        /// <summary>
        /// Raised by defaults when there is neither an ORIG object nor a usable outline.
        /// </summary>
        public event EventHandler ClearImage;

        public delegate void UpdateImage3EventHandler(Cpl_Net.Ename e, Cpl_Net.DataItem parm);

        /// <summary>
        /// defaults passes the input vertices as vl, the offset vertices as outl and an empty
        /// parameter item.
        /// </summary>
        public delegate void UpdateImage4EventHandler(Cpl_Net.VertexArray vl, Cpl_Net.VertexArray outl, Cpl_Net.DataItem parm);
    }
}
