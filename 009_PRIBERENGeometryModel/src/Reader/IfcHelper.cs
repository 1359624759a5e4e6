/*
 * Maps each IfcObjectType value to the Xbim IFC4 interface used to filter model elements.
 * IfcReader tests every element with IsAssignableFrom against these types, so a value also matches
 * any element whose class implements the interface. For example, Wall maps to IIfcWall, so every
 * element implementing IIfcWall passes the filter. Every enum member has its own case.
 */
using System;
using Xbim.Ifc4.Interfaces;

namespace PRIBEREN.GeometryModel.Reader;

internal static class IfcHelper
{
    public static Type IfcObjectTypeToType(IfcObjectType objectType)
    {
        switch (objectType)
        {
            case IfcObjectType.Covering:
                return typeof(IIfcCovering);
            case IfcObjectType.Alignment:
                return typeof(IIfcAlignment);
            case IfcObjectType.Roof:
                return typeof(IIfcRoof);
            case IfcObjectType.Slab:
                return typeof(IIfcSlab);
            case IfcObjectType.ElementComponent:
                return typeof(IIfcElementComponent);
            case IfcObjectType.CurtainWall:
                return typeof(IIfcCurtainWall);
            case IfcObjectType.Window:
                return typeof(IIfcWindow);
            case IfcObjectType.Footing:
                return typeof(IIfcFooting);
            case IfcObjectType.BuildingElementProxy:
                return typeof(IIfcBuildingElementProxy);
            case IfcObjectType.Railing:
                return typeof(IIfcRailing);
            case IfcObjectType.Pile:
                return typeof(IIfcPile);
            case IfcObjectType.Plate:
                return typeof(IIfcPlate);
            case IfcObjectType.Ramp:
                return typeof(IIfcRamp);
            case IfcObjectType.Space:
                return typeof(IIfcSpace);
            case IfcObjectType.Column:
                return typeof(IIfcColumn);
            case IfcObjectType.Beam:
                return typeof(IIfcBeam);
            case IfcObjectType.StructuralMember:
                return typeof(IIfcStructuralMember);
            case IfcObjectType.TransportElement:
                return typeof(IIfcTransportElement);
            case IfcObjectType.Stair:
                return typeof(IIfcStair);
            case IfcObjectType.Door:
                return typeof(IIfcDoor);
            // The only case whose interface name differs from the enum name.
            case IfcObjectType.Furnishing:
                return typeof(IIfcFurnishingElement);
            case IfcObjectType.DistributionElement:
                return typeof(IIfcDistributionElement);
            case IfcObjectType.Wall:
                return typeof(IIfcWall);
            // Only a value cast from an integer outside the enum gets here. ReadObjects maps the
            // types lazily, so the throw comes when elements are first filtered. On the
            // faceted-brep path the elements are never filtered, so nothing is thrown there.
            default:
                throw new NotImplementedException();
        }
    }
}
