// Stand-in for the kernel's MatProp.
namespace Cpl_Net
{
    public class MatProp
    {
    }
}
