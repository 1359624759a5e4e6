/*
 * Shared FileExtension presets, each pairing an extension pattern with a description for use in
 * file dialog filters such as the ones StandardDialogs builds. Each preset is a single static
 * instance that every caller reads. AutoCADTemplate and ScriptDatei also have setters, so
 * replacing either one changes what every later caller gets.
 */
using System.Windows.Forms;
using Interop;

namespace frmsExtensions
{
    static class StandardFileExtensions
    {
        /// <summary>
        /// The "*" pattern gives the filter *.* in StandardDialogs, which matches any file name.
        /// </summary>
        static FileExtension _AlleDateien = new FileExtension("*", "Alle Dateien");

        internal static FileExtension AlleDateien
        {
            get { return _AlleDateien; }
        }//AlleDateien

        /// <summary>
        /// The "xls*" pattern gives *.xls*, which matches both .xls and .xlsx files.
        /// </summary>
        static FileExtension _Excel = new FileExtension("xls*", "Microsoft Excel");

        internal static FileExtension Excel
        {
            get { return _Excel; }
        }//Excel

        static FileExtension _Excel97 = new FileExtension("xls", "Microsoft Excel 2003");

        internal static FileExtension Excel97
        {
            get { return _Excel97; }
        }//Excel97

        static FileExtension _Excel2010 = new FileExtension("xlsx", "Microsoft Excel 2010");

        internal static FileExtension Excel2010
        {
            get { return _Excel2010; }
        }//Excel2010

        static FileExtension _AutoCADTemplate = new FileExtension("dwt", "AutoCAD Template");

        /// <summary>
        /// Unlike most presets, this one can be set, and the setter replaces the shared instance
        /// for every later reader.
        /// </summary>
        internal static FileExtension AutoCADTemplate
        {
            get { return StandardFileExtensions._AutoCADTemplate; }
            set { StandardFileExtensions._AutoCADTemplate = value; }
        }//AutoCADTemplate

        static FileExtension _AutoCADDrawing = new FileExtension("dwg", "AutoCAD Zeichnung");

        internal static FileExtension AutoCADDrawing
        {
            get { return _AutoCADDrawing; }
        }//AutocCADDrawing

        static FileExtension _XMLDatei = new FileExtension("xml", "XML-Datei");

        internal static FileExtension XMLDatei
        {
            get { return _XMLDatei; }
        }//XMLDatei

        static FileExtension _TXTDatei = new FileExtension("txt", "Textdatei");

        internal static FileExtension TXTDatei
        {
            get { return _TXTDatei; }
        }//TXTDatei

        static FileExtension _CFGDatei = new FileExtension("cfg", "Konfigurationsdatei");

        internal static FileExtension CFGDatei
        {
            get { return _CFGDatei; }
        }//CFGDatei

        static FileExtension _CSVDatei = new FileExtension("csv", "CSV-Datei");

        internal static FileExtension CSVDatei
        {
            get { return _CSVDatei; }
        }//CSVDatei

        static FileExtension _ScriptDatei = new FileExtension("scr", "Scriptdatei");

        /// <summary>
        /// Public rather than internal, and settable like AutoCADTemplate.
        /// </summary>
        public static FileExtension ScriptDatei
        {
            get { return _ScriptDatei; }
            set { _ScriptDatei = value; }
        }//ScriptDatei
    }//cls:extStandardFileExtensions
}//ns:frmsExtensions
