using System.Windows;
using System.Windows.Controls;

namespace QuavaNorSharp.CPL.Views {
    /// <summary>
    /// During a drag, the first neighbour's maximum size is capped so that the second neighbour
    /// cannot shrink below its minimum. The original maximum is put back when the drag ends.
    /// </summary>
    public class FixedGridSplitter : GridSplitter {

        /// <summary>
        /// Definitions
        /// </summary>
        private Grid grid;
        private RowDefinition rowDefinition1;
        private RowDefinition rowDefinition2;

        private ColumnDefinition columnDefinition1;
        private ColumnDefinition columnDefinition2;

        private double savedMaxRowLength;
        private double savedMaxColumnLength;

        /// <summary>
        /// Initializes a new instance of the FixedGridSplitter class.
        /// </summary>
        static FixedGridSplitter() {
            // Creating an instance guarantees GridSplitter's static initialisation has run before
            // the class handlers below are registered.
            new System.Windows.Controls.GridSplitter();

            // GridSplitter derives from Thumb, so Thumb's drag events reach these class handlers
            // for every FixedGridSplitter.
            EventManager.RegisterClassHandler(
                typeof(FixedGridSplitter),
                System.Windows.Controls.Primitives.Thumb.DragCompletedEvent,
                new System.Windows.Controls.Primitives.DragCompletedEventHandler(OnDragCompleted));
            EventManager.RegisterClassHandler(
                typeof(FixedGridSplitter),
                System.Windows.Controls.Primitives.Thumb.DragStartedEvent,
                new System.Windows.Controls.Primitives.DragStartedEventHandler(OnDragStarted));
        }

        /// <summary>
        /// Handles the DragStarted event of the FixedGridSplitter control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">
        /// The <see cref="System.Windows.Controls.Primitives.DragStartedEventArgs"/> 
        /// instance containing the event data.
        /// </param>
        private static void OnDragStarted(object sender, System.Windows.Controls.Primitives.DragStartedEventArgs e) {
            ((FixedGridSplitter)sender).OnDragStarted(e);
        }

        /// <summary>
        /// Handles the DragCompleted event of the FixedGridSplitter control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">
        /// The 
        /// <see cref="System.Windows.Controls.Primitives.DragCompletedEventArgs"/> 
        /// instance containing the event data.
        /// </param>
        private static void OnDragCompleted(object sender, System.Windows.Controls.Primitives.DragCompletedEventArgs e) {
            ((FixedGridSplitter)sender).OnDragCompleted(e);
        }

        /// <summary>
        /// Called when resize started.
        /// </summary>
        private void OnDragStarted(System.Windows.Controls.Primitives.DragStartedEventArgs sender) {
            // Only a splitter whose direct parent is a Grid gets the cap.
            this.grid = this.Parent as Grid;
            if (this.grid == null) {
                return;
            }

            // The splitter's resize direction selects column or row mode. The
            // splitter needs a neighbour on each side, so at the first or last index the lookup
            // throws.
            if (this.ResizesColumns()) // work out whether we are resizing columns or rows
            {
                int columnIndex = (int)this.GetValue(Grid.ColumnProperty); // get the column of the splitter
                this.columnDefinition1 = this.grid.ColumnDefinitions[columnIndex - 1];
                this.columnDefinition2 = this.grid.ColumnDefinitions[columnIndex + 1];
                this.savedMaxColumnLength = this.columnDefinition1.MaxWidth;

                // Example: widths 200 and 300 with MinWidth 50 on the second column give MaxWidth
                // 450, so the second column keeps at least 50.
                this.columnDefinition1.MaxWidth = this.columnDefinition1.ActualWidth
                    + this.columnDefinition2.ActualWidth - this.columnDefinition2.MinWidth;
            }
            else {
                int rowIndex = (int)GetValue(Grid.RowProperty); // get the row of the splitter
                rowDefinition1 = grid.RowDefinitions[rowIndex - 1];
                rowDefinition2 = grid.RowDefinitions[rowIndex + 1];

                this.savedMaxRowLength = this.rowDefinition1.MaxHeight;

                // The same rule applies to rows. For example, heights 120 and 80 with MinHeight 30
                // cap the first row at 170.
                double maxLength = this.rowDefinition1.ActualHeight
                    + this.rowDefinition2.ActualHeight - this.rowDefinition2.MinHeight;
                this.rowDefinition1.MaxHeight = maxLength;
            }
        }

        /// <summary>
        /// Called when resize completed.
        /// </summary>
        private void OnDragCompleted(System.Windows.Controls.Primitives.DragCompletedEventArgs sender) {
            if (this.grid == null) {
                return;
            }

            if (this.columnDefinition1 != null) {
                // The saved values restore whatever maximum the definition had before the drag,
                // including an infinite one.
                this.columnDefinition1.MaxWidth = this.savedMaxColumnLength;
            }
            else {
                this.rowDefinition1.MaxHeight = this.savedMaxRowLength;
            }

            this.grid = null;
            this.rowDefinition1 = null;
            this.columnDefinition1 = null;
        }

        /// <summary>
        /// Returns true when the splitter resizes columns, false when it resizes rows.
        /// </summary>
        private bool ResizesColumns() {
            if (this.ResizeDirection != GridResizeDirection.Auto) {
                return this.ResizeDirection == GridResizeDirection.Columns;
            }
            if (this.HorizontalAlignment != System.Windows.HorizontalAlignment.Stretch) {
                return true;
            }
            if (this.VerticalAlignment != System.Windows.VerticalAlignment.Stretch) {
                return false;
            }
            return this.ActualWidth <= this.ActualHeight;
        }
    }
}
