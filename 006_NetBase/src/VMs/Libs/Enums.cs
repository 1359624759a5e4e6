namespace NetBase.VMs.Libs
{
    /// <summary>
    /// define the use case as the library manager (file or "memory" based)
    /// </summary>
    public enum LibSaveType
    {
        /// <summary>
        /// None is 0 and is the default value.
        /// </summary>
        None = 0,
        Named = 1,
        Unnamed = 2
    }

    public enum PropsOptions
    {
        No = 0,
        Yes = 1
    }

    public enum ToolBarButtonType
    {
        None = 0,
        New = 1,
        Load = 2,
        Save = 3,
        SaveAs = 4,
        SelectObject = 5,
        Rename = 6,
        Delete = 7,
    }

    /// <summary>
    /// None is 0 and is the default value.
    /// </summary>
    public enum UseModeType
    {
        None = 0,
        New = 1, // as an external edit tool
        Assign = 2, // selection mode
        Detach = 3,
        Refresh = 4,
        InsertPart = 5,
        Solid = 6,
        Projection = 7,
        // Attach and Update, and the other names the use commands (002 *UseCmd) read, were missing
        // here; the others name the mode above that they are.
        Attach = 8,
        Update = 9,
        Insert = New,
        Place = New,
        CreateModeFreehand = New,
        CreateModeReplace = Detach,
        CreateModeAttachInUpdateMode = Attach,
        EditMode = Update,
        InsertMode = InsertPart,
        Part = Solid,
        CrossSection = Projection,
    }

    public enum UseType
    {
        /// <summary>
        /// None is 0 and is the default value.
        /// </summary>
        None = 0,
        BarUse = 1,
        PanelUse = 2,
        ElemUse = 3,
        WallUse = 4,
        RegionUse = 5,
        BgrUse = 6,
    }
}
