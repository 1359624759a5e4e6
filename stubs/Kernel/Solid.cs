// Stand-in for the kernel's Solid.
namespace Cpl_Net
{
    public class Solid
    {
    }
}
