/*
 * Contract for an assembly definition that holds occurrences and parts, adds and removes
 * components and finds one by id. Name and ItemNumber gain setters here over the read-only
 * versions in IComponentDefinition, and Contains tests another assembly definition.
 */
using NetBase.Model.General.Interfaces;
using System;
using System.Collections.Generic;

namespace NetBase.Model.Assembly.Interfaces
{
    public interface IAssemblyDefinition : IComponentDefinition, ILocalized, ILocalizable
    {
        ICollection<IAssemblyOccurence> Occurences { get; }
        ICollection<IPartDefinition> Parts { get; }
        string Name { get; set; }
        string ItemNumber { get; set; }
        bool IsCompound { get; set; }
        bool IsEvaluated { get; set; }
        Cpl_Net.lUnit DefinitionUnit { get; set; }

        IComponentDefinition GetComponent(String id);
        void AddComponent(IComponentDefinition component);
        void RemoveComponent(IComponentDefinition component);
        bool Contains(IAssemblyDefinition other);
    }
}
