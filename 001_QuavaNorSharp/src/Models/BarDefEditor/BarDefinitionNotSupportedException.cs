using System;

namespace QuavaNorSharp.Models.BarDefEditor
{
    /// <summary>
    /// A bar definition holds what the bar definition editor cannot show (a part kind it does not
    /// know); BarDefEditorCmd then offers the classic editor or a new definition.
    /// Written for this part: the first commit names it but holds it nowhere.
    /// </summary>
    public class BarDefinitionNotSupportedException : Exception
    {
        public BarDefinitionNotSupportedException(string message) : base(message)
        {
        }
    }
}
