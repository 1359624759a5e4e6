/*
 * Models edges as lines, circular arcs, ellipses and NURBS curves that each keep AutoCAD points
 * and vectors, some paired with integer indices, and expose start and end points through one
 * abstract base. Callers can read endpoints from any edge without checking its kind. The NURBS
 * constructor also turns AutoCAD's flat knot collection into a list of distinct knot values with a
 * parallel list of how often each repeats.
 */
namespace RalvoNor.CULI.Step
{
    using Autodesk.AutoCAD.Geometry;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Each subclass answers these two calls from values fixed at construction, so an edge's
    /// endpoints never change after it is built.
    /// </summary>
    internal abstract class StepEdge
    {
        public abstract Point3d GetStartpoint();
        public abstract Point3d GetEndpoint();
    }

    internal class StepLine : StepEdge
    {
        public Point3d step_line_start { get; }
        public Point3d step_line_end { get; }
        public int step_line_start_index { get; }
        public int step_line_end_index { get; }

        public StepLine(Point3d start, Point3d end, int startIndex, int endIndex)
        {
            this.step_line_start = start;
            this.step_line_end = end;
            this.step_line_start_index = startIndex;
            this.step_line_end_index = endIndex;
        }

        public override Point3d GetStartpoint()
        {
            return step_line_start;
        }

        public override Point3d GetEndpoint()
        {
            return step_line_end;
        }
    }

    internal class StepCircle : StepEdge
    {
        public Point3d step_arc_start { get; }
        public Point3d step_arc_end { get; }
        public Point3d step_arc_center { get; }
        public int step_arc_start_index { get; }
        public int step_arc_end_index { get; }
        public int step_arc_center_index { get; }
        public double arc_radius { get; }
        public Vector3d step_arc_normal { get; }
        public Vector3d step_arc_reference { get; }

        /// <summary>
        /// The radius is stored as given and is not checked against the distance from the center to
        /// the start or end point.
        /// </summary>
        public StepCircle(Point3d start, Point3d end, Point3d center, double radius, Vector3d normal, Vector3d reference, 
            int startIndex, int endIndex, int centerIndex)
        {
            this.step_arc_start = start;
            this.step_arc_end = end;
            this.step_arc_center = center;
            this.arc_radius = radius;
            this.step_arc_normal = normal;
            this.step_arc_reference = reference;
            this.step_arc_start_index = startIndex;
            this.step_arc_end_index = endIndex;
            this.step_arc_center_index = centerIndex;
        }
        public override Point3d GetStartpoint()
        {
            return step_arc_start;
        }

        public override Point3d GetEndpoint()
        {
            return step_arc_end;
        }
    }

    internal class StepEllipse : StepEdge
    {
        public Point3d step_ellipse_center { get; }
        public int step_ellipse_center_index { get; }
        public Vector3d major_axis { get; }
        public Vector3d minor_axis { get; }
        public Point3d step_ellipse_start { get; }
        public Point3d step_ellipse_end { get; }
        public double major_length { get; }
        public double minor_length { get; }
        public Vector3d step_ellipse_normal { get; }

        /// <summary>
        /// Only the center gets an index; the start and end points are stored without one.
        /// </summary>
        public StepEllipse(Point3d center, Point3d start, Point3d end, double majorRadius, double minorRadius, 
            Vector3d majorAxis, Vector3d minorAxis, Vector3d normal, int centerIndex)
        {
            this.step_ellipse_center = center;
            this.major_length = majorRadius;
            this.minor_length = minorRadius;
            this.step_ellipse_start = start;
            this.step_ellipse_end = end;
            this.major_axis = majorAxis;
            this.minor_axis = minorAxis;
            this.step_ellipse_normal = normal;
            this.step_ellipse_center_index = centerIndex;
        }

        public override Point3d GetStartpoint()
        {
            return step_ellipse_start;
        }

        public override Point3d GetEndpoint()
        {
            return step_ellipse_end;
        }
    }

    internal class StepNurbs : StepEdge
    {
        public int Degree { get; }
        public IReadOnlyList<Point3d> Control_points { get; } = new List<Point3d>();
        public IReadOnlyList<int> Control_index { get; } = new List<int>();

        /// <summary>
        /// KnotValues and KnotUseCount are parallel: entry i of KnotUseCount is how many times
        /// entry i of KnotValues appeared in a row.
        /// </summary>
        public List<int> KnotUseCount { get; } = new List<int>();
        public List<double> KnotValues { get; } = new List<double>();

        /// <summary>
        /// The knot collection must hold at least one value, because its last entry is read after
        /// the loop whatever the count.
        /// </summary>
        public StepNurbs(int degree, Point3dCollection controlPoints, KnotCollection knots, IReadOnlyList<int> controlIndices)
        {
            this.Degree = degree;
            this.Control_index = controlIndices;
            this.Control_points = controlPoints.Cast<Point3d>().ToList();

            //FromCADKnot
            var useCount = 1;
            var first = true;
            var preKnot = 0.0;
            // Groups runs of equal neighbours. For knots 0,0,0,1,2,2,2 the loop emits 0 with count
            // 3 and 1 with count 1, and the lines after it add 2 with count 3.
            for (var knotIndex = 0; knotIndex < knots.Count; knotIndex++)
            {
                if (first)
                {
                    preKnot = knots[knotIndex];
                    first = false;
                }
                else
                {
                    // Equality is exact, so knots that differ only by rounding start a new run.
                    if (preKnot == knots[knotIndex])
                    {
                        useCount++;
                    }
                    else
                    {
                        // knots[knotIndex - 1] is the last value of the run that just ended, equal
                        // to preKnot.
                        this.KnotValues.Add(knots[knotIndex - 1]);
                        this.KnotUseCount.Add(useCount);
                        useCount = 1;
                        first = false;
                        preKnot = knots[knotIndex];
                    }
                }
            }
            // The final run is never closed inside the loop, so it is added here.
            this.KnotValues.Add(knots[knots.Count - 1]);
            this.KnotUseCount.Add(useCount);
        }

        /// <summary>
        /// Start and end come from the first and last control points; First and Last throw if the
        /// list is empty.
        /// </summary>
        public override Point3d GetStartpoint()
        {
            return this.Control_points.First();
        }

        public override Point3d GetEndpoint()
        {
            return this.Control_points.Last();
        }
    }
}
