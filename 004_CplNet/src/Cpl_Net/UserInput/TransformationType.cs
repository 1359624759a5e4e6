/*
 * Chooses between translate (0) and rotate (1). The value is fixed for each description when it is
 * constructed.
 */
namespace Cpl_Net.UserInput
{
    public enum TransformationType
    {
        translate = 0,
        rotate = 1
    }
}
