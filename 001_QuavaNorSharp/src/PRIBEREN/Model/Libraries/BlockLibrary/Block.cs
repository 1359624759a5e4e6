namespace PRIBEREN.Model.Libraries.BlockLibrary
{
	/// <summary>
	/// A block of the block library: the name of its block definition in the drawing and the
	/// name it is shown under.
	/// Written for this part: the first commit names it but holds it nowhere.
	/// </summary>
	public class Block
	{
		public Block(string internalName, string name, string file = null)
		{
			InternalName = internalName;
			Name = string.IsNullOrEmpty(name) ? internalName : name;
			File = string.IsNullOrEmpty(file) ? null : file;
		}

		/// <summary>The name of the block definition in the drawing's block table.</summary>
		public string InternalName { get; }

		public string Name { get; }

		/// <summary>The drawing file the definition is brought in from where the drawing has none; null for the drawing's own blocks.</summary>
		public string File { get; }
	}
}
