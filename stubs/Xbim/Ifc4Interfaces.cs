// Stand-in for xBIM's Xbim.Ifc4.Interfaces: the IFC entity interfaces PRIBEREN.GeometryModel filters
// by and reads (products by kind, faceted breps with their faces, loops and points, styled items and
// their surface colours), plus the placement and representation entities the geometry context follows.
using System.Collections.Generic;
using Xbim.Common;

namespace Xbim.Ifc4.Interfaces
{
    public interface IIfcRoot : IPersistEntity { }

    public interface IIfcObjectDefinition : IIfcRoot { }

    public interface IIfcObject : IIfcObjectDefinition { }

    public interface IIfcProduct : IIfcObject
    {
        IIfcObjectPlacement ObjectPlacement { get; }

        IIfcProductRepresentation Representation { get; }
    }

    public interface IIfcElement : IIfcProduct { }

    public interface IIfcBuildingElement : IIfcElement { }

    public interface IIfcWall : IIfcBuildingElement { }

    public interface IIfcWallStandardCase : IIfcWall { }

    public interface IIfcSlab : IIfcBuildingElement { }

    public interface IIfcRoof : IIfcBuildingElement { }

    public interface IIfcBeam : IIfcBuildingElement { }

    public interface IIfcColumn : IIfcBuildingElement { }

    public interface IIfcMember : IIfcBuildingElement { }

    public interface IIfcCovering : IIfcBuildingElement { }

    public interface IIfcCurtainWall : IIfcBuildingElement { }

    public interface IIfcWindow : IIfcBuildingElement { }

    public interface IIfcDoor : IIfcBuildingElement { }

    public interface IIfcFooting : IIfcBuildingElement { }

    public interface IIfcPile : IIfcBuildingElement { }

    public interface IIfcPlate : IIfcBuildingElement { }

    public interface IIfcRailing : IIfcBuildingElement { }

    public interface IIfcRamp : IIfcBuildingElement { }

    public interface IIfcRampFlight : IIfcBuildingElement { }

    public interface IIfcStair : IIfcBuildingElement { }

    public interface IIfcStairFlight : IIfcBuildingElement { }

    public interface IIfcBuildingElementProxy : IIfcBuildingElement { }

    public interface IIfcElementComponent : IIfcElement { }

    public interface IIfcDiscreteAccessory : IIfcElementComponent { }

    public interface IIfcFastener : IIfcElementComponent { }

    public interface IIfcMechanicalFastener : IIfcElementComponent { }

    public interface IIfcFurnishingElement : IIfcElement { }

    public interface IIfcFurniture : IIfcFurnishingElement { }

    public interface IIfcDistributionElement : IIfcElement { }

    public interface IIfcDistributionFlowElement : IIfcDistributionElement { }

    public interface IIfcFlowSegment : IIfcDistributionFlowElement { }

    public interface IIfcFlowTerminal : IIfcDistributionFlowElement { }

    public interface IIfcFlowFitting : IIfcDistributionFlowElement { }

    public interface IIfcTransportElement : IIfcElement { }

    public interface IIfcSpatialElement : IIfcProduct { }

    public interface IIfcSpace : IIfcSpatialElement { }

    public interface IIfcStructuralItem : IIfcProduct { }

    public interface IIfcStructuralMember : IIfcStructuralItem { }

    public interface IIfcStructuralCurveMember : IIfcStructuralMember { }

    public interface IIfcStructuralSurfaceMember : IIfcStructuralMember { }

    public interface IIfcAlignment : IIfcProduct { }

    public interface IIfcObjectPlacement : IPersistEntity { }

    public interface IIfcLocalPlacement : IIfcObjectPlacement
    {
        IIfcObjectPlacement PlacementRelTo { get; }

        IIfcAxis2Placement3D RelativePlacement { get; }
    }

    public interface IIfcAxis2Placement3D : IPersistEntity
    {
        IIfcCartesianPoint Location { get; }

        IIfcDirection Axis { get; }

        IIfcDirection RefDirection { get; }
    }

    public interface IIfcCartesianPoint : IPersistEntity
    {
        double X { get; }

        double Y { get; }

        double Z { get; }
    }

    public interface IIfcDirection : IPersistEntity
    {
        double X { get; }

        double Y { get; }

        double Z { get; }
    }

    public interface IIfcProductRepresentation : IPersistEntity
    {
        IEnumerable<IIfcRepresentation> Representations { get; }
    }

    public interface IIfcProductDefinitionShape : IIfcProductRepresentation { }

    public interface IIfcRepresentation : IPersistEntity
    {
        IEnumerable<IIfcRepresentationItem> Items { get; }
    }

    public interface IIfcShapeRepresentation : IIfcRepresentation { }

    public interface IIfcRepresentationItem : IPersistEntity
    {
        IEnumerable<IIfcStyledItem> StyledByItem { get; }
    }

    public interface IIfcManifoldSolidBrep : IIfcRepresentationItem
    {
        IIfcClosedShell Outer { get; }
    }

    public interface IIfcFacetedBrep : IIfcManifoldSolidBrep { }

    public interface IIfcClosedShell : IPersistEntity
    {
        IEnumerable<IIfcFace> CfsFaces { get; }
    }

    public interface IIfcFace : IPersistEntity
    {
        IEnumerable<IIfcFaceBound> Bounds { get; }
    }

    public interface IIfcFaceBound : IPersistEntity
    {
        IIfcLoop Bound { get; }

        /// <summary>
        /// A plain bool in this stub, where xBIM exposes the face bound's orientation as an
        /// IfcBoolean value.
        /// </summary>
        bool Orientation { get; }
    }

    public interface IIfcFaceOuterBound : IIfcFaceBound { }

    public interface IIfcLoop : IPersistEntity { }

    public interface IIfcPolyLoop : IIfcLoop
    {
        IEnumerable<IIfcCartesianPoint> Polygon { get; }
    }

    public interface IIfcStyledItem : IIfcRepresentationItem
    {
        /// <summary>
        /// Typed as assignments only in this stub; in xBIM's IFC4 schema this set holds
        /// IIfcStyleAssignmentSelect values, which may be presentation styles themselves, so code
        /// written against the stub may need a type check with the real library.
        /// </summary>
        IEnumerable<IIfcPresentationStyleAssignment> Styles { get; }
    }

    public interface IIfcPresentationStyleSelect : IPersistEntity { }

    public interface IIfcPresentationStyleAssignment : IPersistEntity
    {
        /// <summary>The surface styles among the assignment's styles.</summary>
        IEnumerable<IIfcSurfaceStyle> SurfaceStyles { get; }
    }

    public interface IIfcSurfaceStyle : IIfcPresentationStyleSelect
    {
        IEnumerable<IIfcSurfaceStyleElementSelect> Styles { get; }
    }

    public interface IIfcSurfaceStyleElementSelect : IPersistEntity { }

    public interface IIfcSurfaceStyleShading : IIfcSurfaceStyleElementSelect
    {
        IIfcColourRgb SurfaceColour { get; }
    }

    public interface IIfcSurfaceStyleRendering : IIfcSurfaceStyleShading { }

    public interface IIfcColourRgb : IPersistEntity
    {
        /// <summary>
        /// Plain doubles in this stub, while xBIM gives the three channels as
        /// IfcNormalisedRatioMeasure values, so arithmetic written against the stub may need a
        /// conversion with the real types.
        /// </summary>
        double Red { get; }

        double Green { get; }

        double Blue { get; }
    }
}
