using Cpl_Net;
using PRIBEREN.Model.Data.Objects;
using RalvoNor.GUI;
using Xunit;

namespace QuavaNor.Tests.RalvoNorCommands
{
    /// <summary>
    /// The object editors (ath_spacer_dial, ath_dm_dial, ath_fo_dial, ath_di_dial, ath_si_dial; the jobs
    /// themselves: tests/WPF CommandJobsTests): the platform side their hatch and layer choices go
    /// through writes the chosen source to the object type's settings.
    /// </summary>
    public class ObjectEditTests
    {
        [Fact]
        public void The_editors_platform_writes_the_chosen_hatch_and_layer_source_to_the_object_types_settings()
        {
            var platform = new AcadVMFunctionality("KLOTZ");

            platform.EditHatchSettingsWithoutDlg(LayerHatchType.Custom, false);
            platform.EditLayerSettingsWithoutDlg(LayerHatchType.MaterialSpecific);

            int hatch = -1, layer = -1;
            using (var settings = new AttributeMgr("KLOTZ"))
            {
                settings.init();
                Assert.True(settings.att_get("IS_HATCH", ref hatch));
                Assert.True(settings.att_get("IS_LAY", ref layer));
            }
            Assert.Equal(2, hatch);
            Assert.Equal(1, layer);
        }
    }
}
