using QuavaNorSharp.Basics;
using Cpl_Net;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace QuavaNorSharp.Controls
{
    /// <summary>
    /// Combobox, welches alle Länder mit der dazugehörigen Abkürzung und länderspezifischer Sicht enthält.
    /// </summary>
    public class CplCountryComboBox : ComboBox
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Map, welches die Kürzel (Dictionary-Key) mit den Ländernamen (Dictionary-Value) zuordnet.
        /// </summary>
        private CplMap_Unsorted<string, string> m_countryMap = new CplMap_Unsorted<string, string>();

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // CplCountryComboBox
            // 
            DropDownStyle = ComboBoxStyle.DropDownList;
            ResumeLayout(false);

        }



        public CplCountryComboBox()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Called when [create control].
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (!DesignMode)
            {
                // Not run in the designer, which has no access to the country data.
                init();
            }
        }
        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public void init()
        {
            // init only clears Items. Calling it twice adds the keys to m_countryMap again while
            // the list starts fresh.
            DataItem list = Dlg.countrys();
            object[] keyList = null;
            list?.getKeyList(ref keyList);
            Items.Clear();
            if (keyList != null)
            {
                for (int i = 0; i < keyList.Length; ++i)
                {
                    string key = (string)keyList[i];
                    string value = "";
                    if (list.get(key, ref value))
                    {
                        m_countryMap.Add(key, value);
                        // Items skipped by a failed get leave no gap, because Insert happens only
                        // on success.
                        Items.Insert(i, value);
                    }
                }
            }
        }
        /// <summary>
        /// Selects the country.
        /// </summary>
        /// <param name="country">The country.</param>
        public void selectCountry(string country)
        {
            if (country == "")
            {
                // A country that is still unknown after this leaves the selection unchanged.
                country = "49"; // If COUNTRY-string empty - Germany is set as Default value
            }
            if (m_countryMap.ContainsKey(country))
            {
                SelectedIndex = m_countryMap.IndexOfKey(country);
            }
        }
        /// <summary>
        /// Gets the code to country (Key value for index).
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>Country code</returns>
        public string getCountryCode(int index)
        {
            if (index != -1)
            {
                return m_countryMap.Keys[index];
            }
            return "";
        }

    }
}
