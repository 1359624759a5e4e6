using System.Collections.Generic;
using System.Xml.Serialization;
using PIECEUnit = QuavaNorSharp.ERP.Implementations.ERPlusData.PIECEUnit;

// The order data the ERP export writes (Projects builds it from a project tree): projects holding
// groups, and in each node the pieces, plates and profiles with position, item number, label,
// preview file, amount, weight and material. The tree held none of these classes; written from what
// the ERP export (ERP/Implementations/Projects.cs) sets. Lengths in mm, areas in m², weights in kg.
namespace PRIBEREN.ERPSystems.Implementations.ERPlusData
{
    [XmlRoot("PROJECTS")]
    public class PROJECTS
    {
        [XmlElement("PROJECT", typeof(Project))]
        public List<Node> Items { get; set; } = new List<Node>();
    }

    public abstract class Element
    {
        [XmlAttribute]
        public string label { get; set; }
    }

    /// <summary>
    /// A project or a group: its groups and the items sorted by kind.
    /// </summary>
    public abstract class Node : Element
    {
        [XmlElement("GROUP")]
        public List<Group> Groups { get; set; } = new List<Group>();

        [XmlElement("PIECE")]
        public List<Piece> Pieces { get; set; } = new List<Piece>();

        [XmlElement("PLATE")]
        public List<Plate> Plates { get; set; } = new List<Plate>();

        [XmlElement("PROFILE")]
        public List<Profile> Profiles { get; set; } = new List<Profile>();
    }

    public class Project : Node
    {
        [XmlElement("PROJECT")]
        public List<Project> SubProjects { get; set; } = new List<Project>();
    }

    public class Group : Node
    {
        /// <summary>
        /// How many times the group is built, as text.
        /// </summary>
        [XmlAttribute]
        public string amount { get; set; }
    }

    public abstract class Item : Element, IERPItem
    {
        [XmlAttribute]
        public string position { get; set; }

        /// <summary>
        /// The item (article) number.
        /// </summary>
        [XmlAttribute]
        public string item { get; set; }

        /// <summary>
        /// The file name of the preview image (in the temp folder), null when none.
        /// </summary>
        [XmlAttribute]
        public string preview { get; set; }

        [XmlAttribute]
        public double weight { get; set; }

        [XmlAttribute]
        public string material { get; set; }
    }

    /// <summary>
    /// A piece counted in its unit: pieces, metres, square metres or millilitres.
    /// </summary>
    public class Piece : Item
    {
        [XmlAttribute]
        public PIECEUnit unit { get; set; }

        [XmlAttribute]
        public double quantity { get; set; }

        [XmlIgnore]
        public IPart Part { get; set; }
    }

    public class Plate : Item
    {
        [XmlAttribute]
        public int amount { get; set; }

        [XmlAttribute]
        public double width { get; set; }

        [XmlAttribute]
        public double length { get; set; }

        [XmlAttribute]
        public double thickness { get; set; }

        [XmlAttribute]
        public double area { get; set; }
    }

    public class Profile : Item
    {
        [XmlAttribute]
        public int amount { get; set; }

        [XmlAttribute]
        public double length { get; set; }

        [XmlElement("MACHINING")]
        public List<Machining> Machinings { get; set; } = new List<Machining>();
    }

    /// <summary>
    /// A machining of a profile: a bar cut is named by its end (CUT_LEFT, TILT_LEFT, CUT_RIGHT,
    /// TILT_RIGHT) and carries its angle in degrees.
    /// </summary>
    public class Machining
    {
        [XmlAttribute]
        public string name { get; set; }

        [XmlAttribute]
        public double angle { get; set; }
    }
}
