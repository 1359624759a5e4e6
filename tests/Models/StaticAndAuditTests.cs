/*
 * One test creates the beam basis case and checks its name, supports and loads. The other test
 * follows an ItemNumber through adding two items, assigning one item and resetting.
 */
using Cpl_Net;
using QuavaNorSharp.Models.BuildAudit;
using QuavaNorSharp.Models.Static;
using Xunit;

namespace QuavaNor.Tests.Models
{
    public class StaticAndAuditTests
    {
        /// <summary>The static dialog's new case: Basis_code.beam is the beam on two supports with a centre load.</summary>
        [Fact]
        public void The_default_beam_case_is_the_beam_on_two_supports()
        {
            var statik = new ATH_STD_Statik();
            // createTyp fills statik through ref and returns true when the case is built.
            Assert.True(new ATH_Statik_Basistypen().createTyp(Basis_code.beam, "Durchbiegung", ref statik));

            Assert.Equal("Durchbiegung", statik.m_lastfall_name);
            Assert.Equal(2, statik.m_all_supports.Count);
            Assert.Single(statik.m_all_loads);
        }

        [Fact]
        public void An_item_number_reassigned_and_reset_gets_its_items_back()
        {
            var number = new ItemNumber("4711");
            var a = new ItemDefinition("K1", "BAR", "Bar 1");
            var b = new ItemDefinition("K2", "BAR", "Bar 2");
            number.AddItem(a);
            number.AddItem(b);
            Assert.True(number.HasMultipleItems);

            // Assigning a makes the number valid and moves b to the detached items.
            number.Assign(a);
            Assert.True(number.IsValid);
            Assert.Contains(b, number.DetachedItems);

            // Reset brings both items back to attached and clears the assignment.
            number.Reset();
            Assert.Equal(2, number.AttachedItems.Count);
            Assert.False(number.IsAssigned);
        }
    }
}
