using System.Collections.Generic;
using QuavaNorSharp.Models.General.Interfaces;
using Cpl_Net;
using NetBase.Model.General.Interfaces;

namespace QuavaNorSharp.Models.Assembly.Interfaces
{
    /// <summary>
    /// Definition of an <see cref="IComponentDefinition"/> that contains other components. <para/>
    /// Assignment of <see cref="IComponentDefinition"/> defines the new representation of component
    /// and through <see cref="IEvaluable"/> its color, dimensions etc.
    /// 
    /// </summary>
    public interface IAssemblyDefinition : IComponentDefinition, ILocalizable
    {
        /// <summary>
        /// Occurences instances
        /// </summary>
        ICollection<IAssemblyOccurence> Occurences { get; }

        /// <summary>
        /// Parts definitions
        /// </summary>
        ICollection<IPartDefinition> Parts { get; }

        /// <summary>
        /// Name of the assembly definition
        /// </summary>
        new string Name { get;set; }

        /// <summary>
        /// ID of the assembly definition
        /// </summary>
        new string ItemNumber { get;set; }

        /// <summary>
        /// Is this assembly a compound, i.e. a full assembly definition
        /// </summary>
        bool IsCompound { get;set; }
        /// <summary>
        /// Whether the definition has already been evaluated.
        /// </summary>
        bool IsEvaluated { get; set; }

        /// <summary>
        /// All dimensions of this assembly are read in this unit, so values copied between
        /// assemblies with different units need conversion.
        /// </summary>
        lUnit DefinitionUnit { get; set; }//unit of definition and dimension system of this assembly


        /// <summary>
        /// Get the component definition from its id.
        /// Return null if not found
        /// </summary>
        new IComponentDefinition GetComponent(string id);

        /// <summary>
        /// Add either a child assembly or part definition to the assembly
        /// If component doesn't exist in Database, it will be created
        /// </summary>
        /// <param name="component"></param>
        void AddComponent(IComponentDefinition component);

        /// <summary>
        /// Remove a child assembly or part definition from the assembly.
        /// If component doesn't exist in the assembly does nothing
        /// </summary>
        /// <param name="component"></param>
        void RemoveComponent(IComponentDefinition component);
        /// <summary>
        /// Check whether the given assembly can be contained inside this assembly
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        bool Contains(IAssemblyDefinition other);
    }
}
