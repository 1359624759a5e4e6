// Stand-in for the kernel's AppPtr.
namespace Cpl_Net
{
    public class AppPtr
    {
    }
}
