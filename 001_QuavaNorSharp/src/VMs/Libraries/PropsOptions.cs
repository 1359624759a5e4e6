/*
 * Yes-or-no option; No is zero and therefore the default value.
 */
namespace QuavaNorSharp.VMs.Libraries {

    public enum PropsOptions {
        No,
        Yes
    }
}
