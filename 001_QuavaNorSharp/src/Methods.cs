using System;
using System.Collections.Generic;
using PRIBEREN.Model;
using Cpl_Net;
using QuavaNorSharp.Basics;

namespace QuavaNorSharp
{
    public class Methods
    {
        /// <summary>
        /// Applies 'func' to each element of the array and returns the results
        /// </summary>
        public static TOut[] MapCar<TIn, TOut>(TIn[] mapArray, Func<TIn, TOut> func)
        {
            // An empty input array yields an empty result array; a null array throws on Length.
            List<TOut> ret = new List<TOut>();
            for (int i = 0; i < mapArray.Length; i++)
            {
                ret.Add(func(mapArray[i]));
            }
            // kind of toCollection
            return ret.ToArray();
        }

        /// <summary>
        /// sets the value 'd' and formatData 'format' in accordance with the formatType 'type' and the precision max 'prec'
        /// </summary>
        public static void LabelFormatVal(ref string s, double d, string type, int prec, lFormat format, bool nullVisible)
        {
            switch (type)
            {
                // if type is kInt, the precision is overridden bc. if int is specified, accuracy requirements are not that high
                case "kInt":
                    // The cast truncates toward zero, so 2.9 gives "2" and -2.9 gives "-2".
                    s = ((int)d).ToString();
                    break;

                case "kFloat":
                    // prec is replaced by Main.precision before the format switch, so the caps
                    // below act on that result, not on the caller's value.
                    prec = Main.precision(prec, lUnit.NoUnits, format);
                    lFormat valueFormat = format;
                    switch (valueFormat)
                    {
                        /*
                        * CASE kDcmSci:
                        * SWITCH TO kSci IF VALUE IS LESS THAN MAX PRECISION
                        EG. IF ACCURACY IS SET TO 3, FORMAT WILL BE CHANGED TO kSci WHEN VALUE IS SMALLER THAN 0.001
                    */
                        case lFormat.kDcmSci:
                            {
                                // kDcmSci switches to scientific notation for non-zero values
                                // below 10^-prec; prec is capped at 8 here, so with prec 3 a value
                                // of 0.0005 is shown as kSci. Zero never switches because of the
                                // Abs(d) > 0 test.
                                prec = Math.Min(8, prec);
                                if (Math.Abs(d) > 0.0 && Math.Abs(d) < 1.0 / Math.Pow(10, prec))
                                    valueFormat = lFormat.kSci;
                                break;
                            }
                        /*
                        * CASE kSciDcm:
                        * SWITCH TO kDcm IF VALUE IS LESS THAN MAX PRECISION
                        EG. IF ACCURACY IS SET TO 3, FORMAT WILL BE CHANGED TO kDcm WHEN VALUE IS SMALLER THAN 0.001
                    */
                        case lFormat.kSciDcm:
                            {
                                // Same threshold as kDcmSci, mirrored: with prec 3 a value of
                                // 0.0005 falls back to plain decimal. Zero keeps kSciDcm.
                                prec = Math.Min(8, prec);
                                if (Math.Abs(d) > 0.0 && Math.Abs(d) < 1.0 / Math.Pow(10, prec))
                                    valueFormat = lFormat.kDcm;
                                break;
                            }

                    }
                    Main.cplRtoS(ref s, d, valueFormat, prec);
                    break;

                case "kAngle":
                    Main.cplRtoS(ref s, Main.gDeg(d), lFormat.kDcm, prec);
                    s = s + "°";
                    break;
            }

            // For kDcm this overwrites whatever the switch produced, for every type, so a kInt
            // value is reformatted with decimals too. With prec 2 the pattern is "{0:0.00}" when
            // nullVisible, else "{0:0.##}": 1.5 becomes "1.50" or "1.5".
            if (format == lFormat.kDcm)
            {
                string fmt = "{0:0.";
                for (int i = 0; i < prec; i++)
                    fmt += nullVisible ? "0" : "#";
                fmt += "}";
                s = String.Format(fmt, d);

                // The angle suffix has to be added again because the String.Format above replaced
                // s. The raw d is formatted here without the gDeg call used in the kAngle branch.
                if (type == "kAngle")
                    s = s + "°";
            }
        }
        /// <summary>
        /// syncs a give object type from the id-specific *ATH_OBJ_PROP* in the cfg
        /// </summary>
        /// <param name="type">type of the object</param>
        public static void objGenObjPropSync(string type)
        {

            string[] settings = new string[0];
            settings = CplArray.Append(settings, "DRILL");
            settings = CplArray.Append(settings, "OUTLINE");
            settings = CplArray.Append(settings, "EXTR");

            object[] cfgSettingPath = new object[0];

            if (type == "DRILL")
            {
                cfgSettingPath = new object[] { "*HZ_DRILL*" };
            }
            else if (type == "OUTLINE")
            {
                cfgSettingPath = new object[] { "*OUTL*" };
            }
            else if (type == "EXTR")
            {
                cfgSettingPath = new object[] { "*EXTR*", "DATA" };
            }

            string[] needsToMerge = new string[0];
            needsToMerge = CplArray.Append(needsToMerge, "SHELL");
            needsToMerge = CplArray.Append(needsToMerge, "WALL");
            needsToMerge = CplArray.Append(needsToMerge, "FRONT");

            // DRILL, OUTLINE and EXTR live as entries in the cfg and are merged in place there.
            // SHELL, WALL and FRONT are read from article data of an object picked through
            // Main.editObj.
            if (CplArray.Contains(settings, type))
            {
                if (cfgSettingPath.Length > 0)
                {
                    // The alias used to look up the *ATH_OBJ_PROP* profile is taken from the
                    // setting itself through Main.objKey with 3.
                    DataItem setting = Main.cfgGet(cfgSettingPath);
                    string settingAlias = Main.objKey(setting, 3);
                    DataItem profileToMerge = Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", settingAlias });
                    if (profileToMerge != null)
                    {
                        // KMergePreferSource lets values from the profile win over the existing
                        // setting. The result is only written back when a profile exists.
                        setting.mergeFrom(profileToMerge, MergeMode.KMergePreferSource);
                        Main.cfgSet(cfgSettingPath, setting);
                    }
                }
            }
            else if (CplArray.Contains(needsToMerge, type))
            {
                Ename obj = new Ename();
                DtaFilePointer fp = new DtaFilePointer();
                if (Main.editObj(ref obj, type))
                {
                    // fp is only opened when the user picks an object. Otherwise the
                    // default-constructed pointer is used by the get, set and close calls below.
                    fp = DtaFilePointer.open(DtaType.KArticleData, DtaFilePointer.kReadWrite, obj, null);
                }
                DataItem objData = fp.get(null);
                string objAlias = Main.objKey(objData, 3);
                // When the object has no alias, the type name itself is the profile key.
                if (objAlias == null || objAlias.Length == 0)
                    objAlias = type;
                DataItem profileToMerge = Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", objAlias });
                if (profileToMerge != null)
                {
                    // For FRONT only the SETTING/LAYER sub-item receives the profile, and only
                    // when it exists. Every other type merges the profile into the whole object
                    // data.
                    if (type == "FRONT")
                    {
                        // change layer
                        DataItem layer;
                        if (objData != null)
                        {
                            layer = objData.get(new object[] { "SETTING", "LAYER" });
                            if (layer != null)
                            {
                                layer.mergeFrom(profileToMerge, MergeMode.KMergePreferSource);
                                objData.set(new object[] { "SETTING", "LAYER" }, layer);
                            }
                        }
                    }
                    else
                    {
                        objData.mergeFrom(profileToMerge, MergeMode.KMergePreferSource);
                    }
                    fp.set(null, objData);
                }

                // Close is reached whether or not a profile was found, so the pointer is released
                // on both paths.
                DtaFilePointer.close(ref fp);
            }
        }
    }
}
