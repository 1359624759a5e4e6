/*
 * A bar part that can gain extension parts: AddExtension and RemoveExtension change the set, and
 * the extensions are exposed as a set of strings beside the sealed and has-extension flags.
 */
using Cpl_Net;
using NetBase.Model.General;
using NetBase.Model.General.Interfaces;
using System.Collections.Generic;

namespace NetBase.Model.Bar.Interfaces
{
    public interface IExtendablePart : IBarPartDef
    {
        bool IsSealed { get; }

        bool HasExtension { get; }

        HashSet<string> Extensions { get; }

        void AddExtension(IBarPartDef barPart);

        void RemoveExtension(IBarPartDef barPart);
    }
}
