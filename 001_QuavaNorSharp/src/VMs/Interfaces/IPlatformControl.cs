/*
 * Control that raises OnClick with the sender and a command string.
 */
namespace QuavaNorSharp.VMs.Interfaces {

    public delegate void ButtonClicked(object sender, string cmd);

    public interface IPlatformControl {

        event ButtonClicked OnClick;
    }
}
