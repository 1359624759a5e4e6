/*
 * Reads and writes assembly definitions kept as keyed entries in a data file addressed by an
 * Ename, mapping each sub-entry to a part or occurrence object and back. Reading opens the source,
 * fills the header values, drops components whose keys are gone, then creates or refreshes one
 * component per directory key, choosing the concrete class from the entry's TYPE string. Writing
 * reverses this: it stores the header, deletes keys no longer in the model, writes each component
 * and stamps a last-edited time. An instance shares three pieces of state across calls: a
 * weak-reference cache from Ename to definition, the DataConversion set of statuses gathered
 * during the latest read, and CurrentIndex, the highest numeric component key, used to name new
 * components. The Add methods write raw data into a new entry first and then build the object by
 * reading that entry back, so the read mapping decides what a new component looks like.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using NetBase.Model.Assembly;
using NetBase.Model.Assembly.Interfaces;
using QuavaNorSharp.Properties;

using Ath_Net;

using Cpl_Net;

using NetBase.Model.General;
using NetBase.Model.General.Interfaces;


namespace QuavaNorSharp.Models.AsmDefEditor
{
   /// <summary>
   /// One instance is bound to a single Source entry; ReadFromSource, WriteToSource, the Add
   /// methods and the param-edit methods all open that entry, while ReadFrom can load any other
   /// Ename and caches the result.
   /// </summary>
   public class AsmDefReader
   {
      /// <summary>
      /// TYPE values that GetComponentType and ToComponentType translate to and from component
      /// classes; both switches must list the same tags, or a newly created component cannot be
      /// read back.
      /// </summary>
      private const string _TypeCompound = "COMPOUND";
      private const string _TypeGroup = "GROUP";
      private const string _TypeDrill = "DRILL";
      private const string _TypeCount = "COUNT";
      private const string _TypeSheet = "SHEET";
      private const string _TypeSlice = "SLICE";
      private const string _TypeExtr = "EXTR";
      private const string _TypeAthNM = "ATH_NM";
      private const string _TypeRot = "ROT";
      private const string _TypeScord = "SCORD";
      /// <summary>
      /// Type tag of the assembly header itself, written by GetDefaultData and passed to
      /// LspDlg.ObjRestoreDirect.
      /// </summary>
      private const string _StrBgr = "BGR";
      private const string _StrType = "TYPE";
      /// <summary>
      /// Material name that UpdateMaterial uses as the fallback; AddPart replaces it with "AL" and
      /// SetPartGenData does not write it for extrusions.
      /// </summary>
      private const string _StrSystem = "SYSTEM";

      /// <summary>
      /// Keyed by the Ename a definition was read from; weak references let unused definitions be
      /// collected, and GetId relies on this map for the reverse lookup when references are
      /// written.
      /// </summary>
      private readonly Dictionary<Ename, WeakReference<AssemblyDefinition>> _Cache
         = new Dictionary<Ename, WeakReference<AssemblyDefinition>>();

      /// <summary>
      /// Statuses noted while reading, such as TransformationChanged or
      /// EvaluateProjectionActivated; cleared at the start of each top-level read and swapped out
      /// during nested reference reads.
      /// </summary>
      public ISet<AssemblyStatus> DataConversion { get; private set; }
         = new HashSet<AssemblyStatus>();


      /// <summary>
      /// Only stores the source Ename; no file is opened until a read or write method runs.
      /// </summary>
      public AsmDefReader(Ename e)
      {
         Source = e;
      }


      public Ename Source { get; }


      /// <summary>
      /// Reverse lookup through the cache by reference identity. When nothing matches,
      /// FirstOrDefault gives a default pair, so the result is the default Ename, which callers
      /// test with Ename.isNullOrEmpty. A null argument matches the first entry whose target has
      /// been collected.
      /// </summary>
      public Ename GetId(IAssemblyDefinition definition)
      {
         return _Cache.FirstOrDefault(pair => {
            pair.Value.TryGetTarget(out var def);
            return def == definition;
         }).Key;
      }

      /// <summary>
      /// Returns the library Ename stored under the EmptyObj header key; false when the header
      /// carries none.
      /// </summary>
      public bool TryGetLibId(out Ename libId)
      {
         using (var fp = DtaFilePointer.open(DtaType.ent, DtaFilePointer.kRead, Source)) {
            return DataHelper.TryGetValue(fp, DataKeys.EmptyObj, out libId);
         }
      }

      /// <summary>
      /// With a library link, compares the EmptyLastEdited stamps of Source and the library;
      /// without one, any entry holding more than one directory key counts as unsaved.
      /// </summary>
      public bool HasUnsavedChanges()
      {
         using (var fp = DtaFilePointer.open(DtaType.ent, DtaFilePointer.kRead, Source)) {
            if (DataHelper.TryGetValue(fp, DataKeys.EmptyObj, out Ename libId)) {
               DataHelper.TryGetValue(fp, DataKeys.EmptyLastEdited, out System.DateTime saved);
               using (var fpLib = DtaFilePointer.open(DtaType.ent, DtaFilePointer.kRead, libId)) {
                  DataHelper.TryGetValue(fpLib, DataKeys.EmptyLastEdited, out System.DateTime edited);
                  // The static DateTime.Equals compares ticks, so a restamp by WriteTo in only one
                  // of the two files makes this return true.
                  return !DateTime.Equals(saved, edited);
               }
            }
            else {
               // A failed dir call, or a directory with one key or none, yields false.
               var components = new object[] { };
               if (fp.dir(default, ref components) && components.Length > 1) {
                  return true;
               }
               else {
                  return false;
               }
            }
         }
      }

      /// <summary>
      /// Returns null for a null or empty Ename. With useCache, a definition still alive in the
      /// cache is updated in place, so every holder of that instance sees the new data; otherwise a
      /// fresh object is filled. useCache false neither looks in the cache nor stores the result.
      /// </summary>
      public AssemblyDefinition ReadFrom(Ename e, bool useCache = true)
      {
         if (Ename.isNullOrEmpty(e)) {
            return null;
         }

         // The short-circuit order matters: TryGetTarget only runs once the key is known, and it
         // assigns assemblyDef when the target is still alive.
         if (!useCache
             || !_Cache.ContainsKey(e)
             || !_Cache[e].TryGetTarget(out var assemblyDef)) {
            assemblyDef = new AssemblyDefinition();
         }

         // Clearing here means DataConversion reflects only this read; GetReferenceDefinition
         // hides the set from nested reads so they do not wipe it.
         DataConversion.Clear();
         UpdateFrom(assemblyDef, e);

         // A new weak reference is stored even when the instance was reused, so the key always
         // maps to the object just returned.
         if (useCache) {
            _Cache[e] = new WeakReference<AssemblyDefinition>(assemblyDef);
         }

         return assemblyDef;
      }

      /// <summary>
      /// Reads from an in-memory DataItem opened as rbf instead of a file entry; the result is
      /// never cached, so GetId cannot find it later.
      /// </summary>
      public AssemblyDefinition ReadFrom(DataItem data)
      {
         var assemblyDef = new AssemblyDefinition();

         DataConversion.Clear();
         using (var fp = DtaFilePointer.open(DtaType.rbf, DtaFilePointer.kRead, data)) {
            UpdateFrom(assemblyDef, fp);
         }

         return assemblyDef;
      }

      /// <summary>
      /// Bypasses the cache so a new object is always returned, then rescans the numeric keys so
      /// GetNextIndex continues after the highest existing component.
      /// </summary>
      public AssemblyDefinition ReadFromSource()
      {
         DataConversion.Clear();
         var asmDef = ReadFrom(Source, useCache: false);

         UpdateCurrentIndex();

         return asmDef;
      }

      /// <summary>
      /// Refreshes an existing definition in place from Source without clearing DataConversion, so
      /// new statuses add to the set left by the previous read.
      /// </summary>
      public void UpdateFromSource(IAssemblyDefinition what)
      {
         UpdateFrom(what, Source);
      }

      /// <summary>
      /// Opens the entry read-only for one update and disposes the pointer before returning.
      /// </summary>
      private void UpdateFrom(IAssemblyDefinition what, Ename source)
      {
         using (var fp = DtaFilePointer.open(DtaType.ent, DtaFilePointer.kRead, source)) {
            UpdateFrom(what, fp);
         }
      }

      private void UpdateFrom(IAssemblyDefinition what, DtaFilePointer fp)
      {
         // The header goes first, so a variant assembly throws before any component is touched.
         UpdateSpecific(what, fp, DataKeys.Empty);

         var components = new object[] { };
         fp.dir(default, ref components);
         // Copies of Parts and Occurences are iterated because RemoveComponent changes those
         // collections. A component is dropped only when every directory entry is a string unequal
         // to its name; All is true for an empty directory, so an empty entry drops every
         // component.
         foreach (var part in new List<IPartDefinition>(what.Parts)) {
            if (components.All(k => k is string key && part.Name != key)) {
               what.RemoveComponent(part);
            }
         }

         foreach (var occurence in new List<IAssemblyOccurence>(what.Occurences)) {
            if (components.All(k => k is string key && occurence.Name != key)) {
               what.RemoveComponent(occurence);
            }
         }

         foreach (var o in components) {
            // Blank and non-string keys are skipped; every other key is treated as one component
            // entry.
            if (o is string valueId && !string.IsNullOrWhiteSpace(valueId)) {
               var path = new DataKey(valueId);
               var currentContainer = what.GetComponent(valueId);

               // A component is rebuilt when it is missing or its class no longer matches TYPE,
               // for example an ExtrusionDefinition under key 3 whose TYPE now reads DRILL is
               // removed and a DrillDefinition created. An unknown TYPE throws
               // AssemblyNotSupportedException and aborts the whole read.
               var resetComponent = currentContainer == null || !IsSameComponentType(fp, path, currentContainer);
               if (resetComponent && currentContainer != null) {
                  what.RemoveComponent(currentContainer);
               }

               // The null-forgiving operator relies on CreateComponent returning an object or
               // throwing for every tag that GetComponentType accepts.
               var container = (resetComponent ? CreateComponent(fp, path, valueId) : currentContainer)!;
               UpdateGeneral(container, fp, path);

               // Values are filled before AddComponent, so the definition only receives components
               // that were read in full.
               if (resetComponent) {
                  what.AddComponent(container);
               }
            }
         }
      }

      /// <summary>
      /// Fills header values under path; DataKeys.Empty addresses the file header. Any of the four
      /// variant keys aborts the read with the ContainsVariants status.
      /// </summary>
      private void UpdateSpecific(IAssemblyDefinition what,
                                  DtaFilePointer fp,
                                  DataKey path)
      {
         if (fp.get(DataKey.concat(path, "CODE")) != null
             || fp.get(DataKey.concat(path, "GEN_STAT")) != null
             || fp.get(DataKey.concat(path, "BGR_STAT")) != null
             || fp.get(DataKey.concat(path, "BGR_STAT2")) != null) {
            throw new AssemblyNotSupportedException("assembly contains variants.",
                                                    AssemblyStatus.ContainsVariants);
         }

         UpdateLabel(what, fp, path);
         UpdateItemNumber(what, fp, path);

         DataHelper.TryGetValue(fp, DataKey.concat(path, DataKeys.IsCompound), out bool isCompound);
         what.IsCompound = isCompound;

         // A missing BgrCalc key means evaluated; WriteSpecific mirrors this by removing the key
         // when IsEvaluated is true.
         if (!DataHelper.TryGetValue(fp, DataKey.concat(path, DataKeys.BgrCalc),
                                     out bool isEvaluated)) {
            isEvaluated = true;
         }
         what.IsEvaluated = isEvaluated;

         // A missing Insunit value defaults to centimetres.
         if (!DataHelper.TryGetValue(fp, DataKey.concat(path, DataKeys.Insunit), out lUnit def)) {
            def = lUnit.CM;
         }
         what.DefinitionUnit = def;

         DataHelper.TryGetValue(fp, DataKey.concat(path, DataKeys.Name), out string name);
         what.Name = name;
      }

      /// <summary>
      /// Dispatches on the runtime class. Occurrence classes other than the two listed fall through
      /// without effect, while any part class is passed to the IPartDefinition overload, which
      /// throws NotSupportedException for kinds it does not know.
      /// </summary>
      private void UpdateGeneral(IComponentDefinition what,
                                 DtaFilePointer fp,
                                 DataKey path)
      {
         switch (what) {
            case CompoundOccurence occurence:
               UpdateSpecific(occurence, fp, path);
               return;

            case GroupOccurence occurence:
               UpdateSpecific(occurence, fp, path);
               return;

            case IPartDefinition part:
               UpdateGeneral(part, fp, path);
               return;
         }
        }

      /// <summary>
      /// Each case hands off to the UpdateSpecific overload for that part class; any other class
      /// ends in NotSupportedException.
      /// </summary>
      private void UpdateGeneral(IPartDefinition what,
                                 DtaFilePointer fp,
                                 DataKey path)
      {
         switch (what) {
            case DrillDefinition part:
               UpdateSpecific(part, fp, path);
               return;

            case ExtrusionDefinition part:
               UpdateSpecific(part, fp, path);
               return;

            case StandardPartDefinition part:
               UpdateSpecific(part, fp, path);
               return;

            case SlicePlaneDefinition part:
               UpdateSpecific(part, fp, path);
               return;

            case ScrewedJointDefinition part:
               UpdateSpecific(part, fp, path);
               return;
         }

         throw new NotSupportedException();
      }

      /// <summary>
      /// Resolves the referenced definition first, then reads transformation, cut class, Boolean
      /// operation and evaluation flags.
      /// </summary>
      private void UpdateSpecific(CompoundOccurence what,
                                  DtaFilePointer fp,
                                  DataKey path)
      {
         UpdateDefinition(what, fp, path);

         UpdateTransformation(what, fp, path);
         UpdateCutClass(what, fp, path);
         UpdateOperation(what, fp, path);
         UpdateEvaluation(what, fp, path);
   }

      /// <summary>
      /// Groups carry only a reference and a transformation; no cut class, operation or evaluation
      /// values are read.
      /// </summary>
      private void UpdateSpecific(GroupOccurence what,
                                  DtaFilePointer fp,
                                  DataKey path)
      {
         UpdateDefinition(what, fp, path);

         UpdateTransformation(what, fp, path);
      }


      private void UpdateSpecific(DrillDefinition what,
                                  DtaFilePointer fp,
                                  DataKey path)
      {
         // For drills the item number lives under the Bt sub-entry rather than directly under
         // path, matching WriteSpecific(DrillDefinition).
         UpdateItemNumber(what, fp, DataKey.concat(path, DataKeys.Bt));

         UpdateTransformation(what, fp, path);
         UpdateObjectLabel(what, fp, path);
         UpdateCutClass(what, fp, path);
         UpdateOperation(what, fp, path);
         UpdateEvaluation(what, fp, path);
      }

      private void UpdateSpecific(ExtrusionDefinition what,
                                  DtaFilePointer fp,
                                  DataKey path)
      {
         // Unlike drills and standard parts, an extrusion keeps its item number directly under
         // path.
         UpdateItemNumber(what, fp, path);

         UpdateTransformation(what, fp, path);
         UpdateLabel(what, fp, path);
         UpdateObjectLabel(what, fp, path);
         UpdateCutClass(what, fp, path);
         UpdateOperation(what, fp, path);
         UpdateMaterial(what, fp, path);
         UpdateEvaluation(what, fp, path);

         // With FromObj set, the part's own label is copied from its object label and
         // LocalizedByUser becomes false; WriteSpecific then drops Label and writes FromObj back,
         // so the flag survives a round trip.
         DataHelper.TryGetValue(fp, DataKey.concat(path, DataKeys.FromObj), out bool fromObj);
         if (fromObj) {
            what.ParseFormattedLabel(what.ObjectLabel.ToFormattedLabel());
         }
         what.LocalizedByUser = !fromObj;

         // A missing taper means no taper, 0 radians.
         if (!DataHelper.TryGetValue(fp, DataKey.concat(path, DataKeys.Taper),
                                     out Radians taper)) {
            taper = new Radians(0.0);
         }
         what.Taper = taper;

         // Length comes from S, then Len, then 5.0. Writing always stores Len and removes S, so
         // after one save only Len remains.
         if (!DataHelper.TryGetValue(fp, DataKey.concat(path, DataKeys.S), out double height)
             && !DataHelper.TryGetValue(fp, DataKey.concat(path, DataKeys.Len), out height)) {
            height = 5.0;
         }
         what.Length = height;

         DataHelper.TryGetValue(fp, DataKey.concat(path, DataKeys.BtType), out string type);
         // Each listed BtType string selects its region kind; any other value, a missing one
         // included, gives UserDefined.
         switch (type) {
            case "KLOTZ":
               what.Region = ExtrusionDefinition.RegionType.Spacer;
               break;

            case "DIN":
               what.Region = ExtrusionDefinition.RegionType.StandardPart;
               break;

            case "HLBZ":
               what.Region = ExtrusionDefinition.RegionType.SemiFinishedProduct;
               break;

            case "DICHT":
               what.Region = ExtrusionDefinition.RegionType.Gasket;
               break;

            case "OUTLINE":
               what.Region = ExtrusionDefinition.RegionType.Outline;
               break;

            default:
               what.Region = ExtrusionDefinition.RegionType.UserDefined;
               break;
         }
      }

      private void UpdateSpecific(StandardPartDefinition what,
                                  DtaFilePointer fp,
                                  DataKey path)
      {
         // As for drills, the item number is read from the Bt sub-entry.
         UpdateItemNumber(what, fp, DataKey.concat(path, DataKeys.Bt));

         UpdateTransformation(what, fp, path);
         UpdateObjectLabel(what, fp, path);
         UpdateCutClass(what, fp, path);
         UpdateOperation(what, fp, path);
         UpdateMaterial(what, fp, path);
         UpdateEvaluation(what, fp, path);
      }

      private void UpdateSpecific(ScrewedJointDefinition what,
                                  DtaFilePointer fp,
                                  DataKey path)
      {
         // Screwed joints take their object label straight from the Label key, whereas other
         // object parts derive it from the Bt data.
         DataHelper.TryGetValue(fp, DataKey.concat(path, DataKeys.Label), out string oLabel);
         what.ObjectLabel.ParseFormattedLabel(oLabel);

         UpdateItemNumber(what, fp, path);

         UpdateTransformation(what, fp, path);
         UpdateCutClass(what, fp, path);
         UpdateEvaluation(what, fp, path);
      }

      /// <summary>
      /// Slice planes carry only the list flag (DisplayInList), not the solid or projection flags.
      /// </summary>
      private void UpdateSpecific(SlicePlaneDefinition what,
                                  DtaFilePointer fp,
                                  DataKey path)
      {
         UpdateLabel(what, fp, path);
         UpdateItemNumber(what, fp, path);

         UpdateTransformation(what, fp, path);
         UpdateCutClass(what, fp, path);
         UpdateListEvaluation(what, fp, path);
      }

      /// <summary>
      /// When the entry has no Bgr reference the current AssemblyDefinition is kept, so a missing
      /// key never clears an occurrence.
      /// </summary>
      private void UpdateDefinition(AssemblyOccurence what,
                                    DtaFilePointer fp,
                                    DataKey path)
      {
         var referenceDef = GetReferenceDefinition(fp, path);
         if (referenceDef != null) {
            what.AssemblyDefinition = referenceDef;
         }
      }


      /// <summary>
      /// Converts the Bt generator data to a label and passes it through its formatted string into
      /// the part's ObjectLabel.
      /// </summary>
      private void UpdateObjectLabel(IObjectPart what,
                                     DtaFilePointer fp,
                                     DataKey path)
      {
         var oLabel = DataHelper.GenToLabel(fp.get(DataKey.concat(path, DataKeys.Bt)));
         what.ObjectLabel.ParseFormattedLabel(oLabel.ToFormattedLabel());
      }

      /// <summary>
      /// The formatted label string is parsed into the object; writing uses ToFormattedLabel, so
      /// both directions use the same text form.
      /// </summary>
      private void UpdateLabel(ILocalizable what,
                               DtaFilePointer fp,
                               DataKey path)
      {
         DataHelper.TryGetValue(fp, DataKey.concat(path, DataKeys.Label), out string label);
         what.ParseFormattedLabel(label);
      }

      /// <summary>
      /// A missing Order value becomes an empty item number, never null.
      /// </summary>
      private void UpdateItemNumber(IPartDefinition what,
                                    DtaFilePointer fp,
                                    DataKey path)
      {
         DataHelper.TryGetValue(fp, DataKey.concat(path, DataKeys.Order), out string id);
         what.ItemNumber = id ?? string.Empty;
      }

      /// <summary>
      /// Same rule as the part overload, for assembly headers and occurrences.
      /// </summary>
      private void UpdateItemNumber(IAssemblyDefinition what,
                                    DtaFilePointer fp,
                                    DataKey path)
      {
         DataHelper.TryGetValue(fp, DataKey.concat(path, DataKeys.Order), out string id);
         what.ItemNumber = id ?? string.Empty;
      }

      /// <summary>
      /// A missing cut class falls back to CutClass.Basic.
      /// </summary>
      private void UpdateCutClass(ICuttable what,
                                  DtaFilePointer fp,
                                  DataKey path)
      {
         DataHelper.TryGetValue(fp, DataKey.concat(path, DataKeys.Cut), out CutClass cutClass);
         what.CutClass = cutClass ?? CutClass.Basic;
      }

      /// <summary>
      /// Precedence is Subtract, then Section, then Union: an entry with both Subtract and Section
      /// true reads as Difference.
      /// </summary>
      private void UpdateOperation(IComponentOperation what,
                                   DtaFilePointer fp,
                                   DataKey path)
      {
         DataHelper.TryGetValue(fp, DataKey.concat(path, DataKeys.Subtract), out bool subtract);
         if (subtract) {
            what.Operation = ComponentOperation.Difference;
            return;
         }

         DataHelper.TryGetValue(fp, DataKey.concat(path, DataKeys.Section), out bool intersection);
         if (intersection) {
            what.Operation = ComponentOperation.Intersection;
            return;
         }

         // Union absent gives Union, Union false gives None, Union true gives Union;
         // WriteOperation produces exactly these encodings.
         bool found = DataHelper.TryGetValue(fp, DataKey.concat(path, DataKeys.Union),
                                             out bool union);
         what.Operation = !found || union ? ComponentOperation.Union : ComponentOperation.None;
      }

      private void UpdateMaterial(IPhysicalPart what,
                                  DtaFilePointer fp,
                                  DataKey path)
      {
         // A missing material becomes the SYSTEM placeholder.
         DataHelper.TryGetValue(fp, DataKey.concat(path, DataKeys.Mat), out string naming);
         what.Material = naming ?? _StrSystem;
      }

      private void UpdateListEvaluation(IListEvaluable what,
                                        DtaFilePointer fp,
                                        DataKey path)
      {
         // NoCalc is stored inverted: true means the component is hidden from the list, and a
         // missing key means shown.
         DataHelper.TryGetValue(fp, DataKey.concat(path, DataKeys.NoCalc),
                                out bool noCalc);
         what.DisplayInList = !noCalc;
      }

      private void UpdateEvaluation(IEvaluable what,
                                    DtaFilePointer fp,
                                    DataKey path)
      {
         UpdateListEvaluation(what, fp, path);

         // A missing V3D key means displayed in the solid; WriteEvaluation only stores the key
         // when it is false.
         if (!DataHelper.TryGetValue(fp, DataKey.concat(path, DataKeys.V3D),
                                           out bool display3d)) {
            display3d = true;
         }
         what.DisplayInSolid = display3d;

         if (!DataHelper.TryGetValue(fp, DataKey.concat(path, DataKeys.V2D),
                                     out bool display2d)) {
            display2d = true;
         }

         // A stored V2D of false is not applied to the object; it is only recorded as
         // EvaluateProjectionActivated, while DisplayInProjection is set true in every case and
         // WriteEvaluation removes V2D.
         if (!display2d) {
            DataConversion.Add(AssemblyStatus.EvaluateProjectionActivated);
         }

         what.DisplayInProjection = true;
      }

      /// <summary>
      /// Reads one of two stored encodings of placement: an older one using Xmir, Mov and Rot,
      /// converted through the entry's full matrix, and the newer Hvc/Orig/Scal form that
      /// WriteTransformation produces.
      /// </summary>
      private void UpdateTransformation(ITransformable3d what,
                                        DtaFilePointer fp,
                                        DataKey path)
      {
         if (!DataHelper.TryGetValue(fp, DataKey.concat(path, DataKeys.Mov), out Vector3d move)) {
            move = new Vector3d();
         }

         if (!DataHelper.TryGetValue(fp, DataKey.concat(path, DataKeys.Scal),
                                     out Point3d scale)) {
            scale = new Point3d(1.0, 1.0, 1.0);
         }

         DataHelper.TryGetValue(fp, DataKey.concat(path, DataKeys.Rot), out Radians angle);
         DataHelper.TryGetValue(fp, DataKey.concat(path, DataKeys.Xmir), out bool xmir);
         DataHelper.TryGetValue(fp, DataKey.concat(path, DataKeys.Hvc),
                                out RotationAngles rotAngles);
         if (!DataHelper.TryGetValue(fp, DataKey.concat(path, DataKeys.Orig),
                                     out Vector3d orig)) {
            orig = new Vector3d();
         }

         // With Xmir the X movement is negated; this does not change whether the vector is zero
         // for the test below.
         if (xmir) {
            move.x = -move.x;
         }

         // Xmir, a non-zero Mov or a non-zero Rot marks the older encoding: the entry's local
         // matrix is taken and its scale is divided out by multiplying with the inverse of a scale
         // matrix built from Scal. For example Scal (-1,1,1) with Xmir set gives MirrorX true and
         // a matrix without the mirror. TransformationChanged tells callers the stored form will
         // change on save.
         if (xmir || !move.isEqualTo(Vector3d.kNull) || angle.Value != 0.0) {
            var mat = Main.gMtxLocal(fp.get(path));
            var smat = new Matrix3d();
            smat.setToSRM(scale);
            mat = mat.multiply(smat.invert());

            what.SetTransformation(mat);
            what.MirrorX = scale.x < 0.0;
            what.MirrorY = scale.y < 0.0;
            what.MirrorZ = scale.z < 0.0;

            DataConversion.Add(AssemblyStatus.TransformationChanged);
         }
         else {
            // Newer encoding: Hvc angles and Orig translation are applied directly; mirror flags
            // come from the sign of each Scal component, and the default (1,1,1) means no
            // mirroring.
            what.RotationX = rotAngles.X;
            what.RotationY = rotAngles.Y;
            what.RotationZ = rotAngles.Z;
            what.Translation = orig;

            what.MirrorX = scale.x < 0.0;
            what.MirrorY = scale.y < 0.0;
            what.MirrorZ = scale.z < 0.0;
         }
      }


      /// <summary>
      /// Compares exact runtime types, so a derived class would count as a different type and
      /// trigger a rebuild in UpdateFrom.
      /// </summary>
      private static bool IsSameComponentType(DtaFilePointer fp,
                                              DataKey path,
                                              IComponentDefinition part)
      {
         var componentType = GetComponentType(fp, path);
         Type partType = part.GetType();
         return componentType == partType;
      }

      /// <summary>
      /// Maps the TYPE string under path to a class. Tags with no case here, such as COUNT, SHEET
      /// or ROT, and a missing TYPE all throw with ContainsDeprecatedParts.
      /// </summary>
      private static Type GetComponentType(DtaFilePointer fp, DataKey path)
      {
         DataHelper.TryGetValue(fp, DataKey.concat(path, _StrType), out string cotype);
         switch (cotype) {
            case _TypeCompound:
               return typeof(CompoundOccurence);

            case _TypeGroup:
               return typeof(GroupOccurence);

            case _TypeExtr:
               return typeof(ExtrusionDefinition);

            case _TypeAthNM:
               return typeof(StandardPartDefinition);

            case _TypeDrill:
               return typeof(DrillDefinition);

            case _TypeSlice:
               return typeof(SlicePlaneDefinition);

            case _TypeScord:
               return typeof(ScrewedJointDefinition);

            default:
               throw new AssemblyNotSupportedException("part type not supported",
                                                       AssemblyStatus.ContainsDeprecatedParts);
         }
      }

      /// <summary>
      /// Builds an empty object of the class named by TYPE, with id as its name. The reference
      /// definition is read before the type checks and passed only to the two occurrence
      /// constructors.
      /// </summary>
      private IComponentDefinition? CreateComponent(DtaFilePointer fp,
                                                    DataKey path,
                                                    string id)
      {
         var valueType = GetComponentType(fp, path);

         var reference = GetReferenceDefinition(fp, path);

         if (valueType == typeof(CompoundOccurence)) {
            return new CompoundOccurence(reference, id);
         }

         if (valueType == typeof(GroupOccurence)) {
            return new GroupOccurence(reference, id);
         }

         if (valueType == typeof(ExtrusionDefinition)) {
            return new ExtrusionDefinition(id);
         }

         if (valueType == typeof(DrillDefinition)) {
            return new DrillDefinition(id);
         }

         if (valueType == typeof(StandardPartDefinition)) {
            return new StandardPartDefinition(id);
         }

         if (valueType == typeof(SlicePlaneDefinition)) {
            return new SlicePlaneDefinition(id);
         }

         if (valueType == typeof(ScrewedJointDefinition)) {
            return new ScrewedJointDefinition(id);
         }

         // Reached only if GetComponentType returns a class that has no branch above.
         throw new AssemblyNotSupportedException("part type not supported",
                                                 AssemblyStatus.ContainsDeprecatedParts);
      }

      /// <summary>
      /// ReadFrom clears DataConversion, so the outer set is swapped for a throwaway one during the
      /// nested read and restored afterwards; statuses from the referenced file are discarded. The
      /// nested read goes through the cache, which is what lets WriteReferenceId find the Ename
      /// later through GetId.
      /// </summary>
      private AssemblyDefinition? GetReferenceDefinition(DtaFilePointer fp, DataKey path)
      {
         AssemblyDefinition referenceDef = null;
         if (DataHelper.TryGetValue(fp, DataKey.concat(path, DataKeys.Bgr),
                                    out Ename reference)) {
            var conversionStatus = DataConversion;
            DataConversion = new HashSet<AssemblyStatus>();

            referenceDef = ReadFrom(reference);

            DataConversion = conversionStatus;
         }

         return referenceDef;
      }

      #region save
      /// <summary>
      /// Saves the given definition into Source, replacing component entries that are no longer in
      /// the model.
      /// </summary>
      public void WriteToSource(IAssemblyDefinition what)
      {
         WriteTo(what, Source);
      }

      /// <summary>
      /// Opens Source read-write for the whole save; the header is written first, then stale keys
      /// are deleted, then each component, then the timestamp.
      /// </summary>
      private void WriteTo(IAssemblyDefinition what, Ename where)
      {
         const DtaType format = DtaType.ent;

         using (var fp = DtaFilePointer.open(format, DtaFilePointer.kReadWrite, where)) {
            WriteSpecific(what, fp, DataKeys.Empty);

            // Names of every part and occurrence now in the model; directory keys are matched
            // against these.
            var containers = what.Parts.Select(p => p.Name)
                                 .Concat(what.Occurences.Select(o => o.Name));

            var keys = new object[] { };
            fp.dir(default, ref keys);
            // Non-blank directory keys that belong to no current part or occurrence are deleted,
            // so components removed in the model disappear from the file.
            foreach (var k in keys) {
               if (k is string key && !string.IsNullOrWhiteSpace(key) && !containers.Contains(key)) {
                  DataHelper.Remove(fp, new DataKey(key));
               }
            }

            // Each component is written under its own name as key, the same key UpdateFrom reads
            // it from.
            foreach (var part in what.Parts) {
               WriteTo(part, fp, new DataKey(part.Name));
            }

            foreach (var occurence in what.Occurences) {
               WriteTo(occurence, fp, new DataKey(occurence.Name));
            }

            // Stamped last, in UTC; HasUnsavedChanges compares this value with the linked
            // library's stamp.
            DataHelper.SetValue(fp, DataKeys.EmptyLastEdited, DateTime.UtcNow);
         }
      }

      /// <summary>
      /// Dispatches to the matching WriteSpecific overload; any other part class throws
      /// NotSupportedException.
      /// </summary>
      private void WriteTo(IPartDefinition what,
                           DtaFilePointer fp,
                           DataKey path)
      {
         switch (what) {
            case DrillDefinition part:
               WriteSpecific(part, fp, path);
               return;

            case ScrewedJointDefinition part:
               WriteSpecific(part, fp, path);
               return;

            case StandardPartDefinition part:
               WriteSpecific(part, fp, path);
               return;

            case ExtrusionDefinition part:
               WriteSpecific(part, fp, path);
               return;

            case SlicePlaneDefinition part:
               WriteSpecific(part, fp, path);
               return;
         }

         throw new NotSupportedException();
      }

      /// <summary>
      /// Only the two occurrence classes are written; any other occurrence class is skipped without
      /// error.
      /// </summary>
      private void WriteTo(IAssemblyOccurence what,
                           DtaFilePointer fp,
                           DataKey path)
      {
         switch (what) {
            case GroupOccurence occurence:
               WriteSpecific(occurence, fp, path);
               return;

            case CompoundOccurence occurence:
               WriteSpecific(occurence, fp, path);
               return;
         }
      }

      /// <summary>
      /// BgrCalc is only stored when false, the inverse of the default applied when reading.
      /// </summary>
      private void WriteSpecific(IAssemblyDefinition what,
                                 DtaFilePointer fp,
                                 DataKey path)
      {
         DataHelper.SetValue(fp, DataKey.concat(path, DataKeys.IsCompound), what.IsCompound);
         if (what.IsEvaluated) {
            DataHelper.Remove(fp, DataKey.concat(path, DataKeys.BgrCalc));
         }
         else {
            DataHelper.SetValue(fp, DataKey.concat(path, DataKeys.BgrCalc),
                                what.IsEvaluated);
         }

         WriteLabel(what, fp, path);
         WriteItemNumber(what, fp, path);
         }

      /// <summary>
      /// The reference id is written last; it is only written when the referenced definition can be
      /// found in the cache.
      /// </summary>
      private void WriteSpecific(CompoundOccurence what,
                                 DtaFilePointer fp,
                                 DataKey path)
      {
         WriteTransformation(what, fp, path);

         WriteCutClass(what, fp, path);
         WriteOperation(what, fp, path);
         WriteEvaluation(what, fp, path);
            WriteReferenceId(what, fp, path);
      }

      /// <summary>
      /// Mirrors the read side for groups: only transformation and reference.
      /// </summary>
      private void WriteSpecific(GroupOccurence what,
                                 DtaFilePointer fp,
                                 DataKey path)
      {
         WriteTransformation(what, fp, path);
            WriteReferenceId(what, fp, path);
      }

      /// <summary>
      /// Item number goes under Bt, as on the read side; the object label is not written because
      /// reading derives it from the Bt data.
      /// </summary>
      private void WriteSpecific(DrillDefinition what,
                                 DtaFilePointer fp,
                                 DataKey path)
      {
         WriteItemNumber(what, fp, DataKey.concat(path, DataKeys.Bt));

         WriteTransformation(what, fp, path);
         WriteCutClass(what, fp, path);
         WriteOperation(what, fp, path);
         WriteEvaluation(what, fp, path);
      }

      private void WriteSpecific(ExtrusionDefinition what,
                                 DtaFilePointer fp,
                                 DataKey path)
      {
         WriteItemNumber(what, fp, path);

         WriteTransformation(what, fp, path);

         // A user label is stored and FromObj removed; otherwise Label is removed and FromObj set,
         // so the next read takes the label from the object label again.
         if (what.LocalizedByUser) {
            WriteLabel(what, fp, path);
            DataHelper.Remove(fp, DataKey.concat(path, DataKeys.FromObj));
         }
         else {
            DataHelper.Remove(fp, DataKey.concat(path, DataKeys.Label));
            DataHelper.SetValue(fp, DataKey.concat(path, DataKeys.FromObj), true);
         }

         WriteCutClass(what, fp, path);
         WriteOperation(what, fp, path);
         WriteMaterial(what, fp, path);
         WriteEvaluation(what, fp, path);

         // Len always replaces S, so later reads find the length under Len.
         DataHelper.SetValue(fp, DataKey.concat(path, DataKeys.Taper), what.Taper);
         DataHelper.SetValue(fp, DataKey.concat(path, DataKeys.Len), what.Length);
         DataHelper.Remove(fp, DataKey.concat(path, DataKeys.S));
      }

      private void WriteSpecific(StandardPartDefinition what,
                                 DtaFilePointer fp,
                                 DataKey path)
      {
         // Same layout as for drills: item number under Bt, object label left to the Bt data.
         WriteItemNumber(what, fp, DataKey.concat(path, DataKeys.Bt));

         WriteTransformation(what, fp, path);
         WriteCutClass(what, fp, path);
         WriteOperation(what, fp, path);
         WriteMaterial(what, fp, path);
         WriteEvaluation(what, fp, path);
      }

      private void WriteSpecific(ScrewedJointDefinition what,
                                 DtaFilePointer fp,
                                 DataKey path)
      {
         // Item number sits directly under path for screwed joints.
         WriteItemNumber(what, fp, path);

         WriteTransformation(what, fp, path);
         WriteCutClass(what, fp, path);
         WriteEvaluation(what, fp, path);
      }

      private void WriteSpecific(SlicePlaneDefinition what,
                                 DtaFilePointer fp,
                                 DataKey path)
      {
         // Slice planes write only the list flag, matching UpdateListEvaluation on the read side.
         WriteLabel(what, fp, path);
         WriteItemNumber(what, fp, path);

         WriteTransformation(what, fp, path);
         WriteCutClass(what, fp, path);
         WriteListEvaluation(what, fp, path);
      }


      /// <summary>
      /// Looks up the Ename of the referenced definition through the cache. If the definition was
      /// never read through this reader, or was collected, nothing is written and an existing Bgr
      /// value stays as it is.
      /// </summary>
      private void WriteReferenceId(IAssemblyOccurence what,
                                    DtaFilePointer fp,
                                    DataKey path)
      {
         var id = GetId(what.AssemblyDefinition);
         if (!Ename.isNullOrEmpty(id)) {
            DataHelper.SetValue(fp, DataKey.concat(path, DataKeys.Bgr), id);
         }
      }

      private void WriteItemNumber(IComponentDefinition what,
                                   DtaFilePointer fp,
                                   DataKey path)
      {
         // A blank or whitespace-only item number is stored as an empty string.
         var order = string.IsNullOrWhiteSpace(what.ItemNumber) ? string.Empty : what.ItemNumber;
         DataHelper.SetValue(fp, DataKey.concat(path, DataKeys.Order), order);
      }

      private void WriteLabel(ILocalizable what,
                              DtaFilePointer fp,
                              DataKey path)
      {
         // Writes the label text that UpdateLabel parses back with ParseFormattedLabel.
         DataHelper.SetValue(fp, DataKey.concat(path, DataKeys.Label), what.ToFormattedLabel());
      }

      private void WriteCutClass(ICuttable what,
                                 DtaFilePointer fp,
                                 DataKey path)
      {
         DataHelper.SetValue(fp, DataKey.concat(path, DataKeys.Cut), what.CutClass);
      }

      private void WriteMaterial(IPhysicalPart what,
                                 DtaFilePointer fp,
                                 DataKey path)
      {
         DataHelper.SetValue(fp, DataKey.concat(path, DataKeys.Mat), what.Material);
      }

      /// <summary>
      /// Inverse of UpdateOperation: Union is the default encoded by removing all three keys, None
      /// stores Union false, and Difference or Intersection set their own key while clearing the
      /// others.
      /// </summary>
      private void WriteOperation(IComponentOperation what,
                                  DtaFilePointer fp,
                                  DataKey path)
      {
         switch (what.Operation) {
            case ComponentOperation.None:
               DataHelper.SetValue(fp, DataKey.concat(path, DataKeys.Union), false);
               DataHelper.Remove(fp, DataKey.concat(path, DataKeys.Subtract));
               DataHelper.Remove(fp, DataKey.concat(path, DataKeys.Section));
               return;

            case ComponentOperation.Union:
               DataHelper.Remove(fp, DataKey.concat(path, DataKeys.Union));
               DataHelper.Remove(fp, DataKey.concat(path, DataKeys.Subtract));
               DataHelper.Remove(fp, DataKey.concat(path, DataKeys.Section));
               return;

            case ComponentOperation.Difference:
               DataHelper.Remove(fp, DataKey.concat(path, DataKeys.Union));
               DataHelper.SetValue(fp, DataKey.concat(path, DataKeys.Subtract), true);
               DataHelper.Remove(fp, DataKey.concat(path, DataKeys.Section));
               return;

            case ComponentOperation.Intersection:
               DataHelper.Remove(fp, DataKey.concat(path, DataKeys.Union));
               DataHelper.Remove(fp, DataKey.concat(path, DataKeys.Subtract));
               DataHelper.SetValue(fp, DataKey.concat(path, DataKeys.Section), true);
               return;
         }
      }

      private void WriteListEvaluation(IListEvaluable what,
                                       DtaFilePointer fp,
                                       DataKey path)
      {
         // Mirrors UpdateListEvaluation: the key is only present when the component is hidden from
         // the list.
         if (what.DisplayInList) {
            DataHelper.Remove(fp, DataKey.concat(path, DataKeys.NoCalc));
         }
         else {
            DataHelper.SetValue(fp, DataKey.concat(path, DataKeys.NoCalc), true);
         }
      }

      /// <summary>
      /// V3D is only stored when false; V2D is always removed, matching the read side, which sets
      /// DisplayInProjection true regardless.
      /// </summary>
      private void WriteEvaluation(IEvaluable what,
                                   DtaFilePointer fp,
                                   DataKey path)
      {
         WriteListEvaluation(what, fp, path);

         if (what.DisplayInSolid) {
            DataHelper.Remove(fp, DataKey.concat(path, DataKeys.V3D));
         }
         else {
            DataHelper.SetValue(fp, DataKey.concat(path, DataKeys.V3D), false);
         }

         DataHelper.Remove(fp, DataKey.concat(path, DataKeys.V2D));
      }

      /// <summary>
      /// Always writes the newer encoding and removes the older Xmir, Mov and Rot keys, so the next
      /// read takes the direct branch of UpdateTransformation and no longer reports
      /// TransformationChanged. For example MirrorY true with rotations a, b, c stores Scal
      /// (1,-1,1) and Hvc (a,b,c).
      /// </summary>
      private void WriteTransformation(ITransformable3d what,
                                       DtaFilePointer fp,
                                       DataKey path)
      {
         DataHelper.Remove(fp, DataKey.concat(path, DataKeys.Xmir));
         DataHelper.Remove(fp, DataKey.concat(path, DataKeys.Mov));
         DataHelper.Remove(fp, DataKey.concat(path, DataKeys.Rot));

         var scale = new Point3d(what.MirrorX ? -1 : 1, what.MirrorY ? -1 : 1, what.MirrorZ ? -1 : 1);
         DataHelper.SetValue(fp, DataKey.concat(path, DataKeys.Scal), scale);

         var rot = new Point3d(what.RotationX.Value, what.RotationY.Value, what.RotationZ.Value);
         DataHelper.SetValue(fp, DataKey.concat(path, DataKeys.Hvc), rot);

         DataHelper.SetValue(fp, DataKey.concat(path, DataKeys.Orig), what.Translation);
      }
      #endregion

      #region create components
      /// <summary>
      /// Highest numeric component key seen or handed out; 0 means not scanned yet or no numeric
      /// keys.
      /// </summary>
      public int CurrentIndex { get; private set; } = 0;

      /// <summary>
      /// Rescans Source whenever the counter is 0 or below, then increments it. With keys "1", "3"
      /// and "7" the scan sets 7 and the call returns 8; the next call returns 9 without
      /// rescanning.
      /// </summary>
      private int GetNextIndex()
      {
         if(CurrentIndex <= 0) {
            UpdateCurrentIndex();
         }

         int idx = CurrentIndex + 1;
         CurrentIndex = idx;

         return idx;
      }

      /// <summary>
      /// Keeps the largest key that parses as an integer; non-numeric keys are ignored, and a
      /// failed or empty listing leaves 0.
      /// </summary>
      private void UpdateCurrentIndex()
      {
         CurrentIndex = 0;

         using (var fp = DtaFilePointer.open(DtaType.ent, DtaFilePointer.kRead, Source)) {
            var components = new object[] { };
            if (fp.dir(default, ref components)) {
               foreach (var c in components) {
                  if (int.TryParse(c.ToString(), out int idx) && idx > CurrentIndex) {
                     CurrentIndex = idx;
                  }
               }
            }
            else {
               CurrentIndex = 0;
            }
         }
      }


      /// <summary>
      /// Inverse of GetComponentType for the seven supported classes; any other type gives null.
      /// </summary>
      private string? ToComponentType(Type t)
      {
         if (t == typeof(ExtrusionDefinition)) {
            return _TypeExtr;
         }

         if (t == typeof(StandardPartDefinition)) {
            return _TypeAthNM;
         }

         if (t == typeof(SlicePlaneDefinition)) {
            return _TypeSlice;
         }

         if (t == typeof(ScrewedJointDefinition)) {
            return _TypeScord;
         }

         if (t == typeof(DrillDefinition)) {
            return _TypeDrill;
         }

         if (t == typeof(GroupOccurence)) {
            return _TypeGroup;
         }

         if (t == typeof(CompoundOccurence)) {
            return _TypeCompound;
         }

         return null;
      }

      /// <summary>
      /// Without copyFrom the new part gets the next numeric key. With copyFrom, the entry is
      /// written under copyFrom's name, replacing the data under that key, then the general
      /// settings are copied and saved again.
      /// </summary>
      public IPartDefinition? AddPart(Type type,
                                      DataItem genData,
                                      IComponentDefinition copyFrom = null)
      {                    
         if (copyFrom is null) {
            var idx = GetNextIndex();
            return AddPart(type, genData, idx.ToString());
         }

         IPartDefinition part = AddPart(type, genData, copyFrom.Name);
         // CopyGeneralData only changes the object, so the WriteTo below on the part's own entry
         // persists those values.
         CopyGeneralData(part, copyFrom);

         using (var fp = DtaFilePointer.open(DtaType.ent, DtaFilePointer.kReadWrite, Source, part.Name)) {
            WriteTo(part, fp, null);
         }

         return part;
      }

      /// <summary>
      /// Writes raw data for a new part under key idx, then builds the object by reading that entry
      /// back through CreateComponent and UpdateGeneral. Unsupported types remove the entry and
      /// return null.
      /// </summary>
      private IPartDefinition? AddPart(Type type,
                                       DataItem? genData,
                                       string idx)
      {
         string? cotype = ToComponentType(type);

         // The library unit defaults to centimetres and is replaced by the unit stored in the
         // Source header when lobjUnit finds one.
         var unitLibdef = lUnit.CM;
         using (var fp = DtaFilePointer.open(DtaType.ent, DtaFilePointer.kRead, Source)) {
            Main.lobjUnit(fp.get(null), ref unitLibdef);
         }

         using (var fp = DtaFilePointer.open(DtaType.ent, DtaFilePointer.kReadWrite, Source, idx)) {
            // TYPE is written first because CreateComponent and UpdateGeneral read it back at the
            // end.
            DataHelper.SetValue(fp, DataKeys.Type, cotype);

            if (type == typeof(ExtrusionDefinition)) {
               bool isImperial = Main.acad_unit_imperial(unitLibdef);
               // Imperial libraries use AM as the unit of the built-in defaults, others CM; both
               // defaults are then converted into the library unit.
               lUnit assemblyUnit = isImperial ? lUnit.AM : lUnit.CM;

               // Lengths are stored negated: the default is -5.0 or -0.25 before conversion, and
               // heights or lengths taken from genData are also written as negatives.
               double defaultLength = isImperial ? -0.25 : -5.0;
               Main.acad_unit_cv(ref defaultLength, assemblyUnit, unitLibdef);

               if (genData is null) {
                  // Without generator data a centred OUTLINE rectangle is used; its TYPE is not
                  // EXTR, so it takes the second branch below and is stored whole as Bt.
                  genData = GetDefaultExtrusionData(unitLibdef, assemblyUnit, isImperial);
               }

               DataHelper.TryGetValue(genData, DataKeys.Type, out string localType);
               // An EXTR generator carries a region: its vertices are scaled from the data unit
               // into the library unit and stored as Bt, together with its label.
               if (localType == _TypeExtr) {
                  if (!DataHelper.TryGetValue(genData, DataKeys.Insunit, out lUnit dataUnit)) {
                     dataUnit = Main.acadUnitGet();
                  }

                  double factor = 1.0;
                  // factor starts at 1.0 and is converted from the data unit to the library unit,
                  // giving the scale applied to region vertices and height.
                  Main.acad_unit_cv(ref factor, dataUnit, unitLibdef);

                  var region = new Vertex2Array();
                  if (genData.get(DataKeys.Region, ref region)) {
                     var transform = new Matrix3d();
                     transform.setToScaling(factor);
                     region.transformBy(transform);

                     fp.set(DataKeys.Bt, new Vertex3Array(region));
                  }

                  DataHelper.TryGetValue(genData, DataKeys.Label, out string localLabel);
                  DataHelper.SetValue(fp, DataKeys.Label, localLabel);
                  DataHelper.Remove(fp, DataKeys.FromObj);

                  if (DataHelper.TryGetValue(genData, DataKeys.Taper, out double taper)) {
                     DataHelper.SetValue(fp, DataKeys.Taper, taper);
                  }

                  if (DataHelper.TryGetValue(genData, DataKeys.Height, out double height)) {
                     height *= factor;
                     // For example, with a factor of 0.1 a height of 20 is stored as Len -2.
                     DataHelper.SetValue(fp, DataKeys.Len, -height);
                  }
                  else {
                     DataHelper.SetValue(fp, DataKeys.Len, defaultLength);
                  }
               }
               else {
                  // Len from genData is converted into the library unit, stored negated, and then
                  // removed from genData so it is not copied into Bt below.
                  if (DataHelper.TryGetValue(genData, DataKeys.Len, out double length)) {
                     if (!DataHelper.TryGetValue(genData, DataKeys.Insunit, out lUnit dataUnit)) {
                        dataUnit = lUnit.CM;
                     }

                     Main.acad_unit_cv(ref length, dataUnit, unitLibdef);

                     DataHelper.SetValue(fp, DataKeys.Len, -length);
                     DataHelper.Remove(genData, DataKeys.Len);
                  }
                  else {
                     DataHelper.SetValue(fp, DataKeys.Len, defaultLength);
                  }

                  // Without a TYPE, genData is treated as a bare region plus label; with another
                  // TYPE, the whole generator is stored as Bt with View 0 and FromObj set, so the
                  // label is derived from the object.
                  if (localType is null) {
                     fp.set(DataKeys.Bt, genData.get(DataKeys.Region));
                     DataHelper.TryGetValue(genData, DataKeys.Label, out string localLabel);
                     DataHelper.SetValue(fp, DataKeys.Label, localLabel);
                     DataHelper.Remove(fp, DataKeys.FromObj);
                  }
                  else {
                     DataHelper.SetValue(genData, DataKeys.View, 0);
                     fp.set(DataKeys.Bt, genData);
                     DataHelper.Remove(fp, DataKeys.Label);
                     DataHelper.SetValue(fp, DataKeys.FromObj, true);
                  }
               }

               // The SYSTEM placeholder, or no material at all, becomes "AL"; new extrusions also
               // start with the basic cut class.
               if (!DataHelper.TryGetValue(genData, DataKeys.Mat, out string material) || material == _StrSystem) {
                  material = "AL";
               }
               DataHelper.SetValue(fp, DataKeys.Mat, material);
               DataHelper.SetValue(fp, DataKeys.Cut, CutClass.Basic);
            }
            else if(type == typeof(ScrewedJointDefinition)) {
               // Screwed joints store the generator at the entry root and start with Union false,
               // which reads back as operation None.
               fp.set(null, genData);
               DataHelper.SetValue(fp, DataKeys.Cut, CutClass.Basic);
               DataHelper.SetValue(fp, DataKeys.Union, false);
            }
            else if(type == typeof(StandardPartDefinition)) {
               // Standard parts store the generator under Bt with View 1, copy its material, and
               // start with operation None.
               DataHelper.SetValue(genData, DataKeys.View, 1);
               fp.set(DataKeys.Bt, genData.get(null));
               fp.set(DataKeys.Mat, genData.get(DataKeys.Mat));
               DataHelper.SetValue(fp, DataKeys.Union, false);
               DataHelper.Remove(fp, DataKeys.Label);
               DataHelper.Remove(fp, DataKeys.FromObj);
            }
            else if(type == typeof(DrillDefinition)) {
               // Drills store the generator under Bt and set Subtract, which reads back as
               // operation Difference.
               DataHelper.SetValue(genData, DataKeys.View, 1);
               fp.set(DataKeys.Bt, genData.get(null));
               DataHelper.SetValue(fp, DataKeys.Subtract, true);
               DataHelper.Remove(fp, DataKeys.Label);
               DataHelper.Remove(fp, DataKeys.FromObj);
            }
            else if(type == typeof(SlicePlaneDefinition)) {
               // Slice planes need no generator; they get fixed Hvc and Attach values and a
               // localized label with a fallback text.
               DataHelper.SetValue(fp, DataKeys.Hvc, "-X");
               DataHelper.SetValue(fp, DataKeys.Attach, "CUT");

               DataHelper.SetValue(fp, DataKeys.Label, Main.msgGet("ATH_BGR_026", "Kappebene"));
               DataHelper.Remove(fp, DataKeys.FromObj);
            }
            else {
               // Removes the entry just created for an unsupported type, so no stray key is left
               // behind.
               DataHelper.Remove(fp, null);
               return null;
            }

            // Reading the entry back gives the new object every default the read mapping applies.
            var part = CreateComponent(fp, null, idx) as IPartDefinition;
            UpdateGeneral(part, fp, null);

            return part;
         }
      }

      /// <summary>
      /// Builds an OUTLINE generator for a rectangle centred on the origin. In metric with no
      /// change from conversion, Parm1 is 100, Parm2 is 50 and Base is (-50, -25, 0). Insunit is
      /// set to the library unit passed in, so AddPart later converts it into that same unit.
      /// </summary>
      private DataItem GetDefaultExtrusionData(lUnit unitAsmDef,
                                               lUnit defaultUnit,
                                               bool isImperial)
      {
         double height = isImperial ? 5.0 : 100.0;
         double width = isImperial ? 2.5 : 50.0;

         Main.acad_unit_cv(ref height, defaultUnit, unitAsmDef);
         Main.acad_unit_cv(ref width, defaultUnit, unitAsmDef);

         var defaultData = new DataItem();
         DataHelper.SetValue(defaultData, DataKeys.Type, "OUTLINE");
         DataHelper.SetValue(defaultData, DataKeys.Insunit, (int)unitAsmDef);
         DataHelper.SetValue(defaultData, DataKeys.Mat, "AL");
         DataHelper.SetValue(defaultData, DataKeys.Id, 1);

         DataHelper.SetValue(defaultData, DataKeys.Base, new Point3d(-height / 2.0, -width / 2.0, 0.0));
         DataHelper.SetValue(defaultData, DataKeys.Parm1, height);
         DataHelper.SetValue(defaultData, DataKeys.Parm2, width);

         return defaultData;
      }

      /// <summary>
      /// Copies a component's raw entry from the file the given assembly was read from (or from
      /// Source when it is not cached) into Source under a new numeric key, then builds the copy by
      /// reading that entry back.
      /// </summary>
      public IComponentDefinition? CreateCopy(IAssemblyDefinition assembly,
                                              IComponentDefinition copyFrom)
      {
         var copyId = GetId(assembly);
         if (Ename.isNullOrEmpty(copyId)) {
            copyId = Source;
         }
         // A separate reader is used so the copy source is read without changing this instance's
         // Source or index.
         var reader = new AsmDefReader(copyId);
         var copyData = reader.GetData(copyFrom);

         if (copyData is null) {
            return null;
         }

         using (var fp = DtaFilePointer.open(DtaType.ent, DtaFilePointer.kReadWrite, Source)) {
            var index = GetNextIndex();
            var copyIndex = new DataKey(index.ToString());

            // The copied data is stored as a whole under the new key before the object is built
            // from it.
            fp.set(copyIndex, copyData);

            var copy = CreateComponent(fp, copyIndex, index.ToString());
            UpdateGeneral(copy, fp, copyIndex);

            //check if scale nessesary
            if (copy is ExtrusionDefinition extruded) {
               var unitBgr = assembly.DefinitionUnit;
               // The library unit starts as MM but falls back to CM when lobjUnit finds no unit in
               // the header.
               var unitLibdef = lUnit.MM;
               if (!Main.lobjUnit(fp.get(null), ref unitLibdef)) {
                  unitLibdef = lUnit.CM;
               }

               if (unitBgr != unitLibdef) {
                  double scale = 1.0;
                  // scale is 1.0 converted from the source assembly's unit to this library's unit;
                  // Length is multiplied by it and saved with WriteSpecific.
                  Main.acad_unit_cv(ref scale, unitBgr, unitLibdef);

                  extruded.Length *= scale;
                  WriteSpecific(extruded, fp, copyIndex);

                  // Only user-defined regions keep raw vertices in Bt; their first Bt item is
                  // scaled and written back as a 3D vertex array.
                  if (extruded.Region == ExtrusionDefinition.RegionType.UserDefined) {
                     var btKey = DataKey.concat(copyIndex, DataKeys.Bt);
                     var valueItem = fp.get(copyIndex);

                     DataItem[] btItems = null;
                     valueItem.get(DataKeys.Bt, ref btItems);
                     if(btItems != null && btItems.Length > 0) {
                        var btItem = btItems[0];

                        var region = new Vertex2Array();
                        if (btItem.get(null, ref region)) {
                           var transform = new Matrix3d();
                           transform.setToScaling(scale);
                           region.transformBy(transform);

                           fp.set(btKey, new Vertex3Array(region));
                        }
                     }
                  }
               }
            }

            return copy;
         }
      }

      /// <summary>
      /// Same naming rule as AddPart: the next numeric key, or copyFrom's name, in which case the
      /// general settings are copied and saved afterwards.
      /// </summary>
      public IAssemblyOccurence? AddOccurence(Type type,
                                              Ename reference,
                                              IComponentDefinition copyFrom = null)
      {
         if (copyFrom is null) {
            var idx = GetNextIndex();
            return AddOccurence(type, reference, idx.ToString());
         }

         IAssemblyOccurence occurence = AddOccurence(type, reference, copyFrom.Name);
         CopyGeneralData(occurence, copyFrom);

         using (var fp = DtaFilePointer.open(DtaType.ent, DtaFilePointer.kReadWrite, Source, occurence.Name)) {
            WriteTo(occurence, fp, null);
         }

         return occurence;
      }

      /// <summary>
      /// Writes TYPE and the Bgr reference under idx and reads the entry back; building it triggers
      /// a nested read of the referenced Ename.
      /// </summary>
      private IAssemblyOccurence? AddOccurence(Type type,
                                               Ename reference,
                                               string idx)
      {
         string cotype = ToComponentType(type);

         using (var fp = DtaFilePointer.open(DtaType.ent, DtaFilePointer.kReadWrite, Source, idx)) {
            DataHelper.SetValue(fp, DataKeys.Type, cotype);
            DataHelper.SetValue(fp, DataKeys.Bgr, reference);

            // Compound occurrences start with the basic cut class; groups need nothing more, and
            // any other type is removed again with null as the result.
            if (type == typeof(CompoundOccurence)) {
               DataHelper.SetValue(fp, DataKeys.Cut, CutClass.Basic);
            }
            else if (type != typeof(GroupOccurence)) {
               DataHelper.Remove(fp, null);
               return null;
            }

            var occurence = CreateComponent(fp, null, idx) as IAssemblyOccurence;
            UpdateGeneral(occurence, fp, null);

            return occurence;
         }
      }

      /// <summary>
      /// Copies cut class, operation, transformation and display flags only where both objects
      /// support the interface; each group is independent of the others.
      /// </summary>
      private void CopyGeneralData(IComponentDefinition to, IComponentDefinition from)
      {
         if (to is ICuttable toCuttable && from is ICuttable fromCuttable) {
            toCuttable.CutClass = fromCuttable.CutClass;
         }

         if (to is IComponentOperation toOperation && from is IComponentOperation fromOperation) {
            toOperation.Operation = fromOperation.Operation;
         }

         if (to is ITransformable3d toTransform && from is ITransformable3d fromTransform) {
            toTransform.Translation = fromTransform.Translation;
            toTransform.RotationX = fromTransform.RotationX;
            toTransform.RotationY = fromTransform.RotationY;
            toTransform.RotationZ = fromTransform.RotationZ;

            toTransform.MirrorX = fromTransform.MirrorX;
            toTransform.MirrorY = fromTransform.MirrorY;
            toTransform.MirrorZ = fromTransform.MirrorZ;
         }

         // A fully evaluable target gets all three display flags; a target with only list
         // evaluation receives just DisplayInList.
         if (from is IReadonlyEvaluable fromEvaluation) {
            if (to is IEvaluable toEvaluation) {
               toEvaluation.DisplayInList = fromEvaluation.DisplayInList;
               toEvaluation.DisplayInSolid = fromEvaluation.DisplayInSolid;
               toEvaluation.DisplayInProjection = fromEvaluation.DisplayInProjection;
            }
            else if (to is IListEvaluable toListEvaluation) {
               toListEvaluation.DisplayInList = fromEvaluation.DisplayInList;
            }
         }
      }
      #endregion

      #region param edit
      /// <summary>
      /// Replaces a part's generator data in Source and refreshes the object from the entry
      /// afterwards; null arguments are ignored.
      /// </summary>
      public void SetPartGenData(IPartDefinition part, DataItem genData)
      {
         if (part is null || genData is null) {
            return;
         }

         DataHelper.TryGetValue(genData, DataKeys.Mat, out string material);

         using (var fp = DtaFilePointer.open(DtaType.ent, DtaFilePointer.kReadWrite, Source, part.Name)) {
            switch (part) {
               case ScrewedJointDefinition screwed:
                  // Screwed joints keep the generator at the entry root, so operation, cut class,
                  // transformation and evaluation are written again from the object.
                  fp.set(null, genData);
                  DataHelper.SetValue(fp, DataKeys.Union, false);
                  WriteCutClass(screwed, fp, null);
                  WriteTransformation(screwed, fp, null);
                  WriteEvaluation(screwed, fp, null);
                  break;

               case ExtrusionDefinition extruded:
                  // Without a TYPE the generator is a bare region and FromObj is cleared; with a
                  // TYPE and no stored label, FromObj is set so the label follows the object.
                  DataHelper.SetValue(genData, DataKeys.View, 0);
                  fp.set(DataKeys.Bt, genData);

                  if (!DataHelper.TryGetValue(genData, DataKeys.Type, out string type)) {
                     DataHelper.Remove(fp, DataKeys.FromObj);
                  }
                  else {
                     DataHelper.TryGetValue(fp, DataKeys.Label, out string label);
                     if (string.IsNullOrWhiteSpace(label)) {
                        DataHelper.SetValue(fp, DataKeys.FromObj, true);
                     }
                  }

                  // The SYSTEM placeholder does not replace the stored extrusion material.
                  if (material != null && material != _StrSystem) {
                     DataHelper.SetValue(fp, DataKeys.Mat, material);
                  }
                  break;

               case StandardPartDefinition standardPart:
                  DataHelper.SetValue(genData, DataKeys.View, 1);
                  fp.set(DataKeys.Bt, genData);

                  // Standard parts take any material the generator carries, the placeholder
                  // included.
                  if (material != null) {
                     DataHelper.SetValue(fp, DataKeys.Mat, material);
                  }
                  break;

               default:
                  // Other part kinds, such as drills and slice planes, just store the generator
                  // under Bt with View 1.
                  DataHelper.SetValue(genData, DataKeys.View, 1);
                  fp.set(DataKeys.Bt, genData);
                  break;
            }
            

            //update local copy
            UpdateGeneral(part, fp, null);
         }
      }

      /// <summary>
      /// Returns a part's generator data: the whole entry for screwed joints, the Bt sub-entry for
      /// all other parts, or null for a null part.
      /// </summary>
      public DataItem? GetPartGenData(IPartDefinition part)
      {
         if (part is null) {
            return null;
         }

         using (var fp = DtaFilePointer.open(DtaType.ent, DtaFilePointer.kRead, Source, part.Name)) {
            if (part is ScrewedJointDefinition) {
               return fp.get(null);
            }

            return fp.get(DataKeys.Bt);
         }
      }

      /// <summary>
      /// Replaces the Bt data with the region as a 3D vertex array and rereads only the extrusion
      /// values of the part object.
      /// </summary>
      public void SetPartRegion(ExtrusionDefinition part, Vertex2Array region)
      {
         using (var fp = DtaFilePointer.open(DtaType.ent, DtaFilePointer.kReadWrite, Source, part.Name)) {
            fp.set(DataKeys.Bt, new Vertex3Array(region));

            //update local copy
            UpdateSpecific(part, fp, null);
         }
      }
      #endregion

      /// <summary>
      /// Header for a new assembly: BGR type, empty name, item number and label, the current insert
      /// unit and the version.
      /// </summary>
      public static DataItem GetDefaultData()
      {
         var result = new DataItem();

         DataHelper.SetValue(result, DataKey.concat(DataKeys.Empty, DataKeys.Type), _StrBgr);
         DataHelper.SetValue(result, DataKey.concat(DataKeys.Empty, DataKeys.Name), string.Empty);
         DataHelper.SetValue(result, DataKey.concat(DataKeys.Empty, DataKeys.Order), string.Empty);
         DataHelper.SetValue(result, DataKey.concat(DataKeys.Empty, DataKeys.Label), string.Empty);
         DataHelper.SetValue(result, DataKey.concat(DataKeys.Empty, DataKeys.Insunit), (int)Main.acad_insunit());
         DataHelper.SetValue(result, DataKey.concat(DataKeys.Empty, DataKeys.Vers), cpl.version());

         return result;
      }

      /// <summary>
      /// Writes the default header into Source through LoadFromData.
      /// </summary>
      public void LoadDefaultData()
      {
         LoadFromData(GetDefaultData());
      }

      /// <summary>
      /// Writes asmData at the root of Source when given, clears the statuses and rescans numeric
      /// keys; a null value only does the clearing and rescan.
      /// </summary>
      public void LoadFromData(DataItem? asmData)
      {
         DataConversion.Clear();

         if (asmData != null) {
            using (var fp = DtaFilePointer.open(DtaType.ent, DtaFilePointer.kReadWrite, Source)) {
               fp.set(null, asmData);
            }
         }

         UpdateCurrentIndex();
      }

      /// <summary>
      /// Passes the BGR type and id to LspDlg.ObjRestoreDirect, then clears the statuses and
      /// rescans numeric keys.
      /// </summary>
      public void LoadFromDefinition(Ename id)
      {
         LspDlg.ObjRestoreDirect(_StrBgr, id);
         DataConversion.Clear();

         UpdateCurrentIndex();
      }

      /// <summary>
      /// Returns the whole Source entry.
      /// </summary>
      public DataItem GetData()
      {
         using (var fp = DtaFilePointer.open(DtaType.ent, DtaFilePointer.kRead, Source)) {
            return fp.get(null);
         }
      }

      /// <summary>
      /// Returns the entry stored under the component's name in Source.
      /// </summary>
      public DataItem? GetData(IComponentDefinition component)
      {
         using (var fp = DtaFilePointer.open(DtaType.ent, DtaFilePointer.kRead, Source, component.Name)) {
            return fp.get(null);
         }
      }
   }
}
