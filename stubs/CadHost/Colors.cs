// Stand-in for the CAD host's colour types (Autodesk.AutoCAD.Colors).
using System;

namespace Autodesk.AutoCAD.Colors
{
    public enum ColorMethod { ByBlock = 193, ByLayer = 192, ByColor = 194, ByAci = 195, ByPen = 196, Foreground = 197, LayerOff = 198, LayerFrozen = 199, None = 200 }

    [Serializable]
    public sealed class Color
    {
        internal ColorMethod _method;
        internal short _index;
        internal byte _r, _g, _b;
        internal string _name = "", _book = "";
        Color() { }
        public static Color FromColorIndex(ColorMethod colorMethod, short colorIndex) { return new Color { _method = colorMethod, _index = colorIndex }; }
        public static Color FromRgb(byte red, byte green, byte blue) { return new Color { _method = ColorMethod.ByColor, _r = red, _g = green, _b = blue, _index = -1 }; }
        public static Color FromNames(string colorName, string bookName) { return new Color { _method = ColorMethod.ByColor, _name = colorName, _book = bookName }; }
        public static Color FromColor(System.Drawing.Color color) { return FromRgb(color.R, color.G, color.B); }
        public ColorMethod ColorMethod { get { return _method; } }
        public short ColorIndex { get { return _method == ColorMethod.ByLayer ? (short)256 : _method == ColorMethod.ByBlock ? (short)0 : _index; } }
        public byte Red { get { return _method == ColorMethod.ByColor ? _r : Aci(_index).R; } }
        public byte Green { get { return _method == ColorMethod.ByColor ? _g : Aci(_index).G; } }
        public byte Blue { get { return _method == ColorMethod.ByColor ? _b : Aci(_index).B; } }
        public bool IsByLayer { get { return _method == ColorMethod.ByLayer; } }
        public bool IsByBlock { get { return _method == ColorMethod.ByBlock; } }
        public bool IsByAci { get { return _method == ColorMethod.ByAci; } }
        public bool IsByColor { get { return _method == ColorMethod.ByColor; } }
        public string ColorName { get { return _name; } }
        public string BookName { get { return _book; } }
        public string ColorNameForDisplay { get { return ToString(); } }
        public System.Drawing.Color ColorValue { get { return System.Drawing.Color.FromArgb(Red, Green, Blue); } }
        public EntityColor EntityColor { get { return new EntityColor(_method, _index); } }
        static System.Drawing.Color Aci(short i)
        {
            switch (i)
            {
                case 1: return System.Drawing.Color.FromArgb(255, 0, 0);
                case 2: return System.Drawing.Color.FromArgb(255, 255, 0);
                case 3: return System.Drawing.Color.FromArgb(0, 255, 0);
                case 4: return System.Drawing.Color.FromArgb(0, 255, 255);
                case 5: return System.Drawing.Color.FromArgb(0, 0, 255);
                case 6: return System.Drawing.Color.FromArgb(255, 0, 255);
                case 8: return System.Drawing.Color.FromArgb(128, 128, 128);
                case 9: return System.Drawing.Color.FromArgb(192, 192, 192);
                default: return System.Drawing.Color.FromArgb(255, 255, 255);
            }
        }
        public override string ToString()
        {
            if (_method == ColorMethod.ByLayer) return "BYLAYER";
            if (_method == ColorMethod.ByBlock) return "BYBLOCK";
            if (_method == ColorMethod.ByColor) return _r + "," + _g + "," + _b;
            return _index.ToString();
        }
        public override bool Equals(object o) { var c = o as Color; return c != null && c._method == _method && c._index == _index && c._r == _r && c._g == _g && c._b == _b; }
        public override int GetHashCode() { return _index; }
    }

    public struct EntityColor
    {
        public EntityColor(ColorMethod method, short index) : this() { ColorMethod = method; ColorIndex = index; }
        public EntityColor(byte red, byte green, byte blue) : this() { ColorMethod = ColorMethod.ByColor; ColorIndex = -1; Red = red; Green = green; Blue = blue; }
        public byte Red { get; private set; }
        public byte Green { get; private set; }
        public byte Blue { get; private set; }
        public ColorMethod ColorMethod { get; private set; }
        public short ColorIndex { get; private set; }
    }

    public struct Transparency
    {
        public Transparency(byte alpha) : this() { Alpha = alpha; Method = TransparencyMethod.ByAlpha; }
        public Transparency(TransparencyMethod method) : this() { Method = method; Alpha = 255; }
        public byte Alpha { get; private set; }
        public TransparencyMethod Method { get; private set; }
        public bool IsByAlpha { get { return Method == TransparencyMethod.ByAlpha; } }
    }
}
