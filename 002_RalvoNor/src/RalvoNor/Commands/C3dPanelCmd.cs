/*
 * Runs an interactive AutoCAD command that places a chosen panel definition into the unoccupied
 * fields of a frame. Run checks authorization, then drives a small state machine: each handler
 * returns the next state, and instance fields carry the selected definition, frame, axis and
 * fields from one state to the next. The loop ends at Apply or Cancel. On Apply, every selected
 * field is passed to a LISP-callable function through Application.Invoke inside one transaction.
 * ResetCommand always restores the starting state afterwards, so the same instance can run again.
 */
using NetBase.Model.Libs;
using NetBase.Views.Interfaces;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;

using Cpl_Net;
using Bravatec_Net = Cpl_Net;

using NetBase.VMs.General;

using System;
using System.Collections.Generic;
using System.Linq;

using QuavaNorSharp.Interfaces;

using Ath_Net;

using NetBase.Model.General;

using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Point3d = Autodesk.AutoCAD.Geometry.Point3d;
using Vector3d = Autodesk.AutoCAD.Geometry.Vector3d;
using LispDataType = Autodesk.AutoCAD.Runtime.LispDataType;


namespace RalvoNor.Commands
{
    /// <summary>
    /// Interactive command object whose selection state lives in instance fields between prompts
    /// and is cleared after every run.
    /// </summary>
    internal class C3dPanelCmd : BRAVATEC.ICommand
    {
        /// <summary>
        /// Command name, also used as the prefix of most message ids below.
        /// </summary>
        internal const string Name = "QUAVANOR3D_PANEL";

        private static readonly Message _CommandTitle = new Message($"C:{Name}", "Füllung bestimmen");
        /// <summary>
        /// Prompt messages carry an id plus a German default text; the invalid-object message uses
        /// an id that is not built from Name.
        /// </summary>
        private static readonly Message _MessageSelectBorderObject = new Message($"{Name}_001", "Grenzobjekt der 3D-Position wählen oder");
        private static readonly Message _MessageSelectFields = new Message($"{Name}_002", "Felder für Füllungen wählen");
        private static readonly Message _MessageRemoveFields = new Message($"{Name}_003", "Füllungen entfernen oder");
        private static readonly Message _MessageInvalidObject = new Message("QUAVANOR3D_002", "Objekt nicht geeignet");
        /// <summary>
        /// In AutoCAD keyword input, the capital letters mark the short form a user can type, so
        /// "ALle" and "ANgrenzende" stay distinguishable although both start with A.
        /// </summary>
        private static readonly Message _KeywordAll = new Message($"{Name}_004", "ALle");
        private static readonly Message _KeywordNeighbouring = new Message($"{Name}_005", "ANgrenzende");
        private static readonly Message _KeywordBackwards = new Message($"{Name}_006", "Zurück");
        private static readonly Message _KeywordAccept = new Message($"{Name}_007", "Übernehmen");
        private static readonly Message _KeywordBackwards2 = new Message($"{Name}_008", "Zurück");

        private const string _HelpTopic = "~_C3D_PANEL";
        private readonly ILibLoadCmd _LibLoad;

        private readonly static HelpAction _HelpAction = new HelpAction(_HelpTopic);

        /// <summary>
        /// Current step of the state machine; Run loops until it reaches Apply or Cancel.
        /// </summary>
        private CommandState _State = CommandState.SelectPanel;
        /// <summary>
        /// Selections gathered across states, read by later states and by CreatePanels, and nulled
        /// again by ResetCommand.
        /// </summary>
        private Ename _SelectedPanelDefinition = null;
        private FrameAxis _SelectedAxis = null;
        private Frame _SelectedFrame = null;
        private List<FrameField> _SelectedFields = null;

        internal C3dPanelCmd(ILibLoadCmd libLoad)
        {
            _LibLoad = libLoad;
        }

        #region types
        /// <summary>
        /// Apply and Cancel are terminal: Run stops looping on them and HandleState has no handler
        /// for them.
        /// </summary>
        private enum CommandState
        {
            SelectPanel,
            SelectBar,
            MarkFields,
            SelectFields,
            Apply,
            Cancel
        }

        /// <summary>
        /// In-memory snapshot of a PLAN object: its fields (read from the "BOT" ids) and the
        /// distinct axes that bound them.
        /// </summary>
        private class Frame
        {
            /// <summary>
            /// Returns null for an empty id or a non-PLAN object; otherwise builds one FrameField
            /// per "BOT" entry, with the axes it lists under "LIM".
            /// </summary>
            internal static Frame Create(Ename frameId)
            {
                if (Ename.isNullOrEmpty(frameId))
                    return null;

                // Axes are de-duplicated by id, so two fields that share a border id hold the same
                // FrameAxis instance, which FindUnOccupiedNeighbours relies on.
                Dictionary<Ename, FrameAxis> axes = new Dictionary<Ename, FrameAxis>();
                List<FrameField> fields = new List<FrameField>();

                using (DtaFilePointer dtaPtr = DtaFilePointer.open(DtaType.EXED, DtaFilePointer.kRead, frameId))
                {
                    dtaPtr.TryGetValue(DataKeys.Type, out string type);
                    if (type != "PLAN")
                        return null;

                    Ename[] botIds = new Ename[0];
                    dtaPtr.get("BOT", ref botIds);
                    foreach (var botId in botIds)
                    {
                        using (DtaFilePointer botPtr = DtaFilePointer.open(DtaType.EXED, DtaFilePointer.kRead, botId))
                        {
                            Ename[] limIds = new Ename[0];
                            botPtr.get("LIM", ref limIds);
                            List<FrameAxis> borderAxes = new List<FrameAxis>();
                            foreach (var limId in limIds)
                            {
                                if (!axes.TryGetValue(limId, out FrameAxis axis))
                                {
                                    axis = new FrameAxis(limId);
                                    axes.Add(limId, axis);
                                }
                                borderAxes.Add(axis);
                            }

                            // A field counts as occupied as soon as any entry under "PANEL" is a
                            // non-empty id; a missing or all-empty array leaves it free.
                            Ename[] fieldPanelIds = null;
                            botPtr.get("PANEL", ref fieldPanelIds);
                            bool isOccupied = fieldPanelIds != null && Array.Exists(fieldPanelIds, id => !Ename.isNullOrEmpty(id));

                            // A field without "MTX" falls back to the identity transform.
                            Bravatec_Net.Matrix3d transformation = null;
                            if (!botPtr.get("MTX", ref transformation))
                                transformation = Bravatec_Net.Matrix3d.kIdentity;

                            VertexArray geometry = null;
                            botPtr.get("VL", ref geometry);

                            // The converted matrix is stored as the field's WorldToField
                            // transform, which PrepareSelection uses to place the preview
                            // geometry.
                            Autodesk.AutoCAD.Geometry.Matrix3d inverted = Convert(transformation);
                            FrameField field = new FrameField(botId, geometry, isOccupied, borderAxes, inverted);
                            fields.Add(field);
                        }
                    }

                    return new Frame(frameId, axes.Values.ToList(), fields);
                }
            }

            /// <summary>
            /// Builds a row-major 4x4 matrix whose columns are normal, xAxis, yAxis and origin.
            /// Local X therefore maps to normal, Y to xAxis and Z to yAxis. Example: the local
            /// point (1,0,0) maps to origin + normal.
            /// </summary>
            private static Autodesk.AutoCAD.Geometry.Matrix3d Convert(Bravatec_Net.Matrix3d transformation)
            {
                Bravatec_Net.Point3d origin = null;
                Bravatec_Net.Vector3d normal = null, xAxis = null, yAxis = null;
                transformation.getCoordSystem(ref origin, ref normal, ref xAxis, ref yAxis);

                double[] matrix = new double[] {
                    normal.x, xAxis.x, yAxis.x, origin.x,
                    normal.y, xAxis.y, yAxis.y, origin.y,
                    normal.z, xAxis.z, yAxis.z, origin.z,
                    0, 0, 0, 1
                };
                Autodesk.AutoCAD.Geometry.Matrix3d result = new Autodesk.AutoCAD.Geometry.Matrix3d(matrix);

                return result;
            }

            /// <summary>
            /// Private; instances only come from Create, which guarantees non-null axis and field
            /// lists.
            /// </summary>
            private Frame(Ename frameId, List<FrameAxis> axes, List<FrameField> fields)
            {
                Id = frameId;
                Axes = axes ?? throw new ArgumentNullException(nameof(axes));
                Fields = fields ?? throw new ArgumentNullException(nameof(fields));
            }

            internal Ename Id { get; }

            internal IReadOnlyCollection<FrameAxis> Axes { get; }

            internal IReadOnlyCollection<FrameField> Fields { get; }


            /// <summary>
            /// SelectBarEntity uses this to reject frames in which every field already holds a
            /// panel.
            /// </summary>
            public bool HasUnOccupiedFields => Fields.Any(f => !f.IsOccupied);


            /// <summary>
            /// Matches by Ename.Equals, so an axis id read from a bar finds the FrameAxis built
            /// from the "LIM" data.
            /// </summary>
            internal FrameAxis FindAxis(Ename axisId)
            {
                return Axes.FirstOrDefault(ax => ax.Id.Equals(axisId));
            }

            /// <summary>
            /// Contains compares FrameAxis by reference, since the class does not override Equals.
            /// This works only because Create shares a single instance per axis id.
            /// </summary>
            internal List<FrameField> FindUnOccupiedNeighbours(FrameAxis axis)
            {
                return Fields.Where(f => f.BorderAxes.Contains(axis)).Where(f => !f.IsOccupied).ToList();
            }

            internal List<FrameField> GetUnOccupiedFields()
            {
                return Fields.Where(f => !f.IsOccupied).ToList();
            }
        }

        /// <summary>
        /// Identity wrapper for an axis id; it has no equality override, so instances compare by
        /// reference.
        /// </summary>
        private class FrameAxis
        {
            internal FrameAxis(Ename axisId)
            {
                Id = axisId;
            }

            internal Ename Id { get; }
        }

        /// <summary>
        /// One fillable field: its outline vertices, occupancy flag, bounding axes and
        /// local-to-world placement.
        /// </summary>
        private class FrameField
        {
            internal FrameField(Ename fieldId, VertexArray geometry, bool isOccupied, List<FrameAxis> borderAxes, Autodesk.AutoCAD.Geometry.Matrix3d worldToField)
            {
                Id = fieldId;
                IsOccupied = isOccupied;
                BorderAxes = borderAxes;
                WorldToField = worldToField;
                Geometry = geometry;
            }

            public bool IsOccupied { get; }

            public Autodesk.AutoCAD.Geometry.Matrix3d WorldToField { get; }

            public VertexArray Geometry { get; }

            internal IReadOnlyCollection<FrameAxis> BorderAxes { get; }
            internal Ename Id { get; }
        }
        #endregion


        public bool Active() => true;

        /// <summary>
        /// Returns 1 only when panel creation committed. Authorization failure, cancellation and
        /// any exception all return 0, and the exception is logged.
        /// </summary>
        public int Run(string helpTopic = null)
        {
            try
            {
                if (!LspFcn.dlAuthorized(AthenaFeatures.AthenaC3D, true))
                    return 0;

                LspFcn.commandTracing(Name);
                Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage(_CommandTitle.get().ToUpper() + "\n");
            }
            catch (Exception ex)
            {
                ExceptionLogger.logException(ex);
                return 0;
            }

            try
            {
                // Each pass runs the handler for the current state; handlers loop internally on
                // invalid input, so this loop advances only on a real transition.
                while (!(_State == CommandState.Apply || _State == CommandState.Cancel))
                {
                    _State = HandleState(_State);
                }

                if (_State == CommandState.Apply)
                {
                    Document doc = Application.DocumentManager.MdiActiveDocument;
                    // The commit happens only after CreatePanels has processed every selected
                    // field; if it throws part-way, the transaction is aborted and 0 is returned.
                    using (Transaction tr = doc.TransactionManager.StartTransaction())
                    {
                        try
                        {
                            CreatePanels();
                            tr.Commit();
                            return 1;
                        }
                        catch (Exception ex)
                        {
                            ExceptionLogger.logException(ex);
                            tr.Abort();
                            return 0;
                        }
                    }
                }
                return 0;
            }
            catch (Exception ex)
            {
                ExceptionLogger.logException(ex);
                return 0;
            }
            finally
            {
                // In finally so that the state is reset on every exit path, including cancel and
                // exceptions.
                ResetCommand();
            }
        }

        private void ResetCommand()
        {
            _State = CommandState.SelectPanel;
            _SelectedPanelDefinition = null;
            _SelectedAxis = null;
            _SelectedFrame = null;
            _SelectedFields = null;
        }

        /// <summary>
        /// Dispatches to the handler for the current state; receiving Apply or Cancel throws, but
        /// Run never passes them.
        /// </summary>
        private CommandState HandleState(CommandState currentState)
        {
            switch (currentState)
            {
                case CommandState.SelectPanel:
                    return SelectPanelDefinition();
                case CommandState.SelectBar:
                    return SelectBarEntity();
                case CommandState.MarkFields:
                    return MarkFields();
                case CommandState.SelectFields:
                    return SelectFields();
                default:
                    throw new InvalidOperationException("invalid command state");
            }
        }

        /// <summary>
        /// An empty library selection cancels the whole command.
        /// </summary>
        private CommandState SelectPanelDefinition()
        {
            Ename selectedPanelDef = _LibLoad.SelectDefinition(LibraryType.Panel, LibraryObjectType.Definition, null);
            if (Ename.isNullOrEmpty(selectedPanelDef))
                return CommandState.Cancel;

            _SelectedPanelDefinition = selectedPanelDef;
            return CommandState.SelectBar;
        }

        /// <summary>
        /// Re-prompts until a usable bar is picked. A pick fails if it is not a bar, its frame or
        /// axis can't be resolved, or the frame has no free field. Any selection error or an empty
        /// pick cancels.
        /// </summary>
        private CommandState SelectBarEntity()
        {
            var scene = new NetCommands.ACADScene(Application.DocumentManager.MdiActiveDocument);

            while (true)
            {
                Ename selectedEntity = scene.SelectEntity(_MessageSelectBorderObject, _HelpAction.Execute, out Scene3DErrorCode selectionResult);
                if (selectionResult != Scene3DErrorCode.NoError)
                    return CommandState.Cancel;
                else if (Ename.isNullOrEmpty(selectedEntity))
                    return CommandState.Cancel;

                else if (TryGetFrameAndAxis(selectedEntity, out Frame frame, out FrameAxis axis))
                {

                    if (frame.HasUnOccupiedFields)
                    {
                        _SelectedAxis = axis;
                        _SelectedFrame = frame;
                        return CommandState.MarkFields;
                    }

                }

                scene.DisplayMessage(_MessageInvalidObject + "\n");
            }
        }

        /// <summary>
        /// Resolves a bar to its frame via "TOP" and to its axis via "GL_BAS", falling back to the
        /// bar itself as the axis id when "GL_BAS" is empty.
        /// </summary>
        private bool TryGetFrameAndAxis(Ename entity, out Frame frame, out FrameAxis axis)
        {
            frame = null;
            axis = null;

            if (!Main.barType(entity))
                return false;

            using (DtaFilePointer barPtr = DtaFilePointer.open(DtaType.BAR, DtaFilePointer.kRead, entity))
            {
                barPtr.TryGetValue(new DataKey("TOP"), out Ename topId);
                if (Ename.isNullOrEmpty(topId))
                    return false;

                barPtr.TryGetValue(new DataKey("GL_BAS"), out Ename axisId);
                Ename axId = Ename.isNullOrEmpty(axisId) ? entity : axisId;

                // Reuses the cached frame when the same frame is picked again, such as after going
                // back from MarkFields. This keeps the already-built FrameAxis instances instead
                // of reloading them.
                if (_SelectedFrame != null && _SelectedFrame.Id.Equals(topId))
                {
                    frame = _SelectedFrame;
                    axis = frame.FindAxis(axId);
                    if (frame != null && axis != null)
                        return true;
                }

                // A "TOP" that is not a PLAN throws. The exception leaves the state loop and
                // reaches Run's outer catch, which ends the command with 0.
                using (DtaFilePointer framePtr = DtaFilePointer.open(DtaType.EXED, DtaFilePointer.kRead, topId))
                {
                    framePtr.TryGetValue(DataKeys.Type, out string type);
                    if (type != "PLAN")
                        throw new Exception("unexpected format");

                    frame = Frame.Create(topId);
                    axis = frame?.FindAxis(axId);
                    return frame != null && axis != null;
                }
            }
        }

        /// <summary>
        /// Offers All, Neighbouring (only when the picked axis borders at least one free field),
        /// Back and "?" for help. All is the default.
        /// </summary>
        private CommandState MarkFields()
        {
            string keyAll = _KeywordAll;
            string keyClips = _KeywordNeighbouring;
            string keyBackwards = _KeywordBackwards;

            Editor editor = Application.DocumentManager.MdiActiveDocument.Editor;
            PromptKeywordOptions keywordOpts = new PromptKeywordOptions(_MessageSelectFields) { AllowNone = false };
            keywordOpts.AppendKeywordsToMessage = true;

            List<FrameField> unOccupiedClips = _SelectedFrame.FindUnOccupiedNeighbours(_SelectedAxis);
            keywordOpts.Keywords.Add(keyAll);
            if (unOccupiedClips.Count > 0)
                keywordOpts.Keywords.Add(keyClips);
            keywordOpts.Keywords.Add(keyBackwards);
            keywordOpts.Keywords.Add("?");
            keywordOpts.Keywords.Default = keyAll;

            PromptResult propRes;
            do
            {
                // "?" opens help and asks again; any other result, including cancel, leaves the
                // loop.
                propRes = editor.GetKeywords(keywordOpts);
                if (propRes.Status == PromptStatus.OK && propRes.StringResult == "?")
                    _HelpAction.Execute();
                else
                    break;
            }
            while (true);


            // Escape or any other non-OK status cancels the command.
            if (propRes.Status != PromptStatus.OK)
                return CommandState.Cancel;

            if (propRes.StringResult == keyBackwards)
                return CommandState.SelectBar;

            else if (propRes.StringResult == keyAll)
                _SelectedFields = _SelectedFrame.GetUnOccupiedFields();

            else if (propRes.StringResult == keyClips)
                _SelectedFields = unOccupiedClips;

            else
                throw new Exception("unknown keyword");

            // Both choices yield at least one field, because SelectBarEntity demands a free field
            // and Neighbouring is offered only for a non-empty list. Example: 3 fields go on to
            // SelectFields; 1 field goes straight to Apply.
            return _SelectedFields.Count > 1 ? CommandState.SelectFields : CommandState.Apply;
        }

        /// <summary>
        /// Shows a marker for each candidate field and lets the user pick. On Accept, the field
        /// list is replaced by the container's current selection; Back returns to MarkFields.
        /// </summary>
        private CommandState SelectFields()
        {
            // Guard for a single field, which needs no narrowing.
            if (_SelectedFields.Count <= 1)
                return CommandState.Apply;

            // The container is disposed on every return path, including cancel and back.
            using (var container = new TransientSelectableCollection<FrameField>())
            {
                PrepareSelection(container, _SelectedFields);

                string keyAccept = _KeywordAccept;
                string keyBackwards = _KeywordBackwards2;

                PromptEntityOptions selectionOpts = new PromptEntityOptions(_MessageRemoveFields);
                selectionOpts.AppendKeywordsToMessage = true;
                selectionOpts.AllowNone = true;
                selectionOpts.Keywords.Add(keyAccept);
                selectionOpts.Keywords.Add(keyBackwards);
                selectionOpts.Keywords.Add("?");
                selectionOpts.Keywords.Default = keyAccept;

                Document doc = Application.DocumentManager.MdiActiveDocument;
                while (true)
                {
                    var propResult = doc.Editor.GetEntity(selectionOpts);
                    // Any status other than an entity pick or a keyword, for example Escape,
                    // cancels.
                    if (propResult.Status != PromptStatus.OK && propResult.Status != PromptStatus.Keyword)
                        return CommandState.Cancel;

                    if (propResult.Status == PromptStatus.Keyword)
                    {
                        string keyword = propResult.StringResult;
                        if (keyword == "?")
                            _HelpAction.Execute();

                        else if (keyword == keyAccept)
                        {
                            _SelectedFields = container.CurrentSelection.ToList();
                            return CommandState.Apply;
                        }

                        else if (keyword == keyBackwards)
                            return CommandState.MarkFields;

                        else
                            throw new Exception("unknown keyword");
                    }
                    else
                    {
                        // An entity pick is not read here; the loop only starts a new line and
                        // prompts again.
                        doc.Editor.WriteMessage("\n");
                    }
                }
            }
        }

        /// <summary>
        /// For each field, builds a green closed outline plus a circle and a vertical line at the
        /// field origin, all moved by WorldToField. The 80 and 100 centimetre sizes go through
        /// Main.acad_unit_cv with the drawing's insert unit.
        /// </summary>
        private static void PrepareSelection(TransientSelectableCollection<FrameField> selectables, List<FrameField> selectedFields)
        {
            double r = 80;
            double h = 100;
            Main.acad_unit_cv(ref r, lUnit.CENTIMETER, Main.acad_insunit());
            Main.acad_unit_cv(ref h, lUnit.CENTIMETER, Main.acad_insunit());

            Point3d point2 = Point3d.Origin;
            Circle circle = new Autodesk.AutoCAD.DatabaseServices.Circle(point2, Vector3d.ZAxis, r);
            // Through Convert's column order, local Z maps to yAxis, so this line ends at origin +
            // h·yAxis and the circle lies in the plane of normal and xAxis.
            Line line = new Autodesk.AutoCAD.DatabaseServices.Line(Point3d.Origin, new Point3d(0.0, 0.0, h));

            foreach (var field in selectedFields)
            {
                Polyline3d polyline3D = Create(field.Geometry);
                polyline3D.ColorIndex = 3;

                polyline3D.TransformBy(field.WorldToField);
                // The circle and line are transformed copies, so the same template entities serve
                // every field.
                SelectableTransient selectable = new SelectableTransient(
                    true, false,
                    new Entity[]
                    {
                        circle.GetTransformedCopy(field.WorldToField), line.GetTransformedCopy(field.WorldToField)
                    },
                    new Entity[] { polyline3D });
                selectables.Add(selectable, field);
            }
        }

        /// <summary>
        /// Builds a closed simple 3D polyline from each vertex's p1 point, in array order.
        /// </summary>
        private static Polyline3d Create(VertexArray geometry)
        {
            Point3dCollection points = new Point3dCollection();
            for (int i = 0; i < geometry.len(); i++)
            {
                var vertex = geometry.getVertex(i);
                Point3d p3D = new Point3d(vertex.p1.x, vertex.p1.y, vertex.p1.z);
                points.Add(p3D);
            }
            return new Polyline3d(Poly3dType.SimplePoly, points, true);
        }


        /// <summary>
        /// For each selected field, calls the function "quavanor3d_panel_make" with the field id,
        /// the panel definition id and a trailing data list. The result buffer is disposed right
        /// away, because its content is not used.
        /// </summary>
        private void CreatePanels()
        {
            ObjectId panelDefId = NetCommands.ACADScene.ToObjectId(_SelectedPanelDefinition);
            foreach (var field in _SelectedFields)
            {
                using (ResultBuffer args = new ResultBuffer())
                {
                    args.Add(new TypedValue((int)LispDataType.Text, "quavanor3d_panel_make"));
                    args.Add(new TypedValue((int)LispDataType.ObjectId, NetCommands.ACADScene.ToObjectId(field.Id)));
                    args.Add(new TypedValue((int)LispDataType.ObjectId, panelDefId));
                    AddPanelVtData(args);
                    var result = Application.Invoke(args);
                    result?.Dispose();
                }
            }
        }

        /// <summary>
        /// Appends one outer list with three keyed entries, each a text key, a DottedPair marker
        /// and a value: "VT" with 0.0, "GE" with 0.0 and "SIDE" with "W".
        /// </summary>
        private void AddPanelVtData(ResultBuffer args)
        {
            args.Add(new TypedValue((int)LispDataType.ListBegin));
            args.Add(new TypedValue((int)LispDataType.ListBegin));
            args.Add(new TypedValue((int)LispDataType.Text, "VT"));
            args.Add(new TypedValue((int)LispDataType.DottedPair));
            args.Add(new TypedValue((int)LispDataType.Double, 0.0));
            args.Add(new TypedValue((int)LispDataType.ListEnd));

            args.Add(new TypedValue((int)LispDataType.ListBegin));
            args.Add(new TypedValue((int)LispDataType.Text, "GE"));
            args.Add(new TypedValue((int)LispDataType.DottedPair));
            args.Add(new TypedValue((int)LispDataType.Double, 0.0));
            args.Add(new TypedValue((int)LispDataType.ListEnd));

            args.Add(new TypedValue((int)LispDataType.ListBegin));
            args.Add(new TypedValue((int)LispDataType.Text, "SIDE"));
            args.Add(new TypedValue((int)LispDataType.DottedPair));
            args.Add(new TypedValue((int)LispDataType.Text, "W"));
            args.Add(new TypedValue((int)LispDataType.ListEnd));
            args.Add(new TypedValue((int)LispDataType.ListEnd));
        }
    }
}
