// Stand-in for the kernel's DtaFilePointer.
namespace Cpl_Net
{
    public class DtaFilePointer
    {
    }
}
