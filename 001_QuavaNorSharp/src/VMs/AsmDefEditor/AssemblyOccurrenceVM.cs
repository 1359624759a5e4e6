/*
 * Wraps an assembly occurrence model and shows the assembly definition it references as a list of
 * child view models. The list is built in the constructor and rebuilt whenever SetReference swaps
 * the reference. SetReference saves before rebuilding, then raises change notices for the item
 * number, label and parts so bound views read them again.
 */
using System.Collections.ObjectModel;
using NetBase.Model.Assembly;
using NetBase.Model.Assembly.Interfaces;
using Cpl_Net;
using NetBase;
using System;

namespace QuavaNorSharp.VMs.AsmDefEditor
{
  public abstract class AssemblyOccurrenceVM : AssemblyPartVM
  {
    public ObservableCollection<AssemblyPartVM> Parts { get; } = new ObservableCollection<AssemblyPartVM>();

    public AssemblyOccurrenceVM(AssemblyOccurence model, AssemblyOccurrenceVM parent, lUnit definitionUnit, Action<IComponentDefinition> saveAction)
      : base(model, parent, definitionUnit, saveAction)
    {
      CreateParts();
    }

    private void CreateParts()
    {
      // Clearing first keeps a rebuild from duplicating entries, and with no definition the list
      // stays empty. Nested occurrences come before plain parts, and each child gets this as
      // parent and no save action.
      Parts.Clear();
      if (Model.AssemblyDefinition != null)
      {
        foreach (IAssemblyOccurence occurence in Model.AssemblyDefinition.Occurences)
        {
          Parts.Add(AssemblyVMFactory.CreatePartVM(occurence, this, Model.AssemblyDefinition.DefinitionUnit, null));
        }
        foreach (IPartDefinition Part in Model.AssemblyDefinition.Parts)
        {
          Parts.Add(AssemblyVMFactory.CreatePartVM(Part, this, Model.AssemblyDefinition.DefinitionUnit, null));
        }
      }
    }

    public void SetReference(AssemblyDefinition reference)
    {
      Model.AssemblyDefinition = reference;
      SaveModel();
      CreateParts();
      NotifyPropertyChanged(nameof(ItemNumber));
      NotifyPropertyChanged(nameof(CurrentLabel));
      NotifyPropertyChanged(nameof(Parts));
    }

    public new AssemblyOccurence Model => base.Model as AssemblyOccurence;

    /// <summary>
    /// Notifies the Parts property
    /// </summary>
    public override void Refresh()
    {
      NotifyPropertyChanged(nameof(Parts));
    }
  }
}
