/*
 * Presents the configured object library of one type as a tree addressed by path strings, and
 * keeps a copy of the library's configuration subtree in LibData. Both Init overloads are needed
 * before editing: Init(libType) builds the tree, LibData and the reference maps, and
 * Init(FileInfo) supplies the file that SetActive compares against. The editing methods call
 * SetActive first and then mostly write each change twice: to the global configuration through the
 * full path, and to LibData through the same path without its first two elements. Node arguments
 * are paths that GetInternalId turns into tree ids, while most leaf arguments are used as ids
 * directly.
 */
using NetBase.Model.Libs;
using Cpl_Net;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace RalvoNor.Model.Libs
{
	internal class LibTreeExt : ITree<string, string>
	{
		private string _TypeFilter;
		internal DataItem LibData { get; private set; }
		private LibTree Tree { get; set; }

		private DataKey _LibRootKey;
		private DataKey _LibFileKey;
		private FileInfo _LibFile;

		public void Init (string libType)
		{
			_TypeFilter = libType;
			// _LibRootKey addresses the library's whole configuration subtree, and _LibFileKey
			// addresses the LBR entry that SetActive compares with the library file path.
			_LibRootKey = new DataKey (new[] { "*OBJ_LIB*", _TypeFilter });
			_LibFileKey = new DataKey (new[] { "*OBJ_LIB*", _TypeFilter, "LBR" });

			Tree = new LibTree ();
			Tree.Init (_TypeFilter, true);

			// The maps are built before LibData is read. BuildXRefMap clears its temporary XREF
			// entry, which lies inside the root key, so LibData does not pick it up. A missing
			// root yields an empty DataItem.
			var mapRoot = BuildXRefMap (Tree, _TypeFilter);
			LibData = Main.cfgGet (_LibRootKey) ?? new DataItem ();
			_LibXRefMap = LObjTreeExt.CreateXRefMap<string> (mapRoot);
			_LibRefMap = LObjTreeExt.CreateRefMap<string> (mapRoot);
		}

		public void Init (FileInfo libFile)
		{
			_LibFile = libFile;
		}

		/// <summary>
		/// Gets the cross-reference data by letting LibTree.LibMapAdd write every leaf into the
		/// XREF configuration key, reading the result and clearing the key again. Clearing the key
		/// first keeps entries from an earlier run out of the result. A null result becomes empty
		/// maps in CreateXRefMap and CreateRefMap.
		/// </summary>
		private static DataItem BuildXRefMap (LibTree libTree, string type)
		{
			var key = new DataKey (new[] { "*OBJ_LIB*", type, "XREF" });
			Main.cfgSet (key, null);
			var leaves = GetLeaves (libTree);
			foreach (var leaf in leaves) {
				LibTree.LibMapAdd (type, leaf);
			}

			var di = Main.cfgGet (key);
			Main.cfgSet (key, null);

			return di;
		}

		/// <summary>
		/// Collects the root leaves plus the leaves of every node at any depth, and Union drops
		/// duplicates.
		/// </summary>
		private static List<string> GetLeaves (LibTree tree)
		{
			IEnumerable<IEnumerable<string>> GetAll (LibTree t, string n)
			{
				yield return t.Leaves (n);
				foreach (var nn in t.Nodes (n)) {
					foreach (var sub in GetAll (t, nn)) {
						yield return sub;
					}
				}
			}

			IEnumerable<string> leaves = tree.Leaves ();
			foreach (var n in tree.Nodes ()) {
				// Aggregate needs no seed here, because GetAll always yields at least the node's
				// own leaf list first.
				leaves = leaves.Union (GetAll (tree, n)
					.Aggregate ((first, second) => first.Union (second)));
			}

			return leaves.ToList ();
		}

		#region ITree

		public string[] Leaves (string node)
		{
			var nodeId = GetInternalId (node);
			return Tree.Leaves (nodeId);
		}

		public string[] Nodes ()
		{
			var nodes = Tree.Nodes ();
			return nodes.Select ((n) => ExtractPath (n)).ToArray ();
		}

		public string[] Nodes (string node)
		{
			var nodeId = GetInternalId (node);
			var nodes = Tree.Nodes (nodeId);
			return nodes.Select ((n) => ExtractPath (n)).ToArray ();
		}

		/// <summary>
		/// Keeps the text after the last '@', so "LIB@T@A\B" becomes "A\B". This undoes
		/// GetInternalId when the path itself holds no '@'. A string without any '@' is returned
		/// whole.
		/// </summary>
		private static string ExtractPath (string node)
		{
			var key = node.LastIndexOf ('@');
			return node.Substring (key + 1);
		}

		private Dictionary<string, HashSet<string>> _LibXRefMap;

		public IReadOnlyDictionary<string, HashSet<string>> GetXRefMap () => _LibXRefMap;

		private Dictionary<string, HashSet<string>> _LibRefMap;

		public IReadOnlyDictionary<string, HashSet<string>> GetRefMap () => _LibRefMap;

		public string NodeText (string node)
		{
			var nodeId = GetInternalId (node);
			string[] path = GetNodePath (nodeId);
			var name = path.Last ();
			return Main.strLibName (name);
		}

		public string LeafText (string leaf) => Tree.ItemText (leaf);

		public LibMetaData GetLeafMetaData (string leaf)
		{
			var path = GetLeafPath (leaf);
			return GetMetaData (path);
		}

		public LibMetaData GetNodeMetaData (string node)
		{
			var nodeId = GetInternalId (node);
			var path = GetNodePath (nodeId);
			var ret = GetMetaData (path);

			// A node whose path comes back empty keeps the stored NAME instead of one derived from
			// the path.
			if (path.Length != 0) {
				ret.Name = Main.strLibName (path.Last ());
			}

			return ret;
		}

		private string[] GetLeafPath (string leaf)
		{
			var path = new string[0];
			Main.libPath (leaf, ref path, true);
			return path;
		}

		private string[] GetNodePath (string node)
		{
			var path = new string[0];
			Main.libPath (node, ref path, false);
			return path;
		}

		/// <summary>
		/// Unless forceOverride is set, nothing is written when the LBR entry already names this
		/// library file. Otherwise LibData is written over the library's configuration root, so the
		/// global configuration holds this library before an edit. _LibFile must have been set by
		/// Init(FileInfo) for the comparison.
		/// </summary>
		internal void SetActive (bool forceOverride = false)
		{
			if (!forceOverride) {
				var actiFile = string.Empty;
				Main.cfgGet (_LibFileKey, ref actiFile);
				var isActive = actiFile == _LibFile.FullName;
				if (isActive) return;
			}

			Main.cfgSet (new[] { "*OBJ_LIB*", _TypeFilter }, LibData);
		}

		public void Refresh ()
		{
			// SetActive runs first, so the configuration holds this library's LibData before the
			// remaining steps repeat Init(libType).
			SetActive ();

			Tree = new LibTree ();
			Tree.Init (_TypeFilter, true);

			var mapRoot = BuildXRefMap (Tree, _TypeFilter);
			LibData = Main.cfgGet (_LibRootKey) ?? new DataItem ();
			_LibXRefMap = LObjTreeExt.CreateXRefMap<string> (mapRoot);
			_LibRefMap = LObjTreeExt.CreateRefMap<string> (mapRoot);
		}

		internal static LibMetaData GetMetaData (string[] objPath)
		{
			using (var fp = DtaFilePointer.open (DtaType.CFG, DtaFilePointer.kReadWrite, objPath)) {
				return GetMetaData (fp);
			}
		}

		internal static LibMetaData GetMetaData (DtaFilePointer fp)
		{
			var tpy = string.Empty;
			fp.get (new[] { "", "TYPE" }, ref tpy);

			var type = LibraryHelper.ToLibraryType (tpy);
			LibraryObjectType objectType;
			// Manholes and cabinets take their object type from GEN/TYPE. Leader lines take it
			// from GEN/SUBTYPE, falling back to GEN/TYPE when that get returns false. All other
			// types take it from the top-level TYPE itself.
			if (type == LibraryType.MANHOLE || type == LibraryType.CABINET) {
				var cabTpy = string.Empty;
				fp.get (new[] { "GEN", "TYPE" }, ref cabTpy);
				objectType = LibraryHelper.ToObjectType (cabTpy);
			} else if (type == LibraryType.LEADERLINE) {
				var tpyT = string.Empty;
				if (!fp.get (new[] { "GEN", "SUBTYPE" }, ref tpyT)) {
					fp.get (new[] { "GEN", "TYPE" }, ref tpyT);
				}
				objectType = LibraryHelper.LeaderSubTypeToObjectType (tpyT);
			} else {
				objectType = LibraryHelper.ToObjectType (tpy);
			}

			var lbl = string.Empty;
			var num = string.Empty;
			// Unknown and editable types keep label and order in the "" group; the rest read them
			// from the GEN item, which for a HotBox sits under element 0.
			if (objectType == LibraryObjectType.UNKNOWN || LibraryHelper.IsEditable (objectType)) {
				fp.get (new[] { "", "LABEL" }, ref lbl);
				fp.get (new[] { "", "ORDER" }, ref num);
			} else {
				var genPtr = objectType == LibraryObjectType.HotBox ? fp.get (new object[] { 0, "GEN" }) : fp.get ("GEN");
				if (genPtr != null) {
					lbl = Main.objLabel (genPtr);
					genPtr.get ("ORDER", ref num);
				}
			}

			var name = string.Empty;
			fp.get (new[] { "", "NAME" }, ref name);

			DateTime crt = default;
			fp.get (new[] { "", "CREATE" }, ref crt);
			DateTime chg = default;
			fp.get (new[] { "", "CHANGE" }, ref chg);

			return new LibMetaData {
				Type = objectType,
				Label = lbl,
				Name = name,
				ItemNumber = num,
				CreationTime = crt,
				ChangedTime = chg
			};
		}

		public void RemoveLeaf (string sourceId)
		{
			SetActive ();

			// The leaf id is passed to the tree as given, while GetPath without complete yields
			// the LibData-relative path whose entry is cleared.
			Tree.Remove (sourceId);
			var path = GetPath (sourceId, true);
			LibData.set (path, null);
		}

		public void RemoveNode (string sourceId)
		{
			SetActive ();

			var nodeId = GetInternalId (sourceId);

			Tree.Remove (nodeId);
			var path = GetPath (nodeId, false);
			LibData.set (path, null);
		}

		public string RenameLeaf (string oldLeafId, string newName)
		{
			SetActive ();

			// The full path is read before any change, because it locates the global entry and
			// later supplies the return value.
			var path = GetPath (oldLeafId, true, true);
			var oldKey = new DataKey (path);
			// wenn USER der Quelle
			if (Main.CfgHasItem (oldKey)) {
				// NAME is written before the key is renamed, since keyN is still built on the old
				// key.
				var keyN = path.Append (string.Empty).Append ("NAME").ToArray ();
				Main.cfgSet (keyN, newName);

				var tpy = _TypeFilter;
				Main.CfgSetKey (oldKey, Main.strLib (tpy, newName));
			}

			var newPath = GetPath (oldLeafId, true);
			var newKey = new DataKey (newPath);
			if (LibData.HasItem (newKey)) {
				var keyN = newPath.Append (string.Empty).Append ("NAME").ToArray ();
				LibData.set (keyN, newName);

				var tpy = _TypeFilter;
				LibData.SetKey (newKey, Main.strLib (tpy, newName));
			}

			// The last element becomes the new label, and dropping the first three elements gives
			// the path that libRef turns into the leaf's new id.
			path [path.Length - 1] = Main.strLib (_TypeFilter, newName);
			var pathT = path.Skip (2).ToArray ();
			return Main.libRef (_TypeFilter, pathT.Skip (1).ToArray ());
		}

		public string RenameNode (string oldNodeId, string newName)
		{
			SetActive ();

			var nodeId = GetInternalId (oldNodeId);

			// Folders are labelled with the FOLDER type and, unlike leaves, get no NAME entry
			// here.
			var tpy = "FOLDER";
			var name = Main.strLib (tpy, newName);

			var path = GetPath (nodeId, false, true);
			var oldKey = new DataKey (path);
			// wenn USER der Quelle
			if (Main.CfgHasItem (oldKey)) {
				Main.CfgSetKey (oldKey, name);
			}

			var pathN = GetPath (nodeId, false);
			var newKey = new DataKey (pathN);
			if (LibData.HasItem (newKey)) {
				LibData.SetKey (newKey, name);
			}

			var newPath = pathN.ToArray ();
			newPath [newPath.Length - 1] = name;
			var result = Main.libRef (_TypeFilter, newPath.Skip (1).ToArray ());
			// The result is cut to the text after its last '@', which is the same path form
			// callers pass as node arguments.
			var atIndex = result.LastIndexOf ('@');
			return result.Substring (atIndex + 1);
		}

		private string GetInternalId (string path) => "LIB@" + _TypeFilter + "@" + path;

		/// <summary>
		/// With complete=true, libPath's result is returned unchanged. Otherwise the first two
		/// elements are dropped, giving the form used with LibData; for example, a path of four
		/// elements becomes its last two.
		/// </summary>
		internal static string[] GetPath (string sourceId, bool isLeaf, bool complete = false)
		{
			var path = new string[0];
			Main.libPath (sourceId, ref path, isLeaf);

			if (complete) return path;

			return path.Skip (2).ToArray ();
		}
		#endregion

		internal string MoveLeaf (string defId, string targetPath, string newName)
		{
			SetActive ();

			// The target id is built from targetPath and newName joined by a backslash, the path
			// form that GetInternalId expects.
			var targetId = GetInternalId (targetPath + "\\" + newName);
			var path = GetPath (defId, true, true);
			var pathTarget = GetPath (targetId, true, true);

			// The method copies, renames and then clears the source, in both the global
			// configuration and LibData; clearing first would lose the data being moved.
			Main.cfgSet (pathTarget, Main.cfgGet (path));
			Main.cfgSet (pathTarget.Append (string.Empty).Append ("NAME").ToArray (), newName);
			Main.cfgSet (path, null);

			var dataPath = GetPath (defId, true);
			var dataTargetPath = GetPath (targetId, true);
			LibData.set (dataTargetPath, LibData.get (dataPath));
			LibData.set (dataTargetPath.Append (string.Empty).Append ("NAME").ToArray (), newName);
			LibData.set (dataPath, null);

			var refPath = dataTargetPath.Skip (1).ToArray ();
			return Main.libRef (_TypeFilter, refPath);
		}

		internal string MoveNode (string oldPath, string targetPath, string newName)
		{
			SetActive ();

			// A blank targetPath moves the node to the root, so the new path is just newName.
			var fullPath = string.IsNullOrWhiteSpace (targetPath) ? newName : targetPath + "\\" + newName;

			var defId = GetInternalId (oldPath);
			var targetId = GetInternalId (fullPath);
			var path = GetPath (defId, false, true);
			var pathTarget = GetPath (targetId, false, true);

			Main.cfgSet (pathTarget, Main.cfgGet (path));
			Main.cfgSet (path, null);

			var dataPath = GetPath (defId, false);
			var dataTargetPath = GetPath (targetId, false);
			LibData.set (dataTargetPath, LibData.get (dataPath));
			LibData.set (dataPath, null);

			return fullPath;
		}

		internal void ImportDefinition (string definitionPath, DataItem definitionData)
		{
			// A null definition returns before SetActive, so nothing is written at all.
			if (definitionData == null) return;

			var defId = GetInternalId (definitionPath);

			// Like the other mutating methods, this one calls SetActive first.
			SetActive ();
			var path = GetPath (defId, true, true);
			var dataPath = GetPath (defId, true);
			Main.cfgSet (path, definitionData);
			LibData.set (dataPath, definitionData);
		}

		internal void CreateFolder (string nodePath, DataItem folderData)
		{
			SetActive ();

			var nodeId = GetInternalId (nodePath);

			// The trailing empty element addresses the node's "" group, which holds LABEL, NAME
			// and the other entries GetMetaData reads.
			var pathO = GetPath (nodeId, false, true)
				.Append (string.Empty).ToArray ();
			Main.cfgSet (pathO, folderData);

			var dataPath = pathO.Skip (2).ToArray ();
			LibData.set (dataPath, folderData);
		}

		internal string Copy (string sourceLeafId, string targetPath, string newName)
		{
			// A blank targetPath is refused with InvalidOperationException, unlike MoveNode and
			// CopyNode, which treat it as the root.
			if (string.IsNullOrWhiteSpace (targetPath))
				throw new InvalidOperationException ("Cannot copy to root");

			SetActive ();

			var targetId = GetInternalId (targetPath + "\\" + newName);
			var path = GetPath (sourceLeafId, true, true);
			var pathT = GetPath (targetId, true, true);
			var dataTargetPath = GetPath (targetId, true);

			var sData = Main.cfgGet (path);
			// NAME and a UTC creation time are set on the read item before it goes to both stores.
			// The method returns the internal LIB@ id, not a libRef.
			sData.set (new[] { "", "NAME" }, newName);
			sData.set (new[] { "", "CREATE" }, DateTime.UtcNow);
			Main.cfgSet (pathT, sData);
			LibData.set (dataTargetPath, sData);

			return targetId;
		}

		internal void UpdateLeafDescription (string leafId, string newDescription)
		{
			UpdateDescription (leafId, newDescription, true);
		}

		internal void UpdateNodeDescription (string nodePath, string newDescription)
		{
			var nodeId = GetInternalId (nodePath);
			UpdateDescription (nodeId, newDescription, false);
		}

		private void UpdateDescription (string internalId, string newDescription, bool isLeaf)
		{
			SetActive ();

			// The description is written as LABEL in the item's "" group, and skipping two
			// elements gives the matching LibData path.
			var nodePathT = GetPath (internalId, isLeaf, true)
				.Append (string.Empty)
				.Append ("LABEL")
				.ToArray ();

			var nodePathTT = nodePathT.Skip (2).ToArray ();

			Main.cfgSet (nodePathT, newDescription);
			LibData.set (nodePathTT, newDescription);
		}

		internal string CopyNode (string sourcePath, string targetPath, string newName)
		{
			SetActive ();

			targetPath = string.IsNullOrWhiteSpace (targetPath) 
				? newName : targetPath + "\\" + newName;

			var targetNodeId = GetInternalId (targetPath);

			var sourceNodeId = GetInternalId (sourcePath);
			var pathsO = GetPath (sourceNodeId, false);
			var pathsT = GetPath (targetNodeId, false);
			var pathTT = GetPath (targetNodeId, false, true);

			// The source is read from LibData rather than the global configuration and then
			// written to both stores; the return value is the internal id of the new node.
			var sData = LibData.get (pathsO);
			Main.cfgSet (pathTT, sData);
			LibData.set (pathsT, sData);

			return targetNodeId;
		}
	}
}
