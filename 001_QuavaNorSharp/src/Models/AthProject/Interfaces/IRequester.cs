/*
 * Read-only queries over the project tree: finding an item's root project and typed items,
 * checking which item kinds are present, classifying workshop items, and judging whether
 * references, copies, moves, removals, detaching or export are allowed. The Can... checks return
 * PBErrorStatus rather than bool, so a refusal names its reason.
 */
using System;
using Ath_Net;
using Cpl_Net;
using System.Collections.Generic;

namespace QuavaNorSharp.Models.AthProject.Interfaces
{
    /// <summary>
    /// UNKNOWN comes first, so an unset value of this type is UNKNOWN.
    /// </summary>
    public enum ModelObjectType
    {
        UNKNOWN,
        PROJECT,
        LOT,
        GROUP,
        ITEM,
        BLOCK,
        DIN_PIECE,
        BAR,
        DIN_BAR,
        DRILL,
        PIPE,
        ESHEET,
        EXTRUSION,
        SCORD,
        HLBZ,
        REGION,
        GASKET,
        SEAL,
        SPACER,
        INSUL,
        FSHEET,
        SHEET_CS,
        FOIL,
        BGR,
        BANISTER,
        SOLID,
        PANEL,
        ELEVATION,
        LOGI_ELEM,
        GRID,
        SEALTAPE,
        WELD,
        WELD_CS
    }

    /// <summary>
    /// Three-valued answer in which Both stands for True and False together.
    /// </summary>
    public enum BoolEx
    {
        True,
        False,
        Both
    }

    /// <summary>
    /// Ok is fixed at zero and the rest count up in declaration order, so inserting a member
    /// renumbers every later one.
    /// </summary>
    public enum PBErrorStatus
    {
        Ok = 0,
        HasChildren, 
        HasSolidBinding, 
        HasNoAttachments,
        IsNull, 
        IsEmpty, 
        IsLogiKalSource,
        IsProject,
        IsGroup,
        IdIsNotUnique,
        IsElevation,
        IsSolid, 
        IsReference,
        TargetIsParent,
        TargetIsReference,
        TargetInSubTree,
        GroupSelfReference,    
        DifferentRootProjects,
        DifferentSourceNodes,
        NotInDatabase,

        // User interactions
        FailedSelection,

        // Cpl
        MissingScene

    }

    /// <summary>
    /// Here UNKNOWN is last, so an unset value of this type is BAR, not UNKNOWN.
    /// </summary>
    public enum WorkshopCmdType
    {
        BAR,
        BGR,
        PANEL,
        PANEL_OVERVIEW,
        ESHEET,
        UNKNOWN
    }

    public interface IRequester
    {
        Project GetRootProject(TreeItem item);

        IEnumerable<T> GetTreeItems<T>(Node node, bool withDescendants) where T : TreeItem;

        /// <summary>
        /// This overload takes a map from CLR type to BoolEx, and the next one takes a single
        /// ModelObjectType.
        /// </summary>
        bool HasAnyItemType(Node node, IDictionary<Type, BoolEx> itemTypes);

        bool HasAnyItemType(Node node, ModelObjectType itemType);

        PBErrorStatus CanExportNode(Node node,ExportType exportType);

        bool HasWorkshopItems(Node node, WorkshopCmdType type);

        /// <summary>
        /// The out parameter returns the workshop command kind alongside the bool.
        /// </summary>
        bool IsWorkshopItem(Item what, out WorkshopCmdType type);

        bool IsBarType(Item what);

        PBErrorStatus CanCreateReferences(ISet<TreeItem> what, Node target);

        PBErrorStatus CanCreateCopies(ISet<TreeItem> what, Node target);

        PBErrorStatus CanMoveTo(ISet<TreeItem> what, Node target);

        PBErrorStatus CanRemove(ISet<TreeItem> items);

        PBErrorStatus CanDetach(ISet<Item> items);

        bool CanOrder(IPositionable position);

        bool ContainsAnyItem(ISet<TreeItem> items);

        string GetGenType(Item item);

        double GetVolume(Item item);
    }
}
