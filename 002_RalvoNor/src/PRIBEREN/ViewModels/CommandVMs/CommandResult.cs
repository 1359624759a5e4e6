namespace PRIBEREN.ViewModels.CommandVMs
{
	/// <summary>
	/// What a command's modal window gives back (the code its view model closes it with:
	/// CommandVM.DialogResult's 1 for OK, 0 for cancel).
	/// Written for this part: the first commit names it but holds it nowhere.
	/// </summary>
	public enum CommandResult
	{
		Cancel = 0,
		Ok = 1
	}
}
