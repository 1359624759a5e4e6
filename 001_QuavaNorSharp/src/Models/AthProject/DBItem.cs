using System.Collections.Generic;
using System.ComponentModel;
using Cpl_Net;

namespace QuavaNorSharp.Models.AthProject
{
	/// <summary>
	/// Base of every project tree entry: a build record (Id) in the drawing. Update reads the
	/// record's project data (TYPE, SUBTYPE, XREF, NAME, ENT ...) and the generic object data
	/// through DtaFilePointer and hands them to UpdateFrom. A reference record (SUBTYPE XREF)
	/// points at its original through XREF: the original's data come as xrOrig/genOrig, its own
	/// as xrRef/genRef.
	/// </summary>
	public abstract class DBItem : INotifyPropertyChanged
	{
		protected static readonly DataKey _KeyNAME = new DataKey("NAME");
		protected static readonly DataKey _KeyLABEL = new DataKey("LABEL");
		protected static readonly DataKey _KeyLEN = new DataKey("LEN");
		protected static readonly DataKey _KeyWIDTH = new DataKey("WIDTH");
		protected static readonly DataKey _KeyENT = new DataKey("ENT");
		private static readonly DataKey _KeyXREF = new DataKey("XREF");
		private static readonly DataKey _KeySUBTYPE = new DataKey(new string[] { "", "SUBTYPE" });
		private const string _XrefSubTYPE = "XREF";

		public const string NameOfHasAttachment = "HasAttachment";
		public const string NameOfIsValid = "IsValid";

		private readonly Ename _Id;
		private Ename _RefObjectId;
		protected List<Ename> _Entities = new List<Ename>();
		private bool _IsValid = true;

		public event PropertyChangedEventHandler PropertyChanged;

		protected DBItem(Ename build)
		{
			_Id = build;
			// An item is read in fast mode; ReadItem clears it once the item is attached.
			FastMode = true;
		}

		public Ename Id => _Id;

		/// <summary>The referenced original's record for a reference, else the item's own.</summary>
		public Ename OrigId => IsReference ? _RefObjectId : _Id;

		public Ename RefObjectId => _RefObjectId;

		public bool IsReference => !Ename.isNullOrEmpty(_RefObjectId);

		/// <summary>Only an original can be referenced: a reference shares its original's data.</summary>
		public bool IsIdUnique => !IsReference;

		public bool FastMode { get; set; }

		/// <summary>
		/// True once the record was read; its change is raised after every read, so views read
		/// the item (label, parts) again.
		/// </summary>
		public bool ModelUpdated { get; private set; }

		/// <summary>False while the record's data could not be read (the item shows a short label).</summary>
		public bool IsValid
		{
			get { return _IsValid; }
			protected set
			{
				if (_IsValid != value)
				{
					_IsValid = value;
					NotifyPropertyChanged(NameOfIsValid);
				}
			}
		}

		/// <summary>The drawing entities bound to this record (its ENT list).</summary>
		internal virtual bool HasAttachment => _Entities.Count != 0;

		protected virtual void NotifyPropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		protected static DataItem Read(DtaType type, Ename e)
		{
			if (Ename.isNullOrEmpty(e))
			{
				return null;
			}
			var pointer = DtaFilePointer.open(type, DtaFilePointer.kRead, e);
			if (pointer == null)
			{
				return null;
			}
			var data = pointer.get(null);
			DtaFilePointer.close(ref pointer);
			return data;
		}

		/// <summary>
		/// Reads the record again and passes the data on to UpdateFrom; withChildren is handed to
		/// nodes, whose UpdateFrom reads their children anyway.
		/// </summary>
		public virtual bool Update(bool withChildren)
		{
			var xr = Read(DtaType.Project, _Id);
			var gen = Read(DtaType.Gen, _Id);
			_RefObjectId = null;
			string subType = "";
			var xref = new Ename();
			if (xr != null && xr.get(_KeySUBTYPE, ref subType) && subType == _XrefSubTYPE && xr.get(_KeyXREF, ref xref))
			{
				_RefObjectId = xref;
				return Updated(UpdateFrom(Read(DtaType.Project, xref), Read(DtaType.Gen, xref), xr, gen));
			}
			return Updated(UpdateFrom(xr, gen, null, null));
		}

		private bool Updated(bool read)
		{
			IsValid = read;
			if (read)
			{
				ModelUpdated = true;
				NotifyPropertyChanged(nameof(ModelUpdated));
			}
			return read;
		}

		public virtual bool UpdateFrom(DataItem xrOrig, DataItem genOrig, DataItem xrRef, DataItem genRef)
		{
			if (xrOrig == null)
			{
				return false;
			}
			bool had = HasAttachment;
			var entities = new Ename[0];
			_Entities = new List<Ename>((xrRef ?? xrOrig).get(_KeyENT, ref entities) && entities != null ? entities : new Ename[0]);
			if (had != HasAttachment)
			{
				NotifyPropertyChanged(NameOfHasAttachment);
			}
			return true;
		}

		public virtual DBItem FindEntity(Ename e)
		{
			if (e == null)
			{
				return null;
			}
			foreach (var entity in _Entities)
			{
				if (e.Equals(entity))
				{
					return this;
				}
			}
			return null;
		}

		public void GetEntities(ref ISet<Ename> enames)
		{
			if (enames == null)
			{
				return;
			}
			foreach (var entity in _Entities)
			{
				enames.Add(entity);
			}
		}
	}
}
