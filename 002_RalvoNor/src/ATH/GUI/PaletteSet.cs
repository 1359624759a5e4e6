/*
 * Manages AutoCAD palette sets, one per palette kind, each hosting either a WinForms control or a
 * WPF view. CreatePalette picks the content for a kind and passes it to UpdatePallete, which
 * either swaps the content of an already registered set or builds, configures and registers a new
 * one. Three dictionaries keyed by kind hold the sets, the WinForms controls and the WPF views.
 * Per-workspace visibility is written to configuration by SaveVisibilityStatus and read back by
 * RestoreVisible. Set state changes are forwarded through OnStateChanged, and help requests are
 * mapped to per-kind help actions.
 */
using Autodesk.AutoCAD.Windows;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Controls;

namespace ATH.GUI
{
	public class PaletteSet
	{
		/// <summary>
		/// TypeGuid parses these constants, so each palette kind always gets the same set
		/// identifier.
		/// </summary>
		const string _guid_FPLATE = "1BE4E808-2AFA-467F-A1B9-12C25C5E5C81";
		const string _guid_PBROWSER = "9C7346A6-2BE8-4089-AD23-F57A8417C6D3";
		const string _guid_ITEMPROPS = "5E744CE7-9389-4D0F-B00C-B266F4E4A5C1";

        const string _SysVarWSCURRENT = "WSCURRENT";//Primärname des Arbeitsbereiches
		/// <summary>
		/// Root configuration key for saved visibility, built once in the static constructor from
		/// the configured "*APPL*" value plus "_PALETTES".
		/// </summary>
		static readonly string _String_Palettes;

		#region //DATA
		public enum Type
		{
			UNKNOWN,
			FPLATE,
			PBROWSER,
			ITEMPROPS,
		}
		/// <summary>
		/// Matching is exact and case-sensitive, so "fplate", null or any other text yields
		/// UNKNOWN.
		/// </summary>
		public static Type String2Type(string s)
		{
			if (s == "FPLATE") return Type.FPLATE;
			else if (s == "PBROWSER") return Type.PBROWSER;
			else if (s == "ITEMPROPS") return Type.ITEMPROPS;
			else	return Type.UNKNOWN;
		}
		public static string Type2String(Type t)
		{
			switch (t)
			{
				case Type.FPLATE:
					return "FPLATE";
				case Type.PBROWSER:
					return "PBROWSER";
				case Type.ITEMPROPS:
					return "ITEMPROPS";
				default:
					return "UNKNOWN";
			}
		}

		/// <summary>
		/// UNKNOWN and any other value get Guid.Empty.
		/// </summary>
		static Guid TypeGuid(Type t)
		{
			switch (t)
			{
				case Type.FPLATE:
					return new Guid(_guid_FPLATE);
				case Type.PBROWSER:
					return new Guid(_guid_PBROWSER);
				case Type.ITEMPROPS:
					return new Guid(_guid_ITEMPROPS);
				default:
					return Guid.Empty;
			}
		}

		/// <summary>
		/// Sets of kind UNKNOWN are never stored here, so Has stays false for them and Show, Hide
		/// and the save logic ignore them.
		/// </summary>
		private readonly Dictionary<Type, Autodesk.AutoCAD.Windows.PaletteSet> _PaletteSets =
		new Dictionary<Type, Autodesk.AutoCAD.Windows.PaletteSet>();
		/// <summary>
		/// After UpdatePallete, at most one of this map and _PaletteViews holds a non-null entry
		/// for a kind; the entries may be null.
		/// </summary>
		private readonly Dictionary<Type, System.Windows.Forms.Control> _PaletteControls =
		new Dictionary<Type, System.Windows.Forms.Control>();
		private readonly Dictionary<Type, System.Windows.Controls.Control> _PaletteViews =
		new Dictionary<Type, System.Windows.Controls.Control>();

		#endregion
		static PaletteSet()
		{
			_String_Palettes = null;
			string app = "";
			Cpl_Net.Main.cfgGet("*APPL*", ref app);
			_String_Palettes = app + "_PALETTES";
		}
		public PaletteSet()
		{
		}
		~PaletteSet()
		{
		}

		public event PaletteSetStateChanged OnStateChanged;
		
		/// <summary>
		/// Returns the registered kinds whose set is currently visible, in dictionary order.
		/// </summary>
		public IList<Type> GetActivePalletes()
		{
			List<Type> actives = new List<Type>();
			foreach (var kv in _PaletteSets)
			{
				if (kv.Value.Visible == true) actives.Add(kv.Key);
			}
			return actives;
		}

		/// <summary>
		/// For UNKNOWN the switch leaves both controls null, so UpdatePallete builds a set with an
		/// empty name that is never registered.
		/// </summary>
		public void CreatePalette(Type type)
		{
			if (Has(type))
				throw new Exception(string.Format("Palette of type {0} already exists!", type.ToString()));

			System.Windows.Controls.Control wpfControl = null;
			System.Windows.Forms.Control frmControl  = null;
			switch (type)
			{
				case Type.FPLATE:
				{
					frmControl = new QuavaNorSharp.Paletten.FPlateParmPal();
				}
				break;

				case Type.PBROWSER:
				case Type.ITEMPROPS:
				{
					wpfControl = CreateWpfControl(type);
				}
				break;
			}
			UpdatePallete(type, frmControl, wpfControl, GetDisplayName(type));
		}

		/// <summary>
		/// The focus handler is attached here, so every view made by this method toggles its set's
		/// KeepFocus as keyboard focus enters or leaves it.
		/// </summary>
		public System.Windows.Controls.Control CreateWpfControl(Type type)
		{
			System.Windows.Controls.Control result = null;

			switch (type)
			{
				case Type.PBROWSER:
					result = new QuavaNorSharp.Views.AthProjectTreeView();
					break;
				case Type.ITEMPROPS:
					result = new QuavaNorSharp.Views.AthItemPropsView();
					break;
			}

			if (result != null)
				result.IsKeyboardFocusWithinChanged += OnIsKeyboardFocusWithinChanged(type);

			return result;
		}

		/// <summary>
		/// The closure captures the kind and looks the set up when the event fires; if no set is
		/// registered for that kind, the event is ignored.
		/// </summary>
		private System.Windows.DependencyPropertyChangedEventHandler OnIsKeyboardFocusWithinChanged(Type type)
		{
			return (sender, e) =>
			{
				Autodesk.AutoCAD.Windows.PaletteSet pSet = null;
				if (_PaletteSets.TryGetValue(type, out pSet) == true)
				{
					if ((bool)e.NewValue == true)
					{
						pSet.KeepFocus = true;
					}
					else
					{
						pSet.KeepFocus = false;
					}
				}
			};
		}

		/// <summary>
		/// msgGet takes a message key and fallback text; kinds without a case get an empty name.
		/// </summary>
		public static string GetDisplayName(Type type)
        {
            switch (type)
            {
				case Type.PBROWSER:
					return Cpl_Net.Main.msgGet("PB_034", "Projekt Browser");
				case Type.ITEMPROPS:
					return Cpl_Net.Main.msgGet("PB_035", "Objekteigenschaften");
				case Type.FPLATE:
					return Cpl_Net.Main.msgGet("ATH_FPLATE_001", "Verlegeplan Formblech");
				default:
					return "";
			}

		}

		public void UpdateDisplayName(Type type)
		{
			Autodesk.AutoCAD.Windows.PaletteSet pSet = null;
			if (_PaletteSets.TryGetValue(type, out pSet) == true)
            {
				pSet.Name = GetDisplayName(type);
            }
		}


		/// <summary>
		/// Passing both a WinForms control and a WPF view throws; passing neither is allowed.
		/// </summary>
		public void UpdatePallete(Type Type, System.Windows.Forms.Control Control, System.Windows.Controls.Control wpfControl, string Name)
		{
			if (!object.Equals(Control, null) && !object.Equals(wpfControl, null))
			{
				throw new Exception("Using Control and View at once is not supported");
			}
			// Read before the maps are overwritten below, so the replaced view can still be
			// detached.
			var prevWPFControl = this.GetWpfControl(Type);
			this._PaletteControls[Type] = Control;
			this._PaletteViews[Type] = wpfControl;
			Autodesk.AutoCAD.Windows.PaletteSet pSet = null;
			if (this._PaletteSets.TryGetValue(Type, out pSet))
			{
				// Drops the palette at index 0; sets built here hold one palette, so this clears
				// the old content before the new one is added.
				pSet.Remove(0);
				// Clearing DataContext detaches the replaced view from its data; it is kept when
				// the same view is passed again.
				if (prevWPFControl != null && prevWPFControl != wpfControl)
					prevWPFControl.DataContext = null;
				if (!object.Equals(Control, null))
					pSet.Add("", Control);
				if (!object.Equals(wpfControl, null))
					pSet.AddVisual("", wpfControl);
				pSet.Name = Name;
			}
			else
			{
				pSet = new Autodesk.AutoCAD.Windows.PaletteSet(
					Name      //Title
					, null      //ToolId
					, PaletteSet.TypeGuid(Type));


				// The set is registered before it is configured and shown, so state events raised
				// during setup already find its kind.
				if (Type != Type.UNKNOWN) _PaletteSets.Add(Type, pSet);
				pSet.Icon = NetBase.VMs.ApplicationSettingsVM.Icon;
				pSet.Style =
					 PaletteSetStyles.ShowPropertiesMenu
					| PaletteSetStyles.ShowAutoHideButton
					| PaletteSetStyles.ShowCloseButton
					| PaletteSetStyles.NameEditable
					| PaletteSetStyles.Snappable
					;
				pSet.Name = Name;
				pSet.DockEnabled = DockSides.Left | DockSides.Right | DockSides.Top | DockSides.Bottom;
				if (!object.Equals(Control, null))
				{
					// Pads the control by 10 in each dimension, e.g. a 300×200 control gives a
					// 310×210 set, which also becomes the minimum size.
					pSet.Size = new Size(Control.Width + 10, Control.Height + 10);
					pSet.MinimumSize = pSet.Size;
					pSet.Add("", Control);
					// The set is docked left and its visibility toggled, then it is undocked and
					// left visible and floating at (20, 20).
					pSet.Visible = true;
					pSet.Dock = DockSides.Left;
					pSet.Visible = false;
					pSet.Visible = true;
					pSet.Location = new Point(20, 20);
					pSet.Dock = DockSides.None;
				}//if (!Object.Equals(Control, null))
				else if (wpfControl != null)
				{
					// WPF-hosted sets start hidden with KeepFocus off; the focus handler from
					// CreateWpfControl switches it later.
					pSet.AddVisual(Name, wpfControl, true);
					pSet.KeepFocus = false;
					pSet.Visible = false;
				}
				if (pSet.AutoRollUp) pSet.RolledUp = true;

				// Handlers are attached only when a set is created; later content swaps reuse the
				// set without subscribing again.
				pSet.PaletteActivated += new Autodesk.AutoCAD.Windows.PaletteActivatedEventHandler(PaletteActivated);
				pSet.StateChanged += new PaletteSetStateEventHandler(PaletteStateChanged);
				pSet.Help += new PaletteSetHelpEventHandler(PaletteHelp);
				pSet.PaletteSetDestroy += new PaletteSetDestroyEventHandler(PaletteSetDestroy);
			}

		}

		/// <summary>
		/// Returns null when the kind is absent or its palette hosts a WPF view.
		/// </summary>
		public System.Windows.Forms.Control GetControl(Type type)
		{
			System.Windows.Forms.Control result;
			this._PaletteControls.TryGetValue(type, out result);
			return result;
		}

		public System.Windows.Controls.Control GetWpfControl(Type type)
		{
			System.Windows.Controls.Control result;
			this._PaletteViews.TryGetValue(type, out result);
			return result;
		}

		/// <summary>
		/// Does nothing for unregistered kinds; rollDown only unrolls a set and never rolls it up.
		/// </summary>
		public void Show(Type Type, bool rollDown = false)
		{
			Autodesk.AutoCAD.Windows.PaletteSet pSet = null;
			if (this._PaletteSets.TryGetValue(Type, out pSet) == true)
			{
				if (pSet != null)
				{
					if (!pSet.Visible)
						pSet.Visible = true;
					if (rollDown && pSet.RolledUp)
						pSet.RolledUp = false;
				}
			}
		}

		/// <summary>
		/// Hidden sets are not focused.
		/// </summary>
		public void Focus(Type Type)
		{
			Autodesk.AutoCAD.Windows.PaletteSet pSet = null;
			if (this._PaletteSets.TryGetValue(Type, out pSet) == true)
			{
				if (pSet != null && pSet.Visible)
				{
					pSet.Focus();
				}
			}
		}

		public bool Has(Type Type)
		{
			return this._PaletteSets.ContainsKey(Type);
		}

		public void Hide(Type Type)
		{
			Autodesk.AutoCAD.Windows.PaletteSet pSet = null;
			if (this._PaletteSets.TryGetValue(Type, out pSet) == true)
			{
				if (pSet != null && pSet.Visible)
					pSet.Visible = false;
			}
		}

		public void HideAll()
		{
			foreach (KeyValuePair<Type, Autodesk.AutoCAD.Windows.PaletteSet> item in this._PaletteSets)
			{
				if (item.Value.Visible)
					item.Value.Visible = false;
			}
		}

		/// <summary>
		/// The workspace node is first set to null, then one boolean per registered kind is written
		/// under [root, workspace, enum name], so kinds no longer registered do not keep stale
		/// entries.
		/// </summary>
		public void SaveVisibilityStatus()
		{
			object name = Cpl_Net.Main.acadGetVar(_SysVarWSCURRENT);
            if (name != null)
            {
				Cpl_Net.Main.cfgSet(new string[] { _String_Palettes, name.ToString() }, null);
				foreach (var kv in _PaletteSets)
				{
					// The enum name is used as key because RestoreVisible parses it back with
					// Enum.TryParse.
					Cpl_Net.Main.cfgSet(new string[] { _String_Palettes, name.ToString(), kv.Key.ToString() }, kv.Value.Visible);
				}
			}
		}
		
		/// <summary>
		/// For every entry stored as true, parses the kind, creates the palette if missing and
		/// shows it without unrolling; nothing happens when the workspace variable or its node is
		/// absent.
		/// </summary>
		public void RestoreVisible()
		{
			object[] keys = new object[] { };
			object name = Cpl_Net.Main.acadGetVar(_SysVarWSCURRENT);
			if (name == null) return;
			string[] paths = new string[] { _String_Palettes, name.ToString() };
			var paletteVisibility = Cpl_Net.Main.cfgGet(paths);
			if (paletteVisibility == null) return;
			paletteVisibility.getKeyList(ref keys);
			foreach (var key in keys)
			{
				bool value = false;
				paletteVisibility.get(key, ref value);
                if (value)
                {
                    if (Enum.TryParse(key.ToString(), out Type type))
                    {
                        if (!this.Has(type)) this.CreatePalette(type);
                        this.Show(type, false);
                    }
                }
            }
            // The node is cleared after restoring, so a second call restores nothing until
            // SaveVisibilityStatus runs again.
            Cpl_Net.Main.cfgSet(paths, null);
		}

		public bool IsVisible(Type Type)
        {
			Autodesk.AutoCAD.Windows.PaletteSet pSet = null;
			if (this._PaletteSets.TryGetValue(Type, out pSet) == true)
			{
				if (pSet != null) return pSet.Visible;
			}
			return false;
		}

		private void PaletteActivated(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// The sender is matched by reference to find its kind; Destroy is not forwarded, Show
		/// reports true and every other state reports false.
		/// </summary>
		private void PaletteStateChanged(object sender, PaletteSetStateEventArgs e)
		{
			if (OnStateChanged != null)
			{
				if (e.NewState != StateEventIndex.Destroy)
				{
					foreach (var item in this._PaletteSets)
						if (object.Equals(item.Value, sender))
							OnStateChanged(item.Key, e.NewState == StateEventIndex.Show);
				}
			}

		}

		/// <summary>
		/// ITEMPROPS shares the project browser help topic.
		/// </summary>
		readonly static Dictionary<Type, NetBase.VMs.General.HelpAction> _PaletteHelps =
			new Dictionary<Type, NetBase.VMs.General.HelpAction>()
			{
				{ Type.FPLATE, new NetBase.VMs.General.HelpAction(@"~_FPLATE") },
				{ Type.PBROWSER, new NetBase.VMs.General.HelpAction(@"~_PROJECT_BROWSER") },
				{ Type.ITEMPROPS, new NetBase.VMs.General.HelpAction(@"~_PROJECT_BROWSER") },
			};
		private void PaletteHelp(object sender, EventArgs e)
		{
			// If the sender is not registered, FirstOrDefault returns a default pair whose key is
			// UNKNOWN, which has no help entry, so no action runs.
			var kv = this._PaletteSets.FirstOrDefault(x => (object)x.Value == sender);
			NetBase.VMs.General.HelpAction action;
			if (_PaletteHelps.TryGetValue(kv.Key, out action))
				action.Execute();
		}

		private static void PaletteSetDestroy(object sender, EventArgs e)
		{
		}
	}
}
