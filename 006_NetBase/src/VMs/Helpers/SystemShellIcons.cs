/*
 * Loads standard icons from shell32.dll through the Win32 ExtractIconEx and DestroyIcon calls and
 * caches them in static fields. Each property extracts its icon on the first read and then returns
 * the cached instance. Extract turns a native icon handle into a managed clone and then releases
 * the handle.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using Cpl_Net;

namespace NetBase.VMs.Helpers
{
   public static class SystemShellIcons
   {
      /// <summary>
      /// Icon positions inside shell32.dll, passed as the index argument of ExtractIconEx.
      /// </summary>
      private const int FolderIndex = 3;
      private const int MyPCIndex = 15;
      private const int DesktopIndex = 34;
      private const int DocumentsIndex = 1;
      private const int DiskDriveIndex = 7;
      private const int DownloadsIndex = 122;

      private const string ShellDll = "shell32.dll";


      [DllImport("user32.dll", EntryPoint = "DestroyIcon")]
      public static extern bool DestroyIcon(IntPtr handle);

      /// <summary>
      /// Writes the large and small icon handles, starting at iIndex, into the out parameters;
      /// amountIcons sets how many icons are read.
      /// </summary>
      [DllImport("Shell32.dll", EntryPoint = "ExtractIconExW", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
      private static extern int ExtractIconEx(
         string sFile,
         int iIndex,
         out IntPtr piLargeVersion,
         out IntPtr piSmallVersion,
         int amountIcons);

      private static Icon _FolderIcon;
      private static Icon _FolderMyComputer;
      
      private static Icon _FolderDesktop;

      private static Icon _FolderDocuments;
      private static Icon _FolderDiskDrive;
      private static Icon _FolderDownloads;


      public static Icon FolderLarge
      {
         get
         {
            // A null result from Extract is not kept, because ?? treats it as uncached, so a
            // failed extraction is tried again on the next read. Every getter below follows this
            // pattern.
            return _FolderIcon ?? (_FolderIcon = Extract(ShellDll, FolderIndex, true));
         }
      }

      public static Icon FolderMyComputer
      {
         get
         {
            return _FolderMyComputer ?? (_FolderMyComputer = Extract(ShellDll, MyPCIndex, true));
         }
      }

      public static Icon FolderDesktop
      {
         get
         {
            return _FolderDesktop ?? (_FolderDesktop = Extract(ShellDll, DesktopIndex, true));
         }
      }

      public static Icon FolderDocuments
      {
         get
         {
            return _FolderDocuments ?? (_FolderDocuments = Extract(ShellDll, DocumentsIndex, true));
         }
      }

      public static Icon FolderDiskDrive
      {
         get
         {
            return _FolderDiskDrive ?? (_FolderDiskDrive = Extract(ShellDll, DiskDriveIndex, true));
         }
      }

      public static Icon FolderDownloads
      {
         get
         {
            return _FolderDownloads ?? (_FolderDownloads = Extract(ShellDll, DownloadsIndex, true));
         }
      }

      public static Icon Extract(string file, int number, bool largeIcon)
      {
         IntPtr large;
         IntPtr small;
         // Asks for a single icon, then uses only the handle that matches largeIcon.
         ExtractIconEx(file, number, out large, out small, 1);
         try
         {
            var clone = Icon.FromHandle(largeIcon ? large : small).Clone() as Icon;
            // The clone holds its own copy of the icon, so the native handle can be destroyed
            // before returning.
            DestroyIcon(largeIcon ? large : small);
            return clone;
         }
         catch (Exception exc)
         {
            // Any exception is logged and becomes a null return, which callers of Extract and the
            // cached properties must allow for.
            ExceptionLogger.logException(exc);
            return null;
         }
      }
   }
}
