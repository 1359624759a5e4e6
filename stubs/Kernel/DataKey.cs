// Stand-in for the kernel's DataKey.
namespace Cpl_Net
{
    public class DataKey
    {
    }
}
