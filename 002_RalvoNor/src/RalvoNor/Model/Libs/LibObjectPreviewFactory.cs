using System;
using System.Collections.Generic;
using Cpl_Net;
using NetBase.GdxFolder;
using NetBase.Model.Libs;
using NetBase.Views.Interfaces;

namespace RalvoNor.Model.Libs
{
    /// <summary>
    /// Previews of library objects for the library dialogs, and the view parameters the kernel's
    /// library functions take (written: held nowhere in the tree; the use commands name it).
    /// </summary>
    internal class LibObjectPreviewFactory : ILibObjectPreviewFactory
    {
        private static readonly ViewDirection[] _Directions =
        {
            ViewDirection.SouthWest, ViewDirection.SouthEast, ViewDirection.NorthEast, ViewDirection.NorthWest,
            ViewDirection.FrontView, ViewDirection.RearView, ViewDirection.SideViewLeft, ViewDirection.SideViewRight,
            ViewDirection.TopView, ViewDirection.BottomView
        };

        /// <summary>The view as the kernel's compass name (the side views as the side looked from).</summary>
        internal static string GetViewParmString(ViewDirection viewDirection)
        {
            switch (viewDirection)
            {
                case ViewDirection.SouthWest: return "SW";
                case ViewDirection.SouthEast: return "SE";
                case ViewDirection.NorthEast: return "NE";
                case ViewDirection.NorthWest: return "NW";
                case ViewDirection.FrontView: return "S";
                case ViewDirection.RearView: return "N";
                case ViewDirection.SideViewLeft: return "W";
                case ViewDirection.SideViewRight: return "E";
                case ViewDirection.TopView: return "U";
                case ViewDirection.BottomView: return "D";
                default: throw new ArgumentException("invalid view direction");
            }
        }

        /// <summary>The view as the kernel's norm view number (the pictorial views as 3D).</summary>
        internal static int GetViewParmInt(ViewDirection viewDirection)
        {
            switch (viewDirection)
            {
                case ViewDirection.SideViewLeft: return 0;
                case ViewDirection.TopView: return 1;
                case ViewDirection.FrontView: return 2;
                case ViewDirection.SideViewRight: return 32;
                case ViewDirection.BottomView: return 33;
                case ViewDirection.RearView: return 34;
                default: return 3;
            }
        }

        public Gdx CreatePreview(Library lib, LibObjectDefinition definition, ViewDirection viewDir, ViewType viewMode)
            => definition == null ? CreateDefaultPreview(viewDir, viewMode) : new Gdx();

        public Gdx CreateDefaultPreview(ViewDirection currentViewDirection, ViewType currentViewType) => new Gdx();

        public IReadOnlyList<ViewDirection> GetViewDirections(LibraryObjectType objType) => _Directions;

        public ViewDirection GetDefaultViewDirection(LibraryObjectType objType) => ViewDirection.SouthWest;

        public ViewType GetDefaultViewMode(LibraryObjectType objType) => ViewType.Shaded;
    }

    /// <summary>
    /// Tests of library objects from the library dialogs (written: held nowhere in the tree): the
    /// kernel offers no test for an object, so none can be tested.
    /// </summary>
    internal class LibObjectTest : ILibObjectTest
    {
        public bool CanTestDefinition(Library source, LibObjectDefinition definition) => false;

        public void TestDefinition(Library source, LibObjectDefinition definition, IntPtr ownerWindow)
        {
        }
    }

    /// <summary>
    /// The item number dialog of the library dialogs (the save's item number button): the one the
    /// object editors give item numbers through (ObjOrderNewDlg), on the definition's type, label
    /// and item number.
    /// </summary>
    internal class ItemNumberDlg : IItemNumberDlg
    {
        public bool CallItemNumberDlg(LibObjectDefinition definition, out string itemNumber)
        {
            var data = new DataItem();
            data.set("TYPE", definition.ObjectType.ToStringType());
            data.set("LABEL", definition.Description.ToFormattedLabel());
            data.set("ORDER", definition.ItemNumber);
            return QuavaNorSharp.Dialoge.ObjOrderNewDlg.ShowDialog(data, out itemNumber);
        }
    }
}
