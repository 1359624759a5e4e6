namespace Teltedex
{
  /// <summary>
  /// 
  /// 
  /// Ein Zellwert aus der Excel-Tabelle
  /// 
  /// 
  /// </summary>
  public class ExcelValue
  {
    /// <summary>
    /// Excel: Die Spalte
    /// </summary>
    public int Column { get; set; }

    /// <summary>
    /// Excel: Der Attributname (Spaltenüberschrift)
    /// </summary>
    public string Attribute { get; set; }

    /// <summary>
    /// Excel: Der Wert
    /// </summary>
    public string Value { get; set; }
  }
}
