// Stand-in for the kernel's enum DtaType.
namespace Cpl_Net
{
    public enum DtaType
    {
    }
}
