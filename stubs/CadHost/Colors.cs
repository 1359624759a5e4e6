// Stand-in for the CAD host's colour types (Autodesk.AutoCAD.Colors).
using System;

namespace Autodesk.AutoCAD.Colors
{
    public enum ColorMethod { ByBlock = 193, ByLayer = 192, ByColor = 194, ByAci = 195 }

    [Serializable]
    public sealed class Color
    {
        internal ColorMethod _method;
        internal short _index;
        internal byte _r, _g, _b;
        Color() { }
        public static Color FromColorIndex(ColorMethod colorMethod, short colorIndex) { return new Color { _method = colorMethod, _index = colorIndex }; }
        public static Color FromRgb(byte red, byte green, byte blue) { return new Color { _method = ColorMethod.ByColor, _r = red, _g = green, _b = blue, _index = -1 }; }
        public static Color FromColor(System.Drawing.Color color) { return FromRgb(color.R, color.G, color.B); }
        public short ColorIndex { get { return _method == ColorMethod.ByLayer ? (short)256 : _method == ColorMethod.ByBlock ? (short)0 : _index; } }
        public bool IsByLayer { get { return _method == ColorMethod.ByLayer; } }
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
    }
}
