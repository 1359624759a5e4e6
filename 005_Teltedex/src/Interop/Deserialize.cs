/*
 * Reads an object of the given type from an XML file with XmlSerializer and returns null when
 * opening or deserializing fails.
 */
using System;
using System.Xml.Serialization;
using System.IO;

namespace Interop
{
    static class Deserialize
    {
        public static object FromXMLfile(Type _objecttype,string _filename)
        {
            object _object = new object();
            XmlSerializer _serializer = new XmlSerializer(_objecttype);

            try
            {
                StreamReader _sr = new StreamReader(_filename);
                _object = _serializer.Deserialize(_sr);
                _sr.Close();
            }//try
            catch
            {
                // Any exception, such as a missing file or XML that does not fit the type, becomes
                // a null result.
                _object = null;
            }//catch

            return _object;
        }//static:dt:DeserializeFromXML
    }//cls
}//ns
