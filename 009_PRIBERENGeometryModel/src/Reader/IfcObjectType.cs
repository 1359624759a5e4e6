/*
 * Lists the IFC element kinds a caller can request; each value needs a matching case in IfcHelper.
 */
namespace PRIBEREN.GeometryModel.Reader;

public enum IfcObjectType
{
	Covering,
	Alignment,
	Roof,
	Slab,
	ElementComponent,
	CurtainWall,
	Window,
	Footing,
	BuildingElementProxy,
	Railing,
	Pile,
	Plate,
	Ramp,
	Space,
	Column,
	Beam,
	StructuralMember,
	TransportElement,
	Stair,
	Door,
	Furnishing,
	DistributionElement,
	Wall
}
