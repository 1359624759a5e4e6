using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace QuavaNorSharp.Controls
{
	/// <summary>
	/// Tree with several selected nodes (Ctrl+click adds or removes one) that are dragged together.
	/// On a drop, _nodesToChange holds the dragged nodes and _targetNode the node under the mouse,
	/// both set before the DragDrop handlers run. Nodes in _DisabledNodes can't be selected;
	/// disableTreeNodes greys them.
	/// </summary>
	public class TestTreeView : TreeView
	{
		private List<TreeNode> m_selectedNodes = new List<TreeNode>();
		public List<TreeNode> _DisabledNodes = new List<TreeNode>();
		public List<TreeNode> _nodesToChange = new List<TreeNode>();
		public TreeNode _targetNode;

		public Color SelectedBackColor { get; set; } = SystemColors.Highlight;
		public Color SelectedForeColor { get; set; } = SystemColors.HighlightText;

		public TestTreeView()
		{
		}

		/// <summary>
		/// The selected nodes, shown in SelectedBackColor/SelectedForeColor (null: none).
		/// </summary>
		public List<TreeNode> SelectedNodes
		{
			get { return m_selectedNodes; }
			set
			{
				foreach (TreeNode n in m_selectedNodes)
					paintNode(n, false);
				m_selectedNodes = value ?? new List<TreeNode>();
				foreach (TreeNode n in m_selectedNodes)
					paintNode(n, true);
			}
		}

		/// <summary>
		/// Gives the nodes in _DisabledNodes a grey background and drops them from the selection.
		/// </summary>
		public void disableTreeNodes()
		{
			foreach (TreeNode n in _DisabledNodes)
			{
				m_selectedNodes.Remove(n);
				n.BackColor = SystemColors.Control;
				n.ForeColor = SystemColors.GrayText;
			}
		}

		private void paintNode(TreeNode n, bool selected)
		{
			bool disabled = _DisabledNodes.Contains(n);
			n.BackColor = selected ? SelectedBackColor : (disabled ? SystemColors.Control : BackColor);
			n.ForeColor = selected ? SelectedForeColor : (disabled ? SystemColors.GrayText : ForeColor);
		}

		protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
		{
			base.OnNodeMouseClick(e);
			if (e.Button != MouseButtons.Left || _DisabledNodes.Contains(e.Node))
				return;
			List<TreeNode> sel = new List<TreeNode>(m_selectedNodes);
			if ((ModifierKeys & Keys.Control) == 0)
				sel.Clear();
			if (!sel.Remove(e.Node))
				sel.Add(e.Node);
			SelectedNodes = sel;
		}

		protected override void OnItemDrag(ItemDragEventArgs e)
		{
			base.OnItemDrag(e);
			TreeNode n = e.Item as TreeNode;
			if (n == null || _DisabledNodes.Contains(n))
				return;
			// Dragging a node that isn't selected drags it alone.
			if (!m_selectedNodes.Contains(n))
				SelectedNodes = new List<TreeNode> { n };
			DoDragDrop(new List<TreeNode>(m_selectedNodes), DragDropEffects.Move);
		}

		protected override void OnDragOver(DragEventArgs e)
		{
			TreeNode target = GetNodeAt(PointToClient(new Point(e.X, e.Y)));
			e.Effect = target != null && e.Data.GetDataPresent(typeof(List<TreeNode>))
				? DragDropEffects.Move : DragDropEffects.None;
			base.OnDragOver(e);
		}

		protected override void OnDragDrop(DragEventArgs e)
		{
			_targetNode = GetNodeAt(PointToClient(new Point(e.X, e.Y)));
			_nodesToChange = e.Data.GetData(typeof(List<TreeNode>)) as List<TreeNode> ?? new List<TreeNode>();
			base.OnDragDrop(e);
		}
	}

	/// <summary>
	/// Image of a build tree node, as an index into the image list TestForm gives its TestTreeView
	/// (0 is the empty image; the order is the one its constructor adds them in, as CplBuildTreeView's).
	/// MODEL and MODEL2: an item with a GUID, its project available or not. AI: a module still to
	/// place (AI_Object); BIM: a module found in the drawing (AI_ObjectInDrw).
	/// </summary>
	public enum IMAGEINDEX
	{
		MODEL = 1,
		MODEL2 = 2,
		PROJECT = 3,
		LOT = 4,
		GROUP = 5,
		AI = 6,
		BIM = 7,
	}
}
