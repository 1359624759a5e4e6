/*
 * Edits one BarGlazingPart: its attachment state, glazing side and referenced BarDef. Attach and
 * Side are VMProperty wrappers whose setters write to the model, invoke the save action and raise
 * a change notification. When the model reports a change, OnModelPropertyChanged pushes the new
 * value back into the wrapper. For Reference, it rebuilds the BarDefVM and re-raises every
 * property derived from it. Axis parts show empty display strings regardless of their reference.
 */
using QuavaNorSharp.CPL.VMs;
using NetBase.Model.Bar;
using QuavaNorSharp.VMs.BarDefEditor.Interfaces;
using QuavaNorSharp.VMs.General;
using QuavaNorSharp.VMs.General.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace QuavaNorSharp.VMs.BarDefEditor
{
    public sealed class BarGlazingPartVM
        : TransformableVM, IBarGlazingPartVM
    {
        public BarGlazingPartVM(BarGlazingPart model, System.Action? saveAction)
            : base(model, model.DefinitionUnit, saveAction)
        {
            if (Model.Reference != null)
                Reference = new(Model.Reference);

            Attach = VMProperty<AttachmentState>
                          .Create(
                              Model.Attach,
                              (value) =>
                              {
                                  // Undefined is rejected, and writing the value the model already
                                  // holds does nothing. For example, choosing Always when Attach
                                  // is already Always neither saves nor notifies.
                                  if (value != AttachmentState.Undefined && Model.Attach != value)
                                  {
                                      Model.Attach = value;
                                      SaveAction?.Invoke();
                                      NotifyPropertyChanged(nameof(Attach));
                                  }
                              },
                              true,
                              true);
            Side = VMProperty<GlazingSide>
                          .Create(
                              Model.Side,
                              (value) =>
                              {
                                  if (value != GlazingSide.Undefined && Model.Side != value)
                                  {
                                      Model.Side = value;
                                      SaveAction?.Invoke();
                                      NotifyPropertyChanged(nameof(Side));
                                  }
                              },
                              true,
                              true);
        }

        protected override void OnModelPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            // The base handler runs first, then the cases below handle the properties this class
            // adds.
            base.OnModelPropertyChanged(sender, e);
            switch (e.PropertyName)
            {
                case nameof(Attach):
                    // This keeps the wrapper in step when the model is changed by something other
                    // than this view model.
                    Attach.SetValue(Model.Attach);
                    break;
                case nameof(Side):
                    Side.SetValue(Model.Side);
                    break;
                case nameof(Reference):
                    // CurrentLabel, Cut, Material and ItemNumber all read through Reference. So
                    // after it is rebuilt or cleared, each of them is notified as well.
                    if (Model.Reference != null)
                        Reference = new(Model.Reference);
                    else
                        Reference = null;
                    NotifyPropertyChanged(nameof(Reference));
                    NotifyPropertyChanged(nameof(CurrentLabel));
                    NotifyPropertyChanged(nameof(Cut));
                    NotifyPropertyChanged(nameof(Material));
                    NotifyPropertyChanged(nameof(ItemNumber));
                    break;
            }
        }

        /// <summary>
        /// These are the choices offered for selection. Undefined is absent, matching the setters,
        /// which ignore it. The lists are static and shared by all instances, and are exposed only
        /// as read-only views.
        /// </summary>
        private static List<AttachmentState> _AttachmentStates = new List<AttachmentState>()
        {
            AttachmentState.No, AttachmentState.Always, AttachmentState.IfClamping
        };
        private static List<GlazingSide> _GlazingSides = new List<GlazingSide>()
        {
            GlazingSide.None, GlazingSide.Left, GlazingSide.Right
        };
        public IReadOnlyList<AttachmentState> AttachmentStates => _AttachmentStates;
        public IReadOnlyList<GlazingSide> GlazingSides => _GlazingSides;
        public void SetReference(BarDef reference)
        {
            // The save action runs only when the reference actually changes. The Reference wrapper
            // is not updated here; it is rebuilt only when the model reports a Reference change.
            if (Model.Reference != reference)
            {
                Model.Reference = reference;
                this.SaveAction?.Invoke();
            }
        }
        public new BarGlazingPart Model => base.Model as BarGlazingPart;
        public string Key => Model.Key;
        public bool IsAxisPart => Model.IsAxisPart;
        public IVMProperty<AttachmentState> Attach { get; }
        public IVMProperty<GlazingSide> Side { get; }
        public BarDefVM? Reference { get; private set; }
        /// <summary>
        /// For a non-axis part without a reference, these display members yield null rather than an
        /// empty string.
        /// </summary>
        public string? CurrentLabel => IsAxisPart ? String.Empty : Reference?.CurrentLabel;
        public bool HasDistinctDefinition => true;
        public string Cut => IsAxisPart ? String.Empty : Reference?.Cut;
        public string Material => IsAxisPart ? String.Empty : Reference?.Material;
        public string ItemNumber => IsAxisPart ? String.Empty : Reference?.ItemNumber;
    }
}
