namespace QuavaNorSharp.Models.Libs {

    /// <summary>
    /// Identifier für jede einzelne Bibliothek.
    /// </summary>
    public enum LibraryType {

        /// <summary>
        /// unbekannter Programmtyp
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Profile Library
        /// </summary>
        Bar = 1 << 0,

        /// <summary>
        /// Panel Library
        /// </summary>
        Panel = 1 << 1,

        /// <summary>
        /// Cross Section Library
        /// </summary>
        Scord = 1 << 2,

        /// <summary>
        /// Fitting Library
        /// </summary>
        Hole = 1 << 3,

        /// <summary>
        /// End Section Library
        /// </summary>
        ESheet = 1 << 4,

        /// <summary>
        /// Connlisting Library
        /// </summary>
        CSheet = 1 << 5,

        /// <summary>
        /// Construction Library
        /// </summary>
        Bgr = 1 << 6,

        /// <summary>
        /// Construction Code Library
        /// </summary>
        BgrCode = 1 << 7,

        /// <summary>
        /// Construction Area Library
        /// </summary>
        Region = 1 << 8,

        /// <summary>
        /// 2D-Symbol Library
        /// </summary>
        Raster = 1 << 9,

        /// <summary>
        /// Wall Library
        /// </summary>
        Wall = 1 << 10,

        /// <summary>
        /// Profile Connection Library
        /// </summary>
        Join = 1 << 11,

        /// <summary>
        /// Front Library
        /// </summary>
        Surface = 1 << 12,

        /// <summary>
        /// Grid Library
        /// </summary>
        Grid = 1 << 13,

        /// <summary>
        /// Stair Library
        /// </summary>
        Stair = 1 << 14,

        /// <summary>
        /// Edge Band Library
        /// </summary>
        Edge = 1 << 15,

        /// <summary>
        /// Structure Widget Library
        /// </summary>
        Pipe = 1 << 16,

        /// <summary>
        /// Fill Element Library
        /// </summary>
        Front = 1 << 17,

        /// <summary>
        /// Furnishing Library
        /// </summary>
        Elem = 1 << 18,

        /// <summary>
        /// Railing Library
        /// </summary>
        Half = 1 << 19,

        /// <summary>
        /// Tooling Library
        /// </summary>
        Work = 1 << 20,

        /// <summary>
        /// Leader Library
        /// </summary>
        Leader = 1 << 21,

        /// <summary>
        /// Railing Profile Library
        /// </summary>
        Banister = 1 << 22,

        /// <summary>
        /// Profile T-Join Library
        /// </summary>
        TJoin = 1 << 23,

        /// <summary>
        /// Plate Library
        /// </summary>
        Shell = 1 << 24,

        // Gruppierte Bibliotheken
        JoinLib = Join | Bgr, // 2112

        /// <summary>
        /// 8388608 + 64 = 8388672.
        /// </summary>
        TJoinLib = TJoin | Bgr, // 8388672

        /// <summary>
        /// 512 + 64 = 576.
        /// </summary>
        RasterLib = Raster | Bgr, // 576

        /// <summary>
        /// 2 + 1 = 3.
        /// </summary>
        PanelLib = Panel | Bar, // 3

        /// <summary>
        /// 262144 + 131072 + 64 + 2 + 1 = 393283.
        /// </summary>
        FrontLib = Elem | Front | Bgr | Panel | Bar, // 393283

        /// <summary>
        /// All sets bits 0 to 30, which covers every flag and any added up to bit 30; bit 31 would
        /// make the int negative.
        /// </summary>
        All = int.MaxValue // 2147483647
    }
}
