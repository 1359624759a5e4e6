/*
 * Presents an ExtrusionDefinition for editing: each setter writes to the wrapped model, persists
 * it through SaveModel and raises a change notification, while getters read straight from the
 * model. Length is stored in DefinitionUnit and shown in DisplayUnit, so it is converted on every
 * read and write. Refresh re-announces all three properties after the base refresh so bound views
 * pick up model changes made elsewhere.
 */
using NetBase.Model.Assembly;
using Cpl_Net;
using System.Collections.Generic;
using static NetBase.Model.Assembly.ExtrusionDefinition;

namespace QuavaNorSharp.VMs.AsmDefEditor
{
    public class ExtrusionVM : AssemblyPartVM
    {
        public ExtrusionVM( ExtrusionDefinition extrusion, AssemblyOccurrenceVM parent, lUnit definitionUnit, System.Action<NetBase.Model.Assembly.Interfaces.IComponentDefinition> saveAction)
            : base(extrusion, parent, definitionUnit, saveAction) {}

        /// <summary>
        /// Hides the base Model with a typed view of the same object; the as-cast yields null if
        /// the base holds some other type.
        /// </summary>
        public new ExtrusionDefinition Model => base.Model as ExtrusionDefinition;

        public IReadOnlyList<RegionType> RegionTypes { get { return _RegionTypes; } }
        public RegionType Region
        {
            // Unlike Length and Taper, setting Region does not check for an unchanged value.
            get => Model.Region;
            set
            {
                Model.Region = value;
                SaveModel();
                NotifyPropertyChanged(nameof(Region));
            }
        }

        public double Length
        {
            // Converts the stored value in place (passed by ref) from the definition unit to the
            // display unit before returning it.
            get { double f =  Model.Length; Main.acad_unit_cv(ref f, this.DefinitionUnit, this.DisplayUnit); return f; }
            set
            {
                double f = value;
                // The incoming value is converted back to the definition unit first so the change
                // check compares like units, and an unchanged length causes no save or
                // notification.
                Main.acad_unit_cv(ref f, this.DisplayUnit, this.DefinitionUnit);
                if (Model.Length != f)
                {
                    Model.Length = f;
                    SaveModel();
                    NotifyPropertyChanged(nameof(Length));
                }
            }
        }

        public Radians Taper
        {
            get { return Model.Taper; }
            set
            {
                if (Model.Taper != value)
                {
                    Model.Taper = value;
                    SaveModel();
                    NotifyPropertyChanged(nameof(Taper));
                }
            }
        }

        private static readonly IReadOnlyList<RegionType> _RegionTypes = new List<RegionType>
        {
            RegionType.UserDefined,
            RegionType.StandardPart,
            RegionType.SemiFinishedProduct,
            RegionType.Gasket,
            RegionType.Spacer,
            RegionType.Outline
        };

        public override void Refresh()
        {
            base.Refresh();
            NotifyPropertyChanged(nameof(Length));
            NotifyPropertyChanged(nameof(Taper));
            NotifyPropertyChanged(nameof(Region));
        }
    }
}
