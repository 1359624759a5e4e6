namespace BRAVATEC
{
    /// <summary>
    /// Status codes a command's Run gives back (as int). Written for this part: the first commit
    /// names it but holds it nowhere; GotResult is the 1 the editor commands return when they end.
    /// </summary>
    public enum RunReturnCode
    {
        GotResult = 1
    }
}
