namespace  QuavaNorSharp.CPL.Views
{
    /// <summary>
    /// Available frame types, optionally divided <para/>
    /// <seealso cref="FrameDividing"/>
    /// </summary>
    public enum FrameTypes
    {
        /// <summary>
        /// Not specified frame type
        /// </summary>
        NoType = (int)BaseFrameTypes.NoType,
        /// <summary>
        /// square frame type
        /// </summary>
        Square = (int)BaseFrameTypes.Square,
        /// <summary>
        /// The square frame horizontally divided
        /// </summary>
        SquareH = (int)BaseFrameTypes.Square | (int)FrameDividing.Horizontal,
        /// <summary>
        /// The square frame vertically divided
        /// </summary>
        SquareV = (int)BaseFrameTypes.Square | (int)FrameDividing.Vertical,
        /// <summary>
        /// circle frame type
        /// </summary>
        Circle = (int)BaseFrameTypes.Circle,
        /// <summary>
        /// The circle frame horizontally divided
        /// </summary>
        CircleH = (int)BaseFrameTypes.Circle | (int)FrameDividing.Horizontal,
        /// <summary>
        /// The circle frame vertically divided
        /// </summary>
        CircleV = (int)BaseFrameTypes.Circle | (int)FrameDividing.Vertical,
        /// <summary>
        /// rhomb frame type
        /// </summary>
        Rhomb = (int)BaseFrameTypes.Rhomb,
        /// <summary>
        /// The rhomb frame horizontally divided
        /// </summary>
        RhombH = (int)BaseFrameTypes.Rhomb | (int)FrameDividing.Horizontal,
        /// <summary>
        /// The rhomb frame vertically divided
        /// </summary>
        RhombV = (int)BaseFrameTypes.Rhomb | (int)FrameDividing.Vertical,
        /// <summary>
        /// hexagon frame type
        /// </summary>
        Hexagon = (int)BaseFrameTypes.Hexagon,
        /// <summary>
        /// The hexagon frame horizontally divided
        /// </summary>
        HexagonH = (int)BaseFrameTypes.Hexagon | (int)FrameDividing.Horizontal,
        /// <summary>
        /// The hexagon frame vertically divided
        /// </summary>
        HexagonV = (int)BaseFrameTypes.Hexagon | (int)FrameDividing.Vertical,
        /// <summary>
        /// rectangle frame type
        /// </summary>
        Rectangle = (int)BaseFrameTypes.Rectangle,
        /// <summary>
        /// The rectangle frame horizontally divided
        /// </summary>
        RectangleH = (int)BaseFrameTypes.Rectangle | (int)FrameDividing.Horizontal,
        /// <summary>
        /// The rectangle frame vertically divided
        /// </summary>
        RectangleV = (int)BaseFrameTypes.Rectangle | (int)FrameDividing.Vertical,
        /// <summary>
        /// A slot frame type
        /// </summary>
        Slot = (int)BaseFrameTypes.Slot,
        /// <summary>
        /// The slot frame horizontally divided
        /// </summary>
        SlotH = (int)BaseFrameTypes.Slot | (int)FrameDividing.Horizontal,
        /// <summary>
        /// The slot frame vertically divided
        /// </summary>
        SlotV = (int)BaseFrameTypes.Slot | (int)FrameDividing.Vertical,
        /// <summary>
        /// An angled slot frame type
        /// </summary>
        AngledSlot = (int)BaseFrameTypes.AngledSlot,
        /// <summary>
        /// The angled slot frame horizontally divided
        /// </summary>
        AngledSlotH = (int)BaseFrameTypes.AngledSlot | (int)FrameDividing.Horizontal,
        /// <summary>
        /// The angled slot frame vertically divided
        /// </summary>
        AngledSlotV = (int)BaseFrameTypes.AngledSlot | (int)FrameDividing.Vertical,
    }
}
