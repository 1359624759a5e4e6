namespace QuavaNorSharp.VMs
{
	/// <summary>
	/// A leader text line that can be typed into (ReadWriteLeaderText).
	/// Written for this part: the first commit names it but holds it nowhere.
	/// </summary>
	public interface IReadWriteLeaderText : ILeaderText
	{
	}
}
