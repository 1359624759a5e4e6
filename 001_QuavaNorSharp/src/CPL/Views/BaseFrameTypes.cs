namespace  QuavaNorSharp.CPL.Views
{
    /// <summary>
    /// Available base frame types
    /// </summary>
    public enum BaseFrameTypes
    {
        /// <summary>
        /// Not specified frame type
        /// </summary>
        NoType, 
        /// <summary>
        /// square frame type
        /// </summary>
        Square, 
        /// <summary>
        /// circle frame type
        /// </summary>
        Circle,
        /// <summary>
        /// rhomb frame type
        /// </summary>
        Rhomb, 
        /// <summary>
        /// hexagon frame type
        /// </summary>
        Hexagon, 
        /// <summary>
        /// rectangle frame type
        /// </summary>
        Rectangle, 
        /// <summary>
        /// A slot frame type
        /// </summary>
        Slot, 
        /// <summary>
        /// An angled slot frame type
        /// </summary>
        AngledSlot, 
    }
}
