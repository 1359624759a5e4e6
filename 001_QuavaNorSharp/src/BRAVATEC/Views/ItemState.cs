using System;
using System.Windows;

namespace QuavaNorSharp.BRAVATEC.Views {
  /// <summary>
  /// Attached flag that WPF property-value inheritance passes from a container to its descendants,
  /// so marking one element marks its whole subtree unless a child sets its own value; default
  /// false means real data.
  /// </summary>
  public static class ItemState {

    #region IsPlaceholder DependencyProperty
    /// <summary> Gets the <see cref="IsPlaceholderProperty"/> property-value. </summary>
    public static bool GetIsPlaceholder(DependencyObject obj) { return (bool)obj.GetValue(IsPlaceholderProperty); }
    /// <summary> Sets the <see cref="IsPlaceholderProperty"/> property-value. </summary>
    public static void SetIsPlaceholder(DependencyObject obj,bool value) { obj.SetValue(IsPlaceholderProperty,value); }
    /// <summary> Identifies the <see cref="ItemState.IsPlaceholder"/> dependency property. </summary>
    public static readonly DependencyProperty IsPlaceholderProperty = DependencyProperty.RegisterAttached("IsPlaceholder",typeof(Boolean),typeof(ItemState),
                                                   new FrameworkPropertyMetadata(false,FrameworkPropertyMetadataOptions.Inherits));
    #endregion IsPlaceholder DependencyProperty

  }

}
