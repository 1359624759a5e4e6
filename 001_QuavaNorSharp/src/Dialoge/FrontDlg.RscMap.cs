/*
 * Fills the dialog's resource map RSC_MAP with entries that each pair a control name with a text
 * key and a German default text, then hands the map over through upd with the tag "RSC" and the
 * form's control collection. The rest routes input. A left click on the picture reads MODE from
 * the *FRONT* configuration and calls the mullion, transom or field action. The plus button closes
 * the dialog with result code 2. Each popup button or check box passes a fixed command word to
 * peldetro_front_main_action0. The handlers share the fields clickedPoint and m_ret with the rest
 * of FrontDlg.
 */
namespace QuavaNorSharp.Dialoge
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    #region PRIBEREN
    using PRIBEREN.Model;
    using PRIBEREN.ViewModels;
    using Basics; // CplForm
    using NetBase.Views;
    #endregion


    using CplNet = Cpl_Net.Main;

    public partial class FrontDlg : CplForm
    {
        #region RSC_MAP
        /// <summary>
        /// Builds the map one Add at a time. The first argument of each entry must equal a
        /// control's Name, so most entries read it from the control field. upd is called only after
        /// the last Add, so an entry placed below that call would come too late for it.
        /// </summary>
        private void setRscMAP()
        {
            // Buttons
            RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
            RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));
            // Tab:Main
            RSC_MAP.Add(new CtrlResourceItem(tab_main.Name, "PELDETRO_FRONT_001", "Fassade"));
            // This name is a string literal, not read from a field, so a rename in the designer is
            // not caught at compile time; the literal must be changed to match. The same holds for
            // every other quoted name in this method.
            RSC_MAP.Add(new CtrlResourceItem("btn_rough", "PELDETRO_FRONT_015", "Rohbau"));
            // In C# "\\ <" is one backslash followed by " <". Key and default text carry the same
            // extra part: here "PELDETRO_FRONT_016\\ <" goes with "Breite <", while lbl_width
            // further down uses plain "PELDETRO_FRONT_016" with "Breite".
            RSC_MAP.Add(new CtrlResourceItem(btn_width_pick.Name, "PELDETRO_FRONT_016\\ <", "Breite <"));
            RSC_MAP.Add(new CtrlResourceItem(btn_height_pick.Name, "PELDETRO_FRONT_017\\ <", "Höhe <"));
            RSC_MAP.Add(new CtrlResourceItem(btn_left_pick.Name, "PELDETRO_FRONT_137\\ <", "Höhe links <"));
            RSC_MAP.Add(new CtrlResourceItem(btn_right_pick.Name, "PELDETRO_FRONT_138\\ <", "Höhe rechts <"));
            // The arch check box takes its key without a suffix, while the pick buttons around it
            // carry "\\ <".
            RSC_MAP.Add(new CtrlResourceItem(chk_is_ortho.Name, "PELDETRO_FRONT_139", "Bogen ausgerichtet"));
            RSC_MAP.Add(new CtrlResourceItem(btn_arch_pick.Name, "PELDETRO_FRONT_140\\ <", "Stichhöhe <"));
            RSC_MAP.Add(new CtrlResourceItem("btn_div", "PELDETRO_FRONT_009", "Teilung"));
            // The button and the group box share one key, so changing the text of
            // PELDETRO_FRONT_009 relabels both.
            RSC_MAP.Add(new CtrlResourceItem(gb_div.Name, "PELDETRO_FRONT_009", "Teilung"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_hor_nbr.Name, "PELDETRO_FRONT_134", "Anzahl horizontal"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_ver_nbr.Name, "PELDETRO_FRONT_135", "Anzahl vertikal"));
            RSC_MAP.Add(new CtrlResourceItem(gb_head.Name, "PELDETRO_FRONT_012", "Kopfpunktriegel"));
            RSC_MAP.Add(new CtrlResourceItem(chk_head_continuous.Name, "PELDETRO_FRONT_014", "Durchlaufend"));
            RSC_MAP.Add(new CtrlResourceItem(btn_head_inset_pick.Name, "PELDETRO_FRONT_030\\ <", "Einstand außen <"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_head_mitre.Name, "PELDETRO_FRONT_136", "Gehrung"));
            // PELDETRO_FRONT_022 and 023 label these mitre boxes as they are. They also label
            // btn_left_pick2 and btn_right_pick2, with " <" added.
            RSC_MAP.Add(new CtrlResourceItem(chk_head_mitre_left.Name, "PELDETRO_FRONT_022", "Links"));
            RSC_MAP.Add(new CtrlResourceItem(chk_head_mitre_right.Name, "PELDETRO_FRONT_023", "Rechts"));
            // The sill group repeats the head group's keys 014, 030, 136, 022 and 023 control for
            // control. Only the group box key differs: 013 here, 012 for the head group.
            RSC_MAP.Add(new CtrlResourceItem(gb_sill.Name, "PELDETRO_FRONT_013", "Fußpunktriegel")); 
            RSC_MAP.Add(new CtrlResourceItem(chk_sill_continuous.Name, "PELDETRO_FRONT_014", "Durchlaufend"));
            RSC_MAP.Add(new CtrlResourceItem(btn_sill_inset_pick.Name, "PELDETRO_FRONT_030\\ <", "Einstand außen <"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_sill_mitre.Name, "PELDETRO_FRONT_136", "Gehrung"));
            RSC_MAP.Add(new CtrlResourceItem(chk_sill_mitre_left.Name, "PELDETRO_FRONT_022", "Links"));
            RSC_MAP.Add(new CtrlResourceItem(chk_sill_mitre_right.Name, "PELDETRO_FRONT_023", "Rechts"));
            RSC_MAP.Add(new CtrlResourceItem("btn_gap", "PELDETRO_FRONT_018", "Abstand"));
            // PELDETRO_FRONT_019 ("Alle gleich") is shared by every "all equal" box on the main,
            // mullion, transom and joint groups. Giving one of them different text needs a new
            // key.
            RSC_MAP.Add(new CtrlResourceItem(chk_gap_equal.Name, "PELDETRO_FRONT_019", "Alle gleich"));
            // The head and sill pick buttons have their own keys 020 and 021, not the 012 and 013
            // keys of the head and sill groups.
            RSC_MAP.Add(new CtrlResourceItem(btn_head_pick.Name, "PELDETRO_FRONT_020\\ <", "Oben <"));
            RSC_MAP.Add(new CtrlResourceItem(btn_sill_pick.Name, "PELDETRO_FRONT_021\\ <", "Unten <"));
            RSC_MAP.Add(new CtrlResourceItem(btn_left_pick2.Name,"PELDETRO_FRONT_022\\ <","Links <"));
            RSC_MAP.Add(new CtrlResourceItem(btn_right_pick2.Name,"PELDETRO_FRONT_023\\ <","Rechts <"));
            RSC_MAP.Add(new CtrlResourceItem("btn_receptor", "PELDETRO_FRONT_177", "Wandanschlußprofil"));
            RSC_MAP.Add(new CtrlResourceItem(chk_main_equal.Name, "PELDETRO_FRONT_019", "Alle gleich"));

            // This properties group and its labels use keys 178 to 182. They share nothing with
            // the 016 and 026 keys that the mullion and transom Breite and Tiefe labels use.
            RSC_MAP.Add(new CtrlResourceItem(gb_prop2.Name, "PELDETRO_FRONT_178", "Eigenschaften"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_width3.Name, "PELDETRO_FRONT_179", "Breite"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_deduction.Name, "PELDETRO_FRONT_180", "Abzug Rahmen"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_depth3.Name, "PELDETRO_FRONT_181", "Tiefe"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_over.Name, "PELDETRO_FRONT_182", "Überstand Wetterseite"));

            // Tab:Splice
            RSC_MAP.Add(new CtrlResourceItem(btn_splice.Name, "PELDETRO_FRONT_CS_026", "Profilstoß"));
            // Three group boxes on the splice tab, each with its own key 128, 101 or 102.
            RSC_MAP.Add(new CtrlResourceItem(gb_splice_splice.Name, "PELDETRO_FRONT_128", "Horizontal"));
            RSC_MAP.Add(new CtrlResourceItem(gb_splice_head.Name, "PELDETRO_FRONT_101", "Kopfpunkt"));
            RSC_MAP.Add(new CtrlResourceItem(gb_splice_sill.Name, "PELDETRO_FRONT_102", "Fußpunkt"));

            // Tab:Mullion
            RSC_MAP.Add(new CtrlResourceItem(tab_mullion.Name, "PELDETRO_FRONT_002", "Pfosten"));
            // FRONT_062 also labels btn_transom_prop and gb_prop on the admin tab, so these three
            // always show the same text.
            RSC_MAP.Add(new CtrlResourceItem("btn_mullion_prop", "PELDETRO_FRONT_062", "Eigenschaften"));
            RSC_MAP.Add(new CtrlResourceItem(gb_mullion.Name, "PELDETRO_FRONT_002", "Pfosten"));
            RSC_MAP.Add(new CtrlResourceItem(chk_mullion_equal.Name, "PELDETRO_FRONT_019", "Alle gleich"));
            // The dimension groups gb_mullion2, gb1, gb_transom2 and gb2 all use 025. Their
            // Breite, Tiefe, Glaseinstand and Lieferlänge labels all use 016, 026, 027 and 037.
            RSC_MAP.Add(new CtrlResourceItem(gb_mullion2.Name, "PELDETRO_FRONT_025", "Abmaße"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_width.Name, "PELDETRO_FRONT_016", "Breite"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_depth.Name, "PELDETRO_FRONT_026", "Tiefe"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_gap.Name, "PELDETRO_FRONT_027", "Glaseinstand"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_stock.Name, "PELDETRO_FRONT_037", "Lieferlänge"));
            // FRONT_CS_001 labels this box, chk_is_ssg2 to chk_is_ssg4 and chk_is_ssglazing on the
            // settings tab.
            RSC_MAP.Add(new CtrlResourceItem(chk_is_ssg1.Name, "PELDETRO_FRONT_CS_001", "Structural Sealant Glazing"));
            // The axis buttons use key 169. The axis check boxes on the settings tab use 031, even
            // though the default text "Achsen" is the same.
            RSC_MAP.Add(new CtrlResourceItem("btn_mullion_axis", "PELDETRO_FRONT_169", "Achsen"));
            RSC_MAP.Add(new CtrlResourceItem(gb1.Name, "PELDETRO_FRONT_025", "Abmaße"));
            RSC_MAP.Add(new CtrlResourceItem(chk_is_differ.Name, "PELDETRO_FRONT_170", "Abweichend"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_width4.Name, "PELDETRO_FRONT_016", "Breite"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_depth4.Name, "PELDETRO_FRONT_026", "Tiefe"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_gap4.Name, "PELDETRO_FRONT_027", "Glaseinstand"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_stock4.Name, "PELDETRO_FRONT_037", "Lieferlänge"));
            RSC_MAP.Add(new CtrlResourceItem(chk_is_ssg3.Name, "PELDETRO_FRONT_CS_001", "Structural Sealant Glazing"));
            // Tab:Transom
            RSC_MAP.Add(new CtrlResourceItem("btn_mullion_dlo", "PELDETRO_FRONT_113", "Lichte"));
            RSC_MAP.Add(new CtrlResourceItem("btn_mullion_dist", "PELDETRO_FRONT_112", "Achsabstand"));
            RSC_MAP.Add(new CtrlResourceItem(tab_transom.Name, "PELDETRO_FRONT_003", "Riegel"));
            RSC_MAP.Add(new CtrlResourceItem("btn_transom_prop", "PELDETRO_FRONT_062", "Eigenschaften"));
            RSC_MAP.Add(new CtrlResourceItem(gb_transom.Name, "PELDETRO_FRONT_024", "Riegel"));
            RSC_MAP.Add(new CtrlResourceItem(chk_transom_equal.Name, "PELDETRO_FRONT_019", "Alle gleich"));
            RSC_MAP.Add(new CtrlResourceItem(gb_transom2.Name, "PELDETRO_FRONT_025", "Abmaße"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_width2.Name, "PELDETRO_FRONT_016", "Breite"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_depth2.Name, "PELDETRO_FRONT_026", "Tiefe"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_gap2.Name, "PELDETRO_FRONT_027", "Glaseinstand"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_stock2.Name, "PELDETRO_FRONT_037", "Lieferlänge"));
            RSC_MAP.Add(new CtrlResourceItem(chk_is_ssg2.Name, "PELDETRO_FRONT_CS_001", "Structural Sealant Glazing"));
            RSC_MAP.Add(new CtrlResourceItem("btn_transom_axis", "PELDETRO_FRONT_169", "Achsen"));
            RSC_MAP.Add(new CtrlResourceItem(gb2.Name, "PELDETRO_FRONT_025", "Abmaße"));
            RSC_MAP.Add(new CtrlResourceItem(chk_is_differ2.Name, "PELDETRO_FRONT_170", "Abweichend"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_width5.Name, "PELDETRO_FRONT_016", "Breite"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_depth5.Name, "PELDETRO_FRONT_026", "Tiefe"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_gap5.Name, "PELDETRO_FRONT_027", "Glaseinstand"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_stock5.Name, "PELDETRO_FRONT_037", "Lieferlänge"));
            RSC_MAP.Add(new CtrlResourceItem(chk_is_ssg4.Name, "PELDETRO_FRONT_CS_001", "Structural Sealant Glazing"));
            // Tab:Field
            RSC_MAP.Add(new CtrlResourceItem("btn_transom_dlo", "PELDETRO_FRONT_113", "Lichte"));
            RSC_MAP.Add(new CtrlResourceItem("btn_transom_dist", "PELDETRO_FRONT_112", "Achsabstand"));

            // FRONT_111 labels the field tab as well as gb_field3 and gb_field2. gb_field1 uses
            // 158 instead.
            RSC_MAP.Add(new CtrlResourceItem(tab_field.Name, "PELDETRO_FRONT_111", "Felder"));
            RSC_MAP.Add(new CtrlResourceItem("btn_field", "PELDETRO_FRONT_CS_007", "Einsatz"));
            // The three field group boxes are all named by literals.
            RSC_MAP.Add(new CtrlResourceItem("gb_field1", "PELDETRO_FRONT_158", "Felder"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_hor.Name, "PELDETRO_FRONT_159", "Horizontal verbinden (nach rechts)"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_ver.Name, "PELDETRO_FRONT_160", "Vertikal verbinden (nach oben)"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_head.Name, "PELDETRO_FRONT_161", "Kopfpunktriegel"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_sill.Name, "PELDETRO_FRONT_162", "Fusspunktriegel"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_mullion.Name, "PELDETRO_FRONT_CS_019", "Türpfosten"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_transom.Name, "PELDETRO_FRONT_163", "Riegel durchlaufend"));
            RSC_MAP.Add(new CtrlResourceItem(gb_infill.Name, "PELDETRO_FRONT_CS_002", "Füllung"));
            RSC_MAP.Add(new CtrlResourceItem(gb_frame.Name, "PELDETRO_FRONT_CS_006", "Element"));
            RSC_MAP.Add(new CtrlResourceItem(btn_multiple.Name, "PELDETRO_FRONT_CS_008\\...", "mehrfach"));
            // FRONT_120 labels the remove button of each of the three field groups, and FRONT_164
            // labels each group's prompt label.
            RSC_MAP.Add(new CtrlResourceItem(btn_rem_field.Name, "PELDETRO_FRONT_120", "Entfernen"));
            // Only the insert group has a reset-all button.
            RSC_MAP.Add(new CtrlResourceItem(btn_rem_group.Name, "PELDETRO_FRONT_CS_009", "Alle rücksetzen"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_field_msg_field.Name, "PELDETRO_FRONT_164", "Feld in Ansicht wählen"));
            RSC_MAP.Add(new CtrlResourceItem("btn_knewall", "PELDETRO_FRONT_125", "Brüstung"));
            RSC_MAP.Add(new CtrlResourceItem("gb_field3", "PELDETRO_FRONT_111", "Felder"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_hor3.Name, "PELDETRO_FRONT_159", "Horizontal verbinden (nach rechts)"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_ver3.Name, "PELDETRO_FRONT_160", "Vertikal verbinden (nach oben)"));
            RSC_MAP.Add(new CtrlResourceItem(btn_rem_knewall.Name, "PELDETRO_FRONT_120", "Entfernen"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_field_msg_knewall.Name, "PELDETRO_FRONT_164", "Feld in Ansicht wählen"));
            RSC_MAP.Add(new CtrlResourceItem("btn_headwall", "PELDETRO_FRONT_126", "Kopfmauerwerk"));
            RSC_MAP.Add(new CtrlResourceItem("gb_field2", "PELDETRO_FRONT_111", "Felder"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_hor2.Name, "PELDETRO_FRONT_159", "Horizontal verbinden (nach rechts)"));
            // Unlike the insert and knee wall groups, which use PELDETRO_FRONT_160 ("nach oben"),
            // the head wall group labels vertical joining as downward ("nach unten").
            RSC_MAP.Add(new CtrlResourceItem(lbl_ver2.Name, "PELDETRO_FRONT_129", "Vertikal verbinden (nach unten)"));
            RSC_MAP.Add(new CtrlResourceItem(btn_rem_headwall.Name, "PELDETRO_FRONT_120", "Entfernen"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_field_msg_headwall.Name, "PELDETRO_FRONT_164", "Feld in Ansicht wählen"));

            // Tab:Setting
            RSC_MAP.Add(new CtrlResourceItem(tab_setting.Name, "PELDETRO_FRONT_004", "Einstellungen"));
            // The settings tab entries follow one pattern: each quoted section button is followed
            // by the controls of its group.
            RSC_MAP.Add(new CtrlResourceItem(gb_ssg.Name, "PELDETRO_FRONT_CS_010", "Verglasung"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_dx.Name, "PELDETRO_FRONT_CS_011", "Einspannung"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_cover.Name, "PELDETRO_FRONT_CS_012", "Höhe Deckschale"));
            RSC_MAP.Add(new CtrlResourceItem(chk_is_ssglazing.Name, "PELDETRO_FRONT_CS_001", "Structural Sealant Glazing"));            
            RSC_MAP.Add(new CtrlResourceItem("btn_calc", "PELDETRO_FRONT_130", "Berechnung"));
            RSC_MAP.Add(new CtrlResourceItem(gb_mullion3.Name, "PELDETRO_FRONT_175", "Verteilung Pfosten"));
            // The mullion and transom radio pairs share keys 167 and 168.
            RSC_MAP.Add(new CtrlResourceItem(radio_is_mullion_dlo.Name, "PELDETRO_FRONT_167", "Lichte"));
            RSC_MAP.Add(new CtrlResourceItem(radio_is_mullion_dist.Name, "PELDETRO_FRONT_168", "Achsabstand"));
            RSC_MAP.Add(new CtrlResourceItem(gb_transom4.Name, "PELDETRO_FRONT_176", "Verteilung Riegel"));
            RSC_MAP.Add(new CtrlResourceItem(radio_is_transom_dlo.Name, "PELDETRO_FRONT_167", "Lichte"));
            RSC_MAP.Add(new CtrlResourceItem(radio_is_transom_dist.Name, "PELDETRO_FRONT_168", "Achsabstand"));
            RSC_MAP.Add(new CtrlResourceItem("btn_draw", "PELDETRO_FRONT_042", "Darstellung"));
            RSC_MAP.Add(new CtrlResourceItem(gb_draw.Name, "PELDETRO_FRONT_131", "Ansicht"));
            RSC_MAP.Add(new CtrlResourceItem(chk_is_axis.Name, "PELDETRO_FRONT_031", "Achsen"));
            RSC_MAP.Add(new CtrlResourceItem(chk_is_profil.Name, "PELDETRO_FRONT_043", "Profil"));
            RSC_MAP.Add(new CtrlResourceItem(chk_is_field.Name, "PELDETRO_FRONT_044", "Füllung"));
            RSC_MAP.Add(new CtrlResourceItem(chk_is_symbol.Name, "PELDETRO_FRONT_CS_030", "Füllungssymbol"));
            // FRONT_015 also labels the btn_rough section button on the main tab.
            RSC_MAP.Add(new CtrlResourceItem(chk_is_rough.Name, "PELDETRO_FRONT_015", "Rohbau"));
            RSC_MAP.Add(new CtrlResourceItem(chk_is_profil_hide.Name, "PELDETRO_FRONT_CS_003", "Profile verdeckt"));
            RSC_MAP.Add(new CtrlResourceItem(gb_transom5.Name, "PELDETRO_FRONT_132", "T-Stoß"));
            RSC_MAP.Add(new CtrlResourceItem(chk_transom_equal2.Name, "PELDETRO_FRONT_019", "Alle gleich"));
            // The Stoßfuge labels of both joint groups use 038.
            RSC_MAP.Add(new CtrlResourceItem(lbl_transom2.Name, "PELDETRO_FRONT_038", "Stoßfuge"));
            RSC_MAP.Add(new CtrlResourceItem(gb_mullion4.Name, "PELDETRO_FRONT_133", "I-Stoß"));
            RSC_MAP.Add(new CtrlResourceItem(chk_mullion_equal2.Name, "PELDETRO_FRONT_019", "Alle gleich"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_mullion2.Name, "PELDETRO_FRONT_038", "Stoßfuge"));
            RSC_MAP.Add(new CtrlResourceItem("btn_dim", "PELDETRO_FRONT_049", "Bemaßung"));
            // This key and the style label's key come from the DIM and DCL families, not from
            // PELDETRO_FRONT. Their texts must be looked up under those prefixes.
            RSC_MAP.Add(new CtrlResourceItem(lbl_dimtxt.Name, "PELDETRO_DIM_256", "Texthöhe eff."));
            RSC_MAP.Add(new CtrlResourceItem(lbl_style.Name, "PELDETRO_DCL_INIT_111", "Bemaßungsstil"));            
            RSC_MAP.Add(new CtrlResourceItem(chk_dim_axis.Name, "PELDETRO_FRONT_031", "Achsen"));
            RSC_MAP.Add(new CtrlResourceItem(chk_dim_width.Name, "PELDETRO_FRONT_051", "Profilbreite"));
            RSC_MAP.Add(new CtrlResourceItem(chk_dim_dlo.Name, "PELDETRO_FRONT_052", "Lichtmaß"));
            RSC_MAP.Add(new CtrlResourceItem(chk_dim_ro.Name, "PELDETRO_FRONT_053", "Rohmaß"));
            RSC_MAP.Add(new CtrlResourceItem(chk_dim_frame.Name, "PELDETRO_FRONT_054", "Aussenmaß"));
            RSC_MAP.Add(new CtrlResourceItem(chk_dim_axro.Name, "PELDETRO_FRONT_055", "Achse --> Rohmaß"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_suff.Name, "PELDETRO_FRONT_056", "Suffix"));
            // The "\\..." suffix works like "\\ <": a backslash, then the extra text that the
            // default also ends with.
            RSC_MAP.Add(new CtrlResourceItem(btn_dim_prop.Name, "PELDETRO_FRONT_CS_025\\...", "Einstellungen..."));
            RSC_MAP.Add(new CtrlResourceItem("btn_ldr", "PELDETRO_FRONT_057", "Beschriftung"));
            RSC_MAP.Add(new CtrlResourceItem(chk_ldr_panel.Name, "PELDETRO_FRONT_044", "Füllung"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_tag.Name, "PELDETRO_FRONT_CS_020", "Kennung"));
            RSC_MAP.Add(new CtrlResourceItem(gb_range.Name, "PELDETRO_FRONT_CS_022", "Bereich"));
            RSC_MAP.Add(new CtrlResourceItem(radio_infill.Name, "PELDETRO_FRONT_CS_023", "Füllung"));
            RSC_MAP.Add(new CtrlResourceItem(radio_elev.Name, "PELDETRO_FRONT_CS_024", "Fassade"));
            RSC_MAP.Add(new CtrlResourceItem(chk_ldr_splice.Name, "PELDETRO_FRONT_059", "Pfostenstoß"));

            // Tab:Admin
            RSC_MAP.Add(new CtrlResourceItem(tab_admin.Name, "PELDETRO_FRONT_005", "Verwaltung"));
            RSC_MAP.Add(new CtrlResourceItem(gb_prop.Name, "PELDETRO_FRONT_062", "Eigenschaften"));
            RSC_MAP.Add(new CtrlResourceItem(lbl100.Name, "PELDETRO_FRONT_060", "Name"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_folder.Name, "PELDETRO_FRONT_063", "Ordner"));
            // The admin tab takes several keys from the DCL_BGR family, with the "\\..." and "\\
            // <" suffixes as above.
            RSC_MAP.Add(new CtrlResourceItem(lbl_label.Name, "PELDETRO_DCL_BGR_007", "Bezeichnung"));
            RSC_MAP.Add(new CtrlResourceItem(orderBtn.Name, "PELDETRO_DCL_BGR_008\\...", "Artikel..."));
            RSC_MAP.Add(new CtrlResourceItem(btn_restore.Name, "PELDETRO_DCL_BGR_003\\...", "Holen..."));
            RSC_MAP.Add(new CtrlResourceItem(btn_save.Name, "PELDETRO_DCL_BGR_004\\...", "Speichern..."));
            RSC_MAP.Add(new CtrlResourceItem(btn_object.Name, "PELDETRO_DCL_BGR_297\\ <", "Objekt <"));
            RSC_MAP.Add(new CtrlResourceItem(btn_preset.Name, "PELDETRO_FRONT_061", "Als Vorgabe"));
            RSC_MAP.Add(new CtrlResourceItem(btn_preset_rem.Name, "PELDETRO_FRONT_CS_021", "Vorgabe entfernen"));

            // The reset button uses a key from the DCL_BLCH family.
            RSC_MAP.Add(new CtrlResourceItem(btn_reset.Name, "PELDETRO_DCL_BLCH_156", "Reset"));

            // Called once, after the map is complete, with the form's top-level control
            // collection.
            upd("RSC", this.Controls);
        }
        #endregion
        #region eventHandler
        /// <summary>
        /// Dispatches a click on the display image by the current front mode.
        /// </summary>
        private void displayImage1_MouseDown(object sender, MouseEventArgs e)
        {
            // Clicks with any other mouse button do nothing, and clickedPoint keeps its previous
            // value.
            if (e.Button == MouseButtons.Left)
            {
                // Saved before the mode is read, so the point is updated even when no mode
                // matches. X and Y are relative to the control that raised the event.
                clickedPoint = new Point(e.X, e.Y);

                // Starts empty, so if cfgGet leaves it unchanged no branch below matches and the
                // click only updates clickedPoint.
                string mode = "";
                CplNet.cfgGet(new[] { "*FRONT*", "MODE" }, ref mode);

                // The comparison is exact and case sensitive. "mullion" in lower case, for
                // example, matches nothing.
                if (mode == "MULLION")
                {
                    // Each branch returns at once, so one click runs at most one action.
                    ath_front_mullion_action("img");
                    return;
                }

                if (mode == "TRANSOM")
                {
                    ath_front_transom_action("img");
                    return;
                }

                // For FIELD a different action prefix is called than for the two modes above,
                // still with the source word "img".
                if (mode == "FIELD")
                {
                    peldetro_front_field_action("img");
                    return;
                }

            }
        }


        

        /// <summary>
        /// Closes the dialog with a result code that the caller can tell apart from other exits.
        /// </summary>
        private void frontPlusBtn_Click(object sender, EventArgs e)
        {
            // Set before Close, so the value is already in place while the form closes.
            m_ret = 2;

            Close();
            
        }
        #endregion
        #region keyHandler
        /// <summary>
        /// Each handler below passes a fixed command word to peldetro_front_main_action0. Popup
        /// button clicks send a plain word such as "gap", and check box changes send the same word
        /// with the prefix "is_".
        /// </summary>
        private void peldetroModalPopup2_InternalButton_Click(object sender, EventArgs e)
        {
            peldetro_front_main_action0("rough");
        }

        private void peldetroModalPopup1_InternalButton_Click(object sender, EventArgs e)
        {
            peldetro_front_main_action0("div");
        }

        private void peldetroModalPopup_Check1_InternalButton_Click(object sender, EventArgs e)
        {
            peldetro_front_main_action0("gap");
        }

        private void peldetroModalPopup_Check8_InternalButton_Click(object sender, EventArgs e)
        {
            peldetro_front_main_action0("receptor");
        }

        private void peldetroModalPopup_Check2_InternalButton_Click(object sender, EventArgs e)
        {
            peldetro_front_main_action0("splice");
        }

        /// <summary>
        /// Runs on every change of the check state, in either direction, and sends the same
        /// "is_gap" word each time.
        /// </summary>
        private void peldetroModalPopup_Check1_InternalCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            peldetro_front_main_action0("is_gap");
        }

        private void peldetroModalPopup_Check2_InternalCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            peldetro_front_main_action0("is_splice");
        }

        /// <summary>
        /// The receptor popup, like gap and splice, has both a button word and an "is_" check box
        /// word.
        /// </summary>
        private void peldetroModalPopup_Check8_InternalCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            peldetro_front_main_action0("is_receptor");
        }

        #endregion

    }
}
