/*
 * Check-box state updater; SetIsChecked takes flags for updating children and parent.
 */
namespace QuavaNorSharp.VMs.Libraries.Interfaces {

    public interface ICheckBoxStatusUpdater {

        void VerifyCheckState();

        void SetIsChecked(bool? value, bool updateChildren, bool updateParent);
    }
}
