/*
 * Runs the interactive BIM export for a project chosen in a build tree, writing either an IFC file
 * or Revit family data. Run resolves the project, consumes any preset project id from config,
 * builds a BimProject, overlays IFC attributes stored in the project's block order book, and shows
 * a modal dialog. On confirmation it dispatches on the chosen export type. For IFC exports it
 * writes the edited attributes back to the order book. Run keeps the config value
 * "*IFC_EXPORT_MODE*" at 0 while the dialog is open and sets it to -1 afterwards, and the _Active
 * flag is true for the whole call.
 */
using QuavaNorSharp.Dialoge;
using QuavaNorSharp.Models.BimExport;
using QuavaNorSharp.Views.BIMExport;
using RalvoNor.Model.Ifc;
using Autodesk.AutoCAD.ApplicationServices;
using System;
using System.Collections.Generic;
using QuavaNorSharp.VMs.BIMExport;
using System.Windows.Forms;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Cpl_Net;
using Bravatec_Net = Cpl_Net;
using System.IO;
using Autodesk.AutoCAD.Windows;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;
using Message = Cpl_Net.Message;

namespace RalvoNor.Commands
{
    internal class BimExportCmd : BRAVATEC.ICommand
    {
        /// <summary>
        /// True only while Run executes; every return path in Run resets it to false.
        /// </summary>
        private bool _Active = false;
        private static readonly TrayItem _TrayItem;

        /// <summary>
        /// Runs once per type load, so all instances share one tray item in the status bar, and the
        /// bubble messages reuse it.
        /// </summary>
        static BimExportCmd()
        {
            _TrayItem = new TrayItem();
            Application.StatusBar.TrayItems.Add(_TrayItem);
        }
        public bool Active() => _Active;
        public int Run(string helpTopic = null)
        {
            _Active = true;

            Ename projectId = new Ename();
            object[] path = { "*BUILD*", "EXPORT" };
            // A caller can preset the project under the "*BUILD*"/"EXPORT" key; clearing it right
            // after reading means the preset applies to this run only.
            Main.cfgGet(path, ref projectId);
            Main.cfgSet(path, null);

            // The selection dialog is only shown when no preset id was found.
            if (Ename.isNullOrEmpty(projectId))
                projectId = SelectProject();

            // Returns 0 when no project is chosen; the export mode config has not been touched
            // yet.
            if (Ename.isNullOrEmpty(projectId))
            {
                _Active = false;
                return 0;
            }

            int mode = 0;
            Main.cfgSet(new object[] { "*IFC_EXPORT_MODE*", "MODE" }, mode);
            // InitializeBimData clears the cached IFC config and rebuilds the project; a null
            // result becomes an empty project so the dialog still opens.
            BimProject project = InitializeBimData(projectId);
            project ??= new BimProject();

            RevitExportParameterData parameterData = ReadRevitExportParameterData();
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            string filename = doc.Name;

            // Runs after the project is built, so attributes saved by earlier exports overwrite
            // the freshly built values for matching item numbers.
            ReadIFCAttributesinProject(projectId, ref project);

            BimExportVM vm = new(project, parameterData, filename) { HelpTopic = helpTopic };
            string famexportpath_dummyfile = string.Empty; //Dummy-IFC-File for Family Export
            var view = new BimExportView();

            if (view.ShowModalWindow(vm, true) == 1)
            {
                // Item numbers of the selected items are the keys the exporters use and the keys
                // used in the order book.
                List<string> guids = vm.SelectedItems.Select(item => item.ItemNumber).ToList();

                // An empty path ends the command with 0, but the export mode is reset to -1 first,
                // matching the normal exit.
                if (vm.ExportPath.Length == 0)
                {
                    string message = new Message("ATH_BIM_EXPORT_041", "Keine Ausgabedatei gewählt.");
                    string title = new Message("ATH_BIM_EXPORT_040", "BIM-Export Error");

                    MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Main.cfgSet(new object[] { "*IFC_EXPORT_MODE*", "MODE" }, -1);
                    _Active = false;
                    return 0;
                }
                switch (vm.ExportType)
                {
                    case BimExportType.IFC:
                        Exporter exporter = new();
                        // Attributes are set on the exporter before export, and they are persisted
                        // only after ExportBimRevit returns.
                        exporter.setAttributes(vm.SelectedItems);
                        exporter.ExportBimRevit(vm.ExportPath, guids, true, false);
                        WriteIFCAttributesinProject(projectId, vm.SelectedItems);
                        // The bubble appears only if the file actually exists after the export
                        // call.
                        if (File.Exists(vm.ExportPath))
                            ShowBubbleMessage(vm.ExportPath, new Message("ATH_BIM_EXPORT_026", "IFC-Export"));
                        break;
                    case BimExportType.RevitFamily:
                        var rvtfamvM = vm.ContextVM as RevitFamilyExportVM;
                        var revitparams = rvtfamvM.CurrentXMLParams;
                        //write the parameterlist into RevitXmlData
                        for (int i = 0; i < rvtfamvM.RevitDataItems.Count; i++)
                        {
                            revitparams.parameterRevit[i].Name = rvtfamvM.RevitDataItems[i].Name;
                            revitparams.parameterRevit[i].Parametertype = rvtfamvM.RevitDataItems[i].ParameterType;
                            revitparams.parameterRevit[i].revUnit = rvtfamvM.RevitDataItems[i].AttributeValueUnit;
                            revitparams.parameterRevit[i].revValue = rvtfamvM.RevitDataItems[i].AttributeValue;
                        }
                        //find the destination folder
                        string famfilename = "", famfolder = "";
                        //get the Folder and Filename
                        revitparams.splitRevitdwgName(vm.ExportPath, ref famfolder, ref famfilename);
                        // If the split yields folder F and name N, the XML goes to F\N.xml and the
                        // dummy IFC file to F\N.ifc.
                        string famxmlfile = famfolder + "\\" + famfilename + ".xml";
                        //write XML_file into folder
                        if (File.Exists(famxmlfile))
                        {
                            string message = new Message("ATH_BIM_EXPORT_039", "Revitfamilie-Export Datei existiert!");
                            string title = new Message("ATH_BIM_EXPORT_040", "BIM-Export Error");
                            MessageBox.Show(famxmlfile + " " + message, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            revitparams.WriteXML(famfolder, famfilename);
                            famexportpath_dummyfile = famfolder + "\\" + famfilename + ".ifc";
                            Exporter familyExporter = new();
                            familyExporter.ExportBimRevit(famexportpath_dummyfile, guids, false, true);
                        }

                        // When the XML already existed, famexportpath_dummyfile is still empty,
                        // ChangeExtension returns it unchanged, and File.Exists on an empty path
                        // is false, so no bubble appears.
                        if (File.Exists(Path.ChangeExtension(famexportpath_dummyfile, ".xml")))
                            ShowBubbleMessage(Path.ChangeExtension(famexportpath_dummyfile, ".xml"), new Message("ATH_BIM_EXPORT_027", "Revitfamilie-Export"));
                        break;
                }
            }
            // Reached after a confirmed export or a cancelled dialog; both return 1.
            mode = -1;
            Main.cfgSet(new object[] { "*IFC_EXPORT_MODE*", "MODE" }, mode);
            _Active = false;
            return 1;
        }

        private void ShowBubbleMessage(string path, string title)
        {
            TrayItemBubbleWindow tibw = new TrayItemBubbleWindow();
            tibw.Title = title;
            // The text is the file name only, without folder, followed by the localized success
            // message.
            tibw.Text = Path.GetFileName(path)+" "+ new Message("ATH_BIM_EXPORT_028", "erfolgreich geschrieben!");
            _TrayItem.ShowBubbleWindow(tibw);
            Application.StatusBar.Update();
        }

        /// <summary>
        /// Flattens each item's attributes into alternating key/value strings, for example {A:1,
        /// B:2} becomes ["A","1","B","2"], and stores them under ("IFC", ItemNumber). Items with no
        /// attributes are skipped, so any entry already stored for them stays. Nothing is written
        /// when projectId is empty.
        /// </summary>
        private void WriteIFCAttributesinProject(Ename projectId, List<BimItem> bimItems)
        {
            bool ok = false;
            DtaFilePointer orderbook = null;
            if (!Ename.isNullOrEmpty(projectId))
            {
                orderbook = DtaFilePointer.open(DtaType.BLOCKORDERBOOK, DtaFilePointer.kReadWrite, projectId, null);

                foreach (BimItem item in bimItems)
                {
                    string[] data = new string[(item.Attributes.Count)*2];
                    int counter = 0;
                    foreach (KeyValuePair<string, string> attr in item.Attributes)
                    {
                        data[counter] = attr.Key;
                        counter++;
                        data[counter] = attr.Value;
                        counter++;
                    }

                    if (data.Length != 0)
                    {
                        ok = orderbook.set(new object[] { "IFC", item.ItemNumber }, data);
                    }
                }

                ok = DtaFilePointer.close(ref orderbook);
            }

        }

        /// <summary>
        /// Reverses WriteIFCAttributesinProject: lists every key under "IFC", reads each stored
        /// array, and pairs elements 0/1, 2/3 and so on into a dictionary. Each dictionary is
        /// applied with ModifyAttributes to the item number that is its key.
        /// </summary>
        private void ReadIFCAttributesinProject(Ename projectId, ref BimProject bimItems)
        {
            bool ok = false;
            DtaFilePointer orderbook = null;
            if (!Ename.isNullOrEmpty(projectId))
            {
                orderbook = DtaFilePointer.open(DtaType.BLOCKORDERBOOK, DtaFilePointer.kReadWrite, projectId, null);
                object[] guids = new object[0];
                orderbook.lobjDir(new object[] { "IFC" }, ref guids);

                foreach (string guid in guids)
                {
                    string[] attributes = new string[0];
                    if (orderbook.lobjGet(new object[] { "IFC", guid }, ref attributes))
                    {
                        // Empty arrays are skipped, so ModifyAttributes is only called for items
                        // that have at least one pair.
                        if (attributes.Length != 0)
                        {
                            IDictionary<string, string> dict = new Dictionary<string, string>();
                            for (int counter = 0; counter < attributes.Length; counter = counter + 2)
                            {
                                KeyValuePair<string, string> entry = new(attributes[counter], attributes[counter + 1]);
                                dict.Add(entry);
                            }

                            bimItems.ModifyAttributes(guid, dict);
                        }
                    }
                }

                ok = DtaFilePointer.close(ref orderbook);
            }
        }

        /// <summary>
        /// Reads the family folder from the BRAVATEC_DICT/ATH_REVIT entries of the drawing's named
        /// objects dictionary. Returns null when no "folder" tag is found or when any lookup fails,
        /// since GetAt throws for a missing key.
        /// </summary>
        private RevitExportParameterData ReadRevitExportParameterData()
        {
            string appName = "ATH_REVIT";
            string appDict = "BRAVATEC_DICT";
            string famXmlName = "";
            string famFolder = "";
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            bool found = false;

            try
            {
                using (Transaction trans = db.TransactionManager.StartTransaction())
                {
                    DBDictionary nod = (DBDictionary)trans.GetObject(db.NamedObjectsDictionaryId, OpenMode.ForRead);

                    DBDictionary bravatec_dict = (DBDictionary)trans.GetObject(nod.GetAt(appDict), OpenMode.ForRead);
                    if (bravatec_dict != null)
                    {
                        DBDictionary ath_revit = (DBDictionary)trans.GetObject(bravatec_dict.GetAt(appName), OpenMode.ForRead);

                        foreach (DBDictionaryEntry entry in ath_revit)
                        {
                            // Each dictionary entry overwrites famXmlName, so the name kept is the
                            // last entry's key, even when the folder came from an earlier entry.
                            famXmlName = entry.m_key;
                            string entry_value = entry.m_value.ToString();

                            Xrecord rec = (Xrecord)trans.GetObject(ath_revit.GetAt(entry.m_key), OpenMode.ForRead);
                            if (rec != null)
                            {
                                if (rec.Data != null)
                                {
                                    //Read RecordData
                                    TypedValue[] val = rec.Data.AsArray();
                                    for (int i = 0; i < val.Length; i++)
                                    {
                                        // Matches the value "folder" and takes the next value as
                                        // the folder; the i++ skips that folder value so it is not
                                        // tested itself. A later match overwrites an earlier one.
                                        if (val[i].Value.ToString() == "folder")
                                        {
                                            if (i + 1 < val.Length)
                                            {
                                                famFolder = (string)val[i + 1].Value;
                                                found = true;
                                                i++;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                return null;
            }

            if (found)
            {
                var parameterData = new RevitExportParameterData();
                parameterData.XmlFilename = famXmlName;
                parameterData.Folder = famFolder;
                return parameterData;
            }
            else
                return null;
        }

        private Ename SelectProject()
        {
            return BuildSelectDlg.SelectNode(false);
        }
        /// <summary>
        /// Clears the "*IFC_OBJECTS*" and "*IFC_PROJECT*" config entries before ifc_export_map
        /// fills them for this project. The exporter then builds the BimProject, so these steps
        /// must run in this order.
        /// </summary>
        private BimProject InitializeBimData(Ename projectId)
        {
            Main.cfgSet("*IFC_OBJECTS*", null);
            Main.cfgSet("*IFC_PROJECT*", null);
            Main.ifc_export_map(projectId);

            var exporter = new Model.Ifc.Exporter();
            return exporter.ExportBim();
        }
    }
}
