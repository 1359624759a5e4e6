// Stand-in for the kernel's enum lUnit.
namespace Cpl_Net
{
    public enum lUnit
    {
    }
}
