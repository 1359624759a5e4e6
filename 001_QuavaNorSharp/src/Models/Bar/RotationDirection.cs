/*
 * Signed rotation sense: Clockwise is -1, None 0 and CounterClockwise 1, with Undefined at 2.
 */
namespace QuavaNorSharp.Models.Bar
{
    public enum RotationDirection
    {
        Clockwise = -1,
        None = 0,
        CounterClockwise = 1,
        Undefined = 2
    };
}
