// Stand-in for the kernel's graphics (Gdx display lists drawn by the native core) and its colour and
// hatch types. A Gdx here records what is drawn into it (type, flag, geometry, colour, matrix,
// line type) so callers can read it back, take extents or pass it on; nothing is rendered.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cpl_Net
{
    /// <summary>One drawn item of a display list.</summary>
    public class GdxItem
    {
        public Gdx.type type;
        public uint flag;
        public object geom;
        public Color color;
        public Matrix3d mtx;
        public double[] linetype;
        public double ltscale = 1.0;
        public string text;
        public HatchProp hatch;
        public Color fcolor;
        public double pdSize;
        public int pdMode;
        public int[] ids;
        public uint thickness;
    }

    public class Gdx
    {
        /// <summary>Colour modes kept in bits 8..11 of an item's flag. Each spelling is one value.</summary>
        public enum color
        {
            STD = 0, kItem = 0,
            SEL = 1, active = 1,
            SEL_1 = 2, active2 = 2,
            SEL_2 = 3, hotrack = 3,
            SEL_3 = 4, symbol = 4,
            FURN = 5,
            RED = 6, eRED = 6, kRed = 6, red = 6, Red = 6,
            YELLOW = 7, eYELLOW = 7, COLOR_YELLOW = 7, yellow = 7,
            GREEN = 8, eGREEN = 8, COLOR_GREEN = 8, kGreen = 8, green = 8,
            CYAN = 9, eCYAN = 9, kCyan = 9,
            BLUE = 10, eBLUE = 10, kBlue = 10,
            WHITE = 11, COLOR_WHITE = 11,
            BLACK = 12, kBlack = 12,
            COLOR_GRAY = 13, grey_6 = 13, gray = 13, kCoord = 13,
            CMODE_BYBLOCK = 14,
            CMODE_INVERSE = 15,
        }

        public enum type { T_VL = 0, T_REG = 1, T_PT = 2, T_TXT = 3, T_PIC = 4 }

        /// <summary>Bits of an item's flag below the colour mode.</summary>
        [Flags]
        public enum flag : uint { UNSELECTABLE = 0x1000 }

        readonly List<GdxItem> items = new List<GdxItem>();
        Matrix3d viewMtx = new Matrix3d();
        Matrix3d zoomMtx = new Matrix3d();

        public Gdx() { }

        public List<GdxItem> getDisplayList() { return items; }

        public bool AddDisplayList(GdxInterface gi) { return AddDisplayList(gi, false); }
        /// <summary>Appends the items of gi (or replaces the list with them when replace is set); false when gi holds none.</summary>
        public bool AddDisplayList(GdxInterface gi, bool replace)
        {
            if (replace) items.Clear();
            if (gi == null || gi.getDisplayList().Count == 0) return false;
            items.AddRange(gi.getDisplayList());
            return true;
        }
        public bool AddDisplayList(Gdx g) { if (g == null || g.items.Count == 0) return false; items.AddRange(g.items); return true; }

        public void clear() { items.Clear(); }
        public int lenGet() { return items.Count; }
        public void displListSort() { items.Sort((a, b) => ((int)a.type).CompareTo((int)b.type)); }
        public void reduceMemory() { items.TrimExcess(); }

        GdxItem add(Gdx.type t, int[] ids, uint flag, object geom, Color col, Matrix3d mtx)
        {
            GdxItem it = new GdxItem { type = t, ids = ids, flag = flag, geom = geom, color = col == null ? null : new Color(col), mtx = mtx == null ? null : new Matrix3d(mtx) };
            items.Add(it);
            return it;
        }

        public bool imageVl(int[] ids, uint flag, VertexArray vl) { return imageVl(ids, flag, vl, null, null, null, 1.0); }
        public bool imageVl(int[] ids, uint flag, VertexArray vl, Color col) { return imageVl(ids, flag, vl, col, null, null, 1.0); }
        public bool imageVl(int[] ids, uint flag, VertexArray vl, Color col, Matrix3d mtx) { return imageVl(ids, flag, vl, col, mtx, null, 1.0); }
        public bool imageVl(int[] ids, uint flag, VertexArray vl, Color col, Matrix3d mtx, double[] lt) { return imageVl(ids, flag, vl, col, mtx, lt, 1.0); }
        public bool imageVl(int[] ids, uint flag, VertexArray vl, Color col, Matrix3d mtx, double[] lt, double? ltscale) { return imageVl(ids, flag, vl, col, mtx, lt, ltscale, 0); }
        /// <summary>A chain with colour, matrix, line type, line type scale and line thickness.</summary>
        public bool imageVl(int[] ids, uint? flag, VertexArray vl, Color col, Matrix3d mtx, double[] lt, double? ltscale, int? thickness)
        {
            if (vl == null) return false;
            GdxItem it = add(type.T_VL, ids, flag ?? 0u, new VertexArray(vl), col, mtx);
            it.linetype = lt; it.ltscale = ltscale ?? 1.0; it.thickness = (uint)Math.Max(0, thickness ?? 0);
            return true;
        }
        public bool imageVl(int[] ids, uint? flag, VertexArray vl) { return imageVl(ids, flag ?? 0u, vl); }
        public bool imageVl(int[] ids, int flag, VertexArray vl, Color col) { return imageVl(ids, (uint)flag, vl, col); }
        public bool imageVl(int[] ids, int flag, VertexArray vl, Color col, Matrix3d mtx, double[] lt) { return imageVl(ids, (uint)flag, vl, col, mtx, lt); }
        public bool imageVl(int[] ids, int flag, VertexArray vl, Color col, Matrix3d mtx, double[] lt, double? ltscale) { return imageVl(ids, (uint)flag, vl, col, mtx, lt, ltscale); }

        public bool imageReg(int[] ids, uint flag, Vertex2Array reg) { return imageReg(ids, flag, reg, null, null, null, 1.0, 0, null, null); }
        public bool imageReg(int[] ids, uint flag, Vertex2Array reg, Color col) { return imageReg(ids, flag, reg, col, null, null, 1.0, 0, null, null); }
        public bool imageReg(int[] ids, uint flag, Vertex2Array reg, Color col, Matrix3d mtx) { return imageReg(ids, flag, reg, col, mtx, null, 1.0, 0, null, null); }
        public bool imageReg(int[] ids, uint flag, Vertex2Array reg, Color col, Matrix3d mtx, double[] lt, double? ltscale) { return imageReg(ids, flag, reg, col, mtx, lt, ltscale, 0, null, null); }
        /// <summary>A region with outline colour col, line type, outline thickness, fill colour and hatch.</summary>
        public bool imageReg(int[] ids, uint flag, Vertex2Array reg, Color col, Matrix3d mtx, double[] lt, double? ltscale, int? thickness, Color fcol, HatchProp hatch)
        {
            if (reg == null) return false;
            GdxItem it = add(type.T_REG, ids, flag, new Vertex2Array(reg), col, mtx);
            it.linetype = lt; it.ltscale = ltscale ?? 1.0; it.thickness = (uint)Math.Max(0, thickness ?? 0); it.fcolor = fcol; it.hatch = hatch;
            return true;
        }

        public bool imagePt(int[] ids, uint flag) { return imagePt(ids, flag, new Point3d(), null, null, 0, 0); }
        public bool imagePt(int[] ids, uint flag, Point3d p) { return imagePt(ids, flag, p, null, null, 0, 0); }
        public bool imagePt(int[] ids, uint flag, Point3d p, Color col) { return imagePt(ids, flag, p, col, null, 0, 0); }
        public bool imagePt(int[] ids, uint flag, Point3d p, Color col, Matrix3d mtx) { return imagePt(ids, flag, p, col, mtx, 0, 0); }
        /// <summary>A point symbol of size pdSize (negative: percent of the view) and mode pdMode.</summary>
        public bool imagePt(int[] ids, uint flag, Point3d p, Color col, Matrix3d mtx, double pdSize, int pdMode)
        {
            if (p == null) return false;
            GdxItem it = add(type.T_PT, ids, flag, new Point3d(p), col, mtx);
            it.pdSize = pdSize; it.pdMode = pdMode;
            return true;
        }

        /// <summary>A text given as data (TXT the string, P the insertion point, H the height, …).</summary>
        public bool imageTxt(int[] ids, uint flag, DataItem txt, Color col, Matrix3d mtx)
        {
            if (txt == null) return false;
            GdxItem it = add(type.T_TXT, ids, flag, txt, col, mtx);
            string s = null;
            if (txt.get("TXT", ref s)) it.text = s;
            return true;
        }
        public bool imageTxt(int[] ids, int flag, DataItem txt, Color col, Matrix3d mtx) { return imageTxt(ids, (uint)flag, txt, col, mtx); }

        GdxItem at(int i) { return i >= 0 && i < items.Count ? items[i] : null; }

        public Gdx.type typeGet(int i) { return at(i).type; }
        public uint flagGet(int i) { return at(i).flag; }
        public HatchProp hatchGet(int i) { return at(i).hatch; }
        public string txtGet(int i) { return at(i).text; }
        public Matrix3d mtxGet(int i) { return at(i)?.mtx; }
        public int pdModeGet(int i) { return at(i).pdMode; }
        public double pdSizeGet(int i) { return at(i).pdSize; }
        public uint l_thicknGet(int i) { return at(i).thickness; }
        /// <summary>The colour given with item i (null when it was drawn without one).</summary>
        public Color colorRef(int i) { GdxItem it = at(i); return it?.color == null ? null : new Color(it.color); }
        /// <summary>The fill colour of item i (its colour when it has no fill colour).</summary>
        public Color fcolorRef(int i) { GdxItem it = at(i); return it?.fcolor != null ? new Color(it.fcolor) : colorRef(i); }

        /// <summary>The colour the table gives a colour mode.</summary>
        public bool colorTabRef(ref Color col, Gdx.color mode)
        {
            int idx;
            switch (mode)
            {
                case color.SEL: case color.SEL_1: idx = 1; break;
                case color.SEL_2: idx = 30; break;
                case color.SEL_3: idx = 140; break;
                case color.FURN: idx = 8; break;
                case color.RED: idx = 1; break;
                case color.YELLOW: idx = 2; break;
                case color.GREEN: idx = 3; break;
                case color.CYAN: idx = 4; break;
                case color.BLUE: idx = 5; break;
                case color.WHITE: idx = 7; break;
                case color.BLACK: idx = 250; break;
                case color.COLOR_GRAY: idx = 253; break;
                default: idx = 7; break;
            }
            col = new Color().setColorIndex(idx);
            return true;
        }
        Color backColor;
        /// <summary>The background colour the list is shown on (index 0 until one is set).</summary>
        public Color backColorGet() { return backColor == null ? new Color().setColorIndex(0) : new Color(backColor); }
        public void backColorSet(Color col) { backColor = col == null ? null : new Color(col); }

        /// <summary>The line type pattern of item i scaled by scale (null for a continuous line).</summary>
        public double[] linetypeCalc(int i, double scale)
        {
            GdxItem it = at(i);
            if (it?.linetype == null) return null;
            return it.linetype.Select(d => d * it.ltscale * scale).ToArray();
        }

        /// <summary>The chain of item i; for a point or text a zero-length vertex at its anchor.</summary>
        public bool geomGet(ref VertexArray vl, int i)
        {
            GdxItem it = at(i);
            if (it?.geom is VertexArray g) { vl = new VertexArray(g); return true; }
            Point3d p = anchor(it);
            if (p == null) return false;
            vl = new VertexArray(new Vertex(p, p));
            return true;
        }
        public bool geomGet(ref Vertex2Array vll, int i)
        {
            GdxItem it = at(i);
            if (it?.geom is Vertex2Array r) { vll = new Vertex2Array(r); return true; }
            if (it?.geom is VertexArray v) { vll = new Vertex2Array(v); return true; }
            return false;
        }
        /// <summary>Regions of item i; for a text one box per character (height H, width 0.8 H) from its
        /// insertion point P along the angle W.</summary>
        public bool geomGet(ref Vertex3Array v3, int i)
        {
            GdxItem it = at(i);
            if (it?.type == type.T_TXT && it.geom is DataItem d)
            {
                Point3d p = anchor(it) ?? new Point3d();
                double h = 1.0, w = 0.0;
                d.get("H", ref h); d.get("W", ref w);
                Vertex3Array r = new Vertex3Array();
                string t = it.text ?? "";
                for (int k = 0; k < t.Length; k++)
                {
                    if (char.IsWhiteSpace(t[k])) continue;
                    VertexArray box = Main.gOutline(1, new Vector3d(k * h, 0), new[] { 0.8 * h, h });
                    box.transformBy(new Matrix3d().setToSRM(new Point3d(1, 1, 1), w, p.asVector()));
                    r.append(new Vertex2Array(box));
                }
                v3 = r;
                return true;
            }
            Vertex2Array reg = null;
            if (!geomGet(ref reg, i)) return false;
            v3 = new Vertex3Array(reg);
            return true;
        }
        public bool geomGet(ref Point3d p, int i) { Point3d a = anchor(at(i)); if (a == null) return false; p = a; return true; }

        static Point3d anchor(GdxItem it)
        {
            if (it?.geom is Point3d g) return new Point3d(g);
            Point3d p = null;
            if (it?.geom is DataItem d && d.get("P", ref p)) return p;
            if (it?.geom is DataItem) return new Point3d();
            return null;
        }

        /// <summary>Extents of everything drawn (items' matrices applied); false for an empty list.</summary>
        public bool extmaxGet(ref Point3d min, ref Point3d max) { return extents(null, ref min, ref max); }
        /// <summary>Extents in view coordinates (view matrix applied).</summary>
        public bool extMaxViewGet(ref Point3d min, ref Point3d max) { return extents(viewMtx, ref min, ref max); }

        bool extents(Matrix3d view, ref Point3d min, ref Point3d max)
        {
            Point3dArray pts = new Point3dArray();
            foreach (GdxItem it in items)
            {
                Matrix3d m = it.mtx == null ? (view ?? new Matrix3d()) : (view == null ? it.mtx : view.multiply(it.mtx));
                IEnumerable<VertexArray> vls = it.geom is VertexArray v ? new[] { v } : it.geom is Vertex2Array r ? (IEnumerable<VertexArray>)r : new VertexArray[0];
                foreach (VertexArray vl in vls) { Point3d a = null, b = null; if (vl.getTransformedCopy(m).extents(ref a, ref b)) { pts.append(a); pts.append(b); } }
                if (it.geom is Point3d p) pts.append(p.getTransformedCopy(m));
            }
            if (pts.len() == 0) return false;
            System.Collections.ArrayList e = Main.gPlExtmax(pts);
            min = (Point3d)e[0]; max = (Point3d)e[1];
            return true;
        }

        public Matrix3d viewMtxGet() { return new Matrix3d(viewMtx); }
        public void viewMtxSet(Matrix3d m) { viewMtx = new Matrix3d(m); }
        public Matrix3d zoomMtxGet() { return new Matrix3d(zoomMtx); }
        public void zoomMtxSet(Matrix3d m) { zoomMtx = new Matrix3d(m); }
        Matrix3d projMtx = new Matrix3d();
        /// <summary>The projection of the view direction.</summary>
        public Matrix3d projMtxGet() { return new Matrix3d(projMtx); }
        /// <summary>The rotation part of the view matrix.</summary>
        public Matrix3d viewDirectionMtxGet() { return new Matrix3d(viewMtx).setTranslation(new Vector3d()); }
    }

    /// <summary>The kernel's graphic attribute constants: colour modes (the same values as Gdx.color)
    /// and the mask of the colour bits in an item's flag.</summary>
    public static class CplGdk
    {
        public enum gdx_attr_color : uint { kRED = 6, kYELLOW = 7, kGREEN = 8, kBLUE = 10, kWHITE = 11 }
        public enum gdx_attr_mask : uint { kCOLOR = 0x00000F00 }
        /// <summary>Flag bits that switch a drawing style on (kHATCH_3638: hatch the chain's inside).</summary>
        public enum gcJmp : uint { kHATCH_3638 = 0x00002000 }
    }

    /// <summary>Point display modes (pdMode of Gdx.imagePt) beyond the host's PDMODE: a filled circle.</summary>
    public enum cplGrxConst { kCircleFilled = 128 }

    /// <summary>A display list handed between the kernel and the dialogs' image controls.</summary>
    public class GdxInterface
    {
        List<GdxItem> list = new List<GdxItem>();
        public Point3d extMin;
        public Point3d extMax;

        public GdxInterface() { }
        public void setDisplayList(List<GdxItem> l) { list = l == null ? new List<GdxItem>() : new List<GdxItem>(l); }
        public List<GdxItem> getDisplayList() { return list; }
        /// <summary>Keeps the extents with the list.</summary>
        public void setData(Point3d min, Point3d max, object data) { extMin = min; extMax = max; }
    }

    /// <summary>An entity colour: an index (0 by block, 256 by layer, 1..255 the host's palette) or a true colour.</summary>
    public class Color
    {
        int index = 256;
        int? rgb;

        public Color() { }
        public Color(Color c) { if (c != null) { index = c.index; rgb = c.rgb; } }
        public Color(int colorIndex) { index = colorIndex; }

        public Color setColorIndex(int i) { index = i; rgb = null; return this; }
        /// <summary>Sets a colour index (1..255) or, above 256, a 0xRRGGBB true colour.</summary>
        public Color setColor(int c) { if (c > 256) { rgb = c & 0xFFFFFF; index = nearestIndex(rgb.Value); } else setColorIndex(c); return this; }
        /// <summary>Sets an OLE colour (0x00BBGGRR).</summary>
        public Color setOleColor(int ole) { return setRgb(ole & 0xFF, (ole >> 8) & 0xFF, (ole >> 16) & 0xFF); }
        public Color setRgb(int r, int g, int b) { rgb = (r << 16) | (g << 8) | b; index = nearestIndex(rgb.Value); return this; }
        public int colorIndex() { return index; }
        /// <summary>The colour as 0xRRGGBB.</summary>
        public int color() { return rgb ?? paletteRgb(index); }
        public bool isByBlock() { return rgb == null && index == 0; }
        public bool isByLayer() { return rgb == null && index == 256; }
        public byte Red { get { return (byte)(color() >> 16); } set { setRgb(value, Green, Blue); } }
        public byte Green { get { return (byte)(color() >> 8); } set { setRgb(Red, value, Blue); } }
        public byte Blue { get { return (byte)color(); } set { setRgb(Red, Green, value); } }
        public System.Drawing.Color asColor() { int c = color(); return System.Drawing.Color.FromArgb((c >> 16) & 0xFF, (c >> 8) & 0xFF, c & 0xFF); }
        /// <summary>The complementary colour.</summary>
        public Color invert() { return setRgb(255 - Red, 255 - Green, 255 - Blue); }

        static readonly int[] basic = { 0x000000, 0xFF0000, 0xFFFF00, 0x00FF00, 0x00FFFF, 0x0000FF, 0xFF00FF, 0xFFFFFF, 0x808080, 0xC0C0C0 };

        /// <summary>RGB of a palette index: 1..9 the basic colours, 10..249 hue rings, 250..255 greys.</summary>
        internal static int paletteRgb(int i)
        {
            if (i <= 0 || i >= 256) return 0xFFFFFF;
            if (i < 10) return basic[i];
            if (i >= 250) { int g = 51 + (i - 250) * 40; return (g << 16) | (g << 8) | g; }
            double hue = ((i / 10) - 1) * 15.0;
            int k = i % 10;
            double v = new[] { 1.0, 1.0, 0.8, 0.8, 0.6, 0.6, 0.5, 0.5, 0.3, 0.3 }[k];
            double s = k % 2 == 0 ? 1.0 : 0.5;
            double c = v * s, x = c * (1 - Math.Abs(hue / 60 % 2 - 1)), m = v - c;
            double r = 0, g2 = 0, b = 0;
            if (hue < 60) { r = c; g2 = x; } else if (hue < 120) { r = x; g2 = c; } else if (hue < 180) { g2 = c; b = x; }
            else if (hue < 240) { g2 = x; b = c; } else if (hue < 300) { r = x; b = c; } else { r = c; b = x; }
            return ((int)((r + m) * 255) << 16) | ((int)((g2 + m) * 255) << 8) | (int)((b + m) * 255);
        }

        static int nearestIndex(int rgb)
        {
            int best = 7; long bd = long.MaxValue;
            for (int i = 1; i < 256; i++)
            {
                int p = paletteRgb(i);
                long dr = ((p >> 16) & 0xFF) - ((rgb >> 16) & 0xFF), dg = ((p >> 8) & 0xFF) - ((rgb >> 8) & 0xFF), db = (p & 0xFF) - (rgb & 0xFF);
                long d = dr * dr + dg * dg + db * db;
                if (d < bd) { bd = d; best = i; }
            }
            return best;
        }
    }

    /// <summary>Hatch properties: pattern name, angle (radians), scale and crossing.</summary>
    public class HatchProp
    {
        string m_pattern = "SOLID";
        double m_angle;
        double m_scale = 1.0;
        bool m_cross;

        public HatchProp() { }
        public HatchProp(string pattern, double angle, double scale, bool cross) { m_pattern = pattern; m_angle = angle; m_scale = scale; m_cross = cross; }

        public string pattern() { return m_pattern; }
        public double angle() { return m_angle; }
        public double scale() { return m_scale; }
        public bool cross() { return m_cross; }
        public void patternSet(string p) { m_pattern = p; }
        public void angleSet(double a) { m_angle = a; }
        public void scaleSet(double s) { m_scale = s; }
        public void get(out string pattern, out double angle, out double scale, out bool cross) { pattern = m_pattern; angle = m_angle; scale = m_scale; cross = m_cross; }
    }

    /// <summary>Whether imageReg draws its chains closed (bit 0 of the flag) or open.</summary>
    public enum ImageRegMode : uint { OPEN = 0, CLOSE = 1 }

    /// <summary>The line kinds of a vertex array as a display list keeps them (shifted into bits 8..11 by callers).</summary>
    public enum VertexArrayType { DEF_SLD = 0, DEF_HIDD = 1, CMPL_STRT = 2 }
}
