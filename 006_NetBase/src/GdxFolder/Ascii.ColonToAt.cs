/*
 * Fills the shared asciiMap with outlines for the seven characters ':' through '@', codes 58 to
 * 64, keyed by character code. Each outline is a closed loop of line segments, with one Vertex per
 * segment holding its start and end point. The points sit in a cell where x and y run roughly from
 * 0 to 1, and tails or rounded tops reach a little past that range. Two scratch segment lists are
 * reused from glyph to glyph: each finished loop is wrapped and added to asciiMap before the lists
 * are set back to length zero for the next glyph.
 */
using Cpl_Net;

namespace NetBase.GdxFolder
{
    #region osv
    public partial class Ascii
    {
        /// <summary>
        /// adds the outlines of the characters ':' to '@' to asciiMap
        /// </summary>
		public static void gdx_init_ascii_list2() {
            // Holds the glyphs built from two separate loops. A new one is made after each such
            // glyph is added, so a later glyph never appends to an array that is already stored.
            Vertex3Array contour = new Vertex3Array();
            // Only '@' uses part, which gathers its outer outline and its inner loop into one
            // Vertex2Array.
            Vertex2Array part = new Vertex2Array();
            // Scratch lists for the first and second closed loop of the current glyph. Each
            // segment ends where the next one starts, and the last segment ends where the first
            // one began.
            VertexArray group = new VertexArray();
            VertexArray group2 = new VertexArray();
            // The character literal is widened to int, so the map key for ':' is 58.
            int key = ':';
            // The lower dot of ':' is a rectangle from x 0.155932 to 0.178305 and from y 0.16678
            // to 0.333559. Its width is 0.022373, the same as the upper bar of '='. It is traced
            // bottom-right, bottom-left, top-left, top-right and back.
            group.append(new Vertex(new Point3d(0.178305, 0.16678), new Point3d(0.155932, 0.16678)));
            group.append(new Vertex(new Point3d(0.155932, 0.16678), new Point3d(0.155932, 0.333559)));
            group.append(new Vertex(new Point3d(0.155932, 0.333559), new Point3d(0.178305, 0.333559)));
            group.append(new Vertex(new Point3d(0.178305, 0.333559), new Point3d(0.178305, 0.16678)));
            // The upper dot uses the same x range, from y 0.500339 to 0.666441, about 0.167 above
            // the lower dot.
            group2.append(new Vertex(new Point3d(0.178305, 0.500339), new Point3d(0.155932, 0.500339)));
            group2.append(new Vertex(new Point3d(0.155932, 0.500339), new Point3d(0.155932, 0.666441)));
            group2.append(new Vertex(new Point3d(0.155932, 0.666441), new Point3d(0.178305, 0.666441)));
            group2.append(new Vertex(new Point3d(0.178305, 0.666441), new Point3d(0.178305, 0.500339)));
            // Each loop is wrapped in its own Vertex2Array, so ':' is stored as a Vertex3Array
            // with two single-loop entries.
            contour.append(new Vertex2Array(group));
            contour.append(new Vertex2Array(group2));
            // The same group and group2 objects are reset and refilled for every glyph below,
            // while a new contour is created for each glyph stored in asciiMap.
            asciiMap.Add(key, contour);
            // Both scratch lists are set to logical length zero only after the glyph has been
            // added, so the next glyph's appends start at position zero.
            group.setLogicalLength(0);
            group2.setLogicalLength(0);
            contour = new Vertex3Array();
            key = ';';
            // The stroke of ';' starts at (0.344407, 0.00745763) and runs down-left to a tail at y
            // -0.172881, below the baseline. It turns back up to (0.322712, 0.0155932) and then
            // rises as a bar 0.021695 wide to y 0.333559.
            group.append(new Vertex(new Point3d(0.344407, 0.00745763), new Point3d(0.174915, -0.172881)));
            group.append(new Vertex(new Point3d(0.174915, -0.172881), new Point3d(0.158644, -0.158644)));
            group.append(new Vertex(new Point3d(0.158644, -0.158644), new Point3d(0.322712, 0.0155932)));
            group.append(new Vertex(new Point3d(0.322712, 0.0155932), new Point3d(0.322712, 0.333559)));
            group.append(new Vertex(new Point3d(0.322712, 0.333559), new Point3d(0.344407, 0.333559)));
            group.append(new Vertex(new Point3d(0.344407, 0.333559), new Point3d(0.344407, 0.00745763)));
            // The upper dot of ';' lines up with the stroke's x range, 0.322712 to 0.344407.
            group2.append(new Vertex(new Point3d(0.344407, 0.500339), new Point3d(0.322712, 0.500339)));
            group2.append(new Vertex(new Point3d(0.322712, 0.500339), new Point3d(0.322712, 0.666441)));
            group2.append(new Vertex(new Point3d(0.322712, 0.666441), new Point3d(0.344407, 0.666441)));
            group2.append(new Vertex(new Point3d(0.344407, 0.666441), new Point3d(0.344407, 0.500339)));
            contour.append(new Vertex2Array(group));
            contour.append(new Vertex2Array(group2));
            asciiMap.Add(key, contour);
            group.setLogicalLength(0);
            group2.setLogicalLength(0);
            // This new contour is the one '=' fills, because '<' below stores a Vertex3Array built
            // directly from group and leaves contour unchanged.
            contour = new Vertex3Array();
            key = '<';
            // '<' is a single six-segment chevron. Its outer tip is at (0.151864, 0.500339) and
            // its inner tip is at (0.182373, 0.500339), 0.030509 to the right. The arm ends lie
            // near y -0.00745763 and y 1.00814, between x 0.658305 and x 0.675254.
            group.append(new Vertex(new Point3d(0.675254, 0.00881356), new Point3d(0.658305, -0.00745763)));
            group.append(new Vertex(new Point3d(0.658305, -0.00745763), new Point3d(0.151864, 0.500339)));
            group.append(new Vertex(new Point3d(0.151864, 0.500339), new Point3d(0.658305, 1.00814)));
            group.append(new Vertex(new Point3d(0.658305, 1.00814), new Point3d(0.675254, 0.991864)));
            group.append(new Vertex(new Point3d(0.675254, 0.991864), new Point3d(0.182373, 0.500339)));
            group.append(new Vertex(new Point3d(0.182373, 0.500339), new Point3d(0.675254, 0.00881356)));
            // A single-loop glyph skips contour and stores a Vertex3Array wrapping one
            // Vertex2Array. Only group is reset afterwards, because group2 was not filled.
            asciiMap.Add(key, new Vertex3Array(new Vertex2Array(group)));
            group.setLogicalLength(0);
            key = '=';
            // The lower bar of '=' runs from x 0.16678 to 0.83322 and from y 0.322712 to 0.344407,
            // a height of 0.021695.
            group.append(new Vertex(new Point3d(0.83322, 0.322712), new Point3d(0.16678, 0.322712)));
            group.append(new Vertex(new Point3d(0.16678, 0.322712), new Point3d(0.16678, 0.344407)));
            group.append(new Vertex(new Point3d(0.16678, 0.344407), new Point3d(0.83322, 0.344407)));
            group.append(new Vertex(new Point3d(0.83322, 0.344407), new Point3d(0.83322, 0.322712)));
            // The upper bar of '=' spans x 0.16678 to 0.83322 and has a height of 0.677966 minus
            // 0.655593, which is 0.022373.
            group2.append(new Vertex(new Point3d(0.83322, 0.655593), new Point3d(0.16678, 0.655593)));
            group2.append(new Vertex(new Point3d(0.16678, 0.655593), new Point3d(0.16678, 0.677966)));
            group2.append(new Vertex(new Point3d(0.16678, 0.677966), new Point3d(0.83322, 0.677966)));
            group2.append(new Vertex(new Point3d(0.83322, 0.677966), new Point3d(0.83322, 0.655593)));
            contour.append(new Vertex2Array(group));
            contour.append(new Vertex2Array(group2));
            asciiMap.Add(key, contour);
            group.setLogicalLength(0);
            group2.setLogicalLength(0);
            // This new contour is the one '?' fills, because '>' skips contour just as '<' did.
            contour = new Vertex3Array();
            key = '>';
            // '>' is the mirror image of '<'. Its outer tip is at x 0.682034 on the midline y
            // 0.500339, and its inner tip is at x 0.651525.
            group.append(new Vertex(new Point3d(0.682034, 0.500339), new Point3d(0.174915, -0.00745763)));
            group.append(new Vertex(new Point3d(0.174915, -0.00745763), new Point3d(0.158644, 0.00881356)));
            group.append(new Vertex(new Point3d(0.158644, 0.00881356), new Point3d(0.651525, 0.500339)));
            group.append(new Vertex(new Point3d(0.651525, 0.500339), new Point3d(0.158644, 0.991864)));
            group.append(new Vertex(new Point3d(0.158644, 0.991864), new Point3d(0.174915, 1.00814)));
            group.append(new Vertex(new Point3d(0.174915, 1.00814), new Point3d(0.682034, 0.500339)));
            asciiMap.Add(key, new Vertex3Array(new Vertex2Array(group)));
            group.setLogicalLength(0);
            key = '?';
            // The dot of '?' spans x 0.488814 to 0.511186 and runs from the baseline at y 0 up to
            // 0.16678.
            group.append(new Vertex(new Point3d(0.511186, 0d), new Point3d(0.488814, 0d)));
            group.append(new Vertex(new Point3d(0.488814, 0d), new Point3d(0.488814, 0.16678)));
            group.append(new Vertex(new Point3d(0.488814, 0.16678), new Point3d(0.511186, 0.16678)));
            group.append(new Vertex(new Point3d(0.511186, 0.16678), new Point3d(0.511186, 0d)));
            // The hook of '?' is one 14-segment loop. From (0.677966, 0.662373) it follows the
            // inner edge down the stem to y 0.333559. It then climbs the stem's other side and the
            // inner curve to a left end near (0.174915, 0.825085). It returns along the outer
            // curve, whose top reaches y 1.01085, back to its start.
            group2.append(new Vertex(new Point3d(0.677966, 0.662373), new Point3d(0.511186, 0.496271)));
            group2.append(new Vertex(new Point3d(0.511186, 0.496271), new Point3d(0.511186, 0.333559)));
            group2.append(new Vertex(new Point3d(0.511186, 0.333559), new Point3d(0.488814, 0.333559)));
            group2.append(new Vertex(new Point3d(0.488814, 0.333559), new Point3d(0.488814, 0.504407)));
            group2.append(new Vertex(new Point3d(0.488814, 0.504407), new Point3d(0.655593, 0.671186)));
            group2.append(new Vertex(new Point3d(0.655593, 0.671186), new Point3d(0.655593, 0.829153)));
            group2.append(new Vertex(new Point3d(0.655593, 0.829153), new Point3d(0.496271, 0.989153)));
            group2.append(new Vertex(new Point3d(0.496271, 0.989153), new Point3d(0.337627, 0.989153)));
            group2.append(new Vertex(new Point3d(0.337627, 0.989153), new Point3d(0.174915, 0.825085)));
            group2.append(new Vertex(new Point3d(0.174915, 0.825085), new Point3d(0.158644, 0.841356)));
            group2.append(new Vertex(new Point3d(0.158644, 0.841356), new Point3d(0.329492, 1.01085)));
            group2.append(new Vertex(new Point3d(0.329492, 1.01085), new Point3d(0.504407, 1.01085)));
            group2.append(new Vertex(new Point3d(0.504407, 1.01085), new Point3d(0.677966, 0.837288)));
            group2.append(new Vertex(new Point3d(0.677966, 0.837288), new Point3d(0.677966, 0.662373)));
            contour.append(new Vertex2Array(group));
            contour.append(new Vertex2Array(group2));
            asciiMap.Add(key, contour);
            group.setLogicalLength(0);
            group2.setLogicalLength(0);
            contour = new Vertex3Array();
            key = '@';
            // The outer outline of '@' has 24 segments and starts on the right at (0.844746,
            // 0.496271). It traces the small inner letter shape and its tail up to x 0.822373. It
            // then follows the inner edge of the ring round to the bottom stroke at y 0.0115254.
            // Finally it returns along the ring's outer edge, from y -0.0101695 up to 1.01085, and
            // back to the start.
            group.append(new Vertex(new Point3d(0.844746, 0.496271), new Point3d(0.655593, 0.307119)));
            group.append(new Vertex(new Point3d(0.655593, 0.307119), new Point3d(0.655593, 0.473898)));
            group.append(new Vertex(new Point3d(0.655593, 0.473898), new Point3d(0.504407, 0.322712)));
            group.append(new Vertex(new Point3d(0.504407, 0.322712), new Point3d(0.322712, 0.322712)));
            group.append(new Vertex(new Point3d(0.322712, 0.322712), new Point3d(0.322712, 0.504407)));
            group.append(new Vertex(new Point3d(0.322712, 0.504407), new Point3d(0.496271, 0.677966)));
            group.append(new Vertex(new Point3d(0.496271, 0.677966), new Point3d(0.677966, 0.677966)));
            group.append(new Vertex(new Point3d(0.677966, 0.677966), new Point3d(0.677966, 0.36)));
            group.append(new Vertex(new Point3d(0.677966, 0.36), new Point3d(0.822373, 0.504407)));
            group.append(new Vertex(new Point3d(0.822373, 0.504407), new Point3d(0.822373, 0.829153)));
            group.append(new Vertex(new Point3d(0.822373, 0.829153), new Point3d(0.662373, 0.989153)));
            group.append(new Vertex(new Point3d(0.662373, 0.989153), new Point3d(0.337627, 0.989153)));
            group.append(new Vertex(new Point3d(0.337627, 0.989153), new Point3d(0.178305, 0.829153)));
            group.append(new Vertex(new Point3d(0.178305, 0.829153), new Point3d(0.178305, 0.170847)));
            group.append(new Vertex(new Point3d(0.178305, 0.170847), new Point3d(0.337627, 0.0115254)));
            group.append(new Vertex(new Point3d(0.337627, 0.0115254), new Point3d(0.83322, 0.0115254)));
            group.append(new Vertex(new Point3d(0.83322, 0.0115254), new Point3d(0.83322, -0.0101695)));
            group.append(new Vertex(new Point3d(0.83322, -0.0101695), new Point3d(0.329492, -0.0101695)));
            group.append(new Vertex(new Point3d(0.329492, -0.0101695), new Point3d(0.155932, 0.162712)));
            group.append(new Vertex(new Point3d(0.155932, 0.162712), new Point3d(0.155932, 0.837288)));
            group.append(new Vertex(new Point3d(0.155932, 0.837288), new Point3d(0.329492, 1.01085)));
            group.append(new Vertex(new Point3d(0.329492, 1.01085), new Point3d(0.671186, 1.01085)));
            group.append(new Vertex(new Point3d(0.671186, 1.01085), new Point3d(0.844746, 0.837288)));
            group.append(new Vertex(new Point3d(0.844746, 0.837288), new Point3d(0.844746, 0.496271)));
            // The hole inside the small letter of '@' is a six-segment loop. It starts at
            // (0.655593, 0.504407) and runs up, left, down-left, down and right, back to its
            // start.
            group2.append(new Vertex(new Point3d(0.655593, 0.504407), new Point3d(0.655593, 0.655593)));
            group2.append(new Vertex(new Point3d(0.655593, 0.655593), new Point3d(0.504407, 0.655593)));
            group2.append(new Vertex(new Point3d(0.504407, 0.655593), new Point3d(0.344407, 0.496271)));
            group2.append(new Vertex(new Point3d(0.344407, 0.496271), new Point3d(0.344407, 0.344407)));
            group2.append(new Vertex(new Point3d(0.344407, 0.344407), new Point3d(0.496271, 0.344407)));
            group2.append(new Vertex(new Point3d(0.496271, 0.344407), new Point3d(0.655593, 0.504407)));
            // Unlike the other two-loop glyphs, group and group2 go into one Vertex2Array as they
            // are. As a result, '@' is stored as a Vertex3Array with one entry holding both loops,
            // not two single-loop entries.
            part.append(group);
            part.append(group2);
            // '@' is key 64, the last of the seven consecutive codes this method adds.
            asciiMap.Add(key, new Vertex3Array(part));
        } // end fn gdx_init_ascii_list2
    } // end class Ascii
    #endregion
} // end namespace NetBase.GdxFolder
//EOF
