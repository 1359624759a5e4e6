/*
 * Models an assembly as two separate kinds of component: parts, and placed occurrences of other
 * assemblies. It also holds an item number, a name, a unit and a multilingual label. The component
 * methods route each item to the matching collection by its runtime type, and lookups go by Name.
 * Contains resolves nesting by recursing through each occurrence's referenced definition.
 */
using QuavaNorSharp.Models.Assembly.Interfaces;
using Cpl_Net;
using System.Linq;
using System.Windows;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using NetBase.Model;
using NetBase.Model.General;
using NetBase.Model.General.Interfaces;

namespace QuavaNorSharp.Models.Assembly
{
  public class AssemblyDefinition: IAssemblyDefinition
  {
    /// <inheritdoc />
    public ICollection<IAssemblyOccurence> Occurences { get; } = new Collection<IAssemblyOccurence>();

    /// <inheritdoc />
    public ICollection<IPartDefinition> Parts { get; } = new Collection<IPartDefinition>();

    /// <inheritdoc />
    public string ItemNumber { get; set; } = string.Empty;

    /// <inheritdoc />
    public string Name { get; set; } = string.Empty;
    
    /// <inheritdoc />
    public bool IsEvaluated { get; set; } = true;

    /// <inheritdoc />
    public bool IsCompound { get; set; }

    /// <inheritdoc />
    public lUnit DefinitionUnit { get; set; } = lUnit.m;

    /// <summary>
    /// The label is stored as a writable ILabel but published only through the read-only Label
    /// property, so ParseFormattedLabel and SetLocalization are the only ways to change it.
    /// </summary>
    private readonly ILabel _Label = new NetBase.Model.General.Label();

    /// <inheritdoc />
    public IReadonlyLabel Label => _Label;

    /// <inheritdoc />
    public void ParseFormattedLabel(string formattedLabel) => _Label.ParseFormattedLabel(formattedLabel);

    /// <inheritdoc />
    public bool LocalizedByUser => true;

    /// <inheritdoc />
    public void SetLocalization(string countryCode, string localization) => _Label.SetLocalization(countryCode, localization);

    /// <inheritdoc />
    public string ToFormattedLabel() => Label.ToFormattedLabel();

    /// <inheritdoc />
    public string GetLocalization(string countryCode) => Label.GetLocalization(countryCode);

    public IComponentDefinition? GetComponent(string id)
    {
      // Parts are searched before occurrences and the first Name match wins, so a part shadows an
      // occurrence of the same name. The cast gives both operands of ?? a common type, and the
      // result is null when nothing matches.
      var component = Parts.FirstOrDefault(p => p.Name == id) as IComponentDefinition ??
                      Occurences.FirstOrDefault(p => p.Name == id);
      return component;
    }

    public void RemoveComponent(string name)
    {
      // Only the first match from GetComponent is removed, so a name held by several components
      // needs repeated calls.
      var component = GetComponent(name);
      if (component != null)
        RemoveComponent(component);
    }

    public void RemoveComponent(IComponentDefinition component)
    {
      // A component that implements neither interface is silently ignored, and one that implements
      // both is treated as a part because that case comes first.
      switch (component)
      {
        case IPartDefinition part:
          Parts.Remove(part);
          break;
        case IAssemblyOccurence occurence:
          Occurences.Remove(occurence);
          break;
      }
    }

    public void AddComponent(IComponentDefinition component)
    {
      switch (component)
      {
        case IPartDefinition part:
          Parts.Add(part);
          break;
        case IAssemblyOccurence occurence:
          Occurences.Add(occurence);
          break;
      }
    }

    public bool Contains(IAssemblyDefinition other)
    {
      // Null, empty or whitespace names never match, and matching is by Name rather than by
      // reference. For example, if A holds an occurrence of B and B holds one of C, then
      // A.Contains(C) is true via B.
      if (string.IsNullOrWhiteSpace(other?.Name))
        return false;

      if (Name == other.Name)
        return true;

      foreach (var occurence in Occurences)
      {
        if (occurence.AssemblyDefinition != null && occurence.AssemblyDefinition.Contains(other))
          return true;
      }

      return false;
    }
  }
}
