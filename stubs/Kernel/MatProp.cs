// Stand-in for the kernel's MatProp: the properties of one material (label, display modes,
// dimension format, physical data) as MatMgr reads and writes them.
namespace Cpl_Net
{
    public class MatProp
    {
        public string name = "";
        public string label = "";
        public PropMode is_lay, is_hatch, is_form, is_phys, is_edge;
        public int dec, adec, dimzin, dimazin;
        public double rnd, arnd;
        public string[] edge = new string[0];
        public DataItem phys;
    }

    /// <summary>How a material property is taken: not at all, from the layer (normal), or set on the material.</summary>
    public enum PropMode
    {
        NONE = 0,
        NORMAL = 1,
        SET = 2,
        /// <summary>Limited (only where the material allows it).</summary>
        LIM = 3,
        // The material dialog's modes.
        kCreate = 4,
        kEdit = 5,
    }
}
