/*
 * Checks the load-case statics dialog as ath_stik1 runs it, and the beam computation behind it
 * against hand formulas. The dialog test shows StatikDlg modally, presses a button and reads both
 * m_ret and the *STIK* GEN data the dialog saved. The computation tests build an ATH_STD_Statik
 * from a beam length, supports and loads, run ATH_INT_Structool.compute and compare the results
 * with closed-form reactions, deflections, stresses and buckling forces. A last test writes GEN
 * data and reads it back.
 */
using System;
using System.IO;
using Cpl_Net;
using QuavaNorSharp.Dialoge;
using QuavaNorSharp.Models.Static;
using QuavaNor.Tests.Dialogs;
using Xunit;

namespace QuavaNor.Tests.DialogsFront
{
    // The load case statics (StatikDlg, opened by 002's LoadcaseStaticCmd for ath_stik1) and the
    // computation it rests on.
    public class DialogsFrontTests
    {
        /// <summary>
        /// Points CPL_DATA_DIR at a fresh temporary folder only when it is unset, so an existing
        /// setting is kept. The "N" GUID keeps parallel runs apart.
        /// </summary>
        static DialogsFrontTests()
        {
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("CPL_DATA_DIR")))
                Environment.SetEnvironmentVariable("CPL_DATA_DIR", Path.Combine(Path.GetTempPath(), "QuavaNor.Tests.DialogsFront." + Guid.NewGuid().ToString("N")));
        }

        // ath_stik1 (AthCommands.adsStatikCals → LoadcaseStaticCmd.Run): the dialog as Run opens
        // it; its m_ret decides whether Run places the load case read back from *STIK*.
        private static int adsStatikCals(string button)
        {
            StatikDlg statikDlg = new StatikDlg();
            // Set before getLastStatik, in the same order Run uses.
            statikDlg.m_create = true;
            statikDlg.getLastStatik();
            BarAndSheetDialogsTests.ShowAndPress(statikDlg, button);
            return statikDlg.m_ret;
        }

        // The dialog keeps *STIK* up to date as it computes (DoAll → saveDataItem); Run reads it
        // only when m_ret is 1.
        [Fact]
        public void adsStatikCals_returns_0_on_Cancel_and_on_OK_1_with_the_computed_load_case_in_the_config()
        {
            // Cleared so that the GEN data read after the OK can only have come from this dialog.
            Main.cfgSet("*STIK*", null);
            Assert.Equal(0, adsStatikCals("btn_Cancel"));

            Assert.Equal(1, adsStatikCals("btn_OK"));
            DataItem gen = Main.cfgGet("*STIK*").get("GEN");
            ATH_STD_Statik statik = new ATH_STD_Statik();
            new ATH_INT_Structool().makeObject(gen, ref statik);
            Assert.True(statik.m_beam.get() > 0.0);
            Assert.NotEmpty(statik.m_all_supports);
            Assert.NotNull(gen.get(new object[] { "RESULT", "FIELD" }));
        }

        private static ATH_STD_Statik Beam(double length, params ATH_STD_Support[] supports)
        {
            ATH_STD_Statik statik = new ATH_STD_Statik();
            ATH_STD_Beam beam = new ATH_STD_Beam();
            // Lengths are in millimetres, while the expected values below use metres: 2000 becomes
            // L = 2.
            beam.set(length);
            statik.setBeam(beam);
            foreach (ATH_STD_Support s in supports) statik.addSupport(s);
            return statik;
        }

        private static ATH_STD_Support Support(string name, double pos, support_type type)
        {
            ATH_STD_Support s = new ATH_STD_Support();
            s.set(name, pos, type);
            return s;
        }

        [Fact]
        public void A_beam_on_two_supports_under_a_middle_load_gives_the_textbook_reactions_deflection_and_stress()
        {
            ATH_STD_Statik statik = Beam(2000.0, Support("A", 0.0, support_type.gelenkig), Support("B", 2000.0, support_type.gelenkig));
            ATH_STD_Load load = new ATH_STD_Load();
            // A force of 1000 at mid-span (1000 of 2000) as a permanent load, which
            // m_dz_sicherheit factors.
            load.setPointLoad("1", 1000.0, 0.0, 1000.0, Lastart.Dauerlast);
            statik.addLoad(load);
            statik.m_dz_sicherheit = 1.5;

            ATH_INT_Structool tool = new ATH_INT_Structool();
            Assert.True(tool.compute(statik));
            tool.getResult(out ATH_STD_Result result);

            // Each support takes P/2 = 500, factored by 1.5 to give 750.
            Assert.Equal(500.0 * 1.5, result.m_Fz_reaction[0], 6);
            Assert.Equal(500.0 * 1.5, result.m_Fz_reaction[1], 6);
            ATH_STD_Result_Feld field = Assert.Single(result.m_all_fields);
            double EI = statik.m_material.m_E * statik.m_section.m_Iy;
            // With L = 2 m, L³ = 8. The deflection uses the unfactored load.
            Assert.Equal(1000.0 * 8.0 / (48.0 * EI), field.m_disp, 9);      // P L³ / 48 EI, loads as given
            Assert.Equal(2.0 / 200.0, field.m_disp_limit, 9);                 // L / 200
            Assert.Equal(1.0, field.m_stress / (1.5 * 1000.0 * 2.0 / 4.0 / statik.m_section.m_Wx), 6);  // factored P L / 4 / W
        }

        [Fact]
        public void A_cantilever_is_checked_against_the_cantilever_limit_and_keeps_its_clamping_moment()
        {
            ATH_STD_Statik statik = Beam(1000.0, Support("A", 0.0, support_type.fest));
            ATH_STD_Load load = new ATH_STD_Load();
            // A force of 200 at the free end of a 1 m cantilever; m_nz_sicherheit = 1 keeps the
            // factor out of the numbers.
            load.setPointLoad("1", 1000.0, 0.0, 200.0, Lastart.Nutzlast);
            statik.addLoad(load);
            statik.m_nz_sicherheit = 1.0;

            ATH_INT_Structool tool = new ATH_INT_Structool();
            Assert.True(tool.compute(statik));
            tool.getResult(out ATH_STD_Result result);
            Assert.Equal(200.0, result.m_Fz_reaction[0], 6);
            // The sign of the clamping moment is not checked, only 200 × 1 = 200.
            Assert.Equal(200.0, Math.Abs(result.m_Moment_reaction[0]), 6);   // P L with L = 1 m
            ATH_STD_Result_Feld field = Assert.Single(result.m_all_fields);
            double EI = statik.m_material.m_E * statik.m_section.m_Iy;
            Assert.Equal(200.0 / (3.0 * EI), field.m_disp, 9);                // P L³ / 3 EI
            Assert.Equal(1.0 / 150.0, field.m_disp_limit, 9);
        }

        [Fact]
        public void Compute_refuses_a_single_hinged_support_and_buckling_without_a_load()
        {
            ATH_INT_Structool tool = new ATH_INT_Structool();
            // A single hinged support does not hold the beam, and a buckling check needs a load,
            // so compute returns false in both cases.
            Assert.False(tool.compute(Beam(1000.0, Support("A", 0.0, support_type.gelenkig))));
            ATH_STD_Statik column = Beam(1000.0, Support("A", 0.0, support_type.fest));
            column.m_euler = 1;
            Assert.False(tool.compute(column));
        }

        [Fact]
        public void A_column_takes_Eulers_force_for_the_buckling_length_its_supports_give()
        {
            ATH_STD_Statik column = Beam(3000.0, Support("A", 0.0, support_type.gelenkig), Support("B", 3000.0, support_type.gelenkig));
            column.m_euler = 1;
            column.m_euler_sicherheit = 2.0;
            ATH_STD_Load load = new ATH_STD_Load();
            load.setPointLoad("1", 3000.0, 0.0, 100.0, Lastart.Dauerlast);
            column.addLoad(load);

            ATH_INT_Structool tool = new ATH_INT_Structool();
            Assert.True(tool.compute(column));
            tool.getResult(out ATH_STD_Result result);
            // Hinged at both ends, the buckling length is the full 3 m, so Lk² = 9 in π²EI / Lk².
            double ncr = Math.PI * Math.PI * column.m_material.m_E * column.m_section.m_Iy / 9.0;
            // Euler's force divided by the buckling safety factor 2.
            Assert.Equal(ncr / 2.0, result.m_all_fields[0].m_max_force, 3);
            // m_disp holds Ncr divided by the applied force of 100.
            Assert.Equal(ncr / 100.0, result.m_all_fields[0].m_disp, 6);
        }

        [Fact]
        public void The_GEN_data_and_the_output_list_read_back_as_written()
        {
            ATH_STD_Statik statik = Beam(2500.0, Support("A", 0.0, support_type.fest), Support("B", 2500.0, support_type.gelenkig));
            ATH_STD_Load load = new ATH_STD_Load();
            // The last argument, 300, is read back below as m_length_of_trapez.
            load.setTrapezDistributedLoad("1", 100.0, 2000.0, 0.0, 750.0, Lastart.Nutzlast, 300.0);
            statik.addLoad(load);
            statik.m_lastfall_label = "LF 1";
            ATH_INT_Structool tool = new ATH_INT_Structool();
            DataItem data = new DataItem();
            tool.makeGenData(statik, ref data, 0);
            // Only the first two entries of the list are written (count 2), so 7 is dropped.
            tool.makeGenOutputData(new[] { 3, -105, 7 }, 2, ref data);

            ATH_STD_Statik read = new ATH_STD_Statik();
            tool.makeObject(data, ref read);
            Assert.Equal(2500.0, read.m_beam.get());
            Assert.Equal("LF 1", read.m_lastfall_label);
            Assert.Equal(support_type.gelenkig, read.m_all_supports[1].m_type);
            Assert.Equal(Lastfall.Trapezlast, read.m_all_loads[0].m_force_type);
            Assert.Equal(300.0, read.m_all_loads[0].m_length_of_trapez);
            int[] list = null;
            int count = 0;
            // Returns the count read back and fills list with {3, -105}.
            Assert.Equal(2, tool.getGenOutputDataVorgaben(data.get("GEN"), ref list, ref count));
            Assert.Equal(new[] { 3, -105 }, list);
        }
    }
}
