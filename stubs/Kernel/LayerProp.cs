// Stand-in for the kernel's LayerProp: the properties of one drawing layer.
namespace Cpl_Net
{
    public class LayerProp
    {
        public string name = "";
        private string _lineType = "";
        public int color = 7;

        public string lineType() => _lineType;

        public void lineType(string name) => _lineType = name ?? "";
    }
}
