/*
 * Delegate for a command that takes a sender and an integer parameter.
 */
namespace QuavaNorSharp.VMs {
    public delegate void CommandCall(System.Object sender, int param);
}
