namespace PRIBEREN.ViewModels.CommandVMs
{
	/// <summary>
	/// Base of the framework's view models whose OnApply answers whether it applied (the object
	/// editors, the leader editor). OK is possible while the view model's values are valid.
	/// Written for this part: the first commit names it (as those view models' CommandVM) but
	/// holds it nowhere.
	/// </summary>
	public abstract class ApplyCommandVM : ApplyCommandVMBase
	{
		/// <summary>Runs when OK is pressed and CanApply allowed it.</summary>
		protected new virtual bool OnApply()
		{
			return true;
		}

		private protected sealed override bool Apply()
		{
			return OnApply();
		}

		protected override bool CanApply()
		{
			return IsValid();
		}
	}
}
