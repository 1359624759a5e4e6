using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ToolMain = Teltedex.ToolMain;

namespace AcObjectExtensions
{
    public class VertexInfo
    {
        /// <summary>Param on the Polyline</summary>
        private int _param = 0;
        /// <summary>Width of the Polyline at this param</summary>
        private double _width = 0;
        /// <summary>Bulge of the Polyline at this param</summary>
        private double _bulge = 0;
        /// <summary>Position of the Polyline at this param</summary>
        private Point3d _position = new Point3d();
        /// <summary>Position of the Polyline at this param (converted to 2D)</summary>
        private Point2d _position2d = new Point2d();
        /// <summary>Distance of this param from the start of the Polyline</summary>
        private double _distFromPolylineStart = 0;
        /// <summary>Distance of this param to the end of the Polyline</summary>
        private double _distToPolyLineEnd = 0;
        /// <summary>True if this param is the startparam of the Polyline</summary>
        private bool _IsStartParam = false;
        /// <summary>True if this param is the endparam of the Polyline</summary>
        private bool _IsEndParam = false;

        /// <summary>Param on the Polyline</summary>
        public int Param { get { return _param; } }
        /// <summary>Width of the Polyline at this param</summary>
        public double Width { get { return _width; } }
        /// <summary>Bulge of the Polyline at this param</summary>
        public double Bulge { get { return _bulge; } }
        /// <summary>Position of the Polyline at this param</summary>
        public Point3d Position { get { return _position; } }
        /// <summary>Position of the Polyline at this param (converted to 2D)</summary>
        public Point2d Position2d { get { return _position2d; } }
        /// <summary>Distance of this param from the start of the Polyline</summary>
        public double DistFromPolylineStart { get { return _distFromPolylineStart; } }
        /// <summary>Distance of this param to the end of the Polyline</summary>
        public double DistToPolyLineEnd { get { return _distToPolyLineEnd; } }
        /// <summary>True if this param is the startparam of the Polyline</summary>
        public bool IsStartParam { get { return _IsStartParam; } }
        /// <summary>True if this param is the endparam of the Polyline</summary>
        public bool IsEndParam { get { return _IsEndParam; } }

        /// <summary>Class which stores functions to an Polylineparam</summary>
        /// <param name="_polyline">Polyline for Referencing</param>
        /// <param name="_Parameter">_Parameter of the Polyline</param>
        /// <param name="_AsEndPunkt">True, if this is an Endpoint</param>
        public VertexInfo(Polyline _polyline, int _Parameter, bool _AsEndPunkt)
        {
            _param = _Parameter;
            //Width of the Startpoint and the Endpoint of the Line
            if (_AsEndPunkt)
            {
                //At Endpoints the only possilbe GetWidthMethod is GetEndWidthAt()
                _width = _polyline.GetEndWidthAt(_param - 1);
            }
            else
            {
                //At Startpoints the only prossiblemethod is GetStartWidthAt()
                _width = _polyline.GetStartWidthAt(_param);
            }

            //If no width found, try to find one
            double _temp = 0;

            // Reading ConstantWidth is guarded; a failure leaves _temp at 0 so the vertex width
            // stays as read.
            try
            {
                _temp = _polyline.ConstantWidth;
            }
            catch
            { }


            // Per-vertex width wins; ConstantWidth is used only when the vertex width is exactly
            // zero.
            if (_width == 0 && _temp != 0)
            {
                _width = _temp;
            }

            //Bulge of the Startpoint and Endpoint of the Line
            _bulge = 0;

            try
            {
                //Bulge at the given Param
                _bulge = _polyline.GetBulgeAt(_param);
            }
            catch
            { }

            //Position of the Polyline using Pointcount parameter
            try
            {
                // At a closed polyline's end parameter no vertex of that index exists; the start
                // vertex is used instead, as it is the same point.
                _position = _polyline.GetPoint3dAt(_param);
            }
            catch
            {
                //If that fails, parameter is probably 1 more than actual pointCount, use startparam
                _position = _polyline.GetPoint3dAt((int)_polyline.StartParam);
            }

            //Position on the polyline as 2D Value
            _position2d = _position.dtToPoint2d();

            //Parameter as Length of the Polyline, beginning at the Startpoint
            _distFromPolylineStart = _polyline.GetDistanceAtParameter(_param);

            //Parameter as Length of the Polyline, ending with the Endpoint
            _distToPolyLineEnd = _polyline.Length - _distFromPolylineStart;

            //Check if given paramter is the Startparam
            _IsStartParam = _param == 0;

            //Check if given paramter is the Endparam
            _IsEndParam = _param == _polyline.EndParam;
        }
    }

    public class PolyLineSegmentInfo
    {
        //This class stores the Informations which belong to one Segment of a Polyline
        /// <summary>Containing Polyline</summary>
        //Containing Polyline
        Polyline _pl;

        /// <summary>
        /// VertexInfo of the SegmentStart
        /// </summary>
        //VertexInfo of the SegmentStart
        VertexInfo _StartVertex;

        /// <summary>
        /// VertexInfo of the SegmentEnd
        /// </summary>
        //VertexInfo of the SegmentEnd
        VertexInfo _EndVertex;

        /// <summary>
        /// /// Length of the Segment
        /// </summary>
        /// Length of the Segment
        public double Length
        {
            // Both distances are measured from the polyline start, so their difference is the
            // segment length along the curve, arcs included.
            get { return _EndVertex.DistFromPolylineStart - _StartVertex.DistFromPolylineStart; }
        }

        /// <summary>
        /// /// Distance of the Segment from the Start of the containing Polyline)
        /// </summary>
        /// Distance of the Segment from the Start of the containing Polyline
        public double DistFromPolylineStart { get { return _StartVertex.DistFromPolylineStart; } }

        /// <summary>
        /// /// Distance from the End of this Segment to the End of the containing Polyline
        /// </summary>
        /// Distance from the End of this Segment to the End of the containing Polyline
        public double DistToPolyLineEnd { get { return _EndVertex.DistToPolyLineEnd; } }

        /// <summary>
        /// /// Start Param
        /// </summary>
        /// Start Param
        public int StartParam { get { return _StartVertex.Param; } }

        /// <summary>
        /// /// End Param
        /// </summary>
        /// End Param
        public int EndParam { get { return _EndVertex.Param; } }

        /// <summary>
        /// /// Width at the Start
        /// </summary>
        /// Width at the Start
        public double StartWith { get { return _StartVertex.Width; } }

        /// <summary>
        /// /// Width at the End
        /// </summary>
        /// Width at the End
        public double EndWith { get { return _EndVertex.Width; } }

        /// <summary>
        /// /// Bulge at the Start
        /// </summary>
        /// Bulge at the Start
        public double StartBulge { get { return _StartVertex.Bulge; } }

        /// <summary>
        /// /// Bulge at the End
        /// </summary>
        /// Bulge at the End
        public double EndBulge { get { return _EndVertex.Bulge; } }

        /// <summary>
        /// /// True if this Segment is a straight, non-bulging linear Line
        /// </summary>
        /// True if this Segment is a straight, non-bulging linear Line
        public bool IsLineSegment { get { return _StartVertex.Bulge == 0; } }

        /// <summary>
        /// /// True if this Segment is a bulging arc
        /// </summary>
        /// True if this Segment is a bulging arc
        public bool IsArcSegment { get { return !IsLineSegment; } }

        /// <summary>
        /// /// Class which stores functions to an Segment of an Polyline
        /// </summary>
        /// <param name="_StartParameter">Startparamter of the Polyline</param>
        /// <param name="_EndParameter">Endparamter of the Polyline</param>
        public PolyLineSegmentInfo(Polyline _polyline, int _StartParameter, int _EndParameter)
        {
            //Polyline
            _pl = _polyline;

            //StartParam
            _StartVertex = new VertexInfo(_polyline, _StartParameter, false);

            //EndParam
            _EndVertex = new VertexInfo(_polyline, _EndParameter, true);
        }

        /// <summary>
        /// /// Takes the Segment and returns it as Curve in the same length of the Polyline
        /// </summary>
        /// <returns>Curve in Length of the Polyline</returns>
        public Curve GetAsCurve()
        {
            // Splitting at both vertex parameters cuts the polyline into at most three pieces; the
            // wanted segment is the first piece when it begins at parameter 0 or the polyline is
            // closed (pieces then start at the first split parameter), otherwise the second.
            DoubleCollection dblSplitValues = new DoubleCollection();

            dblSplitValues.Add(_StartVertex.Param);
            dblSplitValues.Add(_EndVertex.Param);

            DBObjectCollection dbSplit = _pl.GetSplitCurves(dblSplitValues);

            if (_StartVertex.IsStartParam || _pl.Closed)
            {
                return (Curve)dbSplit[0];
            }

            //return 'Segment
            return (Curve)dbSplit[1];
        }

        /// <summary>
        /// Returns the two outer edges of the segment as drawn with its widths: straight Lines for
        /// a line segment, sampled Polyline2d objects for an arc.
        /// </summary>
        public KeyValuePair<Curve, Curve> GetCurvesByWidth()
        {
            var _returnValue = new KeyValuePair<Curve, Curve>();

            Curve returnValueCurve = GetAsCurve();

            #region Check if CleanUp is neccesary

            // Only a zero or NaN length on a Line, Polyline2d or Polyline clears this flag; any
            // other curve type always goes on to offsetting.
            bool FlagNeedToCleanUp = true;

            returnValueCurve.GetType();

            if (returnValueCurve.GetType() == typeof(Line))
            {
                //if Line is 0
                Line checkLine = (Line)returnValueCurve;

                if (double.IsNaN(checkLine.Length) || checkLine.Length == 0)
                {
                    FlagNeedToCleanUp = false;
                }
            }

            if (returnValueCurve.GetType() == typeof(Polyline2d))
            {
                //if Polyline2d is 0
                Polyline2d checkPolyline2d = (Polyline2d)returnValueCurve;

                if (double.IsNaN(checkPolyline2d.Length) || checkPolyline2d.Length == 0)
                {
                    FlagNeedToCleanUp = false;
                }
            }

            if (returnValueCurve.GetType() == typeof(Polyline))
            {
                //if Polyline is 0
                Polyline checkPolyline = (Polyline)returnValueCurve;

                if (double.IsNaN(checkPolyline.Length) || checkPolyline.Length == 0)
                {
                    FlagNeedToCleanUp = false;
                }
            }

            #endregion

            //If Length is 0
            if (!FlagNeedToCleanUp)
            {
                // A degenerate segment comes back as the same curve in both Key and Value, with no
                // edges built.
                return new KeyValuePair<Curve, Curve>(returnValueCurve, returnValueCurve);
            }
            else
            {
                if (IsLineSegment)
                {
                    DBObjectCollection OffsetCurveL;
                    DBObjectCollection OffsetCurveR;

                    // Start and end half-widths are offset separately and the start point of one
                    // is joined to the end point of the other, so a tapered straight segment gets
                    // a slanted edge instead of a parallel one.
                    OffsetCurveL = returnValueCurve.GetOffsetCurves(_StartVertex.Width / 2);
                    OffsetCurveR = returnValueCurve.GetOffsetCurves(_EndVertex.Width / 2);

                    Line firstEdge = new Line(((Curve)OffsetCurveL[0]).StartPoint, ((Curve)OffsetCurveR[0]).EndPoint);

                    // Negative distances offset to the opposite side, giving the second edge.
                    OffsetCurveL = returnValueCurve.GetOffsetCurves(_StartVertex.Width / -2);
                    OffsetCurveR = returnValueCurve.GetOffsetCurves(_EndVertex.Width / -2);

                    Line secondEdge = new Line(((Curve)OffsetCurveL[0]).StartPoint, ((Curve)OffsetCurveR[0]).EndPoint);

                    _returnValue = new KeyValuePair<Curve, Curve>(firstEdge, secondEdge);
                }
                else
                {
                    Vector3d myFirstDerivative, mySecondDerivative;
                    Vector3d myFirstDerivativeEnd, mySecondDerivativeEnd;

                    myFirstDerivative = returnValueCurve.GetFirstDerivative(0).GetNormal();
                    mySecondDerivative = returnValueCurve.GetSecondDerivative(0).GetNormal();

                    returnValueCurve.GetSecondDerivative(0.5).GetNormal();

                    myFirstDerivativeEnd = returnValueCurve.GetFirstDerivative(1d).GetNormal();
                    mySecondDerivativeEnd = returnValueCurve.GetSecondDerivative(1d).GetNormal();

                    Point3d myStartPoint, myStartPointOffset;
                    Point3d myEndPoint, myEndPointOffset;

                    Point3d myPointOfIntersection = new Point3d();

                    myStartPoint = _StartVertex.Position;
                    myStartPointOffset = myStartPoint.Add(mySecondDerivative);

                    myEndPoint = _EndVertex.Position;
                    myEndPointOffset = myEndPoint.Add(mySecondDerivativeEnd);

                    Line OffsetStart = new Line(myStartPoint, myStartPointOffset);
                    Line OffsetEnd = new Line(myEndPoint, myEndPointOffset);
                    Point3dCollection CL;

                    // Both normal lines are extended without limit, so where they meet is the arc
                    // centre; parallel normals yield no intersection.
                    CL = _Curve.dtIntersectWith(OffsetStart, OffsetEnd, Intersect.ExtendBoth);

                    if (CL.Count == 0)
                    {
                        //Workarround: If the OffsetLines don't Intersect, it means the Polyline has an almost infinite LargeRadius.. in a case like this simply create a midpoint
                        Vector3d _VctHb = myStartPoint.GetVectorTo(myEndPoint);

                        // With no intersection the chord midpoint stands in for the centre, which
                        // keeps the radial vectors defined for near-straight arcs.
                        myPointOfIntersection = myStartPoint.Add(_VctHb.MultiplyBy(0.5));
                    }
                    else
                    {
                        myPointOfIntersection = CL[0];
                    }

                    //VctToCenter is the radius vector
                    Vector3d VctToCenter = myPointOfIntersection.GetVectorTo(myStartPoint).GetNormal();

                    // isReversed records whether the curve's second derivative points away from
                    // the computed centre; it decides which offset point goes into the left list
                    // and which into the right one.
                    bool isReversed = !VctToCenter.IsCodirectionalTo(mySecondDerivative, new Tolerance(0.0005, 0.00005));

                    // The plane is spanned by the start tangent and start normal in XY (Z
                    // dropped), so AngleOnPlane measures the end vectors relative to the arc's
                    // start orientation.
                    Plane MyPlane = new Plane(new Point3d(myFirstDerivative.X, myFirstDerivative.Y, 0), new Point3d(0, 0, 0), new Point3d(mySecondDerivative.X, mySecondDerivative.Y, 0));

                    double MyAngle = myFirstDerivativeEnd.AngleOnPlane(MyPlane);

                    double _checkAngle = mySecondDerivativeEnd.AngleOnPlane(MyPlane);

                    // When the end normal lies past half a turn on the start plane, the arc turns
                    // the other way, so the swept angle is taken as its complement to a full turn.
                    if (_checkAngle > Math.PI)
                    {
                        MyAngle = 2 * Math.PI - MyAngle;
                    }

                    // One sample per whole degree of swept angle plus one, so a quarter arc (about
                    // 1.5708 rad, 90 degrees) gives 91 sub-steps and never fewer than one even for
                    // a tiny arc.
                    int NumberOfSegments = (int)Math.Floor(MyAngle * 180 / Math.PI) + 1;

                    double myPart = 1.0000 / NumberOfSegments;
                    int CountSegents = NumberOfSegments;

                    Point3dCollection CollPointsL = new Point3dCollection();
                    Point3dCollection CollPointsR = new Point3dCollection();

                    double MyStartWidth, MyEndWidth, difWidth;

                    MyStartWidth = _StartVertex.Width / 2;
                    MyEndWidth = _EndVertex.Width / 2;

                    //Calculate the Step
                    difWidth = Math.Abs(MyStartWidth - MyEndWidth) / NumberOfSegments;

                    while (NumberOfSegments >= 0)
                    {
                        // A failing sample point is skipped and the loop carries on, so an edge
                        // may hold fewer points than the step count.
                        try
                        {
                            // The parameter runs from the start vertex to the next in equal steps
                            // of myPart, so the last pass (NumberOfSegments reaches 0) lands
                            // exactly on StartParam + 1, the segment end; the loop therefore
                            // produces NumberOfSegments + 1 points per edge.
                            Point3d myNextPointoncurve = _pl.GetPointAtParameter(_StartVertex.Param + (CountSegents - NumberOfSegments) * myPart);
                            Point3d myNextMiderPointL, myNextMiderPointR;
                            Point3d myCenterNextPointL;
                            Vector3d myVectorToCenterNegative;

                            Vector3d myRadialVectorNextPointL;

                            VctToCenter = myPointOfIntersection.GetVectorTo(myNextPointoncurve);

                            myRadialVectorNextPointL = VctToCenter.GetNormal();

                            //calculate the point on the _offsetcurve Polyline2d 'L
                            //Remeber,
                            //the Offset is given by the direction of our 2 FirstDerivatives
                            //the width of that oofset is given by the width of our polyline interpolate to the actual Segmentclick
                            myNextMiderPointL = myNextPointoncurve.Add(myRadialVectorNextPointL.MultiplyBy(MyStartWidth < MyEndWidth ? MyStartWidth + (CountSegents - NumberOfSegments) * difWidth : MyStartWidth - (CountSegents - NumberOfSegments) * difWidth));

                            myVectorToCenterNegative = myRadialVectorNextPointL.Negate();

                            //calculate the point on the _offsetcurve Polyline2d 'R
                            myNextMiderPointR = myNextPointoncurve.Add(myVectorToCenterNegative.MultiplyBy(MyStartWidth < MyEndWidth ? MyStartWidth + (CountSegents - NumberOfSegments) * difWidth : MyStartWidth - (CountSegents - NumberOfSegments) * difWidth));

                            //Projection to the plane vecor, left side
                            myCenterNextPointL = myNextMiderPointL;
                            CollPointsL.Add(isReversed ? myCenterNextPointL : myNextMiderPointR);

                            //Projection to the plane vecor, right side
                            CollPointsR.Add(isReversed ? myNextMiderPointR : myCenterNextPointL);
                        }
                        catch
                        { }

                        NumberOfSegments -= 1;
                    }

                    // Both edge lists are built in the same sampling order, so each point of the
                    // outer edge matches the inner point at the same index.
                    Polyline2d ThisPolyline2dOut = _PointCollection.dtCreatePolyline2dBy(CollPointsL, false);
                    Polyline2d ThisPolyline2dIn = _PointCollection.dtCreatePolyline2dBy(CollPointsR, false);

                    _returnValue = new KeyValuePair<Curve, Curve>(ThisPolyline2dOut, ThisPolyline2dIn);
                }

                return _returnValue;
            }
        }
    }

    static class _Polyline
    {
        /// <summary>
        /// Returns for each Segment of the given Polyline a PolyLineSegementInfo Object.
        /// </summary>
        /// <param name="_pl">Polyline with Segments to analyse</param>
        /// <returns>List of PolyLineSegementInfo's</returns>
        internal static List<PolyLineSegmentInfo> dtGetSegmentInfo(this Polyline _pl)
        {
            List<PolyLineSegmentInfo> _ReturnList = new List<PolyLineSegmentInfo>();

            //Get Correct Param Count
            double _myEnd = _pl.EndParam;
            // One segment per whole step from 0 to EndParam, so a closed polyline also gets its
            // closing segment, and a polyline with EndParam 0 gives an empty list.
            double i = 0;

            while (i < _myEnd)
            {
                PolyLineSegmentInfo _newItem = new PolyLineSegmentInfo(_pl, (int)i, (int)(i + 1));
                _ReturnList.Add(_newItem);
                i++;
            }

            return _ReturnList;
        }
    }

    static class _HelperExtensions
    {
        /// <summary>
        /// dtToList converts the ObjectIds to an list which contains the ObjectIDs as value.
        /// </summary>
        /// <example><code>
        /// 
        /// IntelliCAD.Editor ed = IntelliCAD.Application.DocumentManager.MdiActiveDocument.Editor;
        /// PromptSelectionOptions opt = new PromptSelectionOptions();
        /// opt.SelectEverythingInAperture = false;
        /// opt.AllowSubSelections = true;
        /// //Select all Elements
        /// opt.MessageForRemoval = "Bitte Objekte auswaehlen.";
        /// opt.MessageForAdding = "Bitte Objekte auswaehlen.";
        /// 
        /// PromptSelectionResult sel;
        /// 
        /// //Store Elements
        /// sel = ed.GetSelection(opt);
        /// 
        /// List&lt;ObjectId&gt; myOIds = new List&lt;ObjectId&gt;();
        /// 
        /// foreach (ObjectId _s in sel.Value.GetObjectIds())
        /// {
        ///     myOIds.Add(_s);
        ///}
        ///
        /// </code></example>
        /// <seealso cref="ObjectIdCollection"/>
        /// <seealso cref="List&lt;ObjectId&gt;"/>
        /// <param name="_oids">ObjectID Collection to convert to List</param>
        /// <returns>Return a List containing all ObjectIDs</returns>
        internal static List<ObjectId> dtToList(this ObjectIdCollection _oids)
        {
            List<ObjectId> _List = new List<ObjectId>();

            foreach (var item in _oids)
            {
                _List.Add((ObjectId)item);
            }

            return _List;

        }
    }

    /// <summary>
    /// Static entry points that let script code open, fill, advance and close the one shared status
    /// dialog held in _StatusDialog.
    /// </summary>
    class StatusDialogByLisp : acMain.acMain
    {
        /// <summary>
        /// Each overload first stores the current database, document and editor, then creates a new
        /// status window, replacing any earlier one.
        /// </summary>
        internal static void _myInit(string _DialogTitle, string _Title, string _tabTitle)
        {
            ToolMain.mInitialize._db = HostApplicationServices.WorkingDatabase;
            ToolMain.mInitialize._doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            ToolMain.mInitialize._ed = ToolMain.mInitialize._doc.Editor;

            //Zeige Dialog an
            _StatusDialog = new StatusDialog.StatusWindow(_DialogTitle, _Title, _tabTitle);
        }

        internal static void _myInit(List<string> _StatusEntries)
        {
            ToolMain.mInitialize._db = HostApplicationServices.WorkingDatabase;
            ToolMain.mInitialize._doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            ToolMain.mInitialize._ed = ToolMain.mInitialize._doc.Editor;

            //Zeige Dialog an
            _StatusDialog = new StatusDialog.StatusWindow(_ApplicationNameDisplayed);

            foreach (string s in _StatusEntries)
            {
                acMain.acMain._StatusDialog.AddItem(s);
            }
        }

        internal static void _myInit(Dictionary<string, int> _StatusEntries)
        {
            ToolMain.mInitialize._db = HostApplicationServices.WorkingDatabase;
            ToolMain.mInitialize._doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            ToolMain.mInitialize._ed = ToolMain.mInitialize._doc.Editor;

            //Zeige Dialog an
            _StatusDialog = new StatusDialog.StatusWindow(_ApplicationNameDisplayed);

            foreach (var s in _StatusEntries)
            {
                acMain.acMain._StatusDialog.AddItem(s.Key, s.Value);
            }
        }

        /// <summary>
        /// lsp_SD_Initialize_FromLisp Displays the Progressbar Dialog.
        /// </summary>
        /// <example><code>
        /// (vl-acad-defun 'MTD_TEST)
        ///
        /// (defun c:MTD_TEST (/)
        ///  
        ///   (vlax-import-type-library :tlb-filename "System.Windows.Forms")
        ///   (vlax-import-type-library :tlb-filename "AcObjectExtensions")
        ///  
        ///   (AC:D-SD-Initialize "Statusdialog" "test" "Schritt 1")
        ///  
        ///   (AC:D-SD-AddItem "Schritt 1")
        ///   (AC:D-SD-AddItem "Schritt 2")
        ///   (AC:D-SD-AddItem "Schritt 3")
        ///   (AC:D-SD-AddItem "acMain.cs")
        ///   (AC:D-SD-AddItem "StatusDialogByLisp.cs")
        ///   (AC:D-SD-AddItem "StatusDialog.cs")
        ///  
        ///   (AC:D-SD-Progress 5)
        ///   (AC:D-SD-Progress 10)
        ///   (AC:D-SD-Progress 25)
        ///   (AC:D-SD-Progress 30)
        ///   (AC:D-SD-Progress 60)
        ///  
        ///   (AC:D-SD-Close)
        ///   (princ)
        ///)
        /// </code></example>
        /// <returns>true, if successfull</returns>
        internal static bool SD_Initialize(string _DialogTitle, string _Title, string _tabTitle)
        {
            try
            {
                _myInit(_DialogTitle, _Title, _tabTitle);

                // Shown modeless so the script keeps running and can push progress while the
                // window stays open.
                Autodesk.AutoCAD.ApplicationServices.Application.ShowModelessDialog(acMain.acMain._StatusDialog);
            }
            catch
            {
                return false;
            }

            return true;

        }

        internal static bool SD_Initialize(List<string> _Items)
        {
            try
            {
                _myInit(_Items);

                Autodesk.AutoCAD.ApplicationServices.Application.ShowModelessDialog(acMain.acMain._StatusDialog);
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Always returns true; a failure for a single item is not passed on.
        /// </summary>
        internal static bool SD_AddItem(List<string> _Items)
        {
            foreach (var s in _Items)
            {
                SD_AddItem(s);
            }

            return true;
        }

        /// <summary>
        /// lsp_SD_AddItem_FromLisp Adds an item to the Progressbar.
        /// </summary>
        /// <seealso cref="SD_Initialize()"/>
        /// <seealso cref="SD_PerformStep()"/>
        /// <seealso cref="SD_Close()"/>
        /// <param name="_Item">Display Text</param>
        /// <returns>true, if successfull</returns>
        internal static bool SD_AddItem(string _Item)
        {
            // A dialog that exists and is not disposed is reused; otherwise a new one is created
            // and shown with this item as its only entry.
            if (acMain.acMain._StatusDialog != null)
            {
                if (!acMain.acMain._StatusDialog.IsDisposed)
                {
                    acMain.acMain._StatusDialog.AddItem(_Item);
                    return true;
                }
            }

            try
            {
                _myInit(new List<string> { _Item });

                Autodesk.AutoCAD.ApplicationServices.Application.ShowModelessDialog(acMain.acMain._StatusDialog);

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// lsp_SD_PerformStep_FromLisp Iterate Progressbar.
        /// </summary>
        /// <seealso cref="SD_Initialize()"/>
        /// <seealso cref="SD_AddItem()"/>
        /// <seealso cref="SD_Close()"/>
        /// <param name="_EndWithError">true, if the Operation should end with an Error</param>
        /// <returns>true, if successfull</returns>
        internal static bool SD_PerformStep(bool _EndWithError)
        {
            // Returns false without creating a dialog when none is open, unlike SD_AddItem.
            if (acMain.acMain._StatusDialog != null)
            {
                if (!acMain.acMain._StatusDialog.IsDisposed)
                {
                    acMain.acMain._StatusDialog.PerformStep(_EndWithError);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// lsp_SD_Close_FromLisp Close Progressbar.
        /// </summary>
        /// <seealso cref="SD_Initialize()"/>
        /// <seealso cref="SD_AddItem()"/>
        /// <seealso cref="SD_PerformStep()"/>
        /// <param name="_Closing">true, if window should be closed.</param>
        /// <returns>true, if successfull</returns>
        internal static bool SD_Close(bool _Closing)
        {
            if (acMain.acMain._StatusDialog != null)
            {
                if (!acMain.acMain._StatusDialog.IsDisposed)
                {
                    // true closes and disposes the window, so a later SD_AddItem builds a new one;
                    // false only calls Finish and leaves it open.
                    if (_Closing)
                    {
                        acMain.acMain._StatusDialog.Close();
                        acMain.acMain._StatusDialog.Dispose();
                    }
                    else
                    {
                        acMain.acMain._StatusDialog.Finish();
                    }
                    return true;
                }
            }

            return false;
        }

    }

  }
