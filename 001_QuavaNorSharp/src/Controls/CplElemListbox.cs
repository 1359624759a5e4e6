using Cpl_Net;

using System;
using System.Drawing;
using System.Windows.Forms;

namespace QuavaNorSharp.Controls
{
    public partial class CplElemListbox : CplListbox
    {
        public CplElemListbox()
        {
            InitializeComponent();

            this.DoubleBuffered = true;
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        /// <summary>
        /// Entry type for this list box. Enabled only changes how the entry is drawn and whether
        /// selection may rest on it.
        /// </summary>
        public class ListBoxItem
        {
            public ListBoxItem(string text) : this(text, true) { }

            private string _text = "";
            private bool _enabled = true;
            public ListBoxItem(string text, bool enabled)
            {
                _text = text;
                _enabled = enabled;
            }
            public string Text
            {
                get { return _text; }
                set { _text = value; }
            }
            public bool Enabled
            {
                get { return _enabled; }
                set { _enabled = value; }
            }
            public override string ToString()
            {
                return _text;
            }
        }

        // Add an item.
        public void Add(string text)
        {
            // Text starting with a tab gets twelve spaces put in front of it, and the tab itself
            // is kept.
            if(text.StartsWith("\t"))
            {
                text = "            " + text;
            }
            Items.Add(new ListBoxItem(text));
        }
        // Enable or disable an item.
        public void Enable(int index, bool val)
        {
            (Items[index] as ListBoxItem).Enabled = val;
        }
        public void Enable(int[] indexLst, bool val)
        {
            foreach (var index in indexLst)
            {
                (Items[index] as ListBoxItem).Enabled = val;
            }
        }
        /// <summary>
        /// A selection that lands on a disabled entry moves forward to the next enabled one,
        /// wrapping from the last entry to index 0. The list needs at least one enabled entry, or
        /// the search never stops.
        /// </summary>
        private void CplListbox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListBoxItem item = null;
            int index = SelectedIndex;
            if (Items.Count > 0 && index >= 0 && index < Items.Count)
            {
                item = Items[this.SelectedIndex] as ListBoxItem;
            }
            // Entries that are not ListBoxItem objects give a null item here and are left
            // selected.
            if (item != null && !(item.Enabled))
            {
                // This item is not enabled.
                // Find the first enabled one.
                ListBoxItem nextItem = null;
                do
                {
                    index++;
                    if (index >= Items.Count) { index = 0; }
                    nextItem = Items[index] as ListBoxItem;
                } while (!(nextItem.Enabled));
                // SetSelected fires this handler again. That second pass finds an enabled entry
                // and stops.
                SetSelected(index, true);
            }
        }

        private void CplElemListbox_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            // With OwnerDrawVariable, every row is exactly one font height tall.
            e.ItemHeight = this.Font.Height;
        }

        private void CplElemListbox_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index >= 0)
            {
                String text = Items[e.Index].ToString();
                ListBoxItem item = null;
                if (e.Index >= 0 && e.Index < Items.Count) { item = Items[e.Index] as ListBoxItem; }
                
                Brush brush = Brushes.Black;
                // Disabled entries skip the background, so no selection highlight is painted
                // behind them.
                if (item.Enabled) { e.DrawBackground(); }
                // Selected rows get white text and disabled rows light grey. Selection is checked
                // first, so it decides the colour.
                if (GetSelected(e.Index))
                {
                    brush = Brushes.White;
                }
                else if (!item.Enabled)
                {
                    brush = Brushes.LightGray;
                }
                else
                {
                    brush = Brushes.Black;
                }
                e.Graphics.DrawString(text, e.Font, brush, e.Bounds, StringFormat.GenericDefault);
            }
        }
    }
}
