/*
 * Extension methods for showing dialogs and iterating sequences. ShowWindow hosts a user control
 * in a BaseWindow bound to a CommandVM and blocks until the window closes, then returns its return
 * code. ShowModalWindow shows any window modally over a native owner handle, and ForEach runs an
 * action on each item in order.
 */
using NetBase.VMs;
using NetBase.Views.Dicts;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

namespace NetBase.Views
{
	public static class ExtensionMethods
	{
		public static int ShowWindow(this UserControl view, CommandVM dataContext, IntPtr parent,
			bool isHeightResizeable = true, bool isWidthResizeable = true, SizeToContent sizeToContent = SizeToContent.Manual)
		{
			view.DataContext = dataContext;
			BaseWindowDict dict = new BaseWindowDict();
			var dialog = new BaseWindow(view, parent, dict) { IsHeightResizeable = isHeightResizeable, IsWidthResizeable = isWidthResizeable };
			// The view model ends the dialog through CompleteAction, which hands its code, cast to
			// int, to SetReturnCodeAndClose.
			dataContext.CompleteAction = (readCode) => dialog.SetReturnCodeAndClose((int)readCode);
			dialog.Closing += dataContext.ClosingHandler;
			dialog.BaseWindowSizeToContent = sizeToContent;
			dialog.ShowDialog();
			// ShowDialog blocks until the window closes, so the closing handler stays attached for
			// the dialog's whole life and is detached once it returns.
			dialog.Closing -= dataContext.ClosingHandler;
			return dialog.ReturnCode;
		}

		public static void ForEach<T>(this IEnumerable<T> enumerable, Action<T> action)
		{
			foreach (T item in enumerable)
			{
				action(item);
			}
		}

		public static void ShowModalWindow(this Window window, IntPtr owner)
		{
			var winIntHelper = new WindowInteropHelper(window) { Owner = owner };
			// EnsureHandle creates the native window now, so the owner handle takes effect and
			// CenterOwner can place the window over that owner.
			winIntHelper.EnsureHandle();
			window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
			window.ShowInTaskbar = false;
			window.ShowDialog();
		}
	}
}
