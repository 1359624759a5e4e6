/*
 * Tree selection modes; Multiple is 0 and therefore the default.
 */
using System;

namespace NetBase.Views.Controls
{
    public enum TreeViewSelectionMode
    {
        Multiple = 0,
        Single = 1,
    }
}
