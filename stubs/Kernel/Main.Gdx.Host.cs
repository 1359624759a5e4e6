// Stand-in for the kernel's Main functions that read host entities and data files for geometry and
// images (native core behind Cpl_Net): entity matrix and outline (gEMtx, gEVl), outlines of a
// data file (gOutlAvll), raster count (g_raster_calc), previews by object type, of blocks and of
// slides (gdx_image_by_type, gdx_image_blk, gdx_image_bar_surface, gdxImageSld).
using System;
using System.IO;
using Autodesk.AutoCAD.DatabaseServices;
using AcGe = Autodesk.AutoCAD.Geometry;

namespace Cpl_Net
{
    public static partial class Main
    {
        static Entity hostEntity(Ename e)
        {
            if (e == null || e.isNull()) return null;
            var id = new ObjectId(new IntPtr(e.e0));
            if (id.IsNull || !id.IsValid || id.IsErased) return null;
            return id.Open(OpenMode.ForRead) as Entity;
        }

        static Matrix3d fromHost(AcGe.Matrix3d m)
        {
            Matrix3d r = new Matrix3d();
            for (int i = 0; i < 4; i++) for (int j = 0; j < 4; j++) r[i, j] = m[i, j];
            return r;
        }

        /// <summary>The entity's own coordinate system: a block reference's transform; identity otherwise.</summary>
        public static Matrix3d gEMtx(Ename e)
        {
            BlockReference br = hostEntity(e) as BlockReference;
            return br == null ? new Matrix3d() : fromHost(br.BlockTransform);
        }

        /// <summary>The entity's outline as a chain: a polyline's vertices and bulges, a line's two points;
        /// ucs maps it into the current UCS (world here). Empty for other entities.</summary>
        public static VertexArray gEVl(Ename e, bool ucs)
        {
            VertexArray r = new VertexArray();
            Entity ent = hostEntity(e);
            if (ent is Polyline pl)
            {
                int n = pl.NumberOfVertices;
                for (int i = 0; i + 1 < n || (pl.Closed && i < n && n > 1); i++)
                {
                    var a = pl.GetPoint2dAt(i); var b = pl.GetPoint2dAt((i + 1) % n);
                    r.append(new Vertex(new Point3d(a.X, a.Y, pl.Elevation), new Point3d(b.X, b.Y, pl.Elevation), pl.GetBulgeAt(i)));
                }
            }
            else if (ent is Line ln)
                r.append(new Vertex(new Point3d(ln.StartPoint.X, ln.StartPoint.Y, ln.StartPoint.Z), new Point3d(ln.EndPoint.X, ln.EndPoint.Y, ln.EndPoint.Z)));
            return r;
        }

        /// <summary>The keyed outlines of a data file's geometry: every chain under a key (VL), named by its path.</summary>
        public static Vertex2ArrayEx gOutlAvll(DtaFilePointer fp)
        {
            Vertex2ArrayEx r = new Vertex2ArrayEx();
            if (fp != null) collectKeyed(fp.get(), "", r, 0);
            return r;
        }

        static void collectKeyed(DataItem d, string path, Vertex2ArrayEx r, int depth)
        {
            if (d == null || depth > 32) return;
            if (d.Value is VertexArray vl) r.append(new VertexArray(vl), path, depth);
            else if (d.Value is Vertex2Array vll) foreach (VertexArray x in vll) r.append(new VertexArray(x), path, depth);
            foreach (var kv in d.Items) collectKeyed(kv.Value, path.Length == 0 ? DataItem.KeyText(kv.Key) : path + "\\" + DataItem.KeyText(kv.Key), r, depth + 1);
        }

        /// <summary>Number of raster elements along the bar: its length (LEN) divided by the raster
        /// distance (DIST) of the raster data, at least one when there is a length.</summary>
        public static int g_raster_calc(Ename bar, DataItem raster)
        {
            double len = 0, dist = 0;
            if (raster == null) return 0;
            if (!raster.get("LEN", ref len)) { VertexArray vl = gEVl(bar, false); len = vl.geomLength(); }
            if (!raster.get("DIST", ref dist) || dist <= 0) return len > 0 ? 1 : 0;
            return (int)Math.Floor(len / dist + 1e-9) + (len > 0 ? 1 : 0);
        }

        public static GdxInterface gdx_image_by_type(string type, DtaFilePointer obj) { return gdx_image_by_type(type, obj, null); }
        /// <summary>Preview of an object of the type: the geometry of its data and of its parameters.</summary>
        public static GdxInterface gdx_image_by_type(string type, DtaFilePointer obj, DtaFilePointer parm) { return imageOf(obj?.get(), parm?.get()); }
        public static GdxInterface gdx_image_blk(string block, DtaFilePointer parm) { return imageOf(parm?.get()); }
        public static GdxInterface gdx_image_bar_surface(DtaFilePointer bar, DtaFilePointer surface) { return imageOf(bar?.get(), surface?.get()); }

        public static GdxInterface gdxImageSld(string slide, string file) { return gdxImageSld(slide, file, 0, null); }
        /// <summary>A slide of a slide file (old-format vectors): an .sld file of that name beside the
        /// library file, drawn as lines. Empty when there is none.</summary>
        public static GdxInterface gdxImageSld(string slide, string file, int mode, DataItem parm)
        {
            Gdx g = new Gdx();
            string dir = string.IsNullOrEmpty(file) ? "" : Path.GetDirectoryName(file) ?? "";
            string f = Path.Combine(dir, (slide ?? "") + ".sld");
            if (File.Exists(f)) readSlide(g, File.ReadAllBytes(f));
            return toInterface(g);
        }

        /// <summary>Reads the vectors of a slide: a 31-byte header, then 16-bit records (x1 y1 x2 y2 for a
        /// vector; 0xFF.. records are colours, 0xFC the end).</summary>
        static void readSlide(Gdx g, byte[] b)
        {
            int i = 31;
            Func<int, int> w = k => (short)(b[k] | (b[k + 1] << 8));
            while (i + 1 < b.Length)
            {
                int rec = w(i) & 0xFFFF;
                if (rec < 0x8000 && i + 7 < b.Length)
                {
                    VertexArray vl = new VertexArray(new Vertex(new Point3d(w(i), w(i + 2)), new Point3d(w(i + 4), w(i + 6))));
                    g.imageVl(null, 0u, vl);
                    i += 8;
                }
                else if ((rec >> 8) == 0xFC) break;
                else i += 2;
            }
        }
    }
}
