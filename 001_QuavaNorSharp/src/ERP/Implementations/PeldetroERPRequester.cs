/*
 * Reads an XML project export into serializer-generated types, finds the export project that
 * matches a model project's root, and searches that project for an item by its position number.
 * The search goes depth-first through a project's direct items, then its axes' bars, then its
 * groups, then its project parts, and returns the first match. The overloads call each other, so
 * how deep the search goes depends on how deeply the file nests parts and groups. Helpers also
 * turn a bar's cut angles into name/value pairs and parse and convert numeric strings. Read
 * failures are logged and give null instead of throwing.
 */
using QuavaNorSharp.ERP.Implementations.AthERPData;
using Cpl_Net;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace QuavaNorSharp.ERP.Implementations {
    internal static class AthERPRequester {
        /// <summary>
        /// A fixed culture makes parsing the same on every machine: "12.5" always reads as twelve
        /// and a half.
        /// </summary>
        private static readonly CultureInfo _CultureInfo = CultureInfo.GetCultureInfo("en-US");
        /// <summary>
        /// Returns null if the file cannot be opened or the XML fails to deserialize. Both failures
        /// are logged.
        /// </summary>
        public static projects ReadAthERPFile(string fileName) {
            projects projects = null;
            XmlSerializer serializer = new XmlSerializer(typeof(projects));
            try {
                using (FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)) { // FileShare.ReadWrite lets other processes keep the file open for writing
                    // The inner try catches deserialization errors. The outer one catches errors
                    // from opening the file.
                    try {
                        projects = serializer.Deserialize(fileStream) as projects;
                    }
                    catch (Exception e)
                    {
                        ExceptionLogger.logException(e);
                    }
                }
            }
            catch (Exception e) {
                ExceptionLogger.logException(e);
            }
            return projects;
        }
        /// <summary>
        /// Matching uses the root of the model project, so a nested model project resolves to its
        /// top-level export project. Names are compared exactly and case-sensitively, and the first
        /// project with that name wins.
        /// </summary>
        public static project GetAthProject(projects peldetroProjects, Models.AthProject.Project modelProject) {
            if (peldetroProjects == null) {
                return null;
            }
            Models.AthProject.Project rootModelProject = Models.AthProject.Model.Requester.GetRootProject(modelProject);
            if (rootModelProject == null) {
                return null;
            }
            foreach (project project in peldetroProjects.project) {
                if (string.Equals(project.name, rootModelProject.Name)) {
                    return project;
                }
            }
            return null;
        }
        /// <summary>
        /// The search order decides ties. If a position number appears both as a direct item and as
        /// a bar in an axis, the direct item is returned.
        /// </summary>
        public static ItemBase GetItemByPosNumber(project peldetroProject, string posNumber) {
            ItemBase foundItem = GetItemByPosNumber(peldetroProject.Items, posNumber);
            if (foundItem != null)
                return foundItem;

            foundItem = GetItemByPosNumber(peldetroProject.axes, posNumber);
            if (foundItem != null)
                return foundItem;

            foundItem = GetItemByPosNumber(peldetroProject.groups, posNumber);
            if (foundItem != null)
                return foundItem;

            foundItem = GetItemByPosNumber(peldetroProject.projectparts, posNumber);
            if (foundItem != null)
                return foundItem;

            return null;
        }
        /// <summary>
        /// Follows the same order as the project-level search, so project parts can nest inside one
        /// another to any depth.
        /// </summary>
        public static ItemBase GetItemByPosNumber(projectpart peldetroProjectPart, string posNumber) {
            ItemBase foundItem = GetItemByPosNumber(peldetroProjectPart.Items, posNumber);
            if (foundItem != null)
                return foundItem;

            foundItem = GetItemByPosNumber(peldetroProjectPart.axes, posNumber);
            if (foundItem != null)
                return foundItem;

            foundItem = GetItemByPosNumber(peldetroProjectPart.groups, posNumber);
            if (foundItem != null)
                return foundItem;

            foundItem = GetItemByPosNumber(peldetroProjectPart.projectparts, posNumber);
            if (foundItem != null)
                return foundItem;

            return null;
        }
        /// <summary>
        /// Groups are not searched for project parts, so the search below a group only goes into
        /// its items, its axes and its nested groups.
        /// </summary>
        public static ItemBase GetItemByPosNumber(group peldetroGroup, string posNumber) {
            ItemBase foundItem = GetItemByPosNumber(peldetroGroup.Items, posNumber);
            if (foundItem != null)
                return foundItem;

            foundItem = GetItemByPosNumber(peldetroGroup.axes, posNumber);
            if (foundItem != null)
                return foundItem;

            foundItem = GetItemByPosNumber(peldetroGroup.groups, posNumber);
            if (foundItem != null)
                return foundItem;

            return null;
        }
        public static ItemBase GetItemByPosNumber(List<projectpart> projectparts, string posNumber) {
            foreach (projectpart projectpart in projectparts) {
                ItemBase foundItem = GetItemByPosNumber(projectpart, posNumber);
                if (foundItem != null)
                    return foundItem;
            }
            return null;
        }
        public static ItemBase GetItemByPosNumber(List<group> groups, string posNumber) {
            foreach (group group in groups) {
                ItemBase foundItem = GetItemByPosNumber(group, posNumber);
                if (foundItem != null)
                    return foundItem;
            }
            return null;
        }
        public static ItemBase GetItemByPosNumber(List<axis> axes, string posNumber) {
            foreach (axis axis in axes) {
                // Copying the bars into a List<ItemBase> lets the flat item search below be reused
                // for them.
                ItemBase foundItem = GetItemByPosNumber(new List<ItemBase>(axis.bars), posNumber);
                if (foundItem != null)
                    return foundItem;
            }
            return null;
        }
        public static ItemBase GetItemByPosNumber(List<ItemBase> items, string posNumber) {
            foreach (ItemBase item in items) {
                if (item == null) {
                    continue;
                }
                // Both sides are trimmed, so " 12 " matches "12". Case still has to match exactly.
                if (!string.Equals(posNumber.Trim(), item.position.Trim())) {
                    continue;
                }
                return item;
            }
            return null;
        }


        #region Get Cut
        /// <summary>
        /// Returns four pairs in a fixed order: left cut, left tilt, right cut, right tilt. The
        /// angles stay unparsed strings.
        /// </summary>
        public static List<Tuple<string, string>> GetCuts(cut cut) {
            return new List<Tuple<string, string>> {
                new Tuple<string, string>("CUT_LEFT", cut.left1angle),
                new Tuple<string, string>("TILT_LEFT", cut.left2angle),
                new Tuple<string, string>("CUT_RIGHT", cut.right1angle),
                new Tuple<string, string>("TILT_RIGHT", cut.right2angle)
            };
        }
        public static List<Tuple<string, string>> GetCuts(bar bar) {
            List<Tuple<string, string>> list = new List<Tuple<string, string>>();

            // Only the first profile's cuts are used. A bar with no profiles gives an empty list.
            // Each cut adds four pairs, so two cuts give eight entries.
            if (bar.profiles.Count > 0) {
                foreach (cut cut in bar.profiles.First().cuts) {
                    list.AddRange(GetCuts(cut));
                }
            }
            return list;
        }
        #endregion


        #region Unit Scaling
        public static double InputStringToDouble(string value) {
            // Unparseable input returns 0, which looks the same as a real zero. NumberStyles.Float
            // does not allow group separators, so "12,5" fails and gives 0.
            if (!double.TryParse(value, NumberStyles.Float, _CultureInfo, out double output)) {
                return 0;
            }
            return output;
        }
        /// <summary>
        /// The input is always treated as millimeters. When the target is also millimeters, the
        /// value is returned unchanged and the converter is never called.
        /// </summary>
        public static double ScaleToOutputUnit(double value, lUnit outputUnit = lUnit.Millimeter) {
            lUnit input = lUnit.Millimeter;
            if (input == outputUnit) {
                return value;
            }
            double output = 0;
            // The converted value comes back through the ref parameter, not through a return
            // value.
            Main.acad_unit_cv(value, input, outputUnit, ref output);
            return output;
        }
        #endregion
    }
}
