using Autodesk.AutoCAD.DatabaseServices;

namespace RalvoNor.Helpers
{
	/// <summary>
	/// Calls a LISP function of the host: the first value of the buffer names it, the rest are its
	/// arguments. The status is the host's: 5100 (RTNORM) when the call returned, -5001 (RTERROR)
	/// when the host refused or the function failed.
	/// Written for this part: the first commit names it but holds it nowhere.
	/// </summary>
	internal static class LispCaller
	{
		internal const int RTNORM = 5100;
		internal const int RTERROR = -5001;

		internal static ResultBuffer InvokeLisp(ResultBuffer args, ref int status)
		{
			try
			{
				var result = Autodesk.AutoCAD.ApplicationServices.Application.Invoke(args);
				status = RTNORM;
				return result;
			}
			catch (System.Exception)
			{
				status = RTERROR;
				return null;
			}
		}
	}
}
