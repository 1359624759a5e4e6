/*
 * Writes an object to an XML file with an XmlSerializer built for its runtime type, and returns
 * false instead of throwing when serializing or writing fails.
 */
using System.Xml.Serialization;
using System.IO;

namespace Interop
{
    public static class Serialize
    {
        public static bool ToXMLfile(object _object, string _filename)
        {
            bool _Success = true;

            try
            {
                XmlSerializer _serializer = new XmlSerializer(_object.GetType());
                // FileMode.Create replaces any existing file at that path.
                FileStream _fs = new FileStream(_filename, FileMode.Create);
                _serializer.Serialize(_fs, _object);
                _fs.Close();
            }//try
            catch
            {
                _Success = false;
            }//catch

            return _Success;
        }//static:dt:SerializeToXML
    }//cls
}//ns
