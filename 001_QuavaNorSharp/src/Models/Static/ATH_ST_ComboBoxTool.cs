/*
 * Turns a WinForms ComboBox into an owner-drawn list of ATH_ST_ImageText items, handing the
 * measuring and painting of each item to the item itself.
 */
using System;
using System.Windows.Forms;

namespace QuavaNorSharp.Models.Static
{
	public static class ATH_ST_ComboBoxTool
	{
		public static void DisplayImagesAndText(ComboBox cbo, ATH_ST_ImageText[] values)
		{
			if (cbo == null)
			{
				return;
			}
			// OwnerDrawVariable makes the box raise MeasureItem for each item; every item must be
			// an ATH_ST_ImageText, because both handlers cast to it.
			cbo.DrawMode = DrawMode.OwnerDrawVariable;
			cbo.Items.Clear();
			cbo.Items.AddRange(values);
			cbo.MeasureItem += new MeasureItemEventHandler(cboDrawImageAndText_MeasureItem);
			cbo.DrawItem += new DrawItemEventHandler(cboDrawImageAndText_DrawItem);
		}

		private static void cboDrawImageAndText_MeasureItem(object sender, MeasureItemEventArgs e)
		{
			// WinForms passes -1 when there is no item to handle, which would break the Items
			// lookup.
			if (e.Index < 0)
			{
				return;
			}
			((ATH_ST_ImageText)(sender as ComboBox).Items[e.Index]).MeasureItem(e);
		}

		private static void cboDrawImageAndText_DrawItem(object sender, DrawItemEventArgs e)
		{
			if (e.Index < 0)
			{
				return;
			}
			((ATH_ST_ImageText)(sender as ComboBox).Items[e.Index]).DrawItem(e);
		}
	}
}
