using System;

namespace ATH.GUI
{
    /// <summary>
    /// Delegate for palette set state pata.
    /// </summary>
    /// <param name="type">Type of Palette.</param>
    /// <param name="NewVisibilityValue">New visibility value.</param>
    public delegate void PaletteSetStateChanged(PaletteSet.Type type, bool NewVisibilityValue);

}
