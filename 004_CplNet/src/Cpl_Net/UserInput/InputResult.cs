/*
 * An abstract query surface for the outcome of one user input: subclasses report whether it was a
 * value, a keyword (any keyword or a given one), a cancel or an empty reply, and they supply the
 * keyword text.
 */
using System.Runtime.InteropServices;

namespace Cpl_Net.UserInput
{
    public abstract class InputResult
    {
        /// <summary>
        /// Each bool result here is marshalled as a single unsigned byte when it crosses to native
        /// code.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public abstract bool isValue();

        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public abstract bool isKeyword(string keyword);

        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public abstract bool isKeyword();

        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public abstract bool isCanceled();

        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public abstract bool isEmpty();

        public abstract string keyword();

        public InputResult()
        {
        }
    }
}
