// Stand-in for the kernel's DataItem.
namespace Cpl_Net
{
    public class DataItem
    {
    }
}
