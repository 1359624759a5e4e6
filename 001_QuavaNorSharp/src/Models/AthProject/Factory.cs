/*
 * Turns an element type name read from a project into the matching TreeItem model object.
 * CreateObject upper-cases the name, gets the enum value from StringToModelObjectType and switches
 * on it to construct the class. Projects are told apart by isLogikalProject, which opens the
 * project data and checks for a GUID entry. The only shared state is the static GUID key, which is
 * read-only. An unrecognised name ends as UNKNOWN and yields null, not an exception.
 */
using System;

using Cpl_Net;

using QuavaNorSharp.Models.AthProject.Interfaces;

namespace QuavaNorSharp.Models.AthProject {
    public class Factory
    {
        // implementing one instance of DataKey is enough. Creating it each time is too much effort for nothing.
        private static readonly DataKey _KeyGUID = new DataKey("GUID");

        /// <summary>
        /// Reports whether the project data of build has a GUID entry. It opens the project file
        /// for reading, asks for the GUID value, closes the pointer and returns whether the lookup
        /// succeeded. The string read into value is not used, so only the presence of the key
        /// decides.
        /// </summary>
        private static bool isLogikalProject(Ename build) {
            string value = "";
            DtaFilePointer fp = DtaFilePointer.open(DtaType.Project, DtaFilePointer.kRead, build);
            bool b = fp.get(_KeyGUID, ref value);
            // Closing comes before the return so the file pointer does not outlive the check.
            DtaFilePointer.close(ref fp);
            return b;
        }

        // the TreeItem-Objects calling the "Create"-Methods should be Valid. So we don't need to set a breakpoint here.
        public static TreeItem CreateObject(Ename build, string type, bool solidBinding) {
            // some AthProjects write the elementtype as lower case - just to be save
            type = type.ToUpper();

            // The upper-cased name must match a case in StringToModelObjectType exactly. For
            // example "folie" becomes "FOLIE", maps to FOIL and produces a Foil, while any
            // unlisted name maps to UNKNOWN and falls through to the default null. A null type
            // already throws at the earlier ToUpper call.
            switch (StringToModelObjectType(type)) {
                // PROJECT and LOT both become Project, with true passed for a project and false
                // for a lot. A project whose data has a GUID entry becomes a LogiProject instead.
                case ModelObjectType.PROJECT:
                    // logikal does not work with RawLots.
                    if (isLogikalProject(build)) {
                        return new LogiProject(build);
                    } else {
                        return new Project(build, true);
                    }                    
                case ModelObjectType.LOT:
                    return new Project(build, false);
                // Group, Block and LogiElem take only build, like the project types, so
                // solidBinding reaches only the element classes.
                case ModelObjectType.GROUP:
                    return new Group(build);
                case ModelObjectType.BANISTER:
                    return new Banister(build, solidBinding);
				case ModelObjectType.BAR:
                    return new Bar(build, solidBinding);
                case ModelObjectType.BGR:
                    return new Bgr(build, solidBinding);
                case ModelObjectType.BLOCK:
                    return new Block(build);
                case ModelObjectType.DIN_BAR:
                    return new DinBar(build, solidBinding);
                case ModelObjectType.DIN_PIECE:
                    return new DinPiece(build, solidBinding);
                case ModelObjectType.DRILL:
                    return new Drill(build, solidBinding);
                case ModelObjectType.ELEVATION:
                    return new Elevation(build, solidBinding);
                case ModelObjectType.LOGI_ELEM:
                    return new LogiElem(build);
                case ModelObjectType.ESHEET:
                    return new ESheet(build, solidBinding);
                case ModelObjectType.EXTRUSION:
                    return new Extrusion(build, solidBinding);
                case ModelObjectType.FOIL:
                    return new Foil(build, solidBinding);
                case ModelObjectType.FSHEET:
                    return new FSheet(build, solidBinding);
                case ModelObjectType.GASKET:
                    return new Gasket(build, solidBinding);
                case ModelObjectType.GRID:
                    return new Grid(build, solidBinding);
                case ModelObjectType.HLBZ:
                    return new Hlbz(build, solidBinding);
                case ModelObjectType.INSUL:
                    return new Insulation(build, solidBinding);
                case ModelObjectType.ITEM:
                    return new FreePosition(build, solidBinding);
                case ModelObjectType.PANEL:
                    return new Panel(build, solidBinding);
                case ModelObjectType.PIPE:
                    return new Pipe(build, solidBinding);
                case ModelObjectType.REGION:
                    return new Region(build, solidBinding);
                case ModelObjectType.SCORD:
                    return new Scord(build, solidBinding);
                case ModelObjectType.SEAL:
                    return new Seal(build, solidBinding);
                case ModelObjectType.SEALTAPE:
                    return new Sealtape(build, solidBinding);
                case ModelObjectType.SHEET_CS:
                    return new Sheet(build, solidBinding);
                case ModelObjectType.SOLID:
                    return new Solid(build, solidBinding);
                case ModelObjectType.SPACER: // "Klotz"
                    return new Spacer(build, solidBinding);
                // Both weld enum values build the same Weld class, so they differ only before this
                // switch.
                case ModelObjectType.WELD:
                case ModelObjectType.WELD_CS:
                    return new Weld(build, solidBinding);
                // Covers UNKNOWN and any enum value without a case here, so callers must handle a
                // null result.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Matching is exact and case-sensitive, so callers other than CreateObject must pass
        /// upper-case names. Several stored names differ from the enum names: BLK_LDR gives BLOCK,
        /// EXTR gives EXTRUSION, FOLIE gives FOIL, DICHT gives GASKET, DM gives INSUL, SILIKON
        /// gives SEAL, BLECH gives SHEET_CS and KLOTZ gives SPACER.
        /// </summary>
        internal static ModelObjectType StringToModelObjectType(string type) {
            switch (type) {
                case "BANISTER":
                    return ModelObjectType.BANISTER;
                case "BAR":
                    return ModelObjectType.BAR;
                case "BGR":
                    return ModelObjectType.BGR;
                case "BLK_LDR":
                    return ModelObjectType.BLOCK;
                case "DIN_BAR":
                    return ModelObjectType.DIN_BAR;
                case "DIN_PIECE":
                    return ModelObjectType.DIN_PIECE;
                case "DRILL":
                    return ModelObjectType.DRILL;
                case "ELEVATION":
                    return ModelObjectType.ELEVATION;
                case "LOGI_ELEM":
                    return ModelObjectType.LOGI_ELEM;
                case "ESHEET":
                    return ModelObjectType.ESHEET;
                case "EXTR":
                    return ModelObjectType.EXTRUSION;
                case "FOLIE":
                    return ModelObjectType.FOIL;
                case "FSHEET":
                    return ModelObjectType.FSHEET;
                case "DICHT":
                    return ModelObjectType.GASKET;
                case "GRID":
                    return ModelObjectType.GRID;
                case "GROUP":
                    return ModelObjectType.GROUP;
                case "HLBZ":
                    return ModelObjectType.HLBZ;
                case "DM":
                    return ModelObjectType.INSUL;
                case "ITEM":
                    return ModelObjectType.ITEM;
                case "PANEL":
                    return ModelObjectType.PANEL;
                case "PIPE":
                    return ModelObjectType.PIPE;
                case "PROJECT":
                    return ModelObjectType.PROJECT;
                case "REGION":
                    return ModelObjectType.REGION;
                case "SCORD":
                    return ModelObjectType.SCORD;                
                case "SILIKON":
                    return ModelObjectType.SEAL;
                case "SOLID":
                    return ModelObjectType.SOLID;
                case "SEALTAPE":
                    return ModelObjectType.SEALTAPE;
                case "BLECH":
                    return ModelObjectType.SHEET_CS;
                case "KLOTZ":
                    return ModelObjectType.SPACER;
                case "LOT":
                    return ModelObjectType.LOT;
                case "WELD":
                    return ModelObjectType.WELD;
                case "WELD_CS":
                    return ModelObjectType.WELD_CS;
                default:
                    return ModelObjectType.UNKNOWN;
            }
        }
    }
}
