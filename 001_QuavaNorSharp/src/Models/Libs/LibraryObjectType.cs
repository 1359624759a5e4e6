namespace QuavaNorSharp.Models.Libs {

    /// <summary>
    /// Object kinds stored in libraries; these are plain numbers, not flags, unlike LibraryType.
    /// </summary>
    public enum LibraryObjectType {
        None,
        /// <summary>
        /// The values are set explicitly, so new members must not reuse a number.
        /// </summary>
        Bar = 1,
        Panel = 2,
        Hole = 3,
        ESheet = 4,
        CSheet = 5,
        Bgr = 6,
        BgrCode = 7,
        Region = 8,
        Raster = 9,
        Wall = 10,
        Join = 11,
        Surface = 12,
        Grid = 13,
        Stair = 14,
        Edge = 15,
        Pipe = 16,
        Front = 17,
        Elem = 18,
        Banister = 19,
        TJoin = 20,
        Shell = 21,
        Scord = 22,
        Sheet = 23,
        Membrane = 24,
        Seal = 25, // gasket group name
        Spacer = 26, // gasket group name
        Gasket = 27, // gasket group name
        /// <summary>
        /// Comment carried over from the gasket entries above.
        /// </summary>
        SemifinishedProduct = 28, // gasket group name
        Insulation = 29, // gasket group name
        Din = 30, // für DIN-Teile
        FSheet = 31, // für Blindflügelfüllung
        Weld = 32, // für Schweißteile
        Sealtape = 33, // für Dichtband
        Extr = 34, // für Extrusionensystem
        Drill = 35, // Bohrung im Profil
        Ldr = 36, // Leader
        PanelLdr = 37,
        BarLdr = 38,
        BarSplice = 39,
        FrontPanel = 40, // Blindflügel
        Pos = 41,
        Order = 42,
        GridLdr = 43, // Pfostenbefehlslinie
        GridOutl = 44, // Rastergesamtkontur
        Cssym = 45,  // Schnittsymbol
        SheetUnfold = 46, // Bleche abgewickelt
        BuildLdr = 47,
        FrontLdr = 48,
        TagLdr = 49,
    }
}
