/*
 * Exposes a large set of AutoLISP-callable functions and AutoCAD commands that mostly open a
 * dialog or run a command object, then hand its integer result, or T/nil, back to the Lisp caller.
 * Arguments arrive as a ResultBuffer whose TypedValue entries carry the Lisp type codes declared
 * at the top of the class. The RB_* predicates, the GetParam overloads and the Get*Arg helpers
 * turn those entries into C# values, and the Get*Arg helpers throw LispException subclasses that
 * callers catch and log. Command objects are held in fields and reused across calls; some are
 * built once with the instance, some lazily on first use, and several share the one LibLoadCmd
 * field. Many functions also exchange data with Lisp through Main.cfgGet/cfgSet keys, so setting a
 * key before a dialog and clearing it afterwards is part of their contract.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using ATH.GUI;
using QuavaNorSharp.CPL.VMs;
using QuavaNorSharp.CPL.Views;
using QuavaNorSharp.Dialoge;
using QuavaNorSharp.Interfaces;
using NetBase.Model.Libs;
using QuavaNorSharp.Paletten;
using QuavaNorSharp.VMs;
using QuavaNorSharp.Views;
using Ath_Net;
using RalvoNor;
using RalvoNor.Commands;
using RalvoNor.Model.Ifc;
using BRAVATEC;
using Cpl_Net;
using NetBase.Model.General;

namespace NetCommands
{
    /// <summary>
    /// Instance fields keep command objects, and any state inside them, alive between calls made on
    /// the same instance. Static members such as the argument helpers hold no state.
    /// </summary>
    public class AthCommands
    {
        // Const declaratiions for Lisp Data Types
        private const int RTNONE = 5000; // None object
        /// <summary>
        /// The codes below are compared against TypedValue.TypeCode to classify each incoming Lisp
        /// argument. They are also used as the type of values built for return to Lisp.
        /// </summary>
        private const int RTREAL = 5001; // Real number
        private const int RTPOINT = 5002; // 2D point, only X and Y components are valid
        private const int RTSHORT = 5003; // Short integer
        private const int RTANG = 5004; // Angle
        private const int RTSTR = 5005; // String
        private const int RTENAME = 5006; // Entity name
        private const int RTPICKS = 5007; // Pick set selection handle
        private const int RTORINT = 5008; // Orientation
        private const int RT3DPOINT = 5009; // 3D point
        private const int RTLONG = 5010; // Long integer
        private const int RTVOID = 5014; // Void value in SSGET
        private const int RTLB = 5016; // Start of lst
        private const int RTLE = 5017; // End of lst
        private const int RTDOTE = 5018; // Dotted pair ({ NIL))
        private const int RTNIL = 5019; // Nil	
        private const int RTDXF0 = 5020; // DXF code 0
        private const int RTT = 5021; // T
        private const int RTRESBUF = 5023; // Result buffer
        private const int RTMODELESS = 5027; // Modeless operation
        private const int RTNORM = 5100; // Normal return for subrs

        /// <summary>
        /// Kept as the concrete type because ads_bar_cs_edit_dial passes this same instance to
        /// BarCsEditDlg. It is built in the constructor, not in a field initializer, because it
        /// needs the _LibLoadCmd field.
        /// </summary>
        private readonly BarDefEditorCmd _BarDefEditorCmd;
        private readonly ICommand _C3dPanelCmd;
        private readonly ICommand _BarBgrCmd;
        /// <summary>
        /// A single instance serves ath_stik1, ath_stik_edit and ath_stik_edit_obj_init, so all
        /// three Lisp functions work on the same command object.
        /// </summary>
        private IObjCommand _LoadcaseStaticCmd = new LoadcaseStaticCmd();
        private readonly ICommand _AsmDefEditorCmd = new AsmDefEditorCmd();
        /// <summary>
        /// Stays null until the first ath_opt_path_menu call creates it; later calls reuse that
        /// object.
        /// </summary>
        private ICommand _AthPathsCmd = null;
        private ICommand _AuxConstructionsCmd = new AuxConstructionsCmd();
        private readonly ICommand _BuildAuditCmd = new BuildAuditCmd();
        private readonly ICommand _BimExportCmd = new BimExportCmd();
        /// <summary>
        /// This instance is shared by the bar definition editor, the 3D panel command, the
        /// bar/assembly command, ath_lib_load and ath_obj_select. A selection or load made through
        /// one of them acts on the same object the others use.
        /// </summary>
        private readonly LibLoadCmd _LibLoadCmd = new LibLoadCmd();
        /// <summary>
        /// LibEditCmd receives its own new LibLoadCmd rather than the shared _LibLoadCmd field.
        /// </summary>
        private readonly ICommand _LibEditCmd = new LibEditCmd(new LibLoadCmd());
        private readonly ICommand _LibSaveCmd = new LibSaveCmd();
        private readonly ICommand _BarUseCmd = new BarUseCmd();
        private readonly ICommand _PanelUseCmd = new PanelUseCmd();
        private readonly ICommand _BgrUseCmd = new BgrUseCmd();
        private readonly ICommand _RegionUseCmd = new RegionUseCmd();
        private readonly ICommand _WallUseCmd = new WallUseCmd();
        private readonly ICommand _ElemUseCmd = new ElemUseCmd();
        private readonly ICommand _ParametricProfileCmd = new ParametricProfileCmd();
        private readonly ICommand _NormProfileCmd = new NormProfileCmd();
        /// <summary>
        /// Kept as the concrete type because ProjectExport sets ExportPath and FilePrefix on it and
        /// GetInvalidProjects queries this same instance.
        /// </summary>
        private readonly ProjectExportCmd _ProjectExportCmd = new ProjectExportCmd();
        private readonly StepExportCmd _StepExportCmd = new StepExportCmd();
        /// <summary>
        /// The five edit commands start as null and are built with AthCommandsPlugin.App on their
        /// first dialog call. After that, each call resets AllowInteraction and EditMode before
        /// running.
        /// </summary>
        private SpacerEditCmd _SpacerEditCmd = null;
        private InsulationEditCmd _InsulationEditCmd = null;
        private MembraneEditCmd _MembraneEditCmd = null;
        private GasketEditCmd _GasketEditCmd = null;
        private SealEditCmd _SealEditCmd = null;
        private readonly ICommand _IfcImportCmd = new IfcImportCmd();
        private readonly NormBlkLibCmd _NormBlkLib = new NormBlkLibCmd();
        public AthCommands()
        {
            // Field initializers run before this constructor body, so _LibLoadCmd already exists
            // here. C# does not let a field initializer read another instance field, which is why
            // these three are built here instead.
            _BarDefEditorCmd = new BarDefEditorCmd(_LibLoadCmd);
            _C3dPanelCmd = new C3dPanelCmd(_LibLoadCmd);
            _BarBgrCmd = new BarBgrCmd(_LibLoadCmd);
        }

        #region General Definitions #####################################################################
        /// <summary>
        /// Common base for argument errors raised by the Get*Arg helpers. adsMatCutMenu catches the
        /// two subclasses separately, logs them and returns nil.
        /// </summary>
        private class LispException : System.Exception
        {
            public LispException(string msg) : base (msg)
            { }
        }

        private class ArgumentCountMissmatch : LispException
        {
            /// <summary>
            /// Example: a call with no arguments to a function needing two throws with the message
            /// "Wrong number of Arguments. Expected 2, found 0".
            /// </summary>
            public ArgumentCountMissmatch(int expected, int found) : base(string.Format("Wrong number of Arguments. Expected {0}, found {1}", expected, found))
            { }
            /// <summary>
            /// This overload takes a free-form requirement text, such as a range, in place of an
            /// exact expected count.
            /// </summary>
            public ArgumentCountMissmatch(string requirement, int found) : base(string.Format("Wrong number of Arguments. Expected {0}, found {1}", requirement, found))
            { }
        }

        private class ArgumentTypeMissmatch : LispException
        {
            /// <summary>
            /// The found type is null when the argument's Value is null, and string.Format then
            /// prints it as an empty string.
            /// </summary>
            public ArgumentTypeMissmatch(Type found, int pos, Type expected) : base(string.Format("Unexpected Type {0} for argument at position {1}. Expected {2}", found, pos, expected))
            { }
        }

        /// <summary>
        /// Returns true only for the T and nil codes. Lisp treats any non-nil value as true, but
        /// such a value is not counted as a boolean here.
        /// </summary>
        private static bool RB_ISBOOL(TypedValue arg)
        {
            if (arg.TypeCode == RTNIL || arg.TypeCode == RTT)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Only the T code yields true; nil and every other code yield false. Call RB_ISBOOL first
        /// to tell nil apart from a value that is not a boolean.
        /// </summary>
        private static bool RB_BOOL(TypedValue arg)
        {
            if (arg.TypeCode == RTNIL)
                return false;
            else if (arg.TypeCode == RTT)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Returns true only for the string code, so a symbol or a number is never treated as text.
        /// </summary>
        private static bool RB_ISSTR(TypedValue arg)
        {
            if (arg.TypeCode == RTSTR)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Entity names arrive with an ObjectId as their Value; callers cast to ObjectId only after
        /// this check passes.
        /// </summary>
        private static bool RB_ISENAME (TypedValue arg)
        {
            if (arg.TypeCode == RTENAME)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Returns true only for the list-start marker. The list elements follow as separate
        /// entries up to a matching RTLE.
        /// </summary>
        private static bool RB_ISLIST(TypedValue arg)
        {
            if (arg.TypeCode == RTLB)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Accepts both the short and the long integer codes; reals are not treated as integers.
        /// </summary>
        private static bool RB_ISINT(TypedValue arg)
        {
            if (arg.TypeCode == RTSHORT || arg.TypeCode == RTLONG)
                return true;
            else
                return false;
        }

        /// <summary>
        /// A short is converted with Convert, and a long is unboxed straight to int. Every other
        /// code returns 0, which cannot be told apart from a real 0, so guard this with RB_ISINT.
        /// </summary>
        private static int RB_INT(TypedValue arg)
        {
            if (arg.TypeCode == RTSHORT)
                return Convert.ToInt32(arg.Value);
            else if (arg.TypeCode == RTLONG)
                return (int)arg.Value;
            else
                return 0;
        }

        /// <summary>
        /// Returns true for reals and for both integer codes.
        /// </summary>
        private static bool RB_ISNUM(TypedValue arg)
        {
            if (arg.TypeCode == RTREAL || RB_ISINT(arg))
                return true;
            else
                return false;
        }

        private static double RB_NUM(TypedValue arg)
        {
            return Convert.ToDouble(arg.Value);
        }

        /// <summary>
        /// Builds a TypedValue holding only the T code, which Lisp receives as T.
        /// </summary>
        private TypedValue acedRetT()
        {
            return new TypedValue(RTT);
        }

        /// <summary>
        /// Builds a TypedValue holding only the nil code, which Lisp receives as nil.
        /// </summary>
        private TypedValue acedRetNil()
        {
            return new TypedValue(RTNIL);
        }

        /// <summary>
        /// Returns false only when the buffer itself is null. An index past the end still returns
        /// true with Value left as "". Example: a one-entry buffer read at index 1 gives true and
        /// "". Non-string entries are turned into text with Convert.ToString, so the number 5 gives
        /// "5".
        /// </summary>
        private static bool GetParam(ResultBuffer resBuff, uint Index, out string Value)
        {
            Value = "";
            if (resBuff == null)
                return false;
            TypedValue[] args = resBuff.AsArray();
            if (args.Length > Index)
                Value = Convert.ToString(((TypedValue)args.GetValue(Index)).Value);
            return true;
        }

        /// <summary>
        /// Same contract as the string overload: true for any non-null buffer, false as the
        /// default. The entry goes through Convert.ToBoolean, which maps a nonzero number to true
        /// and throws for text that is not "True" or "False".
        /// </summary>
        private static bool GetParam(ResultBuffer resBuff, uint Index, out bool Value)
        {
            Value = false;
            if (resBuff == null)
                return false;
            TypedValue[] args = resBuff.AsArray();
            if (args.Length > Index)
                Value = Convert.ToBoolean(((TypedValue)args.GetValue(Index)).Value);
            return true;
        }

        /// <summary>
        /// Value starts at -1 and stays -1 when the index is past the end or the entry is not an
        /// integer, yet the method still returns true. ath_stik_edit_obj_init therefore passes -1
        /// on in those cases.
        /// </summary>
        private static bool GetParam(ResultBuffer resBuff, uint Index, out int Value)
        {
            Value = -1;
            if (resBuff == null)
                return false;
            TypedValue[] args = resBuff.AsArray();
            if (args.Length > Index)
            {
                TypedValue arg = args[(int)Index];
                if (RB_ISINT(arg))
                    Value = RB_INT(arg);
            }
            return true;
        }

        /// <summary>
        /// Unlike the other overloads, this one returns true only when the entry exists and carries
        /// the entity-name code. In every other case it returns false with Value null. The
        /// ObjectId's OldIdPtr is handed to Ename.fromOldId as a long.
        /// </summary>
        private static bool GetParam(ResultBuffer resBuff, uint Index, out Ename Value)
        {
            Value = null;
            if (resBuff == null)
                return false;
            TypedValue[] args = resBuff.AsArray();
            if (args.Length > Index)
            {
                TypedValue arg = args[(int)Index];
                if (RB_ISENAME(arg))
                {
                    ObjectId id = (ObjectId)arg.Value;
                    Value = new Ename();
                    Value.fromOldId((long)id.OldIdPtr);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Shows how each Lisp argument type is read: T/nil, string, integer and number, in
        /// positions 0 to 4. When any arguments are passed, five are expected, and each local keeps
        /// its default if its type code does not match.
        /// </summary>
        [LispFunction("LispToCSharpToLisp1")]
        public TypedValue LispToCSharpToLisp1(ResultBuffer lispArgs)
        {
            if (lispArgs != null)
            {
                TypedValue[] args = lispArgs.AsArray();
                bool arg0 = false;
                if (RB_ISBOOL(args[0]))
                    arg0 = RB_BOOL(args[0]);
                bool arg1 = false;
                if (RB_ISBOOL(args[1]))
                    arg1 = RB_BOOL(args[1]);
                string arg2 = "";
                if (RB_ISSTR(args[2]))
                    arg2 = (string)args[2].Value;
                int arg3 = 0;
                if (RB_ISINT(args[3]))
                    arg3 = RB_INT(args[3]);
                double arg4 = 0d;
                if (RB_ISNUM(args[4]))
                    arg4 = RB_NUM(args[4]);
            }

            // Each branch shows how a C# value maps to a Lisp return value: RTT gives T, RTNIL
            // gives nil, RTSTR a string, RTLONG an integer and RTREAL a real. With retType set to
            // "T", the first branch is the one that runs.
            string retType = "T";
            if (retType == "T")
                return new TypedValue(RTT);
            else if (retType == "nil")
                return new TypedValue(RTNIL);
            else if (retType == "string")
                return new TypedValue(RTSTR, "hallo");
            else if (retType == "int")
                return new TypedValue(RTLONG, 2);
            else if (retType == "double")
                return new TypedValue(RTREAL, 27d);
            else
                return new TypedValue(RTNORM);
        }

        /// <summary>
        /// The input is ignored. The flat buffer built here is read by Lisp as ("Main List Item 1"
        /// ("Nested List Item 1" "Nested List Item 2") "Main List Item 2"), because RTLB and RTLE
        /// bracket the nested list. Every RTLB needs a matching RTLE.
        /// </summary>
        [LispFunction("LispToCSharpToLisp2")]
        public static ResultBuffer LispToCSharpToLisp2(ResultBuffer resBufIn)
        {
            ResultBuffer result = new ResultBuffer();
            result.Add(new TypedValue(RTSTR, "Main List Item 1"));
            result.Add(new TypedValue(RTLB));
            result.Add(new TypedValue(RTSTR, "Nested List Item 1"));
            result.Add(new TypedValue(RTSTR, "Nested List Item 2"));
            result.Add(new TypedValue(RTLE));
            result.Add(new TypedValue(RTSTR, "Main List Item 2"));
            return result;
        }

        /// <summary>
        /// pos is zero-based. Example: reading position 1 from a single-argument array throws
        /// ArgumentCountMissmatch(2, 1). A present argument that is not a string throws
        /// ArgumentTypeMissmatch naming the type actually found.
        /// </summary>
        private static string GetTextArg(TypedValue[] args, int pos)
        {
            if (args.Length < pos + 1)
                throw new ArgumentCountMissmatch(pos + 1, args.Length);
            TypedValue arg = args[pos];
            if (arg.TypeCode == RTSTR)
                return (string) arg.Value;
            else
                throw new ArgumentTypeMissmatch(args[pos].Value?.GetType(),pos, typeof(string));
        }

        /// <summary>
        /// A boxed value can only be unboxed to its exact type, so a short is unboxed as short and
        /// then widened. A long is unboxed as int. Reals are rejected rather than truncated.
        /// </summary>
        private static int GetIntArg(TypedValue[] args, int pos)
        {
            if (args.Length < pos + 1)
                throw new ArgumentCountMissmatch(pos + 1, args.Length);
            TypedValue arg = args[pos];
            if (arg.TypeCode == RTSHORT)
                return (short)arg.Value;
            else if(arg.TypeCode == RTLONG)
                return (int)arg.Value;
            else
                throw new ArgumentTypeMissmatch(args[pos].Value?.GetType(),pos, typeof(int));
        }

        /// <summary>
        /// Integers are accepted and widened, so Lisp 7 arrives as 7.0. Any non-numeric code throws
        /// ArgumentTypeMissmatch naming double as the expected type.
        /// </summary>
        private static double GetDoubleArg(TypedValue[] args, int pos)
        {
            if (args.Length < pos + 1)
                throw new ArgumentCountMissmatch(pos + 1, args.Length);
            TypedValue arg = args[pos];
            if (arg.TypeCode == RTREAL)
                return (double)arg.Value;
            else if(arg.TypeCode == RTSHORT)
                return (short)arg.Value;
            else if(arg.TypeCode == RTLONG)
                return (int) arg.Value;
            else
                throw new ArgumentTypeMissmatch(args[pos].Value?.GetType(),pos, typeof(double));
        }

        /// <summary>
        /// Loads the cut classes from the configuration with labels, then shows the modal editor
        /// with the previous class preselected. A result other than 1 returns null and writes
        /// nothing. On 1, the edited library is written to the configuration and to the dex file,
        /// then the selection is returned, or the previous class if nothing is selected.
        /// </summary>
        private static CutClass CallCutClassEditor(string helpTopic, string previousCutClass)
        {
            CutClassEditorView view = new CutClassEditorView();

            var cutClasses = CutClassReader.ReadFromCfg(withLabel:true);
            // A previous class missing from the configuration is added as a context class first,
            // so the Get call below can find it. A blank previous class skips this step and opens
            // with CutClass.None.
            if (!string.IsNullOrWhiteSpace(previousCutClass) && !cutClasses.Contains(previousCutClass))
                cutClasses.AddContextClass(previousCutClass);

            CutClass previousCutClassInfo = !String.IsNullOrWhiteSpace(previousCutClass) ? cutClasses.Get(previousCutClass) : CutClass.None;
            var vm = new CutClassEditorVM(cutClasses, CutClassReader.GetDexFileInfo(), previousCutClassInfo) {HelpTopic = helpTopic};
            int ret = view.ShowModalWindow(vm, true);
            if (ret != 1)
                return null;

            // Both writes happen before the selection is read and run even when nothing is
            // selected, so edits to the library are kept on every accepted close.
            CutClassReader.WriteToCfg(vm.CutClassLib);
            CutClassReader.WriteCfgToDexFile();
            CutClass screenCutClass = vm.SelectedCutClass;
            // The fallback means an accepted editor never returns null here; with no selection and
            // no previous class, the result is CutClass.None. adsMatCutMenu then returns that
            // object's Name.
            if (screenCutClass != null) return screenCutClass;
            else return previousCutClassInfo;
        }
        #endregion ######################################################################################

        #region Methods callable by Lisp ####################################################################

        /// <summary>
        /// Expects two strings: the previous cut class and the help topic. Returns the chosen class
        /// name as a string, or nil on cancel. Argument errors are logged and turned into nil;
        /// other exceptions pass through to the caller. The object return type lets one function
        /// return either a string or a TypedValue.
        /// </summary>
        [LispFunction("ath_mat_cut_menu")]
        public object adsMatCutMenu(ResultBuffer lispArgs)
        {
            try
            {
                // A call with no arguments arrives as a null buffer, so it is reported as the same
                // count error as a call with too few arguments.
                if (lispArgs == null)
                    throw new ArgumentCountMissmatch(2, 0);
                TypedValue[] args = lispArgs.AsArray();
                string previousCutClass = GetTextArg(args, 0);
                string helpTopic = GetTextArg(args, 1);
                CutClass result = CallCutClassEditor(helpTopic, previousCutClass);
                if (result == null)
                    return acedRetNil();
                return result.Name;
            }
            catch (ArgumentTypeMissmatch ex)
            {
                ExceptionLogger.logException(ex);
                return acedRetNil();
            }
            catch (ArgumentCountMissmatch ex)
            {
                ExceptionLogger.logException(ex);
                return acedRetNil();
            }

        }
        
        /// <summary>
        /// Takes no Lisp arguments. The previous class comes from the configuration instead, and
        /// Lisp receives only T for an accepted editor or nil for a cancelled one, not the chosen
        /// name.
        /// </summary>
        [LispFunction("ath_cut_admin")]
        public TypedValue adsCutAdmin(ResultBuffer lispArgs)
        {
            string helpTopic = "~_CUT_ADMIN";
            string previousCutClass = null;
            Main.cfgGet(new string[] { "*CPL_MAT*", "CUT" }, ref previousCutClass);
            var result = CallCutClassEditor(helpTopic, previousCutClass);
            if (result == null)
                return acedRetNil();
            return acedRetT();
        }

        /// <summary>
        /// The command is built on the first call and reused afterwards; its Run result is passed
        /// to Lisp unchanged.
        /// </summary>
        [LispFunction("ath_opt_path_menu")]
        public int adsAthOptPathDial(ResultBuffer lispArgs)
        {
            if(_AthPathsCmd == null)
                _AthPathsCmd = new AthPathsCmd();
            return _AthPathsCmd.Run(null);
        }

        /// <summary>
        /// After the dialog closes with 0 or 1, MODE in the dialog's banister data is set to PROP.
        /// The raw dialog result goes back to Lisp.
        /// </summary>
        [LispFunction("ath_banister_dial")]
        public int adsBanisterDial(ResultBuffer lispArgs)
        {
            BanisterDlg dlg = new BanisterDlg();
            dlg.ShowDialog();
            if(dlg.m_ret == 0 || dlg.m_ret == 1)
                dlg._banisterData.att_set ("MODE", "PROP");
            return dlg.m_ret;
        }
        
        /// <summary>
        /// Views using ShowModalWindow return their result directly, while the older dialogs expose
        /// it through m_ret after ShowDialog. Either way the integer is passed to Lisp unchanged.
        /// </summary>
        [LispFunction("ath_bar_pbreak_dial")]
        public int adsBarPbreakDial(ResultBuffer lispArgs)
        {
            BarPbreakView view = new BarPbreakView();
            return view.ShowModalWindow(null, true);
        }
        
        [LispFunction("ath_bar_sat_export_dial")]
        public int adsBarSatExportDial(ResultBuffer lispArgs)
        {
            // This is the common dialog pattern used by most functions below: construct the
            // dialog, call ShowDialog, and return m_ret.
            BarSatExportDlg dlg = new BarSatExportDlg();
            dlg.ShowDialog();
            return dlg.m_ret;
        }
        
        [LispFunction("ath_bar_prop_dial")]
        public int adsBarPropDial(ResultBuffer lispArgs)
        {
            BarPropDlg dlg = new BarPropDlg();
            dlg.ShowDialog();
            return dlg.m_ret;
        }
        
        [LispFunction("ath_bgr_workshop_dial")]
        public int adsBgrWorkshopDial(ResultBuffer lispArgs)
        {
            BgrWorkshopDlg dlg = new BgrWorkshopDlg();
            dlg.ShowDialog();
            return dlg.m_ret;
        }

        [LispFunction("ath_blk_rename_dial")]
        public int adsBlkRenameDial(ResultBuffer lispArgs)
        {
            BlkRenameView view = new BlkRenameView();
            return view.ShowModalWindow(null, true);
        }
        
        /// <summary>
        /// The view model is attached through DataContext before showing, instead of through the
        /// first ShowModalWindow argument used by CutClassEditorView.
        /// </summary>
        [LispFunction("ath_test")]
        public int adsTest(ResultBuffer lispArgs)
        {
            TestView view = new TestView();
            view.DataContext = new TestVM();
            return view.ShowModalWindow(null, true);
        }

        [LispFunction("ath_build_group_edit_dial")]
        public int adsBuildGroupEditDial(ResultBuffer lispArgs)
        {
            BuildGroupEditDlg dlg = new BuildGroupEditDlg();
            dlg.ShowDialog();
            return dlg.m_ret;
        }

        [LispFunction("ath_build_item_edit_dial")]
        public int adsBuildItemEditDial(ResultBuffer lispArgs)
        {
            BuildItemEditDlg dlg = new BuildItemEditDlg();
            dlg.ShowDialog();
            return dlg.m_ret;
        }
        
        [LispFunction("ath_build_select_dial")]
        public int adsBuildSelectDial(ResultBuffer lispArgs)
        {
            BuildSelectDlg dlg = new BuildSelectDlg();
            dlg.ShowDialog();
            return dlg.m_ret;
        }
        
        /// <summary>
        /// Uses the same dialog as ath_build_select_dial, but sets _mode to "production" before
        /// ShowDialog. adsPanelOverview opens it the same way.
        /// </summary>
        [LispFunction("ath_build_select_prod_dial")]
        public int adsBuildSelectProdDial(ResultBuffer lispArgs)
        {
            BuildSelectDlg dlg = new BuildSelectDlg();
            dlg._mode = "production";
            dlg.ShowDialog();
            return dlg.m_ret;
        }

        [LispFunction("ath_build_solid_edit_dial")]
        public int adsBuildSolidEditDial(ResultBuffer lispArgs)
        {
            BuildSolidEditDlg dlg = new BuildSolidEditDlg();
            dlg.ShowDialog();
            return dlg.m_ret;
        }
        
        [LispFunction("ath_csheet_dial")]
        public int adsCSheetDial(ResultBuffer lispArgs)
        {
            CSheetView view = new CSheetView();
            return view.ShowModalWindow(null, true);
        }
        
        [LispFunction("quavanor3d_panel_edit_dial")]
        public int adsC3dPanelEditDial(ResultBuffer lispArgs)
        {
            C3dPanelEditDlg dlg = new C3dPanelEditDlg();
            dlg.ShowDialog();
            return dlg.m_ret;
        }
        
        [LispFunction("quavanor3d_project_dial")]
        public int adsC3dProjectDial(ResultBuffer lispArgs)
        {
            C3dProjectDlg dlg = new C3dProjectDlg();
            dlg.ShowDialog();
            return dlg.m_ret;
        }

        [LispFunction("ath_dim_bgla_dial")]
        public int adsDimBglaDial(ResultBuffer lispArgs)
        {
            DimBglaDlg dlg = new DimBglaDlg();
            dlg.ShowDialog();
            return dlg.m_ret;
        }

        [LispFunction("ath_dim_blk_label_dial")]
        public int adsDimBlkLabelDial(ResultBuffer lispArgs)
        {
            DimBlkLabelDlg dlg = new DimBlkLabelDlg();
            dlg.ShowDialog();
            return dlg.m_ret;
        }
        
        [LispFunction("ath_dim_cssym_dial")]
        public int adsDimCssymDial(ResultBuffer lispArgs)
        {
            DimCssymDlg dlg = new DimCssymDlg();
            dlg.ShowDialog();
            return dlg.m_ret;
        }
        
        [LispFunction("ath_dim_kote_basics_dial")]
        public int adsDimKoteBasicDial(ResultBuffer lispArgs)
        {
            DimKoteBasicView view = new DimKoteBasicView();
            return view.ShowModalWindow(null, true);
        }
        
        [LispFunction("ath_dim_pos_dial")]
        public int adsDimPosDial(ResultBuffer lispArgs)
        {
            DimPosDlg dlg = new DimPosDlg();
            dlg.ShowDialog();
            return dlg.m_ret;
        }

        /// <summary>
        /// When the dialog closes with 0 or 1, the *ELEM* MODE key is reset to MAIN in the
        /// configuration the Lisp side reads.
        /// </summary>
        [LispFunction("ath_elem_elevation_dial")]
        public int adsElemElevationDial(ResultBuffer lispArgs)
        {
            ElemDlg_Elevation dlg = new ElemDlg_Elevation();
            dlg.ShowDialog();
            if(dlg.m_ret == 0 || dlg.m_ret == 1)
                Main.cfgSet(new object [] {"*ELEM*", "MODE"}, "MAIN");
            return dlg.m_ret;
        }
        
        [LispFunction("elem+")]
        public int adsElemPlusElevationDial(ResultBuffer lispArgs)
        {
            ElemPlusDlg_Elevation dlg = new ElemPlusDlg_Elevation();
            dlg.ShowDialog();
            return dlg.m_ret;
        }
        
        /// <summary>
        /// When the dialog closes with 0 or 1, the *ELEVATION* MODE key is reset to MAIN.
        /// </summary>
        [LispFunction("ath_elevation_dial")]
        public int adsElevationDial(ResultBuffer lispArgs)
        {
            ElevationDlg dlg = new ElevationDlg();
            dlg.ShowDialog();
            if(dlg.m_ret == 0 || dlg.m_ret == 1)
                Main.cfgSet(new object [] {"*ELEVATION*", "MODE"}, "MAIN");
            return dlg.m_ret;
        }

        [LispFunction("ath_elevation_distribute_dial")]
        public int adsElevationDistributeDial(ResultBuffer lispArgs)
        {
            ElevationDistributeDlg dlg = new ElevationDistributeDlg();
            dlg.ShowDialog();
            return dlg.m_ret;
        }
        
        /// <summary>
        /// The project entry is read before the dialog opens. If the dialog ends with 0, that item
        /// is written back under the same key. Only 1 returns T; every other result returns nil,
        /// and only 0 writes the item back.
        /// </summary>
        [LispFunction("ath_ehseet_project_menu")]
        public TypedValue adsESheetProject(ResultBuffer lispArgs)
        {
            DataItem data = Main.cfgGet(new object[] {"*EASY_SHEET*", "PROJECT"});
            ESheetProjectDlg dlg = new ESheetProjectDlg();
            dlg.ShowDialog();
            if(dlg.m_ret == 0)
                Main.cfgSet(new object[] {"*EASY_SHEET*", "PROJECT"}, data);
            if(dlg.m_ret == 1)
                return acedRetT();
            else
                return acedRetNil();
        }
        
        /// <summary>
        /// Same pattern as the project menu, applied to the *EASY_SHEET* DIMENSION key: the item
        /// read before the dialog is written back on 0, and T is returned only for 1.
        /// </summary>
        [LispFunction("ath_ehseet_unfold_dim_menu")]
        public TypedValue adsESheetUnfoldDim(ResultBuffer lispArgs)
        {
            DataItem data = Main.cfgGet(new object[] {"*EASY_SHEET*", "DIMENSION"});
            ESheetUnfoldDimDlg dlg = new ESheetUnfoldDimDlg();
            dlg.ShowDialog();
            if(dlg.m_ret == 0)
                Main.cfgSet(new object[] {"*EASY_SHEET*", "DIMENSION"}, data);
            if(dlg.m_ret == 1)
                return acedRetT();
            else
                return acedRetNil();
        }

        [LispFunction("ath_fplate_dial")]
        public int adsFPlateDial(ResultBuffer lispArgs)
        {
            FplateEditDlg dlg = new FplateEditDlg();
            dlg.ShowDialog();
            return dlg.m_ret;
        }

        [LispFunction("ath_fsheet_dial")]
        public int adsFSheetDial(ResultBuffer lispArgs)
        {
            FSheetDlg dlg = new FSheetDlg();
            dlg.ShowDialog();
            return dlg.m_ret;
        }
        
        [LispFunction("ath_grid_dial")]
        public int adsGridtDial(ResultBuffer lispArgs)
        {
            GridDlgNew dlg = new GridDlgNew();
            dlg.ShowDialog();
            return dlg.m_ret;
        }

        /// <summary>
        /// When the dialog closes with 0 or 1, *HOLE* MODE is set to HOLE.
        /// </summary>
        [LispFunction("ath_hole_dial")]
        public int adsHoleDial(ResultBuffer lispArgs)
        {
            HoleDlg dlg = new HoleDlg();
            dlg.ShowDialog();
            if(dlg.m_ret == 0 || dlg.m_ret == 1)
                Main.cfgSet(new object [] {"*HOLE*", "MODE"}, "HOLE");
            return dlg.m_ret;
        }

        [LispFunction("ath_k3d_cons_dial")]
        public int adsK3dConsDial(ResultBuffer lispArgs)
        {
            K3dConsDlg dlg = new K3dConsDlg();
            dlg.ShowDialog();
            return dlg.m_ret;
        }

        [LispFunction("ath_layout_export_dial")]
        public int adsLayoutExportDial(ResultBuffer lispArgs)
        {
            LayoutExportView view = new LayoutExportView();
            return view.ShowModalWindow(null, true);
        }

        [LispFunction("ath_ldr_anno_set_dial")]
        public int adsLdrAnnoSetDial(ResultBuffer lispArgs)
        {
            LdrAnnoSetDlg dlg = new LdrAnnoSetDlg();
            dlg.ShowDialog();
            return dlg.m_ret;
        }

        [LispFunction("ath_ldr_scales_dial")]
        public int adsLdrScalesDial(ResultBuffer lispArgs)
        {
            LdrScalesDlg dlg = new LdrScalesDlg();
            dlg.ShowDialog();
            return dlg.m_ret;
        }

        /// <summary>
        /// This dialog is run through its menu method instead of ShowDialog, and its m_ret is
        /// turned into T for 1 or nil for any other value.
        /// </summary>
        [LispFunction("ath_logi_elem_label_bar_menu")]
        public TypedValue adsLogiElemLabelBarMenu(ResultBuffer lispArgs)
        {
            LogiElemLabelBarDlg dlg = new LogiElemLabelBarDlg();
            dlg.menu();
            if(dlg.m_ret == 1)
                return acedRetT();
            else
                return acedRetNil();
        }
        
        [LispFunction("ath_logi_elem_bar_work_dial")]
        public int adsLogiElemBarWorkDial(ResultBuffer lispArgs)
        {
            LogiElemBarWorkDlg dlg = new LogiElemBarWorkDlg();
            dlg.ShowDialog();
            return dlg.m_ret;
        }

        [LispFunction("ath_logi_elem_elevation_dial")]
        public int adsLogiElemElevationDial(ResultBuffer lispArgs)
        {
            LogiElemDlg_Elevation dlg = new LogiElemDlg_Elevation();
            dlg.ShowDialog();
            return dlg.m_ret;
        }
        
        [LispFunction("ath_logi_elem_import_prop_dial")]
        public int adsLogiElemImportPropDial(ResultBuffer lispArgs)
        {
            LogiElemImportPropDlg dlg = new LogiElemImportPropDlg();
            dlg.ShowDialog();
            return dlg.m_ret;
        }

        [LispFunction("ath_logi_elem_input_elevation_dial")]
        public int adsLogiElemInputElevationDial(ResultBuffer lispArgs)
        {
            LogiElemInputDlg_Elevation dlg = new LogiElemInputDlg_Elevation();
            dlg.ShowDialog();
            return dlg.m_ret;
        }

        /// <summary>
        /// A DlgEnv supplies the parent window handle, which is passed to this dialog's
        /// constructor.
        /// </summary>
        [LispFunction("ath_logi_obj_import_elevation_dial")]
        public int adsLogiObjImportElevationDial(ResultBuffer lispArgs)
        {
            DlgEnv env = new DlgEnv();
            LogiObjImportDlg_Elevation dlg = new LogiObjImportDlg_Elevation((IntPtr)(env.hWndParent));
            dlg.ShowDialog();
            return dlg.m_ret;
        }
        
        [LispFunction("ath_logi2_project_import_dial")]
        public int adsLogi2ProjectImportDial(ResultBuffer lispArgs)
        {
            Logi2ProjectImportDlg dlg = new Logi2ProjectImportDlg();
            dlg.ShowDialog();
            return dlg.m_ret;
        }
        
        [LispFunction("ath_obj_lib_dial")]
        public int adsObjLibDial(ResultBuffer lispArgs)
        {
            ObjLibDlg dlg = new ObjLibDlg();
            dlg.ShowDialog();
            return dlg.m_ret;
        }
        
        /// <summary>
        /// An optional string first argument becomes the dialog's help topic; any other first
        /// argument is ignored. When a buffer is given, it must hold at least one entry.
        /// </summary>
        [LispFunction("ath_obj_lib_pieces_dial")]
        public int adsObjLibPieces(ResultBuffer lispArgs)
        {
            ObjLibPieces dlg = new ObjLibPieces();
            if(lispArgs != null)
            {
                TypedValue[] args = lispArgs.AsArray();
                TypedValue arg = args[0];
                if(RB_ISSTR(arg))
                    dlg.m_helpTopic = (string) arg.Value;
            }
            dlg.ShowDialog();
            return dlg.m_ret;
        }
        
        /// <summary>
        /// An optional entity-name first argument is converted with ACADScene.ToEname and handed to
        /// the dialog as obj before it opens.
        /// </summary>
        [LispFunction("ath_obj_lib_top_dial")]
        public int adsObjLibTop(ResultBuffer lispArgs)
        {
            ObjLibTopDlg dlg = new ObjLibTopDlg();
            if(lispArgs != null)
            {
                TypedValue[] args = lispArgs.AsArray();
                TypedValue arg = args[0];
                if(RB_ISENAME(arg))
                    dlg.obj = ACADScene.ToEname((ObjectId)arg.Value);
            }
            dlg.ShowDialog();
            return dlg.m_ret;
        }
        
        [LispFunction("ath_opt_table_dial")]
        public int adsOptTableDial(ResultBuffer lispArgs)
        {
            OptTableDlg dlg = new OptTableDlg();
            dlg.ShowDialog();
            return dlg.m_ret;
        }
        
        [LispFunction("ath_opt_tracing_dial")]
        public int adsOptTracingDial(ResultBuffer lispArgs)
        {
            OptTracingView view = new OptTracingView();
            return view.ShowModalWindow(null, false, false);
        }
        
        /// <summary>
        /// Returns 0 no matter how the dialog was closed.
        /// </summary>
        [LispFunction("ath_paths_dial")]
        public int adsPathsDial(ResultBuffer lispArgs)
        {
            PathsDlg dlg = new PathsDlg();
            dlg.ShowDialog();
            return 0;
        }
        
        [LispFunction("ath_pipe_dial")]
        public int adsPipeDial(ResultBuffer lispArgs)
        {
            PipeDlg dlg = new PipeDlg();
            dlg.ShowDialog();
            return dlg.m_ret;
        }
        
        [LispFunction("ath_region_dial")]
        public int adsRegionDial(ResultBuffer lispArgs)
        {
            RegionDlg dlg = new RegionDlg();
            dlg.ShowDialog();
            return dlg.m_ret;
        }

        [LispFunction("ath_sealtape_dial")]
        public int adsSealtapeDial(ResultBuffer lispArgs)
        {
            SealtapeView view = new SealtapeView();
            return view.ShowModalWindow(null, true);
        }
        
        [LispFunction("ath_sheet_composite_tool")]
        public void adsSheetCompositeTool(ResultBuffer lispArgs)
        {
            SheetCompositeToolDlg.menu();
        }

        [LispFunction("ath_surface_edit_dial")]
        public int adsSurfaceEditDial(ResultBuffer lispArgs)
        {
            SurfaceEditDlg dlg = new SurfaceEditDlg();
            dlg.ShowDialog();
            return dlg.m_ret;
        }
        
        /// <summary>
        /// Maps the dialog result to T for 1 and nil for anything else.
        /// </summary>
        [LispFunction("ath_table_tabgen_dial")]
        public TypedValue adsTableTabgenDial(ResultBuffer lispArgs)
        {
            TableTabgenDlg dlg = new TableTabgenDlg();
            dlg.ShowDialog();
            if(dlg.m_ret == 1)
                return acedRetT();
            else
                return acedRetNil();
        }
        
        [LispFunction("ath_tagging_dial")]
        public int adsTaggingDial(ResultBuffer lispArgs)
        {
            TaggingView view = new TaggingView();
            return view.ShowModalWindow(null, true);
        }

        [LispFunction("ath_vp_deta_dial")]
        public int adsVpDetaDial(ResultBuffer lispArgs)
        {
            VpDetaDlg dlg = new VpDetaDlg();
            dlg.ShowDialog();
            return dlg.m_ret;
        }

        [LispFunction("ath_weld_dial")]
        public int adsWeldDial(ResultBuffer lispArgs)
        {
            WeldDlg dlg = new WeldDlg();
            dlg.ShowDialog();
            return dlg.m_ret;
        }
        
        [LispFunction("ath_weld_cs_dial")]
        public int adsWeldCsDial(ResultBuffer lispArgs)
        {
            WeldCsDlg dlg = new WeldCsDlg();
            dlg.ShowDialog();
            return dlg.m_ret;
        }
        
        /// <summary>
        /// A build stored under *PANEL_OVERVIEW* BUILD skips the build selection. Otherwise the
        /// select dialog opens in production mode. Picking groups in the drawing, or a build chosen
        /// in the dialog, leads to the overview dialog, and an overview result of 1 runs
        /// Main.panel_overview. Both exits clear the stored build and the build filter.
        /// </summary>
        [LispFunction("ath_panel_overview")]
        public int adsPanelOverview(ResultBuffer lispArgs)
        {
            // Counts the groups picked in the drawing. It stays 0 when the select dialog returned
            // 1 by itself.
            int obj_cnt = 0;
            // The select-dialog result after which groups are picked from the drawing.
            int RET_OK = 2;
            
            Ename comp = new Ename();
            Main.cfgGet(new object[] {"*PANEL_OVERVIEW*", "BUILD"}, ref comp);
            // The build filter is set before the select dialog opens and reset to "" on both
            // exits.
            Main.cfgSet(new object[]{"*BUILD*", "FILTER"}, "PANEL");
            
            BuildSelectDlg buildSelectDlg = new BuildSelectDlg();
            buildSelectDlg._mode = "production";
            // Only without a preset build is the user asked to choose one.
            if(comp.isNull())
            {
                buildSelectDlg.ShowDialog();
                if(buildSelectDlg.m_ret == RET_OK)
                {
                    Autodesk.AutoCAD.ApplicationServices.Document oEditor = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                    ACADScene scene = new ACADScene(oEditor);
                    Scene3DErrorCode errorCode;
                    // Asks for group selections in the active drawing, with a group filter.
                    var objs = scene.SelectEntities(null, null, out errorCode, SelectionFilterType.Group,null, false);
                    if (errorCode == Scene3DErrorCode.NoError && objs.Count>0)
                    {
                        // Forcing m_ret to 1 sends a successful pick through the same branch as a
                        // build chosen directly in the dialog. A pick that errors or finds nothing
                        // leaves m_ret at 2, so the function returns 2 through the else branch.
                        buildSelectDlg.m_ret = 1;
                        obj_cnt = objs.Count;
                        Ename[] objsArr=new Ename[objs.Count];
                        objs.CopyTo(objsArr, 0);
                        // The picked groups are stored as an array for the overview to read from
                        // the configuration.
                        Main.cfgSet(new object[] { "*PANEL_OVERVIEW*", "OBJ" }, objsArr);
                    }
                }
            }

            if (buildSelectDlg.m_ret == 1 || !comp.isNull())
            {
                if (comp.isNull())
                {
                    // Reaching here with no picked groups means the build was chosen in the
                    // dialog, so *BUILD* OBJ is copied to *PANEL_OVERVIEW* BUILD.
                    if (obj_cnt <= 0)
                    {
                        Ename buildEname=new Ename();
                        Main.cfgGet(new object[]{"*BUILD*","OBJ"}, ref buildEname);
                        Main.cfgSet(new object[] { "*PANEL_OVERVIEW*", "BUILD" }, buildEname);
                    }
                }

                // Voreinstellung auf den Pfad der aktuellen Zeichnung
                Autodesk.AutoCAD.ApplicationServices.Document oEditor = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                string appPath = System.IO.Path.GetDirectoryName(oEditor.Name);
                string outputpath = "";
                Main.cfgGet(new object[] { "*PANEL_OVERVIEW*", "OUTPUTPATH" }, ref outputpath);
                // The default is filled in only when no output path is stored yet. It is the
                // folder of the current drawing plus a trailing backslash, so a path the user set
                // earlier is kept.
                if (outputpath.Length == 0)
                {
                    Main.cfgSet(new object[] { "*PANEL_OVERVIEW*", "OUTPUTPATH" }, System.IO.Path.GetDirectoryName(oEditor.Name) + "\\");
                }

                PanelOverviewDlg dlg = new PanelOverviewDlg();
                dlg.ShowDialog();
                // The overview is generated only when its dialog returns 1; the settings it needs
                // were written to the configuration above.
                if(dlg.m_ret == 1)
                {
                    Main.panel_overview();
                }

                // The stored build is cleared because it is read at the start of every call.
                // Leaving it set would make the next call skip build selection.
                Ename nll=new Ename();
                Main.cfgSet(new object[] { "*PANEL_OVERVIEW*", "BUILD" }, nll);
                Main.cfgSet(new object[] { "*BUILD*", "FILTER" }, "");

                return dlg.m_ret;
            }
            else
            {
                Ename nll=new Ename();
                Main.cfgSet(new object[] { "*PANEL_OVERVIEW*", "BUILD" }, nll);
                Main.cfgSet(new object[]{"*BUILD*", "FILTER"}, "");

                // Returns the select dialog's own result, for example 2 when picking found
                // nothing.
                return buildSelectDlg.m_ret;
            }
        }

        [LispFunction("ath_ifc_export_dial")]
        public int adsIfcExportDial(ResultBuffer lispArgs)
        {
            IfcExportDlg dlg = new IfcExportDlg();
            dlg.ShowDialog();
            return dlg.m_ret;
        }
        
        [LispFunction("ath_export_ifc")]
        public void ExportIfc(ResultBuffer lispArgs)
        {
            Exporter exporter = new Exporter();
            exporter.ExportIfc();
        }

        #region partially corrected methods ######################
        /// <summary>
        /// The caption defaults to CAPTION and dispOld to false when those arguments are missing.
        /// Called with no arguments at all, it does nothing. The second argument goes through
        /// Convert.ToBoolean.
        /// </summary>
        [LispFunction("ath_bar_workshop_att_binds")]
        public void BarWorkshopAttBinds(ResultBuffer resBuff) 
        {
            if (resBuff != null) 
            {
                TypedValue[] lispArgs = resBuff.AsArray();
                string caption = "CAPTION";
                if (lispArgs.Length > 0) caption = Convert.ToString(((TypedValue)lispArgs.GetValue(0)).Value);
                bool dispOld = false;
                if (lispArgs.Length > 1) dispOld = Convert.ToBoolean(((TypedValue)lispArgs.GetValue(1)).Value);
                BarWorkshopAttDlg.ath_bar_workshop_att_binds(caption, dispOld);
            }
        }
        
        #region COMMANDS WITH PALLETES

        /// <summary>
        /// The first argument names the palette type. FPLATE replaces the palette content with a
        /// new FPlateParmPal and shows it; PBROWSER runs the project browser command. Any other
        /// type does nothing, as does a call without arguments.
        /// </summary>
        [LispFunction("ath_palette_open")]
        public void AthPaletteOpen(ResultBuffer resBuff)
        {
            string type = "";
            if (GetParam(resBuff, 0, out type))
            {
                int count = 0;
                GetParam(resBuff, 1, out count);
                PaletteSet.Type paletteType = PaletteSet.String2Type(type);
                switch(paletteType)
                {
                    case PaletteSet.Type.FPLATE:
                        AthCommandsPlugin.App.PaletteSet.UpdatePallete(paletteType, new FPlateParmPal(), null, PaletteSet.GetDisplayName(paletteType));
                        AthCommandsPlugin.App.PaletteSet.Show(paletteType, false);
                        break;
                    case PaletteSet.Type.PBROWSER:
                        AthCommandsPlugin.App.ProjectBrowserCmd.Run(null);
                        break;
                }
            }
        }
        
        /// <summary>
        ///  Hide the indicated palette.
        /// </summary>
        /// <param name="resBuff"></param>
        [LispFunction("ath_palette_close")]
        public static void AthPaletteClose(ResultBuffer resBuff)
        {
            string type = "";
            // A call without arguments returns before any lookup. With arguments, a missing first
            // entry leaves type as "" for String2Type.
            if (GetParam(resBuff, 0, out type))
            {
                PaletteSet.Type paletteType = PaletteSet.String2Type(type);
                // An unknown type maps to UNKNOWN and is ignored.
                if (paletteType!=PaletteSet.Type.UNKNOWN)
                    AthCommandsPlugin.App.PaletteSet.Hide(paletteType);
            }
        }
        #endregion
        
        /// <summary>
        /// Returns 1 only when initFavObj accepts the type, and only then is the type stored under
        /// *STIK* LASTTYPE. A missing or non-integer first argument is passed on as -1, and a
        /// rejected type returns 0.
        /// </summary>
        [LispFunction("ath_stik_edit_obj_init")]
        public int ath_fav_stik(ResultBuffer lispArgs)
        {
            int type = 0;
            if (GetParam(lispArgs, 0, out type))
            {
                if (_LoadcaseStaticCmd.initFavObj(type))
                {
                    Main.cfgSet(new object[]{"*STIK*", "LASTTYPE"}, type);
                    return 1;
                }
            }

            return 0;
        }
        #endregion

        #endregion ######################################################################################

        #region Methods callable by Lisp ################################################################

        /// <summary>
        /// Runs the shared load-case command with no help topic and returns its result.
        /// </summary>
        [Autodesk.AutoCAD.Runtime.LispFunction("ath_stik1")]
        public int adsStatikCals(ResultBuffer lispArgs) => _LoadcaseStaticCmd.Run(null);

        /// <summary>
        /// Edits only when the first argument is an entity name; otherwise it returns 0 without
        /// running the command.
        /// </summary>
        [Autodesk.AutoCAD.Runtime.LispFunction("ath_stik_edit")]
        public int adsStatiEdit(ResultBuffer lispArgs)
        {
            Ename obj=null;
            if (GetParam(lispArgs, 0, out obj))
                return _LoadcaseStaticCmd.Edit(obj);
            else
                return 0;
        }

        [Autodesk.AutoCAD.Runtime.LispFunction("ath_project_browser")]
        public void ProjectBrowser(ResultBuffer lispArgs) => AthCommandsPlugin.App.ProjectBrowserCmd.Run(null);

        /// <summary>
        /// Before the editor starts, any undo group still open is closed. The help topic comes from
        /// the first Lisp argument.
        /// </summary>
        [Autodesk.AutoCAD.Runtime.LispFunction("ath_bar_edit_std")]
        public void BarDefEditor(ResultBuffer lispArgs)
        {
            // {{ Check wether the undocontrol has some problems and set to a valid value
            // 8 = UndoBegin is already in effect (must be up before you can start undo recording)
            object nUndoCtrl = Main.acadGetVar("UNDOCTL");
            // Only an int result is tested; any other boxed type skips the check. Example: UNDOCTL
            // 13 has bit 8 set (13 & 8 = 8), so the group is ended, while 5 & 8 = 0 leaves the
            // undo state alone.
            if (nUndoCtrl is int && ((int)nUndoCtrl & 8) == 8)
                Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor.Command("_UNDO", "_END");
            //}}
            _BarDefEditorCmd.Run(GetHelpTopic(lispArgs));
        }

        /// <summary>
        /// An AutoCAD command rather than a Lisp function; NoPaperSpace keeps it from running in
        /// paper space.
        /// </summary>
        [CommandMethod("QUAVANOR3D_PANEL", CommandFlags.NoPaperSpace)]
        public void C3dPanel()
        {
            _C3dPanelCmd.Run("~_C3D_PANEL");
        }

        /// <summary>
        /// The dialog receives the shared bar definition editor command, so it works on the same
        /// instance as ath_bar_edit_std.
        /// </summary>
        [Autodesk.AutoCAD.Runtime.LispFunction("ath_bar_cs_edit_dial")]
        public int ads_bar_cs_edit_dial(ResultBuffer lispArgs)
        {
            BarCsEditDlg dlg = new BarCsEditDlg(_BarDefEditorCmd);
            dlg.ShowDialog();

            return dlg.m_ret;
        }

        /// <summary>
        /// The editor opens only if the feature check passes. Any exception is logged instead of
        /// reaching AutoCAD.
        /// </summary>
        [CommandMethod("ATH_BGR_EDIT_STD")]
        public void AsmDefEditor()
        {
            try
            {
                if (!LspFcn.dlAuthorized(AthenaFeatures.ATH_PROJECT_BGR_LIB, true))
                    return;
                _AsmDefEditorCmd.Run("~_BGR_EDIT_STD");
            }
            catch (System.Exception ex)
            {
                ExceptionLogger.logException(ex);
            }
        }

        /// <summary>
        /// The help topic is the first argument when it is a string, and null otherwise.
        /// </summary>
        [Autodesk.AutoCAD.Runtime.LispFunction("ath_aux_constr")]
        public void adsAthAuxConst(ResultBuffer lispArgs)
            => _AuxConstructionsCmd.Run(GetHelpTopic(lispArgs));

        [Autodesk.AutoCAD.Runtime.LispFunction("ath_build_audit2")]
        public int adsBuildAudit(ResultBuffer lispArgs) => _BuildAuditCmd.Run("~_BUILD_AUDIT");

        [Autodesk.AutoCAD.Runtime.LispFunction("ath_bim_export")]
        public void BimExport(ResultBuffer lispArgs) => _BimExportCmd.Run("~_BIM_EXPORT");

        [Autodesk.AutoCAD.Runtime.LispFunction("ath_lib_load")]
        public void LibLoad(ResultBuffer lispArgs) => _LibLoadCmd.Run("~_LIB_LOAD");

        /// <summary>
        /// The first argument, a string, names the library and object type. An optional entity-name
        /// second argument is the starting definition. Returns the chosen definition's ObjectId, or
        /// null, which Lisp receives as nil, for a missing type, a non-string type or no selection.
        /// </summary>
        [Autodesk.AutoCAD.Runtime.LispFunction("ath_obj_select")]
        public object ObjSelect(ResultBuffer lispArgs)
        {
            if (lispArgs == null)
                return null;
            TypedValue[] args = lispArgs.AsArray();
            if (args.Length < 1)
                return null;
            // The as-cast yields null for a non-string first argument, and the whitespace check
            // below then returns null.
            string type = args[0].Value as string;
            if (string.IsNullOrWhiteSpace(type))
                return null;
            Ename start = null;
            if (args.Length > 1)
            {
                // A second argument that is not an ObjectId is ignored, and the selection starts
                // without a preset.
                if (args[1].Value is ObjectId _Start)
                    start = ACADScene.ToEname(_Start);
            }
            LibraryType libType = LibraryHelper.ToLibraryType(type);
            LibraryObjectType objType = LibraryHelper.ToObjectType(type);
            // Uses the shared library command, so the selection runs through the same LibLoadCmd
            // the editors were built with.
            Ename e = _LibLoadCmd.SelectDefinition(libType, objType, start);
            if (!Ename.isNullOrEmpty(e))
                return ACADScene.ToObjectId(e);
            return null;
        }

        [Autodesk.AutoCAD.Runtime.LispFunction("ath_lib_edit")]
        public void LibEdit(ResultBuffer lispArgs) => _LibEditCmd.Run("~_LIB_EDIT");

        [Autodesk.AutoCAD.Runtime.LispFunction("ath_obj_save_dial")]
        public int LibSave(ResultBuffer lispArgs) => _LibSaveCmd.Run("~_LIB_SAVE");

        [Autodesk.AutoCAD.Runtime.LispFunction("ath_bar_use_internal")]
        public int BarUse(ResultBuffer lispArgs) => _BarUseCmd.Run("~_BAR_USE");

        [Autodesk.AutoCAD.Runtime.LispFunction("ath_panel_use_internal")]
        public int PanelUse(ResultBuffer lispArgs) => _PanelUseCmd.Run("~_PANEL_USE");

        [Autodesk.AutoCAD.Runtime.LispFunction("ath_bgr_use_internal")]
        public int BgrUse(ResultBuffer lispArgs) => _BgrUseCmd.Run("~_BGR_USE");

        [Autodesk.AutoCAD.Runtime.LispFunction("ath_region_use_internal")]
        public int RegionUse(ResultBuffer lispArgs) => _RegionUseCmd.Run("~_REGION_USE");

        [Autodesk.AutoCAD.Runtime.LispFunction("ath_wall_use_internal")]
        public int WallUse(ResultBuffer lispArgs) => _WallUseCmd.Run("~_WALL_USE");

        [Autodesk.AutoCAD.Runtime.LispFunction("ath_elem_use_internal")]
        public int ElemUse(ResultBuffer lispArgs) => _ElemUseCmd.Run("~_ELEM_USE");

        /// <summary>
        /// A new bar definition library is created on each call, and its cut class items are given
        /// to the view model. The window is owned by the AutoCAD main window, and its result is
        /// returned to Lisp.
        /// </summary>
        [LispFunction("pla_profile_defcenter")]
        public int ProfileDefinitionCenter(ResultBuffer lispArgs)
        {
            PRIBEREN.Views.CommandViews.ProfileDefinitionCenter.ProfileDefinitionCenterView view = new PRIBEREN.Views.CommandViews.ProfileDefinitionCenter.ProfileDefinitionCenterView();
            PRIBEREN.Model.Libraries.BarDefLibrary barDefLibrary = new PRIBEREN.Model.Libraries.BarDefLibrary();
            PRIBEREN.ViewModels.CommandVMs.ProfileDefinitionCenter.ProfileDefinitionCenterVM vm = 
                new PRIBEREN.ViewModels.CommandVMs.ProfileDefinitionCenter.ProfileDefinitionCenterVM(barDefLibrary, null, null, 
                    new PRIBEREN.Model.Application.ApplicationSettings(new ATHDescription()), barDefLibrary.CutClassLib.Items);
            return view.ShowWindow(vm, Autodesk.AutoCAD.ApplicationServices.Core.Application.MainWindow.Handle, true);
        }
        [LispFunction("pla_parametric_profile")]
        public int ParametricProfile(ResultBuffer lispArgs) => _ParametricProfileCmd.Run(null);

        [LispFunction("pla_norm_profile")]
        public int NormProfile(ResultBuffer lispArgs) => _NormProfileCmd.Run(null);

        /// <summary>
        /// Same guarded pattern as ATH_BGR_EDIT_STD, but checked against the bar library feature.
        /// </summary>
        [CommandMethod("ATH_BAR_BGR_STD")]
        public void BarBgr()
        {
            try
            {
                if (!LspFcn.dlAuthorized(AthenaFeatures.ATH_PROJECT_BAR_LIB, true))
                    return;
                _BarBgrCmd.Run("~_BAR_BGR_STD");
            }
            catch (System.Exception ex)
            {
                ExceptionLogger.logException(ex);
            }
        }

        /// <summary>
        /// Expects exactly two strings: the export path and the file prefix. Any exception,
        /// including an argument error, is caught and discarded, so nothing is exported in that
        /// case.
        /// </summary>
        [Autodesk.AutoCAD.Runtime.LispFunction("ath_projects_export")]
        public void ProjectExport(ResultBuffer lispArgs)
        {
            try
            {
                var args = lispArgs?.AsArray();
                if (args == null || args.Length != 2)
                    throw new ArgumentCountMissmatch(2,args.Length);

                // Both properties are set on the shared export command before Run, and they stay
                // set on that instance afterwards.
                _ProjectExportCmd.ExportPath = GetTextArg(args, 0);
                _ProjectExportCmd.FilePrefix = GetTextArg(args, 1);
                _ProjectExportCmd.Run(null);
            }
            catch (System.Exception) {}

        }

        /// <summary>
        /// Accepts no arguments (a null buffer also passes). Returns the invalid project IDs as a
        /// flat list of strings, or nil when there are none or anything throws.
        /// </summary>
        [Autodesk.AutoCAD.Runtime.LispFunction("ath_get_invalid_projects")]
        public ResultBuffer GetInvalidProjects(ResultBuffer lispArgs)
        {
            try
            {
                var args = lispArgs?.AsArray();
                if(args != null && args.Length != 0)
                    throw new ArgumentCountMissmatch(0,args.Length);
                var invalidIds = _ProjectExportCmd.GetInvalidProjects();
                if (invalidIds == null || invalidIds.Count <= 0)
                    return null;
                ResultBuffer result = new ResultBuffer();
                foreach (var id in invalidIds)
                    result.Add(new TypedValue(RTSTR,id));
                return result;
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Runs the shared STEP export command with an empty help topic.
        /// </summary>
        [Autodesk.AutoCAD.Runtime.LispFunction("ath_obj_step_export")]
        public int StepExport(ResultBuffer lispArgs) => _StepExportCmd.Run("");

        /// <summary>
        /// Requires an entity name first and a path second. The second GetParam cannot fail once
        /// the first has succeeded, because it only tests for a null buffer, so a missing path
        /// arrives as "".
        /// </summary>
        [Autodesk.AutoCAD.Runtime.LispFunction("ath_exportstep_solid")]
        public int ExportStepFile(ResultBuffer lispArgs)
        {
            Ename obj;
            if (!GetParam(lispArgs, 0, out obj))
                return 0;
            string path;
            if (!GetParam(lispArgs, 1, out path))
                return 0;

            // The Ename's e0 value is wrapped as an IntPtr to rebuild the ObjectId for the export.
            int result = _StepExportCmd.ExportStepSolid(new ObjectId(new IntPtr(obj.e0)), path);
            // Forces a full collection and waits for pending finalizers, so objects released
            // during the export are finalized before the result goes back to Lisp.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            return result;
        }

        /// <summary>
        /// The second argument, index 1, controls the property dialog: 0 or absent shows it, and
        /// any other integer suppresses it. EditMode is on when *HZ_KLOTZ* ORIG has a value.
        /// Example: arguments (x 1) give AllowInteraction false.
        /// </summary>
        [Autodesk.AutoCAD.Runtime.LispFunction("ath_spacer_dial")]
        public int SpacerDial(ResultBuffer lispArgs)
        {
            if (_SpacerEditCmd == null)
                _SpacerEditCmd = new SpacerEditCmd(AthCommandsPlugin.App);
            var args = lispArgs?.AsArray();
            bool displayPropertyDlg = true;
            if (args != null && args.Length > 1)
            {
                int iShowPropertyDlg = Convert.ToInt32(args[1].Value);
                displayPropertyDlg = (iShowPropertyDlg == 0);
            }
            _SpacerEditCmd.AllowInteraction = displayPropertyDlg;
            _SpacerEditCmd.EditMode = Main.cfgGet(new object[] { "*HZ_KLOTZ*", "ORIG" }) != null;
            return _SpacerEditCmd.Run();
        }

        /// <summary>
        /// Same argument handling as the spacer dialog; edit mode follows the *HZ_DM* ORIG key.
        /// </summary>
        [Autodesk.AutoCAD.Runtime.LispFunction("ath_dm_dial")]
        public int InsulationDial(ResultBuffer lispArgs)
        {
            var args = lispArgs?.AsArray();
            bool displayPropertyDlg = true;
            if (args != null && args.Length > 1)
            {
                int iShowPropertyDlg = Convert.ToInt32(args[1].Value);
                displayPropertyDlg = (iShowPropertyDlg == 0);
            }
            if (_InsulationEditCmd == null)
                _InsulationEditCmd = new InsulationEditCmd(AthCommandsPlugin.App);
            _InsulationEditCmd.AllowInteraction = displayPropertyDlg;
            _InsulationEditCmd.EditMode = Main.cfgGet(new object[] { "*HZ_DM*", "ORIG" }) != null;
            return _InsulationEditCmd.Run();
        }

        /// <summary>
        /// Same argument handling as the spacer dialog; edit mode follows the *HZ_FOLIE* ORIG key.
        /// </summary>
        [Autodesk.AutoCAD.Runtime.LispFunction("ath_fo_dial")]
        public int MembraneDial(ResultBuffer lispArgs)
        {
            var args = lispArgs?.AsArray();
            bool displayPropertyDlg = true;
            if (args != null && args.Length > 1)
            {
                int iShowPropertyDlg = Convert.ToInt32(args[1].Value);
                displayPropertyDlg = (iShowPropertyDlg == 0);
            }
            if (_MembraneEditCmd == null)
                _MembraneEditCmd = new MembraneEditCmd(AthCommandsPlugin.App);
            _MembraneEditCmd.AllowInteraction = displayPropertyDlg;
            _MembraneEditCmd.EditMode = Main.cfgGet(new object[] { "*HZ_FOLIE*", "ORIG" }) != null;
            return _MembraneEditCmd.Run();
        }

        /// <summary>
        /// Same argument handling as the spacer dialog; edit mode follows the *HZ_DICHT* ORIG key.
        /// </summary>
        [Autodesk.AutoCAD.Runtime.LispFunction("ath_di_dial")]
        public int GasketDial(ResultBuffer lispArgs)
        {
            var args = lispArgs?.AsArray();
            bool displayPropertyDlg = true;
            if (args != null && args.Length > 1)
            {
                int iShowPropertyDlg = Convert.ToInt32(args[1].Value);
                displayPropertyDlg = (iShowPropertyDlg == 0);
            }
            if (_GasketEditCmd == null)
                _GasketEditCmd = new GasketEditCmd(AthCommandsPlugin.App);
            _GasketEditCmd.AllowInteraction = displayPropertyDlg;
            _GasketEditCmd.EditMode = Main.cfgGet(new object[] { "*HZ_DICHT*", "ORIG" }) != null;
            return _GasketEditCmd.Run();
        }

        /// <summary>
        /// Same argument handling as the spacer dialog; edit mode follows the *HZ_SILIKON* ORIG
        /// key.
        /// </summary>
        [Autodesk.AutoCAD.Runtime.LispFunction("ath_si_dial")]
        public int SealDial(ResultBuffer lispArgs)
        {
            var args = lispArgs?.AsArray();
            bool displayPropertyDlg = true;
            if (args != null && args.Length > 1)
            {
                int iShowPropertyDlg = Convert.ToInt32(args[1].Value);
                displayPropertyDlg = (iShowPropertyDlg == 0);
            }
            if (_SealEditCmd == null)
            {
                _SealEditCmd = new SealEditCmd(AthCommandsPlugin.App);
            }
            _SealEditCmd.AllowInteraction = displayPropertyDlg;
            _SealEditCmd.EditMode = Main.cfgGet(new object[] { "*HZ_SILIKON*", "ORIG" }) != null;
            return _SealEditCmd.Run();
        }

        /// <summary>
        /// This view reports its result through its _ret field, not through the ShowModalWindow
        /// return value.
        /// </summary>
        [LispFunction("ath_ldr_dial_old")]
        public int adsLdrDial(ResultBuffer lispArgs)
        {
            LeaderView dlg = new LeaderView();
            dlg.ShowModalWindow();
            return dlg._ret;
        }

        /// <summary>
        /// Built with AthCommandsPlugin.App on the first ath_ldr_dial call and reused after that.
        /// </summary>
        private ICommand _LeaderCmd = null;
        [LispFunction("ath_ldr_dial")]
        public int LeaderDial(ResultBuffer lispArgs)
        {
            if (_LeaderCmd == null)
            {
                _LeaderCmd = new LeaderCmd(AthCommandsPlugin.App);
            }
            return _LeaderCmd.Run(null);
        }

        [LispFunction("ath_ifc_import")]
        public int IfcImport(ResultBuffer lispArgs) => _IfcImportCmd.Run(null);

        /// <summary>
        /// ATH_NORM_BLK_LIB2 and ATH_NORM_BLK_LIB2_INIT both act on this one NormBlkLibCmd
        /// instance.
        /// </summary>
        [CommandMethod("ATH_NORM_BLK_LIB2")]
        public void NormBlkLib() => _NormBlkLib.Run(null);

        [CommandMethod("ATH_NORM_BLK_LIB2_INIT")]
        public void NormBlkLibInitialize() => _NormBlkLib.InitializeLayers();

        /// <summary>
        /// Opens a file dialog with the lsp extension and returns the converted text of the first
        /// selected file, or null on cancel. The loop returns inside its first pass, so only the
        /// first of several selected files is read.
        /// </summary>
        [Autodesk.AutoCAD.Runtime.LispFunction("ath_select_file")]
        public string AthReadFile(ResultBuffer lispArgs)
        {
            Autodesk.AutoCAD.Windows.OpenFileDialog dlg = new Autodesk.AutoCAD.Windows.OpenFileDialog(AthCommandsPlugin.App.Settings.AppShortname, null, "lsp", "",Autodesk.AutoCAD.Windows.OpenFileDialog.OpenFileDialogFlags.DoNotTransferRemoteFiles);
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string[] paths = dlg.GetFilenames();
                foreach (string path in paths)
                {
                    // Line endings are reduced to LF, so "a\r\nb" is returned as "a\nb".
                    string allAsASCII = AthExecuteCmd.ConvertToUtf8WithBom(System.IO.File.ReadAllBytes(path));
                    return allAsASCII.Replace("\r\n", "\n");
                }
            }
            return null;
        }


        /// <summary>
        /// Resolves the file name given as the first argument with FindFile and returns its
        /// converted text with LF line endings. Returns null when no arguments are passed or the
        /// file is not found. A buffer without a first entry still reaches FindFile with an empty
        /// name.
        /// </summary>
        [Autodesk.AutoCAD.Runtime.LispFunction("ath_read_lsp_file")]
        public string AthLspLoad(ResultBuffer lispArgs)
        {
            string fileName;
            if (GetParam(lispArgs, 0, out fileName))
            {
                string path = AthExecuteCmd.FindFile(fileName);
                if (path != null)
                {
                    string allAsASCII = AthExecuteCmd.ConvertToUtf8WithBom(System.IO.File.ReadAllBytes(path));
                    return allAsASCII.Replace("\r\n", "\n");
                }
            }
            return null;
        }

        /// <summary>
        /// Walks the DataItem tree under *ATH_PROD_ORDER* DIN NRM_EJOT through six nested levels.
        /// At the deepest level it reads the "-" entry of each item into a local. Each level is
        /// entered only when getKeyList succeeds, and the function returns 0.
        /// </summary>
        [Autodesk.AutoCAD.Runtime.LispFunction("ath_ejot_test")]
        public int EJotTest(ResultBuffer lispArgs)
        {
            DataItem dataProj = Main.cfgGet("*ATH_PROD_ORDER*");
            DataItem dataDebth1 = dataProj.get("DIN","NRM_EJOT");
            object[] din1 = null;
            if (dataDebth1.getKeyList(ref din1))
            {
                foreach (object a1 in din1)
                {
                    DataItem dataDebth2 = dataDebth1.get(a1);
                    object[] format = null;
                    if (dataDebth2.getKeyList(ref format))
                    {
                        foreach (object a2 in format)
                        {
                            DataItem dataDebth3 = dataDebth2.get(a2);
                            DataItem dataDebth4 = dataDebth3.get("");
                            object[] length = null;
                            if (dataDebth4.getKeyList(ref length))
                            {
                                foreach (object a3 in length)
                                {
                                    DataItem dataDebth5 = dataDebth4.get(a3);
                                    object[] art = null;
                                    if (dataDebth5.getKeyList(ref art))
                                    {
                                        foreach (object a4 in art)
                                        {
                                            DataItem dataDebth6 = dataDebth5.get(a4);
                                            string id = "";
                                            dataDebth6.get("-", ref id);
                                        }
                                        
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return 0;
        }

        #endregion ######################################################################################


        /// <summary>
        /// Try to get the HelpTopic of a given ResultBuffer
        /// </summary>
        /// <param name="lispArgs"></param>
        /// <returns></returns>
        private static string GetHelpTopic(ResultBuffer lispArgs)
        {
            // Returns null for a null or empty buffer or a non-string first entry. BarDefEditor
            // and adsAthAuxConst pass the result straight to Run.
            var args = lispArgs?.AsArray();
            if (args == null || args.Length == 0)
                return null;
            return args[0].Value as string;
        }
    }
}
