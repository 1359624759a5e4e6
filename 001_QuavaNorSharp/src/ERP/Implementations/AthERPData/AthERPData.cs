/*
 * Maps the export's XML onto plain classes for XmlSerializer, with projects as the root. Project,
 * projectpart and group share NodeBase, so every level of the tree holds the same mixed item list,
 * axes and groups. The element name picks the class of each entry in the polymorphic Items lists,
 * and projectpart, group and assembly nest in themselves, so the tree can be any depth. Every
 * value except item.subtype stays the string as read, and whoever reads it parses it. Each list
 * starts empty, so a missing element gives an empty list, never null.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

// The additional ERP data the kernel's ERP export writes for a project (a temp file with the DTD
// ath_export_erp.dtd beside it), read back through XmlSerializer by AthERPRequester: projects, their
// parts, groups and axes, and the items with their counts, sizes and weights as text. Written from
// what the ERP export (Projects) and AthERPRequester read; every value is an attribute, as the DTD
// keeps them.
namespace QuavaNorSharp.ERP.Implementations.AthERPData
{
    /// <summary>
    /// XmlSerializer matches names case-sensitively, so a root named other than "projects" fails to
    /// deserialize with an InvalidOperationException.
    /// </summary>
    [XmlRoot("projects")]
    public class projects
    {
        /// <summary>
        /// Each &lt;project&gt; child of the root becomes one entry, in document order.
        /// </summary>
        [XmlElement("project")]
        public List<project> project { get; set; } = new List<project>();
    }

    /// <summary>
    /// A node of the tree: the items directly in it, its axes and its groups.
    /// </summary>
    public abstract class NodeBase
    {
        /// <summary>
        /// Each pair links an element name to the ItemBase subclass to create, so a node's mixed
        /// children land in one list in document order. A child with any other name is skipped, not
        /// typed. A new kind needs its line both here and on assembly.Items.
        /// </summary>
        [XmlElement("bar", typeof(bar))]
        [XmlElement("profile", typeof(profile))]
        [XmlElement("piece", typeof(piece))]
        [XmlElement("pipe", typeof(pipe))]
        [XmlElement("sheet", typeof(sheet))]
        [XmlElement("fsheet", typeof(fsheet))]
        [XmlElement("panel", typeof(panel))]
        [XmlElement("item", typeof(item))]
        [XmlElement("machining", typeof(machining))]
        [XmlElement("assembly", typeof(assembly))]
        public List<ItemBase> Items { get; set; } = new List<ItemBase>();

        /// <summary>
        /// An axis holds only bars, not the mixed kinds.
        /// </summary>
        [XmlElement("axis")]
        public List<axis> axes { get; set; } = new List<axis>();

        /// <summary>
        /// Groups hold groups in turn, since group is itself a NodeBase.
        /// </summary>
        [XmlElement("group")]
        public List<group> groups { get; set; } = new List<group>();
    }

    public class project : NodeBase
    {
        [XmlAttribute]
        public string name { get; set; }

        /// <summary>
        /// Parts nest further through projectpart.projectparts.
        /// </summary>
        [XmlElement("projectpart")]
        public List<projectpart> projectparts { get; set; } = new List<projectpart>();
    }

    public class projectpart : NodeBase
    {
        [XmlElement("projectpart")]
        public List<projectpart> projectparts { get; set; } = new List<projectpart>();
    }

    public class group : NodeBase
    {
    }

    /// <summary>
    /// An axis is not a NodeBase, so it carries no items or groups of its own kind.
    /// </summary>
    public class axis
    {
        [XmlElement("bar")]
        public List<bar> bars { get; set; } = new List<bar>();
    }

    /// <summary>
    /// What every entry has: its position number, item (article) number, label and description.
    /// </summary>
    public abstract class ItemBase
    {
        /// <summary>
        /// No attribute name is given, so each attribute is named after its property. Renaming a
        /// property here or in a subclass stops its value from being read.
        /// </summary>
        [XmlAttribute]
        public string position { get; set; }

        [XmlAttribute]
        public string item { get; set; }

        [XmlAttribute]
        public string label { get; set; }

        [XmlAttribute]
        public string description { get; set; }
    }

    public class bar : ItemBase
    {
        /// <summary>
        /// A bar carries its profiles and pieces as typed lists rather than through ItemBase's
        /// mixed list.
        /// </summary>
        [XmlElement("profile")]
        public List<profile> profiles { get; set; } = new List<profile>();

        [XmlElement("piece")]
        public List<piece> pieces { get; set; } = new List<piece>();
    }

    public class profile : ItemBase
    {
        [XmlAttribute]
        public string material { get; set; }

        /// <summary>
        /// A profile can list several cuts next to its sheets, items and pieces.
        /// </summary>
        [XmlElement("cut")]
        public List<cut> cuts { get; set; } = new List<cut>();

        [XmlElement("sheet")]
        public List<sheet> sheets { get; set; } = new List<sheet>();

        [XmlElement("item")]
        public List<item> items { get; set; } = new List<item>();

        [XmlElement("piece")]
        public List<piece> pieces { get; set; } = new List<piece>();
    }

    /// <summary>
    /// One cut length of a profile, with the angles of its two ends.
    /// </summary>
    public class cut
    {
        /// <summary>
        /// The cut's values are kept as the exported text, the angles included, and are not
        /// converted to numbers.
        /// </summary>
        [XmlAttribute]
        public string position { get; set; }

        [XmlAttribute]
        public string length { get; set; }

        [XmlAttribute]
        public string weight { get; set; }

        [XmlAttribute]
        public string left1angle { get; set; }

        [XmlAttribute]
        public string left2angle { get; set; }

        [XmlAttribute]
        public string right1angle { get; set; }

        [XmlAttribute]
        public string right2angle { get; set; }
    }

    public class piece : ItemBase
    {
        [XmlAttribute]
        public string nbr { get; set; }

        [XmlAttribute]
        public string weight { get; set; }

        [XmlAttribute]
        public string material { get; set; }
    }

    public class pipe : ItemBase
    {
        [XmlAttribute]
        public string nbr { get; set; }

        [XmlAttribute]
        public string weight { get; set; }

        [XmlAttribute]
        public string material { get; set; }
    }

    public class sheet : ItemBase
    {
        [XmlAttribute]
        public string nbr { get; set; }

        [XmlAttribute]
        public string length { get; set; }

        [XmlAttribute]
        public string width { get; set; }

        [XmlAttribute]
        public string thick { get; set; }

        [XmlAttribute]
        public string weight { get; set; }

        [XmlAttribute]
        public string area { get; set; }

        [XmlAttribute]
        public string material { get; set; }
    }

    public class fsheet : ItemBase
    {
        [XmlAttribute]
        public string nbr { get; set; }

        [XmlAttribute]
        public string length { get; set; }

        [XmlAttribute]
        public string weight { get; set; }

        [XmlAttribute]
        public string material { get; set; }
    }

    public class panel : ItemBase
    {
        [XmlAttribute]
        public string height { get; set; }

        [XmlAttribute]
        public string width { get; set; }

        [XmlAttribute]
        public string thick { get; set; }

        [XmlAttribute]
        public string weight { get; set; }

        [XmlAttribute]
        public string area { get; set; }
    }

    public class item : ItemBase
    {
        /// <summary>
        /// XmlSerializer reads this attribute by matching its text against the ItemSubType member
        /// names. An unknown value fails the whole read, and a missing attribute leaves the enum's
        /// default.
        /// </summary>
        [XmlAttribute]
        public ItemSubType subtype { get; set; }

        [XmlAttribute]
        public string nbr { get; set; }

        [XmlAttribute]
        public string length { get; set; }

        [XmlAttribute]
        public string weight { get; set; }

        [XmlAttribute]
        public string area { get; set; }

        [XmlAttribute]
        public string material { get; set; }
    }

    /// <summary>
    /// A machining has no attributes of its own, so only the four ItemBase attributes are read.
    /// </summary>
    public class machining : ItemBase
    {
    }

    /// <summary>
    /// An assembly holds further entries of any kind.
    /// </summary>
    public class assembly : ItemBase
    {
        [XmlAttribute]
        public string nbr { get; set; }

        [XmlAttribute]
        public string weight { get; set; }

        /// <summary>
        /// These pairs are the same as on NodeBase.Items, so an assembly can hold further
        /// assemblies to any depth. The two lists have to stay in step.
        /// </summary>
        [XmlElement("bar", typeof(bar))]
        [XmlElement("profile", typeof(profile))]
        [XmlElement("piece", typeof(piece))]
        [XmlElement("pipe", typeof(pipe))]
        [XmlElement("sheet", typeof(sheet))]
        [XmlElement("fsheet", typeof(fsheet))]
        [XmlElement("panel", typeof(panel))]
        [XmlElement("item", typeof(item))]
        [XmlElement("machining", typeof(machining))]
        [XmlElement("assembly", typeof(assembly))]
        public List<ItemBase> Items { get; set; } = new List<ItemBase>();
    }
}
