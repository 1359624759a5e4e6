using System.Collections.Generic;

namespace PRIBEREN.Model.Libraries.BlockLibrary
{
	/// <summary>
	/// One group of the block library's blocks (the drawing's own, or a configured group).
	/// Written for this part: the first commit names it (the block library's DrawingLibrary)
	/// but holds it nowhere.
	/// </summary>
	public class BlockCollection
	{
		public BlockCollection(string name)
		{
			Name = name;
		}

		public string Name { get; }

		public IList<Block> Blocks { get; } = new List<Block>();

		/// <summary>Adds the block whose definition was just made in the drawing.</summary>
		public Block CreateNewBlock(string internalName)
		{
			var block = new Block(internalName, internalName);
			Blocks.Add(block);
			return block;
		}
	}
}
