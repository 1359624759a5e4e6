/*
 * Kinds of folder location; None comes first and is therefore the default value.
 */
namespace QuavaNorSharp.Models.Libs {

    public enum FolderType {
        None,
        MyComputer,
        Desktop,
        MyDocs,
        Downloads,
        DiskDrive,
        DiskFolder
    }
}
