/*
 * Builds a nested table of stair end styles and their editable parameters. cpl_stair_styles fills
 * a fresh DataItem through set calls. Each key is an object array that CplArray.Append makes from
 * a five-part prefix and a suffix. The prefix gives style, beam kind, variant, end (DEPART or
 * ARRIVE) and what that end meets (WALL, LANDING or PLATFORM). The suffix is either LABEL, the
 * caption of that combination, or PARM followed by a parameter name and one of its attributes.
 * Every caption and parameter label comes from Main.msgGet, called with a message key and a German
 * text, and the method keeps no fields of its own.
 */
namespace QuavaNorSharp.Dialoge
{
    using QuavaNorSharp.Basics;
    using Cpl_Net;
    using System.Runtime.CompilerServices;

    public partial class StairDlg : CplForm
    {
        /// <summary>
        /// Returns a new DataItem that holds every style combination set below. The method is
        /// static and uses no instance member, so callers can read the table without a StairDlg
        /// instance. Each call repeats all set calls and all Main.msgGet lookups, so captions
        /// reflect what msgGet returns at that moment, and every DEFAULT_PATH array is created
        /// anew. No key is set twice anywhere in the method, so the result does not depend on what
        /// a second set on the same key would do.
        /// </summary>
        public static DataItem cpl_stair_styles()
        {
            // All entries go into this one item. Nothing is read back from it before it is
            // returned, so the set calls below only accumulate.
            DataItem item = new DataItem();
            object[] args = new object[0];
            // Each block assigns a fresh five-element prefix to args and then appends suffixes to
            // it. Every element is a string, including the variant slot. STRING and LADDER use the
            // text "0" rather than the number 0, while GIRDER uses LIN, TRAV or STEP. A lookup
            // must rebuild the same path: for example, STYLE_01, STRING, "0", DEPART, WALL, PARM,
            // DTOP, VALUE yields the text FROMSTRING.
            args = new object[] { "STYLE_01", "STRING", "0", "DEPART", "WALL" };
            // Every combination gets a LABEL entry, set before any of its PARM entries.
            // Combinations that meet a LANDING have only this caption and no parameters.
            item.set(CplArray.Append(args, new object[] { "LABEL" }), Main.msgGet("ATH_CS_STAIR_029", "Standard"));
            // A numeric parameter is a group of attributes under PARM and its name: TILE, TYPE
            // "F", VALID, DEC, LABEL and VALUE. Where VALUE is the text FROMSTRING, the group also
            // has TOGGLE plus either DEFAULT_PATH or DEFAULT. Here DTOP sits on tile parm1. Float
            // tiles are assigned per combination, starting at parm1 in the order the parameters
            // are set.
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "TILE" }), "parm1");
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "TYPE" }), "F");
            // VALID and DEC are stored as boxed int values, not doubles, so a reader must unbox
            // them as int; unboxing a boxed int as double throws. Across the table DEC is always
            // 1, while VALID is either 5 or 1 depending on parameter and combination.
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "VALID" }), 5);
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "DEC" }), 1);
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "LABEL" }), Main.msgGet("ATH_CS_STAIR_014", "Abstand von Stufe"));
            // FROMSTRING marks the parameters that also carry a TOGGLE caption and a DEFAULT_PATH
            // or DEFAULT entry, and every FROMSTRING parameter in the table has both. Parameters
            // whose VALUE is the double 0.0, namely DBOT and DX, have neither.
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "VALUE" }), "FROMSTRING");
            // The TOGGLE caption is one of two texts in the whole table: ATH_CS_STAIR_033 "von
            // Wange" or ATH_CS_STAIR_034 "Variabel". Which one a parameter gets varies by
            // combination. DTOP has "von Wange" under STYLE_01 and STYLE_03 but "Variabel" under
            // STYLE_02.
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "TOGGLE" }), Main.msgGet("ATH_CS_STAIR_033", "von Wange"));
            // DEFAULT_PATH is a four-element string array FLIGHT, BEAM, STRING, TOP. L_BOT
            // parameters end the array in BOT instead, and every other DEFAULT_PATH in the table
            // ends in TOP. Each set call builds its own array, so no two combinations share an
            // array instance.
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "DEFAULT_PATH" }), new string[] { "FLIGHT", "BEAM", "STRING", "TOP" });
            // Toggle parameters use a shorter group: TILE, TYPE "TOGGLE", LABEL and an int VALUE
            // of 1, which every toggle in the table starts with. Toggle tiles are numbered per
            // combination from toggle10 upward, in the order the toggles are set. So the same
            // toggle can land on different tiles: IS_WALL is toggle11 in STRING blocks but
            // toggle10 under LADDER ARRIVE WALL.
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "TILE" }), "toggle10");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "TYPE" }), "TOGGLE");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "LABEL" }), Main.msgGet("ATH_CS_STAIR_021", "Aufbau Fussboden"));
            // This VALUE is the int 1, not a bool or a double. A reader that unboxes VALUE must
            // therefore check its runtime type, since across the table it is a string
            // (FROMSTRING), a double (0.0) or an int (1).
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "VALUE" }), 1);
            // The landing end of STRING in STYLE_01 has only its caption. Looking up PARM under
            // this prefix finds no entries.
            args = new object[] { "STYLE_01", "STRING", "0", "DEPART", "LANDING" };
            item.set(CplArray.Append(args, new object[] { "LABEL" }), Main.msgGet("ATH_CS_STAIR_029", "Standard"));
            // The platform departure is the fullest STRING departure of STYLE_01. It has three
            // numeric parameters on parm1 to parm3 and three toggles on toggle10 to toggle12, and
            // each tile is used once.
            args = new object[] { "STYLE_01", "STRING", "0", "DEPART", "PLATFORM" };
            item.set(CplArray.Append(args, new object[] { "LABEL" }), Main.msgGet("ATH_CS_STAIR_029", "Standard"));
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "TILE" }), "parm1");
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "TYPE" }), "F");
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "VALID" }), 5);
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "DEC" }), 1);
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "LABEL" }), Main.msgGet("ATH_CS_STAIR_014", "Abstand von Stufe"));
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "VALUE" }), "FROMSTRING");
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "TOGGLE" }), Main.msgGet("ATH_CS_STAIR_033", "von Wange"));
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "DEFAULT_PATH" }), new string[] { "FLIGHT", "BEAM", "STRING", "TOP" });
            // DBOT takes the next float tile, parm2, with VALID 5. Its VALUE is a fixed double 0.0
            // instead of FROMSTRING, so it gets no TOGGLE and no DEFAULT_PATH.
            item.set(CplArray.Append(args, new object[] { "PARM", "DBOT", "TILE" }), "parm2");
            item.set(CplArray.Append(args, new object[] { "PARM", "DBOT", "TYPE" }), "F");
            item.set(CplArray.Append(args, new object[] { "PARM", "DBOT", "VALID" }), 5);
            item.set(CplArray.Append(args, new object[] { "PARM", "DBOT", "DEC" }), 1);
            item.set(CplArray.Append(args, new object[] { "PARM", "DBOT", "LABEL" }), Main.msgGet("ATH_CS_STAIR_015", "Abstand von Podest"));
            item.set(CplArray.Append(args, new object[] { "PARM", "DBOT", "VALUE" }), 0.0);
            // DCEIL is the only parameter with VALID 1 in this combination. It is also the only
            // FROMSTRING parameter in the table whose extra entry is DEFAULT rather than
            // DEFAULT_PATH. Code that expects DEFAULT_PATH on every FROMSTRING parameter will find
            // none here.
            item.set(CplArray.Append(args, new object[] { "PARM", "DCEIL", "TILE" }), "parm3");
            item.set(CplArray.Append(args, new object[] { "PARM", "DCEIL", "TYPE" }), "F");
            item.set(CplArray.Append(args, new object[] { "PARM", "DCEIL", "VALID" }), 1);
            item.set(CplArray.Append(args, new object[] { "PARM", "DCEIL", "DEC" }), 1);
            item.set(CplArray.Append(args, new object[] { "PARM", "DCEIL", "LABEL" }), Main.msgGet("ATH_CS_STAIR_016", "Abstand von Decke"));
            item.set(CplArray.Append(args, new object[] { "PARM", "DCEIL", "VALUE" }), "FROMSTRING");
            item.set(CplArray.Append(args, new object[] { "PARM", "DCEIL", "TOGGLE" }), Main.msgGet("ATH_CS_STAIR_034", "Variabel"));
            // DEFAULT holds the double 0.0, stored directly rather than as a path array, so its
            // value type differs from DEFAULT_PATH on the other FROMSTRING parameters.
            item.set(CplArray.Append(args, new object[] { "PARM", "DCEIL", "DEFAULT" }), 0.0);
            // The three toggles follow in floor, wall, ceiling order on toggle10, toggle11 and
            // toggle12.
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "TILE" }), "toggle10");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "TYPE" }), "TOGGLE");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "LABEL" }), Main.msgGet("ATH_CS_STAIR_021", "Aufbau Fussboden"));
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "VALUE" }), 1);
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "TILE" }), "toggle11");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "TYPE" }), "TOGGLE");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "LABEL" }), Main.msgGet("ATH_CS_STAIR_022", "Aufbau Wand"));
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "VALUE" }), 1);
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_CEIL", "TILE" }), "toggle12");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_CEIL", "TYPE" }), "TOGGLE");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_CEIL", "LABEL" }), Main.msgGet("ATH_CS_STAIR_023", "Aufbau Decke"));
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_CEIL", "VALUE" }), 1);
            // The wall arrival of STRING in STYLE_01 has three numeric parameters, DTOP, L_TOP and
            // DBOT on parm1 to parm3. It has only the floor and wall toggles; IS_CEIL is not set
            // for it.
            args = new object[] { "STYLE_01", "STRING", "0", "ARRIVE", "WALL" };
            item.set(CplArray.Append(args, new object[] { "LABEL" }), Main.msgGet("ATH_CS_STAIR_029", "Standard"));
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "TILE" }), "parm1");
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "TYPE" }), "F");
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "VALID" }), 5);
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "DEC" }), 1);
            // The DTOP attributes match the departure blocks except the label key, which changes
            // to ATH_CS_STAIR_017. So DTOP gets a different caption at the arrival end.
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "LABEL" }), Main.msgGet("ATH_CS_STAIR_017", "Abstand zu Austritt"));
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "VALUE" }), "FROMSTRING");
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "TOGGLE" }), Main.msgGet("ATH_CS_STAIR_033", "von Wange"));
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "DEFAULT_PATH" }), new string[] { "FLIGHT", "BEAM", "STRING", "TOP" });
            // L_TOP mirrors DTOP: tile parm2, VALID 5, FROMSTRING with "von Wange", and a
            // DEFAULT_PATH ending in TOP.
            item.set(CplArray.Append(args, new object[] { "PARM", "L_TOP", "TILE" }), "parm2");
            item.set(CplArray.Append(args, new object[] { "PARM", "L_TOP", "TYPE" }), "F");
            item.set(CplArray.Append(args, new object[] { "PARM", "L_TOP", "VALID" }), 5);
            item.set(CplArray.Append(args, new object[] { "PARM", "L_TOP", "DEC" }), 1);
            item.set(CplArray.Append(args, new object[] { "PARM", "L_TOP", "LABEL" }), Main.msgGet("ATH_CS_STAIR_035", "Wangenhöhe"));
            item.set(CplArray.Append(args, new object[] { "PARM", "L_TOP", "VALUE" }), "FROMSTRING");
            item.set(CplArray.Append(args, new object[] { "PARM", "L_TOP", "TOGGLE" }), Main.msgGet("ATH_CS_STAIR_033", "von Wange"));
            item.set(CplArray.Append(args, new object[] { "PARM", "L_TOP", "DEFAULT_PATH" }), new string[] { "FLIGHT", "BEAM", "STRING", "TOP" });
            // DBOT here is the fixed 0.0 parameter on parm3. It is labelled through
            // ATH_CS_STAIR_018 rather than the ATH_CS_STAIR_015 used for DBOT at the platform
            // departure, so one parameter name carries different captions per combination.
            item.set(CplArray.Append(args, new object[] { "PARM", "DBOT", "TILE" }), "parm3");
            item.set(CplArray.Append(args, new object[] { "PARM", "DBOT", "TYPE" }), "F");
            item.set(CplArray.Append(args, new object[] { "PARM", "DBOT", "VALID" }), 5);
            item.set(CplArray.Append(args, new object[] { "PARM", "DBOT", "DEC" }), 1);
            item.set(CplArray.Append(args, new object[] { "PARM", "DBOT", "LABEL" }), Main.msgGet("ATH_CS_STAIR_018", "Abstand zur Wand"));
            item.set(CplArray.Append(args, new object[] { "PARM", "DBOT", "VALUE" }), 0.0);
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "TILE" }), "toggle10");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "TYPE" }), "TOGGLE");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "LABEL" }), Main.msgGet("ATH_CS_STAIR_021", "Aufbau Fussboden"));
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "VALUE" }), 1);
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "TILE" }), "toggle11");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "TYPE" }), "TOGGLE");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "LABEL" }), Main.msgGet("ATH_CS_STAIR_022", "Aufbau Wand"));
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "VALUE" }), 1);
            // The landing arrival has a caption only, like the landing departure.
            args = new object[] { "STYLE_01", "STRING", "0", "ARRIVE", "LANDING" };
            item.set(CplArray.Append(args, new object[] { "LABEL" }), Main.msgGet("ATH_CS_STAIR_029", "Standard"));
            // This is the only STYLE_01 STRING combination captioned with ATH_CS_STAIR_024 instead
            // of ATH_CS_STAIR_029. All three of its numeric parameters use VALID 1, unlike the
            // VALID 5 that DTOP and L_TOP have at the wall arrival above.
            args = new object[] { "STYLE_01", "STRING", "0", "ARRIVE", "PLATFORM" };
            item.set(CplArray.Append(args, new object[] { "LABEL" }), Main.msgGet("ATH_CS_STAIR_024", "Geklinkt"));
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "TILE" }), "parm1");
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "TYPE" }), "F");
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "VALID" }), 1);
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "DEC" }), 1);
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "LABEL" }), Main.msgGet("ATH_CS_STAIR_017", "Abstand zu Austritt"));
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "VALUE" }), "FROMSTRING");
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "TOGGLE" }), Main.msgGet("ATH_CS_STAIR_033", "von Wange"));
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "DEFAULT_PATH" }), new string[] { "FLIGHT", "BEAM", "STRING", "TOP" });
            item.set(CplArray.Append(args, new object[] { "PARM", "L_TOP", "TILE" }), "parm2");
            item.set(CplArray.Append(args, new object[] { "PARM", "L_TOP", "TYPE" }), "F");
            item.set(CplArray.Append(args, new object[] { "PARM", "L_TOP", "VALID" }), 1);
            item.set(CplArray.Append(args, new object[] { "PARM", "L_TOP", "DEC" }), 1);
            item.set(CplArray.Append(args, new object[] { "PARM", "L_TOP", "LABEL" }), Main.msgGet("ATH_CS_STAIR_037", "Wangenhoehe ueber Podest"));
            item.set(CplArray.Append(args, new object[] { "PARM", "L_TOP", "VALUE" }), "FROMSTRING");
            item.set(CplArray.Append(args, new object[] { "PARM", "L_TOP", "TOGGLE" }), Main.msgGet("ATH_CS_STAIR_033", "von Wange"));
            item.set(CplArray.Append(args, new object[] { "PARM", "L_TOP", "DEFAULT_PATH" }), new string[] { "FLIGHT", "BEAM", "STRING", "TOP" });
            // L_BOT is the third FROMSTRING parameter, on parm3. Its DEFAULT_PATH ends in BOT
            // rather than TOP. This is the only STYLE_01 combination that sets L_BOT.
            item.set(CplArray.Append(args, new object[] { "PARM", "L_BOT", "TILE" }), "parm3");
            item.set(CplArray.Append(args, new object[] { "PARM", "L_BOT", "TYPE" }), "F");
            item.set(CplArray.Append(args, new object[] { "PARM", "L_BOT", "VALID" }), 1);
            item.set(CplArray.Append(args, new object[] { "PARM", "L_BOT", "DEC" }), 1);
            item.set(CplArray.Append(args, new object[] { "PARM", "L_BOT", "LABEL" }), Main.msgGet("ATH_CS_STAIR_038", "Tiefe unter Podest"));
            item.set(CplArray.Append(args, new object[] { "PARM", "L_BOT", "VALUE" }), "FROMSTRING");
            item.set(CplArray.Append(args, new object[] { "PARM", "L_BOT", "TOGGLE" }), Main.msgGet("ATH_CS_STAIR_033", "von Wange"));
            item.set(CplArray.Append(args, new object[] { "PARM", "L_BOT", "DEFAULT_PATH" }), new string[] { "FLIGHT", "BEAM", "STRING", "BOT" });
            // All three toggles appear again, in floor, wall, ceiling order on toggle10 to
            // toggle12.
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "TILE" }), "toggle10");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "TYPE" }), "TOGGLE");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "LABEL" }), Main.msgGet("ATH_CS_STAIR_021", "Aufbau Fussboden"));
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "VALUE" }), 1);
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "TILE" }), "toggle11");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "TYPE" }), "TOGGLE");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "LABEL" }), Main.msgGet("ATH_CS_STAIR_022", "Aufbau Wand"));
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "VALUE" }), 1);
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_CEIL", "TILE" }), "toggle12");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_CEIL", "TYPE" }), "TOGGLE");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_CEIL", "LABEL" }), Main.msgGet("ATH_CS_STAIR_023", "Aufbau Decke"));
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_CEIL", "VALUE" }), 1);
            // LADDER and GIRDER combinations carry no numeric parameters, only captions and
            // toggles. They list their ends in WALL, PLATFORM, LANDING order rather than the WALL,
            // LANDING, PLATFORM order of the STRING blocks. The wall departure has just the floor
            // toggle.
            args = new object[] { "STYLE_01", "LADDER", "0", "DEPART", "WALL" };
            item.set(CplArray.Append(args, new object[] { "LABEL" }), Main.msgGet("ATH_CS_STAIR_025", "Gestossen"));
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "TILE" }), "toggle10");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "TYPE" }), "TOGGLE");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "LABEL" }), Main.msgGet("ATH_CS_STAIR_021", "Aufbau Fussboden"));
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "VALUE" }), 1);
            // The platform departure adds IS_WALL on toggle11 after IS_FLOOR on toggle10. LADDER,
            // GIRDER LIN and GIRDER STEP departures all follow this pattern: the floor toggle at
            // the wall, floor plus wall at the platform.
            args = new object[] { "STYLE_01", "LADDER", "0", "DEPART", "PLATFORM" };
            item.set(CplArray.Append(args, new object[] { "LABEL" }), Main.msgGet("ATH_CS_STAIR_025", "Gestossen"));
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "TILE" }), "toggle10");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "TYPE" }), "TOGGLE");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "LABEL" }), Main.msgGet("ATH_CS_STAIR_021", "Aufbau Fussboden"));
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "VALUE" }), 1);
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "TILE" }), "toggle11");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "TYPE" }), "TOGGLE");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "LABEL" }), Main.msgGet("ATH_CS_STAIR_022", "Aufbau Wand"));
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "VALUE" }), 1);
            // LADDER landing ends are captioned through ATH_CS_STAIR_026, whereas all GIRDER
            // landing ends use ATH_CS_STAIR_029.
            args = new object[] { "STYLE_01", "LADDER", "0", "DEPART", "LANDING" };
            item.set(CplArray.Append(args, new object[] { "LABEL" }), Main.msgGet("ATH_CS_STAIR_026", "Gehrung"));
            // At the arrival end the toggles shift. A wall arrival has only IS_WALL, and it takes
            // toggle10 because it is the first toggle set in this combination.
            args = new object[] { "STYLE_01", "LADDER", "0", "ARRIVE", "WALL" };
            item.set(CplArray.Append(args, new object[] { "LABEL" }), Main.msgGet("ATH_CS_STAIR_025", "Gestossen"));
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "TILE" }), "toggle10");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "TYPE" }), "TOGGLE");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "LABEL" }), Main.msgGet("ATH_CS_STAIR_022", "Aufbau Wand"));
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "VALUE" }), 1);
            // The platform arrival has IS_WALL on toggle10, then IS_CEIL on toggle11. No LADDER or
            // GIRDER arrival sets a floor toggle.
            args = new object[] { "STYLE_01", "LADDER", "0", "ARRIVE", "PLATFORM" };
            item.set(CplArray.Append(args, new object[] { "LABEL" }), Main.msgGet("ATH_CS_STAIR_025", "Gestossen"));
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "TILE" }), "toggle10");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "TYPE" }), "TOGGLE");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "LABEL" }), Main.msgGet("ATH_CS_STAIR_022", "Aufbau Wand"));
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "VALUE" }), 1);
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_CEIL", "TILE" }), "toggle11");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_CEIL", "TYPE" }), "TOGGLE");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_CEIL", "LABEL" }), Main.msgGet("ATH_CS_STAIR_023", "Aufbau Decke"));
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_CEIL", "VALUE" }), 1);
            // The LADDER landing arrival has only its caption, the same one as the landing
            // departure.
            args = new object[] { "STYLE_01", "LADDER", "0", "ARRIVE", "LANDING" };
            item.set(CplArray.Append(args, new object[] { "LABEL" }), Main.msgGet("ATH_CS_STAIR_026", "Gehrung"));
            // GIRDER with variant LIN repeats the LADDER toggle layout exactly and differs only in
            // the landing captions.
            args = new object[] { "STYLE_01", "GIRDER", "LIN", "DEPART", "WALL" };
            item.set(CplArray.Append(args, new object[] { "LABEL" }), Main.msgGet("ATH_CS_STAIR_025", "Gestossen"));
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "TILE" }), "toggle10");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "TYPE" }), "TOGGLE");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "LABEL" }), Main.msgGet("ATH_CS_STAIR_021", "Aufbau Fussboden"));
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "VALUE" }), 1);
            args = new object[] { "STYLE_01", "GIRDER", "LIN", "DEPART", "PLATFORM" };
            item.set(CplArray.Append(args, new object[] { "LABEL" }), Main.msgGet("ATH_CS_STAIR_025", "Gestossen"));
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "TILE" }), "toggle10");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "TYPE" }), "TOGGLE");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "LABEL" }), Main.msgGet("ATH_CS_STAIR_021", "Aufbau Fussboden"));
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "VALUE" }), 1);
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "TILE" }), "toggle11");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "TYPE" }), "TOGGLE");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "LABEL" }), Main.msgGet("ATH_CS_STAIR_022", "Aufbau Wand"));
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "VALUE" }), 1);
            // The landing departure carries only a caption, from ATH_CS_STAIR_029.
            args = new object[] { "STYLE_01", "GIRDER", "LIN", "DEPART", "LANDING" };
            item.set(CplArray.Append(args, new object[] { "LABEL" }), Main.msgGet("ATH_CS_STAIR_029", "Standard"));
            // LIN arrivals match the LADDER arrivals: IS_WALL alone on toggle10 at the wall.
            args = new object[] { "STYLE_01", "GIRDER", "LIN", "ARRIVE", "WALL" };
            item.set(CplArray.Append(args, new object[] { "LABEL" }), Main.msgGet("ATH_CS_STAIR_025", "Gestossen"));
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "TILE" }), "toggle10");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "TYPE" }), "TOGGLE");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "LABEL" }), Main.msgGet("ATH_CS_STAIR_022", "Aufbau Wand"));
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "VALUE" }), 1);
            // At the platform, IS_WALL is on toggle10 and IS_CEIL on toggle11.
            args = new object[] { "STYLE_01", "GIRDER", "LIN", "ARRIVE", "PLATFORM" };
            item.set(CplArray.Append(args, new object[] { "LABEL" }), Main.msgGet("ATH_CS_STAIR_025", "Gestossen"));
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "TILE" }), "toggle10");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "TYPE" }), "TOGGLE");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "LABEL" }), Main.msgGet("ATH_CS_STAIR_022", "Aufbau Wand"));
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "VALUE" }), 1);
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_CEIL", "TILE" }), "toggle11");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_CEIL", "TYPE" }), "TOGGLE");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_CEIL", "LABEL" }), Main.msgGet("ATH_CS_STAIR_023", "Aufbau Decke"));
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_CEIL", "VALUE" }), 1);
            args = new object[] { "STYLE_01", "GIRDER", "LIN", "ARRIVE", "LANDING" };
            item.set(CplArray.Append(args, new object[] { "LABEL" }), Main.msgGet("ATH_CS_STAIR_029", "Standard"));
            // For variant TRAV the departure ends set captions only, with no PARM entries even at
            // the wall or platform. Only its arrival ends carry toggles.
            args = new object[] { "STYLE_01", "GIRDER", "TRAV", "DEPART", "WALL" };
            item.set(CplArray.Append(args, new object[] { "LABEL" }), Main.msgGet("ATH_CS_STAIR_025", "Gestossen"));
            args = new object[] { "STYLE_01", "GIRDER", "TRAV", "DEPART", "PLATFORM" };
            item.set(CplArray.Append(args, new object[] { "LABEL" }), Main.msgGet("ATH_CS_STAIR_025", "Gestossen"));
            args = new object[] { "STYLE_01", "GIRDER", "TRAV", "DEPART", "LANDING" };
            item.set(CplArray.Append(args, new object[] { "LABEL" }), Main.msgGet("ATH_CS_STAIR_029", "Standard"));
            // TRAV arrivals match the LIN arrivals: IS_WALL on toggle10 at the wall, and IS_WALL
            // plus IS_CEIL on toggle10 and toggle11 at the platform.
            args = new object[] { "STYLE_01", "GIRDER", "TRAV", "ARRIVE", "WALL" };
            item.set(CplArray.Append(args, new object[] { "LABEL" }), Main.msgGet("ATH_CS_STAIR_025", "Gestossen"));
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "TILE" }), "toggle10");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "TYPE" }), "TOGGLE");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "LABEL" }), Main.msgGet("ATH_CS_STAIR_022", "Aufbau Wand"));
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "VALUE" }), 1);
            args = new object[] { "STYLE_01", "GIRDER", "TRAV", "ARRIVE", "PLATFORM" };
            item.set(CplArray.Append(args, new object[] { "LABEL" }), Main.msgGet("ATH_CS_STAIR_025", "Gestossen"));
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "TILE" }), "toggle10");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "TYPE" }), "TOGGLE");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "LABEL" }), Main.msgGet("ATH_CS_STAIR_022", "Aufbau Wand"));
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "VALUE" }), 1);
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_CEIL", "TILE" }), "toggle11");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_CEIL", "TYPE" }), "TOGGLE");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_CEIL", "LABEL" }), Main.msgGet("ATH_CS_STAIR_023", "Aufbau Decke"));
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_CEIL", "VALUE" }), 1);
            // The TRAV landing arrival has a caption only.
            args = new object[] { "STYLE_01", "GIRDER", "TRAV", "ARRIVE", "LANDING" };
            item.set(CplArray.Append(args, new object[] { "LABEL" }), Main.msgGet("ATH_CS_STAIR_029", "Standard"));
            // Variant STEP repeats the LIN layout one to one: the floor toggle at the wall
            // departure, floor and wall at the platform departure, and the landing captioned
            // through ATH_CS_STAIR_029.
            args = new object[] { "STYLE_01", "GIRDER", "STEP", "DEPART", "WALL" };
            item.set(CplArray.Append(args, new object[] { "LABEL" }), Main.msgGet("ATH_CS_STAIR_025", "Gestossen"));
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "TILE" }), "toggle10");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "TYPE" }), "TOGGLE");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "LABEL" }), Main.msgGet("ATH_CS_STAIR_021", "Aufbau Fussboden"));
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "VALUE" }), 1);
            args = new object[] { "STYLE_01", "GIRDER", "STEP", "DEPART", "PLATFORM" };
            item.set(CplArray.Append(args, new object[] { "LABEL" }), Main.msgGet("ATH_CS_STAIR_025", "Gestossen"));
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "TILE" }), "toggle10");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "TYPE" }), "TOGGLE");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "LABEL" }), Main.msgGet("ATH_CS_STAIR_021", "Aufbau Fussboden"));
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "VALUE" }), 1);
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "TILE" }), "toggle11");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "TYPE" }), "TOGGLE");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "LABEL" }), Main.msgGet("ATH_CS_STAIR_022", "Aufbau Wand"));
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "VALUE" }), 1);
            args = new object[] { "STYLE_01", "GIRDER", "STEP", "DEPART", "LANDING" };
            item.set(CplArray.Append(args, new object[] { "LABEL" }), Main.msgGet("ATH_CS_STAIR_029", "Standard"));
            // STEP arrivals have the wall toggle alone at the wall, and wall then ceiling at the
            // platform.
            args = new object[] { "STYLE_01", "GIRDER", "STEP", "ARRIVE", "WALL" };
            item.set(CplArray.Append(args, new object[] { "LABEL" }), Main.msgGet("ATH_CS_STAIR_025", "Gestossen"));
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "TILE" }), "toggle10");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "TYPE" }), "TOGGLE");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "LABEL" }), Main.msgGet("ATH_CS_STAIR_022", "Aufbau Wand"));
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "VALUE" }), 1);
            args = new object[] { "STYLE_01", "GIRDER", "STEP", "ARRIVE", "PLATFORM" };
            item.set(CplArray.Append(args, new object[] { "LABEL" }), Main.msgGet("ATH_CS_STAIR_025", "Gestossen"));
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "TILE" }), "toggle10");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "TYPE" }), "TOGGLE");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "LABEL" }), Main.msgGet("ATH_CS_STAIR_022", "Aufbau Wand"));
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "VALUE" }), 1);
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_CEIL", "TILE" }), "toggle11");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_CEIL", "TYPE" }), "TOGGLE");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_CEIL", "LABEL" }), Main.msgGet("ATH_CS_STAIR_023", "Aufbau Decke"));
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_CEIL", "VALUE" }), 1);
            // This is the last STYLE_01 combination; the remaining blocks set STYLE_02 and
            // STYLE_03.
            args = new object[] { "STYLE_01", "GIRDER", "STEP", "ARRIVE", "LANDING" };
            item.set(CplArray.Append(args, new object[] { "LABEL" }), Main.msgGet("ATH_CS_STAIR_029", "Standard"));
            // STYLE_02 and STYLE_03 define only the STRING beam with variant "0", and only WALL
            // and PLATFORM ends. A lookup of these styles with LANDING, LADDER or GIRDER finds no
            // entries. STYLE_02 captions come from ATH_STAIR_220 rather than an ATH_CS_STAIR key.
            args = new object[] { "STYLE_02", "STRING", "0", "DEPART", "WALL" };
            item.set(CplArray.Append(args, new object[] { "LABEL" }), Main.msgGet("ATH_STAIR_220", "Horizontal"));
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "TILE" }), "parm1");
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "TYPE" }), "F");
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "VALID" }), 5);
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "DEC" }), 1);
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "LABEL" }), Main.msgGet("ATH_CS_STAIR_014", "Abstand von Stufe"));
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "VALUE" }), "FROMSTRING");
            // Unlike STYLE_01, DTOP's toggle caption here is "Variabel" from ATH_CS_STAIR_034. The
            // tile, VALID 5 and DEFAULT_PATH stay the same.
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "TOGGLE" }), Main.msgGet("ATH_CS_STAIR_034", "Variabel"));
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "DEFAULT_PATH" }), new string[] { "FLIGHT", "BEAM", "STRING", "TOP" });
            // DX is set only under STYLE_02 departures. It is a fixed 0.0 value on parm2 with
            // VALID 1, labelled from ATH_STAIR_172, so it gets no TOGGLE or DEFAULT_PATH.
            item.set(CplArray.Append(args, new object[] { "PARM", "DX", "TILE" }), "parm2");
            item.set(CplArray.Append(args, new object[] { "PARM", "DX", "TYPE" }), "F");
            item.set(CplArray.Append(args, new object[] { "PARM", "DX", "VALID" }), 1);
            item.set(CplArray.Append(args, new object[] { "PARM", "DX", "DEC" }), 1);
            item.set(CplArray.Append(args, new object[] { "PARM", "DX", "LABEL" }), Main.msgGet("ATH_STAIR_172", "Abstand"));
            item.set(CplArray.Append(args, new object[] { "PARM", "DX", "VALUE" }), 0.0);
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "TILE" }), "toggle10");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "TYPE" }), "TOGGLE");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "LABEL" }), Main.msgGet("ATH_CS_STAIR_021", "Aufbau Fussboden"));
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "VALUE" }), 1);
            // The platform departure equals the wall departure plus the IS_WALL toggle on
            // toggle11. DTOP and DX are set with identical attributes.
            args = new object[] { "STYLE_02", "STRING", "0", "DEPART", "PLATFORM" };
            item.set(CplArray.Append(args, new object[] { "LABEL" }), Main.msgGet("ATH_STAIR_220", "Horizontal"));
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "TILE" }), "parm1");
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "TYPE" }), "F");
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "VALID" }), 5);
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "DEC" }), 1);
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "LABEL" }), Main.msgGet("ATH_CS_STAIR_014", "Abstand von Stufe"));
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "VALUE" }), "FROMSTRING");
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "TOGGLE" }), Main.msgGet("ATH_CS_STAIR_034", "Variabel"));
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "DEFAULT_PATH" }), new string[] { "FLIGHT", "BEAM", "STRING", "TOP" });
            item.set(CplArray.Append(args, new object[] { "PARM", "DX", "TILE" }), "parm2");
            item.set(CplArray.Append(args, new object[] { "PARM", "DX", "TYPE" }), "F");
            item.set(CplArray.Append(args, new object[] { "PARM", "DX", "VALID" }), 1);
            item.set(CplArray.Append(args, new object[] { "PARM", "DX", "DEC" }), 1);
            item.set(CplArray.Append(args, new object[] { "PARM", "DX", "LABEL" }), Main.msgGet("ATH_STAIR_172", "Abstand"));
            item.set(CplArray.Append(args, new object[] { "PARM", "DX", "VALUE" }), 0.0);
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "TILE" }), "toggle10");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "TYPE" }), "TOGGLE");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "LABEL" }), Main.msgGet("ATH_CS_STAIR_021", "Aufbau Fussboden"));
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "VALUE" }), 1);
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "TILE" }), "toggle11");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "TYPE" }), "TOGGLE");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "LABEL" }), Main.msgGet("ATH_CS_STAIR_022", "Aufbau Wand"));
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "VALUE" }), 1);
            // At the STYLE_02 arrival the order of numeric parameters flips: L_TOP takes parm1 and
            // DTOP moves to parm2. Tiles therefore map to parameters per combination, not per
            // parameter name.
            args = new object[] { "STYLE_02", "STRING", "0", "ARRIVE", "WALL" };
            item.set(CplArray.Append(args, new object[] { "LABEL" }), Main.msgGet("ATH_STAIR_220", "Horizontal"));
            // L_TOP uses VALID 1 with "von Wange", while DTOP below uses VALID 5 with "Variabel".
            // Both read FROMSTRING with a DEFAULT_PATH ending in TOP.
            item.set(CplArray.Append(args, new object[] { "PARM", "L_TOP", "TILE" }), "parm1");
            item.set(CplArray.Append(args, new object[] { "PARM", "L_TOP", "TYPE" }), "F");
            item.set(CplArray.Append(args, new object[] { "PARM", "L_TOP", "VALID" }), 1);
            item.set(CplArray.Append(args, new object[] { "PARM", "L_TOP", "DEC" }), 1);
            item.set(CplArray.Append(args, new object[] { "PARM", "L_TOP", "LABEL" }), Main.msgGet("ATH_CS_STAIR_039", "Höhe ueber Podest"));
            item.set(CplArray.Append(args, new object[] { "PARM", "L_TOP", "VALUE" }), "FROMSTRING");
            item.set(CplArray.Append(args, new object[] { "PARM", "L_TOP", "TOGGLE" }), Main.msgGet("ATH_CS_STAIR_033", "von Wange"));
            item.set(CplArray.Append(args, new object[] { "PARM", "L_TOP", "DEFAULT_PATH" }), new string[] { "FLIGHT", "BEAM", "STRING", "TOP" });
            // DTOP is labelled here through ATH_CS_STAIR_019 instead of the ATH_CS_STAIR_014 used
            // at the STYLE_02 departures.
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "TILE" }), "parm2");
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "TYPE" }), "F");
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "VALID" }), 5);
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "DEC" }), 1);
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "LABEL" }), Main.msgGet("ATH_CS_STAIR_019", "Abstand von Austritt"));
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "VALUE" }), "FROMSTRING");
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "TOGGLE" }), Main.msgGet("ATH_CS_STAIR_034", "Variabel"));
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "DEFAULT_PATH" }), new string[] { "FLIGHT", "BEAM", "STRING", "TOP" });
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "TILE" }), "toggle10");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "TYPE" }), "TOGGLE");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "LABEL" }), Main.msgGet("ATH_CS_STAIR_021", "Aufbau Fussboden"));
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "VALUE" }), 1);
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "TILE" }), "toggle11");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "TYPE" }), "TOGGLE");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "LABEL" }), Main.msgGet("ATH_CS_STAIR_022", "Aufbau Wand"));
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "VALUE" }), 1);
            // The platform arrival sets exactly the same parameters, tiles, values and captions as
            // the wall arrival above. No ceiling toggle appears anywhere in STYLE_02.
            args = new object[] { "STYLE_02", "STRING", "0", "ARRIVE", "PLATFORM" };
            item.set(CplArray.Append(args, new object[] { "LABEL" }), Main.msgGet("ATH_STAIR_220", "Horizontal"));
            item.set(CplArray.Append(args, new object[] { "PARM", "L_TOP", "TILE" }), "parm1");
            item.set(CplArray.Append(args, new object[] { "PARM", "L_TOP", "TYPE" }), "F");
            item.set(CplArray.Append(args, new object[] { "PARM", "L_TOP", "VALID" }), 1);
            item.set(CplArray.Append(args, new object[] { "PARM", "L_TOP", "DEC" }), 1);
            item.set(CplArray.Append(args, new object[] { "PARM", "L_TOP", "LABEL" }), Main.msgGet("ATH_CS_STAIR_039", "Höhe ueber Podest"));
            item.set(CplArray.Append(args, new object[] { "PARM", "L_TOP", "VALUE" }), "FROMSTRING");
            item.set(CplArray.Append(args, new object[] { "PARM", "L_TOP", "TOGGLE" }), Main.msgGet("ATH_CS_STAIR_033", "von Wange"));
            item.set(CplArray.Append(args, new object[] { "PARM", "L_TOP", "DEFAULT_PATH" }), new string[] { "FLIGHT", "BEAM", "STRING", "TOP" });
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "TILE" }), "parm2");
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "TYPE" }), "F");
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "VALID" }), 5);
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "DEC" }), 1);
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "LABEL" }), Main.msgGet("ATH_CS_STAIR_019", "Abstand von Austritt"));
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "VALUE" }), "FROMSTRING");
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "TOGGLE" }), Main.msgGet("ATH_CS_STAIR_034", "Variabel"));
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "DEFAULT_PATH" }), new string[] { "FLIGHT", "BEAM", "STRING", "TOP" });
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "TILE" }), "toggle10");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "TYPE" }), "TOGGLE");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "LABEL" }), Main.msgGet("ATH_CS_STAIR_021", "Aufbau Fussboden"));
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "VALUE" }), 1);
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "TILE" }), "toggle11");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "TYPE" }), "TOGGLE");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "LABEL" }), Main.msgGet("ATH_CS_STAIR_022", "Aufbau Wand"));
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_WALL", "VALUE" }), 1);
            // STYLE_03 is captioned through ATH_STAIR_221 and, like STYLE_02, covers STRING with
            // WALL and PLATFORM ends only. Each of its four combinations has exactly two
            // FROMSTRING parameters, on parm1 and parm2, and a single toggle on toggle10.
            args = new object[] { "STYLE_03", "STRING", "0", "DEPART", "WALL" };
            item.set(CplArray.Append(args, new object[] { "LABEL" }), Main.msgGet("ATH_STAIR_221", "Vertikal"));
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "TILE" }), "parm1");
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "TYPE" }), "F");
            // In STYLE_03, DTOP always has VALID 1 and "von Wange", the reverse of STYLE_02, where
            // DTOP has VALID 5 and "Variabel".
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "VALID" }), 1);
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "DEC" }), 1);
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "LABEL" }), Main.msgGet("ATH_CS_STAIR_020", "Abstand von Antritt"));
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "VALUE" }), "FROMSTRING");
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "TOGGLE" }), Main.msgGet("ATH_CS_STAIR_033", "von Wange"));
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "DEFAULT_PATH" }), new string[] { "FLIGHT", "BEAM", "STRING", "TOP" });
            // At the departure end the second parameter is L_BOT, with VALID 5, toggle caption
            // "Variabel" and a DEFAULT_PATH ending in BOT.
            item.set(CplArray.Append(args, new object[] { "PARM", "L_BOT", "TILE" }), "parm2");
            item.set(CplArray.Append(args, new object[] { "PARM", "L_BOT", "TYPE" }), "F");
            item.set(CplArray.Append(args, new object[] { "PARM", "L_BOT", "VALID" }), 5);
            item.set(CplArray.Append(args, new object[] { "PARM", "L_BOT", "DEC" }), 1);
            item.set(CplArray.Append(args, new object[] { "PARM", "L_BOT", "LABEL" }), Main.msgGet("ATH_CS_STAIR_027", "Hoehe unter Fussboden"));
            item.set(CplArray.Append(args, new object[] { "PARM", "L_BOT", "VALUE" }), "FROMSTRING");
            item.set(CplArray.Append(args, new object[] { "PARM", "L_BOT", "TOGGLE" }), Main.msgGet("ATH_CS_STAIR_034", "Variabel"));
            item.set(CplArray.Append(args, new object[] { "PARM", "L_BOT", "DEFAULT_PATH" }), new string[] { "FLIGHT", "BEAM", "STRING", "BOT" });
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "TILE" }), "toggle10");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "TYPE" }), "TOGGLE");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "LABEL" }), Main.msgGet("ATH_CS_STAIR_021", "Aufbau Fussboden"));
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "VALUE" }), 1);
            // The platform departure keeps the same DTOP. L_BOT gets a different caption, and the
            // single toggle is IS_CEIL instead of IS_FLOOR, still on toggle10.
            args = new object[] { "STYLE_03", "STRING", "0", "DEPART", "PLATFORM" };
            item.set(CplArray.Append(args, new object[] { "LABEL" }), Main.msgGet("ATH_STAIR_221", "Vertikal"));
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "TILE" }), "parm1");
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "TYPE" }), "F");
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "VALID" }), 1);
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "DEC" }), 1);
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "LABEL" }), Main.msgGet("ATH_CS_STAIR_020", "Abstand von Antritt"));
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "VALUE" }), "FROMSTRING");
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "TOGGLE" }), Main.msgGet("ATH_CS_STAIR_033", "von Wange"));
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "DEFAULT_PATH" }), new string[] { "FLIGHT", "BEAM", "STRING", "TOP" });
            item.set(CplArray.Append(args, new object[] { "PARM", "L_BOT", "TILE" }), "parm2");
            item.set(CplArray.Append(args, new object[] { "PARM", "L_BOT", "TYPE" }), "F");
            item.set(CplArray.Append(args, new object[] { "PARM", "L_BOT", "VALID" }), 5);
            item.set(CplArray.Append(args, new object[] { "PARM", "L_BOT", "DEC" }), 1);
            item.set(CplArray.Append(args, new object[] { "PARM", "L_BOT", "LABEL" }), Main.msgGet("ATH_CS_STAIR_016", "Hoehe unter Decke"));
            item.set(CplArray.Append(args, new object[] { "PARM", "L_BOT", "VALUE" }), "FROMSTRING");
            item.set(CplArray.Append(args, new object[] { "PARM", "L_BOT", "TOGGLE" }), Main.msgGet("ATH_CS_STAIR_034", "Variabel"));
            item.set(CplArray.Append(args, new object[] { "PARM", "L_BOT", "DEFAULT_PATH" }), new string[] { "FLIGHT", "BEAM", "STRING", "BOT" });
            // IS_CEIL is the first and only toggle of this combination, so it takes toggle10.
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_CEIL", "TILE" }), "toggle10");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_CEIL", "TYPE" }), "TOGGLE");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_CEIL", "LABEL" }), Main.msgGet("ATH_CS_STAIR_023", "Aufbau Decke"));
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_CEIL", "VALUE" }), 1);
            // Arrival ends replace L_BOT with L_TOP on parm2 (VALID 5, "Variabel", path ending in
            // TOP) and label DTOP through ATH_CS_STAIR_019.
            args = new object[] { "STYLE_03", "STRING", "0", "ARRIVE", "WALL" };
            item.set(CplArray.Append(args, new object[] { "LABEL" }), Main.msgGet("ATH_STAIR_221", "Vertikal"));
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "TILE" }), "parm1");
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "TYPE" }), "F");
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "VALID" }), 1);
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "DEC" }), 1);
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "LABEL" }), Main.msgGet("ATH_CS_STAIR_019", "Abstand von Austritt"));
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "VALUE" }), "FROMSTRING");
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "TOGGLE" }), Main.msgGet("ATH_CS_STAIR_033", "von Wange"));
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "DEFAULT_PATH" }), new string[] { "FLIGHT", "BEAM", "STRING", "TOP" });
            item.set(CplArray.Append(args, new object[] { "PARM", "L_TOP", "TILE" }), "parm2");
            item.set(CplArray.Append(args, new object[] { "PARM", "L_TOP", "TYPE" }), "F");
            item.set(CplArray.Append(args, new object[] { "PARM", "L_TOP", "VALID" }), 5);
            item.set(CplArray.Append(args, new object[] { "PARM", "L_TOP", "DEC" }), 1);
            item.set(CplArray.Append(args, new object[] { "PARM", "L_TOP", "LABEL" }), Main.msgGet("ATH_CS_STAIR_028", "Hoehe ueber Fussboden"));
            item.set(CplArray.Append(args, new object[] { "PARM", "L_TOP", "VALUE" }), "FROMSTRING");
            item.set(CplArray.Append(args, new object[] { "PARM", "L_TOP", "TOGGLE" }), Main.msgGet("ATH_CS_STAIR_034", "Variabel"));
            item.set(CplArray.Append(args, new object[] { "PARM", "L_TOP", "DEFAULT_PATH" }), new string[] { "FLIGHT", "BEAM", "STRING", "TOP" });
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "TILE" }), "toggle10");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "TYPE" }), "TOGGLE");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "LABEL" }), Main.msgGet("ATH_CS_STAIR_021", "Aufbau Fussboden"));
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "VALUE" }), 1);
            // The platform arrival repeats the wall arrival's parameters, including IS_FLOOR
            // rather than a ceiling toggle.
            args = new object[] { "STYLE_03", "STRING", "0", "ARRIVE", "PLATFORM" };
            item.set(CplArray.Append(args, new object[] { "LABEL" }), Main.msgGet("ATH_STAIR_221", "Vertikal"));
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "TILE" }), "parm1");
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "TYPE" }), "F");
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "VALID" }), 1);
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "DEC" }), 1);
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "LABEL" }), Main.msgGet("ATH_CS_STAIR_019", "Abstand von Austritt"));
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "VALUE" }), "FROMSTRING");
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "TOGGLE" }), Main.msgGet("ATH_CS_STAIR_033", "von Wange"));
            item.set(CplArray.Append(args, new object[] { "PARM", "DTOP", "DEFAULT_PATH" }), new string[] { "FLIGHT", "BEAM", "STRING", "TOP" });
            item.set(CplArray.Append(args, new object[] { "PARM", "L_TOP", "TILE" }), "parm2");
            item.set(CplArray.Append(args, new object[] { "PARM", "L_TOP", "TYPE" }), "F");
            item.set(CplArray.Append(args, new object[] { "PARM", "L_TOP", "VALID" }), 5);
            item.set(CplArray.Append(args, new object[] { "PARM", "L_TOP", "DEC" }), 1);
            item.set(CplArray.Append(args, new object[] { "PARM", "L_TOP", "LABEL" }), Main.msgGet("ATH_CS_STAIR_028", "Hoehe ueber Fussboden"));
            item.set(CplArray.Append(args, new object[] { "PARM", "L_TOP", "VALUE" }), "FROMSTRING");
            item.set(CplArray.Append(args, new object[] { "PARM", "L_TOP", "TOGGLE" }), Main.msgGet("ATH_CS_STAIR_034", "Variabel"));
            item.set(CplArray.Append(args, new object[] { "PARM", "L_TOP", "DEFAULT_PATH" }), new string[] { "FLIGHT", "BEAM", "STRING", "TOP" });
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "TILE" }), "toggle10");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "TYPE" }), "TOGGLE");
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "LABEL" }), Main.msgGet("ATH_CS_STAIR_021", "Aufbau Fussboden"));
            item.set(CplArray.Append(args, new object[] { "PARM", "IS_FLOOR", "VALUE" }), 1);
            // The caller receives the filled item, and the method keeps no reference to it.
            return item;
        }
    }
}
