namespace  QuavaNorSharp.CPL.Views
{
    /// <summary>
    /// Text Alignment in Culti-Frames <para/>
    /// <seealso cref="FrameTypes"/>
    /// </summary>
    public enum Align
    {
        /// <summary>
        /// Left aligned Text
        /// </summary>
        Left = 0x0000, 

        /// <summary>
        /// Center aligned Text
        /// </summary>
        Center = 0x0080, 

        /// <summary>
        /// Right aligned Text
        /// </summary>
        Right = 0x0100, 
    }
}
