using System;
using System.Drawing;
using System.Windows.Forms;
using Ath_Net;
using Cpl_Net;

namespace QuavaNorSharp.Controls
{
	/// <summary>
	/// 40x40 button that opens the layer manager for an object type and copies the chosen layer
	/// set (system, material or own layers) into an object, a DataItem or the stored
	/// configuration; the counterpart of CplHatchButton for layers.
	/// </summary>
	public class CplLayerButton : Button
	{
		private System.ComponentModel.IContainer components;

		private ToolTip toolTip1;

		/// <summary>
		/// The tooltip is set on the first hover only; after that this flag stays false.
		/// </summary>
		private bool isInit = true;

		public CplLayerButton()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The layer set chosen in the dialog: IS_LAY 0 reads LAY_SYS, 1 LAY_MAT, any other value
		/// (also a missing IS_LAY) LAY_OWN.
		/// </summary>
		private static object[] layPath(int isLay)
		{
			if (isLay == 0)
				return new object[] { "*ATH_OBJ_LAY*", "LAY_SYS" };
			if (isLay == 1)
				return new object[] { "*ATH_OBJ_LAY*", "LAY_MAT" };
			return new object[] { "*ATH_OBJ_LAY*", "LAY_OWN" };
		}

		/// <summary>
		/// Opens the layer manager for objType on the object's data; on OK the chosen layers and
		/// IS_LAY are written into the object.
		/// </summary>
		public bool openDlg(string objType, DtaFilePointer objFP)
		{
			Main.matObjLayerInit(objFP.get(null));
			int res = MfcDlg.Layer(new AthDlgEnv() { typ = objType });
			if (res == 1)
			{
				int isLay = int.MaxValue;
				Main.cfgGet(new object[] { "*ATH_OBJ_LAY*", "IS_LAY" }, ref isLay);
				DataItem lay = Main.cfgGet(layPath(isLay));
				DataItem op1 = objFP.get(null);
				if (op1 != null)
				{
					op1.mergeFrom(lay, MergeMode.FORCE);
					objFP.set(null, op1);
				}
				else
				{
					objFP.set(null, lay);
				}
				objFP.set("IS_LAY", isLay);
				// The temporary settings are cleared, so the next dialog starts from fresh seeding.
				Main.cfgSet("*ATH_OBJ_LAY*", null);
			}
			return res == 1;
		}

		/// <summary>
		/// As above, the values written into data.
		/// </summary>
		public bool openDlg(string objType, ref DataItem data)
		{
			Main.matObjLayerInit(data);
			int res = MfcDlg.Layer(new AthDlgEnv() { typ = objType });
			if (res == 1)
			{
				int isLay = int.MaxValue;
				Main.cfgGet(new object[] { "*ATH_OBJ_LAY*", "IS_LAY" }, ref isLay);
				DataItem lay = Main.cfgGet(layPath(isLay));
				if (data != null)
					data.mergeFrom(lay, MergeMode.FORCE);
				else
					data = lay;
				data.set("IS_LAY", isLay);
				Main.cfgSet("*ATH_OBJ_LAY*", null);
			}
			return res == 1;
		}

		/// <summary>
		/// As above, on the stored attributes of objType; the presets are synced afterwards.
		/// </summary>
		public bool openDlg(string objType)
		{
			AttributeMgr attr = new AttributeMgr(objType);
			Main.matObjLayerInit(attr.gen_from_cfg(true));
			int res = MfcDlg.Layer(new AthDlgEnv() { typ = objType });
			if (res == 1)
			{
				int isLay = 0;
				// A failed read removes IS_LAY from the attributes and reads the system layers.
				if (Main.cfgGet(new object[] { "*ATH_OBJ_LAY*", "IS_LAY" }, ref isLay))
					attr.att_set("IS_LAY", isLay);
				else
					attr.att_remove("IS_LAY");
				DataItem lay = Main.cfgGet(layPath(isLay));
				DataItem gen = attr.gen_from_cfg(true);
				if (gen != null)
				{
					gen.mergeFrom(lay, MergeMode.FORCE);
					attr.gen_to_cfg(gen, true);
				}
				else
				{
					attr.gen_to_cfg(lay, true);
				}
				Main.cfgSet("*ATH_OBJ_LAY*", null);
				Main.objPresetSync(attr.gen_from_cfg(false), Main.cfgGet("*ATH_OBJ_PROP*"));
			}
			return res == 1;
		}

		private void CplLayerButton_MouseHover(object sender, EventArgs e)
		{
			if (isInit)
			{
				isInit = false;
				toolTip1.SetToolTip(this, Main.msgGet("ATH_MFC_MAT_009", "Layer"));
			}
		}

		private void CplLayerButton_SizeChanged(object sender, EventArgs e)
		{
			// The image keeps a margin of a quarter of the shorter side, as on CplHatchButton.
			double min = Math.Round(Math.Min(Width, Height) * 25.0 / 100);
			int width = Width - (int)min;
			int height = Height - (int)min;
			if (Image == null || width <= 0 || height <= 0)
				return;
			Image bmp = new Bitmap(Image, width, height);
			Image = null;
			Image = bmp;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			toolTip1 = new ToolTip(components);
			SuspendLayout();
			// 
			// CplLayerButton
			// 
			BackgroundImageLayout = ImageLayout.Zoom;
			Image = global::QuavaNorSharp.Properties.Resources.Layer_settings;
			Margin = new Padding(1);
			Size = new Size(40, 40);
			SizeChanged += new EventHandler(CplLayerButton_SizeChanged);
			MouseHover += new EventHandler(CplLayerButton_MouseHover);
			ResumeLayout(false);
		}
	}
}
