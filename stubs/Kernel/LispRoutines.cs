// Part of the kernel stand-in: routines of the product's LISP layer that the plug-ins call through the
// host (Application.Invoke); the host shell finds them here where no loaded plug-in defines the name.
// The bar insert asks through the product's prompt functions cpl_dl_entsel, cpl_dl_getpoint and
// cpl_dl_getkword, LISP functions as well (the test-commands plug-in defines them); the STEP export
// asks at the host's editor.
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using HostPoint = Autodesk.AutoCAD.Geometry.Point3d;

namespace Cpl_Net
{
    public class LispRoutines
    {
        /// <summary>
        /// (ath_st3d_bar_new definition nil): new bars of the drawing's bar definition. Answered with the keyword
        /// "Punkte" at the first prompt, each bar is asked by its start and end point and its star joint, until no
        /// start point is given; a picked object (the bar placed on it) makes none here. Answers the number made.
        /// </summary>
        [LispFunction("ath_st3d_bar_new")]
        public int BarNew(ResultBuffer args)
        {
            var definition = new Ename((ObjectId)args.AsArray()[0].Value);
            string points = Main.msgGet("ST3D082", "Punkte");
            int made = 0;
            if (Ask("cpl_dl_entsel", "Stab wählen oder", points) as string != points) return made;
            while (Ask("cpl_dl_getpoint", "Startpunkt") is HostPoint start && Ask("cpl_dl_getpoint", "Endpunkt", start) is HostPoint end)
            {
                Ask("cpl_dl_getkword", "Sternknoten");
                var bar = Main.addToModelSpace(Application.DocumentManager.MdiActiveDocument.Database, new Bar(start, end));
                var data = new DataItem();
                data.set(new object[] { "", "TYPE" }, "BAR");
                data.set(new object[] { "", "DEF" }, definition);
                EntityData.Save(bar, data);
                made++;
            }
            return made;
        }

        /// <summary>
        /// (ath_step_export_data): the STEP export that ath_obj_step_export hands over. Asks for the solid and for the file
        /// (at the command line, as the host asks for a file without its dialog), then calls back ath_exportstep_solid
        /// with both, which writes it; answers its value (1 written, 0 no solid), nothing where one is not given.
        /// </summary>
        [LispFunction("ath_step_export_data")]
        public ResultBuffer StepExportData(ResultBuffer args)
        {
            var editor = Application.DocumentManager.MdiActiveDocument.Editor;
            var solid = editor.GetEntity("Volumenkörper wählen");
            if (solid.Status != Autodesk.AutoCAD.EditorInput.PromptStatus.OK) return null;
            var file = editor.GetString("STEP-Datei");
            if (file.Status != Autodesk.AutoCAD.EditorInput.PromptStatus.OK || string.IsNullOrWhiteSpace(file.StringResult)) return null;
            return Application.Invoke(new ResultBuffer(new TypedValue((int)LispDataType.Text, "ath_exportstep_solid"),
                new TypedValue((int)LispDataType.ObjectId, solid.ObjectId), new TypedValue((int)LispDataType.Text, file.StringResult)));
        }

        /// <summary>The first value a LISP prompt function answers (null for none).</summary>
        private static object Ask(string function, params object[] args)
        {
            var rb = new ResultBuffer(new TypedValue((int)LispDataType.Text, function));
            foreach (object a in args)
                rb.Add(a is HostPoint ? new TypedValue((int)LispDataType.Point3d, a) : new TypedValue((int)LispDataType.Text, a));
            var answer = Application.Invoke(rb)?.AsArray();
            return answer == null || answer.Length == 0 ? null : answer[0].Value;
        }

        /// <summary>A bar in the drawing: the host entity ATH_BAR along the bar's axis.</summary>
        public class Bar : Line
        {
            static readonly string DxfClassName = "ATH_BAR";
            public Bar(HostPoint start, HostPoint end) : base(start, end) { }
        }
    }
}
