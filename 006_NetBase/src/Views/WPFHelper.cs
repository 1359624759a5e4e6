/*
 * Static WPF utilities for moving focus out of a control, comparing focus scopes, cloning and
 * moving data bindings, searching the visual tree up or down, and turning a Win32 icon into an
 * image source. TransferBinding builds on CopyBinding; the other methods stand alone and none
 * keeps state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace NetBase.Views
{
	public class WPFHelper
	{
		/// <summary>
		/// Climbs logical parents while each is an input element that cannot take focus; the
		/// ancestor that stops the climb gets logical focus in the control's focus scope. With no
		/// such ancestor, keyboard focus is cleared, but only if the control itself holds it.
		/// </summary>
		public static void UnfocusElement(Control control)
		{
			FrameworkElement parent = (FrameworkElement)control.Parent;
			while (parent != null && parent is IInputElement && !((IInputElement)parent).Focusable)
			{
				parent = (FrameworkElement)parent.Parent;
			}

			if (parent != null)
			{
				FocusManager.SetFocusedElement(FocusManager.GetFocusScope(control), parent);
			}
			else if (Keyboard.FocusedElement == control)
			{
				Keyboard.ClearFocus();
			}
		}

		/// <summary>
		/// Checks whether controls are in the same focus scope
		/// </summary>
		/// <returns>true if both controls are in the same focus scope</returns>
		public static bool IsSameFocusScope(DependencyObject first, DependencyObject second)
		{
			// Either argument being null yields false rather than an exception.
			if (first == null || second == null)
				return false;
			return FocusManager.GetFocusScope(first).Equals(FocusManager.GetFocusScope(second)); // Control#Equals is not overriden!
		}

		/// <summary>
		/// would copy the binding of one element's dependency property to another dependency property
		/// </summary>
		/// <param name="element">that has the binding</param>
		/// <param name="property">which dependency property contains binding</param>
		/// <returns>new Binding if binding set on element's property, null otherwise</returns>
		public static Binding CopyBinding(FrameworkElement element, DependencyProperty property)
		{
			BindingExpression be = element.GetBindingExpression(property);
			if (be != null)
			{
				var oldBinding = be.ParentBinding;
				if (oldBinding != null && oldBinding.Path != null)
				{
					// A new Binding is built because a Binding already in use cannot be changed;
					// only the path string is carried over, and each setting below is copied one
					// by one.
					Binding newBinding = new Binding(oldBinding.Path.Path);

					newBinding.Mode = oldBinding.Mode;
					newBinding.IsAsync = oldBinding.IsAsync;
					newBinding.AsyncState = oldBinding.AsyncState;
					newBinding.Delay = oldBinding.Delay;
					newBinding.BindingGroupName = oldBinding.BindingGroupName;
					newBinding.BindsDirectlyToSource = oldBinding.BindsDirectlyToSource;
					newBinding.Converter = oldBinding.Converter;
					newBinding.ConverterCulture = oldBinding.ConverterCulture;
					newBinding.ConverterParameter = oldBinding.ConverterParameter;
					newBinding.StringFormat = oldBinding.StringFormat;
					newBinding.NotifyOnSourceUpdated = oldBinding.NotifyOnSourceUpdated;
					newBinding.NotifyOnTargetUpdated = oldBinding.NotifyOnTargetUpdated;
					newBinding.NotifyOnValidationError = oldBinding.NotifyOnValidationError;
					newBinding.FallbackValue = oldBinding.FallbackValue;
					newBinding.TargetNullValue = oldBinding.TargetNullValue;
					newBinding.UpdateSourceExceptionFilter = oldBinding.UpdateSourceExceptionFilter;
					newBinding.UpdateSourceTrigger = oldBinding.UpdateSourceTrigger;

					// Only one source is copied, ElementName first, then Source, then
					// RelativeSource, since WPF rejects a binding with more than one source set;
					// with none, the copy binds to the target's DataContext.
					if (oldBinding.ElementName != null)
					{
						newBinding.ElementName = oldBinding.ElementName;
					}
					else if (oldBinding.Source != null)
					{
						newBinding.Source = oldBinding.Source;
					}
					else if (oldBinding.RelativeSource != null)
					{
						newBinding.RelativeSource = oldBinding.RelativeSource;
					}

					newBinding.ValidatesOnDataErrors = oldBinding.ValidatesOnDataErrors;
					newBinding.ValidatesOnExceptions = oldBinding.ValidatesOnExceptions;
					newBinding.ValidatesOnNotifyDataErrors = oldBinding.ValidatesOnNotifyDataErrors;

					// Rules are added by reference, so both bindings share the same rule objects.
					foreach (ValidationRule rule in oldBinding.ValidationRules)
					{
						newBinding.ValidationRules.Add(rule);
					}

					return newBinding;
				}
			}

			// Null when the property has no binding expression or its binding has no path.
			return null;
		}

		/// <summary>
		/// Move binding from one element to another
		/// </summary>
		/// <param name="sourceElement">element to take binding from</param>
		/// <param name="sourceProperty">element's property to take binding from</param>
		/// <param name="targetElement">element to put binding to</param>
		/// <param name="targetProperty">element's property to put binding to</param>
		/// <returns>true if binding transferred successfully, false otherwise</returns>
		public static bool TransferBinding(FrameworkElement sourceElement, DependencyProperty sourceProperty, FrameworkElement targetElement, DependencyProperty targetProperty)
		{
			Binding binding = WPFHelper.CopyBinding(sourceElement, sourceProperty);
			if (binding != null)
			{
				// The copy must be taken before ClearBinding, which removes the expression
				// CopyBinding reads; the source property then loses its bound value.
				BindingOperations.ClearBinding(sourceElement, sourceProperty);
				targetElement.SetBinding(targetProperty, binding);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Depth-first search that returns the first T in child order, checking each child before
		/// its subtree and a whole subtree before the next sibling. For children [Border holding a
		/// TextBox, TextBox] and T as TextBox, the TextBox inside the Border is returned. Null when
		/// nothing matches.
		/// </summary>
		public static T GetVisualChild<T>(Visual parent) where T : Visual
		{
			T child = default(T);

			int numVisuals = VisualTreeHelper.GetChildrenCount(parent);
			for (int i = 0; i < numVisuals; i++)
			{
				Visual v = (Visual)VisualTreeHelper.GetChild(parent, i);
				child = v as T;
				if (child == null)
				{
					child = GetVisualChild<T>(v);
				}
				if (child != null)
				{
					break;
				}
			}
			return child;
		}

		/// <summary>
		/// Returns the nearest visual ancestor of type T, never child itself; null when child is
		/// null or the root is reached without a match.
		/// </summary>
		public static T FindParent<T>(DependencyObject child) where T : DependencyObject
		{
			if (child == null) return null;

			DependencyObject parentObject = VisualTreeHelper.GetParent(child);

			if (parentObject == null) return null;

			T parent = parentObject as T;
			if (parent != null) return parent;
			else return FindParent<T>(parentObject);
		}

		public static List<Visual> GetVisualChildren(Visual v)
		{
			List<Visual> children = new List<Visual>();

			// Applying the template first makes a templated control build its visual children,
			// which may not exist yet and would give a count of zero.
			if (v is FrameworkElement)
			{
				((FrameworkElement)v).ApplyTemplate();
			}

			int childrenCount = VisualTreeHelper.GetChildrenCount(v);
			Visual child = null;

			// Only direct children are collected, not deeper descendants.
			for (int i = 0; i < childrenCount; ++i)
			{
				child = VisualTreeHelper.GetChild(v, i) as Visual;

				if (child != null)
				{
					children.Add(child);
				}
			}

			return children;
		}

		public static ImageSource ToImageSource(Icon icon)
		{
			// Int32Rect.Empty takes the whole icon, and the empty size options keep the icon's own
			// size.
			ImageSource imageSource = Imaging.CreateBitmapSourceFromHIcon(
						icon.Handle,
						Int32Rect.Empty,
						System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());

			return imageSource;
		}
	}
}
