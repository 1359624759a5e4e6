using System;

namespace NetBase.Model.Libs
{
    [Flags] // attribute needed for binary logical operations
    public enum LibraryType
    {
        Unknown = 0,
        // LibTreeRootVM names the unknown type None.
        None = Unknown,
        /// <summary>
        /// Each base type is a single bit, so types combine with |. Example: JoinLib is Join | Bgr,
        /// which is 2048 + 64 = 2112.
        /// </summary>
        Bar = 0b000000000000000000000000000001,
        Panel = 0b000000000000000000000000000010,
        Scord = 0b000000000000000000000000000100,
        Hole = 0b000000000000000000000000001000,
        ESheet = 0b000000000000000000000000010000,
        CSheet = 0b000000000000000000000000100000,
        Bgr = 0b000000000000000000000001000000,
        BgrCode = 0b000000000000000000000010000000,
        Region = 0b000000000000000000000100000000,
        Raster = 0b000000000000000000001000000000,
        Wall = 0b000000000000000000010000000000,
        Join = 0b000000000000000000100000000000,
        Surface = 0b000000000000000001000000000000,
        Grid = 0b000000000000000010000000000000,
        Stair = 0b000000000000000100000000000000,
        Edge = 0b000000000000001000000000000000,
        Pipe = 0b000000000000010000000000000000,
        Front = 0b000000000000100000000000000000,
        Elem = 0b000000000001000000000000000000,
        Half = 0b000000000010000000000000000000,
        Work = 0b000000000100000000000000000000,
        Leader = 0b000000001000000000000000000000,
        Banister = 0b000000010000000000000000000000,
        TJoin = 0b000000100000000000000000000000,
        Shell = 0b000001000000000000000000000000,

        JoinLib = Join | Bgr,
        TJoinLib = TJoin | Bgr,
        RasterLib = Raster | Bgr,
        PanelLib = Panel | Bar,
        /// <summary>
        /// FrontLib contains PanelLib, which contains Bar and Panel.
        /// </summary>
        FrontLib = PanelLib | Front | Elem | Bgr,

        /// <summary>
        /// All sets every bit up to 2^31 - 1, so it covers all current and later single-bit types.
        /// </summary>
        All = int.MaxValue,

        // The names 002's library readers give: the leader line is the leader; manholes, cabinets
        // and templates are no category of this version.
        LEADERLINE = Leader,
        MANHOLE = Unknown,
        CABINET = Unknown,
        Template = Unknown,
        // The bar editor loads its assemblies from the assembly (Bgr) library.
        AssemblyBgr = Bgr,
    }
}
