using Cpl_Net;
using NetBase.Model.General;
using NetBase.Model.General.Interfaces;
using System.ComponentModel;

namespace NetBase.Model.Bar.Interfaces
{
    public interface IBarPartDef : ITransformable, ILabel, IReadonlyLabel, INotifyPropertyChanged
    {
        /// <summary>
        /// Definition unit.
        /// </summary>
        lUnit DefinitionUnit { get; }

        /// <summary>
        /// Defines how the label is handled or was determined.
        /// </summary>
        LabelSource LabelSource { get; set; }

        /// <summary>
        /// Defines the key for filling out the type dynamically.
        /// </summary>
        string Key { get; }

        /// <summary>
        /// Generation type.
        /// </summary>
        string GenType { get; set; }

        /// <summary>
        /// Id of the extended part.
        /// </summary>
        string ExtendedPartId { get; set; }

        /// <summary>
        /// Related label.
        /// </summary>
        ILabel Label { get; }

        /// <summary>
        /// Item number.
        /// </summary>
        string ItemNumber { get; set; }

        /// <summary>
        /// Physical material description.
        /// </summary>
        string Material { get; set; }

        /// <summary>
        /// Cut class.
        /// </summary>
        CutClass Cut { get; set; }

        /// <summary>
        /// Surface design support.
        /// </summary>
        Surface Surface { get; set; }

        /// <summary>
        /// True if the part is a child (extension) of its parent.
        /// </summary>
        bool IsExtension { get; }

        /// <summary>
        /// True if the material can be changed.
        /// </summary>
        bool IsMaterialEditable { get; }

        /// <summary>
        /// Should the part be evaluated into the part list?
        /// </summary>
        bool EvaluateInList { get; set; }

        /// <summary>
        /// Should the part be displayed in the cross section view?
        /// </summary>
        bool DisplayInCrossSection { get; set; }

        /// <summary>
        /// Should the part be used for machining (Machining Manager)?
        /// </summary>
        bool UseAsMachining { get; set; }

        /// <summary>
        /// Contour.
        /// </summary>
        Vertex3Array Contour { get; set; }

        /// <summary>
        /// Simplified contour.
        /// </summary>
        Vertex3Array SimplifiedContour { get; set; }

        /// <summary>
        /// Cut contour.
        /// </summary>
        Vertex2Array CutContour { get; set; }
    }
}
