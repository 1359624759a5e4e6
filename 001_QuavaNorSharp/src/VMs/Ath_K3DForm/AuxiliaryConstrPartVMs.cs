/*
 * Defines three roof parts. Each holds its dimensions, fills them through commands that call the
 * owner's prompts, and returns line geometry from GetGeometry for the base-class preview. Each
 * NotifyPropertyChanged override invalidates the cached MaxHeight only for the properties its
 * CalculateMaxHeight reads. SheddachVM draws Division sloped bands across the width. TonnendachVM
 * raises both long sides along a quarter circle to a shared crest. WalmdachVM draws a ridge inset
 * from both ends and joined to all four eave corners.
 */
using Cpl_Net;
using NetBase.VMs;
using NetBase.GdxFolder;
using System;
using System.Windows;
using System.Windows.Input;

namespace QuavaNorSharp.VMs.Ath_K3DForm
{
	#region Paralleldach - Sheddach
	public class SheddachVM : AuxiliaryConstrPartVM
	{
		private double _Length = 4000.0;
		private double _Width = 3000.0;
		private Radians _Gradient1 = (Degrees)10.0;
		private Radians _Gradient2 = (Degrees)20.0;
		/// <summary>
		/// Number of bands across Width. GetGeometry and CalculateMaxHeight divide Width by it, and
		/// the band loop runs zero times when it is 0 or less.
		/// </summary>
		private int _Division = 2;

		public SheddachVM(AuxiliaryConstrVM owner)
			: base(new Message("AUX_CONSTR_017", "Shed- oder Sägedach"), owner)
		{
		}

		public double Length
		{
			get { return this._Length; }
			set
			{
				if (this._Length != value)
				{
					this._Length = value;
					this.NotifyPropertyChanged("Length");
				}
			}
		}

		public double Width
		{
			get { return this._Width; }
			set
			{
				if (CanSetValue(this._Width, value))
				{
					this._Width = value;
					this.NotifyPropertyChanged("Width");
				}
			}
		}

		public Radians Gradient1
		{
			get { return this._Gradient1; }
			set
			{
				if (CanSetValue(this._Gradient1, value))
				{
					this._Gradient1 = value;
					this.NotifyPropertyChanged("Gradient1");
				}
			}
		}

		public Radians Gradient2
		{
			get { return this._Gradient2; }
			set
			{
				if (CanSetValue(this._Gradient2, value))
				{
					this._Gradient2 = value;
					this.NotifyPropertyChanged("Gradient2");
				}
			}
		}

		public int Division
		{
			get { return this._Division; }
			set
			{
				if (this._Division != value)
				{
					this._Division = value;
					this.NotifyPropertyChanged("Division");
				}
			}
		}

		public enum ActiveParamType
		{
			None = 0,
			Length,
			Width,
			Gradient1,
			Gradient2
		}

		private ICommand _CmdGetDistance;
		public ICommand CmdGetDistance
		{
			get
			{
				if (this._CmdGetDistance == null)
				{
					// The command parameter names the property to fill. A negative distance from
					// the prompt leaves the property unchanged, and an unrecognized name does
					// nothing.
					this._CmdGetDistance = new RelayCommand(o =>
					{
						if ((string)o == "Length")
						{
							var newLength = this.GetDistance(new Message("AUX_CONSTR_044", "Länge angeben"));
							if (newLength >= 0.0)
								this.Length = newLength;
						}
						else if ((string)o == "Width")
						{
							var newWidth = this.GetDistance(new Message("AUX_CONSTR_043", "Breite angeben"));
							if (newWidth >= 0.0)
								this.Width = newWidth;
						}
						else if ((string)o == "EavesHeight")
						{
							var newEavesHeight = this.GetDistance(new Message("AUX_CONSTR_042", "Traufhöhe angeben"));
							if (newEavesHeight >= 0.0)
								this.EavesHeight = newEavesHeight;
						}
					});
				}

				return this._CmdGetDistance;
			}
		}

		private ICommand _CmdGetAngle;
		public ICommand CmdGetAngle
		{
			get
			{
				if (this._CmdGetAngle == null)
				{
					var msgText = new Message("AUX_CONSTR_024", "Neigung bestimmen");
					this._CmdGetAngle = new RelayCommand(o =>
					{
						// Any exception from the angle prompt or the setter is logged and
						// swallowed, so the gradient keeps its old value.
						try
						{
							if ((string)o == "Gradient1")
							{
								this.Gradient1 = this.GetAngle(msgText.get());
							}
							else if ((string)o == "Gradient2")
							{
								this.Gradient2 = this.GetAngle(msgText.get());
							}
						}
						catch (Exception ex)
						{
							ExceptionLogger.logException(ex);
						}
					});
				}

				return this._CmdGetAngle;
			}
		}

		protected override void NotifyPropertyChanged(string PropName)
		{
			base.NotifyPropertyChanged(PropName);
			// Length is not listed because CalculateMaxHeight does not read it. Raising MaxHeight
			// from InvalidateMaxHeight passes through here again but matches no name, so it does
			// not loop.
			if ((PropName == "Gradient1") || (PropName == "Gradient2") || (PropName == "Division") || (PropName == "Width") || (PropName == "EavesHeight"))
				this.InvalidateMaxHeight();
		}

		/// <summary>
		/// Builds two lines for one band: one from the origin at Gradient1, one from
		/// (Width/Division, 0) at 180° minus Gradient2. Taking wh as their crossing, the method
		/// returns the eaves height plus its y. With Width 3000, Division 2, 10° and 20°: band
		/// 1500, apex x = 1500·tan20°/(tan10°+tan20°) ≈ 1010.5 and y ≈ 178.2, so MaxHeight ≈
		/// 2178.2.
		/// </summary>
		protected override double CalculateMaxHeight()
		{
			var breite = Width / Division;
			Point3d wh = new Point3d();
			Main.inters(
					Point3d.kOrigin,
					Main.polar(Point3d.kOrigin, Gradient1.Value, 1.0),
					new Point3d(breite, 0.0, 0.0),
					Main.polar(new Point3d(breite, 0.0, 0.0), Math.PI - Gradient2.Value, 1.0), false, ref wh);
			var buildingMaxHeight = wh.y;
			return EavesHeight + buildingMaxHeight;
		}

		public override VertexArray GetGeometry()
		{
			var alpha = this.Gradient1.Value;
			var beta = this.Gradient2.Value;
			var nSteps = this.Division;

			var s = new Point3d(0, 0, 0);
			var e = new Point3d(1, 0, 0);
			var northPoint = new Point3d(0, 1, 0);
			var b = this.Width / nSteps;

			Point3d wh = new Point3d();
			// Same band apex as CalculateMaxHeight: wh.x is how far into the band the high edge
			// lies, and wh.y is its height above the eaves. The two calculations must stay in
			// step.
			Main.inters(
					Point3d.kOrigin,
					Main.polar(Point3d.kOrigin, alpha, 1.0),
					new Point3d(b, 0.0, 0.0),
					Main.polar(new Point3d(b, 0.0, 0.0), Math.PI - beta, 1.0), false, ref wh);
			var buildingMaxHeight = wh.y;
			var distX = wh.x;

			// Orientierung
			var alpha0 = Main.angle(s, e);
			// Perpendicular to the length direction; the bands are stepped along this angle.
			double fabskrit = alpha0 + Math.PI * 0.5;
			e = Main.polar(s, Main.angle(s, e), this.Length);
			var sWest = Main.polar(s, fabskrit, this.Width);
			northPoint = Main.polar(e, fabskrit, this.Width);

			// Eckpunkte auf Traufe.
			var eavePointSouthWest = s.move(new Vector3d(0, 0, EavesHeight));
			var eavePointSouthEast = e.move(new Vector3d(0, 0, EavesHeight));
			var eavePointNorthEast = northPoint.move(new Vector3d(0, 0, EavesHeight));
			var eavePointNorthWest = sWest.move(new Vector3d(0, 0, EavesHeight));

			VertexArray va = new VertexArray();

			// With zero or negative eaves height, the footprint and corner posts are left out and
			// only the roof bands are drawn.
			if (EavesHeight > 0)
			{
				va.append(new Vertex(s, e));
				va.append(new Vertex(e, northPoint));
				va.append(new Vertex(northPoint, sWest));
				va.append(new Vertex(sWest, s));

				// vertikale Linien entlang des ganzen Umfanges
				va.append(new Vertex(s, eavePointSouthWest));
				va.append(new Vertex(e, eavePointSouthEast));
				va.append(new Vertex(northPoint, eavePointNorthEast));
				va.append(new Vertex(sWest, eavePointNorthWest));
			}

			// erstes Element
			for (int i = 0; i < nSteps; i++)
			{

				// sw and nw are the raised high edge of the current band at each end, distX in and
				// buildingMaxHeight up. se and ne are the band's far edge at eaves level, one band
				// width b in.
				var sw = Main.polar(eavePointSouthWest, fabskrit, distX).move(new Vector3d(0, 0, buildingMaxHeight));
				var se = Main.polar(eavePointSouthWest, fabskrit, b);

				var nw = Main.polar(eavePointSouthEast, fabskrit, distX).move(new Vector3d(0, 0, buildingMaxHeight));
				var ne = Main.polar(eavePointSouthEast, fabskrit, b);

				va.append(new Vertex(eavePointSouthWest, sw));
				va.append(new Vertex(sw, se));

				va.append(new Vertex(eavePointSouthEast, nw));
				va.append(new Vertex(nw, ne));

				// The starting eave line along the length is drawn only once. Later bands start on
				// the previous band's se–ne line, which is already drawn.
				if (i == 0)
				{
					va.append(new Vertex(eavePointSouthWest, eavePointSouthEast));
				}

				va.append(new Vertex(sw, nw));
				va.append(new Vertex(se, ne));

				// Advance, so that the next band starts where this one ended.
				eavePointSouthWest = se;
				eavePointSouthEast = ne;
			}

			return va;
		}
	}
	#endregion

	#region Paralleldach - Tonnendach
	public class TonnendachVM : AuxiliaryConstrPartVM
	{
		public enum ActiveParamType
		{
			None = 0,
			Length,
			Width,
		}

		private ActiveParamType __ActiveParam;

		public ActiveParamType ActiveParam
		{
			get { return this.__ActiveParam; }
			set
			{
				if (this.__ActiveParam != value)
				{
					this.__ActiveParam = value;
					this.NotifyPropertyChanged("ActiveParam");
				}
			}
		}

		private double _Length = 4000.0;
		public double Length
		{
			get { return this._Length; }
			set
			{
				if (this._Length != value)
				{
					this._Length = value;
					this.NotifyPropertyChanged("Length");
				}
			}
		}

		private double _Width = 3000.0;
		public double Width
		{
			get { return this._Width; }
			set
			{
				if (this._Width != value)
				{
					this._Width = value;
					this.NotifyPropertyChanged("Width");
				}
			}
		}

		private int _Division = 2;
		public int Division
		{
			get { return this._Division; }
			set
			{
				if (this._Division != value)
				{
					this._Division = value;
					this.NotifyPropertyChanged("Division");
				}
			}
		}

		public TonnendachVM(AuxiliaryConstrVM owner)
			: base(new Message("AUX_CONSTR_014", "Tonnendach"), owner)
		{
		}

		private ICommand _CmdGetDistance;
		public ICommand CmdGetDistance
		{
			get
			{
				if (this._CmdGetDistance == null)
				{
					this._CmdGetDistance = new RelayCommand(o =>
					{
						if ((string)o == "Length")
						{
							var newLength = this.GetDistance(new Message("AUX_CONSTR_044", "Länge angeben"));
							if (newLength >= 0.0)
								this.Length = newLength;
						}
						else if ((string)o == "Width")
						{
							var newWidth = this.GetDistance(new Message("AUX_CONSTR_043", "Breite angeben"));
							if (newWidth >= 0.0)
								this.Width = newWidth;
						}
						else if ((string)o == "EavesHeight")
						{
							var newEavesHeight = this.GetDistance(new Message("AUX_CONSTR_042", "Traufhöhe angeben"));
							if (newEavesHeight >= 0.0)
								this.EavesHeight = newEavesHeight;
						}
					});
				}

				return this._CmdGetDistance;
			}
		}

		protected override void NotifyPropertyChanged(string PropName)
		{
			base.NotifyPropertyChanged(PropName);
			// MaxHeight here is EavesHeight plus half the width, so only those two names
			// invalidate it.
			if ((PropName == "EavesHeight") || (PropName == "Width"))
				this.InvalidateMaxHeight();
		}

		protected override double CalculateMaxHeight()
		{
			// The arc radius is half the width, so the crest sits Width/2 above the eaves. A width
			// of 3000 at 2000 eaves gives 3500.
			return EavesHeight + 0.5 * Width;
		}

		public override VertexArray GetGeometry()
		{
			// Ermittlung des grafischen Layers
			string ssLevel = "0";
			if (!Main.matLayer("SYSTEM", "HILFS", ref ssLevel)) ssLevel = "0";
			Color cColor = new Color();
			Main.layerColor(ref cColor, ssLevel);

			this._Gdx.clear();

			var p3_0 = new Point3d(0.0, 0.0, 0.0);
			// Each long side follows a quarter circle of radius Width/2, split into Division equal
			// angle steps. With a width of 3000 and 2 steps, rho is 1500 and each step is 45°.
			double d_rho = 0.5 * this.Width;
			double d_delta = (0.5 * Math.PI) / this.Division;

			Point3d p3_1 = p3_0.move(new Vector3d(this.Length, 0.0, 0.0));
			Point3d p3_2 = p3_0.move(new Vector3d(0.0, this.Width, 0.0));
			Point3d p3_3 = p3_0.move(new Vector3d(this.Length, this.Width, 0.0));

			Point3d p3_FS0 = p3_0.move(new Vector3d(0.0, 0.0, this.EavesHeight));
			Point3d p3_FS1 = p3_1.move(new Vector3d(0.0, 0.0, this.EavesHeight));
			Point3d p3_FS3 = p3_3.move(new Vector3d(0.0, 0.0, this.EavesHeight));
			Point3d p3_FS2 = p3_2.move(new Vector3d(0.0, 0.0, this.EavesHeight));

			// p3_F_* hold the previous ring of points. F_2 and F_3 start at the far-side corners
			// in reverse order, so each step links F_0 to F_1 and F_2 to F_3 along the length.
			Point3d p3_F_0 = p3_FS0;
			Point3d p3_F_1 = p3_FS1;
			Point3d p3_F_2 = p3_FS3;
			Point3d p3_F_3 = p3_FS2;

			var d_alfa = d_delta;

			var va = new VertexArray();

			// The long footprint edges and the corner posts are drawn only for a positive eaves
			// height. The short footprint edges are appended after the loop in every case.
			if (this.EavesHeight > 0)
			{
				va.append(new Vertex(p3_0, p3_1));
				va.append(new Vertex(p3_3, p3_2));

				va.append(new Vertex(p3_0, p3_FS0));
				va.append(new Vertex(p3_1, p3_FS1));

				va.append(new Vertex(p3_3, p3_FS3));
				va.append(new Vertex(p3_2, p3_FS2));
			}

			for (int i = 0; i < Division; i++)
			{
				// At step angle alfa the point rises rho·sin(alfa) and moves rho−rho·cos(alfa)
				// inward from its side. For rho 1500 at 45° that is 1060.7 up and 439.3 in. At 90°
				// both sides reach y = Width/2 at height rho, where they meet.
				var z = d_rho * Math.Sin(d_alfa);
				var y = d_rho - d_rho * Math.Cos(d_alfa);

				Point3d p3_t_0 = p3_FS0.move(new Vector3d(0.0, y, z));
				Point3d p3_t_1 = p3_FS1.move(new Vector3d(0.0, y, z));
				Point3d p3_t_2 = p3_FS3.move(new Vector3d(0.0, -y, z));
				Point3d p3_t_3 = p3_FS2.move(new Vector3d(0.0, -y, z));

				va.append(new Vertex(p3_F_0, p3_t_0));
				va.append(new Vertex(p3_F_1, p3_t_1));
				va.append(new Vertex(p3_F_2, p3_t_2));
				va.append(new Vertex(p3_F_3, p3_t_3));
				// Lines along the length at the previous level; the ring reached in the last step
				// is not drawn here.
				va.append(new Vertex(p3_F_0, p3_F_1));
				va.append(new Vertex(p3_F_2, p3_F_3));

				p3_F_0 = p3_t_0;
				p3_F_1 = p3_t_1;
				p3_F_2 = p3_t_2;
				p3_F_3 = p3_t_3;

				d_alfa += d_delta;
			}

			va.append(new Vertex(p3_1, p3_3));
			va.append(new Vertex(p3_2, p3_0));
			// Crest line that closes the last ring. After the final step both sides coincide, so
			// one line serves for both.
			va.append(new Vertex(p3_F_0, p3_F_1));
			return va;
		}
	}
	#endregion

	#region Paralleldach - Walmdach
	public class WalmdachVM : AuxiliaryConstrPartVM
	{

		public enum ActiveParamType
		{
			None = 0,
			Length,
			Width,
			Gradient1,
			Gradient2
		}

		private ActiveParamType _ActiveParam;

		public ActiveParamType ActiveParam
		{
			get { return this._ActiveParam; }
			set
			{
				if (this._ActiveParam != value)
				{
					this._ActiveParam = value;
					this.NotifyPropertyChanged("ActiveParam");
				}
			}
		}

		private double _Length = 4000.0;
		public double Length
		{
			get { return this._Length; }
			set
			{
				if (this._Length != value)
				{
					this._Length = value;
					this.NotifyPropertyChanged("Length");
				}
			}
		}

		private double _Width = 3000.0;
		public double Width
		{
			get { return this._Width; }
			set
			{
				if (CanSetValue(this._Width, value))
				{
					this._Width = value;
					this.NotifyPropertyChanged("Width");
				}
			}
		}

		private Radians _Gradient1 = (Degrees)10.0;
		public Radians Gradient1
		{
			get { return this._Gradient1; }
			set
			{
				if (CanSetValue(this._Gradient1, value))
				{
					this._Gradient1 = value;
					this.NotifyPropertyChanged("Gradient1");
				}
			}
		}

		private Radians _Gradient2 = (Degrees)20.0;
		public Radians Gradient2
		{
			get { return this._Gradient2; }
			set
			{
				if (CanSetValue(this._Gradient2, value))
				{
					this._Gradient2 = value;
					this.NotifyPropertyChanged("Gradient2");
				}
			}
		}

		public WalmdachVM(AuxiliaryConstrVM owner)
			: base(new Message("AUX_CONSTR_013", "Walmdach"), owner)
		{
		}

		private ICommand _CmdGetDistance;
		public ICommand CmdGetDistance
		{
			get
			{
				if (this._CmdGetDistance == null)
				{
					this._CmdGetDistance = new RelayCommand(o =>
					{
						if ((string)o == "Length")
						{
							var newLength = this.GetDistance(new Message("AUX_CONSTR_044", "Länge angeben"));
							if (newLength >= 0.0)
								this.Length = newLength;
						}
						else if ((string)o == "Width")
						{
							var newWidth = this.GetDistance(new Message("AUX_CONSTR_043", "Breite angeben"));
							if (newWidth >= 0.0)
								this.Width = newWidth;
						}
						else if ((string)o == "EavesHeight")
						{
							var newEavesHeight = this.GetDistance(new Message("AUX_CONSTR_042", "Traufhöhe angeben"));
							if (newEavesHeight >= 0.0)
								this.EavesHeight = newEavesHeight;
						}
					});
				}

				return this._CmdGetDistance;
			}
		}

		private ICommand _CmdGetAngle;
		public ICommand CmdGetAngle
		{
			get
			{
				if (this._CmdGetAngle == null)
				{
					var msgText = new Message("AUX_CONSTR_024", "Neigung bestimmen");
					this._CmdGetAngle = new RelayCommand(o =>
					{
						try
						{
							if ((string)o == "Gradient1")
							{
								this.Gradient1 = this.GetAngle(msgText.get());
							}
							else if ((string)o == "Gradient2")
							{
								this.Gradient2 = this.GetAngle(msgText.get());
							}
						}
						catch (Exception ex)
						{
							ExceptionLogger.logException(ex);
						}
					});
				}

				return this._CmdGetAngle;
			}
		}

		protected override void NotifyPropertyChanged(string PropName)
		{
			base.NotifyPropertyChanged(PropName);
			// Gradient2 only shifts the ridge ends in GetGeometry. It does not affect MaxHeight
			// and so is not listed.
			if ((PropName == "EavesHeight") || (PropName == "Width") || (PropName == "Gradient1"))
				this.InvalidateMaxHeight();
		}

		protected override double CalculateMaxHeight()
		{
			// The roof rises from the eaves over half the width at Gradient1: a width of 3000 at
			// 10° with 2000 eaves gives 1500·tan10° + 2000 ≈ 2264.5.
			return 0.5 * Width * Math.Tan(Gradient1.Value) + EavesHeight;
		}

		public override VertexArray GetGeometry()
		{
			double alpha = Gradient2.Value;
			var s = new Point3d(0, 0, 0);
			// Horizontal inset of the ridge ends from each gable end. It uses only the roof height
			// above the eaves.
			double distX = (MaxHeight - EavesHeight) * Math.Tan(alpha);

			var e = s.move(new Vector3d(Length, 0, 0));
			var northPoint = s.move(new Vector3d(0, Width, 0));
			var northPoint1 = s.move(new Vector3d(Length, Width, 0));

			// Eckpunkte auf Traufe.
			var eavePointSouthWest = s.move(new Vector3d(0, 0, EavesHeight));
			var eavePointSouthEast = e.move(new Vector3d(0, 0, EavesHeight));
			var eavePointNorthEast = northPoint1.move(new Vector3d(0, 0, EavesHeight));
			var eavePointNorthWest = northPoint.move(new Vector3d(0, 0, EavesHeight));

			// The ridge end points sit at mid-width and at MaxHeight, inset distX from each end.
			// With the defaults, distX ≈ 264.5·tan20° ≈ 96.3, so they lie at x ≈ 96.3 and x ≈
			// 3903.7.
			var dachIpSw = s.move(new Vector3d(distX, 0.5 * Width, MaxHeight));
			var dachIpSe = e.move(new Vector3d(-distX, 0.5 * Width, MaxHeight));

			VertexArray va = new VertexArray();

			// Bodenelemente
			if (EavesHeight > 0)
			{
				va.append(new Vertex(s, e));
				va.append(new Vertex(e, northPoint1));
				va.append(new Vertex(northPoint1, northPoint));
				va.append(new Vertex(northPoint, s));

				// vertikale Linien entlang des ganzen Umfanges
				va.append(new Vertex(s, eavePointSouthWest));
				va.append(new Vertex(e, eavePointSouthEast));
				va.append(new Vertex(northPoint1, eavePointNorthEast));
				va.append(new Vertex(northPoint, eavePointNorthWest));
			}

			// Dachgrundrissgeometrie
			va.append(new Vertex(eavePointSouthWest, eavePointSouthEast));
			va.append(new Vertex(eavePointSouthEast, dachIpSe));
			va.append(new Vertex(dachIpSe, eavePointNorthEast));
			va.append(new Vertex(eavePointSouthEast, eavePointNorthEast));
			va.append(new Vertex(eavePointNorthEast, eavePointNorthWest));
			va.append(new Vertex(eavePointNorthWest, dachIpSw));
			va.append(new Vertex(dachIpSw, eavePointSouthWest));
			va.append(new Vertex(eavePointNorthWest, eavePointSouthWest));

			// The ridge line is skipped when both ridge points coincide, as when distX is exactly
			// Length/2.
			if (dachIpSe.distanceTo(dachIpSw) != 0.0)
			{
				va.append(new Vertex(dachIpSe, dachIpSw));
			}

			// The ridge points have crossed once 2·distX exceeds Length. The message box is then
			// shown each time the geometry is built, including every preview rebuild, and the
			// lines are still returned.
			if (dachIpSe.x < dachIpSw.x)
			{
				MessageBox.Show(Main.msgGet("AUX_CONSTR_036", "Neigung zu flach"));
			}

			return va;
		}
		#endregion


		#region Paralleldach - Zeltdach

		public void ZeltdachGeom()
		{
		}
		#endregion
	}
}
