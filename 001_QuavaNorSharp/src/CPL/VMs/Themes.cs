/*
 * Names two themes; Dark is zero, so default(Themes) is Dark.
 */
namespace QuavaNorSharp.CPL.VMs
{
    public enum Themes
    {
        Dark,
        Light,
    }
}
