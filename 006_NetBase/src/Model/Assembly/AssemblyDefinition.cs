/*
 * Holds an assembly's content as two separate lists, part definitions and occurrences, and lets
 * callers treat both as components through one lookup, add and remove path. Label handling is
 * delegated to a private label object that is exposed only as a read-only view, so changes go
 * through ParseFormattedLabel and SetLocalization. Contains follows occurrences into their own
 * assembly definitions recursively, matching by name.
 */
using Cpl_Net;
using NetBase.Model.Assembly.Interfaces;
using System.Collections.Generic;
using NetBase.Model.General;
using NetBase.Model.General.Interfaces;
using System.Linq;
using System.Collections.ObjectModel;

namespace NetBase.Model.Assembly
{
    public class AssemblyDefinition : IAssemblyDefinition
    {
        public bool IsCompound { get; set; }

        /// <summary>
        /// The occurences contained by this assembly.
        /// </summary>
        public ICollection<IAssemblyOccurence> Occurences { get; } = new Collection<IAssemblyOccurence>();

        /// <summary>
        /// The part definitions that can be used by the occurenes of this assembly.
        /// </summary>
        public ICollection<IPartDefinition> Parts { get; } = new Collection<IPartDefinition>();

        public string ItemNumber { get; set; } = string.Empty;

        public string Name { get; set; } = string.Empty;

        public bool IsEvaluated { get; set; } = true;

        public lUnit DefinitionUnit { get; set; } = lUnit.acMillimeter;

        /// <summary>
        /// Kept as the writable interface internally while Label hands out only the read-only view,
        /// so every change to the label passes through the forwarding methods below.
        /// </summary>
        private readonly ILabel _Label = new Label();
        public IReadonlyLabel Label
        {
            get { return _Label; }
        }

        public void ParseFormattedLabel(string formattedLabel)
        {
            _Label.ParseFormattedLabel(formattedLabel);
        }

        public bool LocalizedByUser
        {
            get { return true; }
        }

        public void SetLocalization(string countryCode, string localization)
        {
            _Label.SetLocalization(countryCode, localization);
        }

        public string ToFormattedLabel()
        {
            return _Label.ToFormattedLabel();
        }

        public string GetLocalization(string countryCode)
        {
            return _Label.GetLocalization(countryCode);
        }

        /// <summary>
        /// Parts are searched first, so if a part and an occurrence share a name, the part is
        /// returned. The occurrence search runs only when no part matches. Returns null when
        /// neither list has the name. Matching is an exact, case-sensitive string comparison
        /// against Name.
        /// </summary>
        public IComponentDefinition GetComponent(string id)
        {
            return Parts.FirstOrDefault(p => p.Name == id) ?? (IComponentDefinition)Occurences.FirstOrDefault(p => p.Name == id);
        }

        /// <summary>
        /// Removes at most one component, the first match GetComponent finds; an unknown name does
        /// nothing.
        /// </summary>
        public void RemoveComponent(string name)
        {
            var component = GetComponent(name);
            if(component != null)
            { RemoveComponent(component); }
        }

        public void RemoveComponent(IComponentDefinition component)
        {
            if (component is IPartDefinition part)
            { Parts.Remove(part); }
            else if (component is IAssemblyOccurence occurence)
            { Occurences.Remove(occurence); }
        }

        /// <summary>
        /// Dispatches by runtime type. A component implementing both interfaces lands in Parts
        /// only, any other kind is dropped without error, and no duplicate check is made.
        /// </summary>
        public void AddComponent(IComponentDefinition component)
        {
            if (component is IPartDefinition part)
            { Parts.Add(part); }
            else if (component is IAssemblyOccurence occurence)
            { Occurences.Add(occurence); }
        }

        /// <summary>
        /// An assembly counts as containing itself, and otherwise as containing other when any
        /// occurrence's definition contains it, at any depth. A null other, or one with a blank
        /// name, gives false. Example: A holds an occurrence of B, and B holds one of C;
        /// A.Contains(C) recurses from A to B to C and returns true at the name match.
        /// </summary>
        public bool Contains(IAssemblyDefinition other)
        {
            if (string.IsNullOrWhiteSpace(other?.Name))
            { return false; }

            if (Name == other.Name)
            { return true; }

            foreach (var occurence in Occurences)
            {
                if (occurence.AssemblyDefinition != null && occurence.AssemblyDefinition.Contains(other))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
