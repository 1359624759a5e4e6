/*
 * Builds a tree view of a project's structure from data files, starting at _projectEname and
 * recursing into the child objects that BuildAdminDlg returns. Each structure node is recorded in
 * _map with its full path and a module count, and in _map2 with its object, path, name and kind.
 * Objects listed in _elevationBinds get child nodes for matching BIM entries, plus placeholder
 * nodes for the rest of their module count. After the build, DlgInit sums the counts per path
 * segment and appends them to node texts, greys the nodes and expands the tree. A drop rewrites
 * the _map2 entries of the moved nodes so they point at the target. The file also defines an
 * attribute that tags properties with a config path, and two classes that use it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using QuavaNorSharp;
using QuavaNorSharp.Basics;
using QuavaNorSharp.Controls;
using QuavaNorSharp.Dialoge;
using QuavaNorSharp.Properties;
using Cpl_Net;

namespace SolriNia.Dialoge
{
  public class TestForm : CplForm
  {
    #region Membervariablen der GUI

    // ! Wird vom Designer gebraucht

    private System.Windows.Forms.Label label1;
    private TestTreeView testTreeView1;
    private IContainer components;
    private ImageList imageList1;
    private Button add_btn;

    #endregion

    // **
    #region Aufhängepunkte für das Dialog generieren
    // **
    /// <summary>
    /// The key of the instance is the node of the treeview,
    /// the value of each instance is an array with the full path of the
    /// node and the number of the modules of the node
    /// </summary>
    private Dictionary<TreeNode, object[]> _map;
    /// <summary>
    /// Value layout: [0] owning Ename, [1] FullPath, [2] node name, [3] kind. The kind is "" for
    /// structure nodes, "BIM" for assigned modules and "NBR" for placeholders.
    /// </summary>
    private Dictionary<TreeNode, object[]> _map2;
    // **
    #endregion

    // **
    #region Treeview für das Dialog initialisieren
    // **

    /// <summary>
    /// Initialize the tree
    /// </summary>
    /// <param name="parentNode"></param>
    /// <param name="e0"></param>
    private void createTree(TreeNode parentNode, Ename e0)
    {
      // The pointer is opened and closed only when e0 is set; otherwise the default-constructed
      // pointer is queried for NAME.
      DtaFilePointer ep = new DtaFilePointer();
      if (!Ename.isNullOrEmpty(e0))
      {
        ep = DtaFilePointer.open(DtaType.POSITION, DtaFilePointer.kReadWrite, e0);
      }
      string name = "";

      ep.get("NAME", ref name);
      if (!Ename.isNullOrEmpty(e0))
      {
        DtaFilePointer.close(ref ep);
      }
      TreeNode myNewNode = new TreeNode();
      if (parentNode == null)
      {
        // Nodes without a parent become roots of the tree view; all others are added below their
        // parent.
        myNewNode = testTreeView1.Nodes.Add(name);
      }
      else
      {
        myNewNode = parentNode.Nodes.Add(name);
      }
      myNewNode.ImageIndex = myNewNode.SelectedImageIndex = itemImageIndex(e0);
      _map2.Add(myNewNode, new object[] { e0, myNewNode.FullPath, name, "" });

      int nbrotherModule = 0;
      int countbim = 0;

      // Module children are added only for objects contained in _elevationBinds; for other objects
      // the recorded count stays 0.
      if (_elevationBinds.Contains(e0))
      {
        // type DtaFilePointer
        DtaFilePointer _eTopEp = null;
        DtaFilePointer userData = null;

        if (!Ename.isNullOrEmpty(_elevationEname))
        {
          _eTopEp = DtaFilePointer.open(DtaType.POSITION, DtaFilePointer.kReadWrite, _elevationEname);
          userData = DtaFilePointer.open(DtaType.SYS, DtaFilePointer.kReadWrite, _elevationEname);
        }

        // know the Name of all modules to treat
        string moduleName = "";
        // The module name (CPOS) and module count (NBR) for e0 are read from the BUILD section of
        // the elevation data.
        _eTopEp.get(new object[] { "BUILD", e0, "CPOS" }, ref moduleName);
        _eTopEp.get(new object[] { "BUILD", e0, "NBR" }, ref nbrotherModule);
        // get all Ename of POSITION
        Ename[] obj = new Ename[] { };
        _eTopEp.get("BIM", ref obj);
        // Each BIM entry of the elevation is opened as a SYS file. It becomes a BIM child only if
        // its BUILD equals e0 and it has a CPOS.
        for (int i = 0; i < obj.Length; i++)
        {
          // go through all contents of BIM_LIST
          DtaFilePointer objEp = DtaFilePointer.open(DtaType.SYS, DtaFilePointer.kReadWrite, obj[i]);
          Ename indObj = new Ename();
          objEp.get("BUILD", ref indObj);
          // if it's matching with Ename we are looking for --> add in the tree
          if (e0.Equals(indObj))
          {
            string cpos = "";
            if (objEp.get("CPOS", ref cpos))
            {
              TreeNode mySecondNewNode = myNewNode.Nodes.Add(cpos);
              mySecondNewNode.ImageIndex = mySecondNewNode.SelectedImageIndex = (int)IMAGEINDEX.BIM;
              // decrement of the number of second module in the first module
              nbrotherModule -= 1;
              // increment of to get the number of modules in a module
              countbim += 1;
              _map2.Add(mySecondNewNode, new object[] { e0, mySecondNewNode.FullPath, cpos, "BIM" });
            }
          }
          if (objEp != null)
          {
            DtaFilePointer.close(ref objEp);
          }
        }
        // The remaining count becomes placeholder nodes. For example, NBR 5 with 2 matching BIM
        // entries gives 2 BIM nodes and 3 "NBR" nodes named moduleName.
        for (int i = 0; i < nbrotherModule; i++)
        {
          TreeNode mySecondNewNode = myNewNode.Nodes.Add(moduleName);
          mySecondNewNode.ImageIndex = mySecondNewNode.SelectedImageIndex = (int)IMAGEINDEX.AI;
          _map2.Add(mySecondNewNode, new object[] { e0, mySecondNewNode.FullPath, moduleName, "NBR" });
        }
        if (_eTopEp != null)
        {
          DtaFilePointer.close(ref _eTopEp);
        }

        if (userData != null)
        {
          DtaFilePointer.close(ref userData);
        }
      }
      // The stored count is the number of placeholders plus the number of BIM nodes; in the
      // example above that is 3 + 2 = 5.
      _map.Add(myNewNode, new object[] { myNewNode.FullPath, nbrotherModule + countbim });

      // next level, not only Modul_level
      Ename[] groups, lots;
      // Both child lists are merged and each child is built recursively, so the tree depth follows
      // the object structure.
      groups = BuildAdminDlg.cpl_build_obj_lots(e0);
      lots = BuildAdminDlg.cpl_build_obj_groups(e0);
      Ename[] childs = new Ename[] { };
      childs = childs.Append(groups);
      childs = childs.Append(lots);
      // recursive call through all the structure

      for (int i = 0; i < childs.Length; i++)
      {
        createTree(myNewNode, childs[i]);
      }
    }

    /// <summary>
    /// Image to display dependent to the type and if 'Illustrator' are available
    /// </summary>
    /// <param name="e"></param>
    /// <returns></returns>
    private int itemImageIndex(Ename e)
    {
      // A GUID marks a model node, whose icon depends on cpl.logi2ProjectAvailable. Otherwise TYPE
      // chooses the project, lot or group icon, and any other type gets index 0.
      DtaFilePointer ep = DtaFilePointer.open(DtaType.POSITION, DtaFilePointer.kReadWrite, e);
      string guid = "";
      bool isIllustratorGroup = ep.get("GUID", ref guid);
      string type = "";
      ep.get(new object[] { "", "TYPE" }, ref type);
      DtaFilePointer.close(ref ep);

      int idx = 0;
      if (isIllustratorGroup)
      {
        if (cpl.logi2ProjectAvailable(e))
          idx = (int)IMAGEINDEX.MODEL;
        else
          idx = (int)IMAGEINDEX.MODEL2;
      }
      else if (type == "PROJECT")
        idx = (int)IMAGEINDEX.PROJECT;
      else if (type == "LOT")
        idx = (int)IMAGEINDEX.LOT;
      else if (type == "GROUP")
        idx = (int)IMAGEINDEX.GROUP;
      return idx;
    }

    /// <summary>
    /// keep track of the count of formwork of each module in the
    /// corresponding node
    /// </summary>
    private void TreeNodeCountInfo()
    {
      // Each _map count is added to every segment of that node's full path. For example, "P.L1.G1"
      // with 3 and "P.L1" with 0 give P=3, L1=3, G1=3. Segments are keyed by text alone, so nodes
      // with the same text share one total.
      CplMap<string, int> hStaticCount = new CplMap<string, int>();
      foreach (object[] keyVal in _map.Values)
      {
        string path = (string)keyVal[0];
        int count = (int)keyVal[1];
        // Splitting on "." relies on DlgInit setting PathSeparator to "." before the tree is
        // built.
        string[] pathSplit = path.Split(".".ToCharArray());
        // when the loop through the path start to search by the top, we want to
        // have the count by a higher node in the tree
        for (int i = pathSplit.Length - 1; i >= 0; i--)
        {
          string str = pathSplit[i];
          if (hStaticCount.Keys.Contains(str))
          {
            hStaticCount[str] = hStaticCount[str] + count;
          }
          else
          {
            hStaticCount[str] = count;
          }
        }
      }
      // Texts are changed only after all sums are done, so the appended " (n)" never affects the
      // segment matching above.
      foreach (string key in hStaticCount.Keys)
      {
        foreach (TreeNode node in _map.Keys)
        {
          if (node.Text == key)
          {
            node.Text = node.Text + " (" + hStaticCount[key].ToString() + ")";
          }
        }
      }
    }
    // **
    #endregion

    public Ename _projectEname = new Ename();
    public Ename _elevationEname = new Ename();
    public object[] _elevationBinds = new object[] { };

    private void testTreeView1_DragDrop(object sender, DragEventArgs e)
    {
      // The target node and the nodes being moved come from TestTreeView. Both must already have
      // _map2 entries, or the dictionary lookups throw.
      TreeNode target_node = testTreeView1._targetNode;
      object[] targ = _map2[target_node];
      Ename new_e = (Ename)targ[0];
      string newPath = (string)targ[1];

      foreach (TreeNode i in testTreeView1._nodesToChange)
      {
        object[] old = _map2[i];
        Ename old_e = (Ename)old[0];
        string oldPath = (string)old[1];
        string name = (string)old[2];
        string type = (string)old[3];
        // A placeholder gets a new position name from Main.buildPositionNew and is re-tagged as
        // "BIM" before it is moved.
        if (type == "NBR")
        {
          Main.buildPositionNew(ref name, _projectEname, "ELEVATION");
          old[3] = "BIM";
        }
        // do the move/copy instruction
        old[0] = new_e;
        // The moved node takes the target's Ename, and its path becomes the target path plus "."
        // plus its name. For example, target "P.L1" and name "M3" give "P.L1.M3".
        old[1] = newPath + "." + name;
        old[2] = name;
        _map2[i] = old;
      }
      // update the view for the target node
      this.updateTreeNodeText(target_node);
    }

    #region Metods
    private void updateTreeNodeText(TreeNode target)
    {
    }
    #endregion

    /// <summary>
    /// Nodes choose images by their position in imageList1, so the order of these Adds decides
    /// which picture each IMAGEINDEX value shows.
    /// </summary>
    public TestForm()
      : base()
    {
      // Konstruktor der Klasse
      InitializeComponent();

      // initialize image ilst for testtree
      imageList1.Images.Add(Resources.Empty);
      imageList1.Images.Add(Resources.Logikal);
      imageList1.Images.Add(Resources.Logikal2);
      imageList1.Images.Add(Resources.Project_main);
      imageList1.Images.Add(Resources.Project_part);
      imageList1.Images.Add(Resources.Pos_group);
      imageList1.Images.Add(Resources.AI_Object);
      imageList1.Images.Add(Resources.AI_ObjectInDrw);
      testTreeView1.ImageList = imageList1;

      testTreeView1.ItemHeight += 5;
    }

    /// <summary>
    /// Both maps are recreated here, so the public Ename fields and _elevationBinds must be set
    /// before DlgInit runs.
    /// </summary>
    public override void DlgInit()
    {
      // *
      // Aufhängepunkte für das Dialog generieren
      // *
      _map = new Dictionary<TreeNode, object[]>();
      _map2 = new Dictionary<TreeNode, object[]>();

      testTreeView1.PathSeparator = ".";
      // treeview initialisieren
      createTree(null, _projectEname);
        TreeNodeCountInfo();
        // alle betroffene Nodes zu dem Grau - Hintergrung ändern
        foreach ( TreeNode n in _map.Keys )
        {
        // Only structure nodes are in _map, so BIM and placeholder children are not added to the
        // disabled list.
        testTreeView1._DisabledNodes.Add(n);
        }
        testTreeView1.disableTreeNodes();
        testTreeView1.ExpandAll();
    }
    /// <summary>
    /// Walks CFront's public properties and reads the CfgMapper path and the property name of each
    /// tagged one.
    /// </summary>
    private void button1_Click(object sender, EventArgs e)
    {
      Type type = typeof(CFront);
      // iterate through the properties of the CFront class
      foreach (System.Reflection.PropertyInfo pinfo in type.GetProperties())
      {
        // but we need only those propertys, which have the attribute CfgMapper
        foreach (Object attribute in pinfo.GetCustomAttributes(true))
        {
          CfgMapperAttribute attr = attribute as CfgMapperAttribute;
          if (attr != null)
          {
            object[] section = attr.CfgPath;
          string property = pinfo.Name;
          }
        }
      }
    }

    private void add_btn_Click(object sender, EventArgs e)
    {
      // The tree is cleared and rebuilt from the project root only when the new-object dialog
      // returns true.
      if (BuildObjNewDlg.ath_build_obj_new())
      {
        testTreeView1.Nodes.Clear();
        createTree(null, _projectEname);
      }
    }

    private void btn_OK_Click_1(object sender, EventArgs e)
    {

    }

    private void testTreeView1_Validated(object sender, EventArgs e)
    {

    }

    private void testTreeView1_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {

    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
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
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestForm));
      this.label1 = new System.Windows.Forms.Label();
      this.testTreeView1 = new QuavaNorSharp.Controls.TestTreeView();
      this.imageList1 = new System.Windows.Forms.ImageList(this.components);
      this.add_btn = new System.Windows.Forms.Button();
      this.panel4.SuspendLayout();
      this.SuspendLayout();
      // 
      // panel4
      // 
      this.panel4.Location = new System.Drawing.Point(21, 457);
      this.panel4.Margin = new System.Windows.Forms.Padding(5);
      // 
      // btn_OK
      // 
      this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click_1);
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(19, 10);
      this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(176, 17);
      this.label1.TabIndex = 39;
      this.label1.Text = "Drag and Drop/ Multiselect";
      // 
      // testTreeView1
      // 
      this.testTreeView1.AllowDrop = true;
      this.testTreeView1.Location = new System.Drawing.Point(25, 37);
      this.testTreeView1.Margin = new System.Windows.Forms.Padding(4);
      this.testTreeView1.Name = "testTreeView1";
      this.testTreeView1.SelectedBackColor = System.Drawing.SystemColors.Highlight;
      this.testTreeView1.SelectedForeColor = System.Drawing.SystemColors.HighlightText;
      this.testTreeView1.SelectedNodes = ((System.Collections.Generic.List<System.Windows.Forms.TreeNode>)(resources.GetObject("testTreeView1.SelectedNodes")));
      this.testTreeView1.Size = new System.Drawing.Size(297, 374);
      this.testTreeView1.TabIndex = 42;
      this.testTreeView1.DragDrop += new System.Windows.Forms.DragEventHandler(this.testTreeView1_DragDrop);
      this.testTreeView1.Validating += new System.ComponentModel.CancelEventHandler(this.testTreeView1_Validating);
      this.testTreeView1.Validated += new System.EventHandler(this.testTreeView1_Validated);
      // 
      // imageList1
      // 
      this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
      this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
      this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // add_btn
      // 
      this.add_btn.Location = new System.Drawing.Point(87, 420);
      this.add_btn.Margin = new System.Windows.Forms.Padding(4);
      this.add_btn.Name = "add_btn";
      this.add_btn.Size = new System.Drawing.Size(160, 28);
      this.add_btn.TabIndex = 43;
      this.add_btn.Text = "Hinzufügen...";
      this.add_btn.Click += new System.EventHandler(this.add_btn_Click);
      // 
      // TestForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
      this.ClientSize = new System.Drawing.Size(343, 495);
      this.Controls.Add(this.add_btn);
      this.Controls.Add(this.testTreeView1);
      this.Controls.Add(this.label1);
      this.Cursor = System.Windows.Forms.Cursors.Default;
      this.Margin = new System.Windows.Forms.Padding(5);
      this.Name = "TestForm";
      this.Text = "Testform";
      this.Controls.SetChildIndex(this.panel4, 0);
      this.Controls.SetChildIndex(this.label1, 0);
      this.Controls.SetChildIndex(this.testTreeView1, 0);
      this.Controls.SetChildIndex(this.add_btn, 0);
      this.panel4.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
  }


  /// <summary>
  /// One instance per property; it only stores the config path given to its constructor.
  /// </summary>
  [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
  public class CfgMapperAttribute : Attribute
  {
    #region CdbMapperAttribute Definition
    public object[] CfgPath
    {
      get { return _cfgPath; }
      set { _cfgPath = value; }
    }
    #endregion

    #region cfg member
    private object[] _cfgPath;
    #endregion


    public CfgMapperAttribute(object[] cfgPath)
    {
      CfgPath = cfgPath;
    }
  }

  public class CFront
  {
    /// <summary>
    /// Each tagged property names a config path under "*FRONT_TEST*" that has an empty second
    /// element.
    /// </summary>
    [CfgMapper(new object[] { "*FRONT_TEST*", "", "LABEL" })]
    public string Label
    {
      get { return _label; }
      set { _label = value; }
    }
    #region cfgFront member
    private string _label = "";
    private string _order = "";
    #endregion

    [CfgMapper(new object[] { "*FRONT_TEST*", "", "ORDER" })]
    public string Order
    {
      get { return _order; }
      set { _order = value; }
    }

    /// <summary>
    /// This array carries no CfgMapper attribute, so the reflection loop over CFront properties
    /// does not see it.
    /// </summary>
    public CPfosten[] _pfosten = new CPfosten[] { };

  }

  public class CPfosten
  {
    #region cfgPfosten member
    private string _label = "";
    private string _height = "";
    private string _width = "";
    #endregion

    /// <summary>
    /// These paths all contain the fixed index 1 under "MULLION".
    /// </summary>
    [CfgMapper(new object[] { "*FRONT_TEST*", "MULLION", 1, "LABEL" })]
    public string Label
    {
      get { return _label; }
      set { _label = value; }
    }

    [CfgMapper(new object[] { "*FRONT_TEST*", "MULLION", 1, "HEIGHT" })]
    public string Height
    {
      get { return _height; }
      set { _height = value; }
    }

    [CfgMapper(new object[] { "*FRONT_TEST*", "MULLION", 1, "WIDTH" })]
    public string Width
    {
      get { return _width; }
      set { _width = value; }
    }
  }
}
