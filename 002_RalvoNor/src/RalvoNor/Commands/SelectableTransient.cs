/*
 * Draws a set of database entities as an AutoCAD transient that the user toggles by clicking and
 * highlights by hovering. Mouse messages in OnDeviceInput drive Select, UnSelect, HighLight and
 * UnHighLight. Each of these changes the two flags and calls ReDraw, which erases the transient,
 * adds it again in a mode chosen from the flags, and rewrites the cursor position. Init must be
 * called with a TransientManager before any redraw, since Draw and ReDraw use it. Only selection
 * changes raise SelectedChanged.
 */
using System;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;

using System.Windows.Forms;
using System.Drawing;

namespace RalvoNor.Commands
{
    /// <summary>
    /// A transient that draws DB entities and can be selected and highlighted by the user.
    /// The corresponding transient(s) are typically managed by a transient selectable collection.
    /// </summary>
    internal class SelectableTransient : Transient
    {
        /// <summary>
        /// Raised after Select or UnSelect actually changes IsSelected, whether from a click or a
        /// direct call.
        /// </summary>
        internal event TransientSelectedEventHandler SelectedChanged;

        /// <summary>
        /// Entities drawn as this transient's own geometry.
        /// </summary>
        private readonly Entity[] _SelectableEntities;
        /// <summary>
        /// Entities added as child transients, and only while selected.
        /// </summary>
        private readonly Entity[] _AdditionalEntities;

        /// <summary>
        /// Win32 identifiers for left button down, mouse move and mouse leave, compared with
        /// DeviceInputEventArgs.Message.
        /// </summary>
        private readonly int WM_LBUTTONDOWN = 0x0201;
        private readonly int WM_MOUSEMOVE = 0x0200;
        private readonly int WM_MOUSELEAVE = 0x02A3;

        /// <summary>
        /// Null until Init; Draw and ReDraw dereference it.
        /// </summary>
        private TransientManager _TransientManager = null;

        private bool IsHighlighted { get; set; } = false;

        internal bool IsSelected { get; private set; } = false;

        internal bool UseHighlighting { get; private set; } = false;

        /// <summary>
        /// Cleared while ReDraw erases the transient, so input arriving meanwhile only reaches the
        /// base handlers.
        /// </summary>
        private bool EventsEnabled { get; set; } = true;

        // Contruct a tansient_selectable for one or more DB entities
        // Provide entities that should be hightlighted together with this object
        public SelectableTransient(bool isSelected, bool useHighlighting, Entity[] entities, params Entity[] additionals)
        {
            this.IsSelected = isSelected;
            this.UseHighlighting = useHighlighting;
            // A null params argument is rejected, but a call with no additionals yields an empty
            // array.
            _SelectableEntities = entities ?? throw new ArgumentNullException(nameof(entities));// hihglightable entities
            _AdditionalEntities = additionals ?? throw new ArgumentNullException(nameof(additionals));
        }

        // Overriden functions regarding the drawing of this transient
        // Set the specific properties of the transiant for drawing
        protected override int SubSetAttributes(DrawableTraits traits)
        {
            ((SubEntityTraits)traits).TrueColor = IsSelected ?
                new EntityColor(255, 0, 0) :
                new EntityColor(255, 255, 255);
            // The color depends only on IsSelected (red or white); hovering changes the drawing
            // mode in Draw, not the color.
            return 0;
        }

        // View-specific drawing function, e.g. drawing into the top or front view
        protected override void SubViewportDraw(ViewportDraw vd)
        {
            foreach (Entity entity in _SelectableEntities)
                entity.ViewportDraw(vd);
        }

        // Draw the selectable entities
        protected override bool SubWorldDraw(WorldDraw wd)
        {
            foreach (Entity entity in _SelectableEntities)
                entity.WorldDraw(wd);
            return true;
        }

        protected override void OnDeviceInput(DeviceInputEventArgs e)
        {
            if (!EventsEnabled)
            {
                base.OnDeviceInput(e);
                return;
            }
            if (e.Message == WM_LBUTTONDOWN)
            {
                // A click is marked handled and toggles selection, e.g. clicking a selected
                // transient calls UnSelect, which also clears the highlight.
                e.Handled = true;
                if (IsSelected) UnSelect();
                else Select();
            }
            else if (e.Message == WM_MOUSEMOVE)
            {
                // HighLight returns early when already highlighted, so repeated mouse moves do not
                // redraw.
                HighLight();
            }
            else if (e.Message == WM_MOUSELEAVE)
            {
                UnHighLight();
            }
            // Base handling still runs for every message while events are enabled.
            base.OnDeviceInput(e);
        }

        protected override void OnPointInput(PointInputEventArgs e)
        {
            if (!EventsEnabled)
            {
                base.OnPointInput(e);
                return;
            }
            base.OnPointInput(e);
        }

        private void ForceMessage()
        {
            // Writes the current cursor position back unchanged, which can make Windows post a
            // fresh mouse move after a redraw.
            Point cPos = Cursor.Position;
            Cursor.Position = new Point(cPos.X, cPos.Y);
        }

        // Provide public methods for toggling between highlighted and normal view
        // Internal since these are supposed to be used by the transient_selectable_collection

        internal void Select()
        {
            // Early return when nothing changes, so SelectedChanged fires only on a real change.
            if (IsSelected)
                return;
            this.IsSelected = true;
            // Selecting also highlights, and the highlight stays until a mouse leave or UnSelect.
            this.IsHighlighted = true;
            ReDraw();

            SelectedChanged?.Invoke(this, new EventArgs());
        }

        internal void UnSelect()
        {
            if (!IsSelected)
                return;
            this.IsSelected = false;
            // Unselecting also clears the highlight even with the cursor still over the transient;
            // the next mouse move highlights it again.
            this.IsHighlighted = false;
            ReDraw();

            SelectedChanged?.Invoke(this, new EventArgs());
        }

        internal void HighLight()
        {
            if (IsHighlighted)
                return;
            this.IsHighlighted = true;
            ReDraw();
        }
        internal void UnHighLight()
        {
            if (!IsHighlighted)
                return;
            this.IsHighlighted = false;
            ReDraw();
        }

        private void Draw()
        {
            // With UseHighlighting true, a highlighted or selected transient goes to Highlight and
            // any other to DirectShortTerm; with it false every state uses DirectShortTerm, so
            // only the selection color differs.
            TransientDrawingMode drawingMode = UseHighlighting
                ? ((IsHighlighted || IsSelected) ? TransientDrawingMode.Highlight : TransientDrawingMode.DirectShortTerm)
                : TransientDrawingMode.DirectShortTerm;

            // An empty viewport collection adds the transient to all viewports.
            _TransientManager.AddTransient(this, drawingMode, 128, new IntegerCollection());

            // Also draw children
            if (IsSelected)
            {
                // Additional entities are added as children only when selected, so an unselected
                // redraw leaves them out.
                foreach (Entity entity in _AdditionalEntities)
                    _TransientManager.AddChildTransient(entity, this);
            }
        }

        private void ReDraw()
        {
            // Events are off only around EraseTransient, so input raised by the erase does not
            // toggle the state again.
            EventsEnabled = false;
            _TransientManager.EraseTransient(this, new IntegerCollection());
            EventsEnabled = true;
            // Draw reads the flags already updated by the caller, so the new mode and color take
            // effect.
            Draw();
            ForceMessage();
        }

        internal void Init(TransientManager transientManager)
        {
            this._TransientManager = transientManager;
            // The first draw uses the isSelected and useHighlighting values given to the
            // constructor.
            Draw();
        }
    }
}
