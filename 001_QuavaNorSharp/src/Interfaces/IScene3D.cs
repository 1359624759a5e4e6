using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Threading.Tasks;
using Cpl_Net;

namespace QuavaNorSharp.Interfaces
{
    /// <summary>
    /// Error code of certain actions in the 3D graphics representation of a drawing
    /// </summary>
    public enum Scene3DErrorCode
    {
        /// <summary>
        /// No error occurred
        /// </summary>
        NoError = 0,
        /// <summary>
        /// User abort the action
        /// </summary>
        UserBreak,
        /// <summary>
        /// User switch to another command
        /// </summary>
        NextCommand,
        /// <summary>
        /// Is not implemented in current version
        /// </summary>
        NotImplemented,
        /// <summary>
        /// An unknown error
        /// </summary>
        Unknown,
        /// <summary>
        /// Prompt text is missing
        /// </summary>
        MissingPromptText,
    }

    /// <summary>
    /// Filter applied to an interactive selection
    /// </summary>
    public enum SelectionFilterType
    {
        /// <summary>
        /// The trailing comments list which object kinds each filter lets through.
        /// </summary>
        PBDefault,      // MasterBar, Slave Bar, Panel, MergedArea, PBMergedArea
        PBBar,          // MasterBar, Slave Bar
        PBPanel,        // Panel, MergedArea, PBMergedArea
        BarEdit,        // MasterBar, Bgr, PBMergedArea
        BarEditContour, // MasterBar
        BgrEdit,        // Bgr
        ContourTypes,   // Bar, Panel, Bgr
        BlkFilter,      // Blk, ...
        /// <summary>
        /// None applies no filter to the selection.
        /// </summary>
        None,
        Group,          // Build groups
    }

    /// <summary>
    /// The projection used when producing a snapshot image.
    /// </summary>
    public enum ViewType
    {
        vtStandard = 0,
        vtPerspective = 1,
        vtCrossSection = 2,
    }
    /// <summary>
    /// Abstraction over the 3D drawing host, covering interactive picking, transactions, document
    /// locking, snapshots and command execution.
    /// </summary>
    public interface IScene3D
    {
        /// <summary>
        /// Interactive point selection; e reports whether the user cancelled or switched commands,
        /// so test e before using the returned point.
        /// </summary>
        Point3d SelectPoint(string promptText, Action helpAction, out Scene3DErrorCode e, Point3d defaultValue = null);

        /// <summary>
        /// Interactive direction selection in 3D drawing or through dialog
        /// </summary>
        /// <param name="basePoint">base point of direction selection</param>
        /// <param name="promptText">prompt text sent to the commmand line</param>
        /// <param name="helpAction">help function called back</param>
        /// <param name="e">error status</param>
        /// <returns></returns>
        Vector3d SelectDirection(Point3d basePoint, string promptText, Action helpAction, out Scene3DErrorCode e);

        /// <summary>
        /// Interactive distance selection in 3D drawing or through dialog. 
        /// </summary>
        /// <param name="PromptText">Message showing to the user</param>
        /// <param name="e">Error status</param>
        /// <returns></returns>
        double SelectDistance(string PromptText, out Scene3DErrorCode e);
        /// <summary>
        /// Overload that supplies a default distance and a help topic id for the prompt.
        /// </summary>
        double SelectDistance(string PromptText, double DefaultValue, string HelpID, out Scene3DErrorCode e);

        /// <summary>
        /// Interactive single 3DS Max Object selection in 3D drawing 
        /// </summary>
        /// <param name="PromptText">prompt text sent to the commmand line</param>
        /// <param name="HelpAction">help function called back</param>
        /// <param name="e">Error status</param>
        /// <returns></returns>
        Ename SelectEntity(string PromptText, Action HelpAction, out Scene3DErrorCode e);

        /// <summary>
        /// Interactive list of 3DS Max Objects selection in 3D drawing 
        /// </summary>
        /// <param name="PromptText">Message showing to the user</param>
        /// <param name="e">Error status</param>
        /// <returns></returns>
        ICollection<Ename> SelectEntities(string PromptText, Action HelpAction, out Scene3DErrorCode e, SelectionFilterType selectionFilterType = SelectionFilterType.None, ICollection<Ename> excludedEntities = null,bool singlePick=false);

        /// <summary>
        /// Preselection of 3DS Max Objects in 3D drawing 
        /// </summary>
        /// <param name="enames">List of objects that sshould be preselected with this call</param>
        void SelectEntities(ICollection<Ename> enames);

        /// <summary>
        /// Get a list of all 3DS Max Objects in the 3D drawing
        /// </summary>
        /// <returns>List of all 3DS Max Object ePB in 3D drawing <see cref="Ename"/></returns>
        ReadOnlyCollection<Ename> GetEntities();

        /// <summary>
        /// Centering and zooming the 3D area to fit the given objects with <paramref name="WithSelection"/> selected objects direct proportional to the viewport used
        /// </summary>
        /// <param name="enames">List of Objects that should be centered and zoomed in the 3D drawing area</param>
        /// <param name="WithSelection">Specifies to keep objects selected or not, yes when true</param>
        void NavigateTo(ICollection<Ename> enames, bool WithSelection);

        /// <summary>
        /// Command is used to begin document transaction group

        /// </summary>
        /// <param name="WithLock"></param>
        /// <returns>Transaction begin was successful</returns>
        bool StartTransaction( bool WithLock = false);

        /// <summary>
        /// Command is used to end document transaction group
        /// If main process of script fail for some reason, the ScriptController emits 
        /// EndLastTransaction action which abort the current PB transaction, prevents inconsistency,
        /// shuts down ERP system and unlock the document if needed.
        /// </summary>
        void EndLastTransaction();

        /// <summary>
        /// Locks the document of current specific 3D drawing application
        /// </summary>
        /// <returns>Lock successful</returns>
        bool LockDocument();

        /// <summary>
        /// Unlock the Document of current specific 3D drawing application
        /// </summary>
        void UnlockDocument();

        /// <summary>
        /// Writes a message to the host prompt or status area.
        /// </summary>
        void DisplayMessage(string message);

        /// <summary>
        /// Returns the progress bar of the host for long operations.
        /// </summary>
        IProgressBar GetProgressBar();

        /// <summary>
        /// Renders the given objects into a bitmap of the requested size; keepTransaction controls
        /// whether an open transaction is left open afterwards.
        /// </summary>
        Bitmap GetSnapshot(ICollection<Ename> e, Size size, ViewType vType, System.Drawing.Color backgroundColor, bool keepTransaction = false);

        /// <summary>
        /// Export the document into a dictionary list that conatins the part number as key an the list of Dictionaries of attributes as values.
        /// The Dictionaries contains the attribute name as key and the attribute value as value
        /// </summary>
        ICollection<Ename> ReadDictList(string Path, ICollection<Ename> Res);

        /// <summary>
        /// Retrieves a closed dictionary with the last changes done in the virtual 3D Scene.
        /// </summary>
        /// <returns></returns>
        IDictionary<Ename,DWGItemChangeType> GetSynchronizationData();

        /// <summary>
        /// Deletes all recorded synchronization data from the virtual 3D Scene.
        /// </summary>
        void ClearSynchronizationData();

        /// <summary>
        /// Calling this command method in c# send the string to the 3DS Max Command Line to be executed in a thread safe way <para/>
        /// General Note : Always use ExecuteCommand instead as it handles more steps
        /// </summary>
        /// <param name="command">string which will be sent to the 3DS Max Frontend Command Line to be processed</param>
        void SendStringToExecute(string command);

        /// <summary>
        /// Appends the command and parms in a key value format and sends the result to
        /// <see cref="SendStringToExecute(string)"/> <para/>
        /// which will call intern: <para/>
        /// CPL: external to internal<para/>
        /// DB: internal to external<para/>
        /// .NET Command to late CPL Model Command<para/>
        /// 
        /// </summary>
        /// <param name="command">Command Name to be executed by the .NET Wrapper in 3DS Max</param>
        /// <param name="parms">Parms which are sented to the .Net Command function</param>
        void ExecuteCommand(string command, string parms = null);

        /// <summary>
        /// Call function from a asynchronous area. 
        /// </summary>
        /// <param name="action">Command whihc should be execute</param>
        /// <returns></returns>
        Task ExecuteAsync(Action action);

        /// <summary>
        /// Gets a value indicating whether [not locked view].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [not locked view]; otherwise, <c>false</c>.
        /// </value>
        bool LockedView { get; }

        /// <summary>
        /// Focus on 3ds Max.
        /// <para>Bring 3ds Max window in front and activate the prompt window</para>
        /// </summary>
        void Focus();

        /// <summary>
        /// Check whether CPL and 3ds Max are busy
        /// </summary>
        /// <returns></returns>
        bool IsBusy();


    }
}
