using System.Windows.Forms;
using Cpl_Net;

namespace QuavaNorSharp.Controls
{
	/// <summary>
	/// Drop-down list filled from a DataItem of (key text) pairs: the texts are shown in key
	/// order, and an entry is selected by its key.
	/// </summary>
	public class CplComboBox : ComboBox
	{
		public CplComboBox()
		{
			DropDownStyle = ComboBoxStyle.DropDownList;
		}

		/// <summary>
		/// Replaces the items by the values of lst.
		/// </summary>
		public void addDataItemValues(DataItem lst)
		{
			Items.Clear();
			if (lst == null)
				return;
			object[] keys = null;
			lst.getKeyList(ref keys);
			if (keys == null)
				return;
			foreach (object key in keys)
			{
				string value = "";
				lst.get(key, ref value);
				Items.Add(value);
			}
		}

		/// <summary>
		/// Selects the entry of key in lst (the list given to addDataItemValues); a key not in lst
		/// leaves the selection as it is.
		/// </summary>
		public void selectDataItemKey(object key, DataItem lst)
		{
			if (lst == null)
				return;
			object[] keys = null;
			lst.getKeyList(ref keys);
			if (keys == null)
				return;
			for (int i = 0; i < keys.Length && i < Items.Count; ++i)
			{
				if (object.Equals(keys[i], key) || keys[i]?.ToString() == key?.ToString())
				{
					SelectedIndex = i;
					return;
				}
			}
		}
	}
}
