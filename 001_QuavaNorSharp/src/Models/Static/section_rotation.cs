/*
 * Quarter-turn section rotations, numbered 0 to 3 for 0, 90, 180 and 270 degrees.
 */
namespace QuavaNorSharp.Models.Static {
    public enum  section_rotation {
        rotation_0 = 0,
        rotation_90 = 1,
        rotation_180 = 2,
        rotation_270 = 3
    }
}
