/*
 * View model for one entry in a list of library object type filters. An entry is one of three
 * kinds: a type entry with its type, checked state, display name and icon; a "select all" entry;
 * or a separator. Special entries come only from the two static factories, which use the private
 * constructor and leave ObjType at its default value, so callers tell them apart by
 * IsSelectAllItem and IsSeparatorItem. Checking an entry raises a change notification only when
 * the state actually changes. GetObjectIcon maps each object type to the icon shown next to it,
 * and the type entry constructor calls it once.
 */
using NetBase.Model.Libs;
using QuavaNorSharp.Views.Helpers;
using QuavaNorSharp.VMs.GdxFolder;
using Cpl_Net;
using NetBase.VMs;
using System.ComponentModel;
using System.Linq;

namespace QuavaNorSharp.VMs.Libraries.LibTreeVMs
{
    public class FilterItem : BaseVM
    {
        bool _IsChecked;

        /// <summary>
        /// The select-all entry has no icon and stays unchecked. Its ObjType keeps the enum's
        /// default value, so consumers must test IsSelectAllItem rather than ObjType.
        /// </summary>
        public static FilterItem CreateFilterAllItem()
        {
            return new FilterItem
            {
                DisplayName = new Message("ATH_LIB_036", "Alle auswählen"),
                IsSelectAllItem = true,
                ObjectIcon = null
            };
        }

        /// <summary>
        /// A separator sets only IsSeparatorItem and leaves DisplayName and ObjectIcon null, so it
        /// carries no text or image.
        /// </summary>
        public static FilterItem CreateSeparatorItem()
        {
            return new FilterItem
            {
                IsSeparatorItem = true
            };
        }

        /// <summary>
        /// Private so that select-all and separator entries can only be made through the factories,
        /// which set their flags.
        /// </summary>
        private FilterItem()
        {
        }

        /// <summary>
        /// Display name and icon are resolved once here, from the type; a later IsChecked change
        /// does not touch them.
        /// </summary>
        public FilterItem(LibraryObjectType objType, bool isChecked = false)
        {
            ObjType = objType;
            IsChecked = isChecked;
            DisplayName = objType.GetDisplayName();
            ObjectIcon = GetObjectIcon(objType);
        }

        /// <summary>
        /// Read-only and set only by the public constructor; for factory entries it holds the
        /// default LibraryObjectType value.
        /// </summary>
        public LibraryObjectType ObjType { get; }


        public bool IsChecked
        {
            get => _IsChecked;
            set
            {
                // The notification is skipped when the same value is assigned again, so a repeated
                // binding write causes no extra update.
                if (_IsChecked != value)
                {
                    _IsChecked = value;
                    NotifyPropertyChanged(nameof(IsChecked));
                }
            }
        }

        /// <summary>
        /// Null for separators, the select-all entry and any type that GetObjectIcon does not map.
        /// </summary>
        public System.Drawing.Icon? ObjectIcon { get; private set; }

        /// <summary>
        /// Every type except None turns a bitmap resource into an icon through
        /// BitMapToIcon.CreateIcon, and that conversion runs again on each call. Unlisted types
        /// fall to the default branch and get null.
        /// </summary>
        public static System.Drawing.Icon? GetObjectIcon(LibraryObjectType libraryObjectType)
        {
            switch (libraryObjectType)
            {
                case LibraryObjectType.None:
                    // The Warning resource is returned as it is, without conversion, because it is
                    // already usable as the Icon return type.
                    return QuavaNorSharp.Properties.Resources.Warning;
                case LibraryObjectType.Bar:
                    return BitMapToIcon.CreateIcon(QuavaNorSharp.Properties.Resources.Bar);
                case LibraryObjectType.Panel:
                    return BitMapToIcon.CreateIcon(QuavaNorSharp.Properties.Resources.Panel);
                case LibraryObjectType.Hole:
                    return BitMapToIcon.CreateIcon(QuavaNorSharp.Properties.Resources.Hole);
                case LibraryObjectType.ESheet:
                    return BitMapToIcon.CreateIcon(QuavaNorSharp.Properties.Resources.Esheet);
                case LibraryObjectType.CSheet:
                    return BitMapToIcon.CreateIcon(QuavaNorSharp.Properties.Resources.CSheet);
                case LibraryObjectType.Bgr:
                    return BitMapToIcon.CreateIcon(QuavaNorSharp.Properties.Resources.Bgr);
                case LibraryObjectType.BgrCode:
                    return BitMapToIcon.CreateIcon(QuavaNorSharp.Properties.Resources.BgrCode);
                case LibraryObjectType.Region:
                    return BitMapToIcon.CreateIcon(QuavaNorSharp.Properties.Resources.Region);
                case LibraryObjectType.Raster:
                    return BitMapToIcon.CreateIcon(QuavaNorSharp.Properties.Resources.Raster);
                case LibraryObjectType.Wall:
                    return BitMapToIcon.CreateIcon(QuavaNorSharp.Properties.Resources.Wall);
                case LibraryObjectType.Join:
                    return BitMapToIcon.CreateIcon(QuavaNorSharp.Properties.Resources.Join);
                case LibraryObjectType.Surface:
                    return BitMapToIcon.CreateIcon(QuavaNorSharp.Properties.Resources.Surface);
                case LibraryObjectType.Grid:
                    return BitMapToIcon.CreateIcon(QuavaNorSharp.Properties.Resources.Grid);
                case LibraryObjectType.Stair:
                    return BitMapToIcon.CreateIcon(QuavaNorSharp.Properties.Resources.Stair_Png);
                case LibraryObjectType.Edge:
                    return BitMapToIcon.CreateIcon(QuavaNorSharp.Properties.Resources.Edge);
                case LibraryObjectType.Pipe:
                    return BitMapToIcon.CreateIcon(QuavaNorSharp.Properties.Resources.Pipe);
                case LibraryObjectType.Front:
                    return BitMapToIcon.CreateIcon(QuavaNorSharp.Properties.Resources.Front);
                case LibraryObjectType.Elem:
                    return BitMapToIcon.CreateIcon(QuavaNorSharp.Properties.Resources.Elem);
                case LibraryObjectType.Banister:
                    return BitMapToIcon.CreateIcon(QuavaNorSharp.Properties.Resources.Banister);
                case LibraryObjectType.TJoin:
                    return BitMapToIcon.CreateIcon(QuavaNorSharp.Properties.Resources.TJoin);
                case LibraryObjectType.Scord:
                    return BitMapToIcon.CreateIcon(QuavaNorSharp.Properties.Resources.Scord);
                case LibraryObjectType.Sheet:
                    return BitMapToIcon.CreateIcon(QuavaNorSharp.Properties.Resources.Sheet);
                case LibraryObjectType.Membrane:
                    return BitMapToIcon.CreateIcon(QuavaNorSharp.Properties.Resources.Membrane);
                case LibraryObjectType.Seal:
                    return BitMapToIcon.CreateIcon(QuavaNorSharp.Properties.Resources.Seal);
                case LibraryObjectType.Spacer:
                    return BitMapToIcon.CreateIcon(QuavaNorSharp.Properties.Resources.Spacer);
                case LibraryObjectType.Gasket:
                    return BitMapToIcon.CreateIcon(QuavaNorSharp.Properties.Resources.Gasket);
                case LibraryObjectType.SemifinishedProduct:
                    return BitMapToIcon.CreateIcon(QuavaNorSharp.Properties.Resources.Semifinishedproduct);
                case LibraryObjectType.Insulation:
                    return BitMapToIcon.CreateIcon(QuavaNorSharp.Properties.Resources.Insulation);
                case LibraryObjectType.Din:
                    return BitMapToIcon.CreateIcon(QuavaNorSharp.Properties.Resources.Din);
                case LibraryObjectType.FSheet:
                    return BitMapToIcon.CreateIcon(QuavaNorSharp.Properties.Resources.Fsheet);
                case LibraryObjectType.Weld:
                    return BitMapToIcon.CreateIcon(QuavaNorSharp.Properties.Resources.Weld);
                case LibraryObjectType.Sealtape:
                    return BitMapToIcon.CreateIcon(QuavaNorSharp.Properties.Resources.Sealtape);
                case LibraryObjectType.Extr:
                    return BitMapToIcon.CreateIcon(QuavaNorSharp.Properties.Resources.Extr);
                case LibraryObjectType.Drill:
                    return BitMapToIcon.CreateIcon(QuavaNorSharp.Properties.Resources.Drill);
                // Thirteen types, from Ldr to TagLdr, share the same Ldr image. In the filter list
                // only their DisplayName tells them apart.
                case LibraryObjectType.Ldr:
                    return BitMapToIcon.CreateIcon(Properties.Resources.Ldr);
                case LibraryObjectType.PanelLdr:
                    return BitMapToIcon.CreateIcon(Properties.Resources.Ldr);
                case LibraryObjectType.BarLdr:
                    return BitMapToIcon.CreateIcon(Properties.Resources.Ldr);
                case LibraryObjectType.BarSplice:
                    return BitMapToIcon.CreateIcon(Properties.Resources.Ldr);                
                case LibraryObjectType.FrontPanel:
                    return BitMapToIcon.CreateIcon(Properties.Resources.Ldr); 
                case LibraryObjectType.Pos:
                    return BitMapToIcon.CreateIcon(Properties.Resources.Ldr);
                case LibraryObjectType.Order:
                    return BitMapToIcon.CreateIcon(Properties.Resources.Ldr);
                case LibraryObjectType.GridLdr:
                    return BitMapToIcon.CreateIcon(Properties.Resources.Ldr);
                case LibraryObjectType.GridOutl:
                    return BitMapToIcon.CreateIcon(Properties.Resources.Ldr);
                case LibraryObjectType.SheetUnfold:
                    return BitMapToIcon.CreateIcon(Properties.Resources.Ldr);
                case LibraryObjectType.BuildLdr:
                    return BitMapToIcon.CreateIcon(Properties.Resources.Ldr);
                case LibraryObjectType.FrontLdr:
                    return BitMapToIcon.CreateIcon(Properties.Resources.Ldr);
                case LibraryObjectType.TagLdr:
                    return BitMapToIcon.CreateIcon(Properties.Resources.Ldr);                    
                case LibraryObjectType.Cssym:
                    return BitMapToIcon.CreateIcon(QuavaNorSharp.Properties.Resources.Cssym);
                case LibraryObjectType.Shell:
                    return BitMapToIcon.CreateIcon(QuavaNorSharp.Properties.Resources.Shell);
                // A null result means the entry shows no image; the constructor stores it without
                // any fallback.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Taken from GetDisplayName for type entries and from the message for the select-all
        /// entry; it stays null for separators.
        /// </summary>
        public string? DisplayName { get; private set; }

        /// <summary>
        /// True only for the entry made by CreateFilterAllItem; the list uses it to tell this entry
        /// apart from real type filters.
        /// </summary>
        public bool IsSelectAllItem { get; private set; }

        /// <summary>
        /// True only for entries made by CreateSeparatorItem, which carry no type, text or icon.
        /// </summary>
        public bool IsSeparatorItem { get; private set; }
    }
}
