/*
 * Chooses the culture used by the Res string lookups from the host product's locale ID: German
 * when the product culture name starts with DE, otherwise US English.
 */
using Autodesk.AutoCAD.Runtime;
using Teltedex.Resources;
using System;
using System.Globalization;

namespace Teltedex.ToolMain
{
  /// <summary>
  /// 
  /// 
  /// Klasse zur Verwaltung der Sprache
  /// 
  /// 
  /// </summary>
  internal class LanguageHandling
  {
    internal static void SetCurrentLanguageRessources()
    {
      bool IsDEV = new CultureInfo(SystemObjects.DynamicLinker.ProductLcid).Name.ToUpper().StartsWith("DE");

      if (IsDEV)
      {
        Res.Culture = CultureInfo.CreateSpecificCulture("de-DE");
      }
      else
      {
        Res.Culture = CultureInfo.CreateSpecificCulture("en-US");
      }
    }
  }
}
