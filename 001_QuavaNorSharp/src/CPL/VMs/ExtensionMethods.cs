/*
 * Shows a user control as a modal BaseWindow bound to a CommandVM and returns the window's integer
 * return code. The view model closes the window through CompleteAction, and its ClosingHandler is
 * attached only while the dialog is open.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using NetBase.VMs;
using NetBase.Views;
using NetBase.Views.Dicts;

// ReSharper disable once CheckNamespace
namespace QuavaNorSharp.CPL.VMs
{
    public static class ExtensionMethods
    {
        public static int ShowWindow(this UserControl view, CommandVM dataContext, IntPtr parent, bool isHeightResizeable = true, bool isWidthResizeable = true,
            SizeToContent sizeToContent = SizeToContent.Manual)
        {
            view.DataContext = dataContext;

            var d = new BaseWindowDict();

            var dialog = new BaseWindow(view, parent, d)
            {
                IsHeightResizeable = isHeightResizeable,
                IsWidthResizeable  = isWidthResizeable
            };

            // The value passed to CompleteAction is cast to int, so anything other than a boxed
            // int throws here.
            dataContext.CompleteAction = o => { dialog.SetReturnCodeAndClose((int)o); };
            dialog.Closing += dataContext.ClosingHandler;

            dialog.BaseWindowSizeToContent = sizeToContent;
            dialog.ShowDialog();
            // ShowDialog blocks until the window has closed.
            dialog.Closing -= dataContext.ClosingHandler;
            return dialog.ReturnCode;
        }
    }
}
