/*
 * Returns a new list with every string uppercased in the current culture and leaves the input list
 * unchanged. A null element throws.
 */
using System;
using System.Collections.Generic;
using frmsExtensions;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using System.Windows.Forms;

namespace csExtensions
{
    static class _String
    {
        internal static List<string> dtToUpper(this List<string> _InputList)
        {
            return _InputList.ConvertAll(_t => _t.ToUpper());
        }//dt:toUpper
    }//cls
}//ns
