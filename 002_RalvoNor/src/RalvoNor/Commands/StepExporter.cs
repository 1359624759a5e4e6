/*
 * Writes a solid boundary representation to a STEP (ISO 10303-21) text file, giving each entity an
 * id from one shared pool. Edges are first collected through the Add methods, which merge equal
 * points into a shared point list. WriteStep then writes the header, every collected point and
 * every edge curve. The face-level writers (surfaces, oriented edges, loops, advanced faces, the
 * closed shell) use the edge ids this produces, and WriteClose finishes the data section and
 * closes the stream, so it must come last.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Reflection;
using System.Globalization;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.BoundaryRepresentation;
using RalvoNor.CULI.Step;

namespace RalvoNor.Commands
{
    /// <summary>
    /// Holds one open output file plus the lists that tie geometry to its written ids, so one
    /// instance serves exactly one export and is finished by WriteClose.
    /// </summary>
    internal class StepExporter
    {
        #region STEP-constants

        private const string step_Cartesian = "CARTESIAN_POINT";
        private const string step_nurb = "B_SPLINE_CURVE_WITH_KNOTS";

        // Indicates a true or false entry.
        private const string step_True = ".T.";
        private const string step_False = ".F.";

        // The B_Spline form is.UNSPECIFIED. if the surface was imported from a lower level.
        private const string step_Spline_Form = ".UNSPECIFIED.";

        // Specifies the type of variable that is contained in the knot table.
        private const string step_Knot_Specification = ".UNSPECIFIED.";

        #endregion
        #region Step-Exporter

        /// <summary>
        /// Every entity id comes from this pool, so ids follow the order in which the write methods
        /// run.
        /// </summary>
        StepIdPool IdPool { get; } = new StepIdPool();

        // Data containers.


        //Vectoren
        private readonly List<Point3d> _CartesianPoints = new List<Point3d>();
        /// <summary>
        /// Kept parallel to _CartesianPoints: WriteCartesianPoints writes the collected points in
        /// list order, and a point added later is written at once, so the id at index i belongs to
        /// point i.
        /// </summary>
        private readonly List<StepId> _CartesianPointIds = new List<StepId>();
        /// <summary>
        /// Keyed by the text of the point's id, so every point gets at most one VERTEX_POINT
        /// however many edges end there.
        /// </summary>
        private readonly Dictionary<String, StepId> _VertexIds = new Dictionary<String, StepId>();

        /// <summary>
        /// Parallel to _DirectionIds: CheckAndAddDirection appends to both when it meets a new
        /// vector.
        /// </summary>
        private readonly List<Vector3d> _DirectionVectors = new List<Vector3d>();
        private readonly List<StepId> _DirectionIds = new List<StepId>();
        /// <summary>
        /// Filled only by the Add methods, which store the four edge kinds that WriteEdges handles.
        /// </summary>
        private readonly List<StepEdge> _Edges = new List<StepEdge>();
        /// <summary>
        /// WriteEdgeCurve appends one id per edge while WriteEdges walks _Edges in order, so index
        /// i here matches _Edges[i] once WriteStep has run.
        /// </summary>
        private readonly List<StepId> _EdgeIds = new List<StepId>();

        // File stream.
        private readonly StreamWriter _Sw;
        internal StepExporter(string fileName)
        {
            FullFileName = fileName;
            // The file is opened as soon as the exporter is built, and only WriteClose closes it.
            _Sw = new StreamWriter(fileName);
        }
        /// <summary>
        /// Only the file-name part is used, for the FILE_NAME record of the header.
        /// </summary>
        private string FullFileName { get; }

        #endregion

        #region Write methods.
        // Formats the value.
        private static string Format(double value)
        {
            // This format always shows at least one decimal and up to fourteen more. It uses the
            // invariant culture, so the decimal separator is always a point.
            return value.ToString("0.0#############", CultureInfo.InvariantCulture);
        }

        // Writes data and returns the new id.
        public StepId WriteClosedShell(ClosedShell closedShell)
        {
            // The shell lists the face ids in the order given, and First requires at least one
            // face.
            var faceIds = closedShell.FaceIds;
            var id = IdPool.GetNext();

            var content = new StringBuilder();
            content.Append($"{id}=CLOSED_SHELL('',(");
            content.Append($"{faceIds.First()}");
            foreach (var faceId in faceIds.Skip(1))
                content.Append($",{faceId}");
            content.Append("));");
            Write80(_Sw, content.ToString());
            return id;
        }

        // Check and add the point 
        private StepId CheckAndAddPoint(Point3d point)
        {
            // Indexes below the old count are points that were already known, and their ids are
            // reused; a higher index means GetOrAddPoint has just appended the point, so it is
            // written now.
            int countpoints = _CartesianPoints.Count;
            int inedx = GetOrAddPoint(point);
            // This relies on the points before the old count already having ids, which is true
            // once WriteCartesianPoints has run.
            if (inedx < countpoints)
                return _CartesianPointIds[inedx];
            else
                return WriteCartesianPoint(point);
        }

        // Check and add the Vertex 
        private StepId CheckAndAddVertex(StepId pointId)
        {
            // The string form of the point id is the cache key, so two calls with the same point
            // id get one vertex.
            var id = pointId.ToString();
            StepId vertexId;
            if (_VertexIds.TryGetValue(id, out vertexId))
                return vertexId;
            vertexId = IdPool.GetNext();
            var content = $"{vertexId}=VERTEX_POINT('',{pointId});";
            Write80(_Sw, content);
            // The vertex is cached only after it has been written, so the file holds it before any
            // edge curve that refers to it.
            _VertexIds.Add(id, vertexId);
            return vertexId;
        }
        // Check and add the Direction 
        private StepId CheckAndAddDirection(Vector3d vector)
        {
            // This works like CheckAndAddPoint: equal vectors within Delta share one DIRECTION
            // entity, and a vector seen for the first time is written immediately.
            int countpoints = _DirectionVectors.Count;
            int index = GetOrAddVector(vector);
            if (index < countpoints)
                return _DirectionIds[index];
            else
            {
                var newId = IdPool.GetNext();
                var content = $"{newId}=DIRECTION('',({Format(vector.X)},{Format(vector.Y)},{Format(vector.Z)}));";
                Write80(_Sw, content);
                // The new id is appended at the same index where GetOrAddVector appended the
                // vector, which keeps both lists aligned.
                _DirectionIds.Add(newId);
                return newId;
            }
        }


        // Writes a axis2placement3d and returns the new id.
        private StepId WriteAxis(Point3d origin, Vector3d reference, Vector3d axisDir)
        {
            // The point and the directions are resolved or written first, because the placement
            // line must name their ids. STEP orders them as location, axis, reference direction,
            // and the code writes them in that order.
            var originId = CheckAndAddPoint(origin);
            var axisId = CheckAndAddDirection(axisDir);
            var referenceId = CheckAndAddDirection(reference);
            var id = IdPool.GetNext();
            var axisContent = $"{id}=AXIS2_PLACEMENT_3D('',{originId},{axisId},{referenceId});";
            Write80(_Sw, axisContent);
            return id;
        }

        // Writes a cylinder first and returns the new id.
        public StepId WriteCylinder(Cylinder cylinder)
        {
            // The cylinder's frame is built from its origin, with the symmetry axis as the Z
            // direction and the reference axis as the X direction.
            var cylAxisId = WriteAxis(cylinder.Origin, cylinder.ReferenceAxis, cylinder.AxisOfSymmetry);
            var id = IdPool.GetNext();
            var cyl = $"{id}=CYLINDRICAL_SURFACE('',{cylAxisId},{Format(cylinder.Radius)});";
            Write80(_Sw, cyl);
            return id;
        }
        public StepId WriteCone(Cone cone)
        {
            // The cone is placed at its base centre and keeps the base radius, so the half angle
            // defines how the surface opens from that circle.
            var cylAxisId = WriteAxis(cone.BaseCenter, cone.ReferenceAxis, cone.AxisOfSymmetry);
            var id = IdPool.GetNext();
            //  Indicates the angle between the circle of radius and the conical surface.
            var angle = cone.HalfAngle;
            var conecontent = $"{id}=CONICAL_SURFACE('',{cylAxisId},{Format(cone.BaseRadius)},{Format(angle)});";
            Write80(_Sw, conecontent);

            return id;
        }
        // Writes a torus and returns the new id.

        public StepId WriteTorus(Torus torus)
        {
            // The torus frame is centred on the torus centre, with the major radius given before
            // the minor one, as the TOROIDAL_SURFACE record expects.
            var torusAxisId = WriteAxis(torus.Center, torus.ReferenceAxis, torus.AxisOfSymmetry);
            var id = IdPool.GetNext();
            var torusContent = $"{id}=TOROIDAL_SURFACE('',{torusAxisId},{Format(torus.MajorRadius)},{Format(torus.MinorRadius)});";
            Write80(_Sw, torusContent);

            return id;
        }
        // Writes a plane and returns the newly generated id.

        public StepId WritePlane(Plane myplane)
        {
            // The plane's own coordinate system supplies the origin and X direction; the axis is
            // the plane normal.
            var cor = myplane.GetCoordinateSystem();
            var axisId = WriteAxis(cor.Origin, cor.Xaxis, myplane.Normal);
            var id = IdPool.GetNext();
            var planeContent = $"{id}=PLANE('',{axisId});";
            Write80(_Sw, planeContent);


            return id;
        }
        // Computes the sense of a face bound.

        public string computeFaceDirection(Face face, bool isClockwise, bool isCylinder, bool isouter, int edgecount)
        {
            // This is how the final sense comes out of all the steps below. For a non-cylindrical
            // surface, every path ends in .T. For a cylinder whose loop has exactly one edge, the
            // result is .F. when clockwise and .T. otherwise. For a cylinder with more edges, the
            // result is .F. only when isouter is false, the face is oriented to its surface, and
            // the loop is not clockwise.
            var sense = "";
            if (isClockwise) sense = step_True;
            else sense = step_False;

            if (face.IsOrientToSurface) { sense = step_True; }

            if (!isClockwise & isCylinder && !face.IsOrientToSurface)
            {
                sense = step_True;
            }
            if (isClockwise && !isCylinder && !face.IsOrientToSurface)
            {
                sense = step_False;
            }

            // For cylinders, this block replaces the value set above: with isouter false and
            // IsOrientToSurface true, the sense is .F.; in every other case it is .T.
            if (isCylinder)
            {
                if (isouter == face.IsOrientToSurface) { sense = step_True; }
                else { sense = step_False; if (isouter) { sense = step_True; } }

            }
            else
            {
                if (isClockwise) sense = step_True;
                else sense = step_False;

                if (face.IsOrientToSurface) { sense = step_True; }
            }
            if (isClockwise & isCylinder && face.IsOrientToSurface)
            {
                sense = step_True;
            }
            // A loop made of a single edge on a cylinder, such as one full circle, takes its sense
            // from winding alone and ignores every earlier result.
            if (isCylinder)
            {
                if (edgecount == 1)
                {
                    if (isClockwise) { sense = step_False; } else { sense = step_True; }
                }
            }
            else
            {
                if (!isClockwise && !face.IsOrientToSurface) sense = step_True;
            }

            return sense;
        }
        // Writes a loop and returns the newly generated id.
        public StepId WriteLoopAndFace(Face face, List<StepId> edgeIds, LoopType type, bool isClockwise)
        {


            // The loop id is taken before the bound id, so the EDGE_LOOP line is written before
            // the FACE_BOUND that refers to it.
            var id = IdPool.GetNext();
            var type0 = face.GetType();
            // The face surface is cast to ExternalBoundedSurface to reach the underlying geometry.
            // The cylinder test below compares the runtime type name of that base surface.
            var s = ((ExternalBoundedSurface)face.Surface).BaseSurface;
            var surfaceType = s.GetType();
            bool iscylin = false;
            bool ornataflaeche = true;


            // For a cylinder, the outer-normal flag of the surface is passed on as isouter. For
            // every other surface, the face's own orientation flag is used.
            if (surfaceType.Name == "Cylinder") { iscylin = true; ornataflaeche = ((Cylinder)s).IsOuterNormal; }
            else { ornataflaeche = face.IsOrientToSurface; }
            var loopContent = new StringBuilder();

            loopContent.Append($"{id}=EDGE_LOOP('',(");
            // First requires a non-empty edge list, so a loop always has at least one oriented
            // edge.
            loopContent.Append($"{edgeIds.First()}");
            foreach (var edgeId in edgeIds.Skip(1))
                loopContent.Append($",{edgeId}");
            loopContent.Append("));");
            Write80(_Sw, loopContent.ToString());
            var sense = "";
            sense = computeFaceDirection(face, isClockwise, iscylin, ornataflaeche, edgeIds.Count);
            var faceId = IdPool.GetNext();
            // An exterior loop becomes FACE_OUTER_BOUND and every other loop type becomes
            // FACE_BOUND. The method returns the bound id, not the loop id, since the advanced
            // face refers to bounds.
            var faceType = type == LoopType.LoopExterior
                ? "FACE_OUTER_BOUND"
                : "FACE_BOUND";

            var faceContent = $"{faceId}={faceType}('',{id},{sense});";
            Write80(_Sw, faceContent);

            return faceId;
        }

        // Writes an advanced face and returns the newly generated id.
        public StepId WriteAdvancedFace(List<StepId> faceIds, StepId baseGeometryId, bool IsOrientToSurface)
        {
            // The same_sense flag is written as the inverse of IsOrientToSurface: true gives .F.,
            // false gives .T.
            var senseId = IsOrientToSurface ? step_False : step_True;

            var id = IdPool.GetNext();
            var content = new StringBuilder();
            content.Append($"{id}=ADVANCED_FACE('',(");
            content.Append($"{faceIds.First()}");
            foreach (var faceId in faceIds.Skip(1))
                content.Append($",{faceId}");
            content.Append($"),{baseGeometryId},{senseId});");
            Write80(_Sw, content.ToString());
            return id;
        }

        // Compares two edges: 1 same, -1 reversed, 0 different.
        int CheckEdge(Point3d firstStart, Point3d firstEnd, Point3d secondStart, Point3d secondEnd)
        {
            // Both ends must match within Delta (1e-8), either in the same order or swapped. A
            // closed edge whose start equals its end therefore reports 1 before the reversed test
            // is tried.
            var cut = Delta;
            // edges are the same
            if (firstStart.IsEqualTo(secondStart, cut) && firstEnd.IsEqualTo(secondEnd, cut))
                return 1;

            // edges are reversed
            if (firstEnd.IsEqualTo(secondStart, cut) && firstStart.IsEqualTo(secondEnd, cut))
                return -1;


            return 0;
        }
        /// <summary>
        /// Returns whether the points wind counterclockwise about the given normal once they are
        /// transformed into that normal's plane.
        /// </summary>
        public static bool IsCounterClockwise(List<Point3d> polygon, Vector3d normal)
        // http://en.wikipedia.org/wiki/Curve_orientation
        {
            var n = polygon.Count;
            // With fewer than three points no winding can be found, and true is returned.
            if (n < 3)
                return true; // don't know

            var pl = new Cpl_Net.Point3dArray();
            foreach (var pt in polygon)
                pl.append(new Cpl_Net.Point3d(pt.X, pt.Y, pt.Z));

            // Each point is transformed by the world-to-plane matrix built from the normal, so
            // only x and y are used afterwards.
            var mat = new Cpl_Net.Matrix3d();
            mat.setToWorldToPlane(new Cpl_Net.Vector3d(normal.X, normal.Y, normal.Z));
            for (var i = 0; i < pl.len(); i++)
            {
                var pnt = pl.getPt(i).transformBy(mat);
                pl.setPtAt(i, pnt);
            }

            // determinate the area to find the orientation
            var area = 0d;
            for (var i = 0; i < pl.len(); i++)
            {
                var pt1 = pl.getPt(i);
                var pt2 = pl.getPt((i + 1) % n);
                var x1 = pt1.x;
                var y1 = pt1.y;
                var x2 = pt2.x;
                var y2 = pt2.y;
                // Summed over the closed ring, (y2-y1)(x2+x1) reduces to the sum of x1*y2 - x2*y1,
                // which is twice the signed area. For (0,0),(1,0),(0,1) the terms are 0, 1 and 0,
                // giving 1, so the result is counterclockwise.
                area += ((y2 - y1) * (x2 + x1));
            }

            return area > 0.0;
        }

        // Adds an edge to the polyon.
        public void PolyAdd(List<Point3d> polygon, int edgeIndex)
        {

            // Extends an ordered chain of points with one more stored edge, joining ends within
            // PolygonDelta.
            var start = _Edges[edgeIndex].GetStartpoint();
            var end = _Edges[edgeIndex].GetEndpoint();

            // first edge - add any of the points
            if (polygon.Count == 0)
            {
                polygon.Add(start);
                polygon.Add(end);
            }
            else
            {
                // After the first edge, the chain may need to grow from its first point. For
                // example, [A,B] plus edge (A,C) is swapped to [B,A] and becomes [B,A,C].
                if (polygon.Count == 2)
                {
                    var p0 = polygon[0];
                    var p1 = polygon[1];
                    if (p0.IsEqualTo(start, PolygonDelta))
                    {
                        polygon[1] = p0;
                        polygon[0] = p1;
                        polygon.Add(end);
                        return;
                    }

                    if (p0.IsEqualTo(end, PolygonDelta))
                    {
                        polygon[1] = p0;
                        polygon[0] = p1;
                        polygon.Add(start);
                        return;
                    }
                }

                // In the general case the edge must share an end with the chain's last point. An
                // edge that touches neither the last point nor, at size two, the first point adds
                // nothing.
                var currentEnd = polygon.Last();
                if (currentEnd.IsEqualTo(start, PolygonDelta))
                    polygon.Add(end);
                else if (currentEnd.IsEqualTo(end, PolygonDelta))
                    polygon.Add(start);
            }
        }

        // Writes an orientated edge to the polygon.
        public StepId WriteOrientedEdge(List<Point3d> polygon, int edgeIndex)
        {
            // The edge is the same way round as the polygon when the polygon point after its start
            // (wrapping at the end) equals its end. If the start point is not in the polygon at
            // all, the edge is written as reversed (.F.).
            var start = _Edges[edgeIndex].GetStartpoint();
            var end = _Edges[edgeIndex].GetEndpoint();
            var isSameOrientation = false;
            for (var i = 0; i < polygon.Count; i++)
            {
                var current = polygon[i];
                if (start.IsEqualTo(current, PolygonDelta))
                {
                    var next = polygon[(i + 1) % polygon.Count];
                    isSameOrientation = end.IsEqualTo(next, PolygonDelta);
                    break;
                }
            }

            var isSame = isSameOrientation ? step_True : step_False;

            var orientedEdgeId = IdPool.GetNext();
            // _EdgeIds[edgeIndex] exists only after WriteStep has written the edges, so oriented
            // edges must be written after that.
            var line = $"{orientedEdgeId}=ORIENTED_EDGE('',*,*,{_EdgeIds[edgeIndex]},{isSame});";
            Write80(_Sw, line);
            return orientedEdgeId;
        }

        // Writes an orientated edge and returns the new id.
        public StepId WriteOrientedEdge(int edgeIndex, bool isSameOrientation)
        {


            // Unlike the polygon overload, the caller decides the orientation here. The two '*'
            // fields are the derived vertices that ORIENTED_EDGE leaves unset.
            var orientedEdgeId = IdPool.GetNext();

            var orient = isSameOrientation ? step_True : step_False;




            var line = $"{orientedEdgeId}=ORIENTED_EDGE('',*,*,{_EdgeIds[edgeIndex]},{orient});";
            Write80(_Sw, line);

            return orientedEdgeId;
        }

        #endregion

        #region Find index of curve.

        // Find index of specific edge.
        public void FindEdgeIndex(Curve3d curve, ref int edgeIndex)
        {
            // t keeps the last reversed match. It is used only if no match in the same direction
            // was found and the caller passed in a negative edgeIndex.
            var t = -1;
            switch (curve)
            {
                case NurbCurve3d nurb:
                    {
                        // Get the start and the end point.
                        Point3d startPt = nurb.ControlPointAt(0);
                        // For a NURBS, the first and last control points stand for the curve ends.
                        Point3d endPt = nurb.ControlPointAt(nurb.NumberOfControlPoints - 1);

                        // Find the related edge
                        for (int i = 0; i < _Edges.Count; ++i)
                        {
                            if (_Edges[i] is StepNurbs)
                            {
                                Point3d curPt = _Edges[i].GetStartpoint();
                                Point3d curEpt = _Edges[i].GetEndpoint();

                                // The loop does not stop at a match, so a later matching edge
                                // overwrites an earlier one, for both forward and reversed
                                // matches.
                                switch (CheckEdge(startPt, endPt, curPt, curEpt))
                                {
                                    case 0:
                                        break;
                                    case 1:
                                        edgeIndex = i;
                                        break;
                                    case -1:
                                        t = i;
                                        break;
                                }


                            }
                        }

                        // If nothing matched in either direction, t is still -1, and a negative
                        // edgeIndex stays negative.
                        if (edgeIndex < 0)
                            edgeIndex = t;
                        break;
                    }

                case EllipticalArc3d ellipticalArc:
                    {
                        // Find the related edge
                        for (int i = 0; i < _Edges.Count; ++i)
                        {
                            if (_Edges[i] is StepEllipse ell)
                            {
                                Point3d curPt = _Edges[i].GetStartpoint();
                                Point3d curEpt = _Edges[i].GetEndpoint();
                                switch (CheckEdge(ellipticalArc.StartPoint, ellipticalArc.EndPoint, curPt, curEpt))
                                {
                                    case 0:
                                        break;
                                    case 1:
                                        // Two arcs on different ellipses can share end points, so
                                        // the centre must also lie within 0.0001 of the stored
                                        // centre.
                                        if (ellipticalArc.Center.DistanceTo(ell.step_ellipse_center) < 0.0001)
                                            edgeIndex = i;
                                        break;
                                    case -1:
                                        if (ellipticalArc.Center.DistanceTo(ell.step_ellipse_center) < 0.0001)
                                            t = i;
                                        break;
                                }


                            }
                        }

                        if (edgeIndex < 0)
                            edgeIndex = t;
                        break;
                    }

                case CircularArc3d arc:
                    {
                        // Find the related edge
                        for (int i = 0; i < _Edges.Count; ++i)
                        {
                            // Circular arcs are matched like ellipses: ends through CheckEdge,
                            // plus the centre within 0.0001.
                            if (_Edges[i] is StepCircle circ)
                            {

                                Point3d curPt = _Edges[i].GetStartpoint();
                                Point3d curEpt = _Edges[i].GetEndpoint();
                                // Compare ControlPt with PtStart and PtEnd.
                                switch (CheckEdge(arc.StartPoint, arc.EndPoint, curPt, curEpt))
                                {
                                    case 0:
                                        break;
                                    case 1:
                                        if (arc.Center.DistanceTo(circ.step_arc_center) < 0.0001)
                                            edgeIndex = i;
                                        break;
                                    case -1:
                                        if (arc.Center.DistanceTo(circ.step_arc_center) < 0.0001)
                                            t = i;
                                        break;
                                }

                            }
                        }

                        if (edgeIndex < 0)
                            edgeIndex = t;
                        break;
                    }

                // Lines accept the first stored line matching in either direction and do not
                // distinguish forward from reversed. Curve types with no case here leave edgeIndex
                // unchanged.
                case LineSegment3d lineSegment:
                    {

                        // Find the related edge
                        for (int i = 0; i < _Edges.Count; ++i)
                        {
                            if (_Edges[i] is StepLine)
                            {
                                Point3d curPt = _Edges[i].GetStartpoint();
                                Point3d curEpt = _Edges[i].GetEndpoint();
                                switch (CheckEdge(lineSegment.StartPoint, lineSegment.EndPoint, curPt, curEpt))
                                {
                                    case 0:
                                        break;
                                    case 1:
                                        {

                                            edgeIndex = i;
                                            // Setting i to the count ends the outer for loop; the
                                            // break only leaves the switch.
                                            i = _Edges.Count;
                                            break;
                                        }
                                    case -1:
                                        {
                                            edgeIndex = i;
                                            i = _Edges.Count;
                                            break;
                                        }
                                }
                            }
                        }
                        break;
                    }
            }
        }

        #endregion

        #region Add methods.



        // Gets or adds the point to the point container.
        private int GetOrAddPoint(Point3d point)
        {
            // A linear search with Delta (1e-8) on each coordinate pair merges duplicate points,
            // so the returned index is stable for equal points.
            for (var i = 0; i < _CartesianPoints.Count; ++i)
            {
                if (point.IsEqualTo(_CartesianPoints[i], Delta))
                    return i;

            }
            // New points are appended, so existing indexes never move.
            _CartesianPoints.Add(point);

            return (_CartesianPoints.Count - 1);
        }

        // Gets or adds the vector to the point container.
        private int GetOrAddVector(Vector3d vec)
        {
            for (var i = 0; i < _DirectionVectors.Count; i++)
            {
                // Directions are merged with the same tolerance as points.
                if (vec.IsEqualTo(_DirectionVectors[i], Delta)) return i;

            }
            _DirectionVectors.Add(vec);
            return (_DirectionVectors.Count - 1);

        }

        // Adds a line.
        public void AddLine(LineSegment3d lineSegment)
        {
            // Process start
            var startIndex = GetOrAddPoint(lineSegment.StartPoint);
            // Lines store point indexes, and WriteLine later uses them to find the written point
            // ids.
            var endIndex = GetOrAddPoint(lineSegment.EndPoint);
            var line = new StepLine(lineSegment.StartPoint, lineSegment.EndPoint, startIndex, endIndex);
            _Edges.Add(line);
        }

        // Adds a circle.
        public void AddCircle(CircularArc3d arc)
        {
            // The start, end and centre are all registered, so the points written by WriteStep
            // already cover them.
            var startIndex = GetOrAddPoint(arc.StartPoint);
            var endIndex = GetOrAddPoint(arc.EndPoint);
            var centerIndex = GetOrAddPoint(arc.Center);
            var circle = new StepCircle(arc.StartPoint, arc.EndPoint, arc.Center, arc.Radius, arc.Normal, arc.ReferenceVector,
                startIndex, endIndex, centerIndex);
            _Edges.Add(circle);
        }
        // Adds a ellipse.
        public void AddEllipse(EllipticalArc3d el)
        {
            // Only the centre is registered here; the arc ends are resolved later by WriteEllipse
            // through CheckAndAddPoint.
            var centerIndex = GetOrAddPoint(el.Center);
            var ellipse = new StepEllipse(el.Center, el.StartPoint, el.EndPoint, el.MajorRadius, el.MinorRadius,
                el.MajorAxis, el.MinorAxis, el.Normal, centerIndex);
            _Edges.Add(ellipse);
        }
        // Adds a nurb.
        // NURBS
        public void AddNurbs(NurbCurve3d nurb)
        {
            // Every control point is registered in curve order, so WriteStep writes all of them
            // before the curve.
            var ctrlPts = new List<int>();
            foreach (var ctrlPt in nurb.DefinitionData.ControlPoints)
                ctrlPts.Add(GetOrAddPoint(ctrlPt));

            var curve = new StepNurbs(nurb.Degree, nurb.DefinitionData.ControlPoints, nurb.DefinitionData.Knots, ctrlPts);
            _Edges.Add(curve);
        }

        #endregion

        #region Write functions.

        // Writes the closed shell to the file.
        public void WriteClose(StepId closedShellId)
        {
            // The solid wraps the given closed shell, and WriteProduct then attaches it to a
            // representation and product records.
            var closedShellMSBId = IdPool.GetNext();
            var closedShellMSBLine = $"{closedShellMSBId}=MANIFOLD_SOLID_BREP('Volumenkorper1',{closedShellId});";
            Write80(_Sw, closedShellMSBLine);
            WriteProduct(_Sw, closedShellMSBId);

            // This ENDSEC closes the DATA section opened at the end of WriteHeader.
            _Sw.WriteLine("ENDSEC;");
            _Sw.WriteLine("END-ISO-10303-21;");
            // After this the writer is closed, so no other write method may follow.
            _Sw.Close();


        }

        // Writes this file as STEP algorithm.
        public void WriteStep()
        {
            // Call this only after all Add calls: points are written from the collected list, and
            // then every edge is written, which fills _EdgeIds.
            WriteHeader(_Sw);

            WriteCartesianPoints();

            WriteEdges(_Sw);
        }

        // Writes the header..
        private void WriteHeader(StreamWriter sw)
        {
            // Writes the ISO-10303-21 header section and opens the DATA section. Every entity line
            // written afterwards belongs to that section.
            sw.WriteLine("ISO-10303-21;");
            sw.WriteLine("HEADER;");
            sw.WriteLine($"/* Generated by ATHENA");
            sw.WriteLine($" * from NORSADEX GmbH (http://www.norsadex.example )");
            sw.WriteLine(" */");
            sw.WriteLine("");
            sw.WriteLine("FILE_DESCRIPTION(");
            sw.WriteLine(@"/* description */ (''),");
            sw.WriteLine(@"/* implementation_level */ '2;1');");
            sw.WriteLine("");
            sw.WriteLine("FILE_NAME(");
            sw.WriteLine($"/* name */ '{Path.GetFileName(FullFileName)}',");
            // The timestamp uses DateTime.Now with the current culture's default format.
            sw.WriteLine($"/* time_stamp */ '{DateTime.Now}',");
            // The author field is filled from the "username" environment variable.
            sw.WriteLine(@"/* author */ (" + $"'{Environment.GetEnvironmentVariable("username")}'),");
            sw.WriteLine("/* organization */ (''),");
            sw.WriteLine("/* preprocessor_version */ '',");
            // The originating system string carries the executing assembly's version.
            sw.WriteLine($"/* originating_system */ 'ATHENA {Assembly.GetExecutingAssembly().GetName().Version.ToString()}',");
            sw.WriteLine("/* authorisation */ '');");
            
            sw.WriteLine("");
            // The schema named is AP214 (AUTOMOTIVE_DESIGN), which matches the application
            // protocol written in WriteInfo.
            sw.WriteLine("FILE_SCHEMA(('AUTOMOTIVE_DESIGN { 1 0 10303 214 3 1 1 }'));");
            sw.WriteLine("ENDSEC;");
            sw.WriteLine("");
            sw.WriteLine("DATA;");
        }

        // Writes the info.
        private void WriteInfo(StreamWriter sw, StepId brepId)
        {
            // Ids are taken before any line is written, so records can refer to entities written
            // after them. Part 21 allows such forward references.
            var prodDefId = IdPool.GetNext();
            var appContId = IdPool.GetNext();
            var productId = IdPool.GetNext();

            var apdString =
            $"{prodDefId}=APPLICATION_PROTOCOL_DEFINITION('committee draft','automotive_design',1997,{appContId});";
            Write80(sw, apdString);
            apdString = $"{appContId}=APPLICATION_CONTEXT(";
            Write80(sw, apdString);
            // This piece finishes the APPLICATION_CONTEXT record begun on the previous line;
            // together they form one entity.
            apdString = $"        'core data for automotive mechanical design processes'); ";
            Write80(sw, apdString);


            // All ids in the product chain are drawn together for the same reason: each record
            // below names ids that appear further down.
            var shapeDefRepId = IdPool.GetNext();
            var prodDefShaId = IdPool.GetNext();
            var prodDefId2 = IdPool.GetNext();
            var prodDefForm2Id = IdPool.GetNext();
            var prodId = IdPool.GetNext();
            var meCont = IdPool.GetNext();
            var pRODdefcont = IdPool.GetNext();
            var prodType = IdPool.GetNext();

            // The brep id passed in is the shape representation, and this record ties it to the
            // product definition shape.
            var line = $"{shapeDefRepId}=SHAPE_DEFINITION_REPRESENTATION({prodDefShaId},{brepId});";
            Write80(sw, line);
            line = $"{prodDefShaId}=PRODUCT_DEFINITION_SHAPE('','',{prodDefId2});";
            Write80(sw, line);
            line = $"{prodDefId2}=PRODUCT_DEFINITION('design','',{prodDefForm2Id},{pRODdefcont});";
            Write80(sw, line);
            line = $"{prodDefForm2Id}=PRODUCT_DEFINITION_FORMATION('','',{prodId});";
            Write80(sw, line);
            // Both PRODUCT and PRODUCT_TYPE refer to the same product id, and both context records
            // point back to the single application context.
            line = $"{prodId}=PRODUCT('xxx','xxx',{meCont});";
            Write80(sw, line);
            line = $"{meCont}=MECHANICAL_CONTEXT('',{appContId},'mechanical');";
            Write80(sw, line);
            line = $"{pRODdefcont}=PRODUCT_DEFINITION_CONTEXT('part',{appContId},'design');";
            Write80(sw, line);
            line = $"{prodType}=PRODUCT_TYPE('part',$,({prodId}));";
            Write80(sw, line);
        }

        // Write the product.
        private void WriteProduct(StreamWriter sw, StepId manifoldId)
        {
            // A placement at the world origin (X reference, Z axis) is listed beside the solid in
            // the representation.
            var axisId = WriteAxis(Point3d.Origin, Vector3d.XAxis, Vector3d.ZAxis);
            var repId = IdPool.GetNext();
            var contextRep = IdPool.GetNext();
            var si_unit_lenght = IdPool.GetNext();
            var si_unit_angle = IdPool.GetNext();
            var si_unit_solid_angle = IdPool.GetNext();
            var granted_uncertainty = IdPool.GetNext();

            // The context id is drawn before its record is written, so the representation can
            // refer to it first.
            var line = $"{repId}=ADVANCED_BREP_SHAPE_REPRESENTATION('',({axisId},{manifoldId}),{contextRep});";
            Write80(sw, line);
            // The context is one complex entity written over four calls, since each piece is
            // passed to Write80 separately.
            line = $"{contextRep}=( GEOMETRIC_REPRESENTATION_CONTEXT(3) ";
            Write80(sw, line);
            line = $"GLOBAL_UNCERTAINTY_ASSIGNED_CONTEXT(({granted_uncertainty})) GLOBAL_UNIT_ASSIGNED_CONTEXT";
            Write80(sw, line);
            line = $"(({si_unit_lenght},{si_unit_angle},{si_unit_solid_angle})) REPRESENTATION_CONTEXT('Context #1',";
            Write80(sw, line);
            line = $"'3D Context with UNIT and UNCERTAINTY'));";
            Write80(sw, line);
            // Lengths are declared in millimetres, and plane and solid angles in radians and
            // steradians.
            line = $"{si_unit_lenght}=(LENGTH_UNIT() NAMED_UNIT(*) SI_UNIT(.MILLI.,.METRE.)); ";
            Write80(sw, line);
            line = $"{si_unit_angle}=(NAMED_UNIT(*) PLANE_ANGLE_UNIT() SI_UNIT($,.RADIAN.)); ";
            Write80(sw, line);
            line = $"{si_unit_solid_angle}=(NAMED_UNIT(*) SI_UNIT($,.STERADIAN.) SOLID_ANGLE_UNIT()); ";
            Write80(sw, line);
            // The distance uncertainty is 1e-7 in the length unit just defined; it is another
            // complex entity written in two pieces.
            line = $"{granted_uncertainty}=UNCERTAINTY_MEASURE_WITH_UNIT(LENGTH_MEASURE(1.E-07),{si_unit_lenght}, ";
            Write80(sw, line);
            line = $"'distance_accuracy_value','confusion accuracy');";
            Write80(sw, line);

            // The product records are written last, referring to the representation written above.
            WriteInfo(sw, repId);


        }

        // Writes the point to the file.
        private StepId WriteCartesianPoint(Point3d point)
        {
            // The id is appended to _CartesianPointIds, so this must only be called in the same
            // order the points were added to _CartesianPoints.
            var id = IdPool.GetNext();
            var content = $"{id}=CARTESIAN_POINT('',({Format(point.X)},{Format(point.Y)},{Format(point.Z)}));";
            Write80(_Sw, content);
            _CartesianPointIds.Add(id);
            return id;
        }

        // Writes all cartesian points to the file.
        private void WriteCartesianPoints()
        {
            // Each collected point is written once, in list order, which builds the parallel id
            // list.
            foreach (var point in _CartesianPoints)
                WriteCartesianPoint(point);
        }

        // Writes a line to the file.
        private void WriteLine(StreamWriter sw, StepLine line)
        {

            // The stored indexes map straight to both the point list and, after
            // WriteCartesianPoints, the id list.
            var startIndex = line.step_line_start_index;
            var endIndex = line.step_line_end_index;
            var start = _CartesianPoints[startIndex];
            var end = _CartesianPoints[endIndex];
            var v = start.GetVectorTo(end);
            // Components smaller than 1e-8 are set to zero before normalising, so nearly
            // axis-aligned lines share one direction. For example, (3, 1e-9, 0) becomes (3, 0, 0)
            // and then (1, 0, 0).
            v = new Vector3d(Math.Abs(v.X) < _Tolerance ? 0 : v.X, Math.Abs(v.Y) < _Tolerance ? 0 : v.Y, Math.Abs(v.Z) < _Tolerance ? 0 : v.Z);
            var vn = v.GetNormal();

            var directionId = CheckAndAddDirection(vn);

            var vectorId = IdPool.GetNext();
            // The VECTOR has magnitude 1, so the LINE is its start point plus a unit direction.
            // The edge curve's vertices, not the vector, bound its length.
            var vectorContent = $"{vectorId}=VECTOR('',{directionId},1.);";
            Write80(sw, vectorContent);

            var startPointId = _CartesianPointIds[startIndex];
            var lineId = IdPool.GetNext();
            var lineContent = $"{lineId}=LINE('',{startPointId},{vectorId});";
            Write80(sw, lineContent);

            var endPointId = _CartesianPointIds[endIndex];

            WriteEdgeCurve(sw, startPointId, endPointId, lineId);
        }

        // Writes an ellipse to the file.
        void WriteEllipse(StreamWriter sw, StepEllipse ellipse)
        {
            // The ellipse frame uses the major axis as the reference direction and the normal as
            // the axis, so the first length is the major one.
            var ellAxisId = WriteAxis(ellipse.step_ellipse_center, ellipse.major_axis, ellipse.step_ellipse_normal);
            var ellipseId = IdPool.GetNext();
            var ellipseContent = $"{ellipseId}=ELLIPSE('',{ellAxisId},{Format(ellipse.major_length)},{Format(ellipse.minor_length)});";
            Write80(sw, ellipseContent);

            // The arc ends were not registered by AddEllipse, so they may be new points written
            // here.
            var startPointId = CheckAndAddPoint(ellipse.GetStartpoint());
            var endPointId = CheckAndAddPoint(ellipse.GetEndpoint());

            WriteEdgeCurve(sw, startPointId, endPointId, ellipseId);
        }

        // Writes a circle to the file.
        private void WriteCircle(StreamWriter sw, StepCircle circle)
        {
            // The circle's reference vector sets the X direction of its frame, against which the
            // arc's parameter is measured.
            var circAxisId = WriteAxis(circle.step_arc_center, circle.step_arc_reference, circle.step_arc_normal);

            var circleId = IdPool.GetNext();
            var circleContent = $"{circleId}=CIRCLE('',{circAxisId},{Format(circle.arc_radius)});";
            Write80(sw, circleContent);

            // Start and end are usually known already, since AddCircle registered them.
            var startPointId = CheckAndAddPoint(circle.step_arc_start);
            var endPointId = CheckAndAddPoint(circle.step_arc_end);
            WriteEdgeCurve(sw, startPointId, endPointId, circleId);
        }

        // Writes an edge curve to the file.
        private void WriteEdgeCurve(StreamWriter sw, StepId startPointId, StepId endPointId, StepId edgeId)
        {
            // Vertices are shared through the cache, so edges meeting at one point refer to the
            // same VERTEX_POINT.
            var startVertexId = CheckAndAddVertex(startPointId);
            var endVertexId = CheckAndAddVertex(endPointId);

            // Each edge curve is written with same_sense .T., so direction along a face is
            // expressed only by the oriented edges.
            var edgeCurveId = IdPool.GetNext();
            var edgeCurveContent =
                $"{edgeCurveId}=EDGE_CURVE('',{startVertexId},{endVertexId},{edgeId},{step_True});";
            Write80(sw, edgeCurveContent);
            // One id per edge is appended here, which keeps _EdgeIds parallel to _Edges.
            _EdgeIds.Add(edgeCurveId);
        }

        // Writes a NURB to the file.
        private void WriteNurb(StreamWriter sw, StepNurbs nurb)
        {
            // Write controlpts.
            var controlPts = new List<StepId>();
            // Control points were registered by AddNurbs, so these lookups usually reuse ids
            // already written.
            foreach (var controlpt in nurb.Control_points)
            {
                var controlPtId = CheckAndAddPoint(controlpt);
                controlPts.Add(controlPtId);
            }

            // Write NURBS.
            var id = IdPool.GetNext();
            var nurbsContent = new StringBuilder();
            nurbsContent.Append($"{id}={step_nurb}('',{nurb.Degree},(");
            nurbsContent.Append($"{controlPts.First()}");
            foreach (var ctrlptId in controlPts.Skip(1))
                nurbsContent.Append($",{ctrlptId}");
            
            nurbsContent.Append($"),");
            // The form is unspecified, and the curve is flagged as neither closed nor
            // self-intersecting.
            nurbsContent.Append($".UNSPECIFIED.,.F.,.F.,(");
            // Knot multiplicities and distinct knot values are written as two lists, and both must
            // be non-empty.
            nurbsContent.Append(nurb.KnotUseCount.First());
            foreach (var mult in nurb.KnotUseCount.Skip(1))
                nurbsContent.Append($",{mult}");

            
            nurbsContent.Append($"),(");
            nurbsContent.Append(Format(nurb.KnotValues.First()));
            foreach (var knot in nurb.KnotValues.Skip(1))
                nurbsContent.Append("," + Format(knot));
            
            nurbsContent.Append($"),{step_Knot_Specification});");
            Write80(sw, nurbsContent.ToString());

            
            // The edge runs from the first to the last control point, the same points
            // FindEdgeIndex compares.
            var startPointId = controlPts.First();
            var endPointId = controlPts.Last();
            WriteEdgeCurve(sw, startPointId, endPointId, id);
            
        }

        
        /// <summary>
        /// Breaks an entity into output lines of at most 78 characters, each cut placed just after
        /// a comma. For example, a 100-character record whose last comma in the first 78 characters
        /// is at position 70 becomes a 71-character line and a 29-character line.
        /// </summary>
        public static void Write80(StreamWriter sw, string content)
        {
            while (content.Length > 0)
            {
                if (content.Length <= 78)
                {
                    sw.WriteLine(content);
                    break;
                }

                
                var line = content.Substring(0, 78);
                // The cut is placed after the last comma found in the first 78 characters, so a
                // number or id is never split.
                var index = line.LastIndexOf(',');
                line = content.Substring(0, index + 1);
                content = content.Substring(index + 1);

                sw.WriteLine(line);
            }
        }


        // Writes the edges to the file.
        private void WriteEdges(StreamWriter sw)
        {
            // Edges are written in the order they were added, which is what keeps _EdgeIds in step
            // with _Edges.
            foreach (var edge in _Edges)
            {
                switch (edge)
                {
                    case StepLine line:
                        WriteLine(sw, line);
                        break;
                    case StepCircle circle:
                        WriteCircle(sw, circle);
                        break;
                    case StepEllipse ellipse:
                        WriteEllipse(sw, ellipse);
                        break;
                    case StepNurbs nurbs:
                        WriteNurb(sw, nurbs);
                        break;
                }
            }
        }

        #endregion

        #region Tolerance
        // Accuracity settings
        private const double _Tolerance = 1e-8;
        /// <summary>
        /// Delta merges points and directions and compares edge ends, with 1e-8 for both tolerance
        /// parts.
        /// </summary>
        static Tolerance Delta { get; } = new Tolerance(1e-8, 1e-8);
        /// <summary>
        /// PolygonDelta is looser (1e-6) and is used only when chaining polygon points and testing
        /// edge orientation.
        /// </summary>
        static Tolerance PolygonDelta { get; } = new Tolerance(1e-6, 1e-6);
        #endregion
    }
}
