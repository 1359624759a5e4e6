using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Cpl_Net;
using QuavaNorSharp.Interfaces;
using RalvoNor.GUI;

namespace NetCommands
{
	/// <summary>
	/// The drawing of one document as the project model sees it (IScene3D): picks through the
	/// document's editor, transactions and locks on its database, the objects kept in its
	/// dictionaries, and the changes made to its objects since the last synchronisation.
	/// Written for this part: the first commit names it but holds it nowhere.
	/// </summary>
	public class ACADScene : IScene3D
	{
		private readonly Document _Doc;
		private readonly Stack<Transaction> _Transactions = new Stack<Transaction>();
		private readonly Stack<DocumentLock> _Locks = new Stack<DocumentLock>();
		private DocumentLock _DocLock;

		/// <summary>
		/// The changes seen per document; kept across scenes of the same document, as the
		/// project browser makes a new scene when a document comes back.
		/// </summary>
		private static readonly Dictionary<Database, Dictionary<Ename, DWGItemChangeType>> _Changes =
			new Dictionary<Database, Dictionary<Ename, DWGItemChangeType>>();

		public ACADScene(Document doc)
		{
			_Doc = doc;
			var db = doc?.Database;
			if (db != null && !_Changes.ContainsKey(db))
			{
				_Changes[db] = new Dictionary<Ename, DWGItemChangeType>();
				db.ObjectAppended += (s, e) => Record(db, e.DBObject, DWGItemChangeType.ctChanged);
				db.ObjectModified += (s, e) => Record(db, e.DBObject, DWGItemChangeType.ctChanged);
				db.ObjectErased += (s, e) => Record(db, e.DBObject, e.Erased ? DWGItemChangeType.ctDeleted : DWGItemChangeType.ctRestored);
			}
		}

		/// <summary>
		/// The drawing's objects (entities) and the records the program keeps its projects in;
		/// dictionaries and tables are no items of the scene.
		/// </summary>
		private static void Record(Database db, DBObject obj, DWGItemChangeType type)
		{
			if (!(obj is Entity) && !(obj is Xrecord))
				return;
			_Changes[db][ToEname(obj.ObjectId)] = type;
		}

		private Editor Editor => _Doc.Editor;

		public static Ename ToEname(ObjectId id) => new Ename(id);

		public static ObjectId ToObjectId(Ename e) => e == null ? ObjectId.Null : e.ToObjectId();

		public static ObjectId[] ToObjectIds(IEnumerable<Ename> enames) => enames == null ? new ObjectId[0] : enames.Select(ToObjectId).ToArray();

		/// <summary>
		/// Runs a command of the program in the active document, its parameters after its name.
		/// </summary>
		public static void ExecuteCommandStatic(string command, string parms = null)
		{
			var doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
			if (doc != null)
				doc.SendStringToExecute(CommandString(command, parms), true, false, false);
		}

		private static string CommandString(string command, string parms)
		{
			return string.IsNullOrEmpty(parms) ? command + "\n" : command + " " + parms + "\n";
		}

		private static Scene3DErrorCode ToErrorCode(PromptStatus status)
		{
			switch (status)
			{
				case PromptStatus.OK:
					return Scene3DErrorCode.NoError;
				case PromptStatus.Cancel:
					return Scene3DErrorCode.UserBreak;
				case PromptStatus.Keyword:
				case PromptStatus.None:
					return Scene3DErrorCode.NextCommand;
				default:
					return Scene3DErrorCode.Unknown;
			}
		}

		public Cpl_Net.Point3d SelectPoint(string promptText, Action helpAction, out Scene3DErrorCode e, Cpl_Net.Point3d defaultValue = null)
		{
			var opts = new PromptPointOptions(promptText ?? string.Empty);
			if (defaultValue != null)
			{
				opts.AllowNone = true;
				opts.UseBasePoint = false;
			}
			var res = Editor.GetPoint(opts);
			if (res.Status == PromptStatus.None && defaultValue != null)
			{
				e = Scene3DErrorCode.NoError;
				return new Cpl_Net.Point3d(defaultValue);
			}
			e = ToErrorCode(res.Status);
			return e == Scene3DErrorCode.NoError ? new Cpl_Net.Point3d(res.Value.X, res.Value.Y, res.Value.Z) : null;
		}

		public Cpl_Net.Vector3d SelectDirection(Cpl_Net.Point3d basePoint, string promptText, Action helpAction, out Scene3DErrorCode e)
		{
			var opts = new PromptPointOptions(promptText ?? string.Empty);
			if (basePoint != null)
			{
				opts.UseBasePoint = true;
				opts.BasePoint = new Autodesk.AutoCAD.Geometry.Point3d(basePoint.x, basePoint.y, basePoint.z);
			}
			var res = Editor.GetPoint(opts);
			e = ToErrorCode(res.Status);
			if (e != Scene3DErrorCode.NoError)
				return null;
			var b = basePoint ?? new Cpl_Net.Point3d();
			return new Cpl_Net.Vector3d(res.Value.X - b.x, res.Value.Y - b.y, res.Value.Z - b.z);
		}

		public double SelectDistance(string PromptText, out Scene3DErrorCode e)
		{
			var res = Editor.GetDistance(new PromptDistanceOptions(PromptText ?? string.Empty));
			e = ToErrorCode(res.Status);
			return res.Value;
		}

		public double SelectDistance(string PromptText, double DefaultValue, string HelpID, out Scene3DErrorCode e)
		{
			var opts = new PromptDistanceOptions(PromptText ?? string.Empty) { DefaultValue = DefaultValue, UseDefaultValue = true };
			var res = Editor.GetDistance(opts);
			e = ToErrorCode(res.Status);
			return res.Status == PromptStatus.OK ? res.Value : DefaultValue;
		}

		public Ename SelectEntity(string PromptText, Action HelpAction, out Scene3DErrorCode e)
		{
			var res = Editor.GetEntity(new PromptEntityOptions(PromptText ?? string.Empty));
			e = ToErrorCode(res.Status);
			return e == Scene3DErrorCode.NoError ? ToEname(res.ObjectId) : null;
		}

		/// <summary>
		/// The object types each filter lets through, as the entities' data names them.
		/// </summary>
		private static readonly Dictionary<SelectionFilterType, string[]> _FilterTypes = new Dictionary<SelectionFilterType, string[]>
		{
			{ SelectionFilterType.PBDefault, new[] { "BAR", "PANEL", "MERGEDAREA", "PBMERGEDAREA" } },
			{ SelectionFilterType.PBBar, new[] { "BAR" } },
			{ SelectionFilterType.PBPanel, new[] { "PANEL", "MERGEDAREA", "PBMERGEDAREA" } },
			{ SelectionFilterType.BarEdit, new[] { "BAR", "BGR", "PBMERGEDAREA" } },
			{ SelectionFilterType.BarEditContour, new[] { "BAR" } },
			{ SelectionFilterType.BgrEdit, new[] { "BGR" } },
			{ SelectionFilterType.ContourTypes, new[] { "BAR", "PANEL", "BGR" } },
			{ SelectionFilterType.BlkFilter, new[] { "BLK" } },
			{ SelectionFilterType.Group, new[] { "BUILD" } },
		};

		private static string ObjType(Ename e)
		{
			var dta = DtaFilePointer.open(DtaType.EXT, DtaFilePointer.kRead, e);
			var data = dta?.get();
			DtaFilePointer.close(ref dta);
			var type = "";
			if (data != null && !data.get(new DataKey("", "TYPE"), ref type))
				data.get("TYPE", ref type);
			return type ?? "";
		}

		public ICollection<Ename> SelectEntities(string PromptText, Action HelpAction, out Scene3DErrorCode e, SelectionFilterType selectionFilterType = SelectionFilterType.None, ICollection<Ename> excludedEntities = null, bool singlePick = false)
		{
			var opts = new PromptSelectionOptions { SingleOnly = singlePick };
			if (!string.IsNullOrEmpty(PromptText))
				opts.MessageForAdding = PromptText;
			var res = Editor.GetSelection(opts);
			e = ToErrorCode(res.Status);
			var result = new List<Ename>();
			if (e != Scene3DErrorCode.NoError)
				return result;
			string[] types;
			_FilterTypes.TryGetValue(selectionFilterType, out types);
			foreach (var id in res.Value.GetObjectIds())
			{
				var en = ToEname(id);
				if (excludedEntities != null && excludedEntities.Contains(en))
					continue;
				if (types != null && !types.Contains(ObjType(en)))
					continue;
				if (!result.Contains(en))
					result.Add(en);
			}
			return result;
		}

		public void SelectEntities(ICollection<Ename> enames)
		{
			Editor.SetImpliedSelection(ToObjectIds(enames));
		}

		public ReadOnlyCollection<Ename> GetEntities()
		{
			var res = Editor.SelectAll();
			var ids = res.Status == PromptStatus.OK ? res.Value.GetObjectIds() : new ObjectId[0];
			return new ReadOnlyCollection<Ename>(ids.Select(ToEname).ToList());
		}

		/// <summary>
		/// The host shows no view here to zoom; the objects are selected when asked.
		/// </summary>
		public void NavigateTo(ICollection<Ename> enames, bool WithSelection)
		{
			if (WithSelection)
				SelectEntities(enames);
		}

		public bool StartTransaction(bool WithLock = false)
		{
			if (_Doc == null)
				return false;
			_Locks.Push(WithLock ? _Doc.LockDocument() : null);
			_Transactions.Push(_Doc.TransactionManager.StartTransaction());
			return true;
		}

		public void EndLastTransaction()
		{
			if (_Transactions.Count == 0)
				return;
			var t = _Transactions.Pop();
			t.Commit();
			t.Dispose();
			_Locks.Pop()?.Dispose();
		}

		public bool LockDocument()
		{
			if (_Doc == null)
				return false;
			if (_DocLock == null)
				_DocLock = _Doc.LockDocument();
			return true;
		}

		public void UnlockDocument()
		{
			_DocLock?.Dispose();
			_DocLock = null;
		}

		public void DisplayMessage(string message)
		{
			Editor.WriteMessage(message);
		}

		public IProgressBar GetProgressBar()
		{
			return new ACADProgressBar();
		}

		/// <summary>
		/// A top view of the objects' extents, fitted into the image on the background colour.
		/// </summary>
		public Bitmap GetSnapshot(ICollection<Ename> e, Size size, ViewType vType, System.Drawing.Color backgroundColor, bool keepTransaction = false)
		{
			var bmp = new Bitmap(Math.Max(1, size.Width), Math.Max(1, size.Height));
			using (var g = Graphics.FromImage(bmp))
			using (var t = _Doc.TransactionManager.StartTransaction())
			{
				g.Clear(backgroundColor);
				var boxes = new List<Extents3d>();
				foreach (var id in ToObjectIds(e))
				{
					if (id.IsNull || id.IsErased)
						continue;
					var ent = t.GetObject(id, OpenMode.ForRead) as Entity;
					if (ent == null)
						continue;
					try { boxes.Add(ent.GeometricExtents); }
					catch (Autodesk.AutoCAD.Runtime.Exception) { }
				}
				if (boxes.Count > 0)
				{
					double minX = boxes.Min(b => b.MinPoint.X), minY = boxes.Min(b => b.MinPoint.Y);
					double maxX = boxes.Max(b => b.MaxPoint.X), maxY = boxes.Max(b => b.MaxPoint.Y);
					double scale = Math.Min((bmp.Width - 2) / Math.Max(maxX - minX, 1e-9), (bmp.Height - 2) / Math.Max(maxY - minY, 1e-9));
					var pen = backgroundColor.GetBrightness() > 0.5f ? Pens.Black : Pens.White;
					foreach (var b in boxes)
					{
						float x = (float)(1 + (b.MinPoint.X - minX) * scale);
						float y = (float)(bmp.Height - 1 - (b.MaxPoint.Y - minY) * scale);
						g.DrawRectangle(pen, x, y, (float)((b.MaxPoint.X - b.MinPoint.X) * scale), (float)((b.MaxPoint.Y - b.MinPoint.Y) * scale));
					}
				}
				t.Commit();
			}
			return bmp;
		}

		/// <summary>
		/// Adds the objects of the dictionary at the path to the list and gives the list back.
		/// </summary>
		public ICollection<Ename> ReadDictList(string Path, ICollection<Ename> Res)
		{
			foreach (var e in Main.objDictDir(Path))
				Res.Add(e);
			return Res;
		}

		/// <summary>
		/// The changes since the last clearing, or null when there were none.
		/// </summary>
		public IDictionary<Ename, DWGItemChangeType> GetSynchronizationData()
		{
			Dictionary<Ename, DWGItemChangeType> changes;
			if (_Doc == null || !_Changes.TryGetValue(_Doc.Database, out changes) || changes.Count == 0)
				return null;
			return new Dictionary<Ename, DWGItemChangeType>(changes);
		}

		public void ClearSynchronizationData()
		{
			Dictionary<Ename, DWGItemChangeType> changes;
			if (_Doc != null && _Changes.TryGetValue(_Doc.Database, out changes))
				changes.Clear();
		}

		public void SendStringToExecute(string command)
		{
			_Doc.SendStringToExecute(command, true, false, false);
		}

		public void ExecuteCommand(string command, string parms = null)
		{
			SendStringToExecute(CommandString(command, parms));
		}

		/// <summary>
		/// The host runs everything on its one thread: the action runs now.
		/// </summary>
		public Task ExecuteAsync(Action action)
		{
			action?.Invoke();
			return Task.FromResult(0);
		}

		/// <summary>
		/// The views of model space cannot be locked, and the host's drawings have no layout
		/// viewports that could be.
		/// </summary>
		public bool LockedView => false;

		/// <summary>
		/// There is no window to bring to the front here.
		/// </summary>
		public void Focus()
		{
		}

		/// <summary>
		/// Busy while a command runs in the document.
		/// </summary>
		public bool IsBusy()
		{
			return !string.IsNullOrEmpty(_Doc?.CommandInProgress);
		}
	}
}
