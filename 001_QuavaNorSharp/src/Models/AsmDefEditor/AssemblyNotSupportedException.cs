/*
 * Exception whose Reason carries the AssemblyStatus explaining why an assembly is not supported.
 */
using System;

namespace QuavaNorSharp.Models.AsmDefEditor
{
    public class AssemblyNotSupportedException : Exception
    {
        public AssemblyNotSupportedException(string message, AssemblyStatus reason) : base(message)
        {
            Reason = reason;
        }

        public AssemblyStatus Reason { get; }
    }
}
