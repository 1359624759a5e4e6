// Stand-in for xBIM's STEP (ISO 10303-21) parser: reads the HEADER and DATA sections of an IFC file
// into entity records (label, type name, attribute values). Attribute values are: null ($ and *),
// string, double, long, bool (.T./.F.), StepEnum (.NAME.), StepRef (#n), List<object>, or a
// StepTyped (a typed value such as IFCLABEL('x')).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Xbim.IO.Step21
{
    internal readonly struct StepRef
    {
        public StepRef(int label) { Label = label; }
        public int Label { get; }
    }

    internal readonly struct StepEnum
    {
        public StepEnum(string name) { Name = name; }
        public string Name { get; }
    }

    internal sealed class StepTyped
    {
        public StepTyped(string typeName, List<object> values) { TypeName = typeName; Values = values; }
        public string TypeName { get; }
        public List<object> Values { get; }
    }

    internal sealed class StepRecord
    {
        public int Label;
        public string TypeName;
        public List<object> Args;
    }

    internal sealed class StepFile
    {
        public List<StepRecord> Header { get; } = new List<StepRecord>();
        public List<StepRecord> Data { get; } = new List<StepRecord>();

        /// <summary>Parses the text; progress gets the percentage of the text read so far.</summary>
        public static StepFile Parse(string text, Action<int> progress)
        {
            var file = new StepFile();
            var parser = new StepParser(text);
            List<StepRecord> section = null;
            int lastPercent = -1;
            while (parser.SkipSpace())
            {
                if (progress != null && text.Length > 0)
                {
                    int percent = (int)(100L * parser.Position / text.Length);
                    if (percent != lastPercent) { lastPercent = percent; progress(percent); }
                }

                if (parser.Peek() == '#')
                {
                    parser.Next();
                    int label = int.Parse(parser.ReadWhile(char.IsDigit), CultureInfo.InvariantCulture);
                    parser.Expect('=');
                    parser.SkipSpace();
                    string name = parser.ReadWhile(IsNameChar).ToUpperInvariant();
                    var args = parser.ReadList();
                    parser.Expect(';');
                    section?.Add(new StepRecord { Label = label, TypeName = name, Args = args });
                    continue;
                }

                string keyword = parser.ReadWhile(IsNameChar).ToUpperInvariant();
                if (keyword.Length == 0)
                    throw new FormatException("Unexpected character '" + parser.Peek() + "' at " + parser.Position);
                switch (keyword)
                {
                    case "HEADER": parser.Expect(';'); section = file.Header; break;
                    case "DATA": parser.SkipSpace(); if (parser.Peek() == '(') parser.ReadList(); parser.Expect(';'); section = file.Data; break;
                    case "ENDSEC": case "END-ISO-10303-21": case "ISO-10303-21": parser.Expect(';'); section = null; break;
                    default:
                        var args = parser.ReadList();
                        parser.Expect(';');
                        section?.Add(new StepRecord { Label = 0, TypeName = keyword, Args = args });
                        break;
                }
            }
            return file;
        }

        internal static bool IsNameChar(char c) => char.IsLetterOrDigit(c) || c == '_' || c == '-';
    }

    internal sealed class StepParser
    {
        private readonly string text;
        private int pos;

        public StepParser(string text) { this.text = text; }

        public int Position => pos;

        public char Peek() => pos < text.Length ? text[pos] : '\0';

        public char Next() => text[pos++];

        /// <summary>Skips white space and /* comments */; false at the end of the text.</summary>
        public bool SkipSpace()
        {
            while (pos < text.Length)
            {
                if (char.IsWhiteSpace(text[pos])) pos++;
                else if (text[pos] == '/' && pos + 1 < text.Length && text[pos + 1] == '*')
                {
                    int end = text.IndexOf("*/", pos + 2, StringComparison.Ordinal);
                    pos = end < 0 ? text.Length : end + 2;
                }
                else return true;
            }
            return false;
        }

        public string ReadWhile(Func<char, bool> test)
        {
            int start = pos;
            while (pos < text.Length && test(text[pos])) pos++;
            return text.Substring(start, pos - start);
        }

        public void Expect(char c)
        {
            SkipSpace();
            if (Peek() != c)
                throw new FormatException("Expected '" + c + "' at " + pos);
            pos++;
        }

        public List<object> ReadList()
        {
            Expect('(');
            var list = new List<object>();
            SkipSpace();
            if (Peek() == ')') { pos++; return list; }
            while (true)
            {
                list.Add(ReadValue());
                SkipSpace();
                char c = Next();
                if (c == ')') return list;
                if (c != ',') throw new FormatException("Expected ',' or ')' at " + (pos - 1));
            }
        }

        private object ReadValue()
        {
            SkipSpace();
            char c = Peek();
            switch (c)
            {
                case '$': case '*': pos++; return null;
                case '(': return ReadList();
                case '\'': return ReadString();
                case '#':
                    pos++;
                    return new StepRef(int.Parse(ReadWhile(char.IsDigit), CultureInfo.InvariantCulture));
                case '.':
                    pos++;
                    string name = ReadWhile(StepFile.IsNameChar);
                    Expect('.');
                    if (name == "T") return true;
                    if (name == "F") return false;
                    return new StepEnum(name);
                case '"':
                    pos++;
                    string hex = ReadWhile(ch => ch != '"');
                    pos++;
                    return hex;
            }
            if (char.IsDigit(c) || c == '-' || c == '+')
            {
                string number = ReadWhile(ch => char.IsDigit(ch) || ch == '-' || ch == '+' || ch == '.' || ch == 'E' || ch == 'e');
                if (number.IndexOfAny(new[] { '.', 'E', 'e' }) < 0)
                    return long.Parse(number, CultureInfo.InvariantCulture);
                return double.Parse(number, NumberStyles.Float, CultureInfo.InvariantCulture);
            }
            string typeName = ReadWhile(StepFile.IsNameChar);
            if (typeName.Length == 0)
                throw new FormatException("Unexpected character '" + c + "' at " + pos);
            return new StepTyped(typeName.ToUpperInvariant(), ReadList());
        }

        /// <summary>
        /// Only doubled quotes are decoded here, so escapes such as \X2\...\X0\ come back as
        /// written; xBIM decodes these ISO 10303-21 string encodings into the characters they stand
        /// for.
        /// </summary>
        private string ReadString()
        {
            pos++;
            var sb = new StringBuilder();
            while (pos < text.Length)
            {
                char c = text[pos++];
                if (c == '\'')
                {
                    if (Peek() == '\'') { sb.Append('\''); pos++; continue; }
                    return sb.ToString();
                }
                sb.Append(c);
            }
            throw new FormatException("Unterminated string");
        }
    }

    internal static class StepFileReader
    {
        public static StepFile Read(string path, Action<int> progress) => StepFile.Parse(File.ReadAllText(path), progress);
    }
}
