using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using QuavaNor.Tests.RalvoNorStart;
using Xunit;
using AcCore = Autodesk.AutoCAD.ApplicationServices.Core;
using WindowSettings = PRIBEREN.Model.Application.ApplicationSettings.WindowSettings;

namespace QuavaNor.Tests.WPF
{
	// The WPF command jobs through AthCommands: each makes its view and view-model and opens the
	// window, which closes at once as cancelled here; what the command does then is asserted.
	[Collection("HostShell")]
	public class CommandJobsTests
	{
		private static int ModelSpaceCount()
		{
			var db = AcCore.Application.DocumentManager.MdiActiveDocument.Database;
			using (var tr = db.TransactionManager.StartTransaction())
			{
				var bt = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead);
				int n = 0;
				foreach (ObjectId id in (BlockTableRecord)tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForRead)) n++;
				return n;
			}
		}

		// ath_opt_path_menu (AthPathsCmd), pla_profile_defcenter, pla_parametric_profile
		// (ParametricProfileCmd), ath_ldr_dial_old (LeaderView): the window's code, 0 when cancelled.
		[Theory]
		[InlineData("ath_opt_path_menu")]
		[InlineData("ath_ldr_dial_old")]
		[InlineData("pla_profile_defcenter")]
		[InlineData("pla_parametric_profile")]
		public void A_cancelled_window_job_returns_0(string function)
		{
			Assert.Equal(0, AthJob.Call(function));
		}

		// pla_norm_profile (NormProfileCmd): its view-model reads the source of the application's
		// current object, which the command's application (ParametricProfileCmd.MyApp) never
		// has: the job stops there before its window.
		[Fact]
		public void pla_norm_profile_stops_at_the_missing_current_object()
		{
			Assert.Throws<System.NullReferenceException>(() => AthJob.Call("pla_norm_profile"));
		}

		// ath_ifc_import (IfcImportCmd): its view-model proposes the host's metric template from
		// the template folder; cancelled, nothing is imported.
		[Fact]
		public void ath_ifc_import_cancelled_returns_0()
		{
			HostApplicationServices.Current.SetEnvironmentVariable("TemplatePath", System.IO.Path.GetTempPath());
			Assert.Equal(0, AthJob.Call("ath_ifc_import"));
		}

		// ath_aux_constr (AuxConstructionsCmd): only an OK builds the construction lines.
		[Fact]
		public void ath_aux_constr_cancelled_draws_nothing()
		{
			int before = ModelSpaceCount();
			AthJob.Call("ath_aux_constr");
			Assert.Equal(before, ModelSpaceCount());
		}

		// ath_aux_constr's hip roof (WalmdachVM): the walls under the eaves do not move the ridge
		// ends; the ridge lies as on the same roof without walls.
		[Fact]
		public void ath_aux_constr_hip_roof_ridge_does_not_move_with_the_eaves_height()
		{
			var onWalls = new QuavaNorSharp.VMs.Ath_K3DForm.WalmdachVM(null) { EavesHeight = 2500.0 };
			var onGround = new QuavaNorSharp.VMs.Ath_K3DForm.WalmdachVM(null) { EavesHeight = 0.0 };

			// The ridge is the last line of the roof's geometry.
			var walls = onWalls.GetGeometry();
			var ground = onGround.GetGeometry();
			var ridge = walls.getVertex(walls.len() - 1);
			var expected = ground.getVertex(ground.len() - 1);

			Assert.Equal(expected.p1.x, ridge.p1.x, 6);
			Assert.Equal(expected.p2.x, ridge.p2.x, 6);
		}

		// ath_aux_constr's preview seen from the east (O) or west: drawn as the program's named views
		// (AthGdxBasics) look from there.
		[Theory]
		[InlineData(QuavaNorSharp.VMs.Ath_K3DForm.ViewDirection.O, "O")]
		[InlineData(QuavaNorSharp.VMs.Ath_K3DForm.ViewDirection.W, "W")]
		public void ath_aux_constr_preview_looks_from_the_chosen_side(QuavaNorSharp.VMs.Ath_K3DForm.ViewDirection dir, string view)
		{
			var roof = new QuavaNorSharp.VMs.Ath_K3DForm.WalmdachVM(null) { ViewDirection = dir };

			var drawn = (Cpl_Net.VertexArray)roof.CurrentPreview.getDisplayList().Single().geom;
			var expected = roof.GetGeometry().transformBy(QuavaNorSharp.VMs.GdxFolder.AthGdxBasics.cpl_g_mtx_view_dir(view));

			// A corner away from the view's centre: the side looked from decides where it lies.
			Assert.Equal(expected.getVertex(9).p1.x, drawn.getVertex(9).p1.x, 6);
			Assert.Equal(expected.getVertex(9).p1.y, drawn.getVertex(9).p1.y, 6);
		}

		// ath_ldr_dial (LeaderCmd) and the object editors (ObjectEditCmd): cancelled, nothing is
		// written but the window's place, kept per object type.
		[Theory]
		[InlineData("ath_ldr_dial", "LDR")]
		[InlineData("ath_spacer_dial", "KLOTZ")]
		[InlineData("ath_dm_dial", "DM")]
		[InlineData("ath_fo_dial", "FOLIE")]
		[InlineData("ath_di_dial", "DICHT")]
		[InlineData("ath_si_dial", "SILIKON")]
		public void An_editor_cancelled_returns_0_and_keeps_its_window_place(string function, string objType)
		{
			AthJob.Call("LispToCSharpToLisp2"); // the plug-in started
			var settings = NetCommands.AthCommandsPlugin.App.Settings;
			settings.WriteWindowSettings(objType, new WindowSettings(-7, -7, 1, 1));

			Assert.Equal(0, AthJob.Call(function));

			Assert.NotEqual(-7, settings.ReadWindowSettings(objType).Left);
		}

		// ath_ldr_dial's editor (LeaderCmd's view-model over the leader definition) on a picked
		// leader: a text typed into its row becomes the leader's label at once.
		[Fact]
		public void The_leader_editor_writes_a_typed_text_to_the_picked_leader()
		{
			Cpl_Net.Main.cfgSet(new object[] { "*LDR*", "SUBTYPE" }, null);
			var id = RalvoNorCommands.StepExportTests.AddToModelSpace(new DBPoint());
			var leader = new Cpl_Net.Ename(id);
			var fp = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.ENAME, Cpl_Net.DtaFilePointer.kReadWrite, leader);
			fp.set(new object[] { "", "TYPE" }, "LDR");
			Cpl_Net.DtaFilePointer.close(ref fp);
			var editor = AcCore.Application.DocumentManager.MdiActiveDocument.Editor;
			editor.SetImpliedSelection(new[] { id });
			try
			{
				var vm = new QuavaNorSharp.VMs.Leader2VM((QuavaNorSharp.Data.AthLeaderDefinition)QuavaNorSharp.Data.Factory.ReadDefinition("LDR"));
				vm.ObjectVM.TextList[0].Name = "Riegel";
			}
			finally { editor.SetImpliedSelection(new ObjectId[0]); }

			string label = "";
			fp = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.ENAME, Cpl_Net.DtaFilePointer.kRead, leader);
			Assert.True(fp.get(new object[] { "", "LABEL" }, ref label));
			Assert.Equal("Riegel", Cpl_Net.Main.bezGet(label));
		}

		// ATH_NORM_BLK_LIB2 (NormBlkLibCmd) and its layer set-up, from the shell.
		[Theory]
		[InlineData("ATH_NORM_BLK_LIB2")]
		[InlineData("ATH_NORM_BLK_LIB2_INIT")]
		public void The_norm_block_library_commands_run_from_the_shell(string command)
		{
			string output = RalvoNorStartTests.Run(typeof(NetCommands.AthCommandsPlugin).Assembly.Location, command);
			// the shell terminated the plug-in at the end of its input: started again for the AthJob calls
			((Autodesk.AutoCAD.Runtime.IExtensionApplication)new NetCommands.AthCommandsPlugin()).Initialize();
			Assert.EndsWith("Befehl: " + command + "\nBefehl: ", output.Replace("\r\n", "\n"));
		}
	}
}
