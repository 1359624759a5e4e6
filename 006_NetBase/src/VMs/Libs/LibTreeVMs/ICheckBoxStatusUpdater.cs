/*
 * Checkbox state control: SetIsChecked takes null as a third state and can also update children
 * and parent.
 */
using NetBase.Model.Assembly.Interfaces;

namespace NetBase.VMs.Libs.LibTreeVMs
{
    public interface ICheckBoxStatusUpdater
    {
        void VerifyCheckState(); 
        void SetIsChecked(bool? value, bool updateChildren, bool updateParent);
    }
}
