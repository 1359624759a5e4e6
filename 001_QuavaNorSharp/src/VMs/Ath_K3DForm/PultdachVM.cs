/*
 * Holds length, width, eaves height and one slope for a roof that rises across its width, from the
 * eaves at y = 0 to MaxHeight at y = Width, and builds its outline as line edges. MaxHeight can be
 * edited directly. NotifyPropertyChanged turns an edited MaxHeight back into a slope, and it
 * invalidates MaxHeight when eaves height, slope or width change, so CalculateMaxHeight and the
 * slope stay consistent. Two commands built on first use let the user pick the distances and the
 * slope.
 */
using Cpl_Net;
using NetBase.VMs;
using System;
using System.Windows.Input;


namespace QuavaNorSharp.VMs.Ath_K3DForm 
{
	public class PultdachVM : AuxiliaryConstrPartVM
    {
        // [Aufzählungstyp für die aktive Eingabe]-----------------------------
        public new enum ActiveParamType
        {
            None,
            Length,
            Width,
            Gradient,
        }


        // [interne Variablen]-------------------------------------------------
        private ActiveParamType _ActiveParam;

        /// <summary>
        /// This value is only stored and read back. Its setter raises no change notification,
        /// unlike the other properties here.
        /// </summary>
        private bool _IsDistanceParamActive;

        private ICommand _CmdGetDistance;
        private ICommand _CmdGetAngle;


        // defaultwert: Länge = 4000
        private double _Length = 4000.0;

        private double _Width = 3000.0;

        // defaultwerte: Neigung = 10 °
        private Radians _Gradient = new Degrees(10);

        // defaultwerte: Neigung bestimmen
        private Message _GetAngleMessage =
            new Message("AUX_CONSTR_024", "Neigung bestimmen");


        // [Konstruktor]-------------------------------------------------------
        public PultdachVM(AuxiliaryConstrVM owner)
            : base(new Message("AUX_CONSTR_011", "Pultdach"), owner)
        {
            // Marks MaxHeight as editable for this part. The MaxHeight branch in
            // NotifyPropertyChanged then handles such edits by deriving a new slope.
            this.IsMaxHeightEditable = true;
        }


        // [öffentliche Membervariablen]---------------------------------------
        public ActiveParamType ActiveParam
        {
            get
            {
                return this._ActiveParam;
            }
            set
            {
                if (this._ActiveParam != value)
                {
                    this._ActiveParam = value;
                    this.NotifyPropertyChanged("ActiveParam");
                }
            }
        }


        public double Length
        {
            get
            {
                return this._Length;
            }
            set
            {
                // Length is not an input of MaxHeight, so changing it reshapes only the geometry.
                if (this._Length != value)
                {
                    this._Length = value;
                    this.NotifyPropertyChanged("Length");
                }
            }
        }


        public double Width
        {
            get
            {
                return this._Width;
            }
            set
            {
                if( CanSetValue( this._Width, value ) )
                {
                    this._Width = value;
                    this.NotifyPropertyChanged("Width");
                }
            }
        }


        public Radians Gradient
        {
            get
            {
                return this._Gradient;
            }
            set
            {
                if( CanSetValue( this._Gradient, value ) )
                {
                    this._Gradient = value;
                    this.NotifyPropertyChanged("Gradient");
                }
            }
        }


        public bool IsDistanceParamActive
        {
            get
            {
                return this._IsDistanceParamActive;
            }
            set
            {
                if (this._IsDistanceParamActive != value)
                {
                    this._IsDistanceParamActive = value;
                }
            }
        }


        // [überschriebene Methoden]-------------------------------------------
        protected override void NotifyPropertyChanged(string PropName)
        {
            base.NotifyPropertyChanged(PropName);
            // Length is not listed because MaxHeight depends only on eaves height, width and
            // slope.
            if (PropName == "EavesHeight"
                || PropName == "Gradient"
                || PropName == "Width" )
            {
                InvalidateMaxHeight();
            }
            else if (PropName == "MaxHeight")
            {
                // This is the inverse of CalculateMaxHeight: with Width 3000 and MaxHeight =
                // EavesHeight + 3000, atan(1) gives 45°. The new slope passes the Gradient setter,
                // so CanSetValue can refuse it, and an accepted value invalidates MaxHeight again.
                // A zero Width makes the quotient ±infinity, giving ±90°, or NaN when MaxHeight
                // equals EavesHeight.
                Gradient =
                    new Radians(
                        Math.Atan((MaxHeight - EavesHeight) / (Width)));
            }
        }


        protected override double CalculateMaxHeight()
        {
            // The rise spans the full width, so the defaults give 3000 × tan 10° ≈ 529.0 above the
            // eaves.
            return EavesHeight + Width * Math.Tan(Gradient.Value);
        }


        // [Commands]----------------------------------------------------------
        public ICommand CmdGetDistance
        {
            get
            {
                if (this._CmdGetDistance == null)
                {
                    // The string parameter selects Length, Width or EavesHeight, and a negative
                    // pick is dropped.
                    this._CmdGetDistance = new RelayCommand(o =>
                    {
                        if ((string)o == "Length")
                        {
                            double val =
                                GetDistance((string)new Message("AUX_CONSTR_044", "Länge angeben"));
                            if (val >= 0)
                                this.Length = val;
                        }
                        else if ((string)o == "Width")
                        {
                            double val =
                                GetDistance((string)new Message("AUX_CONSTR_043", "Breite angeben"));
                            if (val >= 0)
                                this.Width = val;
                        }
                        else if ((string)o == "EavesHeight")
                        {
                            double val =
                                GetDistance((string)new Message("AUX_CONSTR_042", "Traufhöhe angeben"));
                            if (val >= 0)
                                EavesHeight = val;
                        }
                    });
                }
                return this._CmdGetDistance;
            }
        }
        public ICommand CmdGetAngle
        {
            get
            {
                if (this._CmdGetAngle == null)
                {
                    // The parameter is ignored because there is only one slope. Errors from the
                    // pick or from the setter are logged instead of leaving the command.
                    this._CmdGetAngle = new RelayCommand(o =>
                    {
                        try
                        {
                            Gradient = GetAngle(_GetAngleMessage.get());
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


        public override VertexArray GetGeometry()
        {
            Point3d oo = new Point3d(0, 0, 0);
            // The base corners lie in the z = 0 plane at (0,0), (Length,0), (0,Width) and
            // (Length,Width).
            Point3d dxdy = oo.move(new Vector3d(Length, 0, 0));
            Point3d dxwd = oo.move(new Vector3d(0, Width, 0));
            Point3d dxydywd = oo.move(new Vector3d(Length, Width, 0));
            // The low roof edge at y = 0 is lifted by EavesHeight and the high edge at y = Width
            // by MaxHeight, so the roof plane tilts across the width.
            Point3d topOO = oo.move(new Vector3d(0, 0, EavesHeight));
            Point3d topDxDy = dxdy.move(new Vector3d(0, 0, EavesHeight));
            Point3d topDxDyDxWd = dxydywd.move(new Vector3d(0, 0, MaxHeight));
            Point3d topDxWd = dxwd.move(new Vector3d(0, 0, MaxHeight));

            // create result object
            VertexArray result = new VertexArray();

            // Front
            if (EavesHeight > 0.0)
            {
                // With no eaves height, the front base edge would coincide with the low roof edge
                // topOO–topDxDy and the two posts would have zero length, so they are left out.
                result.append(new Vertex(oo, dxdy));
                result.append(new Vertex(oo, topOO));
                result.append(new Vertex(dxdy, topDxDy));
            }

            // Middle
            result.append(new Vertex(dxdy, dxydywd));
            // The other three base edges are always drawn, because the back corners rise to
            // MaxHeight rather than to EavesHeight.
            result.append(new Vertex(dxydywd, dxwd));
            result.append(new Vertex(dxwd, oo));

            // Roof Top
            result.append(new Vertex(topOO, topDxDy));
            // The roof outline runs along the low eave, the sloped end at x = Length, the high
            // edge, and the sloped end at x = 0.
            result.append(new Vertex(topDxDy, topDxDyDxWd));
            result.append(new Vertex(topDxDyDxWd, topDxWd));
            result.append(new Vertex(topDxWd, topOO));

            // Roof sides
            result.append(new Vertex(dxydywd, topDxDyDxWd));
            // These posts on the high side run from the base up to MaxHeight and are drawn even
            // with zero eaves height.
            result.append(new Vertex(dxwd, topDxWd));

            return result;
        }
    }
}
