/*
 * Shows the cut classes read from MatMgr as key/label pairs and keeps the SelectedCutClass key and
 * the combo box selection in step in both directions. A key written from outside is first coerced,
 * which reloads the list when the key is unknown, and then selected by the change callback. A user
 * selection writes its key back through OnSelectionChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Cpl_Net;

namespace QuavaNorSharp.CPL.Views
{
    /// <summary>
    /// Interaction logic for CutClassesComboBox.xaml
    /// </summary>
    public partial class CutClassesComboBox : ComboBox
    {
        #region Dependency Properties
        public static readonly DependencyProperty SelectedCutClassProperty =
            DependencyProperty.Register("SelectedCutClass", typeof(string), 
                typeof(CutClassesComboBox), 
                new FrameworkPropertyMetadata(
                    defaultValue: null,
                    propertyChangedCallback: SelectedCutClassChanged,
                    coerceValueCallback: (o, value) => {
                        // Values that are not strings, or that are blank, pass through untouched
                        // and never trigger a reload.
                        if (!(value is string cutKey))
                            return value;

                        if (string.IsNullOrWhiteSpace(cutKey))
                            return value;

                        // test if we know that cut mark. If not, refresh the list of all cuts
                        if(o is CutClassesComboBox c) {
                            // test if we know all cuts or if the requested cut is not know
                            if(c.CutClasses.All(p => p.Item1 != cutKey)) {
                                // All() is true for an empty list as well, so a key set before any
                                // cuts are loaded also reloads the list from MatMgr.
                                c.Refresh();
                            }
                        }

                        return value;
                    }
                    ));

        public string SelectedCutClass
        {
            get
            {
                return (string)this.GetValue(SelectedCutClassProperty);
            }
            set
            {
                this.SetValue(SelectedCutClassProperty, value);
            }
        }
        #endregion
        /// <summary>
        /// Item1 holds the cut key and Item2 its label, which is stored as empty when the label is
        /// the same as the key.
        /// </summary>
        List<Tuple<string, string>> CutClasses { get; } = new List<Tuple<string, string>>();

        public CutClassesComboBox()
        {
            // The list is filled once during construction and filled again each time the control
            // raises Loaded.
            Refresh();
            InitializeComponent();
            Loaded += (o, sender) =>
            {
                Refresh();
            };
        }

        /// <summary>
        /// Refresh the list of cut classes!
        /// </summary>
        public void Refresh()
        {
            // The same list instance is cleared and refilled; List<T> raises no change
            // notifications, so ItemsSource is reassigned and Items.Refresh() is called at the
            // end.
            CutClasses.Clear();

            using (var matMgr = new MatMgr())
            {
                string[] cuts = { };
                matMgr.cutAll(ref cuts, false);
                foreach (var cut in cuts) {
                    var label = matMgr.cutLabel(cut, false, "-1");
                    label = cut != label ? label : string.Empty;

                    CutClasses.Add(new Tuple<string, string>(cut, label));
                }
            }

            ItemsSource = CutClasses;
            Items.Refresh();
        }

        private static void SelectedCutClassChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e) {
            var s = sender as CutClassesComboBox;
            var key = e.NewValue as string;
            // Nothing happens when the current selection already has the new key, which prevents a
            // loop when the change came from OnSelectionChanged; an unknown key makes Find return
            // null and clears the selection.
            if (!(s.SelectedItem is Tuple<string,string> selected) || selected.Item1 != key) {
                var item = s.CutClasses.Find(pair => pair.Item1 == key);
                if(s.SelectedItem != item) {
                    s.SelectedItem = item;
                }
            }
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            // Any selection that is not a key/label tuple, including no selection at all, sets
            // SelectedCutClass to null.
            if (SelectedItem is Tuple<string, string> selected)
                SelectedCutClass = selected.Item1;
            else
                SelectedCutClass = null;

            base.OnSelectionChanged(e);
        }
    }
}
