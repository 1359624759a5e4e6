/*
 * Fills the shared asciiMap with outline shapes for the ASCII codes 91 to 96, the characters [ \ ]
 * ^ _ and backtick. Each glyph is a closed polygon built as a chain of Vertex segments, each
 * holding a start and an end point, appended to one reusable VertexArray. Once a glyph is
 * complete, the array is wrapped in Vertex2Array and then Vertex3Array and stored under its
 * character code. The array's logical length is then reset before the next glyph is built.
 */
using Cpl_Net;
using NetBase.Basics;
using System.Text;

namespace NetBase.GdxFolder
{   
    public partial class Ascii
    {
        /// <summary>
        /// Coordinates lie mostly between 0 and 1 on both axes. Only the underscore goes below
        /// zero, at about y -0.18 to -0.15.
        /// </summary>
        public static void gdx_init_ascii_list4()
        {
            // One array is reused for all six glyphs and collects the segments of the glyph
            // currently being built.
            var v = new VertexArray();

            // Segments are appended in order, so each one ends where the next starts and the last
            // ends at the first start, closing the outline. For '[' the vertical stroke is
            // 0.178305 - 0.155932 = 0.022373 wide.
            var key = 91;
            v.append(new Vertex(new Point3d(0.500339, -0.0101695), new Point3d(0.155932, -0.0101695)));
            v.append(new Vertex(new Point3d(0.155932, -0.0101695), new Point3d(0.155932, 1.01085)));
            v.append(new Vertex(new Point3d(0.155932, 1.01085), new Point3d(0.500339, 1.01085)));
            v.append(new Vertex(new Point3d(0.500339, 1.01085), new Point3d(0.500339, 0.989153)));
            v.append(new Vertex(new Point3d(0.500339, 0.989153), new Point3d(0.178305, 0.989153)));
            v.append(new Vertex(new Point3d(0.178305, 0.989153), new Point3d(0.178305, 0.0115254)));
            v.append(new Vertex(new Point3d(0.178305, 0.0115254), new Point3d(0.500339, 0.0115254)));
            v.append(new Vertex(new Point3d(0.500339, 0.0115254), new Point3d(0.500339, -0.0101695)));
            // Key 91 is stored only after all eight segments are appended, so the map receives the
            // whole outline.
            asciiMap.Add(key, new Vertex3Array(new Vertex2Array(v)));


            // Resetting the logical length to zero makes the next glyph's segments start at index
            // 0 instead of following the previous glyph's.
            v.setLogicalLength(0);

            key = 92;
            v.append(new Vertex(new Point3d(0.84339, 0.00610169), new Point3d(0.823729, -0.00474576)));
            v.append(new Vertex(new Point3d(0.823729, -0.00474576), new Point3d(0.157288, 0.994576)));
            v.append(new Vertex(new Point3d(0.157288, 0.994576), new Point3d(0.176271, 1.00542)));
            v.append(new Vertex(new Point3d(0.176271, 1.00542), new Point3d(0.84339, 0.00610169)));
            asciiMap.Add(key, new Vertex3Array(new Vertex2Array(v)));


            v.setLogicalLength(0);

            key = 93;
            v.append(new Vertex(new Point3d(0.511186, -0.0101695), new Point3d(0.16678, -0.0101695)));
            v.append(new Vertex(new Point3d(0.16678, -0.0101695), new Point3d(0.16678, 0.0115254)));
            v.append(new Vertex(new Point3d(0.16678, 0.0115254), new Point3d(0.488814, 0.0115254)));
            v.append(new Vertex(new Point3d(0.488814, 0.0115254), new Point3d(0.488814, 0.989153)));
            v.append(new Vertex(new Point3d(0.488814, 0.989153), new Point3d(0.16678, 0.989153)));
            v.append(new Vertex(new Point3d(0.16678, 0.989153), new Point3d(0.16678, 1.01085)));
            v.append(new Vertex(new Point3d(0.16678, 1.01085), new Point3d(0.511186, 1.01085)));
            v.append(new Vertex(new Point3d(0.511186, 1.01085), new Point3d(0.511186, -0.0101695)));
            asciiMap.Add(key, new Vertex3Array(new Vertex2Array(v)));


            v.setLogicalLength(0);

            // The caret is a single chevron. Its outer edge rises to the apex at (0.500339,
            // 1.01492), and its inner edge returns through (0.500339, 0.984407), about 0.03 lower.
            key = 94;
            v.append(new Vertex(new Point3d(0.841356, 0.675254), new Point3d(0.825085, 0.658305)));
            v.append(new Vertex(new Point3d(0.825085, 0.658305), new Point3d(0.500339, 0.984407)));
            v.append(new Vertex(new Point3d(0.500339, 0.984407), new Point3d(0.174915, 0.658305)));
            v.append(new Vertex(new Point3d(0.174915, 0.658305), new Point3d(0.158644, 0.675254)));
            v.append(new Vertex(new Point3d(0.158644, 0.675254), new Point3d(0.500339, 1.01492)));
            v.append(new Vertex(new Point3d(0.500339, 1.01492), new Point3d(0.841356, 0.675254)));
            asciiMap.Add(key, new Vertex3Array(new Vertex2Array(v)));


            v.setLogicalLength(0);

            // The underscore is a thin rectangle from x 0.16678 to 0.83322, and its height is
            // -0.154576 - (-0.176949) = 0.022373.
            key = 95;
            v.append(new Vertex(new Point3d(0.83322, -0.176949), new Point3d(0.16678, -0.176949)));
            v.append(new Vertex(new Point3d(0.16678, -0.176949), new Point3d(0.16678, -0.154576)));
            v.append(new Vertex(new Point3d(0.16678, -0.154576), new Point3d(0.83322, -0.154576)));
            v.append(new Vertex(new Point3d(0.83322, -0.154576), new Point3d(0.83322, -0.176949)));
            asciiMap.Add(key, new Vertex3Array(new Vertex2Array(v)));


            v.setLogicalLength(0);

            // The backtick is a slanted four-sided stroke running from near the top at x about
            // 0.33 down and left to about (0.17, 0.66).
            key = 96;
            v.append(new Vertex(new Point3d(0.343051, 0.994576), new Point3d(0.176271, 0.661017)));
            v.append(new Vertex(new Point3d(0.176271, 0.661017), new Point3d(0.157288, 0.672542)));
            v.append(new Vertex(new Point3d(0.157288, 0.672542), new Point3d(0.324068, 1.00542)));
            v.append(new Vertex(new Point3d(0.324068, 1.00542), new Point3d(0.343051, 0.994576)));
            asciiMap.Add(key, new Vertex3Array(new Vertex2Array(v)));

        }

        }
}
