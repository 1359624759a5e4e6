using NetBase.VMs;

namespace PRIBEREN.ViewModels.CommandVMs
{
	/// <summary>
	/// Base of the framework's view models whose OnApply answers whether it applied (the object
	/// editors): the dialog's OK runs it through the command view model's apply.
	/// Written for this part: the first commit's view models override a bool OnApply that the
	/// command view model (void OnApply) does not have; this joins the two.
	/// </summary>
	public abstract class ApplyCommandVM : CommandVM
	{
		protected sealed override void OnApply()
		{
			Apply();
		}

		/// <summary>Runs the derived class's OnApply.</summary>
		private protected abstract bool Apply();
	}
}
