/*
 * Delegate that sets a model-changed flag; a call with no argument passes true.
 */
namespace QuavaNorSharp.VMs.Libraries.LibTreeVMs {

    public delegate void SetModelChangedFlag(bool isModelChanged = true);
}
