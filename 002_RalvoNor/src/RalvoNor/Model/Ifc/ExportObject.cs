/*
 * Holds one object to export: its type, attribute map, name, solid and color pairs and matrix
 * list, plus settable label, assembly name, assembly counter and transparency. Child objects added
 * through AddSubItem turn instances into a tree. A static helper turns an uppercase type code into
 * the enum value.
 */
using Cpl_Net;
using System.Collections.Generic;

namespace RalvoNor.Model.Ifc
{
    public class ExportObject
    {

        /// <summary>
        /// Matching is exact and case-sensitive, so "bar", an empty string or null all give
        /// Unknown.
        /// </summary>
        internal static ExportObjectType StringToType(string s)
        {
            switch (s)
            {
                case "BAR": return ExportObjectType.BAR;
                case "BUILD": return ExportObjectType.BUILD;
                case "PANEL": return ExportObjectType.PANEL;
                case "ELEM": return ExportObjectType.ELEM;
                case "FRONT": return ExportObjectType.FRONT;
                case "LOGI_ELEM": return ExportObjectType.LOGI_ELEM;
                case "GROUP": return ExportObjectType.GROUP;
                case "SOLID": return ExportObjectType.SOLID;
                case "ESHEET": return ExportObjectType.ESHEET;
                case "EXTR": return ExportObjectType.EXTR;
                case "DIN": return ExportObjectType.DIN;
                case "BGR": return ExportObjectType.BGR;
            }
            return ExportObjectType.Unknown;
        }

        internal ExportObjectType ObjType { get; }
        internal Dictionary<string, string> Attributes { get; }
        internal string Name { get; }
        internal List<Matrix3d> BgrMatrix { get; }
        internal List<KeyValuePair<Color, Ename>> SolidAndColorIndexList { get; }

        internal string AssemblyName { get; set; }

        internal string Label { get; set; } = "";

        internal int LastAssembly { get; set; } = 0;

        internal double Transparency { get; set; } = 0;

        /// <summary>
        /// Children are kept in the order added, with no check for duplicates.
        /// </summary>
        private readonly List<ExportObject> _SubItems = new List<ExportObject>();

        /// <summary>
        /// Returns the live list, so callers can change the children without AddSubItem.
        /// </summary>
        internal List<ExportObject> SubItems => _SubItems; 

        internal void AddSubItem(ExportObject SubItem) => _SubItems.Add(SubItem);

        /// <summary>
        /// The dictionary and lists are stored by reference, so the caller's later changes show up
        /// here.
        /// </summary>
        public ExportObject(string objName, ExportObjectType objType, Dictionary<string, string> attributes, List<KeyValuePair<Color, Ename>> solidsAndColors, List<Matrix3d> matrix)
        {
            ObjType = objType;
            Attributes = attributes;
            SolidAndColorIndexList = solidsAndColors;
            Name = objName;
            BgrMatrix = matrix;
        }
    }


}
