/*
 * Keeps an in-memory project tree in step with a 3D drawing scene and passes tree edits,
 * selections, previews, workshop commands and exports on to that scene. The root Project in _MAIN
 * is filled by ReadProjects from the drawing's BUILD_PROJECT dictionary list.
 * SynchronizeProjectData later applies the scene's change records (changed, deleted, restored ids)
 * to that tree. Most editing overrides follow one sequence: an optional permission check through
 * _Requester, StartTransaction, the base Operations call, SynchronizeProjectData, then
 * EndLastTransaction. Host commands get their input from ids written to configuration keys with
 * Main.cfgSet before ExecuteCommand or SendStringToExecute is called.
 */
using QuavaNorSharp.Basics;
using QuavaNorSharp.ERP.Implementations;
using QuavaNorSharp.Interfaces;
using QuavaNorSharp.Models.AthProject.Interfaces;
using CanErrorCode = QuavaNorSharp.Models.AthProject.Interfaces.PBErrorStatus;
using NetBase.GdxFolder;
using ViewType = QuavaNorSharp.Interfaces.ViewType;
using Ath_Net;
using Cpl_Net;
using NetBase.VMs;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace QuavaNorSharp.Models.AthProject
{
    /// <summary>
    /// Spezialisierung eines Projektbaums für Priberenobjekte.
    /// </summary>
    public class ProjectObserver : Operations
    {
        /// <summary>
        /// Applies the scene's pending change records to the tree. Work is first gathered into
        /// sets, so each id or tree item is handled once. It is then applied in a fixed order:
        /// delete, read new projects, update existing items, bind references.
        /// </summary>
        public void SynchronizeProjectData()
        {
            // A null result means there are no change records; the tree is left as it is and
            // nothing is cleared.
            var syncDict = _acad.GetSynchronizationData();
            if (syncDict == null) return;
            var updXrefIds = new HashSet<Ename>();
            var addProjectIds = new HashSet<Ename>();
            var deleteItems = new HashSet<TreeItem>();
            var updateItems = new HashSet<TreeItem>();
            foreach (var elem in syncDict)
            {
                var type = getBuildType(elem.Key);
                // When an id is shared by several tree entries (IsIdUnique false), all entries
                // with that id are collected from the root project of the first match, so each of
                // them receives the change.
                var item = _MAIN.FindItem(elem.Key);
                IList<TreeItem> items = new List<TreeItem>();
                if (item != null)
                    if (item.IsIdUnique)
                        items.Add(item);
                    else
                        _Requester.GetRootProject(item).FindItems(elem.Key, ref items);
                switch (elem.Value)
                {
                    case DWGItemChangeType.ctChanged:
                        // An id with no tree entry is only taken up if its stored type is PROJECT
                        // (read as a new project) or XREF (queued for reference binding); any
                        // other type is ignored.
                        if (items.Count == 0)
                        {
                            if (type == _ProjectTYPE)
                                addProjectIds.Add(elem.Key);
                            else if (type == _XrefTYPE)
                                updXrefIds.Add(elem.Key);
                        }
                        else
                            updateItems.UnionWith(items);
                        break;
                    // Deletions of ids that have no tree entry are ignored.
                    case DWGItemChangeType.ctDeleted:
                        if (items.Count > 0)
                            deleteItems.UnionWith(items);
                        break;
                    // Restored ids that already have tree entries are left alone; unlike
                    // ctChanged, they are not queued for update.
                    case DWGItemChangeType.ctRestored:
                        if (items.Count == 0)
                        {
                            if (type == _ProjectTYPE)
                                addProjectIds.Add(elem.Key);
                            else if (type == _XrefTYPE)
                                updXrefIds.Add(elem.Key);
                        }
                        break;
                }
            }
            // Iterates over a snapshot because the loop body adds items to updateItems and removes
            // them from it.
            foreach (var itm in new HashSet<TreeItem>(updateItems))
            {
                // Top-level entries without a parent are not processed by this pass.
                if (itm.Parent == null) continue;
                // A changed reference refreshes its parent, and its id is queued so the binding
                // step below can look up its source again.
                if (itm.IsReference)
                {
                    updateItems.Add((TreeItem)itm.Parent);
                    updXrefIds.Add(itm.Id);
                }
                else if (itm.GetType() == typeof(Bar) ^ ReadGenType(itm.Id) == "BAR")
                {
                    updateItems.Remove(itm);
                    deleteItems.Add(itm);
                    updateItems.Add((TreeItem)itm.Parent);
                    // Each reference is moved from the update set to the delete set. A reference
                    // with a parent also queues its parent for refresh and its id for binding.
                    foreach (var o in itm.References)
                    {
                        updateItems.Remove(o);
                        deleteItems.Add(o);
                        if (o.Parent != null)
                        {
                            updateItems.Add((TreeItem)o.Parent);
                            updXrefIds.Add(o.Id);
                        }
                    }
                }
            }
            //löschen
            if (deleteItems.Count > 0) base.Remove(deleteItems, false);
            //Projekt einlesen
            foreach (var element in addProjectIds)
            {
                // New projects are read after the deletions, so entries just removed cannot
                // collide with the freshly read ones.
                ReadItem(element, _MAIN);
            }
            //Projektpunkte updaten
            foreach (var it in updateItems)
                it.Update(false);
            //Referenzen hinzufügen
            foreach (var element in updXrefIds)
            {
                // Binding runs last, after new projects are read and items updated. Only
                // references whose ReferencedItem is still null are bound. The source is looked up
                // by RefObjectId inside the reference's own root project; if none is found, the
                // reference stays unbound.
                var xref = _MAIN.FindItem(element);
                if (xref != null && xref.IsReference && xref.ReferencedItem == null)
                {
                    var src = _Requester.GetRootProject(xref);
                    if (src != null)
                    {
                        var it = src.FindItem(xref.RefObjectId);
                        if (it != null)
                            RegisterReference(it, xref);
                    }
                }
            }
            // Clearing the records stops the next call from applying the same changes again.
            _acad.ClearSynchronizationData();
        }
        /// <summary>
        /// Only direct children of the root are checked; a LogiProject nested deeper is not
        /// refreshed here.
        /// </summary>
        public void SynchronizeLogiProject()
        {
            foreach (var item in _MAIN.Items)
            {
                if (item is LogiProject logiProject)
                    logiProject.UpdateSourceAvailable();
            }
        }
        /// <summary>
        /// Reads the entity's EXT data. A SUBTYPE of "XREF" wins over TYPE: SUBTYPE "XREF" with
        /// TYPE "PROJECT" returns "XREF". Otherwise TYPE is returned. The result is "" when there
        /// is no data or no TYPE, and "" never matches _ProjectTYPE or _XrefTYPE.
        /// </summary>
        string getBuildType(Ename build)
        {
            var dta = DtaFilePointer.open(DtaType.EXT, DtaFilePointer.kRead, build);
            var data = dta.get();
            DtaFilePointer.close(ref dta);
            if (data == null) return "";
            var subtype = "";
            if (data.get(_KeySUBTYPE, ref subtype) && subtype == _XrefTYPE)
                return subtype;
            var type = "";
            data.get(_KeyTYPE, ref type);
            return type;
        }
        /// <summary>
        /// Shared by all instances; used for permission checks, root-project lookup and subtree
        /// queries.
        /// </summary>
        private static readonly IRequester _Requester = Model.Requester;
        private static readonly DataKey _KeyAppl = new DataKey("*APPL*");
        private static readonly DataKey _KeyBuildObj = new DataKey("*BUILD*", "OBJ");
        private static readonly DataKey _KeyBuildTarget = new DataKey("*BUILD*", "TARGET");
        private static readonly string _ProjectTYPE = "PROJECT";
        private static readonly string _XrefTYPE = "XREF";
        private static readonly DataKey _KeyTYPE = new DataKey("", "TYPE");
        private static readonly DataKey _KeySUBTYPE = new DataKey("", "SUBTYPE");
        /// <summary>
        /// Read in GetViewEnties as an int for most items and as a string for ESheet items.
        /// </summary>
        private static readonly DataKey _KeyVIEW = new DataKey("VIEW");
        /// <summary>
        /// The scene every command, selection, transaction and message goes through; most public
        /// members return early when it is null.
        /// </summary>
        private IScene3D _acad;
        /// <summary>
        /// Root of the project tree, created in the constructor and rebuilt in place by
        /// ReadProjects, so references to it held elsewhere stay valid.
        /// </summary>
        private Project _MAIN;

        public ProjectObserver(IScene3D acad)
        {
            _MAIN = new Project(null, true);
            _acad = acad;
        }

        ~ProjectObserver()
        {
        }

        public Project GetProject()
        {
            return _MAIN;
        }
        /// <summary>
        /// Rebuilds the whole tree from the drawing and returns the same root object.
        /// </summary>
        public Project ReadProjects()
        {
            // FastMode is switched on only for the bulk read and off again before references are
            // registered.
            _MAIN.FastMode = true;
            _MAIN.Clear();
            foreach (var id in _acad.ReadDictList("BUILD_PROJECT", new System.Collections.ObjectModel.Collection<Ename>()))
            {
                ReadItem(id, _MAIN);
            }
            _MAIN.FastMode = false;
            // References are bound once, after every project is read, so a reference can find a
            // source that sits in a project read later in the loop.
            RegisterReferences();
            // Pending change records are discarded because the tree has just been rebuilt from the
            // drawing.
            _acad.ClearSynchronizationData();
            return _MAIN;
        }
        /// <summary>
        /// Binds every reference node in the tree to its source. For example, two references with
        /// RefObjectId R form one group. R is looked up in the root project of the first of them,
        /// and if it is found, both references are registered against it.
        /// </summary>
        private void RegisterReferences()
        {
            if (_MAIN == null) return;
            var referenceDict = GetReferences(new Dictionary<Ename, ISet<TreeItem>>(), _MAIN);
            if (referenceDict == null) return;
            foreach (var element in referenceDict)
            {
                if (element.Value.Count > 0)
                {
                    // The source is looked up only in the root project of the first reference in
                    // the set. Every reference sharing that RefObjectId is bound to that one
                    // result.
                    var first = _Requester.GetRootProject(element.Value.First());
                    var source = first.FindItem(element.Key);
                    if (source != null)
                    {
                        foreach (var reference in element.Value)
                        {
                            RegisterReference(source, reference);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Asks the user to pick one entity and maps it to a tree entry. errCode becomes
        /// MissingScene, FailedSelection or NotInDatabase on the matching failure.
        /// </summary>
        public TreeItem SelectEntity(Action HelpAction, out PBErrorStatus errCode)
        {
            errCode = PBErrorStatus.Ok;
            if (_acad == null)
            {
                errCode = PBErrorStatus.MissingScene;
                return null;
            }
            var errorCode = Scene3DErrorCode.NoError;
            var sels = Main.msgGet("PB_058", "Objekt auswählen");
            var id = _acad.SelectEntity(sels, HelpAction, out errorCode);
            if (errorCode != Scene3DErrorCode.NoError)
            {
                errCode = PBErrorStatus.FailedSelection;
                return null;
            }
            // A null id without a scene error returns null while errCode stays Ok.
            if (id == null) return null;
            var elem = _MAIN.FindEntity(id) as TreeItem;
            if (elem == null)
            {
                errCode = PBErrorStatus.NotInDatabase;
                return null;
            }
            return elem;
        }

        public bool LockedView => _acad.LockedView;

        /// <summary>
        /// Walks the subtree depth first and groups reference nodes by RefObjectId in the
        /// dictionary passed in, which is also returned. It returns null only when the dictionary
        /// or node is null; nested calls ignore their return value.
        /// </summary>
        private IDictionary<Ename, ISet<TreeItem>> GetReferences(IDictionary<Ename, ISet<TreeItem>> referenceDict, TreeItem node)
        {
            if (referenceDict == null || node == null) return null;
            if (node.IsReference)
            {
                if (!referenceDict.ContainsKey(node.RefObjectId)) 
                    referenceDict.Add(node.RefObjectId, new HashSet<TreeItem>());
                // The freshly created set is replaced by TryGetValue with the stored one, so the
                // node goes into the shared set for its RefObjectId.
                ISet<TreeItem> refList = new HashSet<TreeItem>();
                referenceDict.TryGetValue(node.RefObjectId, out refList);
                refList.Add(node);
            }
            if (node.Items != null)
            {
                foreach (var element in node.Items)
                {
                    GetReferences(referenceDict, element);
                }
            }
            return referenceDict;
        }

        public bool IsBusy()
        {
            return _acad.IsBusy();
        }

        /// <summary>
        /// Collects the item's entities and hands them to the scene's navigation; a null item does
        /// nothing.
        /// </summary>
        public void NavigateTo(TreeItem Item)
        {
            if (Item != null)
            {
                ISet<Ename> ids = new HashSet<Ename>();
                _acad.NavigateTo(Item.GetEntities(ref ids, true), true);
            }
        }

        /// <summary>
        /// Lets the user select entities and creates tree items for them under target, inside one
        /// transaction. Returns the created items, or an empty set when there is no scene or the
        /// transaction does not start.
        /// </summary>
        public ISet<Item> Select_and_AddItems(Node target, Action HelpAction, SelectionFilterType selectionFilter = SelectionFilterType.PBDefault)
        {
            var errCode = Scene3DErrorCode.NoError;
            ISet<Item> addedItems = new HashSet<Item>();
            if (_acad == null || !_acad.StartTransaction(true)) return addedItems;

            VMs.AthProjectBrowserVM.LogAddItemsCall(selectionFilter);

            ISet<Ename> existingEnames = new HashSet<Ename>();
            // The entities already in the tree are passed to SelectEntities with the selection
            // filter.
            _MAIN.GetEntities(ref existingEnames, true);
            // Synchronizing first brings the tree in line with pending changes before the
            // selection is made.
            SynchronizeProjectData();
            String SelectStr = Main.msgGet("PB_088", "Objekte wählen");
            var ids = _acad.SelectEntities(SelectStr, HelpAction, out errCode, selectionFilter, existingEnames, false).ToList();
            
            // Change records gathered up to here are dropped, so the later SynchronizeProjectData
            // sees only what CreateItems and target.Add caused.
            _acad.ClearSynchronizationData();

            if (errCode == Scene3DErrorCode.NoError)
            {
                var eCount = ids.Count;
                // Work is split into at most five batches. For 12 ids, chunk = ceil(12/5) = 3,
                // giving batches at 0, 3, 6 and 9. For 3 ids, seqLen is 1 and one batch of 3 runs.
                // For 0 ids, the loop does not run.
                var seqLen = (eCount >= 5) ? 5 : 1;
                var progressBar = _acad.GetProgressBar();
                progressBar.Start(Main.msgGet("PB_054", "Objekte werden hinzugefügt"), eCount);
                var chunk = (int)Math.Ceiling((double)eCount / seqLen);
                for (var i = 0; i <= eCount - 1; i += chunk)
                {
                    // Trims the last batch to what is left. For 7 ids, chunk is 2 and the batches
                    // are 2, 2, 2 and then 1 at i = 6, so progress adds up to 7.
                    if (i + chunk > eCount - 1) chunk = eCount - i;
                    progressBar.Progress((uint)chunk);
                    var currentIds = ids.GetRange(i, chunk);
                    var itemsCreated = CreateItems(currentIds, target);
                    if (itemsCreated != null)
                        foreach (var item in itemsCreated)
                            addedItems.Add(item);
                }
                // Items are attached to target only after all batches are created, then the
                // resulting changes are synchronized.
                target.Add(addedItems);
                SynchronizeProjectData();
                progressBar.Stop();
                var count = addedItems.Count;
                _acad.DisplayMessage("\n" + count + " " + Main.msgGet("PB_045", "hinzugefügt") + "\n");
            }
            // Also reached when the selection reports an error, so a started transaction is always
            // ended.
            _acad.EndLastTransaction();
            return addedItems;
        }

        /// <summary>
        /// First tries the item's own preview with a view chosen by its type. Panel items skip this
        /// step. If no preview is produced, a scene snapshot of the entities chosen by
        /// GetViewEnties is taken, or null is returned.
        /// </summary>
        public Bitmap GetPreview(Item item, Size size, System.Drawing.Color backgroundColor = default(System.Drawing.Color))
        {
            if (item == null) return null;
            // Converts the WinForms color to an OLE value so it can be set on the library's own
            // color type.
            var ole = System.Drawing.ColorTranslator.ToOle(backgroundColor);
            var bgColor = new Cpl_Net.Color();
            bgColor.setOleColor(ole);
            if (!(item is Panel))
            {
                var visualPreviewOptions = new PreviewOptions() { BackgroundColor = bgColor, Size = size };
                if (item is Bgr)
                    visualPreviewOptions.View = GdxView.SE;
                else
                    if (item is Bar)
                    visualPreviewOptions.View = GdxView.BarViewNorm;
                else
                    visualPreviewOptions.View = GdxView.NormViewLeft;
                var preview = item.GetPreview(visualPreviewOptions);
                if (preview != null) return preview;
            }
            var viewType = ViewType.vtStandard;
            var ids = GetViewEnties(item, out viewType);
            if (ids.Count > 0)
                return _acad.GetSnapshot(ids, size, viewType, backgroundColor, false);
            return null;
        }

        /// <summary>
        /// Chooses which of an item's entities to snapshot and with which view. Bgr and Scord
        /// items, or items with no entities, return all their entities with the standard view.
        /// </summary>
        private ICollection<Ename> GetViewEnties(Item item, out ViewType viewType)
        {
            ISet<Ename> ids = new HashSet<Ename>();
            viewType = ViewType.vtStandard;
            if (item == null) return ids;
            item.GetEntities(ref ids);
            if (ids.Count == 0 || item is Bgr || item is Scord)
                return ids;
            ISet<Ename> viewEnames = new HashSet<Ename>();
            // The first entity whose stored VIEW is 0 is used alone, with the standard view.
            foreach (var elem in ids)
            {
                var view = -1;
                var dta = DtaFilePointer.open(DtaType.POINT3D, DtaFilePointer.kRead, elem);
                dta.get(_KeyVIEW, ref view);
                DtaFilePointer.close(ref dta);
                if (view == 0)
                {
                    viewEnames.Add(elem);
                    viewType = ViewType.vtStandard;
                    break;
                }
            }
            // Without such an entity, the set's first entity is used. The view then depends on the
            // item kind: Bar gives cross section, Solid gives perspective, Panel gives standard.
            if (viewEnames.Count == 0)
            {
                viewEnames.Add(ids.First());
                var dta = DtaFilePointer.open(DtaType.POINT3D, DtaFilePointer.kRead, ids.First());
                if (item is Bar)
                    viewType = ViewType.vtCrossSection;
                else if (item is Solid)
                    viewType = ViewType.vtPerspective;
                else if (item is Panel)
                    viewType = ViewType.vtStandard;
                else if (item is ESheet)
                {
                    // For ESheet items VIEW is read as a string, and only "SOLID" switches to
                    // perspective.
                    string lTypeStr = "";
                    dta.get(_KeyVIEW, ref lTypeStr);
                    if (lTypeStr == "SOLID")
                        viewType = ViewType.vtPerspective;
                }
                else
                {
                    // For other items VIEW is read as an int, and only 3 switches to perspective;
                    // a failed read keeps the standard view.
                    int lTypeInt = -1;
                    if (dta.get(_KeyVIEW, ref lTypeInt))
                    {
                        if (lTypeInt == 3) viewType = ViewType.vtPerspective;
                    }
                }
                DtaFilePointer.close(ref dta);
            }
            return viewEnames;
        }
        /// <summary>
        /// Only a project directly under the root can be created here; any other target returns
        /// null without starting a transaction.
        /// </summary>
        public override Project CreateProject(Project target)
        {
            if (!target.Equals(_MAIN)) return null;
            if (_acad == null || !_acad.StartTransaction(true)) return null;
            var newProject = base.CreateProject(target);
            SynchronizeProjectData();
            _acad.EndLastTransaction();
            return newProject;
        }
        /// <summary>
        /// Same transaction and synchronize sequence as CreateProject, for any target project.
        /// </summary>
        public override Project CreateSubProject(Project target)
        {
            if (_acad == null || !_acad.StartTransaction(true)) return null;
            var newProject = base.CreateSubProject(target);
            SynchronizeProjectData();
            _acad.EndLastTransaction();
            return newProject;
        }

        /// <summary>
        /// Null is returned when there is no scene or the transaction does not start; otherwise the
        /// base result is returned after synchronizing.
        /// </summary>
        public override Group CreateGroup(Node target)
        {
            if (_acad == null || !_acad.StartTransaction(true)) return null;
            var newGroup = base.CreateGroup(target);
            SynchronizeProjectData();
            _acad.EndLastTransaction();
            return newGroup;
        }
        /// <summary>
        /// Creates an item under target within its own transaction and synchronizes afterwards.
        /// </summary>
        public override Item CreateItem(Node target)
        {
            if (_acad == null || !_acad.StartTransaction(true)) return null;
            var newItem = base.CreateItem(target);
            SynchronizeProjectData();
            _acad.EndLastTransaction();
            return newItem;
        }
        /// <summary>
        /// The permission check runs before any transaction, so a refused request returns null
        /// without touching the scene.
        /// </summary>
        public override ISet<TreeItem> CreateReferences(ISet<TreeItem> positions, Node target)
        {
            if (_Requester.CanCreateReferences(positions, target) != CanErrorCode.Ok)
                return null;
            if (_acad == null || !_acad.StartTransaction(true)) return null;
            var newEntries = base.CreateReferences(positions, target);
            SynchronizeProjectData();
            _acad.EndLastTransaction();
            return newEntries;
        }
        /// <summary>
        /// Same check-then-transaction order as CreateReferences, using the copy permission.
        /// </summary>
        public override ISet<TreeItem> CreateCopies(ISet<TreeItem> what, Node target)
        {
            if (_Requester.CanCreateCopies(what, target) != CanErrorCode.Ok)
                return null;
            if (_acad == null || !_acad.StartTransaction(true)) return null;
            var newCopies = base.CreateCopies(what, target);
            SynchronizeProjectData();
            _acad.EndLastTransaction();
            return newCopies;
        }
        /// <summary>
        /// Brings the scene to the front before the base call, which presumably works in the scene.
        /// Success or failure is reported on the command line, and only success triggers
        /// synchronization.
        /// </summary>
        public override bool AttachEntity(Item item)
        {
            if (_acad == null || !_acad.StartTransaction(true)) return false;
            _acad.Focus();
            bool succeded = base.AttachEntity(item);
            if (succeded)
            {
                _acad.DisplayMessage(Main.msgGet("PB_055", "Objekt hinzugefügt") + "\n");
                SynchronizeProjectData();
            }
            else
                _acad.DisplayMessage(Main.msgGet("PB_056", "Objekt nicht geeignet") + "\n");
            _acad.EndLastTransaction();
            return succeded;
        }
        /// <summary>
        /// Synchronizes only after a successful detach; the transaction is ended in both cases.
        /// </summary>
        public override bool Detach(ISet<Item> items)
        {
            if (_Requester.CanDetach(items) != CanErrorCode.Ok)
                return false;
            if (_acad == null || !_acad.StartTransaction(true)) return false;
            bool success = base.Detach(items);
            if (success)
                SynchronizeProjectData();
            _acad.EndLastTransaction();
            return success;
        }
        /// <summary>
        /// Stores the entity id under the BUILD OBJ key first, then sends the insert expression to
        /// the host command line, which runs after focus is given.
        /// </summary>
        public void InsertPrevEntity(Ename id)
        {
            if (_acad == null) return;
            Main.cfgSet(_KeyBuildObj, id);
            _acad.Focus();
            _acad.SendStringToExecute("(ath_build_piece_insert)");
        }

        /// <summary>
        /// Permission check, then transaction; the tree is synchronized only when the base move
        /// succeeds.
        /// </summary>
        public override bool MoveTo(ISet<TreeItem> what, Node target)
        {
            if (_Requester.CanMoveTo(what, target) != CanErrorCode.Ok)
                return false;
            if (_acad == null || !_acad.StartTransaction(true)) return false;
            bool success = base.MoveTo(what, target);
            if (success)
                SynchronizeProjectData();
            _acad.EndLastTransaction();
            return success;
        }
        /// <summary>
        /// This public Remove is checked by _Requester. SynchronizeProjectData deletes through
        /// base.Remove with a false flag instead.
        /// </summary>
        public override bool Remove(ISet<TreeItem> items)
        {
            if (_Requester.CanRemove(items) != CanErrorCode.Ok)
                return false;
            if (_acad == null || !_acad.StartTransaction(true)) return false;
            bool success = base.Remove(items);
            if (success)
                SynchronizeProjectData();
            _acad.EndLastTransaction();
            return success;
        }

        /// <summary>
        /// Opens the project administration command for the project whose id was just written to
        /// the BUILD OBJ key. It runs without a transaction or synchronization.
        /// </summary>
        private bool Edit(Project project)
        {
            if (project == null) return false;
            var command = "BUILD_ADMIN";
            Main.cfgSet(_KeyBuildObj, project.Id);
            VMs.AthProjectBrowserVM.LogCall(command, true, true);
            _acad.ExecuteCommand(command, null);
            return true;
        }
        /// <summary>
        /// Returns false for references and items without an attachment. A solid-bound bar selects
        /// the item id itself and passes a dialog title. Other items select their first entity, and
        /// if they have none, no command runs, though true is still returned.
        /// </summary>
        private bool Edit(Item item)
        {
            if (item == null) return false;
            if (item.IsReference || !item.HasAttachment) return false;
            var command = "EDIT";
            if (item.SolidBinding && Model.Requester.IsBarType(item))
            {
                _acad.SelectEntities(new Ename[] { item.Id });
                var dlgTitle = Cpl_Net.Main.msgGet("ATH_BAR_088", "Eigenschaften");
                VMs.AthProjectBrowserVM.LogCall(command, true, true);
                _acad.ExecuteCommand(command, dlgTitle);
            }
            else
            {
                ISet<Ename> ids = new HashSet<Ename>();
                item.GetEntities(ref ids);
                if (ids.Count > 0)
                {
                    _acad.SelectEntities(new Ename[] { ids.First() });
                    VMs.AthProjectBrowserVM.LogCall(command, true, true);
                    _acad.ExecuteCommand(command, null);
                }
            }
            return true;
        }
        /// <summary>
        /// Projects and items with an attachment go to the command-based overloads above.
        /// Everything else is edited through the base class inside a transaction. A null argument
        /// fails both type tests and then returns false at the null check.
        /// </summary>
        public override bool Edit(TreeItem treeItem)
        {
            if (treeItem is Project) return Edit(treeItem as Project);
            if (treeItem is Item && (treeItem as Item).HasAttachment) return Edit(treeItem as Item);
            if (treeItem == null || _acad == null || !_acad.StartTransaction(true)) return false;
            bool success = base.Edit(treeItem);
            if (success)
            {
                // The edited entry is updated before the tree-wide synchronization.
                treeItem.Update(false);
                SynchronizeProjectData();
            }
            _acad.EndLastTransaction();
            return success;
        }
        /// <summary>
        /// Changes a length through the base class within a transaction; success triggers
        /// synchronization.
        /// </summary>
        public override bool EditLen(Ename e, double value)
        {
            if (_acad == null || !_acad.StartTransaction(true)) return false;
            bool success = base.EditLen(e, value);
            if (success)
                SynchronizeProjectData();
            _acad.EndLastTransaction();
            return success;
        }
        /// <summary>
        /// Same sequence as EditLen, for a width value.
        /// </summary>
        public override bool EditWidth(Ename e, double value)
        {
            if (_acad == null || !_acad.StartTransaction(true)) return false;
            bool success = base.EditWidth(e, value);
            if (success)
                SynchronizeProjectData();
            _acad.EndLastTransaction();
            return success;
        }
        /// <summary>
        /// Same sequence as EditLen, for the count of a positionable entry.
        /// </summary>
        public override bool EditCount(IPositionable pos, uint value)
        {
            if (_acad == null || !_acad.StartTransaction(true)) return false;
            bool success = base.EditCount(pos, value);
            if (success)
                SynchronizeProjectData();
            _acad.EndLastTransaction();
            return success;
        }

        /// <summary>
        /// Runs the workshop command for one item. ESHEET items go through the ESheet command with
        /// their OrigId. Other items select their own id when solid-bound, or their first entity
        /// otherwise, and run the enum name plus "_WORKSHOP". Returns false when the item is not a
        /// workshop item or has no entity.
        /// </summary>
        public bool CallWorkshop(Item item)
        {
            WorkshopCmdType cmdType;
            if (!Model.Requester.IsWorkshopItem(item, out cmdType))
                return false;
            if (cmdType == WorkshopCmdType.ESHEET)
                return SendSetESheetsCommand(new Ename[] { item.OrigId });
            Ename itemId;
            if (item.SolidBinding)
            {
                itemId = item.Id;
            }
            else
            {
                ISet<Ename> ids = new HashSet<Ename>();
                item.GetEntities(ref ids);
                if (ids.Count <= 0) return false;
                itemId = ids.First();
            }
            _acad.SelectEntities(new Ename[] { itemId });
            var command = cmdType.ToString() + "_WORKSHOP";
            VMs.AthProjectBrowserVM.LogCall(command, true, true);
            _acad.Focus();
            _acad.ExecuteCommand(command, null);
            return true;
        }
        /// <summary>
        /// Runs a workshop command for a whole node. For a command type named X, the node id is
        /// written under "*X_EXT*" / "BUILD" and "X_WORKSHOP" runs. PANEL_OVERVIEW uses its own key
        /// and command name. ESHEET goes to SetESheets.
        /// </summary>
        public bool CallWorkshop(Node node, WorkshopCmdType cmdType)
        {
            var type = cmdType.ToString();
            if (cmdType == WorkshopCmdType.ESHEET)
                return SetESheets(node);
            var command = type + "_WORKSHOP";
            var dtaType = "*" + type + "_EXT*";
            if (cmdType == WorkshopCmdType.PANEL_OVERVIEW)
            {
                dtaType = @"*PANEL_OVERVIEW*";
                command = "PANEL_OVERVIEW";
            }
            // When the configuration value cannot be written, the command is not run and false is
            // returned.
            if (!Main.cfgSet(new string[] { dtaType, "BUILD" }, node.Id))
                return false;
            VMs.AthProjectBrowserVM.LogCall(command, true, true);
            _acad.Focus();
            _acad.ExecuteCommand(command, null);
            return true;
        }
        /// <summary>
        /// Collects the OrigId of every ESheet found under node and hands them to the command in
        /// one call.
        /// </summary>
        private bool SetESheets(Node node)
        {
            var enameIDs = _Requester.GetTreeItems<ESheet>(node, true).Select(           x => x.OrigId).ToArray();
            return SendSetESheetsCommand(enameIDs);
        }
        /// <summary>
        /// An empty array sends nothing but still returns true; false means the ids could not be
        /// stored.
        /// </summary>
        private bool SendSetESheetsCommand(Ename[] enameIDs)
        {
            if (enameIDs.Length != 0)
            {
                if (!Main.cfgSet(new string[] { "*BUILD*", "OBJs" }, enameIDs))
                    return false;
                _acad.Focus();
                _acad.SendStringToExecute("(ath_esheet_set_several)");
            }
            return true;
        }
        /// <summary>
        /// Expands each node to the items below it, keeps single items as they are, and passes the
        /// distinct item ids to the position change command. The command only runs when storing the
        /// ids succeeds.
        /// </summary>
        public void ChangePosNumber(ISet<TreeItem> treeItems)
        {
            var pieceIds = new List<Item>();
            foreach (var treeItem in treeItems)
            {
                if (treeItem is Node nd)
                {
                    var items = _Requester.GetTreeItems<Item>(nd, true);
                    pieceIds.AddRange(items);
                }
                else if (treeItem is Item item)
                {
                    pieceIds.Add(item);
                }
            }
            var firstIDs = pieceIds.Select(i => i.Id).Distinct();
            if (Main.cfgSet(new DataKey("*BUILD_CPOS_CHANGE*", "PIECES"), firstIDs.ToArray()))
            {
                string command = "BUILD_CPOS_CHANGE";
                VMs.AthProjectBrowserVM.LogCall(command, true, true);
                _acad.ExecuteCommand(command, null);
            }
        }
        /// <summary>
        /// Builds a list export command from the enum name. For example TUBELIST gives
        /// "TUBELIST_LIST". Types outside the listed ten give null.
        /// </summary>
        private static string GetListExportCommand(ExportType exportType)
        {
            var commandPart = "";
            if (exportType == ExportType.BOXLIST ||
                exportType == ExportType.COMPONENTLIST ||
                exportType == ExportType.HWLIST ||
                exportType == ExportType.KITLIST ||
                exportType == ExportType.PACKINGLIST ||
                exportType == ExportType.PANELLIST ||
                exportType == ExportType.PLATELIST ||
                exportType == ExportType.SQUARELIST ||
                exportType == ExportType.TUBELIST ||
                exportType == ExportType.ESHEET)
            {
                commandPart = exportType.ToString().ToUpper();  //Geht nur wenn auch die entsprechenden Methoden so benannt sind und auf dem Backend auch so heissen.
            }
            else return null;
            return commandPart + "_LIST";
        }
        /// <summary>
        /// List exports run as host commands on the node stored under BUILD OBJ. File exports run
        /// through ExecuteAsync and are awaited. A null node, missing scene or empty node id does
        /// nothing, and unlisted types throw NotImplementedException.
        /// </summary>
        public async Task ExportNodeAsync(Node node, ExportType exportType)
        {
            if (node == null || _acad == null || Ename.isNullOrEmpty(node.Id)) return;
            switch (exportType)
            {
                case ExportType.BOXLIST:
                case ExportType.COMPONENTLIST:
                case ExportType.HWLIST:
                case ExportType.KITLIST:
                case ExportType.PACKINGLIST:
                case ExportType.PANELLIST:
                case ExportType.PLATELIST:
                case ExportType.SQUARELIST:
                case ExportType.TUBELIST:
                    var command = GetListExportCommand(exportType);
                    if (command != null)
                    {
                        Main.cfgSet(_KeyBuildObj, node.Id);
                        _acad.Focus();
                        VMs.AthProjectBrowserVM.LogCall(command, true, true);
                        _acad.ExecuteCommand(command, null);
                    }
                    break;
                // These run inside the scene's ExecuteAsync and are awaited, so a caller such as
                // GetAthERPDataAsync can read the output file as soon as the await finishes.
                case ExportType.ERP:
                case ExportType.PDF:
                case ExportType.CSG:
                case ExportType.SAT:
                case ExportType.SCHEMA:
                case ExportType.STL:
                case ExportType.VRML:
                case ExportType.XML:
                    await _acad.ExecuteAsync(() =>
                    {
                        VMs.AthProjectBrowserVM.LogFileExportCall(exportType);
                        Ath.exportFile(node.Id, exportType);
                    });
                    break;
                // ESHEET does not use the node id; the export command is run as is.
                case ExportType.ESHEET:
                    _acad.ExecuteCommand("esheet_step_export", null);
                    break;
                default:
                    throw new NotImplementedException($"Export for Type {exportType.ToString()} not implemented yet.");
            }

        }
        /// <summary>
        /// Returns at once for a null or empty id; otherwise runs the SAT export for that id
        /// through the scene's async executor.
        /// </summary>
        public async Task ExportNodeSATES(Ename Id)
        {

            if (Ename.isNullOrEmpty(Id)) return;

            await _acad.ExecuteAsync(() =>
            {
                Ath.exportSATEasySheet(Id);
            });
        }
        /// <summary>
        /// Same as ExportNodeSATES, running the STEP export instead.
        /// </summary>
        public async Task ExportNodeSHEETS(Ename Id)
        {
            if (Ename.isNullOrEmpty(Id)) return;

            await _acad.ExecuteAsync(() =>
            {
                Ath.exportSTEPEasySheet(Id);
            });
        }
        /// <summary>
        /// The temp file path is written under BUILD TARGET before the ERP export, and the file is
        /// read back after the export has been awaited. Returns null for a null project.
        /// </summary>
        public async Task<ERP.Implementations.AthERPData.project> GetAthERPDataAsync(Project project)
        {
            if (project == null) return null;
            var additionalDataFile = Path.GetTempFileName();
            Main.cfgSet(_KeyBuildTarget, additionalDataFile);
            await ExportNodeAsync(project, ExportType.ERP);
            var erpData = AthERPRequester.GetAthProject(AthERPRequester.ReadAthERPFile(additionalDataFile), project);
            try //Gekapselt, da diese Dateien nicht verändert werden müssen. Der einzige Nachteil ist, dass sie in den Temp Dateien bleiben.
            {
                File.Delete(additionalDataFile);
                var path = Path.GetDirectoryName(additionalDataFile) + Path.DirectorySeparatorChar;
                File.Delete(path + "ath_export_erp.dtd");
            }
            catch { }
            return erpData;
        }
        /// <summary>
        /// The order is added only when the document can be locked, and the lock is released
        /// afterwards; if locking fails, nothing happens.
        /// </summary>
        public void AddERPlusOrder(Project project, string orderId)
        {
            if (_acad.LockDocument())
            {
                project.AddERPlusOrder(orderId);
                _acad.UnlockDocument();
            }
        }

        /// <summary>
        /// Displays a Message in the Command line of Architectural Desktop
        /// </summary>
        /// <param name="msg">Content to display</param>
        public void DisplayMessage(string msg)
        {
            _acad.DisplayMessage(msg);
        }

        /// <summary>
        /// True when the ATH_LOGI_DLL configuration value is set at all; the path itself is not
        /// checked.
        /// </summary>
        public bool HasLogiKalPath()
        {
            return Main.cfgGet("ATH_LOGI_DLL") != null;
        }

        /// <summary>
        /// Imports a project chosen by the user inside one transaction. The chosen id is stored and
        /// mapped, then its stored ids and name are read back and checked. The import runs only
        /// when every check passes. Each branch shows a message box.
        /// </summary>
        public void ImportLogikalProject()
        {
            void ShowWarningMessage(string stringToShow)
            {
                var caption = ApplicationSettingsVM.ProductName;
                System.Windows.MessageBox.Show(stringToShow, caption, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
            }

            if (!Main.isLogikalInstalled())
            {
                ShowWarningMessage((string)new Message("ATH_LOGI_206", "LogiKal nicht verfügbar"));
                return;
            }

            if (_acad.StartTransaction(true))
            {
                string projId = String.Empty;
                Main.logiProjectSelect(ref projId);

                Main.cfgSet(new object[] { "*LOGI2_IMPORT*", "PROJECT" }, projId);
                Main.logi2ProjectMap(projId);
                Ename projEName = new Ename();
                Main.cfgGet(new object[] { "*LOGI_PROJECT*", projId, "", "EXR" }, ref projEName);
                string projName = String.Empty;
                Main.cfgGet(new object[] { "*LOGI_PROJECT*", projId, "", "NAME" }, ref projName);

                // checkProjectExistence is only called when no drawing id is stored for the
                // project, because of the short-circuiting &&.
                bool proExists = Ename.isNullOrEmpty(projEName) && checkProjectExistence(projName);

                // Checks run in order: already imported, name changed by Main.strName, empty name,
                // name found in the drawing. The first one that matches decides the message, and
                // the rest are skipped.
                if (!Ename.isNullOrEmpty(projEName))
                    ShowWarningMessage((string)new Message("ATH_PB_122", "Auftrag bereits importiert"));
                else if(projName.Length > 0 && projName!=Main.strName(projName))
                    ShowWarningMessage((string)new Message("ATH_LOGI_179", "Auftragsnummer unzulässig"));
                else if (projName == String.Empty)
                    ShowWarningMessage((string)new Message("ATH_LOGI_192", "Keine Auftragsnummer"));
                else if (proExists == true)
                    ShowWarningMessage((string)new Message("ATH_LOGI_193", "Projekt in Zeichnung bereits vorhanden"));
                else
                {
                    Main.logiProjectImport(projId);
                    ShowWarningMessage((string)new Message("ATH_PB_123", "Projekt importiert"));
                }
                // Synchronization and the end of the transaction happen whatever the outcome of
                // the checks.
                SynchronizeProjectData();
                _acad.EndLastTransaction();
            }
        }

        /// <summary>
        /// Collects the NAME of every BUILD_PROJECT entry that has no GUID, then tests for an
        /// exact, case-sensitive match. Entries that have a GUID are never compared.
        /// </summary>
        public bool checkProjectExistence(string projectName)
        {
            string[] projNames = new string[0];
            var block = Main.objDictDir("BUILD_PROJECT");
            foreach (Ename em in block)
            {
                DtaFilePointer dta = null;
                if (!Ename.isNullOrEmpty(em))
                {
                    dta = DtaFilePointer.open(DtaType.EXT, DtaFilePointer.kReadWrite, em, null);
                    var strGUID = string.Empty;
                    if (!dta.lobjGet("GUID", ref strGUID))
                    {
                        var strName = string.Empty;
                        if (dta.lobjGet("NAME", ref strName))
                            projNames = CplArray.InsertAt(projNames, 0, strName);
                    }
                    DtaFilePointer.close(ref dta);
                }
            }

            // Names are inserted at the front, so the array is in reverse order; that does not
            // affect Contains.
            return projNames.Contains(projectName);
        }
    }
}
