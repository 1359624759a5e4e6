using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;

namespace Teltedex.NewByCopy.Objects
{
  /// <summary>
  /// 
  /// 
  /// Generische Klasse zur Abbildung des Excel-Quelldokuments
  /// 
  /// 
  /// </summary>
  public class CreateDatensatz
  {
    /// <summary>
    /// Der alte Dateiname der Zeichnung, die aus dem Ordner mit der Excel-Liste ausgewählt wurde
    /// </summary>
    private const string _HeadOfOldFilename = "Filename_from_Folder";

    /// <summary>
    /// Der neue Name der kopierten Zeichnung
    /// </summary>
    private const string _HeadOfNewFilename = "New_Filename";


    /// <summary>
    /// Beinhaltet den alten Dateinamen
    /// </summary>
    public string OriginalFile { get; set; }

    /// <summary>
    /// Beinhaltet den neuen Dateinamen
    /// </summary>
    public string NewFile { get; set; }

    /// <summary>
    /// 
    /// R/W: Ist die Datei an den neuen Ort kopiert worden
    /// 
    /// In der Regel false
    /// </summary>
    public Boolean NewFileCopied { get; set; }

    /// <summary>
    /// Die einzelnen Spalten mit ihren Werten
    /// </summary>
    public List<ExcelValue> Datarow { get; set; }


    /// <summary>
    /// Beinhaltet den alten Dateinamen
    /// </summary>
    public string OLD_FILENAME => Datarow.Any(a => a.Attribute == _HeadOfOldFilename) ? Datarow.First(a => a.Attribute == _HeadOfOldFilename).Value : "";

    /// <summary>
    /// Beinhaltet den neuen Dateinamen
    /// </summary>
    public string Filename => Datarow.Any(a => a.Attribute == _HeadOfNewFilename) ? Datarow.First(a => a.Attribute == _HeadOfNewFilename).Value : "";


    /// <summary>
    /// Öffnen der Excelliste welche die alten und neuen Informationen heinhaltet
    /// </summary>
    /// <param name="excelFile"></param>
    /// <returns></returns>
    public static List<CreateDatensatz> IMPORT(string excelFile)
    {
      // A headline value of 0 means HDR=No. The provider then returns the header as an ordinary
      // row, and IntoObjects finds it by position.
      const int headline = 0;
      List<CreateDatensatz> output = new List<CreateDatensatz>();
      string hdr = headline != 0 ? "Yes" : "No";
      // IMEX=1 makes the driver read mixed-type columns as text. "Excel 12.0 Macro" addresses
      // macro-enabled xlsx-format workbooks.
      string strConn = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + excelFile + ";Extended Properties=\"Excel 12.0 Macro;HDR=" + hdr + ";IMEX=1\"";

      using (OleDbConnection conn = new OleDbConnection(strConn))
      {
        conn.Open();

        // Lists the tables of the workbook. The provider names worksheets with a trailing '$'.
        DataTable schemaTable = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });

        if (schemaTable != null)
        {
          foreach (DataRow dataRow in schemaTable.Rows)
          {
            string sheet = dataRow["TABLE_NAME"].ToString();
            // Only the sheet OUTPUT is read. A workbook without it gives an empty list.
            if (sheet == "OUTPUT$")
            {
              if (sheet.LastIndexOf("$", StringComparison.Ordinal) < sheet.Length - 1) continue;
              try
              {
                OleDbCommand cmd = new OleDbCommand("SELECT * FROM [" + sheet + "]", conn);
                cmd.CommandType = CommandType.Text;

                DataTable outputTable = new DataTable(sheet);
                new OleDbDataAdapter(cmd).Fill(outputTable);

                output = IntoObjects(outputTable);
              }
              catch (Exception ex)
              {
                // The rethrow adds the sheet and file name to the message and keeps the original
                // exception as inner exception.
                throw new Exception(ex.Message + "Sheet:" + sheet + ".File:" + excelFile, ex);
              }
            }
          }
        }
        conn.Close();
      }
      return output;
    }


    /// <summary>
    /// Row 0 of the sheet is skipped, row 1 holds the column headers, and every later row becomes
    /// one record; a sheet of 5 rows gives 3 records. OLD_FILENAME and Filename look up the headers
    /// Filename_from_Folder and New_Filename by exact, case-sensitive match and return "" when the
    /// column is missing.
    /// </summary>
    public static List<CreateDatensatz> IntoObjects(DataTable _tbl)
    {
      List<CreateDatensatz> _liste = new List<CreateDatensatz>();

      Dictionary<int, string> _Head = new Dictionary<int, string>();


      int _row = 0;   // Zeile

      foreach (DataRow _r in _tbl.Rows)
      {
        if (_row == 0) _row++;
        else
        {
          // An object is also built for the header row; it is discarded because only rows after
          // the header are added.
          CreateDatensatz _el = (CreateDatensatz)typeof(CreateDatensatz).GetConstructor(new Type[0]).Invoke(new object[0]);

          _el.Datarow = new List<ExcelValue>();
          for (int i = 0; i < _tbl.Columns.Count; i++)
          {
            // Empty cells arrive as DBNull and become empty text.
            string _val = _r[i].ToString();

            if (_row == 1) // Zeile 0 wird nicht verwendet, Zeile 1 ist die Headline
              _Head.Add(i, _val);
            else
              _el.Datarow.Add(new ExcelValue { Column = i, Value = _val, Attribute = _Head[i] });
          }

          if (_row > 1) _liste.Add(_el);
          _row++;
        }
      }


      return _liste;
    }
  }
}
