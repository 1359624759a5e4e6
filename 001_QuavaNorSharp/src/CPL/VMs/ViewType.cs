/*
 * Names two view kinds; Standard is zero and so the default.
 */
namespace QuavaNorSharp.CPL.VMs
{
    public enum ViewType
    {
        Standard,
        HiddenView,
    }
}
