// Stand-in for the kernel's ScaleDefinition: one annotation scale of the drawing (name and factor).
namespace Cpl_Net
{
    public class ScaleDefinition
    {
        public string m_name = "";
        public double m_scale = 1.0;

        public ScaleDefinition(string name, double scale) { m_name = name; m_scale = scale; }

        public override string ToString() => m_name;
    }
}

namespace Cpl_Net
{
    /// <summary>Stand-in for the kernel's NamedScale: an annotation scale of the drawing by name.</summary>
    public class NamedScale : ScaleDefinition
    {
        public NamedScale(string name, double scale) : base(name, scale) { }
    }
}
