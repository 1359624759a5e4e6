/*
 * Lets the user pick a block from the BLOCK table while a preview shows it. DlgInit collects the
 * block names, then defaults() refills the list, reads the chosen name from the "*BLK_SELECT*"
 * config key and draws that block. Picking a list entry stores the new name and runs defaults()
 * again.
 */
using System;
using QuavaNorSharp.Basics;
using Cpl_Net;

namespace QuavaNorSharp.Dialoge
{
  /// <summary>
  ///   Dialog zum Auswählen eines Blocks aus der BLOCK-Tabelle.
  /// </summary>
  public partial class DimBlkSelectDlg : CplForm
  {
    /// <summary>
    /// Block names in table order, so a list index equals an array index.
    /// </summary>
    private string[] _blks = new string[0];

    /// <summary>
    ///   Konstruktor, baut die Form auf.
    /// </summary>
    public DimBlkSelectDlg()
    {
      InitializeComponent();
    }

    /// <see cref="CplForm.DlgInit"/>
    public override void DlgInit()
    {
      setFormText("ATH_DCL_BVER_023", "Zeichnungsblock auswählen");
      m_helpTopic = "~_LEADER";
      m_bez = "BLKSELECT";
      setRscMAP();

      DataItem block;
      for (block = Main.tblNext("BLOCK", true); block != null && block.isDir(); block = Main.tblNext("BLOCK", false))
      {
        var bez = "";
        block.get(2, ref bez);
        // Names starting with "*" are left out of the list.
        if (bez.StartsWith("*")) continue;

        _blks = CplArray.Append(_blks, bez);
      }

      defaults();
    }

    private void setRscMAP()
    {
      RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
      RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));
      upd("RSC", Controls);
    }

    private void blkLb_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Setting SelectedIndex inside defaults() raises this event again, so the flag stops a loop.
      if (m_defaults_is_running) return;
      var blkSelect = _blks[blkLb.SelectedIndex];
      Main.cfgSet("*BLK_SELECT*", blkSelect);
      defaults();
    }

    private void defaults()
    {
      m_defaults_is_running = true;
      blkLb.Items.Clear();
      foreach (var a in _blks)
      {
        blkLb.Items.Add(a);
      }
      var blkSelect = "";
      Main.cfgGet("*BLK_SELECT*", ref blkSelect);
      // With no stored name, the first block becomes the selection and is saved.
      if (blkSelect == "" && _blks.Length > 0)
      {
        blkSelect = _blks[0];
        Main.cfgSet("*BLK_SELECT*", blkSelect);
      }
      
      if (blkSelect.Length > 0)
      {
        imgDp.gdx().clear();
        imgDp.gdx().AddDisplayList(Main.gdx_image_blk(blkSelect, new DtaFilePointer()));
        imgDp.zoomExtents();
        // A stored name that is not in the table gets no list selection, but it is still drawn.
        if (_blks.Length > 0 && CplArray.Contains(_blks, blkSelect))
        {
          blkLb.SelectedIndex = CplArray.IndexOf(_blks, blkSelect);
        }

        cplErrorMsg1.Visible = false;
      }
      else
      {
        // Reached only when no name is stored and the table gave no usable block.
        imgDp.Enabled = false;
        cplErrorMsg1.Visible = true;
        cplErrorMsg1.Text = Main.msgGet("ATH_DIM246", "Keine Blöcke gefunden");
      }

      m_defaults_is_running = false;
    }
  }
}
