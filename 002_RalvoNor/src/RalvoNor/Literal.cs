namespace RalvoNor
{
    /// <summary>
    /// Words and letters the command messages put together (the umlaut kept out of the source
    /// text). Written for this part: the first commit names it but holds it nowhere; the words
    /// follow the messages' own title ("Anordnungseditor").
    /// </summary>
    internal static class Literal
    {
        /// <summary>The arrangement, as the object of a sentence ("bitte ... auswählen").</summary>
        public const string ArrangementN3 = "Anordnung";
        public const string Arrangement = "Anordnung";
        /// <summary>a-umlaut, in a word ("auswählen").</summary>
        public const string AslShN3 = "\u00e4";
        public const string AumlLow = "\u00e4";
    }
}
