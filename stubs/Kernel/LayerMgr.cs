// Stand-in for the kernel's LayerMgr: hatch settings per material and physical layer properties,
// kept in the configuration tree (*CPL_MAT*/MAT/<material>/HATCH, *LAYER*/<layer>).
namespace Cpl_Net
{
    public class LayerMgr
    {
        public void matHatchGet(string mat, ref HatchProp hatch, bool withDefault)
        {
            var d = mat == null ? null : Main.cfgGet(new object[] { "*CPL_MAT*", "MAT", mat, "HATCH" });
            if (d != null && d.get(null, ref hatch)) return;
            if (withDefault && hatch == null) hatch = new HatchProp();
        }

        public void matHatchSet(string mat, HatchProp hatch)
        {
            if (mat != null) Main.cfgSet(new object[] { "*CPL_MAT*", "MAT", mat, "HATCH" }, hatch);
        }

        public void physLayerPropGet(string layer, ref LayerProp prop)
        {
            var d = layer == null ? null : Main.cfgGet(new object[] { "*LAYER*", layer });
            prop = prop ?? new LayerProp();
            prop.name(layer);
            string lt = null;
            if (d != null && d.get("LINETYPE", ref lt)) prop.lineType(lt);
            d?.get("COLOR", ref prop.color);
        }
    }
}
