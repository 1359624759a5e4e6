namespace QuavaNorSharp.Data
{
    /// <summary>
    /// Enum for defining the arrow type
    /// </summary>
    public enum ArrowType
    {
        /// <summary>
        /// The order of members sets their integer values; append new styles at the end so stored
        /// values stay valid.
        /// </summary>
        ClosedFilled,
        ClosedBlank,
        Closed,
        Dot,
        ArchTick,
        Oblique,
        Open,
        Origin,
        Origin2,
        Open90,
        Open30,
        DotSmall,
        DotBlank,
        Small,
        BoxBlank,
        BoxFilled,
        DatumBlank,
        DatumFilled,
        Integral,
        None,
        UserSpecific,
    }

    /// <summary>
    /// Enum for defining Assembly render mode
    /// </summary>
    public enum GeometryView
    {
        /// <summary>
        /// The six projection views take the values zero to five, and Solid, the full 3D view, is
        /// six.
        /// </summary>
        Top = 0x0000,
        Bottom = 0x0001,
        Left = 0x0002,
        Right = 0x0003,
        Front = 0x0004,
        Rear = 0x0005,
        Solid = 0x0006
    }

    /// <summary>
    /// Enum for defining the text alignment
    /// </summary>
    public enum TextAlignment
    {
        /// <summary>
        /// Left
        /// </summary>
        Left = 0,
        /// <summary>
        /// Center
        /// </summary>
        Center = 1,
        /// <summary>
        /// Right
        /// </summary>
        Right = 2
    }

    /// <summary>
    /// Enum for defining the horizontal direction of an object
    /// </summary>
    public enum Direction
    {
        /// <summary>
        /// horizontal direction
        /// </summary>
        Horizontal,
        /// <summary>
        /// vertical direction
        /// </summary>
        Vertical
    }


    /// <summary>
    /// Enum for defining the cultiframe style
    /// </summary>
    public enum FrameStyle
    {
        /// <summary>
        /// Symbol is the other frame style, as opposed to the text-adjusting Frame style.
        /// </summary>
        Symbol,
        /// <summary>
        /// The cultiframe adjusts to the point of the text, leftover space will be filled with empty space
        /// </summary>
        Frame
    }

    /// <summary>
    /// Available frame types
    /// </summary>
    public enum FrameType
    {
        /// <summary>
        /// Not specified frame type
        /// </summary>
        Text,
        /// <summary>
        /// Not specified frame type, with an underline at the bottom
        /// </summary>
        TextUnderlined,
        /// <summary>
        /// square frame type
        /// </summary>
        Square,
        /// <summary>
        /// The square frame horizontally divided
        /// </summary>
        SquareHorizontallyDivided,
        /// <summary>
        /// The square frame vertically divided
        /// </summary>
        SquareVerticallyDivided,
        /// <summary>
        /// circle frame type
        /// </summary>
        Circle,
        /// <summary>
        /// The circle frame horizontally divided
        /// </summary>
        CircleHorizontallyDivided,
        /// <summary>
        /// The circle frame vertically divided
        /// </summary>
        CircleVerticallyDivided,
        /// <summary>
        /// rhomb frame type
        /// </summary>
        Rhombus,
        /// <summary>
        /// The rhomb frame horizontally divided
        /// </summary>
        RhombusHorizontallyDivided,
        /// <summary>
        /// The rhomb frame vertically divided
        /// </summary>
        RhombusVerticallyDivided,
        /// <summary>
        /// hexagon frame type
        /// </summary>
        Hexagon,
        /// <summary>
        /// The hexagon frame horizontally divided
        /// </summary>
        HexagonHorizontallyDivided,
        /// <summary>
        /// The hexagon frame vertically divided
        /// </summary>
        HexagonVerticallyDivided,
        /// <summary>
        /// rectangle frame type
        /// </summary>
        Rectangle,
        /// <summary>
        /// The rectangle frame horizontally divided
        /// </summary>
        RectangleHorizontallyDivided,
        /// <summary>
        /// The rectangle frame vertically divided
        /// </summary>
        RectangleVerticallyDivided,
        /// <summary>
        /// A slot frame type
        /// </summary>
        SlottedHole,
        /// <summary>
        /// The slot frame horizontally divided
        /// </summary>
        SlottedHoleHorizontallyDivided,
        /// <summary>
        /// The slot frame vertically divided
        /// </summary>
        SlottedHoleVerticallyDivided,
        /// <summary>
        /// A flat hexagon frame type
        /// </summary>
        HexagonFlat,
        /// <summary>
        /// The flat hexagon frame horizontally divided
        /// </summary>
        HexagonFlatHorizontallyDivided,
        /// <summary>
        /// The flat hexagon frame vertically divided
        /// </summary>
        HexagonFlatVerticallyDivided,
    }
}
