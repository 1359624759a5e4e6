/*
 * Selected or not selected, with Undefined first as the default value.
 */
namespace QuavaNorSharp.VMs.BarDefEditor.Interfaces {

    public enum SelectionState {
        Undefined,
        Selected,
        NotSelected
    }
}
