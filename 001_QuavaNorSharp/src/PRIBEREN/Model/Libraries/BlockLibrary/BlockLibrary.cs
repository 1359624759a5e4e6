using System.Collections.Generic;
using Cpl_Net;

namespace PRIBEREN.Model.Libraries.BlockLibrary
{
	/// <summary>
	/// The norm-block library (ATH_NORM_BLK_LIB2): the block groups the configuration lists under
	/// *NORM_BLK_LIB* (group name → block definition name → LABEL, and FILE: the drawing whose
	/// model space is the block's definition), and the blocks made in this drawing.
	/// Written for this part: the first commit names it but holds it nowhere.
	/// </summary>
	public class BlockLibrary
	{
		public const string CfgKey = "*NORM_BLK_LIB*";

		public BlockCollection DrawingLibrary { get; } = new BlockCollection(Main.msgGet("ATH_NORM_BLK_001", "Zeichnung"));

		public IList<BlockCollection> Libraries { get; } = new List<BlockCollection>();

		/// <summary>Reads the configured block groups again.</summary>
		public void ReadBlocksCfg()
		{
			Libraries.Clear();
			var cfg = Main.cfgGet(CfgKey);
			object[] groups = new object[0];
			if (cfg == null || !cfg.getKeyList(ref groups))
				return;
			foreach (var group in groups)
			{
				var collection = new BlockCollection(group.ToString());
				var blocks = cfg.get(group);
				object[] names = new object[0];
				if (blocks != null && blocks.getKeyList(ref names))
				{
					foreach (var name in names)
					{
						string label = "", file = "";
						blocks.get(new[] { name, "LABEL" }, ref label);
						blocks.get(new[] { name, "FILE" }, ref file);
						collection.Blocks.Add(new Block(name.ToString(), label, file));
					}
				}
				Libraries.Add(collection);
			}
		}
	}
}
