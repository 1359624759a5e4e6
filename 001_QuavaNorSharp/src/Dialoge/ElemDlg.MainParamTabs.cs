/*
 * Fills and handles the element dialog's main tab, parameter tab and profile popups, all driven by
 * the "*ELEM*" configuration tree read through Main.cfgGet. Each defaults method reads STACK (the
 * selected tree path), resolves it to a field and that field's OBJ, then sets control values and
 * enabled states from the field data and the "*ATH_ELEM*" entry for that object. The action
 * handlers write edited values back and call the matching defaults method again to redraw the
 * controls. The main and parameter defaults methods set m_defaults_is_running while they run, and
 * both action handlers return early while it is set, so control changes made by code are not
 * treated as user edits.
 */
using System;
using System.Windows.Forms;
using Cpl_Net;
using PRIBEREN.Model;
using NetBase.Views;

namespace QuavaNorSharp.Dialoge
  {
  public partial class ElemDlg : QuavaNorSharp.Basics.CplForm
    {
    /// <summary>
    /// Rebuilds the main tab from the current configuration: object list, field combo, view radios,
    /// variant combo, frame and symbol checks, cut radios, the calculation message and the preview
    /// image.
    /// </summary>
    private void ath_elem_main_defaults ()
      {
      m_defaults_is_running = true;

      var list_empty = new object [] {};
      var key = new DataKey ();

      cpl_elem_field_purge ();

      string axis_id = "ELEVATION";

      // A missing "*ELEM*" node is replaced by an empty item, so every get below keeps its initial
      // value: empty arrays and strings and a null view.
      var root = Main.cfgGet ("*ELEM*");
      if (root == null)
        root = new DataItem ();

      string [] frm_lst = new string [] {};
      root.get ("FRM_LST", ref frm_lst);
      
      string [] fld_lst = new string [] {};
      root.get ("FLD_LST", ref fld_lst);
      
      string part_frame = "";
      root.get ("PART_FRAME", ref part_frame);
      
      string part_sash = "";
      root.get ("PART_SASH", ref part_sash);
      
      string part_symbol = "";
      root.get ("PART_SYMBOL", ref part_symbol);

      int? view = null;
      root.get ("VIEW", ref view);

      key = new DataKey ();
      key.set ("TREE");

      var trees = root.get (key) as DataItem;

      string [] stack = new string [] {};
      root.get ("STACK", ref stack);

      // obj_keys maps each tree path (a string array) to its field name, built from the TREE
      // subtree starting at the empty path.
      var obj_keys = cpl_elem_tree_obj (trees, new string [] {}, new QuavaNorSharp.Basics.CplMap_Unsorted <string [], string> ());

      string field = "";

      // If the current stack is not a key of the map, field stays "" and the first branch below
      // treats the selection as having no field.
      int ix_field = obj_keys.IndexOfKey (stack);
      if (ix_field != -1)
        field = obj_keys.Values [ix_field];

      var field_data = cpl_elem_field_data (field);

      string cut = "";
      string obj = "";

      // Three cases for the field combo list. No field: obj stays empty and a blank entry is
      // prepended, which is shown as "not assigned". Field equal to the key cpl.lst_key builds
      // from stack with a backslash separator: frame objects use FRM_LST without a blank entry,
      // others get a blank entry first. Any other field gets a blank entry only when the stack is
      // deeper than one level and there is more than one choice.
      if (field == "")
        {
        obj = "";
        fld_lst = QuavaNorSharp.Basics.CplArray.InsertAt (fld_lst, 0, "");
        }

      else if (field == cpl.lst_key (stack, "\\"))
        {
        root.get (new object [] {"FIELD", field, "OBJ"}, ref obj);

        string ent_type = "";
        Main.cfgGet (new object [] {"*ATH_ELEM*", axis_id, obj, "", "TYPE"}, ref ent_type);

        fld_lst = ent_type == "FRAME" ? frm_lst : fld_lst;

        if (ent_type != "FRAME")

          fld_lst = QuavaNorSharp.Basics.CplArray.InsertAt (fld_lst, 0, "");

        // If obj is not offered, the list shrinks to obj alone, which later disables cb_field
        // because that needs more than one entry.
        if (QuavaNorSharp.Basics.CplArray.IndexOf (fld_lst, obj) == -1)

          fld_lst = new string [] {obj};

        if (field_data != null)
          field_data.get (new object [] {"CUT", "CUT"}, ref cut);
        }

      else
        {
        root.get (new object [] {"FIELD", field, "OBJ"}, ref obj);
        string ent_type = "";
        Main.cfgGet (new object [] {"*ATH_ELEM*", axis_id, obj, "", "TYPE"}, ref ent_type);

        fld_lst = ent_type == "FRAME" ? frm_lst : fld_lst;

        if (QuavaNorSharp.Basics.CplArray.IndexOf (fld_lst, obj) == -1)
          fld_lst = new string [] {obj};

        if (stack.Length > 1 && fld_lst.Length > 1)
          fld_lst = QuavaNorSharp.Basics.CplArray.InsertAt (fld_lst, 0, "");

        if (field_data != null)
          field_data.get (new object [] {"CUT", "CUT"}, ref cut);
        }


      // The axis list comes from the object's AXIS node in "*ATH_ELEM*"; only if that gives no
      // keys is the field's own AXIS node in "*ELEM*" used. tab_axis is enabled only when one of
      // them has keys.
      var items = Main.cfgGet (new object [] {"*ATH_ELEM*", axis_id, obj, "AXIS"});

      var list = new object [] {};

      if (items != null)
        items.getKeyList (ref list);

      if (list.Length == 0)
        {
        items = Main.cfgGet (new object [] {"*ELEM*", "FIELD", field, "AXIS"});

        list = new object [] {};

        if (items != null)
          items.getKeyList (ref list);
        }

      var parm_edit = 1;
      // f0 is true when PARM_EDIT is not configured (cfgGet returns false) or is non-zero; only an
      // explicit 0 turns parameter editing off, e.g. PARM_EDIT = 0 disables tab_param and the cut
      // controls below.
      bool f0 = !Main.cfgGet (new object [] {"*ATH_ELEM*", axis_id, obj, "", "PARM_EDIT"}, ref parm_edit) || parm_edit != 0;

      var f_frame = false;
      var f_symbol = false;
      var f_is_symbol = false;
      var symbolldxtag = "";


      if (field_data != null)
        {
        var d = 1;
        // IS_FRAME follows the same missing-means-true rule, and the frame flag also requires f0.
        f_frame = !field_data.get ("IS_FRAME", ref d) || d != 0;
        f_frame = f0 && f_frame;
        // A symbol exists only when SYMBOL is present and not "NIL"; IS_SYMBOL then defaults to
        // true but counts only if a symbol exists.
        if (field_data.get ("SYMBOL", ref symbolldxtag) && symbolldxtag != "NIL")
          {
          f_symbol = true;
          }
        d = 1;
        f_is_symbol = !field_data.get ("IS_SYMBOL", ref d) || d != 0;
        f_is_symbol = f_symbol && f_is_symbol;
        }


      lb_obj.Items.Clear ();

      var names = cpl_elem_tree_txt (root, obj_keys);

      foreach (var name in names)
        {
        lb_obj.Items.Add (name);
        }

      // The position of stack among the map keys is used as the list box index, so
      // cpl_elem_tree_txt must return the names in the same order as obj_keys.
      int? ix_obj = QuavaNorSharp.Basics.CplArray.IndexOf (obj_keys.Keys, stack);

      if (lb_obj.Items.Count > 0 && ix_obj != null && ix_obj >= 0 && ix_obj <= lb_obj.Items.Count)
        lb_obj.SelectedIndex = (int) ix_obj;


      cb_field.Items.Clear ();

      foreach (var f in fld_lst)
        {
        string s = "";
        if (f == "")
          {
          // The blank entry shows message ATH_DRAW_014 with its built-in fallback text; other
          // entries show the object's LABEL, passed through msgGet with itself as fallback.
          s = Cpl_Net.Main.msgGet ("ATH_DRAW_014", "nicht zugeordnet");

          }
        else
          {
          Main.cfgGet (new object [] {"*ATH_ELEM*", axis_id, f, "", "LABEL"}, ref s);
          }
        cb_field.Items.Add (Main.msgGet (s, s));
        }

      int? ix_fld = QuavaNorSharp.Basics.CplArray.IndexOf (fld_lst, obj);

      if (cb_field.Items.Count > 0 && ix_fld != null && ix_fld >= 0 && ix_fld <= cb_field.Items.Count)
        cb_field.SelectedIndex = (int) ix_fld;


      // View

      if (root.get ("VIEW", ref view) && view == 0)
        {
        radio_weather.Checked = true;
        radio_room.Checked = false;
        }
      else
        {
        radio_weather.Checked = false;
        radio_room.Checked = true;
        }


      // Variant keys come from cpl_elem_variants with the "" key removed. A stored VARIANT that is
      // not among them is replaced by the first key, or by "" when there are none; e.g. keys {"",
      // "V1", "V2"} with stored "X" give the list {V1, V2} and variant V1.
      var variant_trees = cpl_elem_variants (obj);

      var variant = "";
      if (field_data != null)
        field_data.get ("VARIANT", ref variant);

      list_empty = new object [] {};

      if (variant_trees != null)
        variant_trees.getKeyList (ref list_empty);

      list_empty = QuavaNorSharp.Basics.CplArray.Remove (list_empty, "");

      if (QuavaNorSharp.Basics.CplArray.IndexOf (list_empty, variant) == -1 && list_empty.Length != 0)
        variant = (string) list_empty [0];

      else if (QuavaNorSharp.Basics.CplArray.IndexOf (list_empty, variant) == -1 && list_empty.Length == 0)
        variant = "";

      cb_variant.Items.Clear ();

      // This loop only runs when variant_trees was non-null, since list_empty stays empty
      // otherwise.
      foreach (string v in list_empty)
        {
        string s = "";
        variant_trees.get (new object [] {v, "LABEL"}, ref s);
        cb_variant.Items.Add (Main.msgGet (s, s));
        }

      // The variant combo is usable only when a variant was resolved.
      if (variant.Length > 0)
        {
        cb_variant.Enabled = true;

        int? i_ = QuavaNorSharp.Basics.CplArray.IndexOf (list_empty, variant);

        if (cb_variant.Items.Count > 0 && i_ != null && i_ >= 0 && i_ <= cb_variant.Items.Count)
          cb_variant.SelectedIndex = (int) i_;
        }
      else
        cb_variant.Enabled = false;







      chk_is_frame.Checked = f_frame;
      // The frame check is editable only when parameters are editable and an object is assigned;
      // the same condition gates the parameter tab and the cut controls below.
      chk_is_frame.Enabled = f0 && obj != "" ? true : false;

      chk_is_symbol.Checked = f_is_symbol;
      chk_is_symbol.Enabled = f_symbol;



      if (f0 && obj != "")
        {
        tab_param.Enabled = true;
        foreach (var c in new Control [] {radio_fld_g, radio_fld_v, radio_fld_h, btn_fld_cut})
          c.Enabled = true;
        }
      else
        {
        tab_param.Enabled = false;
        foreach (var c in new Control [] {radio_fld_g, radio_fld_v, radio_fld_h, btn_fld_cut})
          c.Enabled = false;
        }

      cb_field.Enabled = fld_lst.Length > 1 ? true : false;

      // The mixed-cut radio stays disabled, so it only displays the state set below and cannot be
      // chosen by the user.
      radio_fld_var.Enabled = false;

      items = null;
      key = new DataKey ();
      key.set ("CUT");

      if (field_data != null)
        items = field_data.get (key);


      // With no field the cut radios are left as they were. Differing cuts select the mixed radio;
      // otherwise CUT/CUT picks G, H or V, and any other value also leaves the radios unchanged.
      if (field == "")
        {
        }
      else if (!cpl_elem_cut_equal (items))
        {
        radio_fld_g.Checked = false;
        radio_fld_h.Checked = false;
        radio_fld_v.Checked = false;
        radio_fld_var.Checked = true;
        }
      else if (cut == "G")
        {
        radio_fld_g.Checked = true;
        radio_fld_h.Checked = false;
        radio_fld_v.Checked = false;
        radio_fld_var.Checked = false;
        }
      else if (cut == "H")
        {
        radio_fld_g.Checked = false;
        radio_fld_h.Checked = true;
        radio_fld_v.Checked = false;
        radio_fld_var.Checked = false;
        }
      else if (cut == "V")
        {
        radio_fld_g.Checked = false;
        radio_fld_h.Checked = false;
        radio_fld_v.Checked = true;
        radio_fld_var.Checked = false;
        }


      var r1 = new DataItem ();
      var p1 = new Vertex3ArrayEx ();

      // Main.elemCalc runs on the whole "*ELEM*" tree; an ERROR of FRAME or FIELD reports that the
      // frame or sash profile width was corrected, anything else clears the message.
      Main.elemCalc (root, ref r1, ref p1);

      var error = "";
      r1.get ("ERROR", ref error);

      if (error == "FRAME")
        lbl_msg.Text = Cpl_Net.Main.msgGet("ATH_DRAW_015", "Profilbreite Rahmen korrigiert");
      
      else if (error == "FIELD")
        lbl_msg.Text = Cpl_Net.Main.msgGet("ATH_DRAW_016", "Profilbreite Flügel korrigiert");
      
      else
        lbl_msg.Text = "";


      tab_axis.Enabled = list.Length == 0 ? false : true;


      // Any stored MARK value checks chk_mark and marks the current stack as ACT in the image; in
      // both cases the stack is passed as FIELD only when no field was resolved.
      int? i = null;
      Main.cfgGet (new object [] {"*ELEM*", "MARK"}, ref i);
      if (i.HasValue)
        {
        chk_mark.Checked = true;
        var root_elem = new DataItem ();
        root_elem.set ("ACT", stack);
        if (field == "")
          {
          root_elem.set ("FIELD", stack);

          }
          cpl_dcl_image_elem (Main.cfgGet("*ELEM*"), root_elem);
        }
      else
        {
        chk_mark.Checked = false;
        var root_elem = new DataItem ();
        if (field == "")
          {
          root_elem.set ("FIELD", stack);
          }
          cpl_dcl_image_elem (Main.cfgGet ("*ELEM*"), root_elem);
        }

      m_defaults_is_running = false;    
      }

    /// <summary>
    /// Sets the parameter window title from the object's label and fills the congenial list,
    /// pruning the stored CONGENIAL list to objects that are still congenial.
    /// </summary>
    private void ath_elem_param_defaults0()
      {
      m_defaults_is_running = true;

      string axis = "ELEVATION";

      var root = Main.cfgGet ("*ELEM*");
      if (root == null)
        root = new DataItem ();

      int? view = null;
      root.get ("VIEW", ref view);

      var key = new DataKey ();
      key.set ("TREE");

      var trees = root.get (key) as DataItem;
      if (trees == null)
        trees = new DataItem ();

      var stack = new string [] {};
      root.get ("STACK", ref stack);

      var field = "";
      // The field name is stored under the stack path extended by an empty key; an empty stack
      // leaves field empty.
      if (stack != null && stack.Length != 0)
        trees.get (QuavaNorSharp.Basics.CplArray.Append (stack, ""), ref field);

      var obj = "";
      root.get (new object [] {"FIELD", field, "OBJ"}, ref obj);

      var fcs = ath_elem_cogenial_lst (obj);

      var label = "";
      Main.cfgGet(new object[] {"*ATH_ELEM*", axis, obj, "", "LABEL"}, ref label);

      // The stored list is rebuilt with obj last and each still-valid entry prepended; e.g. fcs
      // {A, B} and stored {B, X} give {B, obj}.
      var fcs_list = new string [] {obj};

      var fig_list = new string [] {};

      Main.cfgGet (new object [] {"*ELEM*", "CONGENIAL"}, ref fig_list);

      foreach (var f in fig_list)
        if (QuavaNorSharp.Basics.CplArray.Contains (fcs, f))
          fcs_list = QuavaNorSharp.Basics.CplArray.InsertAt (fcs_list, 0, f);

      Main.cfgSet (new object [] {"*ELEM*", "CONGENIAL"}, fcs_list);


      var title = Main.msgGet ("ATH_DCL_DRAW_022", "Parameter") + " " + Main.msgGet (label, label);
      setFormText ("", title);


      lb_cogenial.Items.Clear ();

      // List order is obj first, then fcs in order, so index 0 is always the object itself;
      // ath_elem_param_action and ath_elem_param_defaults index into this same order.
      foreach (var f in QuavaNorSharp.Basics.CplArray.InsertAt (fcs, 0, obj))
        {
        label = "";
        Main.cfgGet (new object [] {"*ATH_ELEM*", axis, f, "", "LABEL"}, ref label);
        lb_cogenial.Items.Add (Main.msgGet (label, label));
        }


      m_defaults_is_running = false;
      }

    /// <summary>
    /// Handles edits on the parameter tab; key names the control that changed. Value edits write
    /// into the field data and refresh the tab only when the value actually changed.
    /// </summary>
    private void ath_elem_param_action (string key)
      {
      if (m_defaults_is_running)
        return;

      // v_key and v_tx are parallel: the same index links a key to its text box, here and in
      // ath_elem_param_defaults, so both arrays must stay in step.
      var v_key = new string []
        {
        "b0", "b1", "b2", "b3", "b4",
        "vt", "depth",
        "fb0", "fb1", "fb2", "fb3", "fb4",
        };

      var v_tx = new QuavaNorSharp.Controls.cplTextBox []
        {
        tb_b0, tb_b1, tb_b2, tb_b3, tb_b4,
        tb_vt, tb_depth,
        tb_fb0, tb_fb1, tb_fb2, tb_fb3, tb_fb4,
        };

      string axis = "ELEVATION";

      var root = Main.cfgGet ("*ELEM*");
      if (root == null)
        root = new DataItem ();

      int? view = null;
      root.get ("VIEW", ref view);

      var key0 = new DataKey ();
      key0.set ("TREE");

      var trees = root.get (key0) as DataItem;
      if (trees == null)
        trees = new DataItem ();

      var stack = new string [] {};
      root.get ("STACK", ref stack);

      var field = "";
      if (stack != null && stack.Length != 0)
        trees.get (QuavaNorSharp.Basics.CplArray.Append (stack, ""), ref field);

      var obj = "";
      root.get (new object [] {"FIELD", field, "OBJ"}, ref obj);

      var fcs = ath_elem_cogenial_lst (obj);


      int? compound = null;
      Main.cfgGet (new object [] {"*ATH_ELEM*", axis, obj, "", "COMPOUND"}, ref compound);


      var field_data = cpl_elem_field_data (field);

      var f_b = cpl_elem_fb_equal ("B", field_data);

      var f_fb = cpl_elem_fb_equal ("FB", field_data);



      var val_keys = new DataItem ();


      // In view 1 keys map one to one; in any other view positions 2 and 4 swap, so tb_b2 edits B4
      // and tb_b4 edits B2, and likewise for FB.
      if (view == 1)
        {
        val_keys.set ("b0", "B0");
        val_keys.set ("b1", "B1");
        val_keys.set ("b2", "B2");
        val_keys.set ("b3", "B3");
        val_keys.set ("b4", "B4");

        val_keys.set ("depth", "DEPTH");
        val_keys.set ("vt", "VT");

        val_keys.set ("fb0", "FB0");
        val_keys.set ("fb1", "FB1");
        val_keys.set ("fb2", "FB2");
        val_keys.set ("fb3", "FB3");
        val_keys.set ("fb4", "FB4");
        }
      else
        {
        val_keys.set ("b0", "B0");
        val_keys.set ("b1", "B1");
        val_keys.set ("b2", "B4");
        val_keys.set ("b3", "B3");
        val_keys.set ("b4", "B2");

        val_keys.set ("fb0", "FB0");
        val_keys.set ("fb1", "FB1");
        val_keys.set ("fb2", "FB4");
        val_keys.set ("fb3", "FB3");
        val_keys.set ("fb4", "FB2");

        val_keys.set ("depth", "DEPTH");
        val_keys.set ("vt", "VT");
        }



      // v keeps the stored B0 and v1 starts from it before getVal reads the box. If B0 changed
      // while all widths were equal (f_b is computed before this write), B1 to B4 follow the new
      // value.
      if (key == "b0")
        {
        double v = 0.0;
        field_data.get ("B0", ref v);
        double v1 = v;

        tb_b0.getVal (ref v1);
        tb_b0.setVal (v1);
        cpl_elem_field_set (stack, new string [] {"B0"}, v1);

        if (v != v1 && f_b)
          {
          foreach (var k in new string [] {"B1", "B2", "B3", "B4"})
            cpl_elem_field_set (stack, new string [] {k}, v1);

          ath_elem_param_defaults ();
          }
        else if (v != v1)
          {
          ath_elem_param_defaults ();
          }
        }

      else if (key == "b_var")
        {
        // Unchecking resets B1 to B4 to the stored B0 and refreshes the tab, which recomputes
        // which width boxes are enabled.
        if (chk_b_var.Checked)
          {
          foreach (var c in new System.Windows.Forms.Control [] {tb_b1, tb_b2, tb_b3, tb_b4})
              c.Enabled = true;
          }
        else
          {
          double v = 0.0;
          field_data.get ("B0", ref v);

          foreach (var k in new string [] {"B1", "B2", "B3", "B4"})
            cpl_elem_field_set(stack, new string [] {k}, v);

          ath_elem_param_defaults ();
          }
        }

      else if (key == "fb0")
        {
        double v = 0.0;

        field_data.get ("FB0", ref v);

        double v1 = v;

        tb_fb0.getVal (ref v1);
        tb_fb0.setVal (v1);
        cpl_elem_field_set(stack, new string [] {"FB0"}, v1);

        if (v != v1 && f_fb)
          {
          foreach (var k in new string [] {"FB1", "FB2", "FB3", "FB4"})
            cpl_elem_field_set(stack, new string [] {k}, v1);

          ath_elem_param_defaults ();
          }

        else if (v != v1)
          {
          ath_elem_param_defaults ();
          }
        }

      else if (QuavaNorSharp.Basics.CplArray.Contains (v_key, key))
        {
        var key1 = "";
        val_keys.get (key, ref key1);

        double v = 0.0;

        field_data.get (key1, ref v);

        double v1 = v;

        int index1 = QuavaNorSharp.Basics.CplArray.IndexOf (v_key, key);

        v_tx [index1].getVal (ref v1);
        v_tx [index1].setVal (v1);

        cpl_elem_field_set(stack, new string [] {key1}, v1);

        if (v != v1)
          {
          ath_elem_param_defaults ();
          }
        }

      else if (key == "fb_var")
        {
        if (chk_fb_var.Checked)
          {
          foreach (var c in new System.Windows.Forms.Control [] {tb_fb1, tb_fb2, tb_fb3, tb_fb4})
              c.Enabled = true;
          }
        else
          {
          double v = 0.0;
          field_data.get ("FB0", ref v);

          foreach (var k in new string [] {"FB1", "FB2", "FB3", "FB4"})
            cpl_elem_field_set(stack, new string [] {k}, v);

          ath_elem_param_defaults ();
          }
        }


      else if (key == "cogenial")
        {
        string [] list = null;


        var ix = new int [lb_cogenial.SelectedIndices.Count];

        lb_cogenial.SelectedIndices.CopyTo (ix, 0);

        // Index 0 is the object itself and is forced into the selection; reselecting happens under
        // m_action_is_running.
        if (!QuavaNorSharp.Basics.CplArray.Contains (ix, 0))
          ix = QuavaNorSharp.Basics.CplArray.InsertAt (ix, 0, 0);

        lb_cogenial.SelectedItems.Clear ();

        m_action_is_running = true;

        foreach (var n in ix)
          lb_cogenial.SetSelected (n, true);

        m_action_is_running = false;


        // Each index is prepended, so the stored order is reversed with obj last; e.g. ix {0, 2}
        // with fcs {P, Q} gives {Q, obj}.
        foreach (var n in ix)
          list = QuavaNorSharp.Basics.CplArray.InsertAt (list, 0, QuavaNorSharp.Basics.CplArray.InsertAt (fcs, 0, obj) [n]);

        Main.cfgSet (new object [] {"*ELEM*", "CONGENIAL"}, list);
        }



      else if (key == "take")
        {
        // Applies the congenial selection, then redraws the preview with the current stack marked
        // as ACT.
        ath_elem_param_congenial();
        var root_new = new DataItem ();
        root_new.set ("ACT", stack);
        cpl_dcl_image_elem (Main.cfgGet("*ELEM*"), root_new);
        }
      }

    /// <summary>
    /// Refreshes the parameter text boxes, the "var" checks, the congenial selection and the
    /// preview from the current field data.
    /// </summary>
    private void ath_elem_param_defaults ()
      {
      var v_key = new string []
        {
        "b0", "b1", "b2", "b3", "b4",
        "vt", "depth",
        "fb0", "fb1", "fb2", "fb3", "fb4",
        };

      var v_tx = new QuavaNorSharp.Controls.cplTextBox []
        {
        tb_b0, tb_b1, tb_b2, tb_b3, tb_b4,
        tb_vt, tb_depth,
        tb_fb0, tb_fb1, tb_fb2, tb_fb3, tb_fb4,
        };

      m_defaults_is_running = true;


      string axis = "ELEVATION";

      var root = Main.cfgGet ("*ELEM*");
      if (root == null)
        root = new DataItem ();

      int? view = null;
      root.get ("VIEW", ref view);

      var key0 = new DataKey ();
      key0.set ("TREE");

      var trees = root.get (key0) as DataItem;
      if (trees == null)
        trees = new DataItem ();

      var stack = new string [] {};
      root.get ("STACK", ref stack);

      var field = "";
      if (stack != null && stack.Length != 0)
        trees.get (QuavaNorSharp.Basics.CplArray.Append (stack, ""), ref field);

      var obj = "";
      root.get (new object [] {"FIELD", field, "OBJ"}, ref obj);


      int? compound = null;
      Main.cfgGet (new object [] {"*ATH_ELEM*", axis, obj, "", "COMPOUND"}, ref compound);

      var field_data = cpl_elem_field_data (field);

      var f_b = cpl_elem_fb_equal ("B", field_data);
      var f_fb = cpl_elem_fb_equal ("FB", field_data);

      var fcs = ath_elem_cogenial_lst (obj);


      string [] fig_list = null;
      Main.cfgGet (new object [] {"*ELEM*", "CONGENIAL"}, ref fig_list);


      // Same rule as in the main tab: only PARM_EDIT = 0 disables editing.
      var i0 = 1;
      bool f0 = !Main.cfgGet (new object [] {"*ATH_ELEM*", axis, obj, "", "PARM_EDIT"}, ref i0) || i0 != 0;

      var val_keys = new DataItem ();

      if (view == 1)
        {
        val_keys.set ("b0", "B0");
        val_keys.set ("b1", "B1");
        val_keys.set ("b2", "B2");
        val_keys.set ("b3", "B3");
        val_keys.set ("b4", "B4");

        val_keys.set ("fb0", "FB0");
        val_keys.set ("fb1", "FB1");
        val_keys.set ("fb2", "FB2");
        val_keys.set ("fb3", "FB3");
        val_keys.set ("fb4", "FB4");

        val_keys.set ("depth", "DEPTH");
        val_keys.set ("vt", "VT");
        }
      else
        {
        val_keys.set ("b0", "B0");
        val_keys.set ("b1", "B1");
        val_keys.set ("b2", "B4");
        val_keys.set ("b3", "B3");
        val_keys.set ("b4", "B2");

        val_keys.set ("fb0", "FB0");
        val_keys.set ("fb1", "FB1");
        val_keys.set ("fb2", "FB4");
        val_keys.set ("fb3", "FB3");
        val_keys.set ("fb4", "FB2");

        val_keys.set ("depth", "DEPTH");
        val_keys.set ("vt", "VT");
        }

      if (f0)
        {
        var list = new object [] { };
        if (val_keys != null)
          val_keys.getKeyList (ref list);

        // Each text box shows its mapped field value, or 0.0 when field_data is null.
        foreach (string k in list)
          {
          var v_key1 = "";
          val_keys.get (k, ref v_key1);

          double v = 0.0;
          if (field_data != null)
            field_data.get (v_key1, ref v);

          var index1 = QuavaNorSharp.Basics.CplArray.IndexOf (v_key, k);
          v_tx [index1].setVal (v);
          }
        // A "var" check is ticked when the four extra widths differ from each other, and only then
        // are their boxes editable; B0, VT, DEPTH and FB0 stay editable whenever f0 holds.
        chk_b_var.Checked = f_b == true  ?  false : true;
        chk_fb_var.Checked = f_fb == true  ?  false : true;
        chk_b_var.Enabled = true;
        chk_fb_var.Enabled = true;
        btn_take.Enabled = true;

        foreach (var c in new QuavaNorSharp.Controls.cplTextBox [] {tb_b0, tb_vt, tb_depth, tb_fb0})
          c.Enabled = true;

        foreach (var c in new QuavaNorSharp.Controls.cplTextBox [] {tb_b1, tb_b2, tb_b3, tb_b4})
          c.Enabled = f_b == true  ?  false : true;

        foreach (var c in new QuavaNorSharp.Controls.cplTextBox [] {tb_fb1, tb_fb2, tb_fb3, tb_fb4})
          c.Enabled = f_fb == true  ?  false : true;


        // Restores the list box selection from the stored CONGENIAL names, located within the
        // obj-first list.
        foreach (var f in fig_list)
          {
          if (fcs != null && fcs.Length != 0 && QuavaNorSharp.Basics.CplArray.IndexOf (QuavaNorSharp.Basics.CplArray.InsertAt (fcs, 0, obj), f) != -1)
            {
            lb_cogenial.SetSelected (QuavaNorSharp.Basics.CplArray.IndexOf (QuavaNorSharp.Basics.CplArray.InsertAt (fcs, 0, obj), f), true);
            }
          }

        // The list is usable only when the object has at least one congenial object.
        lb_cogenial.Enabled = fcs == null || fcs.Length == 0 ? false : true;
        }
      else
        {
        // Without parameter editing every box is cleared and all parameter controls are disabled.
        foreach (var c in v_tx)
          {
          c.Text = "";
          c.Enabled = false;
          }

        chk_b_var.Checked = false;
        chk_b_var.Enabled = false;

        chk_fb_var.Checked = false;
        chk_fb_var.Enabled = false;

        lb_cogenial.Enabled = false;
        btn_take.Enabled = false;
        }

      lbl_msg.Text = "";


      var root_new = new DataItem ();
      root_new.set ("ACT", stack);
      // The preview uses the local root, which is an empty item when "*ELEM*" was missing.
      cpl_dcl_image_elem (root, root_new);


      m_defaults_is_running = false;
      }

    /// <summary>
    /// Toggles the profile mode for the pressed button: pressing the active mode's button again
    /// stores null, e.g. PR_MODE FRAME plus "profile_frame" clears it and closes the popups.
    /// </summary>
    void ath_elem_profile_action0 (string key)
      {
      if (m_defaults_is_running)
        return;

      var PR_mode = "";
      Main.cfgGet (new object [] {"*ELEM*", "PR_MODE"}, ref PR_mode);

      if (key == "profile_frame")
        {
        Main.cfgSet (new object [] {"*ELEM*", "PR_MODE"}, PR_mode == "FRAME" ? null : "FRAME");
        }
      else if (key == "profile_sash")
        {
        Main.cfgSet (new object [] {"*ELEM*", "PR_MODE"}, PR_mode == "SASH"  ? null : "SASH");
        }
      else if (key == "profile_infill")
        {
        Main.cfgSet (new object [] {"*ELEM*", "PR_MODE"}, PR_mode == "INFILL"  ? null : "INFILL");
        }


      ath_elem_defaults0();
      ath_elem_profile_defaults0();

      var f_image = false;

      // If the popup for the pressed button is now open its defaults are filled; otherwise the
      // default profile drawing is redrawn. Zooming to extents runs in every case.
      if (key == "profile_frame")
        {
        if (peldetroModalPopup1.InternalGroupBox.Visible)
          {
          ath_elem_profile_frame_defaults();
          }
        else
          f_image = true;
        }
      else if (key == "profile_sash")
        {
        if (peldetroModalPopup2.InternalGroupBox.Visible)
          {
          ath_elem_profile_sash_defaults ();
          }
        else
          f_image = true;
        }
      else if (key == "profile_infill")
        {
        if (peldetroModalPopup3.InternalGroupBox.Visible)
          {
          ath_elem_profile_infill_defaults ();
          }
        else
          f_image = true;
        }

      if (f_image)
        {
        displayImage1.gdx ().clear ();
        cpl_gdx_image_elem_profiles (displayImage1.gdx (), "default");
        }

      displayImage1.zoomExtents ();
      }

    /// <summary>
    /// Opens the popup matching the stored PR_MODE, or closes them all for an empty or unknown
    /// mode.
    /// </summary>
    void ath_elem_profile_defaults0()
      {
      var pr_mode = "";
      Main.cfgGet (new object [] {"*ELEM*", "PR_MODE"}, ref pr_mode);


      if (pr_mode == "FRAME")
        {
        peldetroFlowLayoutForPopup1.UpdateView(peldetroModalPopup1);
        }
      else if (pr_mode == "SASH")
        {
        peldetroFlowLayoutForPopup1.UpdateView (peldetroModalPopup2);
        }
      else if (pr_mode == "INFILL")
        {
        peldetroFlowLayoutForPopup1.UpdateView (peldetroModalPopup3);
        }
      else
        {
        peldetroFlowLayoutForPopup1.CloseAll ();
        }
      }
    }
  }
