/*
 * Options for a transformation, numbered 0 through 6. They are combined by putting them in a set,
 * not by bitwise OR.
 */
namespace Cpl_Net.UserInput
{
    public enum TransformationOption
    {
        showRubberBandLine = 0,
        enableBasePointSelection = 1,
        allowNullResponse = 2,
        allowSwitch = 3,
        allow3dCoordinates = 4,
        showOriginal = 5,
        focus = 6
    }
}
