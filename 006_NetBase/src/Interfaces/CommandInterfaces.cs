/*
 * A click event contract that passes the command string, and an edit command run against a parent
 * window handle.
 */
using System;

namespace NetBase.Interfaces
{
    public delegate void ButtonClicked(object sender, string cmd);

    public interface IPlatformControl
    {
        event ButtonClicked OnClick;
    }

    public interface IBarEditCmd
    {
        bool Edit(IntPtr parentWindow);
    }
}
