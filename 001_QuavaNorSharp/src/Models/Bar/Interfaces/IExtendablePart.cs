/*
 * Bar part that tracks its extensions as strings.
 */
using System.Collections.Generic;
using NetBase.Model.General.Interfaces;

namespace QuavaNorSharp.Models.Bar.Interfaces
{
    /// <summary>
    /// A bar part with optional extensions.
    /// </summary>
    public interface IExtendablePart : IBarPartDef
    {
        bool IsSealed { get; }
        bool HasExtension { get; }
        /// <summary>
        /// Being a HashSet, this set ignores duplicate entries, and callers holding it can change
        /// it.
        /// </summary>
        HashSet<string> Extensions { get; }
        void AddExtension(IBarPartDef barPart);
        void RemoveExtension(IBarPartDef barPart);
    }
}
