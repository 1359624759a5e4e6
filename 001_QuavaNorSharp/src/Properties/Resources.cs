// Resource access for QuavaNorSharp (the images and strings named in the code; the images are
// blank placeholders in Resources.resx). Also reached as SolriNia.Properties.Resources.
namespace QuavaNorSharp.Properties
{
	/// <summary>
	/// Every member is static and reads through one shared ResourceManager and one shared culture,
	/// so callers write Resources.Gasket and never need an instance. Each getter passes its own
	/// name as the key, so renaming a property alone leaves the key, and thus the lookup,
	/// unchanged. The DebuggerNonUserCode attribute makes a debugger with Just My Code treat these
	/// getters as non-user code, so stepping passes over them. The members are listed in ordinal
	/// order of key, with uppercase before lowercase and '_' after uppercase, so a new entry can be
	/// slotted by that rule.
	/// </summary>
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	internal class Resources
	{
		/// <summary>
		/// Created on the first read of ResourceManager and kept for the life of the process. Every
		/// getter below goes through that property rather than this field, so none of them can see
		/// it unset.
		/// </summary>
		private static global::System.Resources.ResourceManager resourceMan;

		/// <summary>
		/// Null until Culture is set. A null culture makes ResourceManager look up keys under the
		/// thread's current UI culture, falling back to parent cultures and then to the neutral
		/// resources.
		/// </summary>
		private static global::System.Globalization.CultureInfo resourceCulture;

		/// <summary>
		/// Every member is static, so an instance carries nothing of its own; the internal
		/// constructor keeps creation to this assembly.
		/// </summary>
		internal Resources()
		{
		}

		/// <summary>
		/// The manager behind every image and string below, created on first use and then reused.
		/// </summary>
		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				// The base name must match the embedded resources' full name in this class's
				// assembly. If no neutral resources are found under it, the first GetObject or
				// GetString call throws MissingManifestResourceException rather than returning
				// null.
				if (object.ReferenceEquals(resourceMan, null))
					resourceMan = new global::System.Resources.ResourceManager("QuavaNorSharp.Properties.Resources", typeof(Resources).Assembly);
				return resourceMan;
			}
		}

		/// <summary>
		/// Setting this changes the culture for every later lookup in this class on all threads,
		/// since the field is static. Setting it back to null returns to the current UI culture.
		/// </summary>
		internal static global::System.Globalization.CultureInfo Culture
		{
			get { return resourceCulture; }
			set { resourceCulture = value; }
		}

		/// <summary>
		/// Each image getter works the same way: GetObject fetches the value stored under the key
		/// and the cast types it. A key that is not found gives null, and the cast passes null
		/// through, so callers get null rather than an exception. A stored value of another type
		/// makes the cast throw InvalidCastException. For example, reading a key held as an Icon
		/// through a Bitmap property fails this way.
		/// </summary>
		internal static System.Drawing.Bitmap AI_Object
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("AI_Object", resourceCulture); }
		}

		internal static System.Drawing.Bitmap AI_ObjectInDrw
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("AI_ObjectInDrw", resourceCulture); }
		}

		/// <summary>
		/// One of the eight getters cast to Icon rather than Bitmap. A caller that needs a Bitmap
		/// has to convert it, for example with Icon.ToBitmap.
		/// </summary>
		internal static System.Drawing.Icon Abwicklung2
		{
			get { return (System.Drawing.Icon)ResourceManager.GetObject("Abwicklung2", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Annoscale
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Annoscale", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Athena
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Athena", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Attention
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Attention", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Attention_small
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Attention_small", resourceCulture); }
		}

		/// <summary>
		/// This key and its _g_2d twin below are separate resources. Each is fetched by its own
		/// key, and nothing here links one to the other.
		/// </summary>
		internal static System.Drawing.Bitmap Back_b_2d
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Back_b_2d", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Back_g_2d
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Back_g_2d", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Banister
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Banister", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Bar
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Bar", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Bgr
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Bgr", resourceCulture); }
		}

		internal static System.Drawing.Bitmap BgrCode
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("BgrCode", resourceCulture); }
		}

		/// <summary>
		/// Cast to Icon, unlike the Bgr and BgrCode getters above, which return Bitmap; the three
		/// keys are looked up independently.
		/// </summary>
		internal static System.Drawing.Icon Bgr_edit
		{
			get { return (System.Drawing.Icon)ResourceManager.GetObject("Bgr_edit", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Bottom_b_2d
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Bottom_b_2d", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Bottom_g_2d
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Bottom_g_2d", resourceCulture); }
		}

		/// <summary>
		/// This getter and the next return Icon and differ only in the trailing number of their
		/// keys.
		/// </summary>
		internal static System.Drawing.Icon C3d_join_edit_01
		{
			get { return (System.Drawing.Icon)ResourceManager.GetObject("C3d_join_edit_01", resourceCulture); }
		}

		internal static System.Drawing.Icon C3d_join_edit_02
		{
			get { return (System.Drawing.Icon)ResourceManager.GetObject("C3d_join_edit_02", resourceCulture); }
		}

		internal static System.Drawing.Bitmap CSheet
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("CSheet", resourceCulture); }
		}

		/// <summary>
		/// Icon getter, so the stored value under this key must be an Icon for the cast to succeed.
		/// </summary>
		internal static System.Drawing.Icon Catalogue
		{
			get { return (System.Drawing.Icon)ResourceManager.GetObject("Catalogue", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Cssym
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Cssym", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Din
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Din", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Drill
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Drill", resourceCulture); }
		}

		internal static System.Drawing.Bitmap DwgIcon
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("DwgIcon", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Edge
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Edge", resourceCulture); }
		}

		/// <summary>
		/// Icon getter; handled like the other Icon entries, with null on a missing key.
		/// </summary>
		internal static System.Drawing.Icon Eldador_cad
		{
			get { return (System.Drawing.Icon)ResourceManager.GetObject("Eldador_cad", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Elem
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Elem", resourceCulture); }
		}

		/// <summary>
		/// Returns whatever image is stored under the key "Empty", or null when the key is absent.
		/// It is not an empty bitmap made in code.
		/// </summary>
		internal static System.Drawing.Bitmap Empty
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Empty", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Entfernen16x16px
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Entfernen16x16px", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Esheet
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Esheet", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Extr
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Extr", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Favour_restore
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Favour_restore", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Favour_save
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Favour_save", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Front
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Front", resourceCulture); }
		}

		/// <summary>
		/// This key and Front_to_front_ below differ only in where their underscores fall. They are
		/// two separate lookups, so each must be typed exactly as it stands.
		/// </summary>
		internal static System.Drawing.Bitmap Front__to_front
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Front__to_front", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Front_b_2d
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Front_b_2d", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Front_g_2d
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Front_g_2d", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Front_to_front_
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Front_to_front_", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Fsheet
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Fsheet", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Gasket
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Gasket", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Grid
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Grid", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Hatch_settings
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Hatch_settings", resourceCulture); }
		}

		/// <summary>
		/// The key holds a non-ASCII letter. The lookup compares it with the stored name
		/// case-sensitively, so the stored name must match it exactly.
		/// </summary>
		internal static System.Drawing.Bitmap Hinzufügen16x16px
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Hinzufügen16x16px", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Hole
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Hole", resourceCulture); }
		}

		/// <summary>
		/// The Img_ keys differ by one character, for example "Img_G" and "Img_G2". Since each
		/// property names its own key, none of them can fall back to another.
		/// </summary>
		internal static System.Drawing.Bitmap Img_0
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Img_0", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Img_1
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Img_1", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Img_G
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Img_G", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Img_G2
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Img_G2", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Img_S
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Img_S", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Img_S2
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Img_S2", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Img_X
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Img_X", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Img_Z
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Img_Z", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Insulation
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Insulation", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Is_differ
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Is_differ", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Iso_es_b_3d
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Iso_es_b_3d", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Iso_ne_b_3d
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Iso_ne_b_3d", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Iso_nw_b_3d
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Iso_nw_b_3d", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Iso_sw_b_3d
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Iso_sw_b_3d", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Iso_sw_g_3d
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Iso_sw_g_3d", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Join
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Join", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Label_settings
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Label_settings", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Layer_settings
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Layer_settings", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Ldr
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Ldr", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Left_b_2d
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Left_b_2d", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Left_g_2d
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Left_g_2d", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Logikal
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Logikal", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Logikal2
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Logikal2", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Membrane
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Membrane", resourceCulture); }
		}

		/// <summary>
		/// The 16x16px and 20x20px keys are separate entries. Nothing here checks or changes the
		/// size of the bitmap that comes back.
		/// </summary>
		internal static System.Drawing.Bitmap NichtOk16x16px
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("NichtOk16x16px", resourceCulture); }
		}

		internal static System.Drawing.Bitmap NichtOk20x20px
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("NichtOk20x20px", resourceCulture); }
		}

		internal static System.Drawing.Bitmap OLBXIcon
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("OLBXIcon", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Ok16x16px
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Ok16x16px", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Ok20x20px
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Ok20x20px", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Panel
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Panel", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Pfeil02
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Pfeil02", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Pipe
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Pipe", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Pos_group
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Pos_group", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Pos_settings
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Pos_settings", resourceCulture); }
		}

		/// <summary>
		/// A distinct key from Pos_settings above, so each returns its own image, or null when its
		/// key is absent.
		/// </summary>
		internal static System.Drawing.Bitmap Pos_settings1
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Pos_settings1", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Project_main
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Project_main", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Project_part
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Project_part", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Raster
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Raster", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Raster_distances
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Raster_distances", resourceCulture); }
		}

		/// <summary>
		/// Icon getter among the Raster_ entries, which otherwise return Bitmap. Switching its type
		/// means changing both the stored value and this cast.
		/// </summary>
		internal static System.Drawing.Icon Raster_edit
		{
			get { return (System.Drawing.Icon)ResourceManager.GetObject("Raster_edit", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Raster_end
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Raster_end", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Raster_nodes
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Raster_nodes", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Raster_regular
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Raster_regular", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Raster_start
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Raster_start", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Region
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Region", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Right_b_2d
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Right_b_2d", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Right_g_2d
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Right_g_2d", resourceCulture); }
		}

		internal static System.Drawing.Bitmap STIK_Fall_Asymmetrisch
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("STIK_Fall_Asymmetrisch", resourceCulture); }
		}

		internal static System.Drawing.Bitmap STIK_Fall_Dreieck
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("STIK_Fall_Dreieck", resourceCulture); }
		}

		internal static System.Drawing.Bitmap STIK_Fall_Punkt
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("STIK_Fall_Punkt", resourceCulture); }
		}

		internal static System.Drawing.Bitmap STIK_Fall_Trapez
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("STIK_Fall_Trapez", resourceCulture); }
		}

		internal static System.Drawing.Bitmap STIK_Fall_Verteilt
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("STIK_Fall_Verteilt", resourceCulture); }
		}

		internal static System.Drawing.Bitmap STIK_Support_fix
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("STIK_Support_fix", resourceCulture); }
		}

		internal static System.Drawing.Bitmap STIK_Support_pinned
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("STIK_Support_pinned", resourceCulture); }
		}

		internal static System.Drawing.Bitmap ST_Typ1
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ST_Typ1", resourceCulture); }
		}

		internal static System.Drawing.Bitmap ST_Typ2
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ST_Typ2", resourceCulture); }
		}

		/// <summary>
		/// The key holds a non-ASCII letter, as does Hinzufügen16x16px. The four Schloß keys below,
		/// two of them with _small, are each looked up on their own.
		/// </summary>
		internal static System.Drawing.Bitmap Schloß01
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Schloß01", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Schloß01_small
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Schloß01_small", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Schloß02
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Schloß02", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Schloß02_small
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Schloß02_small", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Scord
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Scord", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Seal
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Seal", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Sealtape
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Sealtape", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Semifinishedproduct
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Semifinishedproduct", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Sheet
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Sheet", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Shell
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Shell", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Spacer
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Spacer", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Stair_Png
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Stair_Png", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Stair_next
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Stair_next", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Stair_prev
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Stair_prev", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Stair_sym_lin
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Stair_sym_lin", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Stair_sym_lin2
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Stair_sym_lin2", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Stair_sym_p2_l
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Stair_sym_p2_l", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Stair_sym_p2_l2
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Stair_sym_p2_l2", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Stair_sym_p2_r
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Stair_sym_p2_r", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Stair_sym_p2_r2
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Stair_sym_p2_r2", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Stair_sym_p4_l
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Stair_sym_p4_l", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Stair_sym_p4_l2
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Stair_sym_p4_l2", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Stair_sym_p4_r
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Stair_sym_p4_r", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Stair_sym_p4_r2
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Stair_sym_p4_r2", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Stair_sym_spindle_l
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Stair_sym_spindle_l", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Stair_sym_spindle_l2
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Stair_sym_spindle_l2", resourceCulture); }
		}

		/// <summary>
		/// The right-hand spindle keys end in r1 and r2, while the left-hand ones end in l and l2.
		/// A caller must use the names as they stand, since a guessed key would not compile here,
		/// and GetObject would return null for it.
		/// </summary>
		internal static System.Drawing.Bitmap Stair_sym_spindle_r1
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Stair_sym_spindle_r1", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Stair_sym_spindle_r2
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Stair_sym_spindle_r2", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Stair_sym_spiral_l
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Stair_sym_spiral_l", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Stair_sym_spiral_l2
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Stair_sym_spiral_l2", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Stair_sym_spiral_r
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Stair_sym_spiral_r", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Stair_sym_spiral_r2
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Stair_sym_spiral_r2", resourceCulture); }
		}

		/// <summary>
		/// The only string entry. GetString returns null when the key is missing and throws
		/// InvalidOperationException when the value stored under it is not a string.
		/// </summary>
		internal static string String1
		{
			get { return ResourceManager.GetString("String1", resourceCulture); }
		}

		/// <summary>
		/// Bitmap getter like those above; returns null when the key is not found under the current
		/// culture or its fallbacks.
		/// </summary>
		internal static System.Drawing.Bitmap Surface
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Surface", resourceCulture); }
		}

		internal static System.Drawing.Bitmap TJoin
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TJoin", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Top_b_2d
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Top_b_2d", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Top_g_2d
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Top_g_2d", resourceCulture); }
		}

		internal static System.Drawing.Bitmap Wall
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Wall", resourceCulture); }
		}

		/// <summary>
		/// An Icon, unlike the Bitmap getters Attention and Attention_small. Code that shows
		/// warnings must pick the getter whose type it needs, since the cast fixes the type.
		/// </summary>
		internal static System.Drawing.Icon Warning
		{
			get { return (System.Drawing.Icon)ResourceManager.GetObject("Warning", resourceCulture); }
		}

		/// <summary>
		/// Last entry in ordinal key order. Adding a resource here also needs a value under the
		/// same key in the embedded resources; otherwise the new getter returns null.
		/// </summary>
		internal static System.Drawing.Bitmap Weld
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Weld", resourceCulture); }
		}
	}
}
