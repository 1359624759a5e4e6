/*
 * Project tree icons: positions in plain, referenced, warning and Dwg variants, plus group,
 * project and project part.
 */
namespace QuavaNorSharp.VMs.ProjectTree {

    public enum TreeItemIcon {
        None,
        Position,
        PositionReferenced,
        PositionWarning,
        PositionDwg,
        PositionDwgReferenced,
        PositionDwgNotDetachable,
        PositionDwgWarning,
        Group,
        Project,
        ProjectPart
    }
}
