/*
 * Converts the attribute records held by AttributeMgr, each keyed by a type string, into the
 * model's typed definition objects and back again. ReadDefinition picks a reader by type string.
 * Each reader opens an AttributeMgr, pulls attributes through the small typed Read helpers, and
 * maps stored letters and integers to enums with the extension converters at the end of the class.
 * WriteDefinition switches on the runtime type, stores each property through the Write overloads
 * and returns the DataItem built by gen_from_cfg(true). Readers and writers also share state
 * outside the record: the Main configuration (on-screen flag, leader subtype) and, for leaders,
 * the active dimension style, which supplies every value that has no override attribute.
 */
using System;
using Ath_Net;
using Cpl_Net;
using PRIBEREN.Model.Data.Objects;
using PRIBEREN.Model.Data.Units;
using Color = Cpl_Net.Color;

namespace QuavaNorSharp.Data
{
    public static class Factory
    {
        /// <summary>
        /// Type keys. Each one names the AttributeMgr record to open, is what GetGenType returns,
        /// and also selects which letter table ToFormType and ToStr(FormType) use.
        /// </summary>
        const string KLOTZ = "KLOTZ";
        const string DM = "DM";
        const string LDR = "LDR";
        const string FOLIE = "FOLIE";
        const string DICHT = "DICHT";
        const string SILIKON = "SILIKON";

        /// <summary>
        /// Attribute holding the unit that stored lengths are expressed in. ReadMillimeter and
        /// Write(Millimeter) convert through it in opposite directions.
        /// </summary>
        const string INSUNIT = "INSUNIT";

        /// <summary>
        /// First key of the configuration path [ATH_MENU, type]. Readers derive DetermineOnScreen
        /// from this path and writers set it.
        /// </summary>
        const string ATH_MENU = "ATH_MENU";

        /// <summary>
        /// Returns null for any type string that is not one of the six keys, including null,
        /// because the switch has no default and a null string matches no case.
        /// </summary>
        public static PRIBEREN.Model.Data.Objects.DefinitionObject ReadDefinition(string type)
        {
            switch (type)
            {
                case KLOTZ: return ReadSpacerDefinition();
                case DM: return ReadInsulationDefinition();
                case LDR: return ReadLeaderDefinition();
                case FOLIE: return ReadMembraneDefinition();
                case DICHT: return ReadGasketDefinition();
                case SILIKON: return ReadSealDefinition();
            }
            return null;
        }

        /// <summary>
        /// The pattern variables have the static subtypes, so each call binds to the matching
        /// private overload instead of recursing into this method. An unrecognized subtype or a
        /// null argument falls through and returns null.
        /// </summary>
        public static Cpl_Net.DataItem WriteDefinition(PRIBEREN.Model.Data.Objects.DefinitionObject definitionObject)
        {
            switch (definitionObject)
            {
                case AthSpacerDefinition spacerDefinition: return WriteDefinition(spacerDefinition);
                case AthInsulationDefinition insulationDefinition: return WriteDefinition(insulationDefinition);
                case AthLeaderDefinition leaderDefinition: return WriteDefinition(leaderDefinition);
                case AthMembraneDefinition membraneDefinition: return WriteDefinition(membraneDefinition);
                case AthGasketDefinition gasketDefinition: return WriteDefinition(gasketDefinition);
                case AthSealDefinition sealDefinition: return WriteDefinition(sealDefinition);
            }
            return null;
        }

        /// <summary>
        /// Inverse of ReadDefinition's dispatch: maps a definition's runtime type back to its type
        /// key, or null when the type is unknown.
        /// </summary>
        internal static string GetGenType(PRIBEREN.Model.Data.Objects.DefinitionObject definitionObject)
        {
            switch (definitionObject)
            {
                case AthSpacerDefinition _: return KLOTZ;
                case AthInsulationDefinition _: return DM;
                case AthLeaderDefinition _: return LDR;
                case AthMembraneDefinition _: return FOLIE;
                case AthGasketDefinition _: return DICHT;
                case AthSealDefinition _: return SILIKON;
            }
            return null;
        }

        /// <summary>
        /// Builds a fresh data item from configuration without writing any attributes. The leader
        /// record is opened with LDR as its subtype. All other types use the single-argument
        /// constructor with the key from GetGenType.
        /// </summary>
        public static Cpl_Net.DataItem GetGendata(PRIBEREN.Model.Data.Objects.DefinitionObject definitionObject)
        {
            if (GetGenType(definitionObject) == LDR)
            {
                return new AttributeMgr(LDR, LDR).gen_from_cfg(false);
            }
            return new AttributeMgr(GetGenType(definitionObject)).gen_from_cfg(false);
        }


        /// <summary>
        /// Reads a spacer definition from the KLOTZ record after init. It applies two fixes: the
        /// chamfer is clamped to a third of the smaller side, and a CHF_FLAG of 0 is replaced by
        /// the default.
        /// </summary>
        static AthSpacerDefinition ReadSpacerDefinition()
        {
            using (var mgr = new AttributeMgr(KLOTZ))
            {
                mgr.init();

                // On-screen placement is on when no value is stored under [ATH_MENU, KLOTZ].
                // WriteDefinition for spacers writes null for true and 1 for false, so the flag
                // survives a round trip.
                var determineOnScreen = Main.cfgGet(new object[] { ATH_MENU, KLOTZ }) == null;

                var width = ReadMillimeter(mgr, "B");
                var height = ReadMillimeter(mgr, "H");

                // A missing CHAMFER attribute leaves chamfering null and hasChamfering false. The
                // clamp below runs only when a value exists.
                var chamfering = ReadMillimeter(mgr, "CHAMFER");
                var hasChamfering = false;
                if (chamfering != null)
                {
                    hasChamfering = true;
                    // Clamps the chamfer to one third of the smaller of width and height. Example:
                    // width 30, height 12, chamfer 6 gives min(6, 12/3 = 4) = 4.
                    chamfering = Millimeter.Create(Math.Min(chamfering.Value, Math.Min(width.Value, height.Value) / 3));
                }

                // A stored 0 is treated the same as a missing attribute and replaced by 15.
                var chfFlag = ReadInteger(mgr, "CHF_FLAG", 15);
                if (chfFlag == 0)
                {
                    chfFlag = 15;
                }


                var material = ReadString(mgr, "MAT");
                var itemNumber = ReadOrder(mgr);

                // A missing HATCH attribute gives null. ToFormType matches no letter for null and
                // returns Rectangle.
                var formType = ReadString(mgr, "HATCH").ToFormType(KLOTZ);
                var hatchType = ReadInteger(mgr, "IS_HATCH", 0).ToLayerHatchType();
                var layerType = ReadInteger(mgr, "IS_LAY", 0).ToLayerHatchType();

                var view = ReadInteger(mgr, "VIEW", 0).ToGeometryView();

                return new AthSpacerDefinition(view, determineOnScreen, width, height, hasChamfering, chamfering, chfFlag, material, itemNumber, formType, hatchType, layerType);
            }
        }

        /// <summary>
        /// Reads an insulation definition from the DM record. The three thicknesses are Millimeter
        /// values converted from the record's unit, and each is null when absent.
        /// </summary>
        static AthInsulationDefinition ReadInsulationDefinition()
        {
            using (var mgr = new AttributeMgr(DM))
            {
                mgr.init();

                var insulType = ReadString(mgr, "DRAW").ToInsulType();

                var thickness = ReadMillimeter(mgr, "D");
                var startThickness = ReadMillimeter(mgr, "S");
                var endThickness = ReadMillimeter(mgr, "E");

                var material = ReadString(mgr, "MAT");
                var itemNumber = ReadOrder(mgr);

                var constructionType = ReadString(mgr, "CONS").ToConstructionType();
                var isIsle = ReadBool(mgr, "ISLE");
                // JOIN defaults to 1, which maps to Rbl45. The read side never yields the Rbl0_45
                // or Rbl90_45 variants. Those are expressed on write through the separate TURN
                // attribute.
                var cornerJointType = ReadInteger(mgr, "JOIN", 1).ToCornerJointType();
                var isTurn = ReadBool(mgr, "TURN");

                var formType = ReadString(mgr, "HATCH").ToFormType(DM);
                var hatchType = ReadInteger(mgr, "IS_HATCH", 0).ToLayerHatchType();
                // WIDTH is kept as an index and turned into a factor here. The default 3 gives
                // 0.8, and ToInt on the double reverses the mapping when writing.
                var widthFactor = ReadInteger(mgr, "WIDTH", 3).ToWidthFactor();
                var dividingLines = ReadBool(mgr, "TR");
                var layerType = ReadInteger(mgr, "IS_LAY", 0).ToLayerHatchType();

                return new AthInsulationDefinition(insulType, thickness, startThickness, endThickness, material, itemNumber, constructionType, isIsle, cornerJointType, isTurn, formType, hatchType, widthFactor, dividingLines, layerType);
            }
        }

        /// <summary>
        /// Assembles a leader definition from configuration, the leader subtype's library entry and
        /// the subtype's attribute record. Every text, arrow and color setting that lacks its own
        /// attribute falls back to the active dimension style, and the matching overwrite flag
        /// records which case applied.
        /// </summary>
        static AthLeaderDefinition ReadLeaderDefinition()
        {
            var release = new int[] { };
            // When the configuration supplies no release list, or an empty one, the list defaults
            // to 1 through 4.
            Main.cfgGet(new object[] { "*LDR*", "RELEASE" }, ref release);
            if (release.Length == 0)
            {
                release = new int[] { 1, 2, 3, 4 };
            }

            var orig = new Ename();
            Main.cfgGet(new object[] { "*LDR*", "ORIG" }, ref orig);

            // Subtype defaults to LDR unless configuration names another. The same lookup is
            // repeated in WriteDefinition and ToFrameType, so all three address the same record.
            var subType = LDR;
            Main.cfgGet(new object[] { "*LDR*", "SUBTYPE" }, ref subType);

            var subTypes = Main.ldrSubtypes();
            var libType = "";
            // LIB_TYPE of the chosen subtype is looked up in the subtype table and passed to
            // editObj, which fills editObject.
            subTypes.get(new object[] { subType, "LIB_TYPE" }, ref libType);

            var editObject = new Ename();
            Main.editObj(ref editObject, libType);

            // The record is keyed by both LDR and the subtype, unlike the other kinds, which open
            // by type key alone.
            using (var mgr = new AttributeMgr(LDR, subType))
            {
                var spread = false;
                // This check runs before mgr.init(), so spread reflects whether DIMTFILL existed
                // before initialization. When it was absent, the infill mode is later taken from
                // the dimension style.
                if (mgr.att_get("DIMTFILL") == null)
                {
                    spread = true;
                }
                mgr.init();


                var vertices = new VertexArray();
                mgr.att_get("VL", ref vertices);

                // Each country code falls back to a configuration value when the attribute is
                // missing or empty.
                var country = ReadString(mgr, "COUNTRY");
                if (string.IsNullOrEmpty(country))
                {
                    Main.cfgGet("_COUNTRY1", ref country);
                }

                var country1 = ReadString(mgr, "COUNTRY1");
                if (string.IsNullOrEmpty(country1))
                {
                    Main.cfgGet("_COUNTRY2", ref country1);
                    if (string.IsNullOrEmpty(country1))
                    {
                        // When COUNTRY1 is still empty after both lookups, the literal is used and
                        // also stored back on the record through att_set.
                        country1 = "61";
                        mgr.att_set("COUNTRY1", "61");
                    }
                }

                var direction = ReadString(mgr, "DIR").ToDirectionType();
                var scalable = ReadBool(mgr, "ANNOSCALE");
                var scales = ReadDoubleArray(mgr, "SCALES");

                var layer = ReadString(mgr, "LAYER");
                // A missing or empty LAYER is replaced by the leader layer that ldrLayer returns
                // for the scalable setting.
                if (string.IsNullOrEmpty(layer))
                {
                    layer = Main.ldrLayer(false, scalable);
                }

                // The active dimension style is the reference point for every override below. An
                // empty DIMSTYLE attribute adopts it, and a different stored name sets
                // overwriteDimStyle.
                var currentDimstyle = Main.acadGetVar("dimstyle").ToString();

                var overwriteDimStyle = false;
                var dimStyle = ReadString(mgr, "DIMSTYLE");
                if (string.IsNullOrEmpty(dimStyle))
                {
                    dimStyle = currentDimstyle;
                }
                else if (dimStyle != currentDimstyle)
                {
                    overwriteDimStyle = true;
                }



                // An absent TXT yields an empty array, which becomes one empty line. A single line
                // holding only a space is also emptied, so later code can rely on at least one
                // line.
                var txt = ReadStringArray(mgr, "TXT");
                if (txt.Length == 0)
                {
                    txt = new string[] { "" };
                }
                else if (txt.Length == 1 && txt[0] == " ")
                {
                    txt[0] = "";
                }

                var txtgen = ReadInteger(mgr, "TXTGEN", 0);
                var txtsequ = ReadIntegerArray(mgr, "TXTSEQU");
                var txtline = ReadIntegerArray(mgr, "TXTLINE");

                var prefix = ReadString(mgr, "PREFIX");
                var suffix = ReadString(mgr, "SUFFIX");
                var xtxt3 = ReadString(mgr, "XTXT3");
                var xtxt4 = ReadString(mgr, "XTXT4");
                var xtxt5 = ReadString(mgr, "XTXT5");
                var xtxt6 = ReadString(mgr, "XTXT6");

                // FRAME packs three flags on top of the shape code: 64 for frame style, 128 for
                // center and 256 for right alignment. They are stripped before ToFrameType, which
                // knows only the bare codes. Example: 209 becomes 145, then 17, which is
                // SquareHorizontallyDivided.
                var frameInt = ReadInteger(mgr, "FRAME", 0);
                if ((frameInt & 64) == 64)
                {
                    frameInt -= 64;
                }
                if ((frameInt & 128) == 128)
                {
                    frameInt -= 128;
                }
                if ((frameInt & 256) == 256)
                {
                    frameInt -= 256;
                }
                var frameType = frameInt.ToFrameType();

                // FRAME is read again because frameInt was stripped above. Bit 64 selects Frame;
                // otherwise the style is Symbol.
                frameInt = ReadInteger(mgr, "FRAME", 0);
                var frameStyle = (frameInt & 64) == 64 ? FrameStyle.Frame : FrameStyle.Symbol;


                var basePointAlignment = ReadString(mgr, "ALIGN").ToBasePointAlignmentType();
                // INDENT defaults to 0. Write(double) later removes the attribute only for -1, not
                // for 0.
                var textIndent = ReadDouble(mgr, "INDENT", 0);


                // A present DIMTXSTY attribute, even an empty one, counts as an override. Only a
                // missing attribute (null) falls back to the dimension style's value.
                var overwriteTextStyle = false;
                var textStyle = ReadString(mgr, "DIMTXSTY");
                if (textStyle is null)
                {
                    textStyle = (string)Main.acadDimstyleGet(dimStyle, "DIMTXSTY", true);
                }
                else
                {
                    overwriteTextStyle = true;
                }
                



                // Same override rule as the text style. The nullable ReadDouble separates a
                // missing attribute from a stored value, including 0.
                bool overwriteTextHeight = false;
                double textHeight = 0;
                var height = ReadDouble(mgr, "DIMTXT");
                if (height is null)
                {
                    textHeight = (double)Main.acadDimstyleGet(dimStyle, "DIMTXT", true);
                }
                else
                {
                    overwriteTextHeight = true;
                    textHeight = height.Value;
                }




                // DIMGAP follows the same pattern. The dimension style supplies the distance
                // unless the record carries its own.
                bool overwriteBaselineDistance = false;
                double baselineDistance = 0;
                var dist = ReadDouble(mgr, "DIMGAP");
                if (dist is null)
                {
                    baselineDistance = (double)Main.acadDimstyleGet(dimStyle, "DIMGAP", true);
                }
                else
                {
                    overwriteBaselineDistance = true;
                    baselineDistance = dist.Value;
                }




                // The text color comes from the record when present; otherwise it is cast from the
                // dimension style's DIMCLRT.
                var overwriteTextColor = false;
                var color = ReadCplNetColor(mgr, "DIMCLRT");
                if (color is null)
                {
                    color = (Color)Main.acadDimstyleGet(dimStyle, "DIMCLRT", true);
                }
                else
                {
                    overwriteTextColor = true;
                }


                // Infill mode defaults to 1. When DIMTFILL was missing before init, the dimension
                // style's value replaces it, unless that value is -1. In that case the attribute
                // is also removed from the record.
                var infillColorMode = ReadInteger(mgr, "DIMTFILL", 1);
                if (spread)
                {
                    var value = -1;
                    value = (int)Main.acadDimstyleGet(dimStyle, "DIMTFILL", true);
                    if (value != -1)
                    {
                        mgr.att_remove("DIMTFILL");
                        infillColorMode = value;
                    }
                }
                var infillColor = ReadCplNetColor(mgr, "DIMTFILLCLR");

                // FRAME is read a third time to decode alignment. Bit 128 takes priority over 256,
                // and with neither set the text stays left aligned. The write side sets at most
                // one of the two bits.
                frameInt = ReadInteger(mgr, "FRAME", 0);

                var textImageAlignmentType = TextAlignment.Left;
                if ((frameInt & 128) == 128)
                {
                    textImageAlignmentType = TextAlignment.Center;
                }
                else if ((frameInt & 256) == 256)
                {
                    textImageAlignmentType = TextAlignment.Right;
                }


                // Symbol text style inherits the leader's text style when it has none of its own.
                var symbolTextStyle = ReadString(mgr, "DIMTXSYM");
                if (symbolTextStyle == null && textStyle != null)
                {
                    symbolTextStyle = textStyle;
                }

                var symbolColor = ReadCplNetColor(mgr, "DIMCLRS");

                // Symbol text color inherits the symbol color when SDIMCLRT is absent. Both stay
                // null when neither attribute exists.
                var symbolTextColor = ReadCplNetColor(mgr, "SDIMCLRT");
                if (symbolTextColor == null && symbolColor != null)
                {
                    symbolTextColor = symbolColor;
                }

                // SFILL defaults to 1, the same default DIMTFILL uses.
                var symbolFrameColorMode = ReadInteger(mgr, "SFILL", 1);

                var symbolFrameColor = ReadCplNetColor(mgr, "SFILLCLR");

                var symbolPlaceholder = ReadString(mgr, "TEMPLATE");


                // ToArrowType maps both null and "" to ClosedFilled. IsNullOrEmpty then replaces
                // that result with the dimension style's DIMLDRBLK, so only a non-empty DIMBLK
                // counts as an override.
                var overwriteArrowType = false;
                var arrowTypeString = ReadString(mgr, "DIMBLK");
                var type = arrowTypeString.ToArrowType();
                if (string.IsNullOrEmpty(arrowTypeString))
                {
                    type = ((string)Main.acadDimstyleGet(dimStyle, "DIMLDRBLK", true)).ToArrowType();
                }
                else
                {
                    overwriteArrowType = true;
                }
                


                // Arrow size follows the nullable-double override pattern used for text height and
                // gap.
                var overwriteArrowSize = false;
                double arrowSize = 0;
                var size = ReadDouble(mgr, "DIMASZ");
                if (size is null)
                {
                    arrowSize = (double)Main.acadDimstyleGet(dimStyle, "DIMASZ", true);
                }
                else
                {
                    overwriteArrowSize = true;
                    arrowSize = size.Value;
                }



                // Arrow color follows the color override pattern, using the dimension style's
                // DIMCLRD as fallback.
                var overwriteArrowColor = false;
                var arrowColor = ReadCplNetColor(mgr, "DIMCLRD");
                if (arrowColor is null)
                {
                    arrowColor = (Color)Main.acadDimstyleGet(dimStyle, "DIMCLRD", true);
                }
                else
                {
                    overwriteArrowColor = true;
                }

                return new AthLeaderDefinition(release, orig, subType, libType, editObject, vertices, country, country1, direction, scalable, scales, layer, overwriteDimStyle, dimStyle, txt, txtgen, txtsequ, txtline, prefix, suffix, xtxt3, xtxt4, xtxt5, xtxt6, frameType, frameStyle, basePointAlignment, textIndent, overwriteTextStyle, textStyle, overwriteTextHeight, textHeight, overwriteBaselineDistance, baselineDistance, overwriteTextColor, color, infillColorMode, infillColor, textImageAlignmentType, symbolTextStyle, symbolColor, symbolTextColor, symbolFrameColorMode, symbolFrameColor, symbolPlaceholder, overwriteArrowType, type, overwriteArrowSize, arrowSize, overwriteArrowColor, arrowColor);
            }
        }

        /// <summary>
        /// Reads a membrane definition from the FOLIE record. CONS is decoded with the membrane
        /// table rather than the construction table used for insulation.
        /// </summary>
        static AthMembraneDefinition ReadMembraneDefinition()
        {
            using (var mgr = new AttributeMgr(FOLIE))
            {
                mgr.init();

                var singleNumbering = ReadBool(mgr, "SN");
                var membraneType = ReadString(mgr, "CONS").ToMembraneType();
                var thickness = ReadMillimeter(mgr, "D");
                var filletRadius = ReadMillimeter(mgr, "R");
                var division = ReadMillimeter(mgr, "T");
                var material = ReadString(mgr, "MAT");
                var itemNumber = ReadOrder(mgr);

                // For this type the form letter comes from DRAW, not HATCH, and is decoded with
                // the FOLIE table, which is the only one that includes Spiral.
                var formType = ReadString(mgr, "DRAW").ToFormType(FOLIE);
                var hatchType = ReadInteger(mgr, "IS_HATCH", 0).ToLayerHatchType();
                var layerType = ReadInteger(mgr, "IS_LAY", 0).ToLayerHatchType();

                return new AthMembraneDefinition(singleNumbering, membraneType, thickness, filletRadius, division, material, itemNumber, formType, hatchType, layerType);
            }
        }

        /// <summary>
        /// Reads a gasket definition. It matches the spacer reader without chamfer or CHF_FLAG, and
        /// uses the DICHT form table.
        /// </summary>
        static AthGasketDefinition ReadGasketDefinition()
        {
            using (var mgr = new AttributeMgr(DICHT))
            {
                mgr.init();

                var determineOnScreen = Main.cfgGet(new object[] { ATH_MENU, DICHT }) == null;

                var width = ReadMillimeter(mgr, "B");
                var height = ReadMillimeter(mgr, "H");

                var material = ReadString(mgr, "MAT");
                var itemNumber = ReadOrder(mgr);

                var formType = ReadString(mgr, "HATCH").ToFormType(DICHT);
                var hatchType = ReadInteger(mgr, "IS_HATCH", 0).ToLayerHatchType();
                var layerType = ReadInteger(mgr, "IS_LAY", 0).ToLayerHatchType();

                var view = ReadInteger(mgr, "VIEW", 0).ToGeometryView();

                return new AthGasketDefinition(view, determineOnScreen, width, height, material, itemNumber, formType, hatchType, layerType);
            }
        }

        /// <summary>
        /// Reads a seal definition. It has a width and an angle, and several string attributes are
        /// decoded into booleans by direct comparison.
        /// </summary>
        static AthSealDefinition ReadSealDefinition()
        {
            using (var mgr = new AttributeMgr(SILIKON))
            {
                mgr.init();

                var determineOnScreen = Main.cfgGet(new object[] { ATH_MENU, SILIKON }) == null;

                var width = ReadMillimeter(mgr, "B");
                var angle = ReadRadian(mgr, "W");

                var material = ReadString(mgr, "MAT");
                var itemNumber = ReadOrder(mgr);

                // Only the exact letters count as true: CONS "D", HATCH "K" and HATCH2 "K". Any
                // other value, or a missing attribute, yields false.
                var cons = ReadString(mgr, "CONS") == "D";
                // VAR defaults to 2 and is carried on the definition as a string. The writer
                // converts it back with Convert.ToInt32.
                var variant = ReadInteger(mgr, "VAR", 2).ToString();
                var hatch = ReadString(mgr, "HATCH") == "K" ? true : false;
                var hatch2 = ReadString(mgr, "HATCH2") == "K" ? true : false;

                var hatchType = ReadInteger(mgr, "IS_HATCH", 0).ToLayerHatchType();
                var hatchType2 = ReadInteger(mgr, "IS_HATCH2", 0).ToLayerHatchType();
                var layerType = ReadInteger(mgr, "IS_LAY", 0).ToLayerHatchType();

                return new AthSealDefinition(determineOnScreen, width, angle, material, itemNumber, cons, variant, hatch, hatch2, hatchType, hatchType2, layerType);
            }
        }


        /// <summary>
        /// The item number starts from the ORDER attribute. When the record has no ORIG attribute,
        /// it is replaced by the order that Ath.objOrderGet derives from a data item regenerated
        /// from configuration.
        /// </summary>
        static ProfileItemNumber ReadOrder(AttributeMgr mgr)
        {
            var itemNumber = new ProfileItemNumber(ReadString(mgr, "ORDER"));
            if (mgr.att_get("ORIG") == null)
            {
                var dataItem = mgr.gen_from_cfg(true);
                var orderString = "";
                Ath.objOrderGet(ref orderString, dataItem);
                itemNumber = new ProfileItemNumber(orderString);
            }
            return itemNumber;
        }


        /// <summary>
        /// Writes the spacer fields back to the KLOTZ record and returns the regenerated data item.
        /// The on-screen flag is stored in configuration, not on the record.
        /// </summary>
        static Cpl_Net.DataItem WriteDefinition(AthSpacerDefinition spacerDefinition)
        {

            using (var mgr = new AttributeMgr(KLOTZ))
            {
                var array = new object[] { ATH_MENU, KLOTZ };
                // Mirrors the read side. True clears [ATH_MENU, KLOTZ] to null and false stores 1,
                // so ReadSpacerDefinition recovers the same flag.
                if (spacerDefinition.DetermineOnScreen)
                {
                    Main.cfgSet(array, null);
                }
                else
                {
                    Main.cfgSet(array, 1);
                }

                Write(mgr, "B", spacerDefinition.Width);
                Write(mgr, "H", spacerDefinition.Height);
                // A null Chamfer removes the CHAMFER attribute through Write(Millimeter). The next
                // read then reports hasChamfering false.
                Write(mgr, "CHAMFER", spacerDefinition.Chamfer);
                Write(mgr, "CHF_FLAG", spacerDefinition.ChfFlag);

                Write(mgr, "MAT", spacerDefinition.Material);
                Write(mgr, "ORDER", spacerDefinition.ItemNumber.Value);

                Write(mgr, "HATCH", spacerDefinition.FormType.ToStr(KLOTZ));
                Write(mgr, "IS_HATCH", spacerDefinition.HatchType.ToInt());
                Write(mgr, "IS_LAY", spacerDefinition.LayerType.ToInt());

                Write(mgr, "VIEW", spacerDefinition.View.ToInt());

                // The returned item is regenerated after all attributes are set, so it reflects
                // the values written above.
                return mgr.gen_from_cfg(true);
            }
        }

        /// <summary>
        /// Writes the insulation fields. IsTurn on the passed definition is overwritten from the
        /// corner joint type before being stored.
        /// </summary>
        static Cpl_Net.DataItem WriteDefinition(AthInsulationDefinition insDefinition)
        {
            using (var mgr = new AttributeMgr(DM))
            {
                Write(mgr, "DRAW", insDefinition.InsulType.ToStr());
                Write(mgr, "D", insDefinition.Thickness);
                Write(mgr, "S", insDefinition.StartThickness);
                Write(mgr, "E", insDefinition.EndThickness);

                Write(mgr, "MAT", insDefinition.Material);
                Write(mgr, "ORDER", insDefinition.ItemNumber.Value);

                Write(mgr, "CONS", insDefinition.ConstructionType.ToStr());
                Write(mgr, "ISLE", insDefinition.IsIsle);

                Write(mgr, "JOIN", insDefinition.CornerJointType.ToInt());
                // Rbl0_45 and Rbl90_45 write the same JOIN codes as Rbl45 and Rbl90 (1 and 2).
                // TURN is the only stored trace of the variant, so it is forced true for those two
                // and false otherwise.
                if (insDefinition.CornerJointType == CornerJointType.Rbl0_45 || insDefinition.CornerJointType == CornerJointType.Rbl90_45)
                {
                    insDefinition.IsTurn = true;
                }
                else
                {
                    insDefinition.IsTurn = false;
                }
                Write(mgr, "TURN", insDefinition.IsTurn);
                
                Write(mgr, "HATCH", insDefinition.FormType.ToStr(DM));
                Write(mgr, "IS_HATCH", insDefinition.HatchType.ToInt());
                Write(mgr, "WIDTH", insDefinition.WidthFactor.ToInt());
                Write(mgr, "TR", insDefinition.DividingLines);
                Write(mgr, "IS_LAY", insDefinition.LayerType.ToInt());

                return mgr.gen_from_cfg(true);
            }
        }

        /// <summary>
        /// Writes a leader definition and normalizes it in place. For each dimension-style setting,
        /// an override attribute is stored only when flagged and different from the style.
        /// Otherwise the attribute is removed and the definition field is reset to the style's
        /// value.
        /// </summary>
        static Cpl_Net.DataItem WriteDefinition(AthLeaderDefinition leaderDefinition)
        {
            // The subtype is looked up again from configuration, not taken from the definition's
            // own subtype field.
            var subType = LDR;
            Main.cfgGet(new object[] { "*LDR*", "SUBTYPE" }, ref subType);
            using (var mgr = new AttributeMgr(LDR, subType))
            {
                Write(mgr, "COUNTRY", leaderDefinition.Country);
                Write(mgr, "COUNTRY1", leaderDefinition.Country1);
                Write(mgr, "DIR", leaderDefinition.Direction.ToStr());
                Write(mgr, "ANNOSCALE", leaderDefinition.Scalable);
                // Array.Sort orders the caller's Scales array in place before it is stored.
                Array.Sort(leaderDefinition.Scales);
                Write(mgr, "SCALES", leaderDefinition.Scales);
                Write(mgr, "LAYER", leaderDefinition.Layer);


                // Without an override, DimStyle is replaced by the active style name. It is still
                // written, so the record always names a style.
                var currentDimstyle = Main.acadGetVar("dimstyle").ToString();
                if (!leaderDefinition.OverwriteDimStyle)
                {
                    leaderDefinition.DimStyle = currentDimstyle;
                }

                Write(mgr, "DIMSTYLE", leaderDefinition.DimStyle);
                Write(mgr, "TXT", leaderDefinition.Txt);
                Write(mgr, "TXTGEN", leaderDefinition.Txtgen);
                Write(mgr, "TXTSEQU", leaderDefinition.Txtsequ);
                Write(mgr, "TXTLINE", leaderDefinition.Txtline);
                Write(mgr, "PREFIX", leaderDefinition.Prefix);
                Write(mgr, "SUFFIX", leaderDefinition.Suffix);
                Write(mgr, "XTXT3", leaderDefinition.Xtxt3);
                Write(mgr, "XTXT4", leaderDefinition.Xtxt4);
                Write(mgr, "XTXT5", leaderDefinition.Xtxt5);
                Write(mgr, "XTXT6", leaderDefinition.Xtxt6);

                // Text and TextUnderlined both encode as frame 0. Underlining is therefore kept in
                // BASELINE, which is written only for these two types and read back by
                // ToFrameType.
                if (leaderDefinition.FrameType == FrameType.Text)
                {
                    Write(mgr, "BASELINE", false);
                }
                else if (leaderDefinition.FrameType == FrameType.TextUnderlined)
                {
                    Write(mgr, "BASELINE", true);
                }




                // Re-packs the flags that the reader strips. Example: SquareHorizontallyDivided
                // (17) with Frame style and Center alignment gives 17 | 64 | 128 = 209.
                var frameInt = leaderDefinition.FrameType.ToInt();

                if (leaderDefinition.FrameStyle == FrameStyle.Frame)
                {
                    frameInt |= 64;
                }

                if (leaderDefinition.TextAlignment == TextAlignment.Center)
                {
                    frameInt |= 128;
                }
                else if (leaderDefinition.TextAlignment == TextAlignment.Right)
                {
                    frameInt |= 256;
                }

                Write(mgr, "FRAME", frameInt);


                Write(mgr, "ALIGN", leaderDefinition.BasePointAlignment.ToStr());
                Write(mgr, "INDENT", leaderDefinition.TextIndent);

                // The comparison is made against the style chosen above. An override equal to the
                // style's value is dropped, and the field reverts to that value, so overwriting is
                // only kept when it changes something.
                var currentTextstyle = (string)Main.acadDimstyleGet(leaderDefinition.DimStyle, "DIMTXSTY", true);
                if (leaderDefinition.OverwriteTextStyle && leaderDefinition.TextStyle != currentTextstyle)
                {
                    Write(mgr, "DIMTXSTY", leaderDefinition.TextStyle);
                }
                else
                {
                    mgr.att_remove("DIMTXSTY");
                    leaderDefinition.TextStyle = currentTextstyle;
                }




                // The text height is compared with exact double equality against the style's
                // DIMTXT.
                var currentTextHeight = (double)Main.acadDimstyleGet(leaderDefinition.DimStyle, "DIMTXT", true);
                if (leaderDefinition.OverwriteTextHeight && leaderDefinition.TextHeight != currentTextHeight)
                {
                    Write(mgr, "DIMTXT", leaderDefinition.TextHeight);
                }
                else
                {
                    mgr.att_remove("DIMTXT");
                    leaderDefinition.TextHeight = currentTextHeight;
                }



                // Baseline distance follows the same write-or-remove rule, using the style's
                // DIMGAP.
                var currentBaselineDistance = (double)Main.acadDimstyleGet(leaderDefinition.DimStyle, "DIMGAP", true);
                if (leaderDefinition.OverwriteBaselineDistance && leaderDefinition.BaselineDistance != currentBaselineDistance)
                {
                    Write(mgr, "DIMGAP", leaderDefinition.BaselineDistance);
                }
                else
                {
                    mgr.att_remove("DIMGAP");
                    leaderDefinition.BaselineDistance = currentBaselineDistance;
                }


                // Colors are compared with Equals against the style's DIMCLRT.
                var currentTextcolor = (Color)Main.acadDimstyleGet(leaderDefinition.DimStyle, "DIMCLRT", true);
                if (leaderDefinition.OverwriteTextColor && !leaderDefinition.TextColor.Equals(currentTextcolor))
                {
                    Write(mgr, "DIMCLRT", leaderDefinition.TextColor);
                }
                else
                {
                    mgr.att_remove("DIMCLRT");
                    leaderDefinition.TextColor = currentTextcolor;
                }


                // DIMTFILL is written unconditionally. After any write, the reader finds the
                // attribute, so spread stays false and the mode is no longer taken from the
                // dimension style.
                Write(mgr, "DIMTFILL", leaderDefinition.InfillColorMode);
                Write(mgr, "DIMTFILLCLR", leaderDefinition.InfillColor);

                // The symbol text style has no overwrite flag. A null value first adopts the
                // style's DIMTXSTY, and only a value that differs from it is stored as DIMTXSYM.
                var currentTextstyleSymbolTextStyle = (string)Main.acadDimstyleGet(leaderDefinition.DimStyle, "DIMTXSTY", true);
                if (leaderDefinition.SymbolTextStyle == null)
                {
                    leaderDefinition.SymbolTextStyle = currentTextstyleSymbolTextStyle;
                }
                if (leaderDefinition.SymbolTextStyle != currentTextstyleSymbolTextStyle)
                {
                    Write(mgr, "DIMTXSYM", leaderDefinition.SymbolTextStyle);
                }
                else
                {
                    mgr.att_remove("DIMTXSYM");
                    leaderDefinition.SymbolTextStyle = currentTextstyleSymbolTextStyle;
                }


                Write(mgr, "DIMCLRS", leaderDefinition.SymbolColor);
                Write(mgr, "SDIMCLRT", leaderDefinition.SymbolTextColor);
                Write(mgr, "SFILL", leaderDefinition.SymbolFrameColorMode);
                Write(mgr, "SFILLCLR", leaderDefinition.SymbolFrameColor);
                Write(mgr, "TEMPLATE", leaderDefinition.SymbolPlaceHolder);

                // UserSpecific encodes as "-1". For it, the DIMBLK handling is skipped entirely,
                // and whatever DIMBLK the record holds is left untouched.
                if (leaderDefinition.ArrowType.ToStr() != "-1")
                {
                    var currentDimBlock = (string)Main.acadDimstyleGet(leaderDefinition.DimStyle, "DIMLDRBLK", true);
                    if (leaderDefinition.OverwriteArrowType && leaderDefinition.ArrowType.ToStr() != currentDimBlock)
                    {
                        Write(mgr, "DIMBLK", leaderDefinition.ArrowType.ToStr());
                    }
                    else
                    {
                        mgr.att_remove("DIMBLK");
                        leaderDefinition.ArrowType = currentDimBlock.ToArrowType();
                    }

                }

                var currentArrowSize = (double)Main.acadDimstyleGet(leaderDefinition.DimStyle, "DIMASZ", true);
                if (leaderDefinition.OverwriteArrowSize && leaderDefinition.ArrowSize != currentArrowSize)
                {
                    Write(mgr, "DIMASZ", leaderDefinition.ArrowSize);
                }
                else
                {
                    mgr.att_remove("DIMASZ");
                    leaderDefinition.ArrowSize = currentArrowSize;
                }

                // Resolves the effective layer, either the stored name or the default leader layer
                // for the scalable setting, and reads its color.
                var layer = leaderDefinition.Layer;
                var layerColorSource = new Color();
                var layerColorDestination = new Color();

                if (string.IsNullOrEmpty(layer))
                {
                    var ldrLayer = Main.ldrLayer(false, leaderDefinition.Scalable);
                    Main.layerColor(ref layerColorSource, ldrLayer);
                    Main.layerColor(ref layerColorDestination, ldrLayer);
                }
                else
                {
                    Main.layerColor(ref layerColorSource, layer);
                    Main.layerColor(ref layerColorDestination, layer);
                }



                var currentArrowColor = (Color)Main.acadDimstyleGet(leaderDefinition.DimStyle, "DIMCLRD", true);
                if (currentArrowColor.isByLayer())
                {
                    leaderDefinition.ArrowColor.Equals(layerColorSource);
                }
                // Arrow color uses the same rule as text color: it is stored only when flagged and
                // unequal to the style's DIMCLRD.
                if (leaderDefinition.OverwriteArrowColor && !leaderDefinition.ArrowColor.Equals(currentArrowColor))
                {
                    Write(mgr, "DIMCLRD", leaderDefinition.ArrowColor);
                }
                else
                {
                    mgr.att_remove("DIMCLRD");
                    leaderDefinition.ArrowColor = currentArrowColor;
                }



                return mgr.gen_from_cfg(true);
            }
        }

        /// <summary>
        /// Writes the membrane fields. CONS is set on the returned data item after gen_from_cfg,
        /// not through the manager, so it reaches only that item.
        /// </summary>
        static Cpl_Net.DataItem WriteDefinition(AthMembraneDefinition membraneDefinition)
        {
            using (var mgr = new AttributeMgr(FOLIE))
            {
                Write(mgr, "D", membraneDefinition.Thickness);
                Write(mgr, "R", membraneDefinition.FilletRadius);
                Write(mgr, "T", membraneDefinition.Division);
           

                Write(mgr, "MAT", membraneDefinition.Material);
                Write(mgr, "ORDER", membraneDefinition.ItemNumber.Value);
                Write(mgr, "DRAW", membraneDefinition.FormType.ToStr(FOLIE));
                Write(mgr, "IS_HATCH", membraneDefinition.HatchType.ToInt());
                Write(mgr, "IS_LAY", membraneDefinition.LayerType.ToInt());

                var dataItem  = mgr.gen_from_cfg(true);
                dataItem.set("CONS", membraneDefinition.MembraneType.ToStr());
                return dataItem;
            }
        }

        /// <summary>
        /// Writes the gasket fields and stores the on-screen flag under [ATH_MENU, DICHT] with the
        /// same null-or-1 encoding as the spacer.
        /// </summary>
        static Cpl_Net.DataItem WriteDefinition(AthGasketDefinition gasketDefinition)
        {
            using (var mgr = new AttributeMgr(DICHT))
            {
                var array = new object[] { ATH_MENU, DICHT };
                if (gasketDefinition.DetermineOnScreen)
                {
                    Main.cfgSet(array, null);
                }
                else
                {
                    Main.cfgSet(array, 1);
                }

                Write(mgr, "B", gasketDefinition.Width);
                Write(mgr, "H", gasketDefinition.Height);

                Write(mgr, "MAT", gasketDefinition.Material);
                Write(mgr, "ORDER", gasketDefinition.ItemNumber.Value);

                Write(mgr, "HATCH", gasketDefinition.FormType.ToStr(DICHT));
                Write(mgr, "IS_HATCH", gasketDefinition.HatchType.ToInt());
                Write(mgr, "IS_LAY", gasketDefinition.LayerType.ToInt());

                Write(mgr, "VIEW", gasketDefinition.View.ToInt());

                return mgr.gen_from_cfg(true);
            }
        }

        /// <summary>
        /// Writes the seal fields. The booleans are re-encoded as the letters the reader compares
        /// against: CONS "D" or "V", and HATCH "K" or "N".
        /// </summary>
        static Cpl_Net.DataItem WriteDefinition(AthSealDefinition sealDefinition)
        {
            using (var mgr = new AttributeMgr(SILIKON))
            {
                var array = new object[] { ATH_MENU, SILIKON };
                if (sealDefinition.DetermineOnScreen)
                {
                    Main.cfgSet(array, null);
                }
                else
                {
                    Main.cfgSet(array, 1);
                }

                Write(mgr, "B", sealDefinition.Width);
                Write(mgr, "W", sealDefinition.Angle);

                Write(mgr, "MAT", sealDefinition.Material);
                Write(mgr, "ORDER", sealDefinition.ItemNumber.Value);

                Write(mgr, "CONS", sealDefinition.Cons ? "D" : "V");
                Write(mgr, "VAR", Convert.ToInt32(sealDefinition.VariantType));
                Write(mgr, "HATCH", sealDefinition.Hatch == true ? "K" : "N");
                Write(mgr, "HATCH2", sealDefinition.Hatch2 == true ? "K" : "N");

                Write(mgr, "IS_HATCH", sealDefinition.HatchType.ToInt());
                Write(mgr, "IS_HATCH2", sealDefinition.HatchType2.ToInt());
                Write(mgr, "IS_LAY", sealDefinition.LayerType.ToInt());

                return mgr.gen_from_cfg(true);
            }
        }


        /// <summary>
        /// Returns null when the attribute is absent. Otherwise the stored number is converted in
        /// place from the record's INSUNIT unit, or ALUNI_LENGTH when none is set, to ALUNI_METRIC.
        /// </summary>
        static Millimeter ReadMillimeter(AttributeMgr mgr, string name)
        {
            var d = 0d;
            if (mgr.att_get(name, ref d))
            {
                var unit = lUnit.ALUNI_LENGTH;
                mgr.att_get(INSUNIT, ref unit);

                Main.acad_unit_cv(ref d, unit, lUnit.ALUNI_METRIC);

                return Millimeter.Create(d);
            }
            return null;
        }

        /// <summary>
        /// The angle is taken as stored, with no unit conversion. It is null when absent.
        /// </summary>
        static Radian ReadRadian(AttributeMgr mgr, string name)
        {
            var d = 0d;
            if (mgr.att_get(name, ref d))
            {
                return new Radian(d);
            }
            return null;
        }

        /// <summary>
        /// Distinguishes a missing attribute (null) from a stored empty string. The text-style
        /// override check depends on that difference.
        /// </summary>
        static string ReadString(AttributeMgr mgr, string name)
        {
            var s = "";
            if (mgr.att_get(name, ref s))
            {
                return s;
            }
            return null;
        }
        /// <summary>
        /// Returns an empty array when the attribute is absent, never null.
        /// </summary>
        static string[] ReadStringArray(AttributeMgr mgr, string name)
        {
            var array = new string[] { };
            mgr.att_get(name, ref array);
            return array;
        }

        /// <summary>
        /// A missing attribute reads as false.
        /// </summary>
        static bool ReadBool(AttributeMgr mgr, string name)
        {
            var b = false;
            mgr.att_get(name, ref b);
            return b;
        }

        /// <summary>
        /// Returns defaultValue when the attribute is absent.
        /// </summary>
        static int ReadInteger(AttributeMgr mgr, string name, int defaultValue)
        {
            var i = defaultValue;
            if (mgr.att_get(name, ref i))
            {
                return i;
            }
            return defaultValue;
        }

        static int[] ReadIntegerArray(AttributeMgr mgr, string name)
        {
            var array = new int[] { };
            mgr.att_get(name, ref array);
            return array;
        }

        /// <summary>
        /// Nullable variant: null means the attribute is absent, so callers can fall back to the
        /// dimension style.
        /// </summary>
        static double? ReadDouble(AttributeMgr mgr, string name)
        {
            var d = (double?)null;
            if (mgr.att_get(name, ref d))
            {
                return d.Value;
            }
            return null;
        }

        /// <summary>
        /// Non-nullable variant returning defaultValue when the attribute is absent.
        /// </summary>
        static double ReadDouble(AttributeMgr mgr, string name, double defaultValue)
        {
            var d = defaultValue;
            if (mgr.att_get(name, ref d))
            {
                return d;
            }
            return defaultValue;
        }

        static double[] ReadDoubleArray(AttributeMgr mgr, string name)
        {
            var array = new double[] { };
            mgr.att_get(name, ref array);
            return array;
        }

        /// <summary>
        /// Returns null when the attribute is absent, and callers treat that as no override.
        /// </summary>
        static Color ReadCplNetColor(AttributeMgr mgr, string name)
        {
            var c = new Color();
            if (mgr.att_get(name, ref c))
            {
                return c;
            }
            return null;
        }




        /// <summary>
        /// -1 acts as a sentinel that deletes the attribute instead of storing it. This applies to
        /// every double written through here, such as indent, text height, gap and arrow size.
        /// </summary>
        static bool Write(AttributeMgr mgr, string name, double value)
        {
            if (value == -1)
            {
                return mgr.att_remove(name);
            }

            return mgr.att_set(name, value);
        }
        static bool Write(AttributeMgr mgr, string name, double[] value)
        {
            return mgr.att_set(name, value);
        }
        static bool Write(AttributeMgr mgr, string name, int value)
        {
            return mgr.att_set(name, value);
        }
        static bool Write(AttributeMgr mgr, string name, int[] value)
        {
            return mgr.att_set(name, value);
        }
        static bool Write(AttributeMgr mgr, string name, string value)
        {
            return mgr.att_set(name, value);
        }

        static bool Write(AttributeMgr mgr, string name, string[] value)
        {
            return mgr.att_set(name, value);
        }
        static bool Write(AttributeMgr mgr, string name, bool value)
        {
            return mgr.att_set(name, value);
        }
        /// <summary>
        /// Inverse of ReadMillimeter: null removes the attribute, and any other value is converted
        /// from ALUNI_METRIC back into the record's INSUNIT unit before storing. None of the
        /// writers here set INSUNIT, so the unit is whatever the record already holds, or
        /// ALUNI_LENGTH.
        /// </summary>
        static bool Write(AttributeMgr mgr, string name, Millimeter value)
        {
            if (value == null)
            {
                return mgr.att_remove(name);
            }

            var unit = lUnit.ALUNI_LENGTH;
            mgr.att_get(INSUNIT, ref unit);

            var d = value.Value;
            Main.acad_unit_cv(ref d, lUnit.ALUNI_METRIC, unit);
            return mgr.att_set(name, d);
        }

        /// <summary>
        /// A null angle removes the attribute. Otherwise its value is stored unconverted.
        /// </summary>
        static bool Write(AttributeMgr mgr, string name, Radian value)
        {
            if (value == null)
            {
                return mgr.att_remove(name);
            }

            return mgr.att_set(name, value.Value);
        }


        static bool Write(AttributeMgr mgr, string name, Color value)
        {
            return mgr.att_set(name, value);
        }

        /// <summary>
        /// The last three views use codes 32 to 34 rather than continuing after Solid's 3.
        /// ToGeometryView uses the same table, and unknown views throw here.
        /// </summary>
        public static int ToInt(this GeometryView view)
        {
            switch (view)
            {
                case GeometryView.Left: return 0;
                case GeometryView.Top: return 1;
                case GeometryView.Front: return 2;
                case GeometryView.Right: return 32;
                case GeometryView.Bottom: return 33;
                case GeometryView.Rear: return 34;
                case GeometryView.Solid: return 3;
            }
            throw new Exception("Unknown geometryView");
        }

        /// <summary>
        /// Unknown codes read back as Left.
        /// </summary>
        static GeometryView ToGeometryView(this int i)
        {
            switch (i)
            {
                case 0: return GeometryView.Left;
                case 1: return GeometryView.Top;
                case 2: return GeometryView.Front;
                case 32: return GeometryView.Right;
                case 33: return GeometryView.Bottom;
                case 34: return GeometryView.Rear;
                case 3: return GeometryView.Solid;
            }
            return GeometryView.Left;
        }

        /// <summary>
        /// Anything other than "W" or "H", including null, reads as Door.
        /// </summary>
        static InsulType ToInsulType(this string s)
        {
            switch (s)
            {
                case "W": return InsulType.Door;
                case "H": return InsulType.Cassette;
            }
            return InsulType.Door;
        }
        static string ToStr(this InsulType insulType)
        {
            switch (insulType)
            {
                case InsulType.Door: return "W";
                case InsulType.Cassette: return "H";
            }
            throw new Exception("Unknown insulType");
        }

        /// <summary>
        /// The same FormType uses different letters per type key. For example, Rectangle is "R" for
        /// KLOTZ, "K" for DM and FOLIE, and "N" for DICHT. Unmatched letters or keys give
        /// Rectangle.
        /// </summary>
        static FormType ToFormType(this string s, string type)
        {
            if (type == KLOTZ)
            {
                switch (s)
                {
                    case "R": return FormType.Rectangle;
                    case "N": return FormType.Other;
                    case "M": return FormType.Contour;
                }
            }
            else if (type == DM)
            {
                switch (s)
                {
                    case "K": return FormType.Rectangle;
                    case "F": return FormType.CircularSegment;
                    case "S": return FormType.Contour;
                }
            }
            else if (type == FOLIE)
            {
                switch (s)
                {
                    case "K": return FormType.Rectangle;
                    case "F": return FormType.CircularSegment;
                    case "L": return FormType.Spiral;
                    case "S": return FormType.Contour;
                }
            }
            else if (type == DICHT)
            {
                switch (s)
                {
                    case "N": return FormType.Rectangle;
                    case "M": return FormType.Contour;
                }
            }

            return FormType.Rectangle;
        }
        /// <summary>
        /// Returns "" for a form type not listed under the given key, for example Spiral for KLOTZ.
        /// </summary>
        static string ToStr(this FormType formType, string type)
        {
            if (type == KLOTZ)
            {
                switch (formType)
                {
                    case FormType.Rectangle: return "R";
                    case FormType.Other: return "N";
                    case FormType.Contour: return "M";
                }
            }
            else if (type == DM)
            {
                switch (formType)
                {
                    case FormType.Rectangle: return "K";
                    case FormType.CircularSegment: return "F";
                    case FormType.Contour: return "S";
                }
            }
            else if (type == FOLIE)
            {
                switch (formType)
                {
                    case FormType.Rectangle: return "K";
                    case FormType.CircularSegment: return "F";
                    case FormType.Spiral: return "L";
                    case FormType.Contour: return "S";
                }
            }
            else if (type == DICHT)
            {
                switch (formType)
                {
                    case FormType.Rectangle: return "N";
                    case FormType.Contour: return "M";
                }
            }
            return "";
        }

        /// <summary>
        /// Codes outside 0 to 2 read as Layer1.
        /// </summary>
        public static LayerHatchType ToLayerHatchType(this int i)
        {
            switch (i)
            {
                case 0: return LayerHatchType.Layer1;
                case 1: return LayerHatchType.Layer2;
                case 2: return LayerHatchType.Layer3;
            }
            return LayerHatchType.Layer1;
        }
        public static int ToInt(this LayerHatchType layerHatchType)
        {
            switch (layerHatchType)
            {
                case LayerHatchType.Layer1: return 0;
                case LayerHatchType.Layer2: return 1;
                case LayerHatchType.Layer3: return 2;
            }
            throw new Exception("Unknown layerHatchType");
        }

        static ConstructionType ToConstructionType(this string s)
        {
            switch (s)
            {
                case "G": return ConstructionType.General;
                case "B": return ConstructionType.Standard;
                case "K": return ConstructionType.Corner;
                case "R": return ConstructionType.Inserted;
                case "F": return ConstructionType.Rbd;
                case "P": return ConstructionType.Ribbbed;
            }
            return ConstructionType.General;
        }

        static string ToStr(this ConstructionType constructionType)
        {
            switch (constructionType)
            {
                case ConstructionType.General: return "G";
                case ConstructionType.Standard: return "B";
                case ConstructionType.Corner: return "K";
                case ConstructionType.Inserted: return "R";
                case ConstructionType.Rbd: return "F";
                case ConstructionType.Ribbbed: return "P";
            }
            throw new Exception("Unknown constructionType");
        }
        /// <summary>
        /// Only codes 1 to 3 map, to the plain joint types. Everything else reads as Rbl45.
        /// </summary>
        static CornerJointType ToCornerJointType(this int i)
        {
            switch (i)
            {
                case 1: return CornerJointType.Rbl45;
                case 2: return CornerJointType.Rbl90;
                case 3: return CornerJointType.Rbl135;
            }
            return CornerJointType.Rbl45;
        }
        /// <summary>
        /// The _45 variants collapse onto the codes of their base type. Any unlisted value writes
        /// 1.
        /// </summary>
        static int ToInt(this CornerJointType cornerJointType)
        {
            switch (cornerJointType)
            {
                case CornerJointType.Rbl0_45: return 1;
                case CornerJointType.Rbl45: return 1;
                case CornerJointType.Rbl90: return 2;
                case CornerJointType.Rbl90_45: return 2;
                case CornerJointType.Rbl135: return 3;
            }
            return 1;
        }
        /// <summary>
        /// Index-to-factor table. Unknown indices give 0.8, the same as index 3.
        /// </summary>
        public static double ToWidthFactor(this int i)
        {
            switch (i)
            {
                case 1: return 0.5;
                case 2: return 0.6;
                case 3: return 0.8;
                case 4: return 1;
            }
            return 0.8;
        }
        /// <summary>
        /// Extension on any double, matched by exact equality. Values produced by ToWidthFactor
        /// match their case, and anything else writes 3.
        /// </summary>
        public static int ToInt(this double widthFactor)
        {
            switch (widthFactor)
            {
                case 0.5: return 1;
                case 0.6: return 2;
                case 0.8: return 3;
                case 1: return 4;
            }
            return 3;
        }

        /// <summary>
        /// Anything other than "V" reads as Horizontal.
        /// </summary>
        static Direction ToDirectionType(this string s)
        {
            switch (s)
            {
                case "H": return Direction.Horizontal;
                case "V": return Direction.Vertical;
            }
            return Direction.Horizontal;
        }
        static string ToStr(this Direction direction)
        {
            switch (direction)
            {
                case Direction.Horizontal: return "H";
                case Direction.Vertical: return "V";
            }
            throw new Exception("Unknown Alignment");
        }

        /// <summary>
        /// Decodes only the bare shape code. The horizontally and vertically divided forms are the
        /// base code plus 16 and plus 32 (Square 1, 17, 33). Unmatched codes, including ones still
        /// carrying the 64/128/256 flags, read as Text.
        /// </summary>
        static FrameType ToFrameType(this int i)
        {
            switch (i)
            {
                // Code 0 is ambiguous between Text and TextUnderlined. It is resolved by opening
                // the leader record of the configured subtype and reading BASELINE, which is false
                // when absent.
                case 0:
                    var subType = LDR;
                    Main.cfgGet(new object[] { "*LDR*", "SUBTYPE" }, ref subType);
                    using (var mgr = new AttributeMgr(LDR, subType))
                    {
                        return (ReadBool(mgr, "BASELINE") ? FrameType.TextUnderlined : FrameType.Text);
                    }
                case 1: return FrameType.Square;
                case 17: return FrameType.SquareHorizontallyDivided;
                case 33: return FrameType.SquareVerticallyDivided;

                case 2: return FrameType.Circle;
                case 18: return FrameType.CircleHorizontallyDivided;
                case 34: return FrameType.CircleVerticallyDivided;

                case 3: return FrameType.Rhombus;
                case 19: return FrameType.RhombusHorizontallyDivided;
                case 35: return FrameType.RhombusVerticallyDivided;

                case 4: return FrameType.Hexagon;
                case 20: return FrameType.HexagonHorizontallyDivided;
                case 36: return FrameType.HexagonVerticallyDivided;

                case 5: return FrameType.Rectangle;
                case 21: return FrameType.RectangleHorizontallyDivided;
                case 37: return FrameType.RectangleVerticallyDivided;

                case 6: return FrameType.SlottedHole;
                case 22: return FrameType.SlottedHoleHorizontallyDivided;
                case 38: return FrameType.SlottedHoleVerticallyDivided;

                case 7: return FrameType.HexagonFlat;
                case 23: return FrameType.HexagonFlatHorizontallyDivided;
                case 39: return FrameType.HexagonFlatVerticallyDivided;

            }
            return FrameType.Text;
        }

        /// <summary>
        /// Both text variants encode as 0, so the caller writes BASELINE separately. Unknown types
        /// throw.
        /// </summary>
        static int ToInt(this FrameType frameType)
        {
            switch (frameType)
            {
                case FrameType.Text: return 0;
                case FrameType.TextUnderlined: return 0;
                
                case FrameType.Square: return 1;
                case FrameType.SquareHorizontallyDivided: return 17;
                case FrameType.SquareVerticallyDivided: return 33;

                case FrameType.Circle: return 2;
                case FrameType.CircleHorizontallyDivided: return 18;
                case FrameType.CircleVerticallyDivided: return 34;

                case FrameType.Rhombus: return 3;
                case FrameType.RhombusHorizontallyDivided: return 19;
                case FrameType.RhombusVerticallyDivided: return 35;

                case FrameType.Hexagon: return 4;
                case FrameType.HexagonHorizontallyDivided: return 20;
                case FrameType.HexagonVerticallyDivided: return 36;

                case FrameType.Rectangle: return 5;
                case FrameType.RectangleHorizontallyDivided: return 21;
                case FrameType.RectangleVerticallyDivided: return 37;

                case FrameType.SlottedHole: return 6;
                case FrameType.SlottedHoleHorizontallyDivided: return 22;
                case FrameType.SlottedHoleVerticallyDivided: return 38;

                case FrameType.HexagonFlat: return 7;
                case FrameType.HexagonFlatHorizontallyDivided: return 23;
                case FrameType.HexagonFlatVerticallyDivided: return 39;
            }
            throw new Exception("Unknown frameType");
        }
        /// <summary>
        /// Two-letter codes, vertical position first. Unknown or null strings read as TopLeft.
        /// </summary>
        static BasePointAlignment ToBasePointAlignmentType(this string s)
        {
            switch (s)
            {
                case "TL": return BasePointAlignment.TopLeft;
                case "TC": return BasePointAlignment.TopCenter;
                case "TR": return BasePointAlignment.TopRight;
                case "CL": return BasePointAlignment.CenterLeft;
                case "CC": return BasePointAlignment.Center;
                case "CR": return BasePointAlignment.CenterRight;
                case "BL": return BasePointAlignment.BottomLeft;
                case "BC": return BasePointAlignment.BottomCenter;
                case "BR": return BasePointAlignment.BottomRight;
            }
            return BasePointAlignment.TopLeft;
        }
        static string ToStr(this BasePointAlignment basePointAlignment)
        {
            switch (basePointAlignment)
            {
                case BasePointAlignment.TopLeft: return "TL";
                case BasePointAlignment.TopCenter: return "TC";
                case BasePointAlignment.TopRight: return "TR";
                case BasePointAlignment.CenterLeft: return "CL";
                case BasePointAlignment.Center: return "CC";
                case BasePointAlignment.CenterRight: return "CR";
                case BasePointAlignment.BottomLeft: return "BL";
                case BasePointAlignment.BottomCenter: return "BC";
                case BasePointAlignment.BottomRight: return "BR";
            }
            throw new Exception("Unknown basePointAlignment");
        }


        /// <summary>
        /// ClosedFilled maps to the empty string. Because of this, the reader treats an empty
        /// DIMBLK as no override.
        /// </summary>
        public static string ToStr(this ArrowType arrowType)
        {
            switch (arrowType)
            {
                case ArrowType.ClosedFilled: return "";
                case ArrowType.ClosedBlank: return "_ClosedBlank";
                case ArrowType.Closed: return "_Closed";
                case ArrowType.Dot: return "_Dot";
                case ArrowType.ArchTick: return "_ArchTick";
                case ArrowType.Oblique: return "_Oblique";
                case ArrowType.Open: return "_Open";
                case ArrowType.Origin: return "_Origin";
                case ArrowType.Origin2: return "_Origin2";
                case ArrowType.Open90: return "_Open90";
                case ArrowType.Open30: return "_Open30";
                case ArrowType.DotSmall: return "_DotSmall";
                case ArrowType.DotBlank: return "_DotBlank";
                case ArrowType.Small: return "_Small";
                case ArrowType.BoxBlank: return "_BoxBlank";
                case ArrowType.BoxFilled: return "_BoxFilled";
                case ArrowType.DatumBlank: return "_DatumBlank";
                case ArrowType.DatumFilled: return "_DatumFilled";
                case ArrowType.Integral: return "_Integral";
                case ArrowType.None: return "_None";
                // UserSpecific maps to "-1", which WriteDefinition for leaders checks to skip
                // arrow handling.
                case ArrowType.UserSpecific: return "-1";
            }
            throw new Exception("Unknown arrowType");
        }
        /// <summary>
        /// Both "" and unknown strings, including null, read as ClosedFilled.
        /// </summary>
        public static ArrowType ToArrowType(this string s)
        {
            switch (s)
            {
                case "": return ArrowType.ClosedFilled;
                case "_ClosedBlank": return ArrowType.ClosedBlank;
                case "_Closed": return ArrowType.Closed;
                case "_Dot": return ArrowType.Dot;
                case "_ArchTick": return ArrowType.ArchTick;
                case "_Oblique": return ArrowType.Oblique;
                case "_Open": return ArrowType.Open;
                case "_Origin": return ArrowType.Origin;
                case "_Origin2": return ArrowType.Origin2;
                case "_Open90": return ArrowType.Open90;
                case "_Open30": return ArrowType.Open30;
                case "_DotSmall": return ArrowType.DotSmall;
                case "_DotBlank": return ArrowType.DotBlank;
                case "_Small": return ArrowType.Small;
                case "_BoxBlank": return ArrowType.BoxBlank;
                case "_BoxFilled": return ArrowType.BoxFilled;
                case "_DatumBlank": return ArrowType.DatumBlank;
                case "_DatumFilled": return ArrowType.DatumFilled;
                case "_Integral": return ArrowType.Integral;
                case "_None": return ArrowType.None;
                case "-1": return ArrowType.UserSpecific;
            }
            return ArrowType.ClosedFilled;
        }

        /// <summary>
        /// Unknown or missing CONS letters read as Extended, not as the first entry.
        /// </summary>
        static MembraneType ToMembraneType(this string s)
        {
            switch (s)
            {
                case "N": return MembraneType.Standard;
                case "E": return MembraneType.Extended;
                case "P": return MembraneType.Partial;
            }
            return MembraneType.Extended;
        }
        static string ToStr(this MembraneType membraneType)
        {
            switch (membraneType)
            {
                case MembraneType.Standard: return "N";
                case MembraneType.Extended: return "E";
                case MembraneType.Partial: return "P";
            }
            throw new Exception("Unknown membraneType");
        }
    }
}
