namespace PRIBEREN.NetMath;

/// <summary>
/// A point in model coordinates, as the reader hands mesh vertices to the entity generator.
/// Written for this part: the first commit names it but holds it nowhere.
/// </summary>
public struct Point3D
{
	public Point3D(double x, double y, double z)
	{
		X = x;
		Y = y;
		Z = z;
	}

	public double X { get; }

	public double Y { get; }

	public double Z { get; }

	public override string ToString() => $"({X}, {Y}, {Z})";
}
