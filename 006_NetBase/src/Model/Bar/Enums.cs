namespace NetBase.Model.Bar
{
    /// <summary>
    /// The numeric values are explicit, so they must be kept if the values are stored.
    /// </summary>
    public enum AttachmentState
    {
        // no line can be attached
        No = 0,
        // line is always attached even if not natoched in 2d view
        Always = 1,
        // line is attached by direct matching of clamping point (intersection) or by poly or ext end points
        IfClamping = 2,
        // not specified / common
        Undefined = 3
    }

    public enum GlazingSide
    {
        // no defined side
        None,
        // left if positive insert direction of part
        Left,
        // right if negative insert direction of part
        Right,
        // not specified
        Undefined
    }

    public enum PlanarAngleSide
    {
        // left if positive insert direction of part
        Left = 1,
        // right if negative insert direction of part
        Right = 2,
        /// <summary>
        /// Both equals Left | Right, that is 1 | 2.
        /// </summary>
        Both = 3
    }

    public enum GlazingStatus
    {
        // the glazing is not activated
        Disabled,
        // the glazing is activated (Enabled)
        Enabled,
        // the glazing is activated but contains no infill
        ContainsNoInfill,
        // the glazing is activated but contains a wrong parttype -> should never happen
        ContainsWrongPartType,
        // the glazing is activated but contains null variant -> should never happen
        ContainsNullVariant
    }

    /// <summary>
    /// The sign gives the direction. Undefined has no explicit value and follows CounterClockwise,
    /// so it is 2.
    /// </summary>
    public enum RotationDirection
    {
        // panels rotates clockwise from inner side of plane
        Clockwise = -1,
        // panel is planar 
        None = 0,
        // panel rotates counterclockwise from inner side of plane
        CounterClockwise = 1,
        // not specified
        Undefined
    }
}
