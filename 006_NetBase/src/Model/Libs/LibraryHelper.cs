/*
 * Translates between three ways of naming library content and adds display names and an overwrite
 * setting. The three forms are LibraryObjectType values, LibraryType categories and upper-case
 * text keys. The mappings are not inverses of one another: several object types fold into one
 * category, and several leader keys fold into Ldr, so a round trip can lose detail. The
 * text-to-enum methods fall back to Unknown or None. The enum-to-text methods throw
 * NotImplementedException for anything unlisted, so callers must hand them listed values.
 * IsEditable and ToLibraryStringType are built on these conversions, and SetOwrite turns an OWrite
 * value into a numeric code before writing it through Main.cfgSet.
 */
using NetBase.Model.Libs;
using Cpl_Net;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NetBase.Model.Libs
{
    /// <summary>
    /// Converts between object types, library categories, text keys and display names, and stores
    /// the overwrite setting.
    /// </summary>
    public static class LibraryHelper
    {
        /// <summary>
        /// Config key under which SetOwrite stores the overwrite choice.
        /// </summary>
        private static readonly DataKey _KeyOWrite = new DataKey("*OBJ_LIB*", "OWRITE");

        /// <summary>
        /// Maps each object type to the library category it is stored in. Several material-like
        /// types share Half, Extr and Drill share Work, and the leader types share Leader. Anything
        /// not listed, including None, gives Unknown.
        /// </summary>
        public static LibraryType ToLibraryType(this LibraryObjectType objectType)
        {
            // Each plain case gives the category of the same name. This overload never returns
            // FrontLib, PanelLib, RasterLib, JoinLib or TJoinLib; only ToLibraryType(string)
            // produces those, so the results of the two overloads can differ for the same kind of
            // object.
            switch (objectType)
            {
                case LibraryObjectType.Bar:
                    return LibraryType.Bar;

                case LibraryObjectType.Banister:
                    return LibraryType.Banister;

                case LibraryObjectType.ESheet:
                    return LibraryType.ESheet;

                case LibraryObjectType.CSheet:
                    return LibraryType.CSheet;

                case LibraryObjectType.Front:
                    return LibraryType.Front;

                case LibraryObjectType.Grid:
                    return LibraryType.Grid;

                case LibraryObjectType.Panel:
                    return LibraryType.Panel;

                case LibraryObjectType.Surface:
                    return LibraryType.Surface;

                case LibraryObjectType.Wall:
                    return LibraryType.Wall;

                case LibraryObjectType.Region:
                    return LibraryType.Region;

                case LibraryObjectType.Bgr:
                    return LibraryType.Bgr;

                case LibraryObjectType.BgrCode:
                    return LibraryType.BgrCode;

                case LibraryObjectType.Elem:
                    return LibraryType.Elem;

                case LibraryObjectType.Pipe:
                    return LibraryType.Pipe;

                case LibraryObjectType.Stair:
                    return LibraryType.Stair;

                case LibraryObjectType.Hole:
                    return LibraryType.Hole;

                case LibraryObjectType.Raster:
                    return LibraryType.Raster;

                case LibraryObjectType.Join:
                    return LibraryType.Join;

                case LibraryObjectType.TJoin:
                    return LibraryType.TJoin;

                case LibraryObjectType.Edge:
                    return LibraryType.Edge;

                case LibraryObjectType.Shell:
                    return LibraryType.Shell;


                // All of these land in one category, so the category alone cannot recover the
                // original object type.
                case LibraryObjectType.Sheet:
                case LibraryObjectType.Membrane:
                case LibraryObjectType.Seal:
                case LibraryObjectType.Spacer:
                case LibraryObjectType.Gasket:
                case LibraryObjectType.SemifinishedProduct:
                case LibraryObjectType.Insulation:
                case LibraryObjectType.Din:
                case LibraryObjectType.FSheet:
                case LibraryObjectType.Weld:
                case LibraryObjectType.Sealtape:
                    // So ToLibraryStringType gives "HALF" for each of these eleven types, for
                    // example Weld -> Half -> "HALF".
                    return LibraryType.Half;
                
                // Extr and Drill share Work here, yet IsEditable treats them differently: it
                // rejects Drill at once, while Extr goes on to the checks against the Main lists.
                case LibraryObjectType.Extr:
                case LibraryObjectType.Drill:
                    return LibraryType.Work;

                // Scord is the only one of these grouped-key types that keeps a category of its
                // own.
                case LibraryObjectType.Scord:
                    return LibraryType.Scord;

                // This group holds every member of _InterchangeableLeaderTypes plus Cssym, Pos,
                // Order and TagLdr. A Leader category therefore cannot tell whether Matches would
                // treat two such types as equal.
                case LibraryObjectType.Ldr:
                case LibraryObjectType.PanelLdr:
                case LibraryObjectType.BarLdr:
                case LibraryObjectType.BarSplice:
                case LibraryObjectType.FrontPanel:

                case LibraryObjectType.Pos:
                case LibraryObjectType.Order:
                case LibraryObjectType.GridLdr:
                case LibraryObjectType.GridOutl:
                case LibraryObjectType.Cssym:
                case LibraryObjectType.SheetUnfold:
                case LibraryObjectType.BuildLdr:
                case LibraryObjectType.FrontLdr:
                case LibraryObjectType.TagLdr:
                    return LibraryType.Leader;

                // None lands here too. Passing the Unknown result on to ToStringType(LibraryType)
                // throws, which is how ToLibraryStringType fails for such types.
                default:
                    return LibraryType.Unknown;
            }
        }

        /// <summary>
        /// Maps a text key to a category using an exact, case-sensitive match. Unlike the enum
        /// overload, FRONT, PANEL, RASTER, JOIN and TJOIN give the ...Lib variants. The category
        /// keys HALF, WORK and LEADER are accepted as well. Unlisted keys give Unknown.
        /// </summary>
        public static LibraryType ToLibraryType(string type)
        {
            // A null key matches no case and falls through to Unknown instead of throwing. Keys
            // with other casing or with surrounding spaces also give Unknown.
            switch (type)
            {
                // These material keys are exactly the ones ToStringType(LibraryObjectType) gives
                // for the eleven Half object types. Converting an object key to a category here
                // therefore agrees with the enum overload for them.
                case "BLECH":
                case "FOLIE":
                case "SILIKON":
                case "KLOTZ":
                case "DICHT":
                case "HLBZ":
                case "DM":
                case "DIN":
                case "FSHEET":
                case "WELD_CS":
                case "SEALTAPE":
                case "HALF":
                    return LibraryType.Half;

                case "DRILL":
                case "EXTR":
                case "WORK":
                    return LibraryType.Work;

                // PIECE is an alias that lands in the same category as SCORD.
                case "SCORD":
                case "PIECE":
                    return LibraryType.Scord;

                // These are the long keys made by ToStringType(LibraryObjectType), not the short
                // subtype keys. A short key such as "TAG" or "BUILD" is not listed and gives
                // Unknown, while "BAR" gives Bar and "FRONT" gives FrontLib.
                case "LDR":
                case "PANEL_LDR":
                case "BAR_LDR":
                case "BAR_SPLICE":
                case "FRONT_PANEL":
                case "POS":
                case "ORDER":
                case "GRID_LDR":
                case "GRID_OUTL":
                case "CSSYM":
                case "SHEET_UNFOLD":
                case "BUILD_LDR":
                case "FRONT_LDR":
                case "TAG_LDR":
                case "LEADER":
                    return LibraryType.Leader;

                case "BAR":
                    return LibraryType.Bar;

                case "BANISTER":
                    return LibraryType.Banister;

                case "ESHEET":
                    return LibraryType.ESheet;

                case "CSHEET":
                    return LibraryType.CSheet;

                // For example, ToLibraryType(LibraryObjectType.Front) gives Front, but
                // ToLibraryType(ToStringType(LibraryObjectType.Front)) gives FrontLib. Results
                // reached by the two paths must not be compared with == without allowing for this.
                case "FRONT":
                    return LibraryType.FrontLib;

                case "GRID":
                    return LibraryType.Grid;

                case "PANEL":
                    return LibraryType.PanelLib;

                case "SURFACE":
                    return LibraryType.Surface;

                case "WALL":
                    return LibraryType.Wall;

                case "REGION":
                    return LibraryType.Region;

                case "BGR":
                    return LibraryType.Bgr;
                case "BGR_CODE":
                    return LibraryType.BgrCode;

                case "ELEM":
                    return LibraryType.Elem;
                case "PIPE":
                    return LibraryType.Pipe;

                case "STAIR":
                    return LibraryType.Stair;

                case "HOLE":
                    return LibraryType.Hole;

                case "RASTER":
                    return LibraryType.RasterLib;

                case "JOIN":
                    return LibraryType.JoinLib;

                case "TJOIN":
                    return LibraryType.TJoinLib;

                case "EDGE":
                    return LibraryType.Edge;

                case "SHELL":
                    return LibraryType.Shell;

                default:
                    return LibraryType.Unknown;
            }
        }


        /// <summary>
        /// Leader types that Matches treats as equal to one another. Cssym, Pos, Order and TagLdr
        /// are not in this set, so each of them only matches itself.
        /// </summary>
        private static readonly HashSet<LibraryObjectType> _InterchangeableLeaderTypes = new HashSet<LibraryObjectType>
        {
            LibraryObjectType.Ldr,
            LibraryObjectType.BarSplice,
            LibraryObjectType.GridLdr,
            LibraryObjectType.GridOutl,
            LibraryObjectType.FrontPanel,
            LibraryObjectType.BarLdr,
            LibraryObjectType.SheetUnfold,
            LibraryObjectType.BuildLdr,
            LibraryObjectType.FrontLdr,
            LibraryObjectType.PanelLdr
        };

        /// <summary>
        /// A type is editable unless it is one of the listed types, or its text key appears in the
        /// half or piece type lists returned by Main.
        /// </summary>
        public static bool IsEditable(LibraryObjectType objectType)
        {
            // Only these four types are decided without asking Main. Every other type goes on to
            // the key lookup and the two list checks below.
            switch (objectType)
            {
                // None is rejected here before ToStringType is reached, because ToStringType
                // throws for it.
                case LibraryObjectType.None: return false;
                // Pipe, Drill and Shell are refused by type alone, whatever the Main lists hold.
                case LibraryObjectType.Pipe: return false;
                case LibraryObjectType.Drill: return false;
                case LibraryObjectType.Shell: return false;
            }

            // ToStringType throws for any type without a key, so this needs a type it knows.
            var stringType = ToStringType(objectType);
            // The comparison uses the object key, not the category key. For example, Sheet is
            // tested as "BLECH" and not as "HALF", so the lists from Main must hold object-level
            // keys for a type to be excluded.
            if (Cpl_Net.Main.objHalfTypes().Contains(stringType)) return false;
            // This runs only when the half list did not contain the key; a hit in either list
            // makes the type non-editable.
            if (Cpl_Net.Main.objPieceTypes().Contains(stringType)) return false;
            // Reached, for example, for Bar when "BAR" is in neither list.
            return true;

        }

        /// <summary>
        /// Symmetric check: true for equal types or for two members of the interchangeable set. For
        /// example, BarLdr and GridOutl match, but BarLdr and Pos do not.
        /// </summary>
        public static bool Matches(LibraryObjectType first, LibraryObjectType second)
        {
            // Both types must be in the set. If only one is, the check falls to plain equality, so
            // Ldr and Cssym give false even though both map to the Leader category.
            if (_InterchangeableLeaderTypes.Contains(first) && _InterchangeableLeaderTypes.Contains(second)) return true;
            // This also covers every non-leader type and None, so Matches(None, None) is true, as
            // is Matches(Bar, Bar).
            return first == second;
        }

        /// <summary>
        /// Maps a leader subtype key to an object type. These keys mostly lack the _LDR suffix that
        /// ToObjectType expects, such as "BAR" or "TAG". All grouped keys collapse to Ldr, and
        /// unknown keys give None.
        /// </summary>
        public static LibraryObjectType LeaderSubTypeToObjectType(string subType)
        {
            // Keys must match exactly, and null falls out of the switch to None. The long keys
            // "BAR_SPLICE", "FRONT_PANEL", "GRID_OUTL" and "SHEET_UNFOLD" are accepted here
            // alongside the short ones.
            switch (subType)
            {
                // This path yields only plain Ldr, even though ToObjectType and ToStringType keep
                // BarLdr or GridLdr apart. For example, "GRID" -> Ldr, and ToStringType then gives
                // "LDR". Every type these keys describe is in _InterchangeableLeaderTypes, so
                // Matches still treats the Ldr result as equal to BarLdr or GridLdr.
                case "BAR":
                case "BAR_SPLICE":
                case "BUILD":
                case "FRONT":
                case "FRONT_PANEL":
                case "GRID":
                case "GRID_OUTL":
                case "PANEL":
                case "SHEET_UNFOLD":
                case "LDR":
                    return LibraryObjectType.Ldr;
                case "CSSYM":
                    return LibraryObjectType.Cssym;
                case "POS":
                    return LibraryObjectType.Pos;
                case "ORDER":
                    return LibraryObjectType.Order;
                // The short "TAG" key gives TagLdr, whose key from ToStringType is "TAG_LDR", so
                // this type's short and long keys differ.
                case "TAG":
                    return LibraryObjectType.TagLdr;

            }

            // None makes ToStringType(LibraryObjectType) throw and makes IsEditable return false,
            // so callers should check for it before converting further.
            return LibraryObjectType.None;
        }

        /// <summary>
        /// Maps a category to its text key. The plain and Lib variants of Front, Panel, Raster,
        /// Join and TJoin give the same key. Because of that, mapping back through
        /// ToLibraryType(string) returns the Lib variant.
        /// </summary>
        public static string ToStringType(LibraryType libType)
        {
            // Apart from the plain Front, Panel, Raster, Join and TJoin, every category listed
            // here survives a round trip: ToLibraryType(ToStringType(x)) gives x back. For
            // example, Half -> "HALF" -> Half, and Leader -> "LEADER" -> Leader.
            switch (libType)
            {
                case LibraryType.Bar:
                    return "BAR";

                case LibraryType.Banister:
                    return "BANISTER";

                case LibraryType.ESheet:
                    return "ESHEET";

                case LibraryType.CSheet:
                    return "CSHEET";

                case LibraryType.Front:
                    return "FRONT";

                case LibraryType.FrontLib:
                    return "FRONT";

                case LibraryType.Grid:
                    return "GRID";

                // HALF, WORK and LEADER are category keys only; ToObjectType does not know them
                // and returns None for each.
                case LibraryType.Half:
                    return "HALF";

                case LibraryType.Panel:
                    return "PANEL";

                case LibraryType.PanelLib:
                    return "PANEL";

                // SCORD, by contrast, works as both a category key and an object key, because
                // Scord is its own category.
                case LibraryType.Scord:
                    return "SCORD";

                case LibraryType.Surface:
                    return "SURFACE";

                case LibraryType.Wall:
                    return "WALL";

                case LibraryType.Work:
                    return "WORK";

                case LibraryType.Region:
                    return "REGION";

                case LibraryType.Bgr:
                    return "BGR";
                case LibraryType.BgrCode:
                    return "BGR_CODE";

                case LibraryType.Elem:
                    return "ELEM";
                case LibraryType.Pipe:
                    return "PIPE";
                case LibraryType.Leader:
                    return "LEADER";

                case LibraryType.Stair:
                    return "STAIR";

                case LibraryType.Hole:
                    return "HOLE";

                case LibraryType.Raster:
                    return "RASTER";

                case LibraryType.RasterLib:
                    return "RASTER";

                case LibraryType.Join:
                    return "JOIN";

                case LibraryType.JoinLib:
                    return "JOIN";

                case LibraryType.TJoin:
                    return "TJOIN";

                case LibraryType.TJoinLib:
                    return "TJOIN";

                case LibraryType.Edge:
                    return "EDGE";

                case LibraryType.Shell:
                    return "SHELL";

                // Unknown and any other unlisted category have no key and throw here.
                default: throw new NotImplementedException();
            }
        }


        /// <summary>
        /// Maps a text key to an object type using an exact match. PIECE is an alias for SCORD. The
        /// listed leader keys all collapse to Ldr, so ToStringType(ToObjectType("BAR_LDR")) gives
        /// "LDR". Unknown keys give None.
        /// </summary>
        public static LibraryObjectType ToObjectType(string objectType)
        {
            // Matching is exact and case-sensitive, and a null key falls to None.
            switch (objectType)
            {
                case "BAR":
                    return LibraryObjectType.Bar;

                case "BANISTER":
                    return LibraryObjectType.Banister;

                case "ESHEET":
                    return LibraryObjectType.ESheet;

                case "CSHEET":
                    return LibraryObjectType.CSheet;

                // Here FRONT, PANEL, RASTER, JOIN and TJOIN give the plain object types, while
                // ToLibraryType(string) gives the Lib categories for the same keys.
                case "FRONT":
                    return LibraryObjectType.Front;

                case "GRID":
                    return LibraryObjectType.Grid;

                case "PANEL":
                    return LibraryObjectType.Panel;

                case "SURFACE":
                    return LibraryObjectType.Surface;

                case "WALL":
                    return LibraryObjectType.Wall;

                case "REGION":
                    return LibraryObjectType.Region;

                case "BGR":
                    return LibraryObjectType.Bgr;
                case "BGR_CODE":
                    return LibraryObjectType.BgrCode;

                case "ELEM":
                    return LibraryObjectType.Elem;
                case "PIPE":
                    return LibraryObjectType.Pipe;

                case "STAIR":
                    return LibraryObjectType.Stair;

                case "HOLE":
                    return LibraryObjectType.Hole;

                case "RASTER":
                    return LibraryObjectType.Raster;

                case "JOIN":
                    return LibraryObjectType.Join;

                case "TJOIN":
                    return LibraryObjectType.TJoin;

                case "EDGE":
                    return LibraryObjectType.Edge;

                case "SHELL":
                    return LibraryObjectType.Shell;

                // The material keys differ from the enum names. ToStringType(LibraryObjectType)
                // gives the same keys back, so these eleven round-trip exactly between key and
                // type.
                case "BLECH":
                    return LibraryObjectType.Sheet;

                case "FOLIE":
                    return LibraryObjectType.Membrane;

                case "SILIKON":
                    return LibraryObjectType.Seal;

                case "KLOTZ":
                    return LibraryObjectType.Spacer;

                case "DICHT":
                    return LibraryObjectType.Gasket;

                case "HLBZ":
                    return LibraryObjectType.SemifinishedProduct;

                case "DM":
                    return LibraryObjectType.Insulation;

                case "DIN":
                    return LibraryObjectType.Din;

                case "FSHEET":
                    return LibraryObjectType.FSheet;

                case "WELD_CS":
                    return LibraryObjectType.Weld;

                case "SEALTAPE":
                    return LibraryObjectType.Sealtape;

                case "DRILL":
                    return LibraryObjectType.Drill;

                case "EXTR":
                    return LibraryObjectType.Extr;

                // PIECE gives Scord, but Scord converts back to "SCORD", so the PIECE spelling
                // does not survive a round trip.
                case "SCORD":
                case "PIECE":
                    return LibraryObjectType.Scord;
                // ToStringType produces these keys for separate types, yet all of them come back
                // as Ldr. For example, "PANEL_LDR" -> Ldr -> "LDR", so the specific leader type is
                // lost.
                case "BAR_LDR":
                case "BAR_SPLICE":
                case "BUILD_LDR":
                case "FRONT_LDR":
                case "FRONT_PANEL":
                case "GRID_LDR":
                case "GRID_OUTL":
                case "PANEL_LDR":
                case "SHEET_UNFOLD":
                case "LDR":
                    return LibraryObjectType.Ldr;
                case "CSSYM":
                    return LibraryObjectType.Cssym;
                case "POS":
                    return LibraryObjectType.Pos;
                case "ORDER":
                    return LibraryObjectType.Order;
                // TAG_LDR is the one long leader key kept apart from Ldr, matching the key
                // ToStringType gives TagLdr.
                case "TAG_LDR":
                    return LibraryObjectType.TagLdr;

                default:
                    return LibraryObjectType.None;
            }
        }

        /// <summary>
        /// Gives each listed object type its text key; the material types use keys that differ from
        /// their enum names. None and any unlisted type throw.
        /// </summary>
        public static string ToStringType(this LibraryObjectType objectType)
        {
            // Every listed type gets its own distinct key, so a key produced here names exactly
            // one type. The detail is lost only on the way back, where ToObjectType folds the long
            // leader keys into Ldr.
            switch (objectType)
            {
                case LibraryObjectType.Bar:
                    return "BAR";

                case LibraryObjectType.Banister:
                    return "BANISTER";

                case LibraryObjectType.ESheet:
                    return "ESHEET";

                case LibraryObjectType.CSheet:
                    return "CSHEET";

                case LibraryObjectType.Front:
                    return "FRONT";

                case LibraryObjectType.Grid:
                    return "GRID";

                case LibraryObjectType.Panel:
                    return "PANEL";

                case LibraryObjectType.Surface:
                    return "SURFACE";

                case LibraryObjectType.Wall:
                    return "WALL";

                case LibraryObjectType.Region:
                    return "REGION";

                case LibraryObjectType.Bgr:
                    return "BGR";
                case LibraryObjectType.BgrCode:
                    return "BGR_CODE";

                case LibraryObjectType.Elem:
                    return "ELEM";
                case LibraryObjectType.Pipe:
                    return "PIPE";

                case LibraryObjectType.Stair:
                    return "STAIR";

                case LibraryObjectType.Hole:
                    return "HOLE";

                case LibraryObjectType.Raster:
                    return "RASTER";

                case LibraryObjectType.Join:
                    return "JOIN";

                case LibraryObjectType.TJoin:
                    return "TJOIN";

                case LibraryObjectType.Edge:
                    return "EDGE";

                case LibraryObjectType.Shell:
                    return "SHELL";

                case LibraryObjectType.Sheet:
                    return "BLECH";

                case LibraryObjectType.Membrane:
                    return "FOLIE";

                case LibraryObjectType.Seal:
                    return "SILIKON";

                case LibraryObjectType.Spacer:
                    return "KLOTZ";

                case LibraryObjectType.Gasket:
                    return "DICHT";

                case LibraryObjectType.SemifinishedProduct:
                    return "HLBZ";

                case LibraryObjectType.Insulation:
                    return "DM";

                case LibraryObjectType.Din:
                    return "DIN";

                case LibraryObjectType.FSheet:
                    return "FSHEET";

                case LibraryObjectType.Weld:
                    return "WELD_CS";

                case LibraryObjectType.Sealtape:
                    return "SEALTAPE";

                case LibraryObjectType.Drill:
                    return "DRILL";

                case LibraryObjectType.Extr:
                    return "EXTR";

                case LibraryObjectType.Scord:
                    return "SCORD";
                // Each leader type keeps its own key here, unlike ToObjectType and
                // LeaderSubTypeToObjectType, which fold them into Ldr.
                case LibraryObjectType.BarLdr:
                    return "BAR_LDR";
                case LibraryObjectType.BarSplice:
                    return "BAR_SPLICE";
                case LibraryObjectType.BuildLdr:
                    return "BUILD_LDR";
                case LibraryObjectType.FrontLdr:
                    return "FRONT_LDR";
                case LibraryObjectType.FrontPanel:
                    return "FRONT_PANEL";
                case LibraryObjectType.GridLdr:
                    return "GRID_LDR";
                case LibraryObjectType.GridOutl:
                    return "GRID_OUTL";
                case LibraryObjectType.PanelLdr:
                    return "PANEL_LDR";
                case LibraryObjectType.SheetUnfold:
                    return "SHEET_UNFOLD";
                case LibraryObjectType.Ldr:
                    return "LDR";
                case LibraryObjectType.Cssym:
                    return "CSSYM";
                case LibraryObjectType.Pos:
                    return "POS";
                case LibraryObjectType.Order:
                    return "ORDER";
                case LibraryObjectType.TagLdr:
                    return "TAG_LDR";

                // None throws here, which is why IsEditable filters it out first. Because this is
                // an extension method, calls written as objectType.ToStringType() also reach this
                // throw.
                default:
                    throw new NotImplementedException("unknown object type");
            }
        }


        /// <summary>
        /// Gives the category key for an object type, for example Sheet -&gt; Half -&gt; "HALF". It
        /// throws for types that map to Unknown, since ToStringType has no key for Unknown.
        /// </summary>
        public static string ToLibraryStringType(LibraryObjectType objectType)
        {
            // The object type's own key is dropped. For example, Drill gives "WORK", and both Ldr
            // and Pos give "LEADER".
            return ToStringType(ToLibraryType(objectType));
        }


        /// <summary>
        /// Pairs each object type with a message holding a text id and a default text. Not every
        /// type has an entry.
        /// </summary>
        private static readonly Dictionary<LibraryObjectType, Message> _DisplayNames = new Dictionary<LibraryObjectType, Message>
        {
            {LibraryObjectType.Bar, new Message("CPL_LIB_001", "Stab")},
            {LibraryObjectType.Panel, new Message("CPL_LIB_002", "Fuellung")},
            {LibraryObjectType.Hole, new Message("CPL_LIB_004", "Bearbeitung")},
            {LibraryObjectType.ESheet, new Message("CPL_LIB_005", "Blech")},
            {LibraryObjectType.CSheet, new Message("CPL_LIB_34", "Blechschnitt Projektionen")},
            {LibraryObjectType.Bgr, new Message("CPL_LIB_007", "Baugruppe")},
            {LibraryObjectType.BgrCode, new Message("ATH_LIB_010", "Variantendefinition")},
            {LibraryObjectType.Region, new Message("CPL_LIB_008", "Freies Halbzeug")},
            {LibraryObjectType.Raster, new Message("CPL_LIB_010", "Lineare Verteilung")},
            {LibraryObjectType.Wall, new Message("CPL_LIB_015", "Wandanschluss")},
            {LibraryObjectType.Join, new Message("CPL_LIB_016", "Stabverbindung")},
            {LibraryObjectType.Surface, new Message("CPL176", "Oberflaeche")},
            {LibraryObjectType.Grid, new Message("CPL178", "Rasterplan")},
            {LibraryObjectType.Stair, new Message("CPL186", "Treppe")},
            {LibraryObjectType.Edge, new Message("CPL187", "Kantungsliste")},
            {LibraryObjectType.Pipe, new Message("ATH_MAT052", "Rohrleitungselement")},
            {LibraryObjectType.Front, new Message("CPL188", "Fassadenansicht")},
            {LibraryObjectType.Elem, new Message("ATH_BIM_047", "Element")},
            {LibraryObjectType.Banister, new Message("ATH_OBJ_158", "Staketenteilung")},
            {LibraryObjectType.TJoin, new Message("ATH_BGR_135", "T-Verbinder")},
            {LibraryObjectType.Shell, new Message("ATH_LIB_034","Wandschale") },
            {LibraryObjectType.Scord, new Message("CPL_LIB_003", "Verschraubung")},
            {LibraryObjectType.Sheet, new Message("HZ134", "Blech")},
            {LibraryObjectType.Membrane, new Message("HZ021", "Folie")},
            {LibraryObjectType.Seal, new Message("HZ011", "Versiegelung")},
            {LibraryObjectType.Spacer, new Message("HZ015", "Klotz")},
            {LibraryObjectType.Gasket, new Message("HZ016", "Flachdichtung")},
            {LibraryObjectType.SemifinishedProduct, new Message("HZ042", "Halbzeug")},
            {LibraryObjectType.Insulation, new Message("DAEM014", "Dämmung")},
            {LibraryObjectType.Din, new Message("NRM1001", "Normteil")},
            {LibraryObjectType.FSheet, new Message("ATH_MAT053", "Formblech")},
            {LibraryObjectType.Weld, new Message("ATH_WELD_001", "Schweissnahtquerschnitt")},
            {LibraryObjectType.Sealtape, new Message("ATH_OBJ_219", "Dichtschnur")},
            {LibraryObjectType.Extr, new Message("ATH_EXTR_001", "Extrusion")},
            {LibraryObjectType.Drill, new Message("ATH_MAT023", "Bohrung")},
            {LibraryObjectType.Ldr, new Message("ATH_LIB_035", "Beschriftung")},
            {LibraryObjectType.Cssym, new Message("ATH_MAT_083", "Schnittsymbol")},
            {LibraryObjectType.PanelLdr, new Message("ATH_DIM_290","Beschriftung Füllung") },
            {LibraryObjectType.BarLdr, new Message("ATH_DIM_292", "Beschriftung Stab")},
            {LibraryObjectType.BarSplice, new Message("ATH_DIM_294", "Beschriftung Stabstoß")},
            {LibraryObjectType.FrontPanel, new Message("ATH_DIM_290", "Beschriftung Füllung")},
            {LibraryObjectType.Pos, new Message("ATH_DIM_296", "Positionssymbol")},
            {LibraryObjectType.Order, new Message("ATH_DIM_508", "Artikelbeschriftung")},
            {LibraryObjectType.GridLdr, new Message("ATH_DIM_298", "Beschriftung Rasterplatte")},
            {LibraryObjectType.GridOutl, new Message("ATH_DIM_301", "Beschriftung Raster Konturen")},
            {LibraryObjectType.SheetUnfold, new Message("ATH_DIM_460", "Legende Abwicklung")},
            {LibraryObjectType.BuildLdr, new Message("ATH_DIM_462", "Beschriftung Auftrag")},
            {LibraryObjectType.FrontLdr, new Message("ATH_BIM_051", "Beschriftung Einsatzelement")},
            {LibraryObjectType.TagLdr, new Message("ATH_DIM_466", "Beschriftung Tagging")},
        };


        /// <summary>
        /// Returns an empty string for types that have no entry. The return relies on Message
        /// converting to string.
        /// </summary>
        public static string GetDisplayName(LibraryObjectType libraryObjectType)
        {
            // Of the shown object types, each one ToStringType(LibraryObjectType) accepts has an
            // entry, so None is the shown type that reaches the empty result; a missing entry
            // never throws. PanelLdr and FrontPanel share the same text id and default text, so
            // both give the same name.
            if (_DisplayNames.TryGetValue(libraryObjectType, out var m)) return m;
            return string.Empty;
        }

        /// <summary>
        /// Stores the numeric code under the OWRITE key. Undefined stores null.
        /// </summary>
        public static void SetOwrite(OWrite owrite)
        {
            // The conversion runs before the config write, so an OWrite value outside the named
            // members throws from ToObject and nothing is stored.
            var obj = ToObject(owrite);
            // This class writes under _KeyOWrite but has no method that reads the value back, so
            // any reader must use the same 0 to 3 codes and allow for null.
            Main.cfgSet(_KeyOWrite, obj);
        }

        /// <summary>
        /// Fixed codes 0 to 3. Changing them changes the meaning of settings that are already
        /// stored.
        /// </summary>
        private static object ToObject(OWrite owrite)
        {
            // The returned ints are boxed as object, so, for example, OWrite.All is stored as a
            // boxed 2.
            switch (owrite)
            {
                case OWrite.No: return 0;
                case OWrite.Yes: return 1;
                case OWrite.All: return 2;
                case OWrite.None: return 3;
                // Undefined is the only member that gives null, and SetOwrite passes that null
                // straight to cfgSet.
                case OWrite.Undefined: return null;
                // Any value outside the five named members, such as an integer cast to OWrite,
                // ends here with a plain Exception rather than a code.
                default: throw new Exception("unknwown owrite value");
            }
        }
    }
}
