// Stand-in for the kernel's MatMgr.
namespace Cpl_Net
{
    public class MatMgr
    {
    }
}
