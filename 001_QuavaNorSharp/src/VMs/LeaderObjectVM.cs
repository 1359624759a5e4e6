using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Media;
using Cpl_Net;
using QuavaNorSharp.Basics;
using NetBase.VMs;
using QuavaNorSharp.Data;

namespace QuavaNorSharp.VMs
{
	/// <summary>
	/// The leader editor's object: the edited leader definition, its text lines as the editor's
	/// rows (fields read-only, the others in the editor's country), the active row, and the
	/// annotation scales the leader is shown at. Changes to the text redraw the owner's preview.
	/// Leader texts: a spacer is "&lt;key:value&gt;", a field "{…}", a multilingual text holds one
	/// text per country ("\DE\…\US\…").
	/// Written for this part: the first commit names it but holds it nowhere; its members are
	/// those the leader editor, its rows and its view use.
	/// </summary>
	public class LeaderObjectVM : BaseVM
	{
		private static readonly Regex _Fragments = new Regex(@"<[^<>]*>|\s+|[^<\s]+|<");
		private static readonly Regex _Spacer = new Regex(@"<[^<>:]+:[^<>]*>");
		private static readonly Regex _Multilingual = new Regex(@"^\\[A-Za-z]{2,3}\\");

		private readonly Leader2VM _Owner;
		private AthLeaderDefinition _DataObject;
		private int _ActRow;

		public LeaderObjectVM(AthLeaderDefinition leaderDefinition, Leader2VM owner)
		{
			_Owner = owner;
			_DataObject = leaderDefinition;
			ScaleDefinitions = new List<ScaleDefinition>(Main.acadScaleList());
			ScaleList = ScaleDefinitions.Select(s => new ScaleItem(s.m_name, IsScaleChecked(s.m_scale))).ToList();
			RefreshTextList();
		}

		/// <summary>One annotation scale of the drawing, checked when the leader is shown at it.</summary>
		public class ScaleItem : BaseVM
		{
			private bool _IsChecked;

			public ScaleItem(string name, bool isChecked)
			{
				Name = name;
				_IsChecked = isChecked;
			}

			public string Name { get; }

			public bool IsChecked
			{
				get => _IsChecked;
				set
				{
					if (_IsChecked != value)
					{
						_IsChecked = value;
						NotifyPropertyChanged(nameof(IsChecked));
					}
				}
			}
		}

		public AthLeaderDefinition DataObject
		{
			get => _DataObject;
			set
			{
				_DataObject = value;
				foreach (var item in ScaleList)
					item.IsChecked = false;
				for (int i = 0; i < ScaleDefinitions.Count; i++)
					ScaleList[i].IsChecked = IsScaleChecked(ScaleDefinitions[i].m_scale);
			}
		}

		/// <summary>Set while NotifyAll refreshes everything after the definition was replaced.</summary>
		public bool NotifyAllMode { get; set; }

		/// <summary>Tells the view that every value may have changed; the rows are built again.</summary>
		public void NotifyAll()
		{
			RefreshTextList();
			NotifyPropertyChanged(string.Empty);
			_Owner?.UpdatePreview(_DataObject);
		}

		public string Libtype => _DataObject.Libtype;
		public string Subtype => _DataObject.Subtype;
		public Ename OrigEname => _DataObject.OrigEname;
		public Ename EditObjEname => _DataObject.EditObjEname;

		/// <summary>The country whose texts the rows show and edit.</summary>
		public string Country
		{
			get => _DataObject.Country;
			set
			{
				if (_DataObject.Country != value)
				{
					_DataObject.Country = value;
					UpdateProperties(true);
				}
			}
		}

		/// <summary>The second country, shown under the first in the preview.</summary>
		public string Country1
		{
			get => _DataObject.Country1;
			set
			{
				if (_DataObject.Country1 != value)
				{
					_DataObject.Country1 = value;
					UpdateProperties(false);
				}
			}
		}

		public bool IsCountry1 => !string.IsNullOrEmpty(Country1);

		public string Layer
		{
			get => _DataObject.Layer;
			set
			{
				_DataObject.Layer = value;
				NotifyPropertyChanged(nameof(Layer));
			}
		}

		public string[] Txt
		{
			get => _DataObject.Txt ?? (_DataObject.Txt = new string[0]);
			set => _DataObject.Txt = value ?? new string[0];
		}

		public int Txtgen { get => _DataObject.Txtgen; set => _DataObject.Txtgen = value; }
		public int[] Txtsequ { get => _DataObject.Txtsequ; set => _DataObject.Txtsequ = value; }
		public int[] Txtline { get => _DataObject.Txtline; set => _DataObject.Txtline = value; }
		public string Prefix { get => _DataObject.Prefix; set => _DataObject.Prefix = value; }
		public string Suffix { get => _DataObject.Suffix; set => _DataObject.Suffix = value; }
		public string Xtxt3 { get => _DataObject.Xtxt3; set => _DataObject.Xtxt3 = value; }
		public string Xtxt4 { get => _DataObject.Xtxt4; set => _DataObject.Xtxt4 = value; }
		public string Xtxt5 { get => _DataObject.Xtxt5; set => _DataObject.Xtxt5 = value; }
		public string Xtxt6 { get => _DataObject.Xtxt6; set => _DataObject.Xtxt6 = value; }

		/// <summary>The scales the leader is shown at (written on OK from the checked ScaleList rows).</summary>
		public double[] Scales
		{
			get => _DataObject.Scales;
			set => _DataObject.Scales = value;
		}

		/// <summary>The drawing's annotation scales, in the order of ScaleList.</summary>
		public List<ScaleDefinition> ScaleDefinitions { get; }

		public List<ScaleItem> ScaleList { get; }

		private bool IsScaleChecked(double scale)
		{
			return _DataObject?.Scales != null && _DataObject.Scales.Any(s => Math.Abs(s - scale) <= 1e-9 * Math.Max(1.0, Math.Abs(scale)));
		}

		/// <summary>The editor's rows, one per text line.</summary>
		public List<ILeaderText> TextList { get; private set; } = new List<ILeaderText>();

		/// <summary>The row being edited.</summary>
		public int ActRow
		{
			get => _ActRow;
			set
			{
				if (_ActRow != value)
				{
					_ActRow = value;
					NotifyPropertyChanged(nameof(ActRow));
				}
			}
		}

		public void SetActRow(ILeaderText row)
		{
			int index = TextList.IndexOf(row);
			if (index >= 0)
				ActRow = index;
		}

		/// <summary>Inserts a text line at index (the text in the editor's country) and makes it the active row.</summary>
		public void AddNewLine(int index, string text)
		{
			string line = "";
			Main.bezSet(ref line, text, Country);
			index = Math.Max(0, Math.Min(index, Txt.Length));
			Txt = CplArray.InsertAt(Txt, index, line);
			ActRow = index;
			UpdateProperties(true);
		}

		/// <summary>Builds the rows again from the text lines.</summary>
		public void RefreshTextList()
		{
			var rows = new List<ILeaderText>();
			var font = new FontFamily("Arial");
			foreach (var line in Txt)
			{
				if (isTextAField(line))
					rows.Add(new ReadOnlyLeaderText(line, Brushes.Black, Brushes.LightGray, font, this));
				else
					rows.Add(new ReadWriteLeaderText(Main.bezGet(line, Country), isTextMultilingual(line) ? Brushes.Blue : Brushes.Black, Brushes.White, font, this));
			}
			TextList = rows;
			if (ActRow >= rows.Count)
				ActRow = Math.Max(0, rows.Count - 1);
			NotifyPropertyChanged(nameof(TextList));
		}

		/// <summary>After a change of the text lines: the rows (when their number or kind changed) and the preview.</summary>
		public void UpdateProperties(bool refreshTextList)
		{
			if (refreshTextList)
				RefreshTextList();
			NotifyPropertyChanged(nameof(Txt));
			_Owner?.UpdatePreview(_DataObject);
		}

		/// <summary>A text line's fragments: spacers, runs of blanks and the words between them.</summary>
		public string[] ldrTxtParse(string text)
		{
			if (string.IsNullOrEmpty(text))
				return new string[0];
			return _Fragments.Matches(text).Cast<Match>().Select(m => m.Value).ToArray();
		}

		/// <summary>True when the text holds a spacer ("&lt;key:value&gt;").</summary>
		public bool ldrTxtSpacerp(string text)
		{
			return !string.IsNullOrEmpty(text) && _Spacer.IsMatch(text);
		}

		/// <summary>True when the text line is a field ("{…}").</summary>
		public bool isTextAField(string text)
		{
			var t = text?.Trim();
			return !string.IsNullOrEmpty(t) && t.StartsWith("{") && t.EndsWith("}");
		}

		/// <summary>True when the text holds one text per country.</summary>
		public bool isTextMultilingual(string text)
		{
			return !string.IsNullOrEmpty(text) && _Multilingual.IsMatch(text);
		}
	}
}
