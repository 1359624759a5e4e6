/*
 * Pairs a file extension with its display description; the constructor sets both fields.
 */
namespace frmsExtensions
{
  /// <summary>
  /// 
  /// 
  /// Strukturdefinition für Dateityp
  /// 
  /// 
  /// </summary>
  public struct FileExtension
  {
    public string Extension;
    public string Description;

    public FileExtension(string _e, string _d)
    {
      Extension = _e;
      Description = _d;
    }
  }
}
