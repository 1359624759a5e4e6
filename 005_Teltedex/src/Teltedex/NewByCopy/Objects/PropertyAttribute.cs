using System;

namespace Teltedex.NewByCopy.Objects
{
  /// <summary>
  /// 
  /// 
  /// Klasse zur Attributverwaltung für Attribute in Excel-Tabellen
  /// 
  /// 
  /// </summary>
  [AttributeUsage(AttributeTargets.Property)]
  public class PropertyAttribute : Attribute
  {
    /// <summary>
    /// Excel: Die Spalte
    /// </summary>
    public int Column { get; set; }

    /// <summary>
    /// Excel: Der Attributname
    /// </summary>
    public string Attribute { get; set; }

    /// <summary>
    /// Der Konstruktor
    /// </summary>
    /// <param name="_c"></param>
    /// <param name="_a"></param>
    public PropertyAttribute(int _c, string _a)
    {
      // Binds a property to an Excel column by index and header name. The attribute is only
      // allowed on properties.
      Column = _c;
      Attribute = _a;
    }
  }
}
