namespace NetBase.Model.Libs
{
    /// <summary>
    /// This enum does not map one-to-one onto LibraryType, since it has no Half, Work or Leader, so
    /// the two cannot be cast to each other.
    /// </summary>
    public enum LibraryObjectType
    {
        /// <summary>
        /// None is 0 and is the default value.
        /// </summary>
        None,
        // Library names the type of an item without one Undefined.
        Undefined = None,
        Bar,
        Panel,
        Hole,
        ESheet,
        CSheet,
        Bgr,
        BgrCode,
        Region,
        Raster,
        Wall,
        Join,
        Surface,
        Grid,
        Stair,
        Edge,
        Pipe,
        Front,
        Elem,
        Banister,
        TJoin,
        Shell,
        Scord,
        Sheet,
        Membrane,
        Seal,
        Spacer,
        Gasket,
        SemifinishedProduct,
        Insulation,
        Din,
        FSheet,
        Weld,
        Sealtape,
        Extr,
        Drill,
        Ldr,
        PanelLdr,
        BarLdr,
        BarSplice,
        FrontPanel,
        Pos,
        Order,
        GridLdr,
        GridOutl,
        Cssym,
        SheetUnfold,
        BuildLdr,
        FrontLdr,
        TagLdr,
        // The names 002's library code gives (missing here): the fill, the assembly, the element
        // and the unknown type.
        ExtPanel = Panel,
        AssemblyDefinition = Bgr,
        Element = Elem,
        Unknown = None,
        UNKNOWN = None,
        // The hot box (LibTreeExt) is no type of this version; All (LibContainer) and Definition
        // (C3dPanelCmd's pick of a panel definition) are a definition of no one type, found in any tree.
        HotBox = None,
        All = None,
        Definition = None,
        // The bar editor's filter for assembly definitions (kept as entity data).
        ENTDATA = Bgr,
    }
}
