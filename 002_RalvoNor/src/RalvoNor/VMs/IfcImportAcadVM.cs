/*
 * Adapts the IFC import view model to AutoCAD. It picks a default drawing template from the
 * working database's measurement setting and the TemplatePath environment variable, and it stores
 * and removes import presets under the name IFC_IMPORT. Progress reports arrive as percentages and
 * are filtered so that only rising values up to 100 reach an AutoCAD progress bar. That bar is
 * created on the first report and stopped once the maximum is reached. Before the base validation
 * runs, CanApply clears both file names when the export drawing exists and is already open in
 * AutoCAD.
 */
using System;
using System.IO;
using Autodesk.AutoCAD.DatabaseServices;

using RalvoNor.GUI;
using PRIBEREN.GeometryModel.ObjectGenerator;
using PRIBEREN.GeometryModel.Reader;
using PRIBEREN.ViewModels.CommandVMs;
using ACA = Autodesk.AutoCAD.ApplicationServices;
using Ath_Net;
using Cpl_Net;

namespace RalvoNor.VMs
{
    internal class IfcImportAcadVM : IfcImportVM
    {
        private ACADProgressBar _ProgressMeter;

        private int _CurrentProgress = 0;

        internal IfcImportAcadVM(IIfcReader ifcReader, IEntityGenerator generator) : base(ifcReader, generator)
        {
            // The default template is chosen at construction, so the export template name starts
            // out filled.
            ExportTemplateFullFileName = GetDefaultTemplateFileName();
        }

        private string GetDefaultTemplateFileName()
        {
            // English measurement selects the imperial template, and any other value selects the
            // metric one; both names are joined to the folder held in the TemplatePath variable.
            var curMeasuremnet = HostApplicationServices.WorkingDatabase.Measurement;
            var templatePath = HostApplicationServices.Current.GetEnvironmentVariable("TemplatePath");

            if (curMeasuremnet == MeasurementValue.English)
                return Path.Combine(templatePath, "ATH_Imperial.dwt");
            else
                return Path.Combine(templatePath, "ATH_Metric.dwt");
        }

        protected override DataItem UseTemplate()
        {
            // Reads the stored preset through two configuration keys; the second key contains
            // IFC_IMPORT, the preset name that SaveTemplate writes and DeleteTemplate removes.
            return Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*IFC_IMPORT*" });
        }

        protected override void SaveTemplate(DataItem data)
        {
            Ath.ObjPresetSave("IFC_IMPORT", data);
        }

        protected override void DeleteTemplate()
        {
            Ath.ObjPresetRem("IFC_IMPORT");
        }

        protected override string OpenFile(string initFileName, FileType fileType, bool checkFileExists = true)
        {
            // Only an export template request with no starting name is redirected to the default
            // template; other file types pass through unchanged.
            if (fileType == FileType.ExportTemplate && string.IsNullOrEmpty(initFileName))
                initFileName = GetDefaultTemplateFileName();

            return base.OpenFile(initFileName, fileType, checkFileExists);
        }

        protected override void ShowProgress(int percentProgress, object userState)
        {
            // Keeps the bar moving forward by dropping reports above 100 or not higher than the
            // last accepted value; for example, reports of 10, 10, 5 and 40 forward only 10 and
            // 40.
            if (percentProgress > 100) return;
            if (percentProgress <= _CurrentProgress) return;
            _CurrentProgress = percentProgress;

            ShowProgress(percentProgress, 100);
        }
        protected override void ShowProgress(int value, int maximum)
        {
            // The bar is created lazily with the maximum passed on the first call, and later calls
            // reuse it until it stops.
            if (_ProgressMeter == null)
            {
                _ProgressMeter = new ACADProgressBar();
                _ProgressMeter.Start(ProgressState, maximum);
            }

            _ProgressMeter.Progress((uint)value);

            // Reaching the maximum stops and discards the bar, so a following call starts a new
            // one.
            if (value >= maximum)
                StopProgress();
        }
        protected override void StopProgress()
        {
            _ProgressMeter.Stop();
            _ProgressMeter = null;
        }

        private bool IsDocumentOpen(string drawingFileName)
        {
            var docs = ACA.Core.Application.DocumentManager;

            foreach (Autodesk.AutoCAD.ApplicationServices.Document doc in docs)
            {
                // Exact, case-sensitive comparison against the name of each open document.
                if (doc.Name == drawingFileName)
                    return true;
            }
            return false;
        }

        protected override bool CanApply(out string errorMessage)
        {
            // When the target drawing exists and is open in this session, both file names are
            // emptied before base validation sees them.
            if (File.Exists(ExportFullFileName) && IsDocumentOpen(ExportFullFileName))
            {
                ImportFullFileName = "";
                ExportFullFileName = "";
            }

            return base.CanApply(out errorMessage);
        }

        protected override bool OnApply()
        {
            if (!base.OnApply())
                return false;

            return true;
        }
    }
}
