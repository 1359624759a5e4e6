using System;

namespace RalvoNor.Commands
{
    /// <summary>
    /// Event handler for raising event when certain SelectableTransient has been selected
    /// </summary>
    internal delegate void TransientSelectedEventHandler(SelectableTransient sender, EventArgs args);

}
