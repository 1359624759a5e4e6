/*
 * Reads each worksheet of an Excel file through the ACE OLE DB provider into its own DataSet,
 * keyed by sheet name. The list overload wraps each sheet in an XLSDaten, which maps column names
 * to attribute tags. IMEX=1 reads columns of mixed type as text.
 */
using System;
using System.Collections.Generic;
using frmsExtensions;
using System.Data;

namespace csExtensions
{
    public class XLSImport
    {
        #region IMPORT

        public static List<XLSDaten> IMPORT(string excelFile, bool asXLSDaten)
        {
            List<XLSDaten> _xlsdatenli = new List<XLSDaten>();

            Dictionary<string, DataSet> _xlsdsdict = IMPORT(excelFile);

            foreach (var _kp in _xlsdsdict)
            {
                _xlsdatenli.Add(new XLSDaten(_kp.Key, _kp.Value));
            }

            return _xlsdatenli;
        }//dt:IMPORT

    	public static Dictionary<string, DataSet> IMPORT(string excelFile, string _efConnection = @"")
    	{
    		
			// blnHDR is fixed at 1, so HDR is always Yes and the first row of each sheet becomes
			// the column names.
			int blnHDR=1;
    	
			Dictionary<string, DataSet> _Sheets = new Dictionary<string, DataSet>();
			string _HDR;
			DataTable _ret = null;
			
			_HDR = (blnHDR!=0) ? "Yes" : "No";
			string extProperties="Excel 12.0 Macro;HDR=" + _HDR + ";IMEX=1" ;
			System.Data.OleDb.OleDbConnectionStringBuilder _csb = new System.Data.OleDb.OleDbConnectionStringBuilder();
			_csb.Provider = "Microsoft.ACE.OLEDB.12.0";
			_csb.DataSource = excelFile;
			_csb["Extended Properties"] = extProperties;
			using (System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(_csb.ConnectionString))
			{
			conn.Open();
			// The restriction array keeps only schema rows whose TABLE_TYPE is TABLE. That covers
			// worksheets and named ranges, and the "$" check below narrows the result to
			// worksheets.
			DataTable _Tabellennamen = conn.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables,
			    new Object[] { null, null, null, "TABLE" });
			
			if (_Tabellennamen != null)
			{
				foreach (DataRow _tn in _Tabellennamen.Rows)
				{
					string _Tabellenname = _tn["TABLE_NAME"].ToString();
					// Keeps only names ending in "$" (before any closing quote), which are whole
					// worksheets; named ranges are skipped.
					if (_Tabellenname.TrimEnd('\'').EndsWith("$", StringComparison.Ordinal))
					{
					try
					{
					string query = "SELECT * FROM [" + _Tabellenname + "]";
					System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(query, conn);
					cmd.CommandType = CommandType.Text;
					_ret = new DataTable(_Tabellenname);
					System.Data.OleDb.OleDbDataAdapter adapter = new System.Data.OleDb.OleDbDataAdapter(cmd);
					adapter.Fill(_ret);
					DataSet _ds = new DataSet();
					_ds.Tables.Add(_ret);
					_Sheets.Add(_Tabellenname,_ds);
					}//try
					catch(Exception e)
					{
						// A failure on any sheet stops the whole import. The rethrown exception
						// adds the sheet and file name to the message and keeps the original as
						// its inner exception.
						throw new Exception(e.Message + "Sheet:" + _Tabellenname + ".File:" + excelFile, e);
					}//catch
					}//if
				}//foreach
			}//if
			conn.Close();
			}//using
			return _Sheets;
		}//import

        #endregion
	}//cls
}//ns
