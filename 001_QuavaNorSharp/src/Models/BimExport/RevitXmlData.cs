using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Diagnostics.Eventing.Reader;
using System.Linq;
using System.Linq.Expressions;
using System.Security.Cryptography;
using System.Xml;
using Cpl_Net;
using NetBase.VMs;

namespace QuavaNorSharp.Models.BimExport
{
    /// <summary>
    /// Reads and writes a Revit family parameter XML file with a root RvtFamily, a Type and a
    /// Parameters list.
    /// </summary>
    public class RevitXmlData
    {
        /// <summary>
        /// Always returns true; Path methods throw on invalid path characters.
        /// </summary>
        public bool splitRevitdwgName(string path, ref string folder, ref string name)
        {
            folder = Path.GetDirectoryName(path);
            name = Path.GetFileNameWithoutExtension(path);
            return true;
        }

        public List<RevitXmlDataItem> parameterRevit = new List<RevitXmlDataItem>();
        private RevitXmlRvtFamilyDataItem rvtFamily = new RevitXmlRvtFamilyDataItem();
        private String RevitType = "";

        private String xmlFolder = "";
        private String xmlFilename = "";

        public RevitXmlData(String folder, String name)
        {
            xmlFolder = folder;
            xmlFilename = name;
        }

        public void WriteXML(String folder, String name)
        {
            // The folder is joined with a backslash here, while ReadXML concatenates folder and
            // name directly, so its folder must end in a separator.
            String path = folder + "\\" + name + ".xml";
            XmlWriter w = null;
            XmlWriterSettings settings = new XmlWriterSettings();
            try
            {
                settings.Indent = true;
                settings.IndentChars = " ";
                settings.NewLineChars = "\r\n";
                w = XmlWriter.Create(path, settings);
                w.WriteStartDocument(true);
                w.WriteStartElement("RvtFamily");
                // The namespace attributes are written only if reading stored them; a fresh
                // instance writes none.
                if (rvtFamily.Name1.Contains("xsi"))
                {
                    w.WriteAttributeString("xmlns", "xsi", null, rvtFamily.Name1Value);
                }

                if (rvtFamily.Name2.Contains("xsd"))
                {
                    w.WriteAttributeString("xmlns", "xsd", null, rvtFamily.Name2Value);
                }

                // The root attribute name comes from the read file; an empty Name makes the writer
                // throw, which the catch below only logs.
                w.WriteAttributeString(rvtFamily.Name, name + ".xml");

                w.WriteStartElement("Type");
                w.WriteString(RevitType);
                w.WriteEndElement();

                w.WriteStartElement("Parameters");
                for (int i = 0; i < parameterRevit.Count; i++)
                {
                    writeXmlDataItem(w, parameterRevit[i]);
                }

                w.WriteEndElement();
                w.WriteEndElement();
            }
            catch (Exception ex)
            {
                // Errors are only logged to the console, so the caller gets no sign that the file
                // is incomplete.
                Console.WriteLine(ex.ToString());
            }
            finally
            {
                if (w != null)
                    w.Close();
            }

        }

        public void writeXmlDataItem(XmlWriter oXmlWriter, RevitXmlDataItem dataitem)
        {
            // The element and attribute names must match ReadXML exactly for round trips.
            oXmlWriter.WriteStartElement("RvtFamilyPrameter");
            oXmlWriter.WriteAttributeString("Name", dataitem.Name);
            oXmlWriter.WriteAttributeString("Unit", dataitem.revUnit);
            oXmlWriter.WriteAttributeString("StorageType", dataitem.StorageType);
            oXmlWriter.WriteAttributeString("IsInstance", dataitem.isInstance);
            oXmlWriter.WriteAttributeString("Parametertype", dataitem.Parametertype);

            // An empty value writes an element with no text.
            if (dataitem.revValue.Length > 0)
            {
                oXmlWriter.WriteString(dataitem.revValue);
            }

            oXmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Parses with a small state flag: 0 root, 1 Type, 3 inside a parameter, -1 after its text.
        /// </summary>
        public bool ReadXML()
        {
            int xmlstate = -1;
            RevitXmlDataItem dataitem = null;

            String reader = xmlFolder + xmlFilename + ".xml";
            XmlTextReader ouXmlReader;

            if (File.Exists(reader))
            {
                ouXmlReader = new XmlTextReader(reader);
                // No resolver, so external entities and DTDs are not fetched.
                ouXmlReader.XmlResolver = null;
                while (ouXmlReader.Read())
                {
                    switch (ouXmlReader.NodeType)
                    {
                        case XmlNodeType.Element:
                            {
                                switch (ouXmlReader.Name)
                                {
                                    case "RvtFamily": xmlstate = 0; break;
                                    case "Type": xmlstate = 1; break;

                                    case "RvtFamilyPrameter":
                                        {
                                            // A parameter without text is only added when the next
                                            // parameter starts; the last one in the file is
                                            // dropped if it has no text.
                                            if (xmlstate == 3 && dataitem != null)
                                            {
                                                parameterRevit.Add(dataitem);
                                            }

                                            dataitem = new RevitXmlDataItem();
                                            xmlstate = 3;
                                            break;
                                        }
                                    default:
                                        break;
                                }


                                if (ouXmlReader.HasAttributes)
                                {
                                    int rvtState = -1;
                                    while (ouXmlReader.MoveToNextAttribute())
                                    {
                                        if (xmlstate == 3 && dataitem != null)
                                        {
                                            // The write side emits "Parametertype" but setData
                                            // matches "ParameterType", so that attribute lands in
                                            // revValue.
                                            dataitem.setData(ouXmlReader.Name, ouXmlReader.Value);
                                        }
                                        else if (xmlstate == 0 && rvtFamily != null)
                                        {
                                            // rvtState keeps its last value, so an unmatched root
                                            // attribute is stored in the slot of the previous one.
                                            if (ouXmlReader.Name.Contains("Name"))
                                            {
                                                rvtState = 0;

                                            }
                                            else if (ouXmlReader.Name.Contains("xsi"))
                                            {
                                                rvtState = 1;
                                            }
                                            else if (ouXmlReader.Name.Contains("xsd"))
                                            {
                                                rvtState = 2;
                                            }

                                            rvtFamily.setData(rvtState, ouXmlReader.Name, ouXmlReader.Value);
                                        }
                                    }
                                }
                                break;
                            }



                        case XmlNodeType.Text:
                            {
                                // If data Item setzen
                                if (xmlstate == 3 && dataitem != null)
                                {
                                    // Any key not listed in setData stores into revValue, which is
                                    // how the text value is set.
                                    dataitem.setData("refValue", ouXmlReader.Value);
                                    parameterRevit.Add(dataitem);
                                    // Reset so the pending-parameter check above does not add this
                                    // item twice.
                                    xmlstate = -1;
                                }
                                else if (xmlstate == 1)
                                {
                                    RevitType = ouXmlReader.Value;
                                }
                                break;
                            }
                        case XmlNodeType.Comment:
                            break;
                        case XmlNodeType.EndElement:
                            break;
                    }
                }
                ouXmlReader.Close();
            }
            else
            {
                String message = (String)new Cpl_Net.Message("ATH_BIM_EXPORT_042", "XML Datei nicht vorhanden!");
                String caption = (String)new Cpl_Net.Message("ATH_BIM_EXPORT_043", "BIM-Export XML Error");


                MessageBox.Show(
                message,
                caption,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);

                return false;
            }

            return true;
        }
    }

    public class RevitXmlRvtFamilyDataItem
    {
        public RevitXmlRvtFamilyDataItem()
        {
            Name = new String(new char[0]);
            NameValue = new String(new char[0]);
            Name1 = new String(new char[0]);
            Name1Value = new String(new char[0]);
            Name2 = new String(new char[0]);
            Name2Value = new String(new char[0]);
        }

        public string Name { get; set; }
        public string NameValue { get; set; }
        public string Name1 { get; set; }
        public string Name1Value { get; set; }
        public string Name2 { get; set; }
        public string Name2Value { get; set; }
        /// <summary>
        /// pos 0 is the name attribute, 1 the xsi namespace, 2 the xsd namespace; other values are
        /// ignored.
        /// </summary>
        public void setData(int pos, string parametername, string value)
        {
            switch (pos)
            {
                case 0:
                    {

                        Name = parametername;
                        NameValue = value;

                        break;
                    }
                case 1:
                    {

                        Name1 = parametername;
                        Name1Value = value;

                        break;
                    }
                case 2:
                    {
                        Name2 = parametername;
                        Name2Value = value;
                        break;
                    }


                default: break;
            }
        }
    }

    public class RevitXmlDataItem
    {
        public RevitXmlDataItem()
        {
            Name = new String(new char[0]);
            revUnit = new String(new char[0]);
            Parametertype = new String(new char[0]);
            StorageType = new String(new char[0]);
            isInstance = new String(new char[0]);
            revValue = new String(new char[0]);
        }

        public RevitXmlDataItem(string name,
                                string unit,
                                string parametertype,
                                string storagetype,
                                string isinstance,
                                string value)
        {
            Name = name;
            revUnit = unit;
            Parametertype = parametertype;
            StorageType = storagetype;
            isInstance = isinstance;
            revValue = value;
        }

        public string Name { get; set; }
        public string Parametertype { get; set; }
        public string revUnit { get; set; }
        public string StorageType { get; set; }
        public string isInstance { get; set; }
        public string revValue { get; set; }

        /// <summary>
        /// Unknown attribute names fall through to revValue, overwriting the parameter value.
        /// </summary>
        public void setData(string parametername, string value)
        {
            switch (parametername)
            {
                case "Name":
                    {
                        Name = value;
                        break;
                    }

                case "Unit":
                    {
                        revUnit = value;
                        break;
                    }
                case "StorageType":
                    {
                        StorageType = value;
                        break;
                    }
                case "IsInstance":
                    {
                        isInstance = value;
                        break;
                    }
                case "ParameterType":
                    {
                        Parametertype = value;
                        break;
                    }
                default: revValue = value; break;
            }
        }
    }

}
