using System;
using NetBase.Views.Controls;

namespace NetBase.VMs.Libs.LibTreeVMs
{
    /// <summary>
    /// The warnings LibTreeRootVM asks before it deletes or purges (written for this part: the
    /// first commit calls them but holds them nowhere). Each asks Yes/No over the main dialog.
    /// </summary>
    public partial class LibTreeRootVM
    {
        private GeneralMessageBox.MessageBoxResult WarnDeletingReferencedItem()
        {
            return AskToContinue(_MessageWarningDeleteSingle);
        }

        private GeneralMessageBox.MessageBoxResult WarnDeletingReferencedItems()
        {
            return AskToContinue(_MessageWarningDeleteMultipleRefs);
        }

        private GeneralMessageBox.MessageBoxResult WarnDeletingMultipleItems()
        {
            return AskToContinue(_MessageWarningDeleteMultiple);
        }

        private GeneralMessageBox.MessageBoxResult LibCleanUpWarningMessageBox()
        {
            return AskToContinue("Alle nicht verwendeten Definitionen werden aus der Bibliothek entfernt.");
        }

        private GeneralMessageBox.MessageBoxResult AskToContinue(string warning)
        {
            return GeneralMessageBox.ShowMessage(_MessageWarning, warning + Environment.NewLine + _MessageContinue,
                GeneralMessageBox.MessageBoxType.YesNo, GeneralMessageBox.MessageBoxImage.Warning, null,
                MainVM?.WindowHandle ?? IntPtr.Zero);
        }
    }
}
