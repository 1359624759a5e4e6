// Stand-in for xBIM's IFC entity classes (Xbim.Ifc4.*): one class per IFC entity name the reader
// and the geometry context read, each taking its attributes from the parsed STEP record by position.
// Entities of other names in a file are not made (the reader never asks for them).
using System;
using System.Collections.Generic;
using System.Linq;
using Xbim.Common;
using Xbim.Common.Metadata;
using Xbim.Ifc;
using Xbim.Ifc4.Interfaces;
using Xbim.IO.Step21;

namespace Xbim.Ifc4
{
    public abstract class IfcEntity : IPersistEntity
    {
        internal IfcStore Model;
        internal List<object> Args;

        public int EntityLabel { get; internal set; }

        public ExpressType ExpressType { get; internal set; }

        internal object Arg(int i) => Args != null && i < Args.Count ? Unwrap(Args[i]) : null;

        private static object Unwrap(object value) =>
            value is StepTyped typed && typed.Values.Count == 1 ? typed.Values[0] : value;

        /// <summary>
        /// A reference to an entity whose name IfcSchema does not list resolves to null here, and
        /// Refs drops it from lists, whereas xBIM builds every entity in the file, so the real
        /// library can return objects that this stub loses.
        /// </summary>
        protected T Ref<T>(int i) where T : class => Model.Resolve(Arg(i)) as T;

        protected IEnumerable<T> Refs<T>(int i) where T : class =>
            Arg(i) is List<object> list ? list.Select(v => Model.Resolve(v)).OfType<T>() : Enumerable.Empty<T>();

        protected IEnumerable<double> Nums(int i) =>
            Arg(i) is List<object> list ? list.Select(v => Convert.ToDouble(Unwrap(v))) : Enumerable.Empty<double>();

        protected bool Bool(int i) => Arg(i) is bool b ? b : true;
    }

    public abstract class IfcProduct : IfcEntity, IIfcProduct
    {
        public IIfcObjectPlacement ObjectPlacement => Ref<IIfcObjectPlacement>(5);

        public IIfcProductRepresentation Representation => Ref<IIfcProductRepresentation>(6);
    }

    public class IfcWall : IfcProduct, IIfcWall { }
    public class IfcWallStandardCase : IfcWall, IIfcWallStandardCase { }
    public class IfcWallElementedCase : IfcWall { }
    public class IfcSlab : IfcProduct, IIfcSlab { }
    public class IfcSlabStandardCase : IfcSlab { }
    public class IfcSlabElementedCase : IfcSlab { }
    public class IfcRoof : IfcProduct, IIfcRoof { }
    public class IfcBeam : IfcProduct, IIfcBeam { }
    public class IfcBeamStandardCase : IfcBeam { }
    public class IfcColumn : IfcProduct, IIfcColumn { }
    public class IfcColumnStandardCase : IfcColumn { }
    public class IfcMember : IfcProduct, IIfcMember { }
    public class IfcMemberStandardCase : IfcMember { }
    public class IfcCovering : IfcProduct, IIfcCovering { }
    public class IfcCurtainWall : IfcProduct, IIfcCurtainWall { }
    public class IfcWindow : IfcProduct, IIfcWindow { }
    public class IfcWindowStandardCase : IfcWindow { }
    public class IfcDoor : IfcProduct, IIfcDoor { }
    public class IfcDoorStandardCase : IfcDoor { }
    public class IfcFooting : IfcProduct, IIfcFooting { }
    public class IfcPile : IfcProduct, IIfcPile { }
    public class IfcPlate : IfcProduct, IIfcPlate { }
    public class IfcPlateStandardCase : IfcPlate { }
    public class IfcRailing : IfcProduct, IIfcRailing { }
    public class IfcRamp : IfcProduct, IIfcRamp { }
    public class IfcRampFlight : IfcProduct, IIfcRampFlight { }
    public class IfcStair : IfcProduct, IIfcStair { }
    public class IfcStairFlight : IfcProduct, IIfcStairFlight { }
    public class IfcBuildingElementProxy : IfcProduct, IIfcBuildingElementProxy { }
    public class IfcDiscreteAccessory : IfcProduct, IIfcDiscreteAccessory { }
    public class IfcFastener : IfcProduct, IIfcFastener { }
    public class IfcMechanicalFastener : IfcProduct, IIfcMechanicalFastener { }
    public class IfcFurnishingElement : IfcProduct, IIfcFurnishingElement { }
    public class IfcFurniture : IfcFurnishingElement, IIfcFurniture { }
    public class IfcDistributionElement : IfcProduct, IIfcDistributionElement { }
    public class IfcDistributionFlowElement : IfcDistributionElement, IIfcDistributionFlowElement { }
    public class IfcFlowSegment : IfcDistributionFlowElement, IIfcFlowSegment { }
    public class IfcFlowTerminal : IfcDistributionFlowElement, IIfcFlowTerminal { }
    public class IfcFlowFitting : IfcDistributionFlowElement, IIfcFlowFitting { }
    public class IfcTransportElement : IfcProduct, IIfcTransportElement { }
    public class IfcSpace : IfcProduct, IIfcSpace { }
    public class IfcStructuralCurveMember : IfcProduct, IIfcStructuralCurveMember { }
    public class IfcStructuralSurfaceMember : IfcProduct, IIfcStructuralSurfaceMember { }
    public class IfcAlignment : IfcProduct, IIfcAlignment { }

    public class IfcLocalPlacement : IfcEntity, IIfcLocalPlacement
    {
        public IIfcObjectPlacement PlacementRelTo => Ref<IIfcObjectPlacement>(0);

        public IIfcAxis2Placement3D RelativePlacement => Ref<IIfcAxis2Placement3D>(1);
    }

    public class IfcAxis2Placement3D : IfcEntity, IIfcAxis2Placement3D
    {
        public IIfcCartesianPoint Location => Ref<IIfcCartesianPoint>(0);

        public IIfcDirection Axis => Ref<IIfcDirection>(1);

        public IIfcDirection RefDirection => Ref<IIfcDirection>(2);
    }

    public class IfcCartesianPoint : IfcEntity, IIfcCartesianPoint
    {
        public IEnumerable<double> Coordinates => Nums(0);

        public double X => Coordinates.ElementAtOrDefault(0);

        public double Y => Coordinates.ElementAtOrDefault(1);

        /// <summary>A 2D point has Z 0.</summary>
        public double Z => Coordinates.ElementAtOrDefault(2);
    }

    public class IfcDirection : IfcEntity, IIfcDirection
    {
        public IEnumerable<double> DirectionRatios => Nums(0);

        public double X => DirectionRatios.ElementAtOrDefault(0);

        public double Y => DirectionRatios.ElementAtOrDefault(1);

        public double Z => DirectionRatios.ElementAtOrDefault(2);
    }

    public class IfcProductDefinitionShape : IfcEntity, IIfcProductDefinitionShape
    {
        public IEnumerable<IIfcRepresentation> Representations => Refs<IIfcRepresentation>(2);
    }

    public class IfcShapeRepresentation : IfcEntity, IIfcShapeRepresentation
    {
        public IEnumerable<IIfcRepresentationItem> Items => Refs<IIfcRepresentationItem>(3);
    }

    public abstract class IfcRepresentationItem : IfcEntity, IIfcRepresentationItem
    {
        public IEnumerable<IIfcStyledItem> StyledByItem => Model.StyledItemsOf(EntityLabel);
    }

    public class IfcFacetedBrep : IfcRepresentationItem, IIfcFacetedBrep
    {
        public IIfcClosedShell Outer => Ref<IIfcClosedShell>(0);
    }

    public class IfcClosedShell : IfcEntity, IIfcClosedShell
    {
        public IEnumerable<IIfcFace> CfsFaces => Refs<IIfcFace>(0);
    }

    public class IfcFace : IfcEntity, IIfcFace
    {
        public IEnumerable<IIfcFaceBound> Bounds => Refs<IIfcFaceBound>(0);
    }

    public class IfcFaceBound : IfcEntity, IIfcFaceBound
    {
        public IIfcLoop Bound => Ref<IIfcLoop>(0);

        public bool Orientation => Bool(1);
    }

    public class IfcFaceOuterBound : IfcFaceBound, IIfcFaceOuterBound { }

    public class IfcPolyLoop : IfcEntity, IIfcPolyLoop
    {
        public IEnumerable<IIfcCartesianPoint> Polygon => Refs<IIfcCartesianPoint>(0);
    }

    public class IfcStyledItem : IfcRepresentationItem, IIfcStyledItem
    {
        internal int ItemLabel => Arg(0) is StepRef r ? r.Label : 0;

        /// <summary>
        /// IFC2x3 files list presentation style assignments here; IFC4 files may list the styles
        /// themselves, which are then taken as an assignment of that one style.
        /// </summary>
        public IEnumerable<IIfcPresentationStyleAssignment> Styles =>
            Arg(1) is List<object> list
                ? list.Select(v => Model.Resolve(v)).Select(e => e as IIfcPresentationStyleAssignment
                    ?? (e is IIfcPresentationStyleSelect s ? new IfcPresentationStyleAssignment(s) : null)).Where(e => e != null)
                : Enumerable.Empty<IIfcPresentationStyleAssignment>();
    }

    public class IfcPresentationStyleAssignment : IfcEntity, IIfcPresentationStyleAssignment
    {
        private readonly IIfcPresentationStyleSelect single;

        public IfcPresentationStyleAssignment() { }

        /// <summary>
        /// The wrapper built here has no model, label 0 and no express type, because IfcStore.Open
        /// never registers it; it carries only the one style, unlike xBIM entities, which all
        /// belong to a model.
        /// </summary>
        internal IfcPresentationStyleAssignment(IIfcPresentationStyleSelect style) { single = style; }

        public IEnumerable<IIfcPresentationStyleSelect> Styles =>
            single != null ? new[] { single } : Refs<IIfcPresentationStyleSelect>(0);

        public IEnumerable<IIfcSurfaceStyle> SurfaceStyles => Styles.OfType<IIfcSurfaceStyle>();
    }

    public class IfcSurfaceStyle : IfcEntity, IIfcSurfaceStyle
    {
        public IEnumerable<IIfcSurfaceStyleElementSelect> Styles => Refs<IIfcSurfaceStyleElementSelect>(2);
    }

    public class IfcSurfaceStyleShading : IfcEntity, IIfcSurfaceStyleShading
    {
        public IIfcColourRgb SurfaceColour => Ref<IIfcColourRgb>(0);
    }

    public class IfcSurfaceStyleRendering : IfcSurfaceStyleShading, IIfcSurfaceStyleRendering { }

    public class IfcColourRgb : IfcEntity, IIfcColourRgb
    {
        public double Red => Convert.ToDouble(Arg(1));

        public double Green => Convert.ToDouble(Arg(2));

        public double Blue => Convert.ToDouble(Arg(3));
    }

    /// <summary>The entity classes by IFC name, each with its type metadata.</summary>
    internal static class IfcSchema
    {
        private static readonly Type[] Types =
        {
            typeof(IfcWall), typeof(IfcWallStandardCase), typeof(IfcWallElementedCase), typeof(IfcSlab),
            typeof(IfcSlabStandardCase), typeof(IfcSlabElementedCase), typeof(IfcRoof), typeof(IfcBeam),
            typeof(IfcBeamStandardCase), typeof(IfcColumn), typeof(IfcColumnStandardCase), typeof(IfcMember),
            typeof(IfcMemberStandardCase), typeof(IfcCovering), typeof(IfcCurtainWall), typeof(IfcWindow),
            typeof(IfcWindowStandardCase), typeof(IfcDoor), typeof(IfcDoorStandardCase), typeof(IfcFooting),
            typeof(IfcPile), typeof(IfcPlate), typeof(IfcPlateStandardCase), typeof(IfcRailing), typeof(IfcRamp),
            typeof(IfcRampFlight), typeof(IfcStair), typeof(IfcStairFlight), typeof(IfcBuildingElementProxy),
            typeof(IfcDiscreteAccessory), typeof(IfcFastener), typeof(IfcMechanicalFastener),
            typeof(IfcFurnishingElement), typeof(IfcFurniture), typeof(IfcDistributionElement),
            typeof(IfcDistributionFlowElement), typeof(IfcFlowSegment), typeof(IfcFlowTerminal),
            typeof(IfcFlowFitting), typeof(IfcTransportElement), typeof(IfcSpace), typeof(IfcStructuralCurveMember),
            typeof(IfcStructuralSurfaceMember), typeof(IfcAlignment), typeof(IfcLocalPlacement),
            typeof(IfcAxis2Placement3D), typeof(IfcCartesianPoint), typeof(IfcDirection),
            typeof(IfcProductDefinitionShape), typeof(IfcShapeRepresentation), typeof(IfcFacetedBrep),
            typeof(IfcClosedShell), typeof(IfcFace), typeof(IfcFaceBound), typeof(IfcFaceOuterBound),
            typeof(IfcPolyLoop), typeof(IfcStyledItem), typeof(IfcPresentationStyleAssignment),
            typeof(IfcSurfaceStyle), typeof(IfcSurfaceStyleShading), typeof(IfcSurfaceStyleRendering),
            typeof(IfcColourRgb)
        };

        /// <summary>
        /// Type ids are the positions in Types counted from 1, so inserting a class renumbers every
        /// class after it, unlike xBIM, where each entity class carries a fixed id; names are
        /// upper-cased so they match the STEP record names used as keys by Create.
        /// </summary>
        public static readonly Dictionary<string, ExpressType> ByName =
            Types.Select((t, i) => new ExpressType(t.Name, t, (short)(i + 1)))
                .ToDictionary(t => t.Name.ToUpperInvariant());

        public static readonly ExpressMetaData Metadata = new ExpressMetaData(ByName.Values);

        public static IfcEntity Create(StepRecord record, IfcStore model)
        {
            if (!ByName.TryGetValue(record.TypeName, out var type))
                return null;
            var entity = (IfcEntity)Activator.CreateInstance(type.Type);
            entity.Model = model;
            entity.Args = record.Args;
            entity.EntityLabel = record.Label;
            entity.ExpressType = type;
            return entity;
        }
    }
}
