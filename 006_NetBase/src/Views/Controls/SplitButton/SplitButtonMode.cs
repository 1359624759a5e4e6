namespace NetBase.Views.Controls.SplitButton
{
    /// <summary>
    /// Provides mode values for SplitButtonMode property
    /// </summary>
    public enum SplitButtonMode
    {
        /// <summary>
        /// Left portion act a normal Button, right portion act as a Dropdown
        /// </summary>
        Split,
        /// <summary>
        /// Whole control act as a Dropdown
        /// </summary>
        Dropdown,
        /// <summary>
        /// Whole control act as a normal Button
        /// </summary>
        Button
    }
}
