namespace QuavaNorSharp.Models.Libs {

    /// <summary>
    /// Kennung für die Quelle einer Bibliothek.
    /// Bei Katalogen und aktuellen Dokumenten kann diese Methode verwendet werden um die Kompatibilität zu wahren. 
    /// Ansonsten ist es besser eine Bibliothek anhand ihres Pfades über ILibraryFactory in ein Library-Objekt umzuwandeln.
    /// </summary>
    public enum LibSourceType {
        /// <summary>
        /// None is the default value and names no source.
        /// </summary>
        None,
        DWG,
        OLBX,
        CurrentDocument,
        Catalogue
    }
}
