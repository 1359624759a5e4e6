// Stand-in for the kernel's AttributeMgr.
namespace Cpl_Net
{
    public class AttributeMgr
    {
    }
}
