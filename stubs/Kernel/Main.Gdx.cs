// Stand-in for the kernel's image functions on Main (native core behind Cpl_Net): gdx_image_* and
// gdxImageSld build display lists for the dialogs' preview controls. Here they draw the geometry the
// given data holds (every chain, region and point found in it, with the data's matrix) into a
// display list; nothing is rendered.
using System;
using System.Collections.Generic;

namespace Cpl_Net
{
    public static partial class Main
    {
        /// <summary>Draws every chain, list of chains and region the data tree holds.</summary>
        static void drawData(Gdx g, DataItem d, Matrix3d mtx, int depth)
        {
            if (d == null || depth > 32) return;
            object v = d.Value;
            if (v is VertexArray vl) g.imageVl(null, 0u, vl, null, mtx);
            else if (v is Vertex2Array vll) foreach (VertexArray x in vll) g.imageVl(null, 0u, x, null, mtx);
            else if (v is Vertex3Array v3) foreach (Vertex2Array r in v3) g.imageReg(null, 0u, r, null, mtx);
            foreach (KeyValuePair<object, DataItem> kv in d.Items) drawData(g, kv.Value, mtx, depth + 1);
        }

        static GdxInterface toInterface(Gdx g)
        {
            GdxInterface gi = new GdxInterface();
            gi.setDisplayList(g.getDisplayList());
            Point3d a = null, b = null;
            if (g.extmaxGet(ref a, ref b)) gi.setData(a, b, null);
            return gi;
        }

        static GdxInterface imageOf(params DataItem[] data)
        {
            Gdx g = new Gdx();
            foreach (DataItem d in data) if (d != null) drawData(g, d, gMtxLocal(d), 0);
            return toInterface(g);
        }

        /// <summary>The matrix kept in the data: MTX, or an insertion point (P/INS) with a rotation (W/ANG) and scale (S/SCL).</summary>
        public static Matrix3d gMtxLocal(DataItem d)
        {
            Matrix3d m = new Matrix3d();
            if (d == null) return m;
            if (d.get("MTX", ref m)) return m;
            if (d.Value is Matrix3d dm) return new Matrix3d(dm);
            Point3d p = null; double w = 0, s = 1;
            if (!d.get("P", ref p)) d.get("INS", ref p);
            if (!d.get("W", ref w)) d.get("ANG", ref w);
            if (!d.get("S", ref s)) d.get("SCL", ref s);
            return new Matrix3d().setToSRM(new Point3d(s, s, s), w, p == null ? new Vector3d() : p.asVector());
        }

        public static GdxInterface gdx_image_obj(DataItem obj, DataItem parm) { return imageOf(obj, parm); }
        public static GdxInterface gdx_image_logi(Ename e, DataItem parm) { return imageOf(parm); }
        public static GdxInterface gdx_image_logi_elem(Ename e, DataItem parm) { return imageOf(parm); }
        public static GdxInterface gdx_image_solid(Ename e, DataItem parm) { return imageOf(parm); }
        public static GdxInterface gdx_image_esheet(Ename e, DataItem parm) { return imageOf(parm); }
        public static GdxInterface gdx_image_raster() { return imageOf(cfgData("*RASTER*")); }
        public static GdxInterface gdx_image_raster_bar() { return imageOf(cfgData("*RASTER_BAR*")); }

        static DataItem cfgData(string key) { return cfgGet(key); }
    }
}
