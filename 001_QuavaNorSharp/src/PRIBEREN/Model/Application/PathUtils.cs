namespace PRIBEREN.Model.Application
{
	/// <summary>
	/// Path helpers of the application base.
	/// Written for this part: the first commit names it but holds it nowhere.
	/// </summary>
	public static class PathUtils
	{
		/// <summary>
		/// The path with one trailing backslash, so "C:\x" and "C:\x\" give the same file names
		/// once a name is appended; null or empty stays as it is.
		/// </summary>
		public static string AddBackslash(this string path)
		{
			if (string.IsNullOrEmpty(path) || path.EndsWith("\\"))
				return path;
			return path + "\\";
		}
	}
}
