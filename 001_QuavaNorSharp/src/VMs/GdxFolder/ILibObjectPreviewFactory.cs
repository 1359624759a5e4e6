/*
 * Builds Gdx previews of library definitions for a given view direction and view type, or builds a
 * default preview. It also reports, for each object type, the available directions and the default
 * direction and mode.
 */
using System.Collections.Generic;

using QuavaNorSharp.Models.Libs;
using PRIBEREN.ViewModels.GdxFolder;
namespace QuavaNorSharp.VMs.GdxFolder {
    public interface ILibObjectPreviewFactory {

        Gdx CreatePreview(Library lib, LibObjectDefinition definition, ViewDirection viewDir, ViewType viewMode);

        Gdx CreateDefaultPreview(ViewDirection currentViewDirection, ViewType currentViewType);

        IReadOnlyList<ViewDirection> GetViewDirections(LibraryObjectType objType);

        ViewDirection GetDefaultViewDirection(LibraryObjectType objType);

        ViewType GetDefaultViewMode(LibraryObjectType objType);
    }
}
