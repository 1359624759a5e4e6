/*
 * Base class for the roof-part view models. Each part keeps its own parameters, passes distance,
 * angle and baseline prompts to the owning AuxiliaryConstrVM, and draws a cached preview into its
 * Gdx. Every notifying setter goes through NotifyPropertyChanged, which marks the preview stale
 * and raises CurrentPreview. The next read of CurrentPreview calls UpdatePreview, which takes the
 * subclass's GetGeometry, transforms it for ViewDirection and draws it. MaxHeight is cached the
 * same way and is recomputed by CalculateMaxHeight after InvalidateMaxHeight.
 */
using Cpl_Net;
using NetBase.VMs;
using NetBase.GdxFolder;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace QuavaNorSharp.VMs.Ath_K3DForm
{
	#region VM
	public abstract class AuxiliaryConstrPartVM : BaseVM
	{
		private AuxiliaryConstrVM _Owner;
		private Message _DisplayMessage;

		protected double GetDistance(string prompt)
		{
			return this._Owner.GetDistance(prompt);
		}

		protected Radians GetAngle(string prompt)
		{
			return this._Owner.GetAngle(prompt);
		}

		protected Tuple<VertexArray, Orientation> GetBaseLine()
		{
			return this._Owner.GetBaseline();
		}
		/// <summary>
		/// Shared drawing buffer: UpdatePreview clears and refills it, and CurrentPreview returns
		/// this same instance every time.
		/// </summary>
		protected readonly Cpl_Net.Gdx _Gdx = new Gdx();
		

		private ViewDirection _ViewDir = ViewDirection.NO;

		public AuxiliaryConstrPartVM(Message displayMessage, AuxiliaryConstrVM owner)
		{
			this._Owner = owner;
			this._DisplayMessage = displayMessage;
		}

		protected override void NotifyPropertyChanged(string propName)
		{
			base.NotifyPropertyChanged(propName);
			// This runs after the base call, so every setter that notifies also forces the next
			// CurrentPreview read to rebuild the drawing.
			this.InvalidatePreview(true);
		}

		private bool _PreviewIsValid = false;
		/// <summary>
		/// Passing false only marks the preview stale and raises nothing; the owner does this when
		/// it switches to another part.
		/// </summary>
		internal void InvalidatePreview(bool withNotifier)
		{
			this._PreviewIsValid = false;
			if (withNotifier)
			{
				base.NotifyPropertyChanged("CurrentPreview");
			}
		}

		public string DisplayName
		{
			get
			{
				Message msg = this._DisplayMessage;
				return msg == null ? string.Empty : (string)msg;
			}
		}

		public Gdx CurrentPreview
		{
			get
			{
				if (!this._PreviewIsValid)
				{
					this.UpdatePreview();
					this._PreviewIsValid = true;
				}
				return this._Gdx;
			}
		}

		protected static Vector3d ViewDirection2Vector(ViewDirection dir)
		{
			switch (dir)
			{
				case ViewDirection.SW:
					return new Vector3d(-1.0, -1.0, 1.0);
				case ViewDirection.SO:
					return new Vector3d(1.0, -1.0, 1.0);
				case ViewDirection.NO:
					return new Vector3d(1.0, 1.0, 1.0);
				case ViewDirection.NW:
					return new Vector3d(-1.0, 1.0, 1.0);
				case ViewDirection.N:
					return new Vector3d(0.0, 1.0, 0.0);
				case ViewDirection.S:
					return new Vector3d(0.0, -1.0, 0.0);
				case ViewDirection.O:
					return new Vector3d(1.0, 0.0, 0.0);
				case ViewDirection.W:
					return new Vector3d(-1.0, 0.0, 0.0);
				case ViewDirection.P:
					return new Vector3d(0.0, 0.0, 1.0);
				default:
					throw new Exception("Unknown ViewDirection");
			}
		}

		public ViewDirection ViewDirection
		{
			get { return this._ViewDir; }
			set
			{
				if (this._ViewDir != value)
				{
					this._ViewDir = value;
					this.NotifyPropertyChanged("ViewDirection");
				}
			}
		}

		protected virtual void UpdatePreview()
		{
			// Ermittlung des grafischen Layers
			string ssLevel = "0";
			if (!Main.matLayer("SYSTEM", "HILFS", ref ssLevel)) ssLevel = "0";
			Color cColor = new Color();
			Main.layerColor(ref cColor, ssLevel);

			this._Gdx.clear();
			var geom = this.GetGeometry();
			if (geom != null)
			{
				// ViewDirection2Vector maps the direction to a vector, for example NO to (1,1,1).
				// The geometry is transformed by the resulting view matrix before it is drawn.
				var inMtx = Main.gMtxView(ViewDirection2Vector(this.ViewDirection), Point3d.kOrigin, true);
				this._Gdx.imageVl(null, 0, geom.transformBy(inMtx), cColor);
			}
		}

		private double _EavesHeight = 2000.0;

		public double EavesHeight
		{
			get { return this._EavesHeight; }
			set
			{
				if (this._EavesHeight != value)
				{
					this._EavesHeight = value;
					this.NotifyPropertyChanged("EavesHeight");
				}
			}
		}

		protected virtual double CalculateMaxHeight()
		{
			return 0;
		}

		public double MaxHeight
		{
			get
			{
				if (!this._IsMaxHeightValid)
				{
					this._MaxHeight = this.CalculateMaxHeight();
					this._IsMaxHeightValid = true;
				}
				return this._MaxHeight;
			}
			// The setter does not mark the cache valid. While the cache is stale, the next read
			// replaces the set value with CalculateMaxHeight.
			set
			{
				if (this._MaxHeight != value)
				{
					this._MaxHeight = value;
					this.NotifyPropertyChanged("MaxHeight");
				}
			}
		}

		private double _MaxHeight;
		private bool _IsMaxHeightValid;

		public bool IsMaxHeightEditable
		{
			get;
			protected set;
		}

		protected void InvalidateMaxHeight()
		{
			// Raising MaxHeight goes through the overridden NotifyPropertyChanged, which also
			// invalidates the preview. The guard stops repeated invalidations from raising it
			// again.
			if (this._IsMaxHeightValid)
			{
				this._IsMaxHeightValid = false;
				this.NotifyPropertyChanged("MaxHeight");
			}
		}

		public abstract VertexArray GetGeometry();
		#endregion
	}
}
