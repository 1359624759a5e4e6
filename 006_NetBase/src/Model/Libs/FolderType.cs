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
        DiskFolder
    }
}
