/*
 * Implements a dialog that walks a tree of norm entries one level at a time and lets the user pick
 * one. The current position is a key path (_curStack). getStackLst turns it into the list of
 * sibling or child paths, and defaults rebuilds a label list and a panel of preview images in that
 * same order, so a list row index, an image's Tag and a _stackLst index all point to the same
 * entry. The click handlers and the back button change _curStack and the indices, then call
 * defaults. A double click or Enter on a NORM entry sets the result to 1 and closes the form; on
 * any other entry it opens that entry's children.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using QuavaNorSharp.Controls;

using Cpl_Net;
using NetBase;
using Color = System.Drawing.Color;

using QuavaNorSharp.Controls;

using QuavaNorSharp.Basics;

using Ath = Ath_Net.Ath;

namespace QuavaNorSharp.Dialoge {
	public class NormDiaDlg : CplForm {
		/// <summary>
		/// Tree the dialog browses. getStackLst and defaults read it without a null check, so it
		/// has to be assigned before DlgInit runs.
		/// </summary>
		public DataItem _treeData = null;
		/// <summary>
		/// Key path of the selected entry, one key per tree level. Its length is the depth, so a
		/// length of 1 means a top-level entry.
		/// </summary>
		public string[] _curStack = null;
        /// <summary>
        /// Full paths of every entry shown at the current level, in display order: branch keys
        /// first, then leaf names.
        /// </summary>
        private string[][] _stackLst = new string[0][];
		private CplDiaImage[] _picLst = null;
		/// <summary>
		/// _curIndex is the position of the selected entry in _stackLst, _picLst and the list rows;
		/// _lastIndex keeps the previous one so defaults can clear its image highlight.
		/// </summary>
		private int _curIndex = 0;
		private int _lastIndex = 0;
		private string[] _labelLst = null;

		private IContainer components = null;
		private FlowLayoutPanel picsFlowLayout;
		private ListView txtLv;
		private CplScrollLabel pathLbl;
		private ImageList symbolImageList;
		private Button backBtn;

		public NormDiaDlg () {
			InitializeComponent();
			m_isInitialized = true;
		}

		public override void DlgInit () {
			m_helpTopic = "~_DIN";
			m_bez = "DIN_DIA";
			setRscMAP();

			_curStack = new string[0];
			// A stack stored in the configuration replaces the empty default. The saved entry's
			// TYPE then decides the view: a NORM entry is shown among its siblings, and anything
			// else is opened to show its children.
			Main.cfgGet("*NM*", "STACK", ref _curStack);
			DataItem itm = Main.normGet(CFG.Path(_curStack, ""));
			string type = "";
			itm.get("TYPE", ref type);
			bool isNORM = type == "NORM";
			defaults(true, isNORM ? false : true);
		}

		private void setRscMAP () {
			RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
			RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));
			upd("RSC", Controls);
		}

		private void defaults (bool refresh, bool nextLevel) {
			// Set for the whole rebuild so the click handlers ignore events raised while controls
			// are cleared and reselected; both exit paths reset it.
			m_defaults_is_running = true;
			if (refresh) {
				object[] keys = new object[0];
				// With nextLevel false this lists the siblings of _curStack. If the stored path is
				// not among them, the selection falls back to the first top-level key of the tree.
				_stackLst = getStackLst(_curStack, false);
				if (!CplArray.Contains(_stackLst, _curStack)) {
					if (_treeData.getKeyList(ref keys)) {
						_curStack = new string[] { (string)keys[0] };
					}
				}
				// Builds the list that is actually shown: the siblings again, or the children of
				// _curStack when nextLevel is true.
				_stackLst = getStackLst(_curStack, nextLevel);
				int count = _stackLst.Length;
				// An empty level leaves nothing to select, so navigation and the image panel are
				// disabled and the index handling below is skipped.
				if (count == 0) {
					m_defaults_is_running = false;
					backBtn.Enabled = false;
					pathLbl.Text = "";
					picsFlowLayout.Enabled = false;
					return;
				}
				string dspMode = "";
				Main.cfgGet("*NM*", "DSP", ref dspMode);
				
				// init ListView
				txtLv.Items.Clear();
				txtLv.Columns.Clear();

				// init Labellist
				_labelLst = new string[count];

				// init FlowLayoutPanel
				picsFlowLayout.Controls.Clear();
				_picLst = new CplDiaImage[count];
				DataItem parent = new DataItem();
				parent.set("BACK_CLR", BackColor.ToArgb());
				for (int i = 0; i < count; i++) {
					string[] path = _stackLst[i];
					string itmPath = Main.normObjDsp(path, dspMode);
					DataItem itm = Main.normGet(CFG.Path(path, ""));
					string label = "";
					itm.get("LABEL", ref label);
					// A missing label stays empty, with no path prefix. A present label is
					// translated, with itself as the fallback, and shown after the display path
					// with two spaces between them.
					if (label.Length > 0) {
						label = Main.msgGet(label, label);
						label = (itmPath.Length > 0 ? itmPath + "  " : "") + label;
					}
					string type = "";
					itm.get("TYPE", ref type);
					bool is_Norm = type == "NORM";
					// Icon index into symbolImageList: 0 for a folder, 1 for an object (NORM
					// entries) and 2 for an object reference (labels starting with '['). The
					// bracket test takes precedence over NORM.
					int picType = 0;
					if (label.StartsWith("[")) {
						picType = 2;
					}
					else if (is_Norm) {
						picType = 1;
					}
					_labelLst[i] = label;
					txtLv.Items.Add(label, picType);
					// Each tile is a sixth of the panel width and slightly wider than tall. With
					// the designer width of 561, a tile is 103 by 93 pixels.
					int flowWidth = picsFlowLayout.Width / 6;
					CplDiaImage pic = new CplDiaImage();
					pic.Size = new Size(flowWidth + 10, flowWidth);
					pic.Click += picClick;
					pic.DoubleClick += picDoubleClick;
					// The tag carries the list index so picClick and picDoubleClick can map a
					// clicked image back to _stackLst.
					pic.Tag = i;
					string prototype = "";
					itm.get("PROTOTYPE", ref prototype);
					pic.gdx().AddDisplayList(Ath.gdx_image_norm_prototype(prototype, parent));
					_picLst[i] = pic;
					picsFlowLayout.Controls.Add(pic);
					pic.zoomExtents();
				}
			}

			// Brings _curIndex and _curStack into line. At index 0 the stack is looked up in the
			// list; any other in-range index moves _curStack to that entry.
			if (_picLst.Length < _curIndex) {
				_curIndex = 0; // in case of focus change
			}
			else if (_curIndex == 0) {
				if (CplArray.Contains(_stackLst, _curStack)) {
					_curIndex = CplArray.IndexOf(_stackLst, _curStack);
				} else if (_stackLst.Length != 0) {
					_curStack = _stackLst[0];
				}
			}
			else if (_curIndex < _stackLst.Length) {
				_curStack = _stackLst[_curIndex];
			}

			// update title
			setDlgTitel(_curStack);

			// enable BackButton if not in root level
			backBtn.Enabled = _curStack.Length >= 2;

			// init DatumList
			txtLv.View = View.Details;
			// Details view with one hidden, content-sized column gives single-column rows as wide
			// as the longest label.
			txtLv.HeaderStyle = ColumnHeaderStyle.None;
			ColumnHeader test = new ColumnHeader();
			txtLv.Columns.Add(test);
			txtLv.AutoResizeColumn(0, ColumnHeaderAutoResizeStyle.ColumnContent);

			// update selected item
			if (_picLst.Length > _lastIndex) {
				// Clears the highlight of the previously selected tile. The bounds check covers a
				// list that got shorter after a rebuild.
				_picLst[_lastIndex].Selected = false;
			}
			_picLst[_curIndex].Select();
			_picLst[_curIndex].Selected = true;

			if (_curStack.Length != 0) {
				// The label shows the path of the current level, which is the stack without its
				// last key.
				pathLbl.Text = getPathFromStack(CplArray.RemoveAt(_curStack, _curStack.Length - 1));
			}
			txtLv.Select();
			txtLv.Items[_curIndex].Selected = true;
			txtLv.Items[_curIndex].EnsureVisible();
			m_defaults_is_running = false;
		}

		private void backBtn_Click (object sender, EventArgs e) {
			if (m_defaults_is_running) return;

			// delete last row in curStack
			if (_curStack.Length > 1) {
				// Goes up one level. The shortened stack is then found among its own siblings so
				// the parent entry stays selected. For example, [A, B, C] becomes [A, B], and
				// _curIndex becomes the position of [A, B] among the children of [A].
				_curStack = CplArray.RemoveAt(_curStack, _curStack.Length - 1);
				string[] curStackTmp = _curStack;
				string[][] stackLstTmp = getStackLst(_curStack, false);
				// update layout
				if (CplArray.Contains(stackLstTmp, curStackTmp)) {
					_curIndex = CplArray.IndexOf(stackLstTmp, curStackTmp);
					txtLv.Select();
					defaults(true, false);
				}
			}
		}

		private void txtLv_Click (object sender, EventArgs e) {
			if (m_defaults_is_running) return;

			_lastIndex = _curIndex;
			// A single click only moves the selection, so defaults runs without refresh and keeps
			// the current lists.
			_curIndex = txtLv.SelectedIndices[0];
			if (_stackLst.Length != 0) {
				_curStack = _stackLst[_curIndex];
			}
			_picLst[_curIndex].Select();

			// goto
			defaults(false, false);
			txtLv.Focus();
		}

		private void txtLv_DoubleClick (object sender, EventArgs e) {
			if (m_defaults_is_running) return;

			_lastIndex = _curIndex;
			_curIndex = txtLv.SelectedIndices[0];

			// check if it is norm
			DataItem itm = Main.normGet(CFG.Path(_curStack, ""));
			string type = "";
			itm.get("TYPE", ref type);
			if ((type == "NORM")) {
				// A NORM entry is a final choice: result 1 closes the dialog.
				m_ret = 1;
				Close();
			}
			// change dialog view for choosing next level
			if (_stackLst.Length != 0) {
				_curStack = _stackLst[_curIndex];
			}
			// The new level starts with its first entry selected. defaults with nextLevel true
			// then lists the children of the entry just opened.
			_curIndex = _lastIndex = 0;

			// update layout
			_picLst[_curIndex].Select();
			defaults(true, true);
			txtLv.Focus();
		}

		private void picClick (object sender, EventArgs e) {
			if (m_defaults_is_running) return;

			// update Index
			_lastIndex = _curIndex;
			CplDiaImage pic = (CplDiaImage)sender;
			_curIndex = (int)pic.Tag;
			if (_stackLst.Length != 0) {
				_curStack = _stackLst[_curIndex];
			}
			// switch to detail item
			defaults(false, false);
			pic.Focus();
		}

		private void picDoubleClick (object sender, EventArgs e) {
			// recursive call handling
			if (m_defaults_is_running || ((MouseEventArgs)e).Button == MouseButtons.Right) {
				return;
			}

			// update Index
			_lastIndex = _curIndex;
			CplDiaImage pic = (CplDiaImage)sender;
			_curIndex = (int)pic.Tag;

			// check if it is norm
			DataItem itm = Main.normGet(CFG.Path(_curStack, ""));
			string type = "";
			itm.get("TYPE", ref type);
			if ((type == "NORM")) {
				m_ret = 1;
				Close();
			}
			// change dialog view for choosing next level
			if (_stackLst.Length != 0) {
				_curStack = _stackLst[_curIndex];
			}
			_curIndex = _lastIndex = 0;

			// update layout
			defaults(true, true);
			_picLst[_curIndex].Focus();
		}

		private void NormDiaDlg_KeyPress (object sender, KeyPressEventArgs e) {
			// Enter acts like a double click on the selected list row, but sets _curStack from
			// that row before testing its TYPE.
			if (e.KeyChar == '\r') {
				_lastIndex = _curIndex;
				_curIndex = txtLv.SelectedIndices[0];
				if (_stackLst.Length != 0) {
					_curStack = _stackLst[_curIndex];
				}

				// check if it is norm
				DataItem itm = Main.normGet(CFG.Path(_curStack, ""));
				string type = "";
				itm.get("TYPE", ref type);
				if ((type == "NORM")) {
					m_ret = 1;
					Close();
				}

				// change dialog view for choosing next level
				if (_stackLst.Length != 0) {
					_curStack = _stackLst[_curIndex];
				}
				_curIndex = _lastIndex = 0;

				// update layout
				_picLst[_curIndex].Select();
				defaults(true, true);
				txtLv.Focus();
			}
		}

		/// <summary>
		/// Joins the tree text of each prefix of the stack with backslashes. For [A, B] the result
		/// is the text of [A], a backslash, then the text of [A, B]. Null or empty input gives an
		/// empty string.
		/// </summary>
		private string getPathFromStack (string[] curStack) {
			if (curStack == null || curStack.Length == 0) {
				return "";
			}
			string[] path = new string[] {curStack[0]};
			string pathName = Main.normTreeTxt(path);
			for (int i = 1; i < curStack.Length; i++) {
				path = CplArray.Append(path, curStack[i]);
				pathName += @"\" + Main.normTreeTxt(path);
			}
			return pathName;
		}

		/// <summary>
		/// Returns the full paths of the entries under stack, or under its parent when nextLevel is
		/// false, in which case the result includes stack itself. Keys of the tree item other than
		/// LEAFS are branches, and the LEAFS value is an array of leaf names appended after them. A
		/// missing tree item yields an empty array.
		/// </summary>
		private string[][] getStackLst (string[] stack, bool nextLevel) {
			string[][] stackLs = new string[0][];

			object[] branchs = new object[0];
			string[] leafs = new string[0];
			object[] names = new object[0];

			if (!nextLevel) {
				if (stack.Length != 0) {
					stack = CplArray.RemoveAt(stack, stack.Length - 1);
				}
			}

			DataItem itm = _treeData.get(stack);
			if (itm != null) {
				// load all branchs
				itm.getKeyList(ref branchs);
				if (CplArray.Contains(branchs, "LEAFS")) {
					branchs = CplArray.Remove(branchs, "LEAFS");
				}

				// load all leafs
				itm.get("LEAFS", ref leafs);

				// append branchs and leafs
				names = CplArray.Append(names, branchs);
				names = CplArray.Append(names, leafs);
			}

			// make stackLst from names
			for (int i = 0; i < names.Length; i++) {
				string[] newStack = CplArray.Append(stack, (string)names[i]);
				stackLs = CplArray.Append(stackLs, newStack);
			}

			return stackLs;
		}

		private void setDlgTitel (string[] stack) {
			// Top-level entries use the fixed title resource.
			if (stack.Length == 1) {
				setFormText("ath_dcl_0000_001", "Normteile");
				return;
			}
			DataItem itm = Main.normGet(CFG.Path(stack, ""));

			// check if the stack len is in a norm
			string type = "";
			itm.get("TYPE", ref type);
			// A NORM entry takes its title from the label of its containing folder. A missing
			// label falls back to the generic selection text.
			if (type == "NORM") {
				// get last folder label
				itm = Main.normGet(CFG.Path(CplArray.RemoveAt(stack, stack.Length - 1), ""));
			}

			string label = "";
			itm.get("LABEL", ref label);
			label = label.Length == 0 ? Main.msgGet("CPL030", "Auswahl") : Main.msgGet(label, label);
			setFormText("", label);
		}

		protected override void Dispose (bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent () {
			components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(NormDiaDlg));
			picsFlowLayout = new FlowLayoutPanel();
			txtLv = new ListView();
			symbolImageList = new ImageList(components);
			pathLbl = new CplScrollLabel();
			backBtn = new Button();
			// panel4 comes from the base form. Its layout is suspended along with this form's
			// while the controls are positioned.
			panel4.SuspendLayout();
			SuspendLayout();
			// 
			// panel4
			// 
			panel4.Location = new Point(573, 505);
			// 
			// picsFlowLayout
			// 
			picsFlowLayout.AutoScroll = true;
			picsFlowLayout.Location = new Point(242, 34);
			picsFlowLayout.Name = "picsFlowLayout";
			picsFlowLayout.Size = new Size(561, 460);
			picsFlowLayout.TabIndex = 38;
			// 
			// txtLv
			// 
			txtLv.HideSelection = false;
			txtLv.Location = new Point(11, 34);
			txtLv.MultiSelect = false;
			txtLv.Name = "txtLv";
			txtLv.ShowItemToolTips = true;
			txtLv.Size = new Size(218, 460);
			txtLv.SmallImageList = symbolImageList;
			txtLv.TabIndex = 39;
			txtLv.UseCompatibleStateImageBehavior = false;
			txtLv.View = View.List;
			txtLv.Click += txtLv_Click;
			txtLv.DoubleClick += txtLv_DoubleClick;
			// 
			// symbolImageList
			// 
			symbolImageList.ImageStream = (ImageListStreamer)resources.GetObject("symbolImageList.ImageStream");
			symbolImageList.TransparentColor = Color.Transparent;
			// The key order must match the picType indices set in defaults: 0 folder, 1 object, 2
			// object reference.
			symbolImageList.Images.SetKeyName(0, "AI_Folder.ico");
			symbolImageList.Images.SetKeyName(1, "AI_Object.ico");
			symbolImageList.Images.SetKeyName(2, "AI_ObjectRef.ico");
			// 
			// pathLbl
			// 
			pathLbl.BackColor = SystemColors.Control;
			pathLbl.BorderStyle = BorderStyle.None;
			pathLbl.Location = new Point(56, 12);
			pathLbl.Name = "pathLbl";
			pathLbl.ReadOnly = true;
			pathLbl.Size = new Size(747, 13);
			pathLbl.TabIndex = 40;
			pathLbl.Text = "path";
			// 
			// backBtn
			// 
			backBtn.Location = new Point(12, 7);
			backBtn.Name = "backBtn";
			backBtn.Size = new Size(38, 23);
			backBtn.TabIndex = 41;
			backBtn.Text = "<--";
			backBtn.UseVisualStyleBackColor = true;
			backBtn.Click += backBtn_Click;
			// 
			// NormDiaDlg
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			ClientSize = new Size(815, 541);
			Controls.Add(backBtn);
			Controls.Add(txtLv);
			Controls.Add(pathLbl);
			Controls.Add(picsFlowLayout);
			Cursor = Cursors.Default;
			FormBorderStyle = FormBorderStyle.FixedSingle;
			Name = "NormDiaDlg";
			Text = "TestForm";
			KeyPress += NormDiaDlg_KeyPress;
			// Each SetChildIndex call with 0 brings that control to the front, so the last call
			// leaves backBtn in front.
			Controls.SetChildIndex(panel4, 0);
			Controls.SetChildIndex(picsFlowLayout, 0);
			Controls.SetChildIndex(pathLbl, 0);
			Controls.SetChildIndex(txtLv, 0);
			Controls.SetChildIndex(backBtn, 0);
			panel4.ResumeLayout(false);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
