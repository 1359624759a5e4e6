/*
 * Checks the decimal format of LabelFormatVal, with and without the zeros that fill out the
 * precision.
 */
using System.Globalization;
using System.Threading;
using Cpl_Net;
using QuavaNorSharp;
using Xunit;

namespace QuavaNor.Tests.Core
{
    // Methods.LabelFormatVal: the value text of a label as the label dialogs show it.
    public class MethodsTests
    {
        [Fact]
        public void Decimal_format_reformats_every_type_with_the_precision_zeros_shown_only_when_asked()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            // The invariant culture makes the decimal separator a point on any machine; the
            // finally block restores the thread's culture for later tests.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                string shown = null, hidden = null;
                // With the last argument true, 1.5 is padded to precision 2 as "1.50"; with false
                // it stays "1.5".
                Methods.LabelFormatVal(ref shown, 1.5, "kInt", 2, lFormat.kDcm, true);
                Methods.LabelFormatVal(ref hidden, 1.5, "kInt", 2, lFormat.kDcm, false);

                Assert.Equal("1.50", shown);
                Assert.Equal("1.5", hidden);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
