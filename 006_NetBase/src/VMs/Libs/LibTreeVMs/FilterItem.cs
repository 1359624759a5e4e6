/*
 * Entries for a library object type filter list. Each entry is a regular type entry with a checked
 * state, display name and icon, the special select-all entry, or a separator. Special entries can
 * only come from the two static factories. IsChecked is the only property that raises change
 * notifications; the others are set once at creation. GetObjectIcon maps an object type to an
 * icon: None and unlisted types return ready icon resources, and every other listed type converts
 * a bitmap resource.
 */
using Cpl_Net;
using NetBase.Model.Libs;
using System;
using System.Drawing;

namespace NetBase.VMs.Libs.LibTreeVMs
{
   public class FilterItem : BaseVM
   {
      /// <summary>
      /// ObjType is never assigned here, so the select-all entry keeps the enum's default value;
      /// IsSelectAllItem is what identifies it, and its icon is explicitly null.
      /// </summary>
      public static FilterItem CreateFilterAllItem()
      {
         // Eintrag zum Auswählen aller Objekte
         return new FilterItem()
         {
            DisplayName = (string)new Message("ATH_LIB_036", "Alle auswählen"),
            IsSelectAllItem = true,
            ObjectIcon = null
         };
      }

      /// <summary>
      /// A separator has no display name, icon or object type; IsSeparatorItem is its only
      /// distinguishing property.
      /// </summary>
      public static FilterItem CreateSeparatorItem() { return new FilterItem() { IsSeparatorItem = true }; }

      /// <summary>
      /// Private, so entries without an object type can only be made through CreateFilterAllItem
      /// and CreateSeparatorItem.
      /// </summary>
      private FilterItem() { }

      /// <summary>
      /// Regular entries start unchecked unless isChecked is passed; the display name comes from
      /// LibraryHelper for the given type.
      /// </summary>
      public FilterItem(LibraryObjectType objType, Boolean isChecked = false)
      {
         ObjType = objType;
         IsChecked = isChecked;
         DisplayName = LibraryHelper.GetDisplayName(objType);

         // The icon is produced anew for each entry constructed, since GetObjectIcon builds a new
         // icon from a bitmap for most types.
         ObjectIcon = GetObjectIcon(objType); 
      }

      public LibraryObjectType ObjType { get; }

      private Boolean _IsChecked;

      /// <summary>
      /// Assigning the current value again raises no notification; only a real change notifies the
      /// bound view.
      /// </summary>
      public Boolean IsChecked
      {
         get => _IsChecked;

         set
         {
            if (_IsChecked != value)
            {
               _IsChecked = value;
               NotifyPropertyChanged(nameof(IsChecked));
            }
         }
      }

      /// <summary>
      /// DisplayName, ObjectIcon, IsSelectAllItem and IsSeparatorItem have private setters and are
      /// set only by the constructors and factories.
      /// </summary>
      public string DisplayName { get; private set; }

      public Icon ObjectIcon { get; private set; }

      public Boolean IsSelectAllItem { get; private set; }

      public Boolean IsSeparatorItem { get; private set; }

      /// <summary>
      /// Static, so it can be used without a filter entry. Two kinds of return: icon resources are
      /// returned as they are, while bitmap resources go through BitMapToIcon.CreateIcon.
      /// </summary>
      public static Icon GetObjectIcon(LibraryObjectType libraryObjectType)
      {
         switch (libraryObjectType)
         {
            // The None type gets the warning icon, which is returned directly without conversion.
            case LibraryObjectType.None:
               return Properties.Resources.warning;

            // From here on, each case pairs one object type with the bitmap resource of the
            // matching name.
            case LibraryObjectType.Bar:
               return Helpers.BitMapToIcon.CreateIcon(Properties.Resources.Bar);

            case LibraryObjectType.Panel:
               return Helpers.BitMapToIcon.CreateIcon(Properties.Resources.Panel);

            case LibraryObjectType.Hole:
               return Helpers.BitMapToIcon.CreateIcon(Properties.Resources.Hole);

            case LibraryObjectType.ESheet:
               return Helpers.BitMapToIcon.CreateIcon(Properties.Resources.Esheet);

            case LibraryObjectType.CSheet:
               return Helpers.BitMapToIcon.CreateIcon(Properties.Resources.CSheet);

            case LibraryObjectType.Bgr:
               return Helpers.BitMapToIcon.CreateIcon(Properties.Resources.Bgr);

            case LibraryObjectType.BgrCode:
               return Helpers.BitMapToIcon.CreateIcon(Properties.Resources.BgrCode);

            case LibraryObjectType.Region:
               return Helpers.BitMapToIcon.CreateIcon(Properties.Resources.Region);

            case LibraryObjectType.Raster:
               return Helpers.BitMapToIcon.CreateIcon(Properties.Resources.Raster);

            case LibraryObjectType.Wall:
               return Helpers.BitMapToIcon.CreateIcon(Properties.Resources.Wall);

            case LibraryObjectType.Join:
               return Helpers.BitMapToIcon.CreateIcon(Properties.Resources.Join);

            case LibraryObjectType.Surface:
               return Helpers.BitMapToIcon.CreateIcon(Properties.Resources.Surface);

            case LibraryObjectType.Grid:
               return Helpers.BitMapToIcon.CreateIcon(Properties.Resources.Grid);

            case LibraryObjectType.Stair:
               return Helpers.BitMapToIcon.CreateIcon(Properties.Resources.Stair);

            case LibraryObjectType.Edge:
               return Helpers.BitMapToIcon.CreateIcon(Properties.Resources.Edge);

            case LibraryObjectType.Pipe:
               return Helpers.BitMapToIcon.CreateIcon(Properties.Resources.Pipe);

            case LibraryObjectType.Front:
               return Helpers.BitMapToIcon.CreateIcon(Properties.Resources.Front);

            case LibraryObjectType.Elem:
               return Helpers.BitMapToIcon.CreateIcon(Properties.Resources.Elem);

            case LibraryObjectType.Banister:
               return Helpers.BitMapToIcon.CreateIcon(Properties.Resources.Banister);

            case LibraryObjectType.TJoin:
               return Helpers.BitMapToIcon.CreateIcon(Properties.Resources.TJoin);

            case LibraryObjectType.Scord:
               return Helpers.BitMapToIcon.CreateIcon(Properties.Resources.Scord);

            case LibraryObjectType.Sheet:
               return Helpers.BitMapToIcon.CreateIcon(Properties.Resources.Sheet);

            case LibraryObjectType.Membrane:
               return Helpers.BitMapToIcon.CreateIcon(Properties.Resources.Membrane);

            case LibraryObjectType.Seal:
               return Helpers.BitMapToIcon.CreateIcon(Properties.Resources.Seal);

            case LibraryObjectType.Spacer:
               return Helpers.BitMapToIcon.CreateIcon(Properties.Resources.Spacer);

            case LibraryObjectType.Gasket:
               return Helpers.BitMapToIcon.CreateIcon(Properties.Resources.Gasket);

            case LibraryObjectType.SemifinishedProduct:
               return Helpers.BitMapToIcon.CreateIcon(Properties.Resources.Semifinishedproduct);

            case LibraryObjectType.Insulation:
               return Helpers.BitMapToIcon.CreateIcon(Properties.Resources.Insulation);

            case LibraryObjectType.Din:
               return Helpers.BitMapToIcon.CreateIcon(Properties.Resources.Din);

            case LibraryObjectType.FSheet:
               return Helpers.BitMapToIcon.CreateIcon(Properties.Resources.Fsheet);

            case LibraryObjectType.Weld:
               return Helpers.BitMapToIcon.CreateIcon(Properties.Resources.Weld);

            case LibraryObjectType.Sealtape:
               return Helpers.BitMapToIcon.CreateIcon(Properties.Resources.Sealtape);

            case LibraryObjectType.Extr:
               return Helpers.BitMapToIcon.CreateIcon(Properties.Resources.Extr);

            case LibraryObjectType.Drill:
               return Helpers.BitMapToIcon.CreateIcon(Properties.Resources.Drill);

            // These thirteen types have no bitmap of their own and all share the Ldr bitmap.
            case LibraryObjectType.Ldr:
            case LibraryObjectType.PanelLdr:
            case LibraryObjectType.BarLdr:
            case LibraryObjectType.BarSplice:
            case LibraryObjectType.FrontPanel:
            case LibraryObjectType.Pos:
            case LibraryObjectType.Order:
            case LibraryObjectType.GridLdr:
            case LibraryObjectType.GridOutl:
            case LibraryObjectType.SheetUnfold:
            case LibraryObjectType.BuildLdr:
            case LibraryObjectType.FrontLdr:
            case LibraryObjectType.TagLdr:
               return Helpers.BitMapToIcon.CreateIcon(Properties.Resources.Ldr);

            case LibraryObjectType.Cssym:
               return Helpers.BitMapToIcon.CreateIcon(Properties.Resources.Cssym);

            case LibraryObjectType.Shell:
               return Helpers.BitMapToIcon.CreateIcon(Properties.Resources.Shell);

            // Any value without its own case falls back to the cad_plan icon, so an unlisted type
            // never makes this switch throw.
            default:
               return Properties.Resources.cad_plan;
         }
      }

   }
}
