/*
 * TextLine turns a backslash-delimited string of numbered texts into a map from integer code to
 * text, kept sorted by code, and writes it back in the same form. LeaderTextBoxVM loads the lines
 * stored under the TXT attribute of an AttributeMgr into an observable collection of Item objects.
 * It rewrites all lines to that attribute whenever an item raises PropertyChanged or an item is
 * removed. The remove and insert commands only change the collection, and saving follows from the
 * collection events.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Input;
using Cpl_Net;
using NetBase.VMs;


namespace QuavaNorSharp.CPL.VMs
{
    /// <summary>
    /// Represents one TextItem consisting of a string value and a identifier which language it is.
    /// </summary>
    class TextLine
    {
        // seperator for parsing
        private const string Seperator = "\\";

        /// <summary>
        /// Keys are the numeric codes from the parsed string, and their sorted order sets the order
        /// used by exportToString.
        /// </summary>
        private SortedDictionary<int, string> m_Translations = new SortedDictionary<int, string>();

        public TextLine()
        {
        }

        public TextLine(string line)
        {
            // Each match is a backslash, digits, a backslash, then text up to the next backslash,
            // so a text can hold no backslash but may be empty. For \1\Hello\2\Hallo\ the matches
            // are \1\Hello and \2\Hallo, and the final backslash is left over. Parts that do not
            // fit the pattern are skipped.
            Regex regEx = new Regex(@"\\\d+\\[^\\]*", RegexOptions.None);
            MatchCollection matches = regEx.Matches(line);

            foreach (Match m in matches)
            {
                insertInTranslations(m);
            }
        }

        /// <summary>
        /// Returns true only when the match yields a parsable code. A code already in the map makes
        /// SortedDictionary.Add throw an ArgumentException, which passes out of the constructor.
        /// </summary>
        private bool insertInTranslations(Match match)
        {
            string matchVal = match.Value;
            if (matchVal.Length > 0 && matchVal.Contains(Seperator.ToString()))
            {
                // Dropping the leading backslash leaves code and text around one separator, so
                // 1\Hello splits into 1 and Hello. An empty text still gives two parts.
                matchVal = matchVal.Remove(0, 1);
                string[] tmp = matchVal.Split(Seperator.ToCharArray());
                if (tmp.Length == 2)
                {
                    int code;
                    string text = tmp[1];
                    if (int.TryParse(tmp[0], out code))
                    {
                        m_Translations.Add(code, text);
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// A code with no entry gives an empty string rather than null.
        /// </summary>
        public string getTranslation(int countryCode)
        {
            string value;
            if (m_Translations.TryGetValue(countryCode, out value))
                return value;
            else
                return "";
        }

        /// <summary>
        /// Replaces any existing text for the code, so unlike parsing, a repeated code here never
        /// throws.
        /// </summary>
        public void setTranslation(int countryCode, string text)
        {
            if (m_Translations.ContainsKey(countryCode))
                m_Translations.Remove(countryCode);
            m_Translations.Add(countryCode, text);
        }

        /// <summary>
        /// Writes entries in ascending code order, each as separator, code, separator, text, then
        /// adds one closing separator. Code 2 with Hallo and code 1 with Hello give
        /// \1\Hello\2\Hallo\. An empty map gives an empty string with no separator.
        /// </summary>
        public string exportToString()
        {
            StringBuilder sb = new StringBuilder();
            foreach (var kvp in m_Translations)
            {
                sb.Append(Seperator);
                sb.Append(kvp.Key);
                sb.Append(Seperator);
                sb.Append(kvp.Value);
            }
            if (sb.Length > 0)
                sb.Append(Seperator);
            return sb.ToString();
        }

    }

    class LeaderTextBoxVM : BaseVM
    {
        #region Member

        // th ATC-key for the leader attribute
        private const string TxtKey = "TXT";

        // the manager to store settings
        private AttributeMgr m_Mgr;

        // command to remove an item from the list
        private ICommand m_RemoveCommand;

        // command to add a new item after the given item
        private ICommand m_InsertAfterCommand;

        // a observable collection for text item for each line
        private ObservableCollection<Item> m_Items;
        #endregion



        #region constructor

        public LeaderTextBoxVM(AttributeMgr mgr)
        {
            this.m_Mgr = mgr;
            // Subscribing before PopulateItemsWithMgr lets the Add calls there attach
            // ItemPropertyChanged to every loaded item.
            Items.CollectionChanged += new NotifyCollectionChangedEventHandler(ItemsCollectionChanged);
            PopulateItemsWithMgr();
        }

        #endregion

        #region event handling

        void ItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Item newItem in e.NewItems)
                {
                    newItem.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(ItemPropertyChanged);
                }
            }
            if (e.OldItems != null)
            {
                foreach (Item oldItem in e.OldItems)
                {
                    // A new delegate instance still unsubscribes, because delegates compare equal
                    // by target and method.
                    oldItem.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(ItemPropertyChanged);
                }
                // Removal saves at once. A Replace, which carries both new and old items, also
                // saves here.
                ItemPropertyChanged(this, null);
            }
        }


        /// <summary>
        /// Ignores both arguments and rewrites the whole attribute from the collection in its
        /// current order, so a null event argument is fine.
        /// </summary>
        void ItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            List<string> data = new List<string>();
            foreach (Item item in Items)
            {
                data.Add(item.exportToString());
            }
            // Property changes and item removals trigger a save; adding an item alone does not
            // write the attribute.
            m_Mgr.att_set(TxtKey, data.ToArray());
        }
        #endregion

        #region commands

        public virtual ICommand RemoveCommand
        {
            get
            {
                if (m_RemoveCommand == null)
                {
                    m_RemoveCommand = new RelayCommand(
                        (o) =>
                        {
                            // Parameters that are not an Item are ignored.
                            Item data = o as Item;
                            if (data != null)
                            {
                                /// remove item from list
                                Items.Remove(data);	  
                            }
                        }
                    );
                }
                return m_RemoveCommand;
            }
        }

        public virtual ICommand InsertAfterCommand
        {
            get
            {
                if (m_InsertAfterCommand == null)
                {
                    m_InsertAfterCommand = new RelayCommand(
                        (o) =>
                        {
                            Item data = o as Item;
                            if (data != null)
                            {
                                /// insert new line after the text item.
                                int index = Items.IndexOf(data) + 1;
                                // IndexOf gives -1 for an item not in the list, so that case
                                // inserts at the front. For items A, B and parameter A, the new
                                // empty item goes to index 1, between them. It is not written to
                                // the attribute until it changes or an item is removed.
                                Items.Insert(index, new Item(""));
                            }
                        }
                    );
                }
                return m_InsertAfterCommand;
            }
        }

        #endregion

        #region methods

        private void PopulateItemsWithMgr()
        {
            //get all attribute lines from mgr
            string[] lines = new string[0];
            // lines starts as an empty array, so the loop runs zero times if att_get leaves it
            // unchanged.
            m_Mgr.att_get(TxtKey, ref lines);

            // identify each line and save it in one text item
            foreach (string line in lines)
            {
                Items.Add(new Item(line));
            }
        }

        #endregion

        #region properties

        /// <summary>
        /// Returns a collection with text item objects. each text item object represent one line in the leader.
        /// </summary>
        public ObservableCollection<Item> Items
        {
            get
            {
                if (m_Items == null)
                {
                    m_Items = new ObservableCollection<Item>();
                }
                return m_Items;
            }
            // A collection assigned here has no ItemsCollectionChanged handler, since the
            // constructor subscribed only to the collection the getter created at that time.
            set { m_Items = value; }
        }

        #endregion
    }


}
