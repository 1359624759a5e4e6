using System;
using System.Collections.Generic;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;

namespace RalvoNor.Commands
{
    /// <summary>
    /// A collection of selectable transients, each mapped to an associated object.
    /// Users select transients by clicking on them, moving the mouse over a transient highlights it.
    /// Use the collections CurrentSelection property for input.
    /// While the collection exists, the standard highlighting of entities is suppressed by an overrule.
    /// </summary>
    internal class TransientSelectableCollection<T> : IDisposable
    {
        /// <summary>
        /// Holds the transients in insertion order so Dispose can erase each one. The map below
        /// holds the associated objects.
        /// </summary>
        private List<SelectableTransient> Selectables { get; } = new List<SelectableTransient>();

        // Dictionary to map transients to their associated object
        private Dictionary<SelectableTransient, T> SelectableMap { get; } = new Dictionary<SelectableTransient, T>();

        /// <summary>
        /// This is a set. If two transients map to the same object, unselecting either one removes
        /// the object even if the other is still selected.
        /// </summary>
        private readonly HashSet<T> _CurrentSelection = new HashSet<T>();

        private TransientManager _TransientManager;
        private TransientSelectionHighlightOverrule _HighlightOverrule;

        internal TransientSelectableCollection()
        {
            _TransientManager = TransientManager.CurrentTransientManager;
            _HighlightOverrule = new TransientSelectionHighlightOverrule();
            // Suppresses standard highlighting for every entity in the drawing, not just the
            // transients, until Dispose removes the overrule.
            Overrule.AddOverrule(RXObject.GetClass(typeof(Entity)), _HighlightOverrule, false);
        }

        // Get the list of current selection
        internal IReadOnlyCollection<T> CurrentSelection { get => _CurrentSelection; }
        
        // Add a single transient and associated object
        internal void Add(SelectableTransient selectable, T associatedObject)
        {
            Selectables.Add(selectable);
            // Throws if the same transient is added twice.
            SelectableMap.Add(selectable, associatedObject);

            // Kind of postconstructor
            selectable.Init(_TransientManager);

            // Init draws but does not raise SelectedChanged, so the initial selection is recorded
            // here. The handler is attached afterwards to catch later toggles.
            if (selectable.IsSelected) _CurrentSelection.Add(associatedObject);

            selectable.SelectedChanged += SelectedChanged;
        }

        private void SelectedChanged(SelectableTransient sender, EventArgs e)
        {
            // Ignores transients that are not in the map, for example after Dispose has cleared
            // it.
            if (!SelectableMap.TryGetValue(sender, out var associatedObject)) return;
            if (sender.IsSelected) _CurrentSelection.Add(associatedObject);
            else _CurrentSelection.Remove(associatedObject);
        }

        public void Dispose()
        {
            foreach (var element in Selectables)
            {
                // Unsubscribes before erasing so teardown cannot change the selection.
                // CurrentSelection keeps its contents after Dispose.
                element.SelectedChanged -= SelectedChanged;
                _TransientManager.EraseTransient(element, new IntegerCollection());
                element.Dispose();
            }
            Selectables.Clear();
            SelectableMap.Clear();

            _TransientManager.Dispose();
            _TransientManager = null;

            // Restores normal entity highlighting.
            Overrule.RemoveOverrule(RXObject.GetClass(typeof(Entity)), _HighlightOverrule);
            _HighlightOverrule.Dispose();
            _HighlightOverrule = null;
        }
    }

    // Suppresses the standard highlighting of all entities while the transient selection is active
    internal class TransientSelectionHighlightOverrule : HighlightOverrule
    {
        public override void Highlight(Entity entity, FullSubentityPath subId, bool highlightAll)
        {
            // do not execute
        }

        public override bool IsApplicable(RXObject overruledSubject)
        {
            // Applies to every entity, so no Entity highlight reaches the standard implementation.
            return true;
        }

    }
}
