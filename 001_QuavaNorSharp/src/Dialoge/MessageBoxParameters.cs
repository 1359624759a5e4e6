namespace QuavaNorSharp.Dialoge
{
    /// <summary>
    /// Result value of a presented messagebox to the user
    /// </summary>
    public enum MsgBoxResult
    {
        /// <summary>
        /// An error occurred during user interaction
        /// </summary>
        Error = -1,

        /// <summary>
        /// User clicked on NoButton
        /// </summary>
        No = 0,
        /// <summary>
        /// User clicked on YesButton
        /// </summary>
        Yes = 1,
        /// <summary>
        /// User clicked on YesToAllButton
        /// </summary>
        YesToAll = 2,
        /// <summary>
        /// User clicked on NoToAllButton
        /// </summary>
        NoToAll = 3,
    };

    /// <summary>
    /// Presentation type of the messagebox
    /// </summary>
    public enum MsgBoxType
    {
        /// <summary>
        /// Displaying the YesButton
        /// </summary>
        Yes = 0x0001,
        /// <summary>
        /// Displaying the NoButton
        /// </summary>
        No = 0x0002,
        /// <summary>
        /// Displaying the YesToAllButton
        /// </summary>
        YesToAll = 0x0004,
        /// <summary>
        /// Displaying the NoToAllButton
        /// </summary>
        NoToAll = 0x0008,
    }
}
