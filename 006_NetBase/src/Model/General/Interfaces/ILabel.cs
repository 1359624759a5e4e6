namespace NetBase.Model.General.Interfaces
{
    /// <summary>
    /// Interface of formatted LABEL entity value.
    /// </summary>
    public interface ILabel : IReadonlyLabel
    {
        /// <summary>
        /// Parses a formatted label.
        /// </summary>
        /// <param name="formattedLabel">Formatted LABEL entity value.</param>
        void ParseFormattedLabel(string formattedLabel);

        /// <summary>
        /// Sets a localization and overwrite in case of country code existance in the collection.
        /// </summary>
        /// <param name="countryCode">Country code.</param>
        /// <param name="localization">Localization.</param>
        void SetLocalization(string countryCode, string localization);
    }

    /// <summary>
    /// Readonly interface of formatted LABEL entity value.
    /// </summary>
    public interface IReadonlyLabel
    {
        /// <summary>
        /// Converts localization into formatted string.
        /// </summary>
        /// <returns>Formatted string.</returns>
        public string ToFormattedLabel();

        /// <summary>
        /// Gets localization with given country code.
        /// </summary>
        /// <param name="countryCode">ISO 3166-1 alpha-2 code.</param>
        /// <returns>Localization.</returns>
        string GetLocalization(string countryCode);
    }
}
