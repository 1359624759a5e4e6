// The second plug-in of test commands (003, RalvoNor.Tests.Internal) drives the plug-in's internal
// command classes (BarUseCmd, ObjUseACADVM, AsmDefEditorACADVM …) directly.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("RalvoNor.Tests.Internal")]
