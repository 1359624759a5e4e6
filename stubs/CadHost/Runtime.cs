// Stand-in for the CAD host's runtime namespace (Autodesk.AutoCAD.Runtime): the attributes the host
// reads when it loads a plug-in, the plug-in start interface, the host's exception and its status codes.
using System;
using System.Collections.Generic;

namespace Autodesk.AutoCAD.Runtime
{
    /// <summary>
    /// Attributes and error codes are plain data here. Each type's class description is made on the
    /// first request and then cached under a lock.
    /// </summary>
    public enum LispDataType
    {
        Double = 5001, Point2d = 5002, Int16 = 5003, Text = 5005, ObjectId = 5006, Point3d = 5009, Int32 = 5010, Void = 5014,
        ListBegin = 5016, ListEnd = 5017, DottedPair = 5018, Nil = 5019, T_atom = 5021
    }

    public interface IExtensionApplication
    {
        void Initialize();
        void Terminate();
    }

    /// <summary>
    /// Only Modal and NoPaperSpace exist here, while the host's enum has many more flags.
    /// </summary>
    [Flags]
    public enum CommandFlags { Modal = 0, NoPaperSpace = 64 }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class CommandMethodAttribute : Attribute
    {
        public CommandMethodAttribute(string globalName) { GlobalName = globalName; }
        public CommandMethodAttribute(string globalName, CommandFlags flags) { GlobalName = globalName; Flags = flags; }
        public CommandMethodAttribute(string groupName, string globalName, string localizedNameId, CommandFlags flags)
        { GroupName = groupName; GlobalName = globalName; LocalizedNameId = localizedNameId; Flags = flags; }
        public string GroupName { get; private set; }
        public string GlobalName { get; private set; }
        public string LocalizedNameId { get; private set; }
        public CommandFlags Flags { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class LispFunctionAttribute : Attribute
    {
        public LispFunctionAttribute(string globalName) { GlobalName = globalName; }
        public string GlobalName { get; private set; }
        public string LocalizedNameId { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class CommandClassAttribute : Attribute
    {
        public CommandClassAttribute(Type type) { Type = type; }
        public Type Type { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class ExtensionApplicationAttribute : Attribute
    {
        public ExtensionApplicationAttribute(Type type) { Type = type; }
        public Type Type { get; private set; }
    }

    public enum ErrorStatus
    {
        NotImplementedYet = 1, NotApplicable = 2, InvalidInput = 3, KeyNotFound = 6, NullObjectId = 11, WasErased = 20,
        NotInDatabase = 49, FileNotFound = 53, NoActiveTransactions = 60, NotTopTransaction = 61, InvalidDwgVersion = 69,
        DuplicateRecordName = 102, CannotBeErasedByCaller = 113, FilerError = 9, AlreadyInDb = 303
    }

    public class Exception : System.Exception
    {
        public Exception(ErrorStatus status) : base("e" + status) { ErrorStatus = status; }
        public Exception(ErrorStatus status, string message) : base(message) { ErrorStatus = status; }
        public ErrorStatus ErrorStatus { get; private set; }
    }

    /// <summary>Class description of a host object: its managed type and its DXF name.</summary>
    public class RXClass
    {
        static readonly Dictionary<Type, RXClass> _classes = new Dictionary<Type, RXClass>();
        internal RXClass(Type type, string dxfName)
        {
            Type = type;
            // the host's own classes carry its prefix; classes of plug-ins keep their own names
            Name = type.Namespace != null && type.Namespace.StartsWith("Autodesk.") ? "AcDb" + type.Name : type.Name;
            DxfName = dxfName;
        }
        static readonly Dictionary<string, string> _dxf = new Dictionary<string, string>
        {
            { "BlockReference", "INSERT" }, { "DBText", "TEXT" }, { "Polyline", "LWPOLYLINE" }, { "Polyline2d", "POLYLINE" },
            { "Polyline3d", "POLYLINE" }, { "AttributeDefinition", "ATTDEF" }, { "AttributeReference", "ATTRIB" },
            { "Solid3d", "3DSOLID" }, { "Face", "3DFACE" }, { "SubDMesh", "MESH" }, { "DBPoint", "POINT" },
            { "RotatedDimension", "DIMENSION" }, { "AlignedDimension", "DIMENSION" }, { "DBDictionary", "DICTIONARY" },
            { "BlockTableRecord", "BLOCK_RECORD" }, { "LayerTableRecord", "LAYER" }, { "TextStyleTableRecord", "STYLE" },
            { "LinetypeTableRecord", "LTYPE" }, { "RegAppTableRecord", "APPID" }, { "DimStyleTableRecord", "DIMSTYLE" },
        };
        internal Type Type { get; private set; }
        public string Name { get; private set; }
        public string DxfName { get; private set; }
        public bool IsDerivedFrom(RXClass other) { return other != null && other.Type.IsAssignableFrom(Type); }
        public static RXClass GetClass(Type type)
        {
            lock (_classes)
            {
                RXClass c;
                if (!_classes.TryGetValue(type, out c))
                {
                    string dxf;
                    if (!_dxf.TryGetValue(type.Name, out dxf) || type.Namespace == null || !type.Namespace.StartsWith("Autodesk.")) dxf = type.Name.ToUpperInvariant();
                    var f = type.GetField("DxfClassName", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
                    if (f != null) dxf = (string)f.GetValue(null);
                    c = new RXClass(type, dxf);
                    _classes[type] = c;
                }
                return c;
            }
        }
        public override string ToString() { return Name; }
    }

    public class RXObject : DisposableWrapper
    {
        public static RXClass GetClass(Type type) { return RXClass.GetClass(type); }
        public virtual RXClass GetRXClass() { return RXClass.GetClass(GetType()); }
    }

    public class DisposableWrapper : MarshalByRefObject, IDisposable
    {
        public bool IsDisposed { get; protected set; }
        public void Dispose() { if (!IsDisposed) { IsDisposed = true; DeleteUnmanagedObject(); } GC.SuppressFinalize(this); }
        /// <summary>
        /// Frees nothing here, whereas in the host this releases the wrapped native object.
        /// </summary>
        protected virtual void DeleteUnmanagedObject() { }
    }
}
