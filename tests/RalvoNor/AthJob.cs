using System;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;

namespace QuavaNor.Tests.RalvoNorStart
{
    /// <summary>A job as the host runs it: the plug-in started once, then AthCommands' LISP function called by its name.</summary>
    internal static class AthJob
    {
        private static readonly Lazy<NetCommands.AthCommands> _Commands = new Lazy<NetCommands.AthCommands>(() =>
        {
            RalvoNorStartTests.SetInstallFolder();
            ((IExtensionApplication)new NetCommands.AthCommandsPlugin()).Initialize();
            return new NetCommands.AthCommands();
        });

        /// <summary>Calls the LISP function with the arguments as the host passes them (none: a null buffer) and gives its value.</summary>
        internal static object Call(string function, params object[] args)
        {
            MethodInfo m = typeof(NetCommands.AthCommands).GetMethods()
                .Single(x => x.GetCustomAttributes<LispFunctionAttribute>().Any(a => a.GlobalName == function));
            var rb = new ResultBuffer();
            foreach (object a in args) HostShell.LispReader.AddValue(rb, a);
            try { return m.Invoke(_Commands.Value, new object[] { args.Length == 0 ? null : rb }); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }
    }
}
