using System.Windows;
using Cpl_Net;
using NetBase.GdxFolder;
using NetBase.VMs;
using NetBase.VMs.Helpers;

namespace QuavaNorSharp.CPL.VMs
{
	/// <summary>
	/// Base of the editor view models shown in an EditView (the assembly editor): the window
	/// title made of the editor's name and the edited object's, the toolbar buttons and view
	/// modes the editor shows, and the view direction and view mode of its preview.
	/// Written for this part: the first commit names it but holds it nowhere; its members are
	/// those the editors and their commands use.
	/// </summary>
	public abstract class EditCommandVM : CommandVM
	{
		private Message _TitleGeneral;
		private string _TitleSpecial;
		private ViewDirection _CurrentViewDirection = ViewDirection.SouthWest;
		private ViewType _CurrentViewType = ViewType.Shaded;

		/// <summary>The toolbar buttons the editor shows (visible), the others are hidden.</summary>
		public KeyValueMap<ToolBarButtonType, Visibility> ToolBarVisibility { get; } = new KeyValueMap<ToolBarButtonType, Visibility>(Visibility.Visible, Visibility.Collapsed);

		/// <summary>The view modes the editor offers.</summary>
		public KeyValueMap<ViewType, Visibility> ViewModeVisibility { get; } = new KeyValueMap<ViewType, Visibility>(Visibility.Visible, Visibility.Collapsed);

		/// <summary>The editor's name: the first part of the window title.</summary>
		public Message TitleGeneral
		{
			get { return _TitleGeneral; }
			set
			{
				_TitleGeneral = value;
				UpdateTitle();
			}
		}

		/// <summary>The edited object's name: the second part of the window title, if any.</summary>
		public string TitleSpecial
		{
			get { return _TitleSpecial; }
			set
			{
				_TitleSpecial = value;
				UpdateTitle();
			}
		}

		private void UpdateTitle()
		{
			string general = _TitleGeneral != null ? (string)_TitleGeneral : string.Empty;
			WindowTitle = string.IsNullOrEmpty(_TitleSpecial) ? general : general + " - " + _TitleSpecial;
		}

		public ViewDirection CurrentViewDirection
		{
			get { return _CurrentViewDirection; }
			set
			{
				if (_CurrentViewDirection != value)
				{
					_CurrentViewDirection = value;
					NotifyPropertyChanged(nameof(CurrentViewDirection));
					InvalidatePreview();
				}
			}
		}

		public ViewType CurrentViewType
		{
			get { return _CurrentViewType; }
			set
			{
				if (_CurrentViewType != value)
				{
					_CurrentViewType = value;
					NotifyPropertyChanged(nameof(CurrentViewType));
					InvalidatePreview();
				}
			}
		}

		/// <summary>Tells the view that the preview must be drawn again.</summary>
		protected virtual void InvalidatePreview()
		{
			NotifyPropertyChanged("Preview");
		}

		/// <summary>
		/// The direction from the viewed object towards the viewer for a view direction (the
		/// isometric views look down from above).
		/// </summary>
		public static Vector3d ViewDirection2Vector(ViewDirection viewDirection)
		{
			switch (viewDirection)
			{
				case ViewDirection.SouthWest: return new Vector3d(-1, -1, 1);
				case ViewDirection.SouthEast: return new Vector3d(1, -1, 1);
				case ViewDirection.NorthEast: return new Vector3d(1, 1, 1);
				case ViewDirection.NorthWest: return new Vector3d(-1, 1, 1);
				case ViewDirection.FrontView: return new Vector3d(0, -1, 0);
				case ViewDirection.RearView: return new Vector3d(0, 1, 0);
				case ViewDirection.SideViewLeft: return new Vector3d(-1, 0, 0);
				case ViewDirection.SideViewRight: return new Vector3d(1, 0, 0);
				case ViewDirection.BottomView: return new Vector3d(0, 0, -1);
				default: return new Vector3d(0, 0, 1);
			}
		}
	}
}
