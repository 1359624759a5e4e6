using System.Xml.Serialization;

namespace QuavaNorSharp.ERP.Implementations.ERPlusData
{
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum PIECEUnit {
            
            /// <remarks/>
            piece,
            
            /// <remarks/>
            meter,
            
            /// <remarks/>
            qmeter,
            
            /// <remarks/>
            ml,
        }
}
