using Cpl_Net;
using System.Collections.Generic;

namespace QuavaNorSharp.Models.AthProject.Interfaces
{
    /// <summary>
    /// Changes to the project tree; the create methods place the new node at target.NextChild.
    /// </summary>
    public interface IOperations : IDBItemOperations
    {
        /// <summary>
        /// Create a new project.
        /// Update target.NextChild with the new project
        /// </summary>
        Project CreateProject(Project target);

        /// <summary>
        /// Create a new subproject.
        /// Update target.NextChild with the new subproject
        /// </summary>
        Project CreateSubProject(Project target);

        /// <summary>
        /// Create a new group of items.
        /// Update target.NextChild with the new group
        /// </summary>
        Group CreateGroup(Node target);

        /// <summary>
        /// Create an empty item.
        /// Update target.NextChild with the new item
        /// </summary>
        Item CreateItem(Node target);

        /// <summary>
        /// Create an item bound to an object 
        /// Update target.NextChild with the new item
        /// </summary>
        Item CreateItem(Ename dwgInstance, Node target);

        /// <summary>
        /// Create items that will be bound to the given objects
        /// Update target.NextChild with the new items
        /// </summary>
        /// <param name="dwgInstances"></param>
        /// <param name="target"></param>
        /// <returns></returns>
        IList<Item> CreateItems(ICollection<Ename> dwgInstances, Node target);

        /// <summary>
        /// Create a reference to each item of the list into the target node.
        /// Update target.NextChild with the new references
        /// </summary>
        ISet<TreeItem> CreateReferences(ISet<TreeItem> what, Node target);

        /// <summary>
        /// Create a copy of each item of the list inside the target node.
        /// Update target.NextChild with the new copies
        /// </summary>
        ISet<TreeItem> CreateCopies(ISet<TreeItem> what, Node target);

        /// <summary>
        /// Binds an item to a drawing object and returns success.
        /// </summary>
        bool AttachEntity(Item item);

        /// <summary>
        /// Removes the drawing binding from each item in the set.
        /// </summary>
        bool Detach(ISet<Item> items);

        /// <summary>
        /// Check IRequester.CanMoveTo first; the status it returns explains why a move is refused.
        /// </summary>
        bool MoveTo(ISet<TreeItem> what, Node target);

        /// <summary>
        /// Check IRequester.CanRemove first to learn why a removal would be refused.
        /// </summary>
        bool Remove(ISet<TreeItem> items);

        /// <summary>
        /// Opens the given tree item for editing and returns whether editing took place.
        /// </summary>
        bool Edit(TreeItem item);

        /// <summary>
        /// Total count of given item/group.
        /// For a project returns the main assembly total count
        /// </summary>
        /// <param name="pos"></param>
        /// <returns></returns>
        uint GetTotalCount(IPositionable pos);
    }
}
