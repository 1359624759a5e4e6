/*
 * These tests build a cut class library with InitFrom and write it with CutClassReader: first to
 * the configuration, then from the configuration to the dex file. They read it back from both
 * places and check that classes dropped from a later library are removed. Names come back
 * upper-cased, so Alu reads as ALU.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NetBase.Model.General;
using NetBase.Model.General.Interfaces;
using Xunit;

namespace QuavaNor.Tests.NetBase
{
    public class CutClassReaderTests
    {
        /// <summary>
        /// This constructor runs for every test, but it sets a temp data folder only when
        /// CPL_DATA_DIR is unset.
        /// </summary>
        public CutClassReaderTests()
        {
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("CPL_DATA_DIR")))
                Environment.SetEnvironmentVariable("CPL_DATA_DIR", Path.Combine(Path.GetTempPath(), "QuavaNor.Tests.NetBase." + Guid.NewGuid().ToString("N")));
        }

        private static CutClassLibrary Library(params string[] contextClasses)
        {
            // The single library class Alu has a label whose US localization is Aluminium. Context
            // classes get empty labels.
            var lib = new Dictionary<CutClass, ILabel> { { new CutClass("Alu"), Label.Parse(@"\DE\Alu\US\Aluminium") } };
            return CutClassLibrary.InitFrom(lib, contextClasses.ToDictionary(c => new CutClass(c), c => (ILabel)new Label()));
        }

        // As the cut class editor's OK (ath_mat_cut_menu) writes them: to the configuration, then
        // its material branch to the group's cpl_mat.dex.
        [Fact]
        public void CutClassesWrittenToTheConfigurationReadBackAsLibraryAndContextClasses()
        {
            CutClassReader.WriteToCfg(Library("Temp"));
            CutClassReader.WriteCfgToDexFile();

            var read = CutClassReader.ReadFromCfg();

            Assert.Equal(new[] { "ALU" }, read.LibraryClasses.Select(c => c.Name));
            Assert.Equal(new[] { "TEMP" }, read.ContextClasses.Select(c => c.Name));
            Assert.Equal("Aluminium", ((ILabel)read.GetLabel(new CutClass("ALU"))).GetLocalization("US"));
            // The dex file is read from the path given by GetDexFileInfo; its label is stored
            // under CUT, ALU, "" and LABEL.
            var dex = Cpl_Net.Main.d_bread(null, CutClassReader.GetDexFileInfo().FullName);
            string label = null;
            Assert.True(dex.get(new object[] { "CUT", "ALU", "", "LABEL" }, ref label));
            Assert.Equal("Aluminium", Cpl_Net.Main.bezGet(label, "US"));
        }

        [Fact]
        public void WritingALibraryRemovesTheClassesItNoLongerHas()
        {
            CutClassReader.WriteToCfg(Library("Temp"));
            // The second write has no context classes, so TEMP must not survive it.
            CutClassReader.WriteToCfg(Library());

            Assert.False(CutClassReader.ReadFromCfg().Contains("TEMP"));
        }
    }
}
