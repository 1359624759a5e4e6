/*
 * Wraps a LobjTree for one library type and adds two cross-reference maps built from the record
 * found under the keys CPL_LOBJ and XREF. Init must run before the tree or the maps are used, and
 * Refresh repeats it with a fresh tree. CreateXRefMap keeps each stored source with its set of
 * targets, CreateRefMap inverts the same data into target-to-sources sets, and LibTreeExt reuses
 * both for string ids. Tree queries, removal and renaming go straight to Tree, metadata is read
 * through LibTreeExt.GetMetaData, and the copy methods create a new record under a target node and
 * copy the source record's content into it.
 */
using Cpl_Net;
using System;
using System.Linq;
using System.Collections.Generic;
using NetBase.Model.Libs;

namespace RalvoNor.Model.Libs
{
	internal class LObjTreeExt : ITree<Ename, Ename>
	{
		private Dictionary<Ename, HashSet<Ename>> _LibXRefMap;
		private Dictionary<Ename, HashSet<Ename>> _LibRefMap;
		private string _LibType;

		internal LobjTree Tree { get; private set; } = new LobjTree ();

		public void Init (string libType)
		{
			_LibType = libType;

			Tree.Init (libType, true);

			var keys = new[] { "CPL_LOBJ", "XREF" };
			Ename id = null;
			Main.dictXRec (ref id, keys);

			// When no id comes back, xRefData stays null and both maps are created empty, so the
			// map getters return empty maps rather than null after Init.
			DataItem xRefData = null;
			if (!Ename.isNullOrEmpty (id)) {
				using (var fp = DtaFilePointer.open (DtaType.OBJ, DtaFilePointer.kReadWrite, id)) {
					xRefData = fp.get (null);
				}
			}

			_LibXRefMap = CreateXRefMap<Ename> (xRefData);
			_LibRefMap = CreateRefMap<Ename> (xRefData);
		}

		/// <summary>
		/// Builds source -&gt; targets. Example: stored A:{B,C} and D:{} gives {A:{B,C}}, and D is
		/// left out because it has no targets. Only string and Ename are supported; any other T
		/// throws NotSupportedException, but only when a key of that type exists, because the check
		/// sits inside the loop.
		/// </summary>
		internal static Dictionary<T, HashSet<T>> CreateXRefMap<T> (DataItem xRefData)
		{
			var ret = new Dictionary<T, HashSet<T>> ();
			if (xRefData == null) return ret;

			// iterate over all src labels
			object[] keys = new object[] { };
			xRefData.getKeyList (ref keys);
			// Keys that are not of type T are passed over silently by OfType.
			foreach (var key in keys.OfType<T> ()) {
				// get all target labels of current source
				T[] labels;
				if (typeof (T) == typeof (string)) {
					var value = new string[] { };
					xRefData.get (key, ref value);
					labels = value as T[];
				} else if (typeof (T) == typeof (Ename)) {
					var value = new Ename[] { };
					xRefData.get (key, ref value);
					labels = value as T[];
				} else {
					throw new NotSupportedException ();
				}

				if (labels == null || labels.Length == 0) continue;

				ret.Add (key, new HashSet<T> (labels));
			}

			return ret;
		}

		/// <summary>
		/// Inverts the stored data into target -&gt; sources. Example: A:{B,C} and D:{B} gives
		/// B:{A,D} and C:{A}; a target listed twice under one source ends up once, because the sets
		/// drop duplicates.
		/// </summary>
		internal static Dictionary<T, HashSet<T>> CreateRefMap<T> (DataItem xRefData)
		{
			var ret = new Dictionary<T, HashSet<T>> ();
			if (xRefData == null) return ret;

			// iterate over all src labels
			object[] keys = new object[] { };
			xRefData.getKeyList (ref keys);
			foreach (var key in keys.OfType<T> ()) {
				// get all target labels of current source
				T[] labels;
				if (typeof (T) == typeof (string)) {
					var value = new string[] { };
					xRefData.get (key, ref value);
					labels = value as T[];
				} else if (typeof (T) == typeof (Ename)) {
					var value = new Ename[] { };
					xRefData.get (key, ref value);
					labels = value as T[];
				} else {
					throw new NotSupportedException ();
				}

				// As in CreateXRefMap, a key without stored targets is skipped.
				if (labels == null) continue;
				foreach (var label in labels) {
					if (!ret.TryGetValue (label, out var set)) {
						set = new HashSet<T> ();
						ret.Add (label, set);
					}

					set.Add (key);
				}
			}

			return ret;
		}

		public Ename[] Leaves (Ename node) => Tree.Leaves (node);

		public Ename[] Nodes () => Tree.Nodes ();

		public Ename[] Nodes (Ename node) => Tree.Nodes (node);

		public IReadOnlyDictionary<Ename, HashSet<Ename>> GetXRefMap () => _LibXRefMap;

		public IReadOnlyDictionary<Ename, HashSet<Ename>> GetRefMap () => _LibRefMap;

		public string NodeText (Ename node) => Tree.ItemText (node);

		public LibMetaData GetLeafMetaData (Ename leaf)
		{
			return GetMetaData (leaf, DtaType.OBJ);
		}

		public LibMetaData GetNodeMetaData (Ename node)
		{
			var ret = GetMetaData (node, DtaType.DICT);
			// The NAME read from the stored record is replaced by the name the tree holds for the
			// node.
			ret.Name = Tree.Name (node);
			return ret;
		}

		public LibMetaData GetMetaData (Ename id, DtaType dtaType)
		{
			using (var fp = DtaFilePointer.open (dtaType, DtaFilePointer.kReadWrite, id)) {
				return LibTreeExt.GetMetaData (fp);
			}
		}

		public void Refresh ()
		{
			// A new tree is assigned first, so Init fills an empty one and rebuilds both maps from
			// the stored record.
			Tree = new LobjTree ();
			Init (_LibType);
		}

		public void RemoveLeaf (Ename sourceId)
		{
			if (Tree.Remove (sourceId, false)) {
			}
		}

		public void RemoveNode (Ename sourceId) => Tree.Remove (sourceId, false);

		public Ename RenameLeaf (Ename oldLeafId, string newName)
		{
			Tree.Rename (oldLeafId, newName);
			// Renaming keeps the id, so the old id is returned as the handle to the renamed leaf.
			return oldLeafId;
		}

		public Ename RenameNode (Ename oldNodeId, string newName)
		{
			Tree.Rename (oldNodeId, newName);
			return oldNodeId;
		}

		/// <summary>
		/// Kopiert das Objekt aus dem Standardbereich bzw vorhandene und fügt es in die Library unter dem targetNode ein
		/// </summary>
		internal Ename CopyLeaf (Ename sourceLeafId, Ename targetNodeId, string name)
		{
			string[] node = null;
			if (!Main.objDictPath (targetNodeId, ref node)) return null;

			// The new record's key path is the target node's path without its first element,
			// followed by a label made from the library type and the name; a target without a
			// path, or a failed record lookup, returns null.
			var lbl = Main.strLib (_LibType, name);
			var keys = node.Skip (1).Append (lbl).ToArray ();

			Ename id = null;
			Main.dictXRec (ref id, keys, true);

			if (Ename.isNullOrEmpty (id)) return null;

			using (var fp = DtaFilePointer.open (DtaType.OBJ, DtaFilePointer.kRead, sourceLeafId)) {
				using (var fpL = DtaFilePointer.open (DtaType.OBJ, DtaFilePointer.kReadWrite, id)) {
					// The whole source record is copied first and NAME is written afterwards, so
					// the source's NAME cannot overwrite the new name.
					fpL.set (null, fp.get (null));
					fpL.set (new[] { "", "NAME" }, name);
				}
			}

			Main.lobjMapAdd (id);

			return id;
		}

		internal static Ename CopyNode (Ename sourceNodeId, Ename targetNodeId, string name)
		{
			var lbl = Main.strLib ("FOLDER", name);

			// An empty target id places the new folder at root under CPL_OBJ; otherwise it goes
			// under the target node's path without its first element, as in CopyLeaf.
			string[] targetPath;
			if (Ename.isNullOrEmpty (targetNodeId)) {
				targetPath = new[] { "CPL_OBJ", lbl };
			} else {
				string[] node = null;
				if (!Main.objDictPath (targetNodeId, ref node)) return null;
				targetPath = node.Skip (1).Append (lbl).ToArray ();
			}

			var targetId = Main.dictObj (targetPath, true);
			if (Ename.isNullOrEmpty (targetId)) return null;


			using (var fp = DtaFilePointer.open (DtaType.DICT, DtaFilePointer.kRead, sourceNodeId)) {
				using (var fpL = DtaFilePointer.open (DtaType.DICT, DtaFilePointer.kReadWrite, targetId)) {
					fpL.set (null, fp.get (null));
				}
			}

			return targetId;
		}
	}
}
