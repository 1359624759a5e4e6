/*
 * Value type carrying one library entry's object type, name, label text, item number and creation
 * and change times; LibObjectDefinition reads these fields in its constructor and in Update.
 */
using System;
namespace NetBase.Model.Libs
{
    public struct LibMetaData
    {
        public LibraryObjectType Type { get; set; }
        public string Name { get; set; }
        public string Label { get; set; }
        public string ItemNumber { get; set; }
        public DateTime CreationTime { get; set; }
        public DateTime ChangedTime { get; set; }
    }
}
