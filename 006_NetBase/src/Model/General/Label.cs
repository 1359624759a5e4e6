using NetBase.Model.General.Interfaces;
using NetBase.VMs;
using System.Collections.Generic;

namespace NetBase.Model.General
{
    public sealed class Label : ILabel
    {
        public string OldFormat { get; private set; } = string.Empty;

        /// <summary>Gets an empty instance.</summary>
        public Label()
        {
            Localizations = new Dictionary<string, string>();
        }

        /// <summary>Copy constructor.</summary>
        /// <param name="other">Other instance.</param>
        public Label(Label other)
        {
            // A malformed source keeps only its raw text; its dictionary is empty, so nothing else
            // needs copying.
            if (other.IsMalformed)
            {
                IsMalformed = true;
                OldFormat = other.OldFormat;
                Localizations = new Dictionary<string, string>();
                return;
            }

            Localizations = new Dictionary<string, string>(other.Localizations);
        }

        /// <summary>Other label interface constructor.</summary>
        /// <param name="other">Other interface instance.</param>
        public Label(IReadonlyLabel other) : this()
        {
            Parse(this, other.ToFormattedLabel());
        }

        private Dictionary<string, string> Localizations { get; }
        public bool IsMalformed { get; private set; }

        /// <summary>
        /// Gets or sets a localization with given country code.
        /// </summary>
        /// <param name="country">Country code.</param>
        /// <returns>Localizated label.</returns>
        public string this[string country]
        {
            get
            {
                // While malformed, every country code returns the same raw text.
                if (IsMalformed) return OldFormat;

                if (!Localizations.TryGetValue(country, out var localization))
                {
                    return string.Empty;
                }
                return localization;
            }
            set
            {
                // Any write discards the unreadable raw text, so the label starts over from an
                // empty set of localizations.
                if (IsMalformed)
                {
                    IsMalformed = false;
                    OldFormat = string.Empty;
                }

                // Null or blank text removes the country, so Count never includes empty entries.
                if (string.IsNullOrWhiteSpace(value))
                {
                    Localizations.Remove(country);
                    return;
                }

                Localizations[country] = value;
            }
        }

        /// <summary>
        /// Localizations count.
        /// </summary>
        public int Count => Localizations.Count;

        /// <summary>
        /// Converts localization into formatted string.
        /// </summary>
        /// <returns>Formatted string.</returns>
        public override string ToString()
        {
            if (IsMalformed) return OldFormat;

            var s = string.Empty;

            // Output is "\key\value" per entry, e.g. {"US":"Door","DE":"Tür"} gives
            // "\US\Door\DE\Tür" in dictionary enumeration order. A key or value containing a
            // backslash cannot be told apart when the text is read back.
            foreach (var kvp in Localizations)
            {
                s += $@"\{kvp.Key}\{kvp.Value}";
            }

            return s;
        }

        /// <summary>
        /// Converts localization into formatted string.
        /// </summary>
        /// <returns>Formatted string.</returns>
        public string ToFormattedLabel()
        {
            return ToString();
        }

        /// <summary>
        /// Parses a formatted label.
        /// </summary>
        /// <param name="formattedLabel">Formatted LABEL entity value.</param>
        public void ParseFormattedLabel(string formattedLabel)
        {
            Parse(this, formattedLabel);
        }

        /// <summary>
        /// Sets a localization and overwrite in case of country code existance in the collection.
        /// </summary>
        /// <param name="countryCode">Country code.</param>
        /// <param name="localization">Localization.</param>
        public void SetLocalization(string countryCode, string localization)
        {
            this[countryCode] = localization;
        }

        /// <summary>
        /// Gets localization with given country code.
        /// </summary>
        /// <param name="countryCode">ISO 3166-1 alpha-2 code.</param>
        /// <returns>Localization.</returns>
        public string GetLocalization(string countryCode)
        {
            return this[countryCode];
        }

        /// <summary>
        /// Gets localization with the default country code from the application settings.
        /// </summary>
        /// <returns>Localizated label.</returns>
        public string GetDefaultLocalization()
        {
            return GetLocalization(ApplicationSettingsVM.Instance.CountryCode);
        }

        /// <summary>
        /// Clears first, so a failed or blank input never keeps earlier localizations.
        /// </summary>
        private static void Parse(Label to, string formattedLabel)
        {
            to.Localizations.Clear();
            to.IsMalformed = false;
            to.OldFormat = string.Empty;

            if (string.IsNullOrWhiteSpace(formattedLabel)) return;

            var value = formattedLabel;

            // Drops only the single leading separator so the text splits into key, value pairs.
            if (formattedLabel.IndexOf('\\') == 0)
            {
                value = formattedLabel.Remove(0, 1);
            }

            var writings = value.Split('\\');

            // An even part count means complete pairs; "\US\Door" splits into ["US","Door"].
            // Setting through the indexer also drops pairs with blank values.
            if (writings.Length % 2 == 0)
            {
                for (var i = 0; i < writings.Length - 1; i += 2)
                {
                    to[writings[i]] = writings[i + 1];
                }
            }
            else if (!string.IsNullOrWhiteSpace (formattedLabel)) {
              to.IsMalformed = true;
              to.OldFormat = formattedLabel;
            }
        }

        public static Label Parse(string formattedLabel)
        {
            var label = new Label();
            Parse(label, formattedLabel);
            return label;
        }
    }
}
