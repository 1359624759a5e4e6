/*
 * Provides AutoLISP-callable test functions for AutoCAD, each returning "TEST_PASSED" or a failure
 * message string. One test builds a block from a selected profile in inch and in mm and checks
 * that the two sets of extents agree by the inch factor. The other test times the creation of many
 * bars and counts the resulting bar entities in model space. For that run, LISP functions named
 * after prompt functions hand out answers from enumerators that CreateBarsTimeTest fills from
 * BarUseCmdTest's sequences, so they must be filled before the command asks for input; TestInit
 * clears them.
 */
using RalvoNor.Commands;
using RalvoNor.VMs;
using Cpl_Net;
using NetBase.VMs;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Point3d = Autodesk.AutoCAD.Geometry.Point3d;
using Autodesk.AutoCAD.Runtime;

namespace RalvoNor.Tests.Internal
{
    public class TestCommands
    {
        /// <summary>
        /// Reference origin for the non-zero check: a bounds corner whose distance from this point
        /// is within DELTA counts as zero.
        /// </summary>
        private Point3d _ZeroPoint = new Point3d(0,0,0);

        #region fields

        /// <summary>
        /// The three enumerators are null until CreateBarsTimeTest fills them, and the fake prompt
        /// functions call MoveNext on them, so a prompt issued before that fails with a null
        /// reference.
        /// </summary>
        private IEnumerator<object> _CurrentPoints;
        private IEnumerator<object> _CurrentEntities;
        private IEnumerator<string> _CurrentKeywords;

        private const string TEST_PASSED = "TEST_PASSED";
        /// <summary>
        /// Absolute tolerance used for every coordinate and distance comparison in the block units
        /// test.
        /// </summary>
        private const double DELTA = 0.00001; 
        private const double MMperINCH = 25.4; 

        const string DEFINITION_PATH = @"HEROAL_C_50\HE-02\HRL_18233";
        /// <summary>
        /// With AreEqual, a run passes when its time lies between 26000 and 46000 ms inclusive,
        /// that is 36000 ± 10000. A faster run fails just like a slower one.
        /// </summary>
        const int AMOUNT_TEST_BARS = 1000;
        const double EXPECTED_TIME_BARCREATION = 36000;
        const double TOLERANCE_TIME_BARCREATION = 10000;
        /// <summary>
        /// Static, so it is shared by all instances; Test2 reports its elapsed milliseconds and
        /// Idle stops it.
        /// </summary>
        static readonly Stopwatch Watch = new Stopwatch();

        const string METRIC_TEMPLATE_STRING = "ATH_Metric.dwt";

        #endregion

        /// <summary>
        /// Drops any partly consumed answer sequences so a later prompt cannot pick up answers left
        /// from an earlier run.
        /// </summary>
        private void ResetEnumerators()
        {
            _CurrentPoints = null;
            _CurrentEntities = null;
            _CurrentKeywords = null;
        }

        #region LispFunctions

        [LispFunction("TestInit")]
        public void TestInit(ResultBuffer lispArgs)
        {
            // Expects at least one LISP argument; indexing an empty array throws, and a non-string
            // value yields null.
            var DocumentPath = lispArgs.AsArray()[0].Value as string;
            ResetEnumerators();
        }
        

        [LispFunction("Test2")]
        public long Test2(ResultBuffer lispArgs)
        {
            return Watch.ElapsedMilliseconds;
        }

        [LispFunction("DWGcreated")]
        public string DWGcreated(ResultBuffer lispArgs)
        {
            return TEST_PASSED;
        }

        private static void Idle(object sender, EventArgs e)
        {
            // Unsubscribes before stopping the watch, so the handler acts on only the first idle
            // event after it is attached.
            Application.Idle -= Idle;
            Watch.Stop();
        }
        

        [LispFunction("CreateBlockUnitsTest")]
        public string CreateBlockUnitsTest(ResultBuffer lispArgs)
        {
            try
            {
                //preselect selectable block (method "editObj" copied from ASMEDITOR CplDialogEditor.cs)
                Ename acadProfileObject = new Ename();
                var d = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.IsApplicationContext;
                // If the first search finds no object, the search is repeated with the extra flag
                // set to true.
                if (!Main.editObj(ref acadProfileObject, "BGR"))
                {
                    // try to search objects in paperspace
                    Main.editObj(ref acadProfileObject, "BGR", true);
                }

                // read asm definition
                var asmDefReader = new QuavaNorSharp.Models.AsmDefEditor.AsmDefReader(acadProfileObject);
                var ad = asmDefReader.ReadFromSource();

                //create asmdef with solids and references
                var asmeditor = new AsmDefEditorACADVM(asmDefReader, ad);
                // The extrusion must be added before the blocks are created so that they contain
                // geometry to measure.
                asmeditor.AddExtrusion();
                
                //generate block in inch and mm
                ObjectId inchBlockId = AsmDefEditorACADVM.CreateBlock(asmDefReader.GetData(), lUnit.Inch);
                ObjectId mmBlockId = AsmDefEditorACADVM.CreateBlock(asmDefReader.GetData(), lUnit.Mm);

                Extents3d inchExtents = new Extents3d();
                Extents3d mmExtents = new Extents3d();

                var db = Application.DocumentManager.MdiActiveDocument.Database;

                using (Transaction tr = db.TransactionManager.StartTransaction())
                {
                    //get generated bar in inch
                    BlockTableRecord inchBlock = tr.GetObject(inchBlockId, OpenMode.ForRead) as BlockTableRecord;
                    UnitsValue inchUnits = inchBlock.Units;
                    // Each entity overwrites the extents, so only the last entity in the block
                    // decides inchExtents. The same holds for the mm loop below.
                    foreach (ObjectId id in inchBlock)
                    {
                        Entity ent = tr.GetObject(id, OpenMode.ForRead) as Entity;
                        // An entity without bounds ends the test at once; the using block disposes
                        // the transaction on this early return.
                        if (ent.Bounds == null)
                        {
                            return "bounds has no value";
                        }
                        inchExtents = ent.Bounds.Value;
                    }


                    //get generated bar in mm
                    BlockTableRecord mmBlock = tr.GetObject(mmBlockId, OpenMode.ForRead) as BlockTableRecord;
                    UnitsValue mmUnits = mmBlock.Units;
                    foreach (ObjectId id in mmBlock)
                    {
                        Entity ent = tr.GetObject(id, OpenMode.ForRead) as Entity;
                        if (ent.Bounds == null)
                        {
                            return "bounds has no value";
                        }
                        mmExtents = ent.Bounds.Value;
                    }
                }


                //test values are not zero
                var testValues = new List<double>();
                // Distances of all four corners from the origin are collected, and any one within
                // DELTA of zero fails the test.
                testValues.Add(inchExtents.MinPoint.DistanceTo(_ZeroPoint));
                testValues.Add(inchExtents.MaxPoint.DistanceTo(_ZeroPoint));
                testValues.Add(mmExtents.MinPoint.DistanceTo(_ZeroPoint));
                testValues.Add(mmExtents.MaxPoint.DistanceTo(_ZeroPoint));
                foreach (double val in testValues)
                {
                    if (AreEqual(val, 0, DELTA))
                    {
                        return "bounds are zero";
                    }
                }

                

                // test if creation in inch is correct
                var result = new List<bool>();
                // The inch block's coordinates must equal the mm block's times 25.4. For example,
                // a mm max X of 10 requires an inch max X within 0.00001 of 254.
                result.Add(AreEqual(inchExtents.MinPoint.X, mmExtents.MinPoint.X * MMperINCH, DELTA));
                result.Add(AreEqual(inchExtents.MinPoint.Y, mmExtents.MinPoint.Y * MMperINCH, DELTA));
                result.Add(AreEqual(inchExtents.MinPoint.Z, mmExtents.MinPoint.Z * MMperINCH, DELTA));
                result.Add(AreEqual(inchExtents.MaxPoint.X, mmExtents.MaxPoint.X * MMperINCH, DELTA));
                result.Add(AreEqual(inchExtents.MaxPoint.Y, mmExtents.MaxPoint.Y * MMperINCH, DELTA));
                result.Add(AreEqual(inchExtents.MaxPoint.Z, mmExtents.MaxPoint.Z * MMperINCH, DELTA));
                foreach(bool b in result)
                {
                    if (b == false)
                    {
                        return "Creation of Extrusion in mm and inch are not equal";
                    }
                }
                


                Application.DocumentManager.CurrentDocument.Editor.WriteMessage("TestCommand1 erfolgreich aufgerufen\n");
                int n = 0;
                // With no arguments there is nothing to list, so the method returns TEST_PASSED
                // directly.
                if(lispArgs==null)return TEST_PASSED;
                // Echoes each LISP argument to the command line; the test has already passed at
                // this point.
                foreach (var arg in lispArgs)
                {
                    Application.DocumentManager.CurrentDocument.Editor.WriteMessage(String.Format("Argument {0}\n", arg));
                    n++;
                }
                return TEST_PASSED;
            }
            catch (Autodesk.AutoCAD.Runtime.Exception e)
            {
                // Only AutoCAD runtime exceptions are turned into the returned message; other
                // exception types propagate to the caller.
                return e.Message;
            }
        }

        [LispFunction("CreateBarsTimeTest")]
        public string CreateBarsTimeTest(ResultBuffer lispArgs)
        {
            try
            {
                // prepare the answers for the faked prompts
                _CurrentPoints = BarUseCmdTest.GetPoints(AMOUNT_TEST_BARS).GetEnumerator();
                _CurrentEntities = BarUseCmdTest.GetEntityPrompts().GetEnumerator();
                _CurrentKeywords = BarUseCmdTest.GetKeywordPrompts(AMOUNT_TEST_BARS).GetEnumerator();
                
                var cmd = new BarUseCmdTest();
                var libs = cmd.CreateLibraries();
                // Looks up the bar definition by its catalogue path; without it no view model can
                // be built, so the test stops here.
                var preSelectedObj = Model.Libs.LibraryObjectSelection.FindDefinition(libs.Catalogue, DEFINITION_PATH);
                if (preSelectedObj == null)
                {
                    return "preselection is null";
                }
                // create all necessary information for execution
                var vm = cmd.CreateVM(libs, preSelectedObj);
                // The apply command runs with a null parameter before execution, so its work is
                // not part of the measured time.
                vm.CmdApply.Execute(null);

                // create bars
                var stopWatch = Stopwatch.StartNew();
                cmd.Execute(vm);
                stopWatch.Stop();
                long time = stopWatch.ElapsedMilliseconds;

                // get all created bars in new drawing
                var barList = GetObjectsInModelSpace("ATH_BAR");
                var amountCreatedBars = barList.Count;

                // The count must be exactly AMOUNT_TEST_BARS. Bars already present in model space
                // add to the count.
                if (amountCreatedBars != AMOUNT_TEST_BARS)
                {
                    return $"quantity of bars ({amountCreatedBars}) not as expected ({AMOUNT_TEST_BARS})";
                }

                if(!AreEqual(time, EXPECTED_TIME_BARCREATION, TOLERANCE_TIME_BARCREATION))
                {
                    return $"creation time too long: needed time = {time}; expected = {EXPECTED_TIME_BARCREATION}; tolerance = {TOLERANCE_TIME_BARCREATION}";
                }
                Application.DocumentManager.CurrentDocument.Editor.WriteMessage("CreateBarsTimeTest erfolgreich aufgerufen\n");
                return TEST_PASSED;
            }
            catch (Autodesk.AutoCAD.Runtime.Exception e)
            {
                return e.Message;
            }
        }
        #endregion

        private bool AreEqual(double value1, double value2, double delta)
        {
            // The tolerance is inclusive: a difference exactly equal to delta still counts as
            // equal.
            if (Math.Abs(value1 - value2) > delta)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        ///     Lists all objects of a type in workspace
        /// </summary>
        /// <param name="ObjectName">type of object to list</param>
        List<ObjectId> GetObjectsInModelSpace(String ObjectName)
        {
            var returnList = new List<ObjectId>();

            // Reads the active document's model space in a read-only transaction and returns only
            // object ids, which stay valid after the transaction ends.
            Database dwgDb = Application.DocumentManager.MdiActiveDocument.Database;
            using (Transaction tx = dwgDb.TransactionManager.StartTransaction())
            {
                // Get the block table from the drawing
                BlockTable blockTable = tx.GetObject(dwgDb.BlockTableId, OpenMode.ForRead) as BlockTable;
                BlockTableRecord blockTableRecord = tx.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord;
                
                foreach (ObjectId objId in blockTableRecord)
                {
                    // String.Contains compares ordinally, so the match is case-sensitive.
                    if (objId.ObjectClass.DxfName.Contains(ObjectName))
                    {
                        returnList.Add(objId);
                    }
                }
            }
            return returnList;
        }

        #region fakeprompts

        [LispFunction("cpl_dl_getpoint")]
        public object CplDlGetPoint(ResultBuffer lispArgs)
        {
            // Throws once all 2001 prepared point answers, including the null end marker, have
            // been used.
            if (!_CurrentPoints.MoveNext()) throw new System.Exception();
            return _CurrentPoints.Current;
        }

        [LispFunction("cpl_dl_entsel")]
        public object CplDlEntsel(ResultBuffer lispArgs)
        {
            // Advances the shared entity sequence by one step; the single prepared answer comes
            // out on the first call.
            _CurrentEntities.MoveNext();
            return _CurrentEntities.Current;
        }

        [LispFunction("cpl_dl_getkword")]
        public object CplDlGetKword(ResultBuffer lispArgs)
        {
            // Each call takes the next of the AMOUNT_TEST_BARS null keyword answers.
            _CurrentKeywords.MoveNext();
            return _CurrentKeywords.Current;
        }

        #endregion
    }

    /// <summary>
    /// Subclass of the bar command that supplies the prompt answer sequences and runs the use mode
    /// with the settings from a view model.
    /// </summary>
    class BarUseCmdTest : BarUseCmd
    {
        internal static IEnumerable<object> GetEntityPrompts()
        {
            // The only entity answer is the value that Main.msgGet returns for these two
            // arguments.
            yield return Main.msgGet("ST3D082", "Punkte");
        }

        internal static IEnumerable<string> GetKeywordPrompts(int amount)
        {
            for (var i = 0; i < amount; i++)
            {
                yield return null; // star joint in JM mode
            }
        }

        internal static IEnumerable<object> GetPoints(int amount)
        {
            for (var i = 0; i < amount; i++)
            {
                // Each bar runs 100 units along X, and bar i sits at Y = 100·i. For example, i = 2
                // gives (0,200,0) to (100,200,0).
                yield return new Point3d(0, 100 * i, 0); // start point new bar
                yield return new Point3d(100, 100 * i, 0); // end point bar with certain offset in Y-Axis
            }

            // Yielded after all point pairs; CplDlGetPoint returns this null as one more answer
            // before the sequence is exhausted.
            yield return null; // indicates end of point prompts
        }

        internal void Execute(ObjUseACADVM vm)
        {
            // Passes the view model's use mode type, imported definition id, view direction and
            // view mode straight to ExecuteUseMode.
            ExecuteUseMode(vm.SelectedUseModeType, vm.ImportedDefinitionId, vm.SelectedViewDirection, vm.SelectedViewMode);
        }
    }
}
