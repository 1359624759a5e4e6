namespace BRAVATEC
{
	/// <summary>
	/// The codes the kernel's dialogs answer with (as the kernel's LSP_RET: 1 OK, 2 back to the
	/// calling dialog); the commands compare a dialog's result with DLG_OK.
	/// Written for this part: the first commit names it but holds it nowhere.
	/// </summary>
	public static class Define
	{
		public enum ErrorCode
		{
			DLG_CANCEL = 0,
			DLG_OK = 1,
			DLG_MORE = 2,
		}
	}
}
