/*
 * Asks a yes/no question on the AutoCAD command line as a keyword prompt. The short overload
 * supplies Ja and Nein as the keywords. Both build options that append the two keywords to the
 * message and make one of them the default, and they return the raw PromptResult for the caller to
 * check its Status and StringResult.
 */
using System;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;

namespace AcObjectExtensions
{
    internal static class _Editor
    {
        internal static PromptResult dtGetYesNo(this Editor _ed, string _Message, Boolean _DefaultJA)
        {
            return _ed.dtGetYesNo(_Message, "Ja", "Nein", _DefaultJA);
        }

        internal static PromptResult dtGetYesNo(this Editor _ed, string _Message, string _yes, string _no, Boolean _DefaultJA)
        {
            PromptKeywordOptions pkOpt = new PromptKeywordOptions("\n" + _Message);
            pkOpt.AppendKeywordsToMessage = true;
            pkOpt.Keywords.Add(_yes);
            pkOpt.Keywords.Add(_no);
            pkOpt.AllowNone = false;

            if (_DefaultJA)
                pkOpt.Keywords.Default = _yes;
            else
                pkOpt.Keywords.Default = _no;

            return _ed.GetKeywords(pkOpt);
        }
    }
}
