/*
 * Edit steps; None is 2, so the default value is First.
 */
namespace NetBase.Views.Behaviors
{
    public enum EditState
    {
        First = 0,
        Second = 1,
        None = 2
    }
}
