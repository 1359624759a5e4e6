/*
 * Holds length, width, eaves height and one slope for a roof with two faces meeting in a ridge
 * along the length at half the width, and builds its outline as line edges. MaxHeight can be
 * edited directly. NotifyPropertyChanged derives the slope from an edited MaxHeight and otherwise
 * invalidates MaxHeight when eaves height, slope or width change, with CalculateMaxHeight as the
 * forward formula. Two commands built on first use let the user pick the distances and the slope.
 */
using Cpl_Net;
using NetBase.VMs;
using System;
using System.Windows.Input;


namespace QuavaNorSharp.VMs.Ath_K3DForm
{
	public class SatteldachVM : AuxiliaryConstrPartVM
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


        private ICommand _CmdGetDistance;
        private ICommand _CmdGetAngle;


        // default value: Länge = 4000
        private double _Length = 4000.0;

        // default value: Breite = 3000
        private double _Width = 3000.0;

        // default values: Neigung = 10 °
        private Radians _Gradient = new Degrees(10);

        // defaultwerte: Neigung bestimmen
        private Message _GetAngleMessage =
            new Message("AUX_CONSTR_024", "Neigung bestimmen");


        // [Konstruktor]-------------------------------------------------------
        public SatteldachVM(AuxiliaryConstrVM owner) :
            base(new Message("AUX_CONSTR_012", "Satteldach"),
            owner)
        {
            // Marks MaxHeight as editable for this part. The MaxHeight branch in
            // NotifyPropertyChanged turns such an edit into a new slope.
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
                // Length is not an input of MaxHeight, so it uses a plain inequality check and
                // changes only the geometry.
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


        // [Commands]----------------------------------------------------------
        public ICommand CmdGetDistance
        {
            get
            {
                if (this._CmdGetDistance == null)
                {
                    // The string parameter selects Length, Width or EavesHeight. Any other value
                    // does nothing, and a negative pick is dropped.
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
                    // The parameter is ignored because there is a single slope. Exceptions from
                    // GetAngle or from the setter are logged and do not leave the command.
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


        // [überschriebene Methoden]-------------------------------------------
        protected override void NotifyPropertyChanged(string PropName)
        {
            base.NotifyPropertyChanged(PropName);
            // Length is not listed because the ridge height depends only on eaves height, width
            // and slope.
            if (PropName == "EavesHeight"
                || PropName == "Gradient"
                || PropName == "Width" )
            {
                InvalidateMaxHeight();
            }
            else if (PropName == "MaxHeight")
            {
                // This is the inverse of CalculateMaxHeight with the half width as run: with Width
                // 3000 and MaxHeight = EavesHeight + 1500, atan(1500 × 2 / 3000) gives 45°. The
                // value passes the Gradient setter, so CanSetValue can refuse it, and an accepted
                // value invalidates MaxHeight again.
                Gradient =
                    new Radians(
                        Math.Atan((MaxHeight - EavesHeight) * 2 / Width));
            }
        }


        protected override double CalculateMaxHeight()
        {
            // The rise is taken over half the width, so the defaults give 1500 × tan 10° ≈ 264.5.
            return EavesHeight + 0.5 * Width * Math.Tan(Gradient.Value);
        }


        public override VertexArray GetGeometry()
        {
            Point3d oo = new Point3d(0, 0, 0);
            double w2 = 0.5 * Width;                                // half of width
            Point3d dxdy = oo.move(new Vector3d(Length, 0, 0));
            Point3d dxwd = oo.move(new Vector3d(0, Width, 0));
            Point3d dxydywd = oo.move(new Vector3d(Length, Width, 0));
            // The four eaves corners sit at EavesHeight above the base rectangle. The ridge ends
            // topOHw and topDxDyHw sit at MaxHeight over y = Width/2, at x = 0 and x = Length.
            Point3d topOO = oo.move(new Vector3d(0, 0, EavesHeight));
            Point3d topDxDy = dxdy.move(new Vector3d(0, 0, EavesHeight));
            Point3d topDxDyDxWd = dxydywd.move(new Vector3d(0, 0, EavesHeight));
            Point3d topDxWd = dxwd.move(new Vector3d(0, 0, EavesHeight));
            Point3d topOHw = oo.move(new Vector3d(0, w2, MaxHeight));
            Point3d topDxDyHw = oo.move(new Vector3d(Length, w2, MaxHeight));


            // create result object
            VertexArray result = new VertexArray();

            // Front
            if (EavesHeight > 0.0)
            {
                // The long base edges and the posts are drawn only with a positive eaves height.
                // At zero, the long base edges match the eave edges and the posts vanish.
                result.append(new Vertex(oo, dxdy));
                result.append(new Vertex(dxydywd, dxwd));

                result.append(new Vertex(oo, topOO));
                result.append(new Vertex(dxdy, topDxDy));
                result.append(new Vertex(dxydywd, topDxDyDxWd));
                result.append(new Vertex(dxwd, topDxWd));
            }
            //Mitte
            result.append(new Vertex(dxdy, dxydywd));
            // The short base edges at both ends stay even at zero eaves height, because no eave
            // edge runs along them.
            result.append(new Vertex(dxwd, oo));

            //Dachflächen
            result.append(new Vertex(topOO, topDxDy));
            // Each gable end is traced from one eave corner up to its ridge end and down to the
            // other corner, between the two eave edges along x.
            result.append(new Vertex(topDxDy, topDxDyHw));
            result.append(new Vertex(topDxDyHw, topDxDyDxWd));
            result.append(new Vertex(topDxDyDxWd, topDxWd));
            result.append(new Vertex(topDxWd, topOHw));
            result.append(new Vertex(topOHw, topOO));

            //Tagebedachung
            result.append(new Vertex(topDxDyHw, topOHw));

            return result;
        }
    }
}
