/*
 * Ways a contour is given; Undefined comes first, so it is the default value.
 */
namespace QuavaNorSharp.VMs.BarDefEditor.Interfaces {

    public enum ContourType {
        Undefined,
        Part,
        Rectangle,
        UserDefined,
        Select,
        Edit,
        None
    }
}
