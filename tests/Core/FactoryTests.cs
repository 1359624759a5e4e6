/*
 * Each test reads an element definition from Factory by its key, changes it, writes it back and
 * reads it again, so the assertions check only what survived the round trip through the store.
 */
using PRIBEREN.Model.Data.Objects;
using PRIBEREN.Model.Data.Units;
using QuavaNorSharp.Data;
using Xunit;

namespace QuavaNor.Tests.Core
{
    // Data/Factory: the element editors (spacer, insulation, membrane, gasket, seal, leader) read
    // their definition from the attribute store and write it back.
    public class FactoryTests
    {
        [Fact]
        public void Spacer_written_and_read_back_keeps_its_settings_and_clamps_the_chamfer_to_a_third_of_the_smaller_side()
        {
            // The key chooses the definition type, so the cast has to match it: KLOTZ gives a
            // spacer here, and DICHT a gasket below.
            var spacer = (AthSpacerDefinition)Factory.ReadDefinition("KLOTZ");
            spacer.Width = new Millimeter(30);
            spacer.Height = new Millimeter(12);
            spacer.HasChamfer = true;
            spacer.Chamfer = new Millimeter(6);
            spacer.Material = "EPDM";
            spacer.DetermineOnScreen = false;
            Factory.WriteDefinition(spacer);

            var back = (AthSpacerDefinition)Factory.ReadDefinition("KLOTZ");

            Assert.Equal(30, back.Width.Value, 6);
            Assert.Equal(12, back.Height.Value, 6);
            // The chamfer was set to 6 on a 30 by 12 spacer, but a third of the smaller side, 12,
            // is 4, so 4 is what comes back.
            Assert.Equal(4, back.Chamfer.Value, 6);
            Assert.Equal("EPDM", back.Material);
            Assert.False(back.DetermineOnScreen);
        }

        [Fact]
        public void Gasket_written_and_read_back_keeps_its_contour_form()
        {
            var gasket = (AthGasketDefinition)Factory.ReadDefinition("DICHT");
            gasket.FormType = FormType.Contour;
            Factory.WriteDefinition(gasket);

            var back = (AthGasketDefinition)Factory.ReadDefinition("DICHT");

            Assert.Equal(FormType.Contour, back.FormType);
        }
    }
}
