/*
 * Two display styles: visible as 0 and dimmed as 1.
 */
namespace Cpl_Net.UserInput
{
    public enum TemporaryStyle
    {
        visible = 0,
        dimmed = 1,
    }
}
