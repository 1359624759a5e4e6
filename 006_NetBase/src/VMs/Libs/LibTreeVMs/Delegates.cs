/*
 * Marks the model as changed; calling it with no argument passes true.
 */
namespace NetBase.VMs.Libs.LibTreeVMs
{
    public delegate void SetModelChangedFlag(bool isModelChanged = true);
}
