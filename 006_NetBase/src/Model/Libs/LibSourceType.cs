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
        // CurrentDwg (CurrentDwgLibReader) and Full (LibEditCmd: the library edited, the drawing's
        // over all types) were missing here; both name the current document's library.
        CurrentDwg = CurrentDocument,
        Full = CurrentDocument,

    }
}
