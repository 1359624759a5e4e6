/*
 * Exposes an insulation item's volume for the project tree, fetching it from the model requester
 * at construction and again whenever the model reports a Material or Weight change.
 */
using QuavaNorSharp.Models.AthProject;
using System.ComponentModel;

namespace QuavaNorSharp.VMs.ProjectTree
{
	public class InsulationVM : BarVM
	{
		#region poperty names
		public const string NameOfVolume = "Volume";
		#endregion

		private double _Volume;

		public InsulationVM(Models.AthProject.Insulation model, NodeVM Parent) : base(model, Parent)
		{
			// Set through the field, so construction raises no Volume notification.
			_Volume = Models.AthProject.Model.Requester.GetVolume(((ItemVM)this).Model);
		}

		protected override void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnModelPropertyChanged(sender, e);

			if (e.PropertyName == "Material" || e.PropertyName == "Weight")
				Volume = Models.AthProject.Model.Requester.GetVolume(((ItemVM)this).Model);
		}

		public double Volume
		{
			get { return _Volume; }
			protected set
			{
				// Unchanged values raise no notification.
				if (_Volume != value)
				{
					_Volume = value;
					NotifyPropertyChanged(NameOfVolume);
				}
			}
		}
	}
}
