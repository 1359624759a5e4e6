using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Cpl_Net;

namespace QuavaNorSharp.Controls
{
	/// <summary>
	/// Node of an AthObjectsTreeControl: Name is the object's (or folder's) key, Text the name
	/// followed by the object's label.
	/// </summary>
	public class AthTreeObject : TreeNode
	{
		/// <summary>
		/// How many other objects of the same library refer to this one.
		/// </summary>
		public int ReferencedByCount;

		public AthTreeObject(string name, string text) : base(text)
		{
			Name = name;
		}
	}

	/// <summary>
	/// An object of the drawing (its dictionary entry).
	/// </summary>
	public class AthDrwTreeObject : AthTreeObject
	{
		private Ename m_ename;

		public AthDrwTreeObject(string name, string text, Ename e) : base(name, text)
		{
			m_ename = e;
		}

		public Ename GetEname()
		{
			return m_ename;
		}
	}

	/// <summary>
	/// An object of the library loaded into the session (*OBJ_LIB*/type/LIB).
	/// </summary>
	public class AthLibTreeObject : AthTreeObject
	{
		public AthLibTreeObject(string name, string text) : base(name, text)
		{
		}
	}

	/// <summary>
	/// Tree of the library objects of one type: either those of the drawing (InitForDrawing, the
	/// type's dictionary, folders where the drawing keeps a folder tree, filtered by the subtype)
	/// or those of the library loaded into the session (InitForLibrary). A click on a node raises
	/// NodeClick; a node's name can be edited after treeViewEditable(true) and BeginEdit.
	/// </summary>
	public class AthObjectsTreeControl : TreeView
	{
		public event AthNodeClickEventHandler NodeClick;

		/// <summary>
		/// Name and label of the node being renamed: the label is hidden while the name is edited
		/// and put back afterwards.
		/// </summary>
		public string _tempName = "";
		public string _tempLabel = "";

		private AthTreeTypeEnum m_treeType = AthTreeTypeEnum.Drawing;
		private string m_libType = "";
		private string m_libSubType = "";
		private bool m_filter = false;

		public AthObjectsTreeControl()
		{
			HideSelection = false;
			PathSeparator = "\\";
			AfterSelect += new TreeViewEventHandler(AthObjectsTreeControl_AfterSelect);
			AfterLabelEdit += new NodeLabelEditEventHandler(AthObjectsTreeControl_AfterLabelEdit);
		}

		public string LibType
		{
			get { return m_libType; }
		}

		public string LibSubType
		{
			get { return m_libSubType; }
		}

		public new AthTreeObject SelectedNode
		{
			get { return base.SelectedNode as AthTreeObject; }
			set { base.SelectedNode = value; }
		}

		public void InitForDrawing(string libType, string libSubType, bool filter)
		{
			m_treeType = AthTreeTypeEnum.Drawing;
			m_libType = libType ?? "";
			m_libSubType = libSubType ?? "";
			m_filter = filter;
			CreateTree();
		}

		public void InitForLibrary(string libType)
		{
			m_treeType = AthTreeTypeEnum.Library;
			m_libType = libType ?? "";
			m_libSubType = "";
			CreateTree();
		}

		/// <summary>
		/// With the filter on, the drawing tree shows only objects of the subtype.
		/// </summary>
		public void SetFilter(bool filter)
		{
			m_filter = filter;
			CreateTree();
		}

		/// <summary>
		/// Fills the tree anew; the node of the stored selection (DWG_OBJ or LBR_NAM) is selected.
		/// </summary>
		public void CreateTree()
		{
			BeginUpdate();
			Nodes.Clear();
			if (m_treeType == AthTreeTypeEnum.Library)
			{
				fillLibrary(Nodes, new object[] { "*OBJ_LIB*", m_libType, "LIB" }, new List<string>());
				countReferences();
			}
			else
				fillDrawing();
			ExpandAll();
			EndUpdate();
			selectStored();
		}

		public void Clear()
		{
			Nodes.Clear();
		}

		/// <summary>
		/// Number of object nodes (folders not counted).
		/// </summary>
		public int CountNodes()
		{
			return countObjects(Nodes);
		}

		/// <summary>
		/// The first object node in tree order, or null.
		/// </summary>
		public TreeNode GetFirstNode()
		{
			return firstObject(Nodes);
		}

		/// <summary>
		/// The keys from the root down to node.
		/// </summary>
		public string[] GetFolderPath(TreeNode node)
		{
			List<string> path = new List<string>();
			for (TreeNode n = node; n != null; n = n.Parent)
				path.Insert(0, n.Name);
			return path.ToArray();
		}

		/// <summary>
		/// The library reference of a library node ("" for none).
		/// </summary>
		public string GetObjectRef(TreeNode node)
		{
			if (node == null)
				return "";
			return Main.libRef(m_libType, GetFolderPath(node));
		}

		/// <summary>
		/// The library file loaded for the type (*OBJ_LIB*/type/LBR), "" when none is.
		/// </summary>
		public string GetLibraryFileName()
		{
			string file = "";
			Main.cfgGet(new object[] { "*OBJ_LIB*", m_libType, "LBR" }, ref file);
			return file ?? "";
		}

		public void treeViewEditable(bool editable)
		{
			LabelEdit = editable;
		}

		/// <summary>
		/// Starts editing the selected node's text.
		/// </summary>
		public void BeginEdit()
		{
			if (base.SelectedNode != null)
				base.SelectedNode.BeginEdit();
		}

		private void fillDrawing()
		{
			bool tree = cpl.libDwgIsTree();
			foreach (Ename e in Main.objDictDir(Main.objDict(m_libType)))
			{
				if (m_filter && m_libSubType.Length > 0)
				{
					string type = "";
					DtaFilePointer fp = DtaFilePointer.open(DtaType.kFile, DtaFilePointer.kRead, e);
					if (fp != null)
					{
						fp.get(new object[] { "", "TYPE" }, ref type);
						DtaFilePointer.close(ref fp);
					}
					if (type != m_libSubType)
						continue;
				}
				string name = Main.objDictName(e, false);
				TreeNodeCollection parent = Nodes;
				string[] path = new string[0];
				// Where the drawing keeps library folders, the folders below the type's dictionary
				// become folder nodes.
				if (tree && Main.objDictPath(e, ref path) && path.Length > 3)
				{
					for (int i = 2; i < path.Length - 1; i++)
					{
						TreeNode folder = parent.ContainsKey(path[i]) ? parent[path[i]] : parent.Add(path[i], Main.strLibName(path[i]));
						parent = folder.Nodes;
					}
				}
				string label = Main.lobjLabel(e);
				parent.Add(new AthDrwTreeObject(name, label.Length > 0 ? name + " " + label : name, e));
			}
		}

		private void fillLibrary(TreeNodeCollection nodes, object[] root, List<string> path)
		{
			object[] keys = new object[0];
			List<object> at = new List<object>(root);
			at.AddRange(path);
			if (!Main.cfgDir((object)at.ToArray(), ref keys) || keys == null)
				return;
			foreach (object k in keys)
			{
				string key = k as string;
				if (string.IsNullOrEmpty(key))
					continue;
				List<string> sub = new List<string>(path) { key };
				List<object> head = new List<object>(root);
				head.AddRange(sub);
				head.Add("");
				string type = "";
				Main.cfgGet(with(head, "TYPE"), ref type);
				string label = "";
				Main.cfgGet(with(head, "LABEL"), ref label);
				label = label.Length > 0 ? Main.bezGet(label) : "";
				string name = Main.strLibName(key);
				if (type == "FOLDER")
				{
					TreeNode folder = nodes.Add(key, label.Length > 0 ? label : name);
					fillLibrary(folder.Nodes, root, sub);
				}
				else
				{
					nodes.Add(new AthLibTreeObject(key, label.Length > 0 ? name + " " + label : name));
				}
			}
		}

		/// <summary>
		/// ReferencedByCount of each library object: how many other objects of the library hold
		/// its library reference among their values.
		/// </summary>
		private void countReferences()
		{
			List<TreeNode> objs = new List<TreeNode>();
			collect(Nodes, objs);
			List<DataItem> data = new List<DataItem>();
			foreach (TreeNode n in objs)
			{
				List<object> p = new List<object> { "*OBJ_LIB*", m_libType, "LIB" };
				p.AddRange(GetFolderPath(n));
				data.Add(Main.cfgGet(p.ToArray()));
			}
			for (int i = 0; i < objs.Count; i++)
			{
				string libref = GetObjectRef(objs[i]);
				int count = 0;
				for (int j = 0; j < objs.Count; j++)
				{
					if (j != i && holds(data[j], libref))
						count++;
				}
				((AthTreeObject)objs[i]).ReferencedByCount = count;
			}
		}

		private static void collect(TreeNodeCollection nodes, List<TreeNode> objs)
		{
			foreach (TreeNode n in nodes)
			{
				if (n is AthTreeObject)
					objs.Add(n);
				collect(n.Nodes, objs);
			}
		}

		/// <summary>
		/// True where some value below item is the text s.
		/// </summary>
		private static bool holds(DataItem item, string s)
		{
			if (item == null)
				return false;
			object[] keys = null;
			item.getKeyList(ref keys);
			if (keys == null)
				return false;
			foreach (object k in keys)
			{
				DataItem child = item.get(k);
				if (child != null && child.isDir())
				{
					if (holds(child, s))
						return true;
				}
				else
				{
					string v = null;
					if (item.get(k, ref v) && v == s)
						return true;
				}
			}
			return false;
		}

		private static object[] with(List<object> path, object key)
		{
			List<object> p = new List<object>(path) { key };
			return p.ToArray();
		}

		private void selectStored()
		{
			TreeNode sel = null;
			if (m_treeType == AthTreeTypeEnum.Drawing)
			{
				Ename e = new Ename();
				if (Main.cfgGet(new object[] { "*OBJ_LIB*", m_libType, "DWG_OBJ" }, ref e))
					sel = find(Nodes, n => n is AthDrwTreeObject d && d.GetEname() != null && d.GetEname().Equals(e));
			}
			else
			{
				string libref = "";
				if (Main.cfgGet(new object[] { "*OBJ_LIB*", m_libType, "LBR_NAM" }, ref libref) && libref.Length > 0)
					sel = find(Nodes, n => n is AthLibTreeObject && GetObjectRef(n) == libref);
			}
			if (sel != null)
				base.SelectedNode = sel;
		}

		private static TreeNode find(TreeNodeCollection nodes, Predicate<TreeNode> match)
		{
			foreach (TreeNode n in nodes)
			{
				if (match(n))
					return n;
				TreeNode f = find(n.Nodes, match);
				if (f != null)
					return f;
			}
			return null;
		}

		private static int countObjects(TreeNodeCollection nodes)
		{
			int c = 0;
			foreach (TreeNode n in nodes)
				c += (n is AthTreeObject ? 1 : 0) + countObjects(n.Nodes);
			return c;
		}

		private static TreeNode firstObject(TreeNodeCollection nodes)
		{
			return find(nodes, n => n is AthTreeObject);
		}

		private void AthObjectsTreeControl_AfterSelect(object sender, TreeViewEventArgs e)
		{
			if (e.Node is AthTreeObject)
				NodeClick?.Invoke();
		}

		/// <summary>
		/// A drawing object takes the edited name in its dictionary; the label is shown again
		/// and editing is switched off.
		/// </summary>
		private void AthObjectsTreeControl_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			e.CancelEdit = true;
			string name = e.Label == null ? _tempName : e.Label.Trim();
			if (e.Label != null && name.Length > 0 && name != _tempName && e.Node is AthDrwTreeObject d)
			{
				string[] path = new string[0];
				// The path of the dictionary holding the object, after the named objects dictionary's own entry.
				if (Main.objDictPath(d.GetEname(), ref path) && path.Length > 1
					&& Main.dictRename(Main.dictObj(cpl.lst_cut(path, 1)), Main.objDictName(d.GetEname(), true), Main.strLib(m_libType, name)))
				{
					e.Node.Name = name;
				}
				else
				{
					name = _tempName;
				}
			}
			else
			{
				name = _tempName;
			}
			e.Node.Text = name + _tempLabel;
			treeViewEditable(false);
		}
	}
}
