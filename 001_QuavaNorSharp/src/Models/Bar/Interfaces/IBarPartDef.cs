using QuavaNorSharp.Models.General.Interfaces;
using NetBase.Model.General.Interfaces;
using System;
using System.ComponentModel;
using QuavaNorSharp.Models.General;
using Cpl_Net;

namespace QuavaNorSharp.Models.Bar.Interfaces
{
    /// <summary>
    /// Where the label of a bar part comes from.
    /// </summary>
    public enum LabelSource
    {
        Undefined,
        Bar,
        Object,
        Part
    };

    /// <summary>
    /// Definition of a single part in a bar profile.
    /// </summary>
    public interface IBarPartDef : ITransformable, ILabel, IReadonlyLabel, INotifyPropertyChanged
    {
        LabelSource LabelSource { get; set; }
        string GenType { get; set; }//type of part
        lUnit DefinitionUnit { get; }//unit of definition
        /// <summary>
        /// Key is read-only, so a part keeps its identity within its bar.
        /// </summary>
        string Key { get; }//linkage (uniquely identifies a part within a bar)
        string ExtendedPartId { get; set; }//id of session where the part is extended
        ILabel Label { get; }
        string ItemNumber { get; set; } 
        string Material { get; set; }
        NetBase.Model.General.CutClass Cut { get; set; }
        QuavaNorSharp.Models.General.Surface Surface { get; set; }
        bool IsExtension { get; }//linked to base part : an extension
        bool IsMaterialEditable { get; }

        #region Base and derved parts properties

        /// <summary>
        /// Define if the part object should be displayed in a list / BOM
        /// </summary>
        bool EvaluateInList { get; set; }

        /// <summary>
        /// Whether the part appears when a cross-section is drawn.
        /// </summary>
        bool DisplayInCrossSection { get; set; }
        /// <summary>
        /// When true, the part is used as a machining operation.
        /// </summary>
        bool UseAsMachining { get; set; }
        /// <summary>
        /// The contour is defined in 3d space. It has relative coordinates between 0-1, where Y is the Height and Z is the Width
        /// </summary>
        Vertex3Array Contour { get; set; }

        /// <summary>
        /// Currently it is not used and will correct the point order from start and end point ( profile start - end).
        /// We could set the start point of the contour in the middle of the geometry and then the visualization will look better.
        /// </summary>
        Vertex3Array SimplifiedContour { get; set; }
        /// <summary>
        /// A 2D contour used when the part is cut.
        /// </summary>
        Vertex2Array CutContour { get; set; }

        #endregion

    }
}
