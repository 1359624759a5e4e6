/*
 * Presents a group node of the project tree with its position number, item number, weight and
 * count, and adds group-specific status text to the node view model's child count. Count edits are
 * parsed and written to the model only when the value differs. The count can be edited only while
 * no Elevation is found inside the group. StatusText prefers the referenced position's number,
 * then appends a reference tally to the base text when references exist.
 */
namespace QuavaNorSharp.VMs.ProjectTree
{
    using Cpl_Net;
    using Models.AthProject;
    using NetBase.VMs;

    /// <summary>
    /// Stellt alle Eigenschaften einer Gruppe
    /// <see cref="Group"/> zur Verfügung;
    /// Basiert auf NodeVM
    /// <see cref="NodeVM"/>.
    /// </summary>
    public class GroupVM : NodeVM
    {
        public GroupVM(Group group, NodeVM Parent) : base(group, Parent)
        {
            CurrentIcon = TreeItemIcon.Group;
        }

        public new Group Model
        {
            get
            {
                return base.Model as Group;
            }
        }

        public string PosNumber
        {
            get
            {
                return Model.PosNumber;
            }
        }

        public string ItemNumber
        {
            get
            {
                return Model.ItemNumber;
            }
            set
            {
                Model.ItemNumber = value;
            }
        }

        public string Weight
        {
            get
            {
                return Model.Weight.ToString();
            }
            set
            {
            }
        }

        public string Count
        {
            get
            {
                return Model.Count.ToString();
            }
            set
            {
                // Non-numeric or negative text fails the unsigned parse and is ignored, and an
                // equal value is not written back, so the model sees no redundant assignment.
                if (uint.TryParse(value, out uint parsedValue))
                {
                    if (Model.Count != parsedValue)
                    {
                        Model.Count = parsedValue;
                    }
                }
            }
        }

        public bool IsCountEditable
        {
            get
            {
                // Any Elevation found by the containment search, called here with the flag set to
                // true, makes the count read-only.
                return !Model.ContainsAny<Elevation>(true);
            }
        }

        public override string StatusText
        {
            get
            {
                if (Model.IsReference && Model.ReferencedItem is Models.AthProject.Interfaces.IPositionable)
                {
                    return $"{Main.msgGet("PB_080", "Referenzierte Position")}: {(Model.ReferencedItem as Models.AthProject.Interfaces.IPositionable).PosNumber}";
                }
                else if (Model.References.Count > 0)
                {
                    return $"{base.StatusText}, {Model.References.Count} {Main.msgGet("PB_043", "Referenzen")}";
                }
                else
                {
                    return base.StatusText;
                }
            }
        }
    }
}
