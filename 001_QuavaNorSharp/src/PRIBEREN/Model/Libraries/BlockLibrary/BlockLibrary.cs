using System.Collections.Generic;
using Cpl_Net;

namespace PRIBEREN.Model.Libraries.BlockLibrary
{
	/// <summary>
	/// The norm-block library (ATH_NORM_BLK_LIB2): the block groups the configuration lists under
	/// *NORM_BLK_LIB* (group name → block definition name → label), and the blocks made in this
	/// drawing.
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
						string label = "";
						blocks.get(name, ref label);
						collection.Blocks.Add(new Block(name.ToString(), label));
					}
				}
				Libraries.Add(collection);
			}
		}
	}
}
