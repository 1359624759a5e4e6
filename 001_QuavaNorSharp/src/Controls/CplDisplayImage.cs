/*
 * Paints a Gdx display list in a PictureBox and lets the user zoom with the wheel, pan with the
 * middle button and refit the drawing with a middle double click, a resize or the context menu.
 * The Gdx in m_gdx holds the matrices the code combines: a view matrix that zoomExtents fits to
 * the drawing extents and client size, a zoom matrix changed by wheel and pan, a projection matrix
 * and a view direction matrix read at paint time. Paint hands the Graphics to refresh. refresh
 * walks the sorted list entry by entry, builds a screen matrix for each one and skips entries
 * outside the client area when part of the drawing is off screen. It draws polylines, points,
 * regions, texts and pictures through set_color, draw_vl and draw_fill. Until a Gdx is attached
 * through gdx() or SetGdx, only the background colour is painted.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Reflection;
using Cpl_Net;
using NetBase.Basics;
using NetBase.GdxFolder;
using Color = System.Drawing.Color;

namespace QuavaNorSharp.Controls
{
    public class CplDisplayImage : PictureBox
    {
        #region Fields
        /// <summary>
        /// Created lazily by gdx() and replaced by SetGdx. While it is null, the zoom and pan
        /// handlers and zoomExtents do nothing, GetPoint returns null and Paint only fills the
        /// application background colour.
        /// </summary>
        private Gdx m_gdx;
        /// <summary>
        /// Client pixel where the middle button went down; MouseMove measures the pan offset from
        /// here.
        /// </summary>
        private int m_mouseX;
        private int m_mouseY;
        /// <summary>
        /// Zoom-matrix translation at the start of a pan, also refreshed after each wheel step.
        /// MouseMove adds the mouse offset to these rather than to the live matrix, so every move
        /// is computed from one fixed start.
        /// </summary>
        private double m_X;
        private double m_Y;
        /// <summary>
        /// When true, refresh uses Color.Transparent instead of the Gdx back colour as the
        /// background that set_color compares pen colours with, and gives the control a FixedSingle
        /// border. The Clear call before it still uses the back colour.
        /// </summary>
        public bool m_transparent;
        /// <summary>
        /// Hatch line sets keyed by pattern name, stored the first time a pattern is hatched and
        /// kept across paints. A cached empty list makes later regions with that pattern skip
        /// hatching. The map stays null until the first hatch.
        /// </summary>
        private CplMap<string, System.Collections.Generic.List<double[]>> m_patterns;
        #endregion
        #region Constructor, Destructor, Dispose
        /// <summary>
        /// InitializeComponent attaches every mouse, focus, paint and size handler, so no
        /// interaction works without it.
        /// </summary>
        public CplDisplayImage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the attached Gdx and creates an empty one on the first call. From then on the
        /// control counts as having a Gdx, so Paint calls refresh instead of filling the plain
        /// background.
        /// </summary>
        public Gdx gdx()
        {
            if (m_gdx == null)
            {
                m_gdx = new Gdx();
            }
            return m_gdx;
        }

        /// <summary>
        /// Calls clear on the Gdx held so far before storing the new one. It neither refits the
        /// view nor repaints. A null argument detaches the data, so Paint falls back to the
        /// background fill.
        /// </summary>
        public void SetGdx(Gdx gdx)
        {
            if (m_gdx != null)
            {
                m_gdx.clear();
            }
            m_gdx = gdx;
        }

        /// <summary>
        /// Focus toggles the cursor: a cross while the control has focus, the default arrow once it
        /// loses focus. MouseDown takes focus for left and middle clicks, and MouseUp restores the
        /// cross after a pan.
        /// </summary>
        protected void DisplayImage_GotFocus(object sender, System.EventArgs e)
        {
            Cursor = Cursors.Cross;
        }

        private void DisplayImage_LostFocus(object sender, System.EventArgs e)
        {
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Zooms around the mouse position by one factor per wheel event.
        /// </summary>
        protected void DisplayImage_MouseWheel(object sender, MouseEventArgs e)
        {
            if (m_gdx != null)
            {
                // With Delta 0 the factor below would be -100.0 / 0, which is negative infinity,
                // so the event is ignored.
                if (e.Delta == 0)
                {
                    return;
                }
                // Positive and negative steps are reciprocal. Delta 120 gives 0.01 * 120 = 1.2,
                // and Delta -120 gives -100 / -120 = 0.833, which is 1 / 1.2, so one notch in and
                // one notch out return to the same scale. Delta 240 gives 2.4.
                double fct = e.Delta > 0 ? 0.01 * e.Delta : -100.0 / e.Delta;
                Matrix3d zoomMtx = new Matrix3d();
                // The scaling is centred on the cursor pixel, so the point under the mouse keeps
                // its place on screen.
                zoomMtx.setToScaling(fct, new Point3d(e.Location.X, e.Location.Y));
                // The new step is multiplied onto the current zoom matrix, so steps accumulate;
                // the view matrix stays as zoomExtents set it.
                zoomMtx = zoomMtx.multiply(m_gdx.zoomMtxGet());
                m_gdx.zoomMtxSet(zoomMtx);
                // The pan start follows the new translation, so a drag in progress continues from
                // the zoomed matrix instead of snapping back to its old start translation.
                Vector3d trans = zoomMtx.translation();
                m_X = trans.x;
                m_Y = trans.y;
                Invalidate();
            }
        }

        /// <summary>
        /// Right press builds the context menu, middle press starts a pan or, on a double click,
        /// refits the drawing, and left press only takes focus.
        /// </summary>
        protected void DisplayImage_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // The menu is built once, on the first right press, and then kept as the control's
                // ContextMenuStrip.
                if (this.ContextMenuStrip == null)
                {
                    CreateContextMenu();
                }
                return;
            }
            else if (e.Button == MouseButtons.Middle)
            {
                this.Focus();
                // Pan cursor read from an embedded resource of this assembly; when the resource is
                // absent, the cursor stays as it was.
                string cursor = "QuavaNorSharp.res.hmove.cur";
                if (Assembly.GetExecutingAssembly().GetManifestResourceInfo(cursor) != null)
                {
                    Cursor = new Cursor(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(cursor));
                }


                // A single press records the start of a pan; any multiple click refits the whole
                // drawing through zoomExtents.
                if (e.Clicks == 1)
                {
                    if (m_gdx != null)
                    {
                        // Both the start translation and the press pixel are kept because
                        // MouseMove rebuilds the translation as start plus mouse offset.
                        Vector3d trans = m_gdx.zoomMtxGet().translation();
                        m_X = trans.x;
                        m_Y = trans.y;
                        m_mouseX = e.Location.X;
                        m_mouseY = e.Location.Y;
                    }
                }
                else
                {
                    this.zoomExtents();
                }
                return;
            }
            else if (e.Button == MouseButtons.Left)
            {
                this.Focus();
            }
        }

        /// <summary>
        /// Ending a pan swaps the pan cursor back to the cross used while the control has focus.
        /// </summary>
        protected void DisplayImage_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Middle)
            {
                Cursor = Cursors.Cross;
            }
        }

        /// <summary>
        /// Pans only while the middle button is held; other moves do nothing.
        /// </summary>
        protected void DisplayImage_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Middle)
            {
                if (m_gdx != null)
                {
                    Matrix3d zoomMtx = m_gdx.zoomMtxGet();
                    // The translation is set absolutely. With start translation (50, 20), a press
                    // at (100, 100) and the mouse now at (130, 90), it becomes (80, 10), so many
                    // move events do not accumulate.
                    zoomMtx.setTranslation(
                        new Vector3d(
                            m_X + (e.Location.X - m_mouseX),
                            m_Y + (e.Location.Y - m_mouseY)));
                    m_gdx.zoomMtxSet(zoomMtx);
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Any size change refits the drawing into the new client area and drops the current zoom
        /// and pan.
        /// </summary>
        private void DisplayImage_SizeChanged(object sender, EventArgs e)
        {
            if (m_gdx != null)
            {
                this.zoomExtents();
            }
        }

        /// <summary>
        /// Maps a client pixel to drawing coordinates by inverting zoom times view; the projection
        /// matrix that refresh applies is not part of it. Returns null while no Gdx is attached.
        /// </summary>
        public Point3d GetPoint(Point p0)
        {
            if (this.m_gdx == null)
            {
                return null;
            }
            Point3d p = new Point3d(p0.X, p0.Y);
            // Same order as the screen matrix refresh builds, so inverting it undoes zoom and view
            // together.
            Matrix3d m = m_gdx.zoomMtxGet().multiply(m_gdx.viewMtxGet());
            m.invert();
            p.transformBy(m);
            return p;
        }

        /// <summary>
        /// Names the ninth of the client area that a point falls in, as a 3 by 3 grid. Columns are
        /// W, centre and E from left to right, rows are N, centre and S from top to bottom, and "0"
        /// marks the middle cell.
        /// </summary>
        public string ViewGet(Point p)
        {
            int n = 1;
            int e = 1;
            // Thirds use integer division. For Width 100 the limits are 33 and 66, so x 33 stays
            // in column 1, x 34 goes to column 2 and x 67 to column 3. A point exactly on a limit
            // belongs to the lower column.
            if (p.X > 2 * (Width / 3))
            {
                e = 3;
            }
            else if (p.X > Width / 3)
            {
                e = 2;
            }
            // Rows count from the top of the client area, where y is smallest, so n 1 gives the N
            // labels.
            if (p.Y > 2 * (Height / 3))
            {
                n = 3;
            }
            else if (p.Y > Height / 3)
            {
                n = 2;
            }
            string v = "";
            if (e == 1)
            {
                if (n == 1)
                {
                    v = "NW";
                }
                else if (n == 2)
                {
                    v = "W";
                }
                else if (n == 3)
                {
                    v = "SW";
                }
            }
            else if (e == 2)
            {
                if (n == 1)
                {
                    v = "N";
                }
                else if (n == 2)
                {
                    v = "0";
                }
                else if (n == 3)
                {
                    v = "S";
                }
            }
            else if (e == 3)
            {
                if (n == 1)
                {
                    v = "NE";
                }
                else if (n == 2)
                {
                    v = "E";
                }
                else if (n == 3)
                {
                    v = "SE";
                }
            }
            return v;
        }

        /// <summary>
        /// Fits the whole drawing into the client area. The view matrix comes from the Gdx view
        /// extents and the client size, and the zoom matrix goes back to identity, so earlier wheel
        /// and pan steps are dropped.
        /// </summary>
        public void zoomExtents()
        {
            if (m_gdx != null)
            {
                this.m_gdx.reduceMemory();
                Point3d min = new Point3d();
                Point3d max = new Point3d();
                this.m_gdx.extMaxViewGet(ref min, ref max);
                // Extents that are a single point have zero width and height. Widening them by 1
                // on each side gives getViewMtx a 2 by 2 box: a single point at (5, 5) becomes (4,
                // 4) to (6, 6).
                if (min.Equals(max))
                {
                    min.x -= 1;
                    min.y -= 1;
                    max.x += 1;
                    max.y += 1;
                }
                // getViewMtx takes the client height before the width.
                m_gdx.viewMtxSet(GdxBasics.getViewMtx(min, max, ClientRectangle.Height, ClientRectangle.Width));
                this.m_gdx.zoomMtxSet(Matrix3d.kIdentity);
                Invalidate();
            }
        }

        /// <summary>
        /// Without a Gdx the control shows only the application background colour, converted from
        /// its OLE form; with one, all drawing goes through refresh.
        /// </summary>
        private void DisplayImage_Paint(object sender, PaintEventArgs e)
        {
            if (m_gdx == null)
            {
                Cpl_Net.Color color = new Cpl_Net.Color();
                color.setOleColor(AppPtr.BgColor());

                using (SolidBrush solidBrush = new SolidBrush(color.asColor()))
                {
                    e.Graphics.FillRectangle(solidBrush, this.ClientRectangle);
                }
            }
            else
            {
                this.refresh(e.Graphics);
            }
        }

        /// <summary>
        /// Draws the whole display list into dc. Each entry's flag decides whether and how it is
        /// drawn, and its type picks the branch. Each branch builds its own screen matrix from
        /// mtx0, the entry's own matrix and the view direction, and leaves pen width and colour for
        /// the next entry to set. Any exception ends the paint silently, with whatever was drawn so
        /// far left in place.
        /// </summary>
        private void refresh(Graphics dc)
        {
            try
            {
                // The Gdx back colour clears the surface and is also the colour that set_color
                // avoids, unless m_transparent replaces it below.
                Cpl_Net.Color color = this.m_gdx.backColorGet();
                Color win_color = color.asColor();
                dc.Clear(win_color);
                if (m_transparent)
                {
                    win_color = Color.Transparent;
                    BorderStyle = BorderStyle.FixedSingle;
                }
                // An empty list leaves only the cleared background.
                if (this.m_gdx.lenGet() == 0)
                {
                    return;
                }
                // One pen serves every entry; set_color changes its colour, and the branches set
                // and reset its width per entry.
                using (Pen pen = new Pen(win_color))
                {
                    // Entries are drawn in list order after this sort, so later entries paint over
                    // earlier ones.
                    this.m_gdx.displListSort();
                    // pt_depth is passed to linetypeCalc, and its results are then compared with
                    // it. pt_len is the length below which draw_vl shows a segment as a tick. Both
                    // are given in millimetres and converted to drawing units by acad_unit_cv.
                    double pt_depth = 0.21;
                    double pt_len = 0.22;
                    Main.acad_unit_cv(ref pt_depth, lUnit.LU_MM);
                    Main.acad_unit_cv(ref pt_len, lUnit.LU_MM);
                    // Screen matrix for ordinary entries: projection, then view, then zoom,
                    // combined in this multiply order.
                    Matrix3d mtx = this.m_gdx.zoomMtxGet().multiply(this.m_gdx.viewMtxGet().multiply(this.m_gdx.projMtxGet()));
                    // Screen matrix for entries with flag bit 128, filled in by the block below.
                    Matrix3d mtx_hatch = null;


                    Point3d win_plane_p1 = Point3d.kOrigin; // z == 0 !
                    Point3d win_plane_p2 = new Point3d(1, 1);
                    {
                        {
                            // View matrix for the unit square from (0, 0) to (1, 1), used only for
                            // its scale. It depends on the client size but not on the drawing or
                            // the zoom.
                            Matrix3d t1 = GdxBasics.getViewMtx(win_plane_p1, win_plane_p2, this.ClientRectangle.Height, this.ClientRectangle.Width);
                            // t1 is replaced by a uniform scaling by the x scale of that view
                            // matrix, which drops its translation.
                            t1.setToScaling(t1.axis(0).x);
                            Matrix3d t2 = new Matrix3d();
                            // t2 places the result at the view matrix translation and flips the y
                            // axis, so drawing y grows toward the top of the client area.
                            t2.setCoordSystem(this.m_gdx.viewMtxGet().translation().asPoint(),
                                Vector3d.kXAxis, new Vector3d(0, -1), Vector3d.kZAxis);
                            Point3d t1_p1 = new Point3d();
                            Point3d t2_p1 = new Point3d();
                            // t1_p1 is where the drawing origin lands under zoom and view; t2_p1
                            // is where it lands under t2 and t1.
                            t1_p1 = t1_p1.transformBy(this.m_gdx.zoomMtxGet().multiply(this.m_gdx.viewMtxGet()));
                            t2_p1 = t2_p1.transformBy(t2.multiply(t1));
                            Matrix3d m = new Matrix3d();
                            // Translating by their difference moves the fixed-scale result so that
                            // the drawing origin sits at its zoomed screen position, while the
                            // scale stays that of t1 at any zoom.
                            m.setToTranslation(t1_p1.asVector().sum(t2_p1.asVector().scale(-1)));
                            // mtx_hatch applies the projection, the fixed scale, the y flip and
                            // then this shift.
                            mtx_hatch = m.multiply(t2.multiply(t1.multiply(this.m_gdx.projMtxGet())));
                        }
                    }

                    // Applied to the geometry before the screen matrix in each branch.
                    Matrix3d mtx_dir = this.m_gdx.viewDirectionMtxGet();
                    // win_mtx turns on per-entry culling and region clipping only when part of the
                    // drawing lies outside the client area. win holds the client rectangle outline
                    // and is built the first time it is needed.
                    bool win_mtx = false;
                    VertexArray win = null;
                    {
                        // The client corners are paired so that the bottom-left pixel gives min
                        // and the top-right pixel gives max of the visible drawing area.
                        Point3d min0 = this.GetPoint(new Point(0, ClientRectangle.Height));
                        Point3d max0 = this.GetPoint(new Point(ClientRectangle.Width, 0));

                        Point3d min = new Point3d();
                        Point3d max = new Point3d();
                        this.m_gdx.extmaxGet(ref min, ref max);
                        // If any side of the drawing extents reaches past the visible area,
                        // win_mtx becomes true. Extents with x from 0 to 100 while the window
                        // shows x from 10 to 90 are one such case.
                        if (min0.x > min.x || min0.y > min.y || max0.x < max.x || max0.y < max.y)
                        {
                            win_mtx = true;
                        }
                    }

                    // The inverted back colour is what set_color substitutes for pens that are
                    // inverse or that match the background.
                    color.invert();
                    Color bkColorInv = color.asColor();
                    color = null;



                    // Highest list index already merged into a hatched region. Entries up to it
                    // have their hatch bit cleared when the loop reaches them, so they are not
                    // hatched twice.
                    int hatchOuterLoopIndex = -1;
                    {
                        for (int i = 0; i < this.m_gdx.lenGet(); i++)
                        {
                            // A present flag without bit 4 hides the entry; an entry with no flag
                            // is not hidden here.
                            uint? flag = this.m_gdx.flagGet(i);
                            if (flag != null && ((flag & 4) == 0))
                            {
                                continue;
                            }
                            Gdx.type type = this.m_gdx.typeGet(i);
                            Matrix3d mtx0;
                            // Bit 128 switches the entry to mtx_hatch, so its size follows t1's
                            // fixed scale instead of the zoom. It is also shifted by its anchor
                            // point p0, taken as a vector and transformed by mtx.
                            if (flag != null && ((flag & 128) > 0))
                            {
                                Point3d p0 = new Point3d();
                                // Points and texts take their anchor from the first vertex's p1 of
                                // their geometry read as a VertexArray; other types read the
                                // geometry as one Point3d. Missing geometry anchors the entry at
                                // the origin.
                                if (type == Gdx.type.T_PT || type == Gdx.type.T_TXT)
                                {
                                    VertexArray pts0 = new VertexArray();
                                    this.m_gdx.geomGet(ref pts0, i);
                                    if (pts0 != null)
                                    {
                                        p0 = pts0.getVertex(0).p1;
                                    }
                                    else
                                    {
                                        p0 = new Point3d();
                                    }
                                }
                                else
                                {
                                    this.m_gdx.geomGet(ref p0, i);
                                    if (p0 == null)
                                    {
                                        p0 = new Point3d();
                                    }
                                }
                                Matrix3d m = new Matrix3d();
                                m.setToTranslation(p0.asVector().transformBy(mtx));
                                mtx0 = m.multiply(mtx_hatch);
                            }
                            else
                            {
                                mtx0 = mtx;
                            }

                            // Each case ends with continue, so no case falls into the next; types
                            // not listed are skipped.
                            switch (type)
                            {
                                 /* ---- VECTOR ---- */
                                case Gdx.type.T_VL:
                                    {
                                        VertexArray vl = null;
                                        this.m_gdx.geomGet(ref vl, i);
                                        // The view direction matrix is applied to the geometry
                                        // itself, before the entry and screen matrices held in m.
                                        vl.transformBy(mtx_dir);
                                        Matrix3d trans = this.m_gdx.mtxGet(i);
                                        // m is a copy of mtx0 when the entry has no matrix of its
                                        // own, otherwise mtx0 times the entry's matrix.
                                        Matrix3d m = (trans == null) ? new Matrix3d(mtx0) : mtx0.multiply(trans);
                                        if (win_mtx)
                                        {
                                            Point3d min = new Point3d();
                                            Point3d max = new Point3d();
                                            // Culling works on a transformed copy, so vl stays in
                                            // drawing units for the linetype step. A polyline
                                            // whose screen box lies wholly left, right, above or
                                            // below the client area is skipped.
                                            if (vl.getTransformedCopy(m).extents(ref min, ref max))
                                            {
                                                if (max.x < 0 || min.x > ClientRectangle.Width || max.y < 0 || min.y > ClientRectangle.Height)
                                                {
                                                    continue;
                                                }
                                            }
                                        }
                                        bool pattern_line_calc = false;
                                        // When linetypeCalc returns null, the polyline is not
                                        // rewritten by a linetype.
                                        double[] linetype = this.m_gdx.linetypeCalc(i, pt_depth);
                                        if (linetype != null)
                                        {
                                            if (linetype.Length > 0)
                                            {
                                                double lt_len = 0;
                                                // lt_len is the length of one repeat, the sum of the
                                                // absolute element lengths: elements 0.5 and -0.25
                                                // give 0.75. Any element equal to pt_depth sets
                                                // pattern_line_calc.
                                                for (int k = 0; k < linetype.Length; k++)
                                                {
                                                    if (linetype[k] == pt_depth)
                                                    {
                                                        pattern_line_calc = true;
                                                    }
                                                    lt_len += Math.Abs(linetype[k]);
                                                }
                                                // One repeat is laid along the y axis and carried to
                                                // the screen with the same matrices as the line. If
                                                // its length, by bulgLen, is under one pixel, the
                                                // linetype is dropped. At 1 pixel per unit, a repeat
                                                // of 0.75 is 0.75 pixels long and is dropped.
                                                Vertex v = new Vertex(Point3d.kOrigin, new Point3d(0, lt_len));
                                                v.transformBy(mtx_dir);
                                                v.transformBy(m);
                                                if (v.bulgLen() < 1)
                                                {
                                                    linetype = null;
                                                }
                                            }
                                            if (linetype != null)
                                            {
                                                // vl is rewritten by cpl_gdx_image_vl_measure from
                                                // the element lengths before it is split and drawn.
                                                GdxBasics.cpl_gdx_image_vl_measure(ref vl, linetype);
                                            }
                                        }
                                        // A continuous polyline is drawn as one polygon when
                                        // closed and as one open polyline otherwise. A broken one
                                        // is drawn segment by segment, and short segments become
                                        // ticks only when an element equalled pt_depth.
                                        vl_info info = (vl_info)(vl.isContinuous() ? (vl.isClosed() ? vl_info.I_CLOSED : vl_info.I_CONTINUOUS) : (pattern_line_calc ? vl_info.I_UNKNOWN : vl_info.I_NO_DOTS));
                                        GdxBasics.cpl_gdx_image_vl_split(ref vl);
                                        // fcolor false selects the entry's line colour for the
                                        // by-block case.
                                        this.set_color(i, flag, pen, ref win_color, ref bkColorInv, false);

                                        // Thickness is applied only when present and other than 1,
                                        // and reset to 1 after drawing because the pen is shared
                                        // with the entries that follow.
                                        uint? l_thickn = m_gdx.l_thicknGet(i);
                                        bool l_thickn_set = l_thickn != null && l_thickn != 1;
                                        if (l_thickn_set)
                                        {
                                            pen.Width = l_thickn.Value;
                                        }


                                        draw_vl(dc, pen, pt_len, info, vl, m);
                                        if (l_thickn_set)
                                        {
                                            pen.Width = 1;
                                        }
                                        continue;
                                    }
                                /* ---- POINT ---- */
                                case Gdx.type.T_PT:
                                {
                                    Point3d pt = null;
                                    this.m_gdx.geomGet(ref pt, i);
                                    if (pt == null)
                                    {
                                        pt = new Point3d();
                                    }
                                    // A point takes its own matrix first, then the view direction,
                                    // then mtx0, all applied directly to pt.
                                    Matrix3d trans = this.m_gdx.mtxGet(i);
                                    if (trans != null)
                                    {
                                        pt.transformBy(trans);
                                        trans = null;
                                    }
                                    pt.transformBy(mtx_dir);
                                    pt.transformBy(mtx0);
                                    // Pixel coordinates are truncated toward zero, not rounded.
                                    int pt_x = (int)pt.x;
                                    int pt_y = (int)pt.y;
                                    // A positive pdSize is in drawing units and is scaled by the
                                    // screen length of a unit x vector under mtx0, so the marker
                                    // grows with the zoom: pdSize 2 at 10 pixels per unit gives 20
                                    // pixels. A zero or negative pdSize keeps only its magnitude
                                    // as pixels: -8 gives 8 pixels at any zoom.
                                    int pt_size = (int)this.m_gdx.pdSizeGet(i);
                                    if (pt_size > 0)
                                    {
                                        pt_size = (int)(new Vector3d(Vector3d.kXAxis).transformBy(mtx0).abs() * this.m_gdx.pdSizeGet(i));
                                    }
                                    pt_size = Math.Abs(pt_size);
                                    // Half size, used for arm lengths and the box offset: size 21
                                    // gives 10, so a box spans x - 10 to x + 11.
                                    int pt_size_0 = pt_size >> 1;
                                    set_color(i, flag, pen, ref win_color, ref bkColorInv, false);
                                    int pd_mode = this.m_gdx.pdModeGet(i);
                                    // Bit 8 draws a filled square and ends the point. Bits 32 and
                                    // 64 add a circle and a square outline and combine with the
                                    // marks below.
                                    if ((pd_mode & 8) != 0)
                                    {
                                        using (SolidBrush solidBrush = new SolidBrush(pen.Color))
                                        {
                                            dc.FillRectangle(solidBrush, pt_x - pt_size_0, pt_y - pt_size_0, pt_size, pt_size);
                                        }
                                        continue;
                                    }
                                    if ((pd_mode & 32) != 0)
                                    {
                                        dc.DrawEllipse(pen, pt_x - pt_size_0, pt_y - pt_size_0, pt_size, pt_size);
                                    }
                                    if ((pd_mode & 64) != 0)
                                    {
                                        dc.DrawRectangle(pen, pt_x - pt_size_0, pt_y - pt_size_0, pt_size, pt_size);
                                    }
                                    // Bit 1 draws a diagonal cross only together with bit 2; bit 1
                                    // alone adds no mark here.
                                    if ((pd_mode & 1) != 0)
                                    {
                                        if ((pd_mode & 2) != 0)
                                        {
                                            dc.DrawLine(pen, pt_x, pt_y, pt_x - pt_size_0, pt_y - pt_size_0);
                                            dc.DrawLine(pen, pt_x, pt_y, pt_x - pt_size_0, pt_y + pt_size_0);
                                            dc.DrawLine(pen, pt_x, pt_y, pt_x + pt_size_0, pt_y - pt_size_0);
                                            dc.DrawLine(pen, pt_x, pt_y, pt_x + pt_size_0, pt_y + pt_size_0);
                                        }
                                    }
                                    else if ((pd_mode & 2) != 0)
                                    {
                                        // Bit 2 without bit 1 draws an upright plus whose arms are
                                        // half the size.
                                        dc.DrawLine(pen, pt_x, pt_y, pt_x, pt_y - pt_size_0);
                                        dc.DrawLine(pen, pt_x, pt_y, pt_x, pt_y + pt_size_0);
                                        dc.DrawLine(pen, pt_x, pt_y, pt_x + pt_size_0, pt_y);
                                        dc.DrawLine(pen, pt_x, pt_y, pt_x - pt_size_0, pt_y);
                                    }
                                    else if ((pd_mode & 4) != 0)
                                    {
                                        // Bit 4 alone draws one arm from the centre toward smaller
                                        // y.
                                        dc.DrawLine(pen, pt_x, pt_y, pt_x, pt_y - pt_size_0);
                                    }
                                    else
                                    {
                                        // With no mark bits, a three-pixel horizontal dash is
                                        // drawn through the point.
                                        dc.DrawLine(pen, pt_x - 1, pt_y, pt_x + 1, pt_y);
                                    }
                                    continue;
                                }
                                /* ---- REGION ---- */
                                case Gdx.type.T_REG:
                                    {
                                        Vertex2Array regl = null;
                                        this.m_gdx.geomGet(ref regl, i);
                                        // 19 covers bits 1, 2 and 16, which select the fill, hatch
                                        // and outline steps below; a region with none of them, or
                                        // with no flag, is skipped. flag is a local copy, so bits
                                        // cleared below affect only this paint.
                                        if (flag == null || ((flag & 19) == 0))
                                        {
                                            continue;
                                        }
                                        Matrix3d trans = this.m_gdx.mtxGet(i);
                                        if (win_mtx)
                                        {
                                            // Culling tests only the first loop of the region.
                                            VertexArray reg = regl.getVertexArray(0).transformBy(mtx_dir);
                                            Matrix3d m = (trans == null) ? new Matrix3d(mtx0) : mtx0.multiply(trans);
                                            reg.transformBy(m);
                                            Point3d min = new Point3d();
                                            Point3d max = new Point3d();
                                            if (reg.extents(ref min, ref max))
                                            {
                                                if (max.x < 0 || min.x > ClientRectangle.Width || max.y < 0 || min.y > ClientRectangle.Height)
                                                {
                                                    continue;
                                                }
                                            }
                                        }
                                        // An entry already merged into an earlier hatched region
                                        // loses its hatch bit here; its fill and outline bits
                                        // still apply.
                                        if ((flag & 2) != 0 && hatchOuterLoopIndex >= i)
                                        {
                                            flag &= ~2u;
                                        }
                                        HatchPropGdx hatch = null;
                                        System.Collections.Generic.List<double[]> pattern = null;
                                        if ((flag & 2) != 0)
                                        {
                                            hatch = hatchGdx(this.m_gdx.hatchGet(i));
                                            if (hatch != null)
                                            {
                                                // patPos is null without a cache and negative when
                                                // the pattern name is not cached yet.
                                                int? patPos = (m_patterns == null) ? (int?)null : m_patterns.IndexOfKey(hatch.pattern);
                                                bool pPos = (patPos != null && patPos >= 0);
                                                if (pPos)
                                                {
                                                    pattern = m_patterns.Values[(int)patPos];
                                                }
                                                // A cached empty line set means the pattern produced
                                                // nothing before, so hatching is skipped without
                                                // testing again.
                                                if (pPos && pattern != null && pattern.Count == 0)
                                                {
                                                    flag &= ~2u;
                                                }
                                                else
                                                {
                                                    // Otherwise cpl_gdx_pattern_test gets the entry's
                                                    // screen matrix and the cached or null line set by
                                                    // reference. When it returns false, the region is
                                                    // filled instead of hatched.
                                                    if (GdxBasics.cpl_gdx_pattern_test(hatch, (trans == null) ? new Matrix3d(mtx0) : trans.multiply(mtx0), ref pattern) == false)
                                                    {
                                                        flag &= ~2u;
                                                        flag |= 1u;
                                                    }
                                                    // A new pattern name is cached with whatever line
                                                    // set the test left, even an empty or null one.
                                                    if (pPos == false)
                                                    {
                                                        if (m_patterns == null)
                                                        {
                                                            m_patterns = new CplMap<string, System.Collections.Generic.List<double[]>>();
                                                        }
                                                        m_patterns.Add(hatch.pattern, pattern);
                                                    }
                                                }
                                            }
                                        }


                                        // Fill and hatch share mtx1, which folds in the view
                                        // direction and the entry matrix, and the pen takes the
                                        // fill colour.
                                        if ((flag & 1) != 0 || (flag & 2) != 0)
                                        {
                                            Matrix3d mtx1 = (trans == null) ? mtx0.multiply(mtx_dir) : mtx0.multiply(mtx_dir.multiply(trans));
                                            this.set_color(i, flag, pen, ref win_color, ref bkColorInv, true);
                                            if ((flag & 2) != 0)
                                            {
                                                // A following entry is merged into this hatch if it
                                                // is shown, is a hatched region with the same
                                                // pattern, angle, scale and cross, gets the same pen
                                                // colour and has the same entry matrix, and its
                                                // union with the region so far is one region. The
                                                // first entry that fails any test ends the merge.
                                                hatchOuterLoopIndex = i;
                                                for (int j = i + 1; j < this.m_gdx.lenGet(); j++)
                                                {
                                                    {
                                                        uint? nextFlag = this.m_gdx.flagGet(j);
                                                        if (nextFlag != null && ((nextFlag & 4) == 0))
                                                        {
                                                            break;
                                                        }
                                                        if (this.m_gdx.typeGet(j) != Gdx.type.T_REG || nextFlag == null || ((nextFlag & 2) == 0))
                                                        {
                                                            break;
                                                        }
                                                        HatchPropGdx nextHatch = hatchGdx(this.m_gdx.hatchGet(j));
                                                        if (nextHatch == null || hatch.pattern != nextHatch.pattern || hatch.angle != nextHatch.angle || hatch.scale != nextHatch.scale || hatch.cross != nextHatch.cross)
                                                        {
                                                            break;
                                                        }
                                                        {
                                                            // set_color is tried on the next entry; a different
                                                            // colour restores the pen and stops the merge, so a
                                                            // merged hatch keeps one colour.
                                                            Color pen_color0 = pen.Color;
                                                            this.set_color(j, nextFlag, pen, ref win_color, ref bkColorInv, true);
                                                            if (pen.Color != pen_color0)
                                                            {
                                                                pen.Color = pen_color0;
                                                                break;
                                                            }
                                                        }
                                                        // A missing matrix counts as identity, so an entry
                                                        // without one can merge with an entry whose matrix
                                                        // is identity.
                                                        Matrix3d trans1 = (trans == null) ? Matrix3d.kIdentity : trans;
                                                        Matrix3d trans2 = (this.m_gdx.mtxGet(j) == null) ? Matrix3d.kIdentity : this.m_gdx.mtxGet(j);
                                                        if (trans1.isEqualTo(trans2) == false)
                                                        {
                                                            break;
                                                        }
                                                        Vertex2Array pts = null;
                                                        this.m_gdx.geomGet(ref pts, j);
                                                        {
                                                            Vertex3Array plane_union = new Vertex3Array();
                                                            if (Main.gRegionUnion(regl, pts, ref plane_union) == false || plane_union.len() != 1)
                                                            {
                                                                break;
                                                            }
                                                            regl = plane_union.getVertex2Array(0);
                                                            // Recording j makes the main loop clear j's hatch
                                                            // bit when it gets there.
                                                            hatchOuterLoopIndex = j;
                                                        }
                                                    }
                                                }
                                            }

                                            // When part of the drawing is off screen, a
                                            // single-loop region is cut to the client rectangle
                                            // before fill or hatch, so only its visible part is
                                            // worked on.
                                            if (win_mtx && regl.len() == 1)
                                            {
                                                VertexArray reg = regl.getVertexArray(0).transformBy(mtx1);
                                                // Only regions that face the screen, with a normal
                                                // equal to the z axis after mtx1, are clipped;
                                                // others stay whole.
                                                if (reg.normal().isEqualTo(Vector3d.kZAxis))
                                                {
                                                    if (win == null)
                                                    {
                                                        win = Main.gOutline(1, Vector3d.kNull, new double[] { ClientRectangle.Width, ClientRectangle.Height });
                                                    }
                                                    {
                                                        // The region is moved to z 0 by the z of its first
                                                        // point and intersected there. The single result is
                                                        // carried back by restoring the z shift and undoing
                                                        // mtx1, so regl stays in drawing units. With no
                                                        // intersection, or more than one piece, regl stays
                                                        // unclipped.
                                                        Matrix3d mtx_trans = new Matrix3d().setToTranslation(new Vector3d(0, 0, reg.getVertex(0).p1.z));
                                                        reg.transformBy(mtx_trans.inverse());
                                                        Vertex3Array plane = new Vertex3Array();
                                                        Main.gVlOrientSet(ref reg);
                                                        if (Main.gRegionSect(new Vertex2Array(reg), new Vertex2Array(win), ref plane) && plane.len() == 1)
                                                        {
                                                            regl = plane.getVertex2Array(0).transformBy(mtx1.inverse().multiply(mtx_trans));
                                                        }
                                                    }
                                                }
                                            }
                                            GdxBasics.cpl_gdx_image_reg_split(ref regl);
                                            // Fill wins when both bits are set; hatching also
                                            // needs a non-empty line set.
                                            if ((flag & 1) != 0)
                                            {
                                                // draw_fill gets a transformed copy, which leaves
                                                // regl in drawing units.
                                                draw_fill(dc, pen, regl.getTransformedCopy(mtx1));
                                            }
                                            else if ((flag & 2) != 0 && pattern != null && pattern.Count > 0)
                                            {
                                                VertexArray vl = GdxBasics.cpl_gdx_image_reg_hatch2(regl, hatch, pattern);
                                                if (vl != null && vl.len() > 0)
                                                {
                                                    bool continuous = false;
                                                    // continuous becomes true when any pattern row has a
                                                    // 0 among its values from index 5 on. Such a hatch
                                                    // is drawn in I_UNKNOWN mode, so its short segments
                                                    // show as ticks; otherwise every segment is drawn in
                                                    // full.
                                                    for (int k = 0; k < pattern.Count && continuous == false; k++)
                                                    {
                                                        for (int n = 0; n < pattern[k].Length - 5; n++)
                                                        {
                                                            if (pattern[k][n + 5] == 0)
                                                            {
                                                                continuous = true;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                    regl = null;
                                                    {
                                                        pattern = null;
                                                    }

                                                    {
                                                        hatch = null;
                                                    }
                                                    draw_vl(dc, pen, pt_len, continuous ? vl_info.I_UNKNOWN : vl_info.I_NO_DOTS, vl, mtx1);
                                                }
                                            }
                                        }

                                        // Bit 16 outlines the region from freshly read geometry,
                                        // since regl may have been merged, clipped, split or set
                                        // to null above.
                                        if ((flag & 16) != 0)
                                        {
                                            this.m_gdx.geomGet(ref regl, i);
                                            regl.transformBy(mtx_dir);
                                            Matrix3d m = (trans == null) ? new Matrix3d(mtx0) : mtx0.multiply(trans);
                                            this.set_color(i, flag, pen, ref win_color, ref bkColorInv, false);
                                            bool pattern_line_calc = false;
                                            // Same linetype test as for polylines: a repeat
                                            // shorter than one screen pixel is dropped.
                                            double[] linetype = this.m_gdx.linetypeCalc(i, pt_depth);
                                            if (linetype != null)
                                            {
                                                if (linetype.Length > 0)
                                                {
                                                    double lt_len = 0;
                                                    for (int k = 0; k < linetype.Length; k++)
                                                    {
                                                        if (linetype[k] == pt_depth)
                                                        {
                                                            pattern_line_calc = true;
                                                        }
                                                        lt_len += Math.Abs(linetype[k]);
                                                    }
                                                    Vertex v = new Vertex(Point3d.kOrigin, new Point3d(0, lt_len));
                                                    v.transformBy(mtx_dir);
                                                    v.transformBy(m);
                                                    if (v.bulgLen() < 1)
                                                    {
                                                        linetype = null;
                                                    }
                                                }
                                            }
                                            uint? l_thickn = m_gdx.l_thicknGet(i);
                                            bool l_thickn_set = l_thickn != null && l_thickn != 1;
                                            if (l_thickn_set)
                                            {
                                                pen.Width = l_thickn.Value;
                                            }
                                            // Each loop is measured, split and drawn on its own;
                                            // without a linetype, a loop is drawn as a closed
                                            // polygon.
                                            for (int j = 0; j < regl.len(); j++)
                                            {
                                                VertexArray vl = regl.getVertexArray(j);
                                                if (linetype!=null)
                                                {
                                                    GdxBasics.cpl_gdx_image_vl_measure(ref vl, linetype);
                                                }
                                                GdxBasics.cpl_gdx_image_vl_split(ref vl);
                                                draw_vl(dc, pen, pt_len, linetype == null ? vl_info.I_CLOSED : (pattern_line_calc ? vl_info.I_UNKNOWN : vl_info.I_NO_DOTS), vl, m);
                                            }
                                            if (l_thickn_set)
                                            {
                                                pen.Width = 1;
                                            }
                                        }
                                        continue;
                                    }
                                /* ---- TEXT ---- */
                                case Gdx.type.T_TXT:
                                    {
                                        Vertex3Array pln = null;
                                        this.m_gdx.geomGet(ref pln, i);
                                        Matrix3d trans = this.m_gdx.mtxGet(i);
                                        // m applies the entry matrix, then the view direction,
                                        // then mtx0, and pln is transformed in place by it.
                                        Matrix3d m = (trans == null) ? new Matrix3d(mtx0).multiply(mtx_dir) : mtx0.multiply(mtx_dir.multiply(trans));
                                        trans = null;
                                        pln.transformBy(m);
                                        this.set_color(i, flag, pen, ref win_color, ref bkColorInv, false);
                                        // Every region whose first loop is closed is filled first,
                                        // then every loop is outlined, so the outlines lie on top
                                        // of the fills; both use the same pen colour.
                                        for (int j = 0; j < pln.len(); j++)
                                        {
                                            Vertex2Array reg = pln.getVertex2Array(j);
                                            if (reg.getVertexArray(0).isClosed())
                                            {
                                                draw_fill(dc, pen, reg);
                                            }
                                        }
                                        for (int j = 0; j < pln.len(); j++)
                                        {
                                            Vertex2Array reg = pln.getVertex2Array(j);
                                            for (int k = 0; k < reg.len(); k++)
                                            {
                                                // mtx is null because pln was already transformed to
                                                // the screen above.
                                                draw_vl(dc, pen, pt_len, vl_info.I_CLOSED, reg.getVertexArray(k), null);
                                            }
                                        }
                                        continue;
                                    }
                                /* ---- PICTURE-FRAME ---- */
                                case Gdx.type.T_PIC:
                                    {
                                        // A picture fills the rectangle from the first vertex's p1
                                        // to the p2 of vertex -1, or the whole client area when
                                        // there is no geometry or bit 32 is set; an empty vertex
                                        // list draws nothing.
                                        VertexArray pts = new VertexArray();
                                        this.m_gdx.geomGet(ref pts, i);


                                        Point3d pt1 = new Point3d();
                                        Point3d pt2;
                                        if (pts == null || (flag != null && ((flag & 32) > 0)))
                                        {
                                            pt2 = new Point3d();
                                            pt2.@set(this.ClientRectangle.Width, this.ClientRectangle.Height);
                                        }
                                        else
                                        {
                                            if (pts.len() == 0)
                                            {
                                                continue;
                                            }
                                            pt1 = pts.getVertex(0).p1;
                                            pt2 = pts.getVertex(-1).p2;
                                        }
                                        // Width and height are the truncated differences of the
                                        // two corners.
                                        Rectangle rect = new Rectangle((int)pt1.x, (int)pt1.y, (int)(pt2.x - pt1.x), (int)(pt2.y - pt1.y));
                                        // A picture name is looked up in order: the project
                                        // resources, then a file found by cpl_file_find, then an
                                        // icon stored with the Control type. The last lookup
                                        // swallows its exception and leaves no icon.
                                        String picture = this.m_gdx.txtGet(i);
                                        uint pd_mode = (uint)this.m_gdx.pdModeGet(i);
                                        if (picture != null && picture.Length > 0)
                                        {
                                            String ph = "";
                                            Icon picIcon = null;
                                            Bitmap picBitmap = null;
                                            object obj = (new ResourceManager(typeof(QuavaNorSharp.Properties.Resources))).GetObject(picture);
                                            if (obj != null)
                                            {
                                                picBitmap = (Bitmap)obj;
                                            }
                                            else if (Main.cpl_file_find(picture, ref ph))
                                            {
                                                // Only a path longer than four characters is read.
                                                // It is lower-cased so the .ico or .bmp test ignores
                                                // case; other endings load nothing.
                                                if (ph.Length > 4)
                                                {
                                                    ph = ph.ToLower();
                                                    if (ph.EndsWith(".ico"))
                                                    {
                                                        picIcon = new System.Drawing.Icon(ph);
                                                    }
                                                    else if (ph.EndsWith(".bmp"))
                                                    {
                                                        picBitmap = new System.Drawing.Bitmap(ph);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                try
                                                {
                                                    picIcon = new Icon(typeof(Control), picture);
                                                }
                                                catch (Exception)
                                                {
                                                }
                                            }

                                            if (picBitmap != null)
                                            {
                                                // A bitmap is drawn through an icon made from its
                                                // handle, so both kinds go through one DrawIcon call
                                                // that scales into rect.
                                                picIcon = Icon.FromHandle(picBitmap.GetHicon());
                                            }
                                            if (picIcon != null)
                                            {
                                                dc.DrawIcon(picIcon, rect);
                                                // An icon made from a handle does not own it, so
                                                // the one GetHicon made is destroyed here.
                                                if (picBitmap != null)
                                                {
                                                    QuavaNorSharp.Views.Helpers.SystemShellIcons.DestroyIcon(picIcon.Handle);
                                                }
                                                picIcon.Dispose();
                                            }
                                            if (picBitmap != null)
                                            {
                                                picBitmap.Dispose();
                                            }
                                        }

                                        else if (pd_mode == 0x7f00) // IDI_APPLICATION
                                        {
                                            // An empty name falls through to pd_mode, which picks
                                            // a stock system icon; any other value draws nothing.
                                            dc.DrawIcon(SystemIcons.Application, rect);
                                        }
                                        else if (pd_mode == 0x7f01) // IDI_ERROR
                                        {
                                            dc.DrawIcon(SystemIcons.Error, rect);
                                        }
                                        else if (pd_mode == 0x7f02) // IDI_QUESTION
                                        {
                                            dc.DrawIcon(SystemIcons.Question, rect);
                                        }
                                        else if (pd_mode == 0x7f03) // IDI_WARNING
                                        {
                                            dc.DrawIcon(SystemIcons.Exclamation, rect);
                                        }
                                        else if (pd_mode == 0x7f04) // IDI_ASTERISK
                                        {
                                            dc.DrawIcon(SystemIcons.Asterisk, rect);
                                        }
                                        else if (pd_mode == 0x7f05) // IDI_WINLOGO
                                        {
                                            dc.DrawIcon(SystemIcons.WinLogo, rect);
                                        }
                                        else if (pd_mode == 0x7f06) // IDI_SHIELD
                                        {
                                            dc.DrawIcon(SystemIcons.Shield, rect);
                                        }
                                        continue;
                                    }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Sets the pen colour for entry k from its flag. The by-block mode uses the entry's own
        /// colour, or its fill colour when fcolor is true. Other modes look up the Gdx colour
        /// table, and the inverse mode uses bkColorInv. bkColor and bkColorInv are only read.
        /// </summary>
        void set_color(int k, uint? flag, Pen pen, ref Color bkColor, ref Color bkColorInv, bool fcolor)
        {
            Gdx.color clr = GdxBasics.color_index(flag);
            if (clr == Gdx.color.CMODE_BYBLOCK)
            {
                Cpl_Net.Color color = fcolor ? this.m_gdx.fcolorRef(k) : this.m_gdx.colorRef(k);
                if (color == null)
                {
                    // A missing colour is replaced by a default Color before its index is checked.
                    color = new Cpl_Net.Color();
                }
                // Index -1 on an entry's own colour is handled as inverse.
                if (color.colorIndex() == -1)
                {
                    clr = Gdx.color.CMODE_INVERSE;
                }
                else
                {
                    pen.Color = color.asColor();
                }
            }
            else if (clr != Gdx.color.CMODE_INVERSE)
            {
                Cpl_Net.Color c = new Cpl_Net.Color();
                this.m_gdx.colorTabRef(ref c, clr);
                pen.Color = c.asColor();
            }

            // A pen that would match the background is swapped for its inverse, so the entry stays
            // visible. With m_transparent the background is Color.Transparent, so only a pen equal
            // to it is swapped.
            if (clr == Gdx.color.CMODE_INVERSE || bkColor == pen.Color)
            {
                pen.Color = bkColorInv;
            }
        }

        /// <summary>
        /// Draws the line set that cpl_gdx_image_reg_fill derives from regl, one straight line from
        /// p1 to p2 per vertex, with coordinates truncated to pixels. regl must already be in
        /// screen coordinates, as both callers pass it.
        /// </summary>
        static void draw_fill(Graphics dc, Pen pen, Vertex2Array regl)
        {
            regl = GdxBasics.cpl_gdx_image_reg_fill(regl);
            for (int j = 0; j < regl.len(); j++)
            {
                VertexArray vl = regl.getVertexArray(j);
                for (int k = 0; k < vl.len(); k++)
                {
                    Vertex v = vl.getVertex(k);
                    dc.DrawLine(pen, (int)v.p1.x, (int)v.p1.y, (int)v.p2.x, (int)v.p2.y);
                }
            }
        }

        /// <summary>
        /// vl is transformed in place when mtx is given, so callers must not reuse it afterwards.
        /// In I_UNKNOWN mode, segments shorter than pt_len, measured before the transform, are
        /// drawn as a one-pixel tick along their larger axis instead of the full line.
        /// </summary>
        /// <summary>
        /// The kernel's hatch of an entry as HatchPropGdx; null stays null.
        /// </summary>
        static HatchPropGdx hatchGdx(HatchProp hp)
        {
            if (hp == null)
            {
                return null;
            }
            HatchPropGdx h = new HatchPropGdx();
            h.FromInterface(hp);
            return h;
        }

        /// <summary>
        /// The closed and continuous modes join the point list from vl.pts() into one GDI+ call;
        /// the other two modes draw each vertex as its own straight line from p1 to p2.
        /// </summary>
        static void draw_vl(Graphics dc, Pen pen, double pt_len, vl_info info, VertexArray vl, Matrix3d mtx)
        {
            if (info == vl_info.I_CLOSED || info == vl_info.I_CONTINUOUS)
            {
                if (mtx != null)
                {
                    vl.transformBy(mtx);
                }
                Point3dArray pts = vl.pts();
                // An empty point list draws nothing.
                if (pts.len() == 0)
                {
                    return;
                }
                Point[] p = new System.Drawing.Point[pts.len()];
                for (int j = 0; j < pts.len(); j++)
                {
                    Point3d p3d = pts.getPt(j);
                    p[j].X = (int)p3d.x;
                    p[j].Y = (int)p3d.y;
                }
                // DrawPolygon closes the outline back to the first point; DrawLines leaves it
                // open.
                if (info == vl_info.I_CLOSED)
                {
                    dc.DrawPolygon(pen, p);
                }
                else
                {
                    dc.DrawLines(pen, p);
                }
            }
            else
            {
                bool a0 = info == vl_info.I_UNKNOWN;
                for (int j = 0; j < vl.len(); j++)
                {
                    Vertex v = vl.getVertex(j);
                    // If pt_len were 0.5, a segment 0.2 long would become a tick. After the
                    // transform, the tick runs one pixel right from p1 when the segment spans more
                    // x than y, otherwise one pixel down.
                    if (a0 && v.p1.distanceTo(v.p2) < pt_len)
                    {
                        if (mtx != null)
                        {
                            v.transformBy(mtx);
                        }
                        if (Math.Abs(v.p2.x - v.p1.x) > Math.Abs(v.p2.y - v.p1.y))
                        {
                            dc.DrawLine(pen, (int)v.p1.x, (int)v.p1.y, (int)v.p1.x + 1, (int)v.p1.y);
                        }
                        else
                        {
                            dc.DrawLine(pen, (int)v.p1.x, (int)v.p1.y, (int)v.p1.x, (int)v.p1.y + 1);
                        }
                    }
                    else
                    {
                        if (mtx != null)
                        {
                            v.transformBy(mtx);
                        }
                        dc.DrawLine(pen, (int)v.p1.x, (int)v.p1.y, (int)v.p2.x, (int)v.p2.y);
                    }
                }
            }
        }

        /// <summary>
        /// Built by CreateContextMenu; null until the first right press.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem2;

        /// <summary>
        /// Builds a two-item menu, whole-drawing zoom and the ToolStripMenuItem2_Clipb handler, and
        /// installs it as the control's ContextMenuStrip; calling it again replaces the menu.
        /// </summary>
        public void CreateContextMenu()
        {
            contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip();

            ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            ToolStripMenuItem1.Size = new System.Drawing.Size(136, 22);
            // Item texts come from Main.msgGet by message key, with a literal text passed as the
            // second argument.
            ToolStripMenuItem1.Text = Cpl_Net.Main.msgGet("ATH_ES_0004", "Zoom alles");
            ToolStripMenuItem1.Click += new System.EventHandler(ToolStripMenuItem1_ZoomExt);

            ToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            ToolStripMenuItem2.Size = new System.Drawing.Size(136, 22);
            ToolStripMenuItem2.Text = Cpl_Net.Main.msgGet("ATH_MFC_MAT_022", "Zwischenablage");
            ToolStripMenuItem2.Click += new System.EventHandler(ToolStripMenuItem2_Clipb);

            // contextMenuStrip1
            contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { ToolStripMenuItem1, ToolStripMenuItem2 });
            contextMenuStrip1.Size = new System.Drawing.Size(137, 98);

            // Once ContextMenuStrip is set, the right-press handler no longer calls this method.
            ContextMenuStrip = contextMenuStrip1;
        }

        void ToolStripMenuItem1_ZoomExt(object sender, System.EventArgs e)
        {
            zoomExtents();
        }

        /// <summary>
        /// Packs the view extents, the zoom matrix and the display list into a GdxInterface and
        /// passes it, with the client height and width, to Main.refreshWmf. Without a Gdx or with
        /// an empty list, the interface is passed without data.
        /// </summary>
        void ToolStripMenuItem2_Clipb(object sender, System.EventArgs e)
        {
            Cpl_Net.GdxInterface gIntf = new Cpl_Net.GdxInterface();
            if (m_gdx != null && m_gdx.lenGet() > 0)
            {
                Point3d min = new Point3d();
                Point3d max = new Point3d();
                this.m_gdx.extMaxViewGet(ref min, ref max);
                gIntf.setData(min, max, m_gdx.zoomMtxGet());
                gIntf.setDisplayList(m_gdx.getDisplayList());
            }
            Cpl_Net.Main.refreshWmf(gIntf, null, this.ClientRectangle.Height, this.ClientRectangle.Width);
        }

        /// <summary>
        /// Hides Control.Enabled: reading it returns Visible, and writing it shows or hides the
        /// control instead of enabling it.
        /// </summary>
        public new bool Enabled
        {
            get
            {
                return this.Visible;
            }
            set
            {
                if (value == false)
                {
                    // Before hiding, an empty GroupBox with the same location, size, minimum size
                    // and four-side anchoring is added to the parent, so a frame stays where the
                    // image was. Without a parent, the box is created but never shown.
                    GroupBox g = new GroupBox();
                    g.Location = new System.Drawing.Point(Location.X, Location.Y);
                    g.Size = new System.Drawing.Size(Size.Width, Size.Height);
                    g.Text = "";
                    g.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                    g.MinimumSize = new System.Drawing.Size(MinimumSize.Width, MinimumSize.Height);
                    Control c = null;
                    c = this.Parent;
                    if (c != null)
                    {
                        c.Controls.Add(g);
                    }
                    Visible = false;
                }
                else
                {
                    Visible = true;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        private IContainer components;

        /// <summary>
        /// Sets the starting colour and cursor and attaches every event handler, inside a BeginInit
        /// and EndInit pair with layout suspended.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            this.SuspendLayout();
            // DisplayImage
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.DisplayImage_MouseWheel);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.DisplayImage_MouseMove);
            this.GotFocus += new System.EventHandler(this.DisplayImage_GotFocus);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DisplayImage_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DisplayImage_MouseUp);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.DisplayImage_Paint);
            this.LostFocus += new System.EventHandler(this.DisplayImage_LostFocus);
            this.SizeChanged += new System.EventHandler(this.DisplayImage_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
            this.ResumeLayout(false);
        }
        /// <summary>
        /// Drawing modes for draw_vl: I_CLOSED draws one polygon, I_CONTINUOUS one open polyline,
        /// I_NO_DOTS each vertex as its own line, and I_UNKNOWN does the same but draws segments
        /// shorter than pt_len as ticks.
        /// </summary>
        private enum vl_info { I_UNKNOWN, I_NO_DOTS, I_CONTINUOUS, I_CLOSED };
        #endregion
    }
}
