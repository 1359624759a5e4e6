/*
 * Builds in-memory data pointers holding only the keys each case needs, then compares the
 * tab-separated string that ath.bar_bt_label gives for the part at "G","B". The cases are a plain
 * part, a part marked FROMGRP and a part carrying an XREF item.
 */
using Cpl_Net;
using QuavaNorSharp;
using Xunit;

namespace QuavaNor.Tests.Core
{
    // ath.bar_bt_label: "label \t order \t material" of a bar part, the source chosen by the first
    // branch that matches (TOP, FROMGRP, XREF, FROMOBJ, plain).
    public class AthBarLabelTests
    {
        /// <summary>
        /// Each path is set on a fresh pointer, so any branch key a case does not give is simply
        /// absent.
        /// </summary>
        private static DtaFilePointer Bar(params (object[] path, object value)[] entries)
        {
            var fp = new DtaFilePointer();
            foreach (var e in entries) fp.set(e.path, e.value);
            return fp;
        }

        [Fact]
        public void Plain_part_gives_its_own_label_in_the_country_and_its_order()
        {
            // The label holds one text per language; with "EN" the Transom text is picked. No
            // material is stored, so the string ends in an empty third field.
            var obj = Bar((new object[] { "G", "B", "LABEL" }, @"\DE\Riegel\EN\Transom"),
                          (new object[] { "G", "B", "ORDER" }, "4711"));

            Assert.Equal("Transom \t4711 \t", ath.bar_bt_label(obj, "G", "B", "EN"));
        }

        [Fact]
        public void FROMGRP_takes_the_objects_label_and_order_not_the_parts()
        {
            // FROMGRP sits under the part's "" sub-key, while the label and order used come from
            // the object's root "" keys, so the part's own "Teil" is passed over.
            var obj = Bar((new object[] { "G", "B", "", "FROMGRP" }, 1),
                          (new object[] { "G", "B", "LABEL" }, "Teil"),
                          (new object[] { "", "LABEL" }, "Gruppe"),
                          (new object[] { "", "ORDER" }, "G-1"));

            Assert.Equal("Gruppe \tG-1 \t", ath.bar_bt_label(obj, "G", "B", "DE"));
        }

        [Fact]
        public void XREF_marks_the_referenced_label_and_shows_three_question_marks_when_it_is_empty()
        {
            var named = new DataItem();
            named.set(new object[] { "", "LABEL" }, "Pfosten");
            named.set(new object[] { "", "ORDER" }, "P-7");
            var unnamed = new DataItem();
            unnamed.set(new object[] { "", "ORDER" }, "P-8");

            // The label and order come from the DataItem stored under XREF, prefixed "> ". The
            // unnamed item has no LABEL, so "???" stands in its place.
            Assert.Equal("> Pfosten \tP-7 \t", ath.bar_bt_label(Bar((new object[] { "G", "B", "XREF" }, named)), "G", "B", "DE"));
            Assert.Equal("> ??? \tP-8 \t", ath.bar_bt_label(Bar((new object[] { "G", "B", "XREF" }, unnamed)), "G", "B", "DE"));
        }
    }
}
