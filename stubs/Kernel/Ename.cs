// Stand-in for the kernel's Ename.
namespace Cpl_Net
{
    public class Ename
    {
    }
}
