namespace QuavaNorSharp.Models.AthProject
{
	/// <summary>One entry of a position's generic data as the item's data list shows it: key and value text.</summary>
	public sealed class ItemDataProp
	{
		public ItemDataProp(string name, string value)
		{
			Name = name;
			Value = value;
		}

		public string Name { get; }

		public string Value { get; }
	}
}
