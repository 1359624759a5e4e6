/*
 * Lets the user pick one order, offer or lot from lists held in the shared config under
 * "*RENUMBER*", and writes the pick back. The static entry method stores the level to list under
 * "*RENUMBER_LIST*"/"ITEM" and shows the dialog modally. If the dialog returns 1, it copies the
 * current pick "ACT" into the matching "*RENUMBER*" key. The defaults method rebuilds the labels
 * and the list from config every time it runs. The selection handler stores the clicked entry as
 * ACT and then calls defaults again. A flag raised during defaults makes the handler ignore the
 * list changes that defaults itself causes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QuavaNorSharp.Basics;
using Cpl_Net;
using QuavaNorSharp.Dialoge;

namespace SolriNia.Dialoge
{
  public class C3dRenumberListDlg : CplForm
  {
    #region Membervariablen der GUI
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label order_lbl;
    private System.Windows.Forms.Label offer_lbl;
    private System.Windows.Forms.Label item_lbl;
    private System.Windows.Forms.ListBox items_lb;
    private System.Windows.Forms.Label msg_lbl;
    private System.Windows.Forms.PictureBox error_pb;
    #endregion
    public C3dRenumberListDlg()
      : base()
    {
      // Konstruktor der Klasse
      InitializeComponent();

      m_isInitialized = true;
    }

    /// <summary>
    /// The list is filled only after the title, help topic, mapping name and button texts are set,
    /// so the first view already shows localized controls.
    /// </summary>
    public override void DlgInit()
    {
      // falls nötig, Titel vom Dlg per Resource holen
      setFormText("QUAVANOR3D_093", "Übersicht");


      // Name der Hilfedatei überschreiben, falls nötig

      m_helpTopic = "~_ST3D_RENUMBER";

      // bezeichung des Mappings setzen
      m_bez = "C3D_RENUMBER_LIST";

      // Controls lokalisieren
      setRscMAP();

      // alle schaltflächen angelegt, defaults setzen
      quavanor3d_renumber_list_defaults();
    }

    /// <summary>
    /// Registers a resource key and a German fallback text for the OK and Cancel buttons, then
    /// passes Controls to upd with "RSC".
    /// </summary>
    void setRscMAP()
    {
      // Schaltflächennamen setzen
      RSC_MAP.Add(new CtrlResourceItem(this.btn_OK.Name, "QUAVANOR3D_094", "Übernehmen"));
      RSC_MAP.Add(new CtrlResourceItem(this.btn_Cancel.Name, "DLG_002", "Abbrechen"));
      upd("RSC", Controls);
    }

    /// <summary>
    /// This handler also fires when defaults sets SelectedIndex in code; the flag check in the
    /// action method turns those calls into no-ops.
    /// </summary>
    void lb_items_SelectedIndexChanged(Object sender, EventArgs e)
    {
      // action für listbox
      quavanor3d_renumber_list_action("items");
    }

    void quavanor3d_renumber_list_action(string key)
    {
      // Without this guard, each selection made by defaults would call defaults again from inside
      // itself.
      if (m_defaults_is_running)
      {
        return;
      }

      // These reads and sorts repeat the ones in defaults, so a list index here points at the same
      // key that defaults put at that position.
      string item = "";
      Cpl_Net.Main.cfgGet(new string[] { "*RENUMBER_LIST*", "ITEM" }, ref item);
      string order = "";
      Cpl_Net.Main.cfgGet(new string[] { "*RENUMBER*", "ORDER" }, ref order);
      string offer = "";
      Cpl_Net.Main.cfgGet(new string[] { "*RENUMBER*", "OFFER" }, ref offer);
      string lot = "";
      Cpl_Net.Main.cfgGet(new string[] { "*RENUMBER*", "LOT" }, ref lot);
      DataItem referr = Cpl_Net.Main.cfgGet(new string[] { "*RENUMBER*", "REF" });
      object[] order_keys = new object[] { };
      if (referr != null)
      {
        referr.getKeyList(ref order_keys);
      }
      // Empty keys are dropped before sorting, so they never appear in the list and never shift
      // the index mapping.
      order_keys = CplArray.Remove(order_keys, "");
      Array.Sort(order_keys);
      object[] offer_keys = new object[] { };
      // Offers are the keys of the current order's entry in REF; if REF has no entry for that
      // order, the offer list stays empty.
      if (referr != null && referr.get(order) != null)
      {
        referr.get(order).getKeyList(ref offer_keys);
      }
      offer_keys = CplArray.Remove(offer_keys, "");
      Array.Sort(offer_keys);
      string[] lots = new string[] { };
      if (referr != null)
      {
        // Lots come from the path order / offer / "LOT" in REF as a string array.
        referr.get(new object[] { order, offer, "LOT" }, ref lots);
        Array.Sort(lots);
      }

      if (key == "items")
      {
        if (item == "ORDER")
        {
          int ind = items_lb.SelectedIndex;
          if (ind != -1)
          {
            // An index beyond the key array is ignored. For example, with sorted keys {"A1","B2"},
            // selecting index 1 stores ACT = "B2".
            if (ind < order_keys.Length)
            {
              string trg = (string)order_keys[ind];
              // Defaults runs after ACT is stored, so it reselects the entry and re-evaluates
              // whether OK is enabled.
              Cpl_Net.Main.cfgSet(new string[] { "*RENUMBER_LIST*", "ACT" }, trg);
              quavanor3d_renumber_list_defaults();
            }
          }
        }
        else if (item == "OFFER")
        {
          int ind = items_lb.SelectedIndex;
          if (ind != -1)
          {
            if (ind < offer_keys.Length)
            {
              string trg = (string)offer_keys[ind];
              Cpl_Net.Main.cfgSet(new string[] { "*RENUMBER_LIST*", "ACT" }, trg);
              quavanor3d_renumber_list_defaults();
            }
          }
        }
        else if (item == "LOT")
        {
          int ind = items_lb.SelectedIndex;
          if (ind != -1)
          {
            if (ind < lots.Length)
            {
              string trg = lots[ind];
              Cpl_Net.Main.cfgSet(new string[] { "*RENUMBER_LIST*", "ACT" }, trg);
              quavanor3d_renumber_list_defaults();
            }
          }
        }
      }
    }

    private void quavanor3d_renumber_list_defaults()
    {
      // Raised so the SelectedIndex assignments below do not re-enter the action method.
      m_defaults_is_running = true;

      string item = "";
      Cpl_Net.Main.cfgGet(new string[] { "*RENUMBER_LIST*", "ITEM" }, ref item);
      string order = "";
      Cpl_Net.Main.cfgGet(new string[] { "*RENUMBER*", "ORDER" }, ref order);
      string offer = "";
      Cpl_Net.Main.cfgGet(new string[] { "*RENUMBER*", "OFFER" }, ref offer);
      string lot = "";
      Cpl_Net.Main.cfgGet(new string[] { "*RENUMBER*", "LOT" }, ref lot);
      DataItem referr = Cpl_Net.Main.cfgGet(new string[] { "*RENUMBER*", "REF" });
      object[] order_keys = new object[] { };
      if (referr != null)
      {
        referr.getKeyList(ref order_keys);
      }
      order_keys = CplArray.Remove(order_keys, "");
      Array.Sort(order_keys);
      object[] offer_keys = new object[] { };
      if (referr != null && referr.get(order) != null)
      {
        referr.get(order).getKeyList(ref offer_keys);
      }
      offer_keys = CplArray.Remove(offer_keys, "");
      Array.Sort(offer_keys);
      string[] lots = new string[] { };
      if (referr != null)
      {
        referr.get(new object[] { order, offer, "LOT" }, ref lots);
        Array.Sort(lots);
      }

      string act = "";
      Cpl_Net.Main.cfgGet(new string[] { "*RENUMBER_LIST*", "ACT" }, ref act);
      // A stored ACT that is not in the current list falls back to the first sorted entry, or to
      // "" if the list is empty. For example, lots {"L1","L2"} with ACT "X" become ACT "L1".
      if (item == "ORDER")
      {
        if (!order_keys.Contains(act))
        {
          act = order_keys.Length > 0 ? (string)order_keys[0] : "";
        }
      }
      else if (item == "OFFER")
      {
        if (!offer_keys.Contains(act))
        {
          act = offer_keys.Length > 0 ? (string)offer_keys[0] : "";
        }
      }
      else if (item == "LOT")
      {
        if (!lots.Contains(act))
        {
          act = lots.Length > 0 ? lots[0] : "";
        }
      }
      // The checked ACT is written back so the static method reads a value that exists in the
      // list.
      Cpl_Net.Main.cfgSet(new string[] { "*RENUMBER_LIST*", "ACT" }, act);

      if (item == "ORDER")
      {
        order_lbl.Text = "";
        offer_lbl.Text = "";
        item_lbl.Text = Main.msgGet("QUAVANOR3D_091", "Auftrag");
        items_lb.Items.Clear();
        foreach (object ky in order_keys)
        {
          items_lb.Items.Add(ky);
        }
        if (act.Length > 0)
        {
          // The list was filled from the same sorted array, so ACT's index in the array is also
          // its row in the list box.
          int indx = order_keys.Contains(act) ? order_keys.IndexOf(act) : -1;
          if (indx != -1)
          {
            items_lb.SelectedIndex = indx;
          }
          // The list is enabled only when there is more than one choice. OK is enabled only when
          // ACT differs from the order already stored; for example, order "A1" with ACT "A1"
          // disables OK.
          items_lb.Enabled = order_keys.Length > 1;
          btn_OK.Enabled = !(order == act);
        }
        else
        {
          items_lb.Enabled = false;
          btn_OK.Enabled = false;
        }

        // no error
        error_pb.Visible = msg_lbl.Visible = false;
      }
      else if (item == "OFFER")
      {
        // At offer level, the current order is shown above the list as context.
        order_lbl.Text = Main.msgGet("QUAVANOR3D_091", "Auftrag") + ": " + order;
        offer_lbl.Text = "";
        item_lbl.Text = Main.msgGet("QUAVANOR3D_082", "Angebot");
        items_lb.Items.Clear();
        foreach (object ky in offer_keys)
        {
          items_lb.Items.Add(ky);
        }
        if (act.Length > 0)
        {
          int indx = offer_keys.Contains(act) ? offer_keys.IndexOf(act) : -1;
          if (indx != -1)
          {
            items_lb.SelectedIndex = indx;
          }
          items_lb.Enabled = offer_keys.Length > 1;
          btn_OK.Enabled = !(offer == act);
        }
        else
        {
          items_lb.Enabled = false;
          btn_OK.Enabled = false;
        }

        // no error
        error_pb.Visible = msg_lbl.Visible = false;
      }
      else if (item == "LOT")
      {
        // At lot level, both the current order and the current offer are shown as context.
        order_lbl.Text = Main.msgGet("QUAVANOR3D_091", "Auftrag") + ": " + order;
        offer_lbl.Text = Main.msgGet("QUAVANOR3D_082", "Angebot") + ": " + offer;
        item_lbl.Text = Main.msgGet("QUAVANOR3D_083", "Teilauftrag/Los");
        items_lb.Items.Clear();
        foreach (string ky in lots)
        {
          items_lb.Items.Add(ky);
        }
        if (act.Length > 0)
        {
          int indx = lots.Contains(act) ? lots.IndexOf(act) : -1;
          if (indx != -1)
          {
            items_lb.SelectedIndex = indx;
          }
          items_lb.Enabled = lots.Length > 1;
          btn_OK.Enabled = !(lot == act);
        }
        else
        {
          items_lb.Enabled = false;
          btn_OK.Enabled = false;
        }

        // no error
        error_pb.Visible = msg_lbl.Visible = false;
      }

      // The flag is lowered only at the end, so user clicks from here on reach the action method.
      m_defaults_is_running = false;
    }

    /// <summary>
    /// m_ret is preset to 99. Only a value of 1 after the dialog closes counts as acceptance, and
    /// that same test is the return value.
    /// </summary>
    static public bool quavanor3d_renumber_list(string item)
    {
      Cpl_Net.Main.cfgSet(new string[] { "*RENUMBER_LIST*", "ITEM" }, item);

      C3dRenumberListDlg dlg = new C3dRenumberListDlg();
      dlg.m_ret = 99;
      dlg.ShowDialog();
      if (dlg.m_ret == 1)
      {
        string order = "";
        Cpl_Net.Main.cfgGet(new string[] { "*RENUMBER*", "ORDER" }, ref order);
        string offer = "";
        Cpl_Net.Main.cfgGet(new string[] { "*RENUMBER*", "OFFER" }, ref offer);
        string lot = "";
        Cpl_Net.Main.cfgGet(new string[] { "*RENUMBER*", "LOT" }, ref lot);
        DataItem referr = Cpl_Net.Main.cfgGet(new string[] { "*RENUMBER*", "REF" });

        int app = 0;
        // APP decides whether a recalculation follows. Only APP == 0 triggers C3dRenumberDlg's
        // recalc.
        Cpl_Net.Main.cfgGet(new string[] { "*RENUMBER*", "APP" }, ref app);

        string act = "";
        Cpl_Net.Main.cfgGet(new string[] { "*RENUMBER_LIST*", "ACT" }, ref act);
        if (item == "ORDER")
        {
          // The new order is stored first. Offers are then looked up under the new order.
          Cpl_Net.Main.cfgSet(new string[] { "*RENUMBER*", "ORDER" }, act);
          object[] offer_keys = new object[] { };
          // Offers are looked up under the newly stored order. A recalc runs only if that order
          // has at least one offer.
          if (referr != null && referr.get(act) != null)
          {
            referr.get(act).getKeyList(ref offer_keys);
          }
          // if app = unchecked and offer_keys.Length>0 then do the default recalc
          if (app == 0 && offer_keys.Length != 0)
          {
            C3dRenumberDlg.quavanor3d_renumber_recalc();
          }
        }
        else if (item == "OFFER")
        {
          Cpl_Net.Main.cfgSet(new string[] { "*RENUMBER*", "OFFER" }, act);
          object[] lot_keys = new object[] { };
          // Lots are looked up under the pair (current order, new offer). A recalc runs only if
          // that pair has keys.
          if (referr != null && referr.get(new object[] { order, act }) != null)
          {
            referr.get(new object[] { order, act }).getKeyList(ref lot_keys);
          }
          // if app = unchecked and lot_keys.Length>0 then do the default recalc
          if (app == 0 && lot_keys.Length != 0)
          {
            C3dRenumberDlg.quavanor3d_renumber_recalc();
          }
        }
        else if (item == "LOT")
        {
          // A new lot is only stored, with no recalc.
          Cpl_Net.Main.cfgSet(new string[] { "*RENUMBER*", "LOT" }, act);
        }
      }
      return dlg.m_ret == 1;
    }


    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Vom Windows Form-Designer generierter Code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(C3dRenumberListDlg));
      this.order_lbl = new System.Windows.Forms.Label();
      this.offer_lbl = new System.Windows.Forms.Label();
      this.item_lbl = new System.Windows.Forms.Label();
      this.items_lb = new System.Windows.Forms.ListBox();
      this.msg_lbl = new System.Windows.Forms.Label();
      this.error_pb = new System.Windows.Forms.PictureBox();
      panel4.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.error_pb)).BeginInit();
      this.SuspendLayout();
      // 
      // panel4
      // 
      panel4.Location = new System.Drawing.Point(50, 291);
      panel4.Size = new System.Drawing.Size(254, 24);
      panel4.TabIndex = 0;
      // 
      // btn_OK
      // 
      this.btn_OK.Size = new System.Drawing.Size(99, 23);
      this.btn_OK.Text = "Übernehmen";
      // 
      // btn_Cancel
      // 
      this.btn_Cancel.Location = new System.Drawing.Point(102, 1);
      // 
      // btn_Help
      // 
      this.btn_Help.Location = new System.Drawing.Point(179, 1);
      // 
      // order_lbl
      // 
      this.order_lbl.AutoSize = true;
      this.order_lbl.Location = new System.Drawing.Point(12, 9);
      this.order_lbl.Name = "order_lbl";
      this.order_lbl.Size = new System.Drawing.Size(41, 13);
      this.order_lbl.TabIndex = 1;
      this.order_lbl.Text = "Auftrag";
      // 
      // offer_lbl
      // 
      this.offer_lbl.AutoSize = true;
      this.offer_lbl.Location = new System.Drawing.Point(12, 32);
      this.offer_lbl.Name = "offer_lbl";
      this.offer_lbl.Size = new System.Drawing.Size(47, 13);
      this.offer_lbl.TabIndex = 2;
      this.offer_lbl.Text = "Angebot";
      // 
      // item_lbl
      // 
      this.item_lbl.AutoSize = true;
      this.item_lbl.Location = new System.Drawing.Point(12, 67);
      this.item_lbl.Name = "item_lbl";
      this.item_lbl.Size = new System.Drawing.Size(26, 13);
      this.item_lbl.TabIndex = 3;
      this.item_lbl.Text = "item";
      // 
      // items_lb
      // 
      this.items_lb.FormattingEnabled = true;
      this.items_lb.Location = new System.Drawing.Point(12, 85);
      this.items_lb.Name = "items_lb";
      this.items_lb.Size = new System.Drawing.Size(336, 173);
      this.items_lb.TabIndex = 4;
      this.items_lb.SelectedIndexChanged += new System.EventHandler(this.lb_items_SelectedIndexChanged);
      // 
      // msg_lbl
      // 
      this.msg_lbl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.msg_lbl.AutoSize = true;
      this.msg_lbl.Location = new System.Drawing.Point(35, 264);
      this.msg_lbl.Name = "msg_lbl";
      this.msg_lbl.Size = new System.Drawing.Size(26, 13);
      this.msg_lbl.TabIndex = 24;
      this.msg_lbl.Tag = "";
      this.msg_lbl.Text = "msg";
      // 
      // error_pb
      // 
      this.error_pb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.error_pb.BackColor = System.Drawing.Color.Transparent;
      this.error_pb.Image = global::QuavaNorSharp.Properties.Resources.Attention;
      this.error_pb.Location = new System.Drawing.Point(12, 264);
      this.error_pb.Name = "error_pb";
      this.error_pb.Size = new System.Drawing.Size(14, 14);
      this.error_pb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.error_pb.TabIndex = 25;
      this.error_pb.TabStop = false;
      // 
      // QuavaNor3dRenumberListDlg
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(355, 322);
      this.Controls.Add(this.msg_lbl);
      this.Controls.Add(this.error_pb);
      this.Controls.Add(this.items_lb);
      this.Controls.Add(this.item_lbl);
      this.Controls.Add(this.offer_lbl);
      this.Controls.Add(this.order_lbl);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "QuavaNor3dRenumberListDlg";
      this.Text = "Übersicht";
      this.Controls.SetChildIndex(this.order_lbl, 0);
      this.Controls.SetChildIndex(this.offer_lbl, 0);
      this.Controls.SetChildIndex(this.item_lbl, 0);
      this.Controls.SetChildIndex(this.items_lb, 0);
      this.Controls.SetChildIndex(panel4, 0);
      this.Controls.SetChildIndex(this.error_pb, 0);
      this.Controls.SetChildIndex(this.msg_lbl, 0);
      panel4.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.error_pb)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
  }
}
