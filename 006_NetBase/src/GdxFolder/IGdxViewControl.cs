/*
 * Contract for a control that shows a preview: commands to change the view direction and type, the
 * current choices and preview, and maps saying which view modes, directions and buttons are
 * visible.
 */
using NetBase.VMs.Helpers;
using Gdx = Cpl_Net.Gdx;
using System.Drawing;
using System.Windows;
using System.Windows.Input;

namespace NetBase.GdxFolder
{
    public interface IGdxViewControl
    {
        ICommand CmdViewDirection { get; }
        ICommand CmdViewType { get; }

        Color PreViewForegroundColor { get; }

        ViewDirection CurrentViewDirection { get; set; }
        ViewType CurrentViewType { get; set; }
        Gdx CurrentPreview { get; }

        KeyValueMap<ViewType, Visibility> ViewModeVisibility { get; }

        KeyValueMap<ViewDirection, Visibility> ViewDirectionVisibility { get; }

        Visibility ViewButtonVisibility { get; }
    }
}
