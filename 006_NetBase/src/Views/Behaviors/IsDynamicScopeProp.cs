/*
 * Restyles controls inside a marked element so they react to whether the area around them is idle.
 * Setting the attached IsDynamicScope flag to true hooks the element's Initialized event. At that
 * point the logical tree is searched for text boxes, buttons and combo boxes. Each text box and
 * button gets a new style based on its current one, with triggers bound to its nearest
 * FrameworkElement ancestor's mouse-over and keyboard-focus state. The template comes from a
 * resource dictionary in the application package.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace NetBase.Views.Behaviors{
    public class IsDynamicScopeProp:DependencyObject{
        public static readonly DependencyProperty IsDynamicScopeProperty =
            DependencyProperty.RegisterAttached("IsDynamicScope",
            typeof(bool), typeof(IsDynamicScopeProp), new FrameworkPropertyMetadata(OnIsDynamicScopeTriggered));
        public static void SetIsDynamicScope(DependencyObject target, bool value){
            target.SetValue(IsDynamicScopeProperty, value);
        }

        public static bool GetIsDynamicScope(DependencyObject target){
            return (bool)target.GetValue(IsDynamicScopeProperty);
        }

        /// <summary>
        /// Only a change to true subscribes, and the work happens later in the handler. The flag
        /// must therefore be set before the element raises Initialized, as a XAML attribute is.
        /// </summary>
        private static void OnIsDynamicScopeTriggered(DependencyObject d, DependencyPropertyChangedEventArgs e){
            if (e.NewValue as bool?==true){
                (d as FrameworkElement).Initialized += Element_Initialized;
            }
        }

        private static void Element_Initialized(object sender, System.EventArgs e){
            FrameworkElement element = sender as FrameworkElement;
            // The lists are built before any style changes. They hold matches at any depth but
            // never the element itself.
            var tbList = GetLogicalChildCollection<TextBox>(element);
            var buttonList = GetLogicalChildCollection<Button>(element);
            var comboboxList = GetLogicalChildCollection<ComboBox>(element);
            Uri sourceDictionary = new Uri("pack://application:,,,/TalnoVex;component/Views/Dicts/DefaultDict.xaml");
            ResourceDictionary dic = new ResourceDictionary(){Source = sourceDictionary};
            object textboxTemplate = dic["textBoxTemplate"];
            object comboboxStyle = dic["DynamicComboboxStyle"];
            foreach (var box in tbList){
                Style stl = box.Style;
                Setter tbSetter = new Setter(){Property = Control.TemplateProperty, Value = textboxTemplate};
                MultiDataTrigger tBoxMouseNoTrigger = GetMultiDataTrigger();
                tBoxMouseNoTrigger.Setters.Add(tbSetter);
                // Basing the new style on the old one keeps its setters. The trigger swaps in the
                // dictionary template while the ancestor is neither hovered nor holding keyboard
                // focus.
                Style nstl = new Style(box.GetType(), stl);
                nstl.Triggers.Add(tBoxMouseNoTrigger);
                box.Style = nstl;
            }

            foreach (Button button in buttonList){
                Style stl = button.Style;
                Setter buttonMouseNoSetter = new Setter(){Property = Button.OpacityProperty, Value = 0.0};
                Setter buttonMouseSetter = new Setter(){Property = Button.OpacityProperty, Value = 1.0};
                MultiDataTrigger mouseNoTrigger = GetMultiDataTrigger();
                mouseNoTrigger.Setters.Add(buttonMouseNoSetter);
                // While the area is idle the button has opacity 0. This trigger, added later,
                // restores opacity 1 whenever the button itself is under the mouse, and wins where
                // both match.
                DataTrigger mouseForcedTrigger = new DataTrigger()
                {
                    Binding = new Binding("IsMouseOver")
                    {
                        RelativeSource = new RelativeSource(RelativeSourceMode.Self)
                    },
                    Value = true
                };
                mouseForcedTrigger.Setters.Add(buttonMouseSetter);
                Style nStl = new Style(button.GetType(), stl);
                nStl.Triggers.Add(mouseNoTrigger);
                nStl.Triggers.Add(mouseForcedTrigger);
                button.Style = nStl;
            }

            foreach (var cb in comboboxList){
                Setter stlSetter = new Setter(){Property = ComboBox.StyleProperty, Value = comboboxStyle};
            }
        }

        /// <summary>
        /// Both conditions bind to the first FrameworkElement ancestor of the styled control. The
        /// trigger fires only when both are false.
        /// </summary>
        private static MultiDataTrigger GetMultiDataTrigger(){
            var trg = new MultiDataTrigger();
            Binding mouseOverBinding = new Binding("IsMouseOver")
            {
                RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(FrameworkElement), 1)
            };
            Binding focusWithinBinding = new Binding("IsKeyboardFocusWithin")
            {
                RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(FrameworkElement), 1)
            };
            trg.Conditions.Add(new Condition(mouseOverBinding, false));
            trg.Conditions.Add(new Condition(focusWithinBinding, false));
            return trg;
        }

        /// <summary>
        /// Depth-first: each child is tested against T before its children are visited, so results
        /// come in tree order. Children that are not DependencyObjects, such as strings, are
        /// skipped.
        /// </summary>
        private static void GetLogicalChildCollection<T>(DependencyObject parent, List<T> logicalCollection)
        where T:DependencyObject{
            foreach (object child in LogicalTreeHelper.GetChildren(parent)){
                if (child is DependencyObject){
                    DependencyObject depChild = child as DependencyObject;
                    if (child is T ){
                        logicalCollection.Add(child as T);
                    }
                    GetLogicalChildCollection(depChild, logicalCollection);
                }
            }
        }

        public static List<T> GetLogicalChildCollection<T>(object parent) where T: DependencyObject{
            List<T> logicalCollection = new List<T>();
            GetLogicalChildCollection(parent as DependencyObject, logicalCollection);
            return logicalCollection;
        }
    }
}
