/*
 * Fills the result grid of the statics dialog after a calculation, edits the output-item list, and
 * moves values between the input boxes, the current statics model and the display units. Bending
 * mode (m_euler 0) and buckling mode (m_euler 1) take separate paths in result display, output
 * encoding, section-modulus conversion and dialog setup. Input handlers follow one order: parse
 * the text box, convert from display to internal units with a get*Unit method, write into the
 * cross section or material of m_current_statik, then call DoAll with a code. Load and support
 * buttons change the model, keep a remembered row index per grid and mark the matching drawing
 * element through mygdx. Output-list edits are stored as signed integer codes built by
 * createOutputList and saved with the preset.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using QuavaNorSharp.Controls;
using QuavaNorSharp.Basics;
using Cpl_Net;
using QuavaNorSharp.Models.Static;
using Ath_Net;
using NetBase.GdxFolder;
using QuavaNorSharp.Properties;


namespace QuavaNorSharp.Dialoge  
{  
    using Resources = QuavaNorSharp.Properties.Resources;
    public partial class StatikDlg : CplForm
    {
        /// <summary>
        /// Rebuilds the result grid for bending mode with one row per entry in
        /// m_result.m_all_fields. Each row shows the absolute computed deflection against its
        /// limit, the ratio in percent and an OK or not-OK icon. Both deflection values are scaled
        /// by 1000 before display. Example: m_disp_limit 0.02 and m_disp -0.015 give a limit of 20
        /// and a value of 15; since 20 &gt;= 15 the OK icon is shown and the ratio reads 75.00%.
        /// </summary>
        public void addResults()
        {
            double festkoeff = 1000;
            // Every existing row is cleared first, so rows left from an earlier run with more
            // fields do not remain.
            cplDataGridView_Results.RemoveLinesFrom(0);
            m_current_statik.getSupport();
            // The loop index i is also the grid row index, so UpdateLine fills row i in field
            // order.
            for (int i = 0; i < m_result.m_all_fields.Count; i++)
            {
                double ival;
                double wval;
                double valmax;
                double untermass;
                double maximale_durchbiegung;
                double resti;
                string prozent;
                Image img;
                ival = m_result.m_all_fields[i].m_minIy;
                ival = ival * festkoeff * festkoeff * 100;
                setIxUnit(ref ival);
               
                wval = m_result.m_all_fields[i].m_minWx * festkoeff * festkoeff;
                setWxUnit(ref wval);
                maximale_durchbiegung = m_result.m_all_fields[i].m_disp_limit * 1000;
                untermass = Math.Abs(m_result.m_all_fields[i].m_disp * 1000);
                valmax = m_result.m_all_fields[i].m_stress_limit/(festkoeff*festkoeff);
                setSigmaUnit(ref valmax);
                resti = m_result.m_all_fields[i].m_stress/(festkoeff*festkoeff);
                setSigmaUnit(ref resti);
                // Equality counts as passing: a deflection exactly at the limit gets the OK icon.
                if (maximale_durchbiegung >= untermass)
                {
                    img = Resources.Ok16x16px;
                    img = ResizeMe(img, 17);
                }
                else
                {
                    img = Resources.NichtOk16x16px;
                    img = ResizeMe(img, 17);
                }
                prozent = "0%";
                // A zero or negative limit keeps the text "0%" and avoids dividing by zero.
                if (maximale_durchbiegung > 0)
                {
                    prozent = Math.Abs(100 * untermass / maximale_durchbiegung).ToString("F2");
                    prozent = prozent + "%";
                }
                string abschnitt = Main.msgGet("ATH_FS_STATIK_161", "Abschnitt");  // Abschnitt
                // Row labels are one-based: field 0 shows as the localized section word followed
                // by 1.
                abschnitt = abschnitt + " " + (i+1).ToString();
                cplDataGridView_Results.UpdateLine(i, abschnitt, untermass, maximale_durchbiegung, prozent, img);

               
                // All five columns of the row are made read-only, so result rows cannot be edited
                // in the grid.
                cplDataGridView_Results.setReadOnly(i, 0, true);
                cplDataGridView_Results.setReadOnly(i, 1, true);
                cplDataGridView_Results.setReadOnly(i, 2, true);
                cplDataGridView_Results.setReadOnly(i, 3, true);
                cplDataGridView_Results.setReadOnly(i, 4, true);
                
            }
        }
        /// <summary>
        /// Buckling counterpart of addResults with the same row layout. The values are shown
        /// unscaled, the pass test runs the other way and the ratio is a plain factor. Example: a
        /// limit of 2.5 and a value of 3.0 give 2.5 &lt;= 3.0, so the OK icon is shown, and the
        /// ratio column reads 1.20 with no percent sign.
        /// </summary>
        public void addResultsKnickung()
        {

            double festkoeff = 1000;
            cplDataGridView_Results.RemoveLinesFrom(0);
            m_current_statik.getSupport();
            for (int i = 0; i < m_result.m_all_fields.Count; i++)
            {
                double ival;
                double wval;
                double valmax;
                double untermass;
                double maximale_durchbiegung;
                double resti;
                string prozent;
                Image img;
                ival = m_result.m_all_fields[i].m_minIy;
                ival = ival * festkoeff * festkoeff * 100;
                setIxUnit(ref ival);
               
                wval = m_result.m_all_fields[i].m_minArea * festkoeff * 10;
                setWxUnit(ref wval);
                maximale_durchbiegung = m_result.m_all_fields[i].m_disp_limit;
                untermass = Math.Abs(m_result.m_all_fields[i].m_disp);
                valmax = m_result.m_all_fields[i].m_stress_limit / (festkoeff * festkoeff);
                setSigmaUnit(ref valmax);
                resti = m_result.m_all_fields[i].m_stress / (festkoeff * festkoeff);
                setSigmaUnit(ref resti);
                // A row passes when its limit value is not greater than the computed value, which
                // is the opposite direction to the bending check.
                if (maximale_durchbiegung <= untermass)
                {
                    img = Resources.Ok16x16px;
                    img = ResizeMe(img, 17);
                }
                else
                {
                    img = Resources.NichtOk16x16px;
                    img = ResizeMe(img, 17);
                }
                prozent = "0%";
                // As in bending mode, a limit of zero or less leaves "0%" in place instead of
                // dividing.
                if (maximale_durchbiegung > 0)
                {
                    prozent = Math.Abs(untermass / maximale_durchbiegung).ToString("F2");
                    
                }
                string abschnitt = Main.msgGet("ATH_FS_STATIK_161", "Abschnitt");  // Abschnitt
                abschnitt = abschnitt + " " + (i+1).ToString();
                cplDataGridView_Results.UpdateLine(i, abschnitt, untermass, maximale_durchbiegung, prozent, img);

               
                cplDataGridView_Results.setReadOnly(i, 0, true);
                cplDataGridView_Results.setReadOnly(i, 1, true);
                cplDataGridView_Results.setReadOnly(i, 2, true);
                cplDataGridView_Results.setReadOnly(i, 3, true);
                cplDataGridView_Results.setReadOnly(i, 4, true);
         
            }

        }

        /// <summary>
        /// Adds a point load to the model, makes row 0 the remembered load and marks it in the
        /// drawing under category 2, the category this file uses for point loads.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            m_current_statik.addPointLoad();
            m_last_load = 0;
            mygdx.setAktiv(2, 0);
            // In buckling mode the column-change and point-delete buttons are disabled after a
            // load is added.
            if (m_current_statik.m_euler == 1)
            {
                button_spaltenwechsel_ein_aus.Enabled = false;
                button_Point_loeschen.Enabled = false;
            }
            DoAll(13);
        }

        /// <summary>
        /// Adds a distributed load, resets the remembered distributed row to 0 and marks it in the
        /// drawing under category 3. It then refreshes with code 13, like the point-load button.
        /// </summary>
        private void button_verteilte_last_dazu_Click(object sender, EventArgs e)
        {
            m_current_statik.addDistributedLoad();
            m_last_distributed = 0;
            mygdx.setAktiv(3, 0);
            DoAll(13);
        }

        /// <summary>
        /// Draws a stored statics object into a fresh Gdx buffer and wraps its display list.
        /// Returns null when obj is null or the drawing produced no entries, so callers must check
        /// for null.
        /// </summary>
        public static GdxInterface image_interface(DtaFilePointer obj, DataItem parm)
        {
            GdxInterface ret = null;
            Gdx gdx = new Gdx();
            image(gdx, obj, parm);
            if (gdx.lenGet() > 0)
            {
                ret = new GdxInterface();
                ret.setDisplayList(gdx.getDisplayList());
            }
            return ret;
        }

        /// <summary>
        /// Rebuilds an ATH_STD_Statik from the object's "GEN" data item through makeObject and
        /// draws it into the given buffer. A null obj leaves gdx untouched.
        /// </summary>
        public static void image(Gdx gdx, DtaFilePointer obj, DataItem parm)
        {
            if (obj == null) return;
            DataItem o = obj.get("GEN");
            ATH_STD_Statik ginp = new ATH_STD_Statik();
            ATH_INT_Structool items = new ATH_INT_Structool();
            items.makeObject(o, ref ginp);
            ATH_Draw_Statik_Gdx cstatik_g = new ATH_Draw_Statik_Gdx();
            cstatik_g.DrawGdxStatik(gdx, ginp);
        }

        private void cplDataGridView1_Support_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Saves the current settings as the preset for object type "STIK". The output list is
        /// rebuilt from the list view first, so the saved codes match what the user sees. The model
        /// is then computed and its output data written into the GEN item.
        /// </summary>
        private void button_Vorgabe_speichern_Click(object sender, EventArgs e)
        {
            createOutputList();
            // Tragwerksberechnung
            ATH_INT_Structool items = new ATH_INT_Structool();
            DataItem o = new DataItem();
            // When a configuration entry exists, its "GEN" item is used as the target so its other
            // content is kept; otherwise an empty DataItem is filled.
            DataItem p = Main.cfgGet(filename, stikname);
            if (p != null)
            {
                DataKey key = new DataKey("GEN");
                o = p.get(key);
            }
            items.compute(m_current_statik);
            // The output codes and count passed here must match the mode, because createOutputList
            // fills the bending or the buckling arrays depending on m_euler.
            if (m_current_statik.m_euler == 0)
            { 
                items.makeGenOutputData(m_ausgabeListe, m_anzahl, ref o);
            }
            else
            {
                items.makeGenOutputData(m_ausgabeListe_knickung, m_anzahl_knickung, ref o);
   
            }

            Ath.ObjPresetSave("STIK", o);
            // The remove button is shown only after a preset has been written.
            button_Vorgabe_entfernen.Show();
        }

        /// <summary>
        /// Removes the "STIK" preset. The message and the hiding of the remove button happen only
        /// when ObjPresetRem returns 1; any other result leaves the dialog unchanged.
        /// </summary>
        private void button_Vorgabe_entfernen_Click(object sender, EventArgs e)
        {
            if (Ath.ObjPresetRem("STIK") == 1)
            {
                MessageBox.Show(Main.objTypeLabel("STIK") + "\n" + Main.msgGet("ATH_ELEM_049", "Voreinstellungen entfernt"), // Voreinstellungen entfernt
                    Main.MsgBoxTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                button_Vorgabe_entfernen.Hide();
            }
        }


        /// <summary>
        /// Deletes the selected support from the model and picks a new remembered support row. The
        /// grid rows are not removed here, so Rows.Count still includes the deleted support, which
        /// is why the comparisons use Rows.Count - 1.
        /// </summary>
        private void button_stuetze_loeschen_Click(object sender, EventArgs e)
        {
            if (cplDataGridView1_Support.Rows.Count > 0)
            {
                if (cplDataGridView1_Support.SelectedRows.Count > 0)
                {
                    // m_edit_mode_support is false only while the model and the remembered index
                    // are changed, and it is set back to true before the redraw.
                    m_edit_mode_support = false;
                    m_current_statik.removeSupportByIndex(cplDataGridView1_Support.CurrentCell.RowIndex);
                    // Example: with 4 rows (3 after the deletion) and m_last_support 1, 3 > 1
                    // holds and the current row index is kept. With 2 rows and m_last_support 1, 1
                    // > 1 fails, but 1 > 0 holds, so the current row is still taken. With 1 row
                    // the index falls back to 0.
                    if (cplDataGridView1_Support.Rows.Count - 1 > m_last_support)
                        m_last_support = cplDataGridView1_Support.CurrentCell.RowIndex;
                    else
                    {
                        if (cplDataGridView1_Support.Rows.Count - 1 > 0)
                        {
                            m_last_support = cplDataGridView1_Support.CurrentCell.RowIndex;
                        }
                        else
                        {
                            m_last_support = 0;
                        }
                    }
                    m_edit_mode_support = true;
                    mygdx.setAktiv(1, m_last_support);
                    DoAll(14);

                }
                // In buckling mode the add-support button is enabled again once fewer than two
                // supports remain. This check runs even when no row was selected.
                if (m_current_statik.m_euler == 1)
                {
                    if (m_current_statik.getSupport() < 2)
                    {
                        button_stuetze_dazu.Enabled = true;
                    }
                }
            }

        }

        /// <summary>
        /// Point loads can be deleted only outside buckling mode. The grid row index is mapped to
        /// the model's load index through findPointindex, because removeLoadByIndex is also used
        /// for distributed loads.
        /// </summary>
        private void button_Point_loeschen_Click(object sender, EventArgs e)
        {
            if (m_current_statik.m_euler != 1)
            {
                if (cplDataGridView1_Load.Rows.Count > 0)
                {
                    if (cplDataGridView1_Load.SelectedRows.Count > 0)
                    {
                        int x = m_current_statik.findPointindex(cplDataGridView1_Load.CurrentCell.RowIndex);
                        m_current_statik.removeLoadByIndex(x);
                        // Unlike the support grid, the row is removed from the grid here, so
                        // Rows.Count below already reflects the deletion.
                        cplDataGridView1_Load.Rows.Remove(cplDataGridView1_Load.Rows[cplDataGridView1_Load.CurrentCell.RowIndex]);
                        // The current row is kept when rows remain beyond the old remembered
                        // index; an empty grid resets the index to 0.
                        if (cplDataGridView1_Load.Rows.Count > m_last_load)
                            m_last_load = cplDataGridView1_Load.CurrentCell.RowIndex;
                        else
                        {
                            if (cplDataGridView1_Load.Rows.Count > 0)
                            {
                                m_last_load = cplDataGridView1_Load.CurrentCell.RowIndex;
                            }
                            else
                            {
                                m_last_load = 0;
                            }
                        }
                        mygdx.setAktiv(2, m_last_load);
                        DoAll(12);
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same deletion pattern as point loads. The row index is mapped through
        /// findDistributedindex before removing from the shared load list, then the grid row is
        /// removed and the remembered index updated.
        /// </summary>
        private void button_verteilte_loeschen_Click(object sender, EventArgs e)
        {
            if (cplDataGridView1_Verteilte.Rows.Count > 0)
            {
                if (cplDataGridView1_Verteilte.SelectedRows.Count > 0)
                {
                    int x = m_current_statik.findDistributedindex(cplDataGridView1_Verteilte.CurrentCell.RowIndex);
                    m_current_statik.removeLoadByIndex(x);
                    cplDataGridView1_Verteilte.Rows.Remove(cplDataGridView1_Verteilte.Rows[cplDataGridView1_Verteilte.CurrentCell.RowIndex]);
                    if (cplDataGridView1_Verteilte.Rows.Count > m_last_distributed)
                        m_last_distributed = cplDataGridView1_Verteilte.CurrentCell.RowIndex;
                    else
                    {
                        if (cplDataGridView1_Verteilte.Rows.Count > 0)
                        {
                            m_last_distributed = cplDataGridView1_Verteilte.CurrentCell.RowIndex;
                        }
                        else
                        {
                            m_last_distributed = 0;
                        }
                    }
                    mygdx.setAktiv(3, m_last_distributed);
                    DoAll(12);

                }
            }
        }
        private void cplCheckedListBox_Output_DragEnter(object sender, DragEventArgs e)
        {
        }

        private void cplCheckedListBox_Output_DragLeave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Moves the item at istart to position iend in a CheckedListBox, shifting the items in
        /// between by one place and carrying each item's checked state along. Example: istart 4 and
        /// iend 1 move items 1 to 3 down to positions 2 to 4 and put the old item 4 at index 1.
        /// Both indices must be valid list positions.
        /// </summary>
        private void SwapItems(CheckedListBox mylist, int istart, int iend)
        {
            bool istartchecked = false;
            bool iendchecked = false;
            if (istart > iend)
            {
                // The moving item's value and checked state are saved before the loop overwrites
                // its slot.
                object iswampvalue = mylist.Items[istart];
                iendchecked = mylist.GetItemChecked(istart);
                for (int i = istart - 1; i >= iend; i--)
                {
                    istartchecked = mylist.GetItemChecked(i);
                    mylist.Items[i + 1] = mylist.Items[i];
                    mylist.SetItemChecked(i + 1, istartchecked);
                }
                mylist.Items[iend] = iswampvalue;
                mylist.SetItemChecked(iend, iendchecked);
            }
            else
            {

                object iswampvalue = mylist.Items[istart];
                iendchecked = mylist.GetItemChecked(istart);
                // For a downward move, the items after istart shift up by one place and the saved
                // item lands at iend.
                for (int i = istart + 1; i <= iend; i++)
                {
                    istartchecked = mylist.GetItemChecked(i);
                    mylist.Items[i - 1] = mylist.Items[i];
                    mylist.SetItemChecked(i - 1, istartchecked);
                }
                mylist.Items[iend] = iswampvalue;
                mylist.SetItemChecked(iend, iendchecked);
            }

        }

        /// <summary>
        /// Dispatches to the bending or the buckling encoder; any m_euler value other than 0 takes
        /// the buckling path.
        /// </summary>
        private void createOutputList()
        {
            if (m_current_statik.m_euler == 0)
            {
                createOutputList_Biegung();
            }
            else
            {
                createOutputList_Knickung();
            }
        }

        /// <summary>
        /// Encodes the list-view order into m_ausgabeListe. Position k receives the one-based index
        /// of the matching output name in m_ausgabeListe_string, plus 100 when the first column
        /// holds the column-break marker, negated when the item is unchecked. Example: a name at
        /// index 2 that is checked and has a break gives 103; unchecked without a break gives -3.
        /// Items with fewer than two subitems, or with no matching name, leave position k
        /// unchanged.
        /// </summary>
        private void createOutputList_Biegung()
        {
            for (int k = 0; k < listView_Output.Items.Count; k++)
            {
                int spaltenumbruch;
                bool enableCheck = listView_Output.Items[k].Checked;
                if (listView_Output.Items[k].SubItems.Count > 1)
                {
                    string myOutputItem = listView_Output.Items[k].SubItems[1].Text;
                    string mybreakcolumn = listView_Output.Items[k].SubItems[0].Text;
                    for (int i = 0; i < m_anzahl; i++)
                    {
                        if (myOutputItem == m_ausgabeListe_string[i])
                        {
                            spaltenumbruch = 0;
                            if (mybreakcolumn == m_spaltenwechsel)
                            {
                                spaltenumbruch = 100;
                            }
                            // This value is overwritten in both branches below.
                            m_ausgabeListe[k] = i;
                            if (enableCheck)
                            {
                                m_ausgabeListe[k] = i + 1 + spaltenumbruch;
                            }
                            else
                            {
                                m_ausgabeListe[k] = -(i + 1 + spaltenumbruch);
                            }
                            // Setting i to m_anzahl ends the search at the first matching name.
                            i = m_anzahl;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Buckling counterpart that uses m_ausgabeListe_knickung_string and m_anzahl_knickung. It
        /// writes the same +1, +100 and sign encoding into m_ausgabeListe_knickung.
        /// </summary>
        private void createOutputList_Knickung()
        {
            for (int k = 0; k < listView_Output.Items.Count; k++)
            {
                int spaltenumbruch;
                bool enableCheck = listView_Output.Items[k].Checked;
                if (listView_Output.Items[k].SubItems.Count > 1)
                {
                    string myOutputItem = listView_Output.Items[k].SubItems[1].Text;
                    string mybreakcolumn = listView_Output.Items[k].SubItems[0].Text;
                    for (int i = 0; i < m_anzahl_knickung; i++)
                    {
                        if (myOutputItem == m_ausgabeListe_knickung_string[i])
                        {
                            spaltenumbruch = 0;
                            if (mybreakcolumn == m_spaltenwechsel)
                            {
                                spaltenumbruch = 100;
                            }
                            m_ausgabeListe[k] = i;
                            if (enableCheck)
                            {
                                m_ausgabeListe_knickung[k] = i + 1 + spaltenumbruch;
                            }
                            else
                            {
                                m_ausgabeListe_knickung[k] = -(i + 1 + spaltenumbruch);
                            }
                            i = m_anzahl_knickung;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Moves the selected output items to the row under the drop point, then selects them again
        /// and saves. The selection is copied to an array first, because inserting and removing
        /// items changes SelectedItems during the loop.
        /// </summary>
        private void listView_Output_DragDrop(object sender, DragEventArgs e)
        {
            int[] istart = new int[100];
            int length = 0;
            if (listView_Output.SelectedItems.Count == 0)
            {
                return;
            }
            // Drop coordinates arrive in screen space and are converted to client coordinates
            // before the hit test; a drop outside any item does nothing.
            Point cp = listView_Output.PointToClient(new Point(e.X, e.Y));
            ListViewItem dragToItem = listView_Output.GetItemAt(cp.X, cp.Y);
            if (dragToItem == null)
            {
                return;
            }
            int dropIndex = dragToItem.Index;
            var mydrag = new ListViewItem();
            Object o = e.Data.GetData(typeof(ListViewItem));
      
            ListViewItem[] sel = new ListViewItem[listView_Output.SelectedItems.Count];
            length = listView_Output.SelectedItems.Count;
            listView_Output.SelectedItems.CopyTo(sel, 0);
            for (int i = 0; i < sel.GetLength(0); i++)
            {
                ListViewItem dragItem = sel[i];
                int itemIndex = dropIndex;
                if (itemIndex != dragItem.Index)
                {
                    var dropItem = (ListViewItem)dragItem.Clone();
                    // Moving down: the clone is inserted after the target before the original is
                    // removed, and removing the earlier original shifts the clone back to the
                    // target index.
                    if (dragItem.Index < itemIndex)
                    {
                        listView_Output.Items.Insert(itemIndex + 1, dropItem);
                        listView_Output.Items.Remove(dragItem);
                        istart[i] = itemIndex;
                    }
                    else
                    {
                        // Moving up: the original is removed first and the clone goes in at
                        // dropIndex. dropIndex then grows by one, so the next selected item lands
                        // after it and the selection order is kept.
                        itemIndex = dropIndex;
                        listView_Output.Items.Remove(dragItem);
                        listView_Output.Items.Insert(itemIndex, dropItem);
                        istart[i] = itemIndex;
                        dropIndex = dropIndex + 1;
                    }
                }
            }
            // istart holds the index each item was placed at and is used to select the moved items
            // again.
            for (int k = 0; k < length; k++)
            {
                listView_Output.Items[istart[k]].Selected = true;
            }
            // The new order is stored right away.
            saveEditObj();
        }

        /// <summary>
        /// A move is always allowed while dragging over the list.
        /// </summary>
        private void listView_Output_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Starts a move with the whole selection, so several items can be dragged together.
        /// </summary>
        private void listView_Output_ItemDrag(object sender, ItemDragEventArgs e)
        {
            listView_Output.DoDragDrop(listView_Output.SelectedItems, DragDropEffects.Move);
        }

        /// <summary>
        /// Scrolls the list during a drag. Within three font heights of the top, the item above the
        /// pointer and then the first item are brought into view. Within two font heights of the
        /// bottom, the item below and then the last item are brought into view.
        /// </summary>
        private void listView_Output_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
            Point cp = listView_Output.PointToClient(new Point(e.X, e.Y));
            ListViewItem dragToItem = listView_Output.GetItemAt(cp.X, cp.Y);
            if (cp.Y <= this.Font.Height * 3)
            {
                if (dragToItem != null && dragToItem.Index > 0)
                {
                    listView_Output.Items[dragToItem.Index - 1].EnsureVisible();
                }
                listView_Output.Items[0].EnsureVisible();
            }
            else
            {
                if (cp.Y > listView_Output.Height - (this.Font.Height * 2))
                {
                    if (dragToItem != null && dragToItem.Index < listView_Output.Items.Count - 1)
                    {
                        listView_Output.Items[dragToItem.Index + 1].EnsureVisible();
                    }
                    listView_Output.Items[listView_Output.Items.Count - 1].EnsureVisible();
                }
            }
        }

        /// <summary>
        /// Toggles the column-break marker on each selected item. The item text, which is its first
        /// subitem, becomes m_spaltenwechsel, or is cleared if it already holds it.
        /// createOutputList compares that first subitem with m_spaltenwechsel when deciding whether
        /// to add 100 to the code.
        /// </summary>
        private void button2_Click_1(object sender, EventArgs e)
        {
            if (listView_Output.SelectedItems.Count == 0)
            {
                return;
            }
            for (int i = 0; i < listView_Output.SelectedItems.Count; i++)
            {
                if (listView_Output.SelectedItems[i].Text == m_spaltenwechsel)
                {
                    listView_Output.SelectedItems[i].Text = "";
                }
                else
                {
                    listView_Output.SelectedItems[i].Text = m_spaltenwechsel;
                }
            }
            saveEditObj();
        }

        /// <summary>
        /// Restores the default output list through SetDefaultOutputGen.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            SetDefaultOutputGen();
        }

        /// <summary>
        /// Returns true for the six listed lUnit values and false for every other value.
        /// </summary>
        public bool acad_unit_imperial(lUnit unit)
        {
            bool ret = false;
            switch(unit)
            {
                case lUnit.UNIT_ZOLL:
                case lUnit.UNIT_FUSS:
                case lUnit.UNIT_MEILE:
                case lUnit.UNIT_IN:
                case lUnit.UNIT_FT:
                case lUnit.UNIT_MILES:
                    ret = true;
                    break;
                default:
                    break;
            }
            return ret;
        }
        /// <summary>
        /// When the drawing units are imperial, maps a metric unit label to its imperial label;
        /// otherwise copies the label unchanged. In imperial mode a label not in the list leaves
        /// output_unit as it was, so callers should preset it. Both superscript and plain-digit
        /// spellings are accepted, for example "cm2" and "cm²".
        /// </summary>
        public void getUnit(string input_unit, ref string output_unit)
        {
            if (acad_unit_imperial(m_zeichnungseinheiten))
            {
                if (input_unit == "cm2"  || input_unit == "cm²")
                {
                    output_unit = "In²";
                    return;
                }
                if (input_unit == "cm3" || input_unit == "cm³")
                {
                    output_unit = "In³";
                    return;
                }
                if (input_unit == "cm⁴" || input_unit == "cm4")
                {
                    output_unit = "In⁴";
                    return;
                }
                if (input_unit == "N")
                {
                    output_unit = "lbf";
                    return;
                }
                if (input_unit == "N/mm2" || input_unit == "N/mm²")
                {
                    output_unit = "lbf/In²";
                    return;
                }
                if (input_unit == "mm")
                {
                    output_unit = "In";
                    return;
                }
                if (input_unit == "Nm")
                {
                    output_unit = "lbf-In";
                    return;
                }
                // Length in metres maps to inches, except under UNIT_FUSS, where it maps to feet.
                if (input_unit == "m")
                {
                    output_unit = "In";
                    if (m_zeichnungseinheiten == lUnit.UNIT_FUSS)
                    {
                        output_unit = "ft";
                    }
                    return;
                }
                if (input_unit == "N/m")
                {
                    output_unit = "lbf/In";
                    return;
                }
            }
            else
            {
                output_unit = input_unit;
            }
        }
        /// <summary>
        /// A typed inertia value is applied only when the box was edited, the text parses, the
        /// value is positive and m_first is false. The value is converted from display units before
        /// setIx is called.
        /// </summary>
        private void cplTextBox_Ix_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            double ix = 0.0;
            if (((cplTextBox)sender).Modified && cplTextBox_Ix.getVal(ref ix))
            {
                if (ix > 0 && !m_first)
                {
                    getIxUnit(ref ix);
                    setIx(ix);
                }
            }
        }

        /// <summary>
        /// Writes the given inertia, divided by 1e8, into both inertia slots of the cross section
        /// (the third and fourth values of get/set). When m_first is true, the stored fourth value
        /// is multiplied and then divided by 1e8, so it is copied to both slots unchanged. Example:
        /// Ix 5000 becomes 5e-5.
        /// </summary>
        private void setIx(double Ix)
        {
            ATH_STD_CrossSection cs_in = new ATH_STD_CrossSection();
            m_current_statik.getCrossSection(ref cs_in);
            string name = "";
            double A = 0.0, Iy = 0.0, Iz = 0.0;
            double Wx = 0.0, Wy = 0.0;
            double inertia = 0.0;
            int cstype = 0;
            section_rotation crot = section_rotation.rotation_0;

            cs_in.get(ref name, ref A, ref Iy, ref Iz, ref Wx, ref Wy, ref crot, ref cstype);
            if (!m_first)
            {
                inertia = Ix;
            }
            else
            {
                inertia = Iz * 100000000;
            }
            if (inertia < 0.000000001)
            {
                inertia = inertia / 100000000;
            }
            else
            {
                inertia = inertia / 100000000;
            }
            cs_in.set(name, A, inertia, inertia, Wx, Wy, crot, cstype);
            m_current_statik.setCrossSection(cs_in);
            // The model is recomputed with code 4 only when m_first and m_fav are both false.
            if (!m_first && !m_fav)
            {
                DoAll(4);
            }
        }
        /// <summary>
        /// Updates the fifth and sixth cross-section values, setting both to the same modulus, and
        /// may change the area. Name, third and fourth values, rotation and type are kept. The
        /// local names passed to get differ from setIx: by position, Wy receives the fourth value
        /// and Ix the fifth.
        /// </summary>
        private void setWx(double Wx)
        {
            ATH_STD_CrossSection cs_in = new ATH_STD_CrossSection();
            m_current_statik.getCrossSection(ref cs_in);
            string name = "";
            double A = 0.0, Iy = 0.0;
            double Wy = 0.0, Ix = 0.0;
            double val = 0.0;
            double storedWy = 0.0;
            double area = 0.0;
            double modulus = 0.0;
            double val4 = 0.0;
            int cstype = 0;
            section_rotation crot = section_rotation.rotation_0;

            cs_in.get(ref name, ref A, ref Iy, ref Wy, ref Ix, ref storedWy, ref crot, ref cstype);
            if (!m_first)
            {
                // In buckling mode the input is an area: Wx/10000 replaces the area and the stored
                // fifth value is kept. Example: 25 becomes 0.0025.
                if (m_current_statik.m_euler == 1)
                {
                    area = Wx / 10000;
                    modulus = Ix;
                }
                else
                {
                    // In bending mode the input is a modulus scaled by 1/1e6 and the area is kept;
                    // for example, 50 becomes 5e-5.
                    modulus = Wx / 1000000;
                    area = A;
                }

            }
            else
            {
                // With m_first set, the existing area and fifth value are kept, but the fifth
                // value is also copied into the sixth slot.
                if (m_current_statik.m_euler == 1)
                {
                    area = A;
                    modulus = Ix;
                }
                else
                {
                    modulus = Ix;
                    area = A;
                }
            }
            cs_in.set(name, area, Iy, Wy, modulus, modulus, crot, cstype);
            m_current_statik.setCrossSection(cs_in);
            if (!m_first && !m_fav)
            {
                DoAll(4);
            }
        }

        /// <summary>
        /// Works like the inertia handler but is also gated by m_compute_statik. The value goes
        /// through getWxUnit, whose factor depends on m_euler.
        /// </summary>
        private void cplTextBox_Wx_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            double wx = 0.0;
            if (m_compute_statik)
            {
                if (((cplTextBox)sender).Modified && cplTextBox_Wx.getVal(ref wx))
                {
                    if (wx > 0 && !m_first)
                    {
                        getWxUnit(ref wx);
                        setWx(wx);
                    }
                }

            }
        }
        /// <summary>
        /// Writes a new elastic modulus into the material. With m_first false the argument is used
        /// as it is; otherwise the stored modulus is divided by 1e6. fy is always divided by 1e6
        /// before being stored back, and factor 1000 is also passed to set.
        /// </summary>
        private void setEModul(double emodul)
        {
            ATH_STD_Material mat = new ATH_STD_Material();
            m_current_statik.getMaterial(ref mat);
            string name = "";
            double factor = 1000;
            double storedEModul = 0.0;
            double newEModul = 0.0;
            double fy = 0.0;
            double unitWeight = 0.0;
            double poisson = 0.0;
            double lambda0 = 0.0;
            mat.get(ref name, ref storedEModul, ref poisson, ref fy, ref unitWeight, ref lambda0);
            // Note the operator order further down: fy/factor*factor leaves the value unchanged.
            fy = fy / (factor * factor);
            if (!m_first)
            {
                newEModul = emodul;
            }
            else
            {
                newEModul = storedEModul / (factor * factor);
            }
            // When m_update_mat is set, the material is renamed to the localized "User" label,
            // which then also appears in lbl_mat.
            if (m_update_mat)
            {
                name = Main.msgGet("ATH_FS_STATIK_213", "User"); // user
            }
            fy = fy / factor * factor;
            mat.set(name, newEModul, poisson, fy, unitWeight, factor, lambda0);
            m_current_statik.setMaterial(mat);
            lbl_mat.Text = name; 
            // Unlike the cross-section setters, the recompute here depends only on m_first and not
            // on m_fav.
            if (!m_first)
            {
                DoAll(4);
            }
        }
        /// <summary>
        /// Modulus input uses getSigmaUnit, the same conversion as strength values. It is applied
        /// only when the box was edited, the text parses, the value is positive and m_first is
        /// false.
        /// </summary>
        private void TextBoxMat_emodul_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            double eModul = 0.0;
            if (((cplTextBox)sender).Modified)
            {
                if (TextBoxMat_emodul.getVal(ref eModul))
                {
                    if (eModul > 0 && !m_first)
                    {
                        getSigmaUnit(ref eModul);
                        setEModul(eModul);
                    }
                }
            }
        }

        /// <summary>
        /// Strength input uses the same gating as the modulus box and is converted with
        /// getSigmaUnit before setSigma is called.
        /// </summary>
        private void TextBoxMatSigma_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            double sigma = 0.0;
            if (((cplTextBox)sender).Modified)
            {
                if (TextBoxMatSigma.getVal(ref sigma))
                {
                    if (sigma > 0 && !m_first)
                    {
                        getSigmaUnit(ref sigma);
                        setSigma(sigma);
                    }
                }
            }
        }

        /// <summary>
        /// Writes a new fy into the material: the argument when m_first is false, otherwise the
        /// stored fy divided by 1e6. The stored modulus is always divided by 1e6 before being
        /// written back together with factor 1000.
        /// </summary>
        private void setSigma(double sigma)
        {
            ATH_STD_Material mat = new ATH_STD_Material();
            m_current_statik.getMaterial(ref mat);
            string name = "";
            double storedEModul = 0.0;
            double eModul = 0.0;
            double fy = 0.0;
            double unitWeight = 0.0;
            double poisson = 0.0;
            double lambda0 = 0.0;
            double factor = 1000;
            mat.get(ref name, ref storedEModul, ref poisson, ref fy, ref unitWeight, ref lambda0);
            if (!m_first)
            {
                fy = sigma;
            }
            else
            {
                fy = fy / (factor * factor);
            }
            if (m_update_mat)
            {
                name = Main.msgGet("ATH_FS_STATIK_213", "User"); // user
            }
            eModul = storedEModul / (factor * factor);
            mat.set(name, eModul, poisson, fy, unitWeight, factor, lambda0);
            m_current_statik.setMaterial(mat);
            lbl_mat.Text = name;      // user
            if (!m_first)
            {
                DoAll(4);
            }
        }


        /// <summary>
        /// Calls modifyBeam(val, 0, 0) for any positive parsed value, with no Modified check, so
        /// every validation of this box with a positive value changes the beam again. After the
        /// full refresh DoAll(-1), the remembered load, support and trapezoid-load rows are reset
        /// to 0.
        /// </summary>
        private void TextBox_Bar_Laenge_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            double val = 0.0;
            TextBox_Bar_Laenge.getVal(ref val);
            if (val >0)
            {

                m_current_statik.modifyBeam(val, 0, 0);
                DoAll(-1); // all
                m_last_load = 0;
                m_last_support = 0;
                m_last_trapez_load = 0;
            }

        }

        /// <summary>
        /// The output order is saved both on validation and on leaving the list.
        /// </summary>
        private void listView_Output_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            saveEditObj();
        }

        private void listView_Output_Leave(object sender, EventArgs e)
        {
            saveEditObj();
        }

        /// <summary>
        /// Closes the popup. If the remembered distributed-load row still exists, it is selected
        /// and marked in the drawing. Then all popups close, the layout is updated for
        /// cplModalPopup3 and the statics drawing is redrawn.
        /// </summary>
        private void cplModalPopup3_InternalButton_Click(object sender, EventArgs e)
        {
            if (cplDataGridView1_Verteilte.Rows.Count > m_last_distributed)
            {
                cplDataGridView1_Verteilte.Rows[m_last_distributed].Selected = true;
                mygdx.setAktiv(3, m_last_distributed);
            }
            cplFlowLayoutForPopup1.CloseAll();
            cplFlowLayoutForPopup1.UpdateView(cplModalPopup3);
            DrawCurrentStatik();
           
            
        }
        /// <summary>
        /// Converts a distributed-load value from display to internal units. In mode 1 it is
        /// multiplied by 1000 and divided by the factor; mode 0 and any other value leave it
        /// unchanged. setDistributed applies the exact inverse, so a round trip returns the
        /// original value up to rounding.
        /// </summary>
        public void getDistributed(ref double val)
        {
            switch (m_dlg_darstellung)
            {
                case 0: // Normal
                    break;
                case 1: // Imperial System
                    val = val * 1000.0 / 5.710147162;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Display-to-internal force conversion: mode 1 divides by the factor that setForce
        /// multiplies by, and the other modes pass the value through.
        /// </summary>
        public void getForce(ref double val)
        {
            switch (m_dlg_darstellung)
            {
                case 0: // Normal
                    break;
                case 1: // Imperial System
                    val = val / 0.2248089431;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Internal-to-display counterpart of getForce; only mode 1 changes the value.
        /// </summary>
        public void setForce(ref double val)
        {
            switch (m_dlg_darstellung)
            {
                case 0: // Normal
                    break;
                case 1: // Imperial System
                    val = val * 0.2248089431;
                    break;
                default:
                    break;
            }
        }
        public void setDistributed(ref double val)
        {
            switch (m_dlg_darstellung)
            {
                case 0: // Normal
                    break;
                case 1: // Imperial System
                    val = val * 5.710147162 / 1000.0;
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// Converts inertia to display units. Mode 1 multiplies by the factor, and getIxUnit
        /// divides by the same factor. addResults calls this after scaling m_minIy by 1e8, which
        /// mirrors the division by 1e8 in setIx.
        /// </summary>
        public void setIxUnit(ref double val)
        {
            switch (m_dlg_darstellung)
            {
                case 0: // Normal
                    break;
                case 1: // Imperial System
                    val = val * 0.024025096099903893;
                    break;
                default:
                    break;
            }

        }
        public void getIxUnit(ref double val)
        {
            switch (m_dlg_darstellung)
            {
                case 0: // Normal
                    break;
                case 1: // Imperial System
                    val = val / 0.024025096099903893;
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// Converts a section modulus to display units. In buckling mode the same box shows an area
        /// (see InitKnickung), so a different factor is used. getWxUnit divides by whichever factor
        /// m_euler selects, so both calls must happen in the same mode.
        /// </summary>
        public void setWxUnit(ref double val)
        {
            switch (m_dlg_darstellung)
            {
                case 0: // Normal
                    break;
                case 1: // Imperial System
                    if (m_current_statik.m_euler == 1)
                    {
                        val = val * 0.15500030999937997;
                    }
                    else
                    {
                        val = val * 0.061023744093999986;
                    }
                    break;
                default:
                    break;
            }
        }
        public void getWxUnit(ref double val)
        {
            switch (m_dlg_darstellung)
            {
                case 0: // Normal
                    break;
                case 1: // Imperial System
                    if (m_current_statik.m_euler == 1)
                    {
                        val = val / 0.15500030999937997;
                    }
                    else
                    {
                        val = val / 0.061023744093999986;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Converts stress and modulus values to display units: mode 1 multiplies by the factor and
        /// getSigmaUnit divides by it. The result loops pass stress values divided by 1e6 through
        /// it.
        /// </summary>
        public void setSigmaUnit(ref double val)
        {
            switch (m_dlg_darstellung)
            {
                case 0: // Normal
                    break;
                case 1: // Imperial System
                    val = val*145.037743897;
                    break;
                default:
                    break;
            }

        }
        public void getSigmaUnit(ref double val)
        {
            switch (m_dlg_darstellung)
            {
                case 0: // Normal
                    break;
                case 1: // Imperial System
                    val = val /145.037743897;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Switches the dialog to buckling mode. The Wx box and the result header become area
        /// fields with a unit label from getUnit, and the point-load buttons are disabled. Bending,
        /// deflection and safety-factor controls are hidden, while the lambda0 and buckling-safety
        /// inputs are shown. The buckling template type 14 is created only when m_fav is false. The
        /// method ends by refreshing the cross-section and stress fields.
        /// </summary>
        private void InitKnickung()
        {
            string output_unit = "";
            string input_unit = "";
            string label = Main.msgGet("ATH_FS_STATIK_215", "I");

            Label_B_Ix.Text = label;
            label = Main.msgGet("ATH_FS_STATIK_148", "Fläche"); //fläche
            input_unit = "cm²";
            // Both unit lookups start from "cm²", so output_unit holds the same label for the
            // input unit and the result header.
            getUnit(input_unit, ref output_unit);

            Label_B_Wx.Text = label;
            label_wx_einheit.Text = "[" + output_unit + "]";
            label = Main.msgGet("ATH_FS_STATIK_149", "Fläche");
            input_unit = "cm²";
            getUnit(input_unit, ref output_unit);
            label = label + "[" + output_unit + "]";
            label_Result_wx.Text = label;// fläche
            label = Main.msgGet("ATH_FS_STATIK_150", "Knickung");       //Knickung
            label = Main.msgGet("ATH_FS_STATIK_151", "Lamda");       //lambda
            button_L_Punnktlastdazu.Enabled = false;
            button_Point_loeschen.Enabled = false;
            ATH_Statik_Basistypen myNameType = new ATH_Statik_Basistypen();
            myNameType.setDefaultUnit(m_dlg_darstellung);
            if (!m_fav)
            {
                myNameType.createTyp(14, "Knickung", ref m_current_statik);

            }
            setResultHeaderKnickung();
            Label_B_Sigma.Hide();
            TextBoxMatSigma.Hide();
            label_sigma_einheit.Hide();
            label_lambda0.Show();
            cplTextBox_lambda0.Show();
            groupBox_Durchbiegung_Parameter.Hide();
            label_durchbiegung_l.Hide();
            label_Durchbiegung_Konsole.Hide();
            label_Balken_durchbiegung.Hide();
            cplTextBox_max_Durchbiegung_cantilever.Hide();
            cplTextBox_max_Durchbiegung_beam.Hide();
            label_Knick_safety.Show();
            cplTextBox_sicherheit_Knickung.Show();
            label_material_sicherheit.Hide();
            label_Live_load_safety.Hide();
            label_Deadload_safety.Hide();
            cplTextBox_sicherheit_Nutzbelastung.Hide();
            cplTextBox_sicherheit_Dauerbelastung.Hide();
            cplTextBox_sicherheit_material.Hide();
            button_set_Gebrauchstauglichkeit.Hide();
            button_set_tragfaehigkeit.Hide();
            groupBox_Sicherheitsfaktoren.Hide();
            setCrossSection();
            dlg_init_stress();
        }

    }
}
