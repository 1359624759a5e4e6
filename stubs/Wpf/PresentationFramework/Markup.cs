// Stand-in for WPF's markup loading (Application.LoadComponent): the page's markup, embedded as text beside its BAML
// (stubs/Wpf/WpfMarkup.targets), is read for its elements' types and nesting, the names of the code behind's fields
// and the keyed resources. Attribute values (texts, sizes, bindings, styles' setters) are not read: nothing is drawn.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using System.Windows.Controls;

namespace System.Windows
{
    public partial class Application
    {
        /// <summary>Builds the component's named elements and keyed resources from its markup.</summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            // A missing markup resource is skipped here and the fields are then filled with new
            // elements, where WPF's LoadComponent throws an IOException.
            XElement root = MarkupReader.Find(component.GetType().Assembly, resourceLocator.OriginalString);
            if (root != null) new MarkupReader(component).Element(root, component);
            MarkupReader.FillFields(component);
        }
    }

    internal sealed class MarkupReader
    {
        private const string Presentation = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
        private static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";
        private static Dictionary<string, Type> _WpfTypes;

        private readonly object _Component;
        private readonly Assembly _Assembly;

        internal MarkupReader(object component) { _Component = component; _Assembly = component.GetType().Assembly; }

        /// <summary>The markup of "/Assembly;component/path.xaml" (or a path within the given assembly).</summary>
        internal static XElement Find(Assembly assembly, string uri)
        {
            int c = uri.IndexOf(";component/", StringComparison.OrdinalIgnoreCase);
            if (c >= 0)
            {
                string name = uri.Substring(0, c).TrimStart('/');
                assembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name.Equals(name, StringComparison.OrdinalIgnoreCase)) ?? assembly;
                uri = uri.Substring(c + ";component/".Length);
            }
            string resource = assembly.GetManifestResourceNames().FirstOrDefault(n => n.Equals("xaml/" + uri.TrimStart('/'), StringComparison.OrdinalIgnoreCase));
            if (resource == null) return null;
            using (var s = assembly.GetManifestResourceStream(resource)) return XDocument.Load(s).Root;
        }

        /// <summary>The element's children: property elements, content, named elements.</summary>
        internal void Element(XElement e, object target)
        {
            string name = (string)e.Attribute(X + "Name") ?? (string)e.Attribute("Name");
            if (name != null && target != null) SetField(name, target);
            if (target is Style || target is FrameworkTemplate || e.Name.LocalName.EndsWith("Template")) return;  // parts of a template are no fields
            foreach (XElement c in e.Elements())
            {
                int dot = c.Name.LocalName.IndexOf('.');
                if (dot < 0)
                {
                    object child = Create(c);
                    if (target is ResourceDictionary rd) AddResource(rd, c, child);
                    else Attach(target, child);
                    Element(c, child);
                    continue;
                }
                string property = c.Name.LocalName.Substring(dot + 1);
                foreach (XElement v in c.Elements())
                {
                    object value = Create(v);
                    if (property == "Resources" && target is FrameworkElement fe) AddResource(fe.Resources, v, value);
                    else if (property == "MergedDictionaries" && target is ResourceDictionary owner && value is ResourceDictionary merged) owner.MergedDictionaries.Add(merged);
                    else SetProperty(target, property, value);
                    Element(v, value);
                }
            }
        }

        private void AddResource(ResourceDictionary dictionary, XElement e, object value)
        {
            string key = (string)e.Attribute(X + "Key");
            if (key != null && value != null) dictionary[key] = value;
        }

        private static void Attach(object parent, object child)
        {
            // Children of an element that is neither Panel nor ContentControl are dropped, such as
            // an ItemsControl's items, and a ContentControl keeps only its first child. WPF adds
            // such items and rejects a second content.
            if (parent is Panel panel && child is UIElement element) panel.Children.Add(element);
            else if (parent is ContentControl content && content.Content == null) content.Content = child;
        }

        private static void SetProperty(object target, string property, object value)
        {
            PropertyInfo p = target?.GetType().GetProperty(property);
            if (p != null && p.CanWrite && value != null && p.PropertyType.IsInstanceOfType(value)) p.SetValue(target, value);
        }

        private void SetField(string name, object value)
        {
            FieldInfo f = _Component.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (f == null) return;
            if (!f.FieldType.IsInstanceOfType(value)) value = New(f.FieldType);
            if (value != null) f.SetValue(_Component, value);
        }

        /// <summary>A new object of the element's type; a ResourceDictionary with a Source gets that markup's resources.</summary>
        private object Create(XElement e)
        {
            // An element whose type is not found gives null. It is then not attached and its own
            // name sets no field, though names on elements below it still do.
            Type t = TypeOf(e.Name);
            object o = t == null ? null : New(t);
            string source = (string)e.Attribute("Source");
            if (o is ResourceDictionary rd && source != null)
            {
                XElement root = Find(_Assembly, source);
                if (root != null) new MarkupReader(rd).Element(root, rd);
            }
            return o;
        }

        private Type TypeOf(XName name)
        {
            string ns = name.NamespaceName;
            if (ns == Presentation)
            {
                if (_WpfTypes == null)
                {
                    _WpfTypes = new Dictionary<string, Type>();
                    // Presentation types are found by short name across the assemblies of these
                    // three types, with the first one seen winning, in place of WPF's namespace
                    // mappings.
                    foreach (Type t in new[] { typeof(Application), typeof(UIElement), typeof(DependencyObject) }.SelectMany(x => x.Assembly.GetExportedTypes()))
                        if (!_WpfTypes.ContainsKey(t.Name)) _WpfTypes[t.Name] = t;
                }
                return _WpfTypes.TryGetValue(name.LocalName, out Type wpf) ? wpf : null;
            }
            if (!ns.StartsWith("clr-namespace:")) return null;
            string[] parts = ns.Substring("clr-namespace:".Length).Split(';');
            string full = parts[0] + "." + name.LocalName;
            string assembly = parts.Length > 1 && parts[1].StartsWith("assembly=") ? parts[1].Substring("assembly=".Length) : null;
            return assembly == null ? _Assembly.GetType(full) : Type.GetType(full + ", " + assembly);
        }

        private static object New(Type t)
        {
            if (t.IsAbstract || t.GetConstructor(Type.EmptyTypes) == null) return null;
            try { return Activator.CreateInstance(t); }
            catch (TargetInvocationException) { return null; }
        }

        /// <summary>Element fields the markup left empty (a page without embedded markup) get a new element of their type.</summary>
        internal static void FillFields(object component)
        {
            foreach (FieldInfo f in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (f.GetValue(component) != null || !typeof(DependencyObject).IsAssignableFrom(f.FieldType)) continue;
                if (f.FieldType == component.GetType()) f.SetValue(component, component);  // the root's own name
                else if (New(f.FieldType) is object o) f.SetValue(component, o);
            }
        }
    }
}
