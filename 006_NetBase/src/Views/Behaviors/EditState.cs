/*
 * Edit modes tracked by EditManager; None means nothing is edited.
 */
namespace NetBase.Views.Behaviors{
    public enum EditState{
        None,
        First,
        Second
    }
}
