// Stand-in for the kernel's enum MergeMode.
namespace Cpl_Net
{
    public enum MergeMode
    {
    }
}
