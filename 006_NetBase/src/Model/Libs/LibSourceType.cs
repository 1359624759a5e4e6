namespace NetBase.Model.Libs
{
    public enum LibSourceType
    {
        /// <summary>
        /// The numeric values are explicit, so they must be kept if the values are stored.
        /// </summary>
        None = 0,
        DWG = 1,
        OLBX = 2,
        CurrentDocument = 3,
        Catalogue = 4,
        // FileSys and Default are named by LibraryVM and were missing here; Default is no source.
        FileSys = 5,
        Default = None,
        // CurrentDwg (CurrentDwgLibReader) and Full (LibEditCmd) were missing here. CurrentDwg names the
        // current document's library; Full names no source the code reads: the factory makes no library
        // for it, and the library editor opens on none (one is loaded through its load command).
        CurrentDwg = CurrentDocument,
        Full = 6,

    }
}
