// Stand-in for the kernel's LayerMgr.
namespace Cpl_Net
{
    public class LayerMgr
    {
    }
}
