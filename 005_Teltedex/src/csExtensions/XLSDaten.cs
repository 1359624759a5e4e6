/*
 * Holds one imported worksheet: its name, a DataSet whose first table carries the rows, and a
 * mapping from each column name to an attribute tag. The mapping starts with every column mapped
 * to an empty string and is filled in later through SetAttributZuordnung.
 */
using System.Collections.Generic;
using Autodesk.AutoCAD.Runtime;
using System.Data;


namespace csExtensions
{
    public class XLSDaten
    {
        string _Name;

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }//Name

        DataSet _Daten;

        public DataSet Daten
        {
            get { return _Daten; }
            set { _Daten = value; }
        }//Daten

        /// <summary>
        /// Reads the default view of the first table, so Daten must already hold at least one
        /// table. The setter discards any value given to it.
        /// </summary>
        public DataView DatenView
        {
            get { return Daten.Tables[0].DefaultView; }
            set { }
        }//DatenView

        Dictionary<string, string> _AttributZuordnung;

        public Dictionary<string, string> AttributZuordnung
        {
            get { return _AttributZuordnung; }
            set { _AttributZuordnung = value; }
        }//AttributZuordnung

        #region CONSTRUCTORS

        public XLSDaten()
        {
        }//Constructor

        public XLSDaten(string _n, DataSet _ds)
        {
            _AttributZuordnung = new Dictionary<string, string>();

            foreach (DataColumn _dc in _ds.Tables[0].Columns)
            {
                _AttributZuordnung.Add(_dc.ColumnName, "");
            }//foreach

            _Name = _n;
            _Daten = _ds;
        }//Constructor

        #endregion

        #region FUNCTIONS

        /// <summary>
        /// Uses the indexer, so a column name that is not yet in the mapping is added rather than
        /// rejected.
        /// </summary>
        public void SetAttributZuordnung(string _cn, string _an)
        {
            _AttributZuordnung[_cn] = _an;
        }//dt:SetAttributZuordnung
        #endregion

    }//cls
}//ns
