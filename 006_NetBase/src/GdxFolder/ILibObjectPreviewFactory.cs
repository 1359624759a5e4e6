/*
 * Contract that builds previews for library definitions or a default preview, and gives per object
 * type the allowed view directions and the default direction and mode.
 */
using Cpl_Net;
using NetBase.GdxFolder;
using NetBase.Model.Libs;
using System.Collections.Generic;

namespace NetBase.GdxFolder
{
    public interface ILibObjectPreviewFactory
    {
        Gdx CreatePreview(Library lib, LibObjectDefinition definition, ViewDirection viewDir, ViewType viewMode);
        Gdx CreateDefaultPreview(ViewDirection currentViewDirection, ViewType currentViewType);
        IReadOnlyList<ViewDirection> GetViewDirections(LibraryObjectType objType);
        ViewDirection GetDefaultViewDirection(LibraryObjectType objType);
        ViewType GetDefaultViewMode(LibraryObjectType objType);
    }
}
