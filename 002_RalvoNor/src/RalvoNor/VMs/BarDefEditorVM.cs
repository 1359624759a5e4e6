using System;
using System.Collections.Generic;
using Cpl_Net;
using NetBase.Model.Bar;
using NetBase.Views.Controls;
using NetBase.Views.Interfaces;
using QuavaNorSharp.Interfaces;
using QuavaNorSharp.Models.BarDefEditor;

namespace RalvoNor.VMs
{
    /// <summary>
    /// The drawing's half of the bar definition editor (BarDefEditorCmd): the definition is read
    /// from and written to the BAR object through its BarDefReader; picked drawing objects are
    /// added to it as contour parts; the question asked when the editor cannot show a definition.
    /// Written for this part: the first commit names it (BarDefEditorCmd) but holds it nowhere;
    /// its members are those the command uses.
    /// </summary>
    internal class BarDefEditorVM : QuavaNorSharp.VMs.BarDefEditor.BarDefEditorVM
    {
        private static readonly Message _MessageTitle = new Message("ATH_BAR_EDIT_STD_001", "Stabdefinition");
        private static readonly Message _MessageNotSupported = new Message("ATH_BAR_EDIT_STD_018",
            "Diese Stabdefinition kann mit diesem Editor nicht bearbeitet werden.\n"
            + "Ja: im klassischen Editor bearbeiten\nNein: die bisherige Definition verwerfen und neu beginnen");
        private static readonly Message _MessageNoOutline = new Message("ATH_BAR_EDIT_STD_019", "Objekt(e) ohne geschlossene Kontur");

        public BarDefEditorVM(BarDefReader reader, bool allowInteraction, ILibLoadCmd libLoadCmd)
            : base(reader.ReadFromSource(), allowInteraction)
        {
            Reader = reader;
            LibLoadCmd = libLoadCmd;
            WindowTitle = _MessageTitle;
        }

        private BarDefReader Reader { get; }

        /// <summary>The library loader of the plug-in, for definitions picked from libraries.</summary>
        public ILibLoadCmd LibLoadCmd { get; }

        protected override void WriteDefinition(BarDef definition)
        {
            Reader.WriteToSource(definition);
            Main.objUpd(Reader.Source);
        }

        /// <summary>
        /// Asks what to do with a definition the editor cannot show: Yes opens the classic editor,
        /// No starts a new definition, Cancel does neither.
        /// </summary>
        public static GeneralMessageBox.MessageBoxResult ExtendedMessageBox()
        {
            return GeneralMessageBox.ShowMessage(_MessageTitle, _MessageNotSupported,
                GeneralMessageBox.MessageBoxType.YesNoCancel, GeneralMessageBox.MessageBoxImage.Question);
        }

        /// <summary>
        /// Adds the picked objects' outlines to the definition as contour parts, placed relative to
        /// the base point and scaled from the drawing's unit into the definition's. Objects without a
        /// closed outline are left out and named in infoMsg. Returns whether a part was added.
        /// </summary>
        public static bool AddParts(ICollection<Ename> entities, Point3d basePoint, IScene3D scene,
            BarDefReader definition, Action callback, out string infoMsg)
        {
            var barDef = definition.ReadFromSource();
            double factor = 1;
            Main.acad_unit_cv(ref factor, Main.acadUnitGet(), barDef.DefinitionUnit);
            var toDefinition = new Matrix3d().setToScaling(factor).multiply(
                new Matrix3d().setToTranslation(new Vector3d(-basePoint.x, -basePoint.y, -basePoint.z)));

            int added = 0, skipped = 0, number = 1;
            foreach (var e in entities)
            {
                if (!BarDefReader.CanAddToBarDefinition(e))
                {
                    skipped++;
                    continue;
                }
                while (barDef.Parts.ContainsKey("P" + number))
                    number++;
                var contour = new Vertex3Array(new Vertex2Array(Main.gEVl(e, false)));
                contour.transformBy(toDefinition);
                barDef.AddPart(new BarContourPart("P" + number, barDef.DefinitionUnit) { Contour = contour }, "P" + number);
                added++;
            }

            infoMsg = skipped > 0 ? skipped + " " + (string)_MessageNoOutline : null;
            if (infoMsg != null)
                scene?.DisplayMessage(infoMsg);
            if (added == 0)
                return false;
            definition.WriteToSource(barDef);
            Main.objUpd(definition.Source);
            return true;
        }
    }
}
