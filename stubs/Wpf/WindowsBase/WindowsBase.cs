// Stand-in for WPF's WindowsBase at run time: Mono's own lacks members the parts call. Plain members: properties keep what is set,
// events are raised where the code's own calls imply it, nothing is drawn. Written from the parts' calls.
using System.Reflection;

[assembly: AssemblyVersion("4.0.0.0")]

namespace System.ComponentModel
{
    public partial interface ICollectionView
    {
    }
    public partial struct SortDescription
    {
        public SortDescription(string propertyName, global::System.ComponentModel.ListSortDirection direction) { PropertyName = propertyName; Direction = direction; }
        public string PropertyName { get; }
        public global::System.ComponentModel.ListSortDirection Direction { get; }
    }
    public partial class SortDescriptionCollection : global::System.Collections.ObjectModel.Collection<global::System.ComponentModel.SortDescription>
    {
        public SortDescriptionCollection() { }
    }
}

namespace System.Windows
{
    public delegate object CoerceValueCallback(global::System.Windows.DependencyObject d, object baseValue);
    public delegate void DependencyPropertyChangedEventHandler(object sender, global::System.Windows.DependencyPropertyChangedEventArgs e);
    public partial class Expression
    {
        public Expression() { }
    }
    public partial struct Int32Rect
    {
        public static global::System.Windows.Int32Rect Empty { get; private set; }
    }
    public partial struct Point
    {
        public Point(double x, double y) { X = x; Y = y; }
        public static global::System.Windows.Vector operator -(global::System.Windows.Point point1, global::System.Windows.Point point2) { return new global::System.Windows.Vector { X = point1.X - point2.X, Y = point1.Y - point2.Y }; }
        public double X { get; set; }
        public double Y { get; set; }
    }
    public delegate void PropertyChangedCallback(global::System.Windows.DependencyObject d, global::System.Windows.DependencyPropertyChangedEventArgs e);
    public partial struct Rect
    {
        public Rect(double x, double y, double width, double height) { Left = x; Top = y; Width = width; Height = height; }
        public static global::System.Windows.Rect Empty { get; } = new global::System.Windows.Rect(double.PositiveInfinity, double.PositiveInfinity, double.NegativeInfinity, double.NegativeInfinity);
        public double Height { get; set; }
        public bool IsEmpty => Width < 0;
        public double Left { get; private set; }
        public double Top { get; private set; }
        public double Width { get; set; }
    }
    public partial struct Size
    {
        public double Height { get; set; }
        public double Width { get; set; }
    }
    public partial struct Vector
    {
        public double X { get; set; }
        public double Y { get; set; }
    }
    public abstract partial class WeakEventManager : global::System.Windows.Threading.DispatcherObject
    {
        protected WeakEventManager() { }
    }
}

namespace System.Windows.Input
{
    public enum FocusNavigationDirection
    {
        Next = 0,
        Previous = 1,
        First = 2,
        Last = 3,
        Left = 4,
        Right = 5,
        Up = 6,
        Down = 7,
    }
    public enum Key
    {
        None = 0,
        Cancel = 1,
        Back = 2,
        Tab = 3,
        LineFeed = 4,
        Clear = 5,
        Return = 6,
        Enter = 6,
        Pause = 7,
        Capital = 8,
        CapsLock = 8,
        KanaMode = 9,
        HangulMode = 9,
        JunjaMode = 10,
        FinalMode = 11,
        HanjaMode = 12,
        KanjiMode = 12,
        Escape = 13,
        ImeConvert = 14,
        ImeNonConvert = 15,
        ImeAccept = 16,
        ImeModeChange = 17,
        Space = 18,
        Prior = 19,
        PageUp = 19,
        Next = 20,
        PageDown = 20,
        End = 21,
        Home = 22,
        Left = 23,
        Up = 24,
        Right = 25,
        Down = 26,
        Select = 27,
        Print = 28,
        Execute = 29,
        Snapshot = 30,
        PrintScreen = 30,
        Insert = 31,
        Delete = 32,
        Help = 33,
        D0 = 34,
        D1 = 35,
        D2 = 36,
        D3 = 37,
        D4 = 38,
        D5 = 39,
        D6 = 40,
        D7 = 41,
        D8 = 42,
        D9 = 43,
        A = 44,
        B = 45,
        C = 46,
        D = 47,
        E = 48,
        F = 49,
        G = 50,
        H = 51,
        I = 52,
        J = 53,
        K = 54,
        L = 55,
        M = 56,
        N = 57,
        O = 58,
        P = 59,
        Q = 60,
        R = 61,
        S = 62,
        T = 63,
        U = 64,
        V = 65,
        W = 66,
        X = 67,
        Y = 68,
        Z = 69,
        LWin = 70,
        RWin = 71,
        Apps = 72,
        Sleep = 73,
        NumPad0 = 74,
        NumPad1 = 75,
        NumPad2 = 76,
        NumPad3 = 77,
        NumPad4 = 78,
        NumPad5 = 79,
        NumPad6 = 80,
        NumPad7 = 81,
        NumPad8 = 82,
        NumPad9 = 83,
        Multiply = 84,
        Add = 85,
        Separator = 86,
        Subtract = 87,
        Decimal = 88,
        Divide = 89,
        F1 = 90,
        F2 = 91,
        F3 = 92,
        F4 = 93,
        F5 = 94,
        F6 = 95,
        F7 = 96,
        F8 = 97,
        F9 = 98,
        F10 = 99,
        F11 = 100,
        F12 = 101,
        F13 = 102,
        F14 = 103,
        F15 = 104,
        F16 = 105,
        F17 = 106,
        F18 = 107,
        F19 = 108,
        F20 = 109,
        F21 = 110,
        F22 = 111,
        F23 = 112,
        F24 = 113,
        NumLock = 114,
        Scroll = 115,
        LeftShift = 116,
        RightShift = 117,
        LeftCtrl = 118,
        RightCtrl = 119,
        LeftAlt = 120,
        RightAlt = 121,
        BrowserBack = 122,
        BrowserForward = 123,
        BrowserRefresh = 124,
        BrowserStop = 125,
        BrowserSearch = 126,
        BrowserFavorites = 127,
        BrowserHome = 128,
        VolumeMute = 129,
        VolumeDown = 130,
        VolumeUp = 131,
        MediaNextTrack = 132,
        MediaPreviousTrack = 133,
        MediaStop = 134,
        MediaPlayPause = 135,
        LaunchMail = 136,
        SelectMedia = 137,
        LaunchApplication1 = 138,
        LaunchApplication2 = 139,
        Oem1 = 140,
        OemSemicolon = 140,
        OemPlus = 141,
        OemComma = 142,
        OemMinus = 143,
        OemPeriod = 144,
        Oem2 = 145,
        OemQuestion = 145,
        Oem3 = 146,
        OemTilde = 146,
        AbntC1 = 147,
        AbntC2 = 148,
        Oem4 = 149,
        OemOpenBrackets = 149,
        Oem5 = 150,
        OemPipe = 150,
        Oem6 = 151,
        OemCloseBrackets = 151,
        Oem7 = 152,
        OemQuotes = 152,
        Oem8 = 153,
        Oem102 = 154,
        OemBackslash = 154,
        ImeProcessed = 155,
        System = 156,
        OemAttn = 157,
        DbeAlphanumeric = 157,
        OemFinish = 158,
        DbeKatakana = 158,
        OemCopy = 159,
        DbeHiragana = 159,
        OemAuto = 160,
        DbeSbcsChar = 160,
        OemEnlw = 161,
        DbeDbcsChar = 161,
        OemBackTab = 162,
        DbeRoman = 162,
        Attn = 163,
        DbeNoRoman = 163,
        CrSel = 164,
        DbeEnterWordRegisterMode = 164,
        ExSel = 165,
        DbeEnterImeConfigureMode = 165,
        EraseEof = 166,
        DbeFlushString = 166,
        Play = 167,
        DbeCodeInput = 167,
        Zoom = 168,
        DbeNoCodeInput = 168,
        NoName = 169,
        DbeDetermineString = 169,
        Pa1 = 170,
        DbeEnterDialogConversionMode = 170,
        OemClear = 171,
        DeadCharProcessed = 172,
    }
    [global::System.Flags]
    public enum ModifierKeys
    {
        None = 0,
        Alt = 1,
        Control = 2,
        Shift = 4,
        Windows = 8,
    }
    public partial class TraversalRequest
    {
        public TraversalRequest() { }
        public TraversalRequest(global::System.Windows.Input.FocusNavigationDirection focusNavigationDirection) { FocusNavigationDirection = focusNavigationDirection; }
        public global::System.Windows.Input.FocusNavigationDirection FocusNavigationDirection { get; }
    }
}

namespace System.Windows.Markup
{
    public abstract partial class InternalTypeHelper
    {
        protected InternalTypeHelper() { }
        protected virtual void AddEventHandler(global::System.Reflection.EventInfo eventInfo, object target, global::System.Delegate handler) { }
        protected virtual global::System.Delegate CreateDelegate(global::System.Type delegateType, object target, string handler) { return default; }
        protected virtual object CreateInstance(global::System.Type type, global::System.Globalization.CultureInfo culture) { return default; }
        protected virtual object GetPropertyValue(global::System.Reflection.PropertyInfo propertyInfo, object target, global::System.Globalization.CultureInfo culture) { return default; }
        protected virtual void SetPropertyValue(global::System.Reflection.PropertyInfo propertyInfo, object target, object value, global::System.Globalization.CultureInfo culture) { }
    }
}

namespace System.Windows.Threading
{
    public enum DispatcherPriority
    {
        Invalid = -1,
        Inactive = 0,
        SystemIdle = 1,
        ApplicationIdle = 2,
        ContextIdle = 3,
        Background = 4,
        Input = 5,
        Loaded = 6,
        Render = 7,
        DataBind = 8,
        Normal = 9,
        Send = 10,
    }
}

