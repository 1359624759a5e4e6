// Stand-in for the kernel's LayerProp: the properties of one drawing layer.
namespace Cpl_Net
{
    public class LayerProp
    {
        private string _name = "";
        private string _lineType = "";
        public int color = 7;

        public string name() => _name;

        public void name(string layer) => _name = layer ?? "";

        public string lineType() => _lineType;

        public void lineType(string name) => _lineType = name ?? "";
    }
}
