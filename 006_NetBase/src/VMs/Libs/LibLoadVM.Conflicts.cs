using System;
using System.Collections.Generic;
using System.Linq;
using NetBase.Model.Libs;
using NetBase.Views.Controls;

namespace NetBase.VMs.Libs
{
    /// <summary>
    /// The conflict check before an import (written for this part: the first commit calls it but
    /// holds it nowhere).
    /// </summary>
    public partial class LibLoadVM
    {
        /// <summary>
        /// True (the import is not done and the dialog stays open) when definitions checked in
        /// different source libraries have the same path, so that one would overwrite the other in
        /// the target; the user is shown which paths.
        /// </summary>
        private bool CheckConflicts(Dictionary<Library, List<LibObjectDefinition>> sortedItems)
        {
            var conflicts = sortedItems
                .SelectMany(kv => kv.Value.Select(def => new { Library = kv.Key, def.Path }))
                .GroupBy(x => x.Path, StringComparer.OrdinalIgnoreCase)
                .Where(g => g.Select(x => x.Library).Distinct().Count() > 1)
                .Select(g => g.Key)
                .ToList();
            if (conflicts.Count == 0)
                return false;

            GeneralMessageBox.ShowMessage(WindowTitle ?? string.Empty,
                "Gleiche Definitionen aus mehreren Bibliotheken gewählt:" + Environment.NewLine + string.Join(Environment.NewLine, conflicts),
                GeneralMessageBox.MessageBoxType.Ok, GeneralMessageBox.MessageBoxImage.Warning, null, WindowHandle);
            return true;
        }
    }
}
