// Part of the kernel stand-in: routines of the product's LISP layer that the plug-ins call through the
// host (Application.Invoke); the host shell finds them here where no loaded plug-in defines the name.
// They ask through the product's prompt functions cpl_dl_entsel, cpl_dl_getpoint and cpl_dl_getkword,
// LISP functions as well (the test-commands plug-in defines them).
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
