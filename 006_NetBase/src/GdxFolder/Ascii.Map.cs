using Cpl_Net;
using NetBase.Basics;

namespace NetBase.GdxFolder
{
    /// <summary>
    /// The outline table the pieces of Ascii fill and read, by character code (written for this
    /// part: the pieces name it but none declares it).
    /// </summary>
    public partial class Ascii
    {
        private static readonly CplMap<int, Vertex3Array> asciiMap = new CplMap<int, Vertex3Array>();
    }
}
