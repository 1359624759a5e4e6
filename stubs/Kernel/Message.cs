// Stand-in for the kernel's Message.
namespace Cpl_Net
{
    public class Message
    {
    }
}
