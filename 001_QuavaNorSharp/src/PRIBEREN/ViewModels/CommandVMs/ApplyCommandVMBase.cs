using NetBase.VMs;

namespace PRIBEREN.ViewModels.CommandVMs
{
	/// <summary>
	/// Joins the framework's view models whose OnApply answers whether it applied (the object
	/// editors, the leader editor) to the command view model, whose OnApply answers nothing: the
	/// dialog's OK runs the bool OnApply of ApplyCommandVM.
	/// Written for this part: the first commit's view models override a bool OnApply that the
	/// command view model does not have. An OnApply that answers false closes the dialog as
	/// cancelled: nothing was applied.
	/// </summary>
	public abstract class ApplyCommandVMBase : CommandVM
	{
		protected sealed override void OnApply()
		{
			if (!Apply())
				CompleteAction?.Invoke((int)DialogResult.Cancel);
		}

		private protected abstract bool Apply();
	}
}
