namespace  QuavaNorSharp.CPL.Views
{
	/// <summary>
	/// Divides the cultiframes
	/// </summary>
	public enum FrameDividing
	{
		/// <summary>
		/// The cultiframe is horizontally divided
		/// </summary>
		Horizontal = 0x0010,
		/// <summary>
		/// The cultiframe is vertically divided
		/// </summary>
		Vertical = 0x0020,
	}
}
