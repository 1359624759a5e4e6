// Stand-in for the kernel's ExceptionLogger.
namespace Cpl_Net
{
    public class ExceptionLogger
    {
    }
}
