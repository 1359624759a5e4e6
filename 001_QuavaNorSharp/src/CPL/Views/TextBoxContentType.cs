namespace  QuavaNorSharp.CPL.Views
{
    /// <summary>
    /// Kind of value displayed in a text box
    /// </summary>
    public enum TextBoxContentType
    {
        /// <summary>
        /// Tells the text box which physical quantity its value has.
        /// </summary>
        NotSpecified,
        Length,
        Weight,
        Area,
        ModifiedArea,
        Volume,
        ModifiedVolume,
    }
}
