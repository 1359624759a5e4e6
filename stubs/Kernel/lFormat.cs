// Stand-in for the kernel's enum lFormat.
namespace Cpl_Net
{
    public enum lFormat
    {
    }
}
