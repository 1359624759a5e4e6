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
  public class CopyDatensatz
  {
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
    public string OLD_FILENAME => Datarow.Any(a => a.Attribute == "OLD_FILENAME") ? Datarow.First(a => a.Attribute == "OLD_FILENAME").Value : "";

    /// <summary>
    /// Beinhaltet den Wert der Spalte SHEET
    /// </summary>
    public string SHEET => Datarow.Any(a => a.Attribute == "SHEET") ? Datarow.First(a => a.Attribute == "SHEET").Value : "";

    /// <summary>
    /// Beinhaltet den Wert der Spalte M_REV
    /// </summary>
    public string M_REV => Datarow.Any(a => a.Attribute == "M_REV") ? Datarow.First(a => a.Attribute == "M_REV").Value : "";

    /// <summary>
    /// Beinhaltet den zu kopierenden Block
    /// </summary>
    public string OLD => Datarow.Any(a => a.Attribute == "OLD") ? Datarow.First(a => a.Attribute == "OLD").Value : "";

    /// <summary>
    /// Beinhaltet den neuen Block
    /// </summary>
    public string NEW => Datarow.Any(a => a.Attribute == "NEW") ? Datarow.First(a => a.Attribute == "NEW").Value : "";

    /// <summary>
    /// Beinhaltet den Dateinamen
    /// </summary>
    public string Filename => Datarow.Any(a => a.Attribute == "Filename") ? Datarow.First(a => a.Attribute == "Filename").Value : "";


    /// <summary>
    /// Öffnen der Excelliste welche die alten und neuen Informationen heinhaltet
    /// </summary>
    /// <param name="excelFile"></param>
    /// <returns></returns>
    public static List<CopyDatensatz> IMPORT(string excelFile)
    {
      // A headline value of 0 means HDR=No. The provider then returns the header as an ordinary
      // row, and IntoObjects treats row 0 as the header.
      const int headline = 0;
      List<CopyDatensatz> output = new List<CopyDatensatz>();
      string hdr = headline != 0 ? "Yes" : "No";
      // IMEX=1 makes the driver read mixed-type columns as text. "Excel 12.0 Macro" addresses
      // macro-enabled xlsx-format workbooks.
      string strConn = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + excelFile + ";Extended Properties=\"Excel 12.0 Macro;HDR=" + hdr + ";IMEX=1\"";

      using (OleDbConnection conn = new OleDbConnection(strConn))
      {
        conn.Open();

        DataTable schemaTable = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });

        if (schemaTable != null)
        {
          foreach (DataRow dataRow in schemaTable.Rows)
          {
            string sheet = dataRow["TABLE_NAME"].ToString();
            // Only the sheet OUTPUT (with the '$' the provider appends) is read. A workbook
            // without it gives an empty list.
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
    /// Unlike CreateDatensatz, the header is row 0 here, and every later row becomes one record; a
    /// sheet of 5 rows gives 4 records. The properties match the headers OLD_FILENAME, SHEET,
    /// M_REV, OLD, NEW and Filename exactly and case-sensitively, and return "" when a column is
    /// missing.
    /// </summary>
    public static List<CopyDatensatz> IntoObjects(DataTable _tbl)
    {
      List<CopyDatensatz> _liste = new List<CopyDatensatz>();

      Dictionary<int, string> _Head = new Dictionary<int, string>();


      int _row = 0;   // Zeile

      foreach (DataRow _r in _tbl.Rows)
      {
        // An object is also built for the header row; it is discarded by the check below.
        CopyDatensatz _el = (CopyDatensatz)typeof(CopyDatensatz).GetConstructor(new Type[0]).Invoke(new object[0]);
        _el.Datarow = new List<ExcelValue>();

        for (int i = 0; i < _tbl.Columns.Count; i++)
        {
          // Empty cells arrive as DBNull and become empty text.
          string _val = _r[i].ToString();

          if (_row == 0) // Headline ist Nummer 0 und wird nicht als Datensatz verwendet
            _Head.Add(i, _val);
          else
            _el.Datarow.Add(new ExcelValue { Column = i, Value = _val, Attribute = _Head[i] });

        }

        if (_row != 0) _liste.Add(_el);
        _row++;
      }

      return _liste;
    }
  }
}
