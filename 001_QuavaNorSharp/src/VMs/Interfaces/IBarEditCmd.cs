/*
 * Runs a bar edit under the given parent window handle and returns a bool.
 */
using System;

namespace QuavaNorSharp.VMs.Interfaces {

    public interface IBarEditCmd {

        bool Edit(IntPtr parentWindow);
    }
}
