using System;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;

namespace QuavaNor.Tests.RalvoNorStart
{
    /// <summary>A job as the host runs it: the plug-in started (again after a shell's run ended it), then AthCommands' LISP function called by its name.</summary>
    internal static class AthJob
    {
        private static NetCommands.AthCommands _Commands;

        /// <summary>Calls the LISP function with the arguments as the host passes them (none: a null buffer) and gives its value.</summary>
        internal static object Call(string function, params object[] args)
        {
            MethodInfo m = typeof(NetCommands.AthCommands).GetMethods()
                .Single(x => x.GetCustomAttributes<LispFunctionAttribute>().Any(a => a.GlobalName == function));
            var rb = new ResultBuffer();
            foreach (object a in args) HostShell.LispReader.AddValue(rb, a);
            if (NetCommands.AthCommandsPlugin.App == null)  // not started yet, or a shell's run ended it (Terminate)
            {
                RalvoNorStartTests.SetInstallFolder();
                ((IExtensionApplication)new NetCommands.AthCommandsPlugin()).Initialize();
                _Commands = new NetCommands.AthCommands();
            }
            try { return m.Invoke(_Commands, new object[] { args.Length == 0 ? null : rb }); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }
    }
}
