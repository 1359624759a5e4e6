namespace NetBase.Model.Libs
{
    public enum FolderType
    {
        /// <summary>
        /// The kind of folder a library entry stands for.
        /// </summary>
        None,
        MyComputer,
        Desktop,
        MyDocs,
        Downloads,
        DiskDrive,
        DiskFolder,
        // RootDir and LibDir are named by the library tree (LibTreeVMs) and were missing here.
        RootDir,
        LibDir
    }
}
