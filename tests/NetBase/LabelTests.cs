/*
 * Tests Label's backslash-separated text of country and text pairs: parsing and writing back,
 * lookups that give an empty string for an absent country, and how malformed text or a blank entry
 * is handled.
 */
using NetBase.Model.General;
using Xunit;

namespace QuavaNor.Tests.NetBase
{
    public class LabelTests
    {
        [Fact]
        public void AFormattedLabelParsesIntoItsCountriesAndBack()
        {
            var label = Label.Parse(@"\US\Door\DE\Tür");

            Assert.Equal("Tür", label.GetLocalization("DE"));
            Assert.Equal("Door", label["US"]);
            Assert.Equal(string.Empty, label["FR"]);
            // Writing, parsing and writing again gives the same text, and the reparsed label still
            // holds both pairs.
            Assert.Equal(label.ToFormattedLabel(), Label.Parse(label.ToFormattedLabel()).ToFormattedLabel());
            Assert.Equal(2, Label.Parse(label.ToFormattedLabel()).Count);
        }

        [Fact]
        public void AnOddPartCountKeepsTheRawTextUntilWrittenTo()
        {
            var label = Label.Parse(@"\US\Door\DE");

            Assert.True(label.IsMalformed);
            Assert.Equal(@"\US\Door\DE", label.ToFormattedLabel());
            // While the label is malformed, a lookup for any country gives the whole raw text.
            Assert.Equal(@"\US\Door\DE", label["FR"]);

            label.SetLocalization("FR", "Porte");

            Assert.False(label.IsMalformed);
            // Once a country is set, the raw text is dropped and only the new pair is written.
            Assert.Equal(@"\FR\Porte", label.ToFormattedLabel());
        }

        [Fact]
        public void ABlankTextRemovesTheCountry()
        {
            // The DE entry holds only a space, so parsing drops it and one country remains.
            var label = Label.Parse(@"\US\Door\DE\ ");

            Assert.Equal(1, label.Count);
            label["US"] = "";
            Assert.Equal(string.Empty, label.ToFormattedLabel());
        }
    }
}
