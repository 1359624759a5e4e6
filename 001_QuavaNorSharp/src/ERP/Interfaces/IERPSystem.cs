/*
 * Sets out what an ERP connection must offer: start-up, connecting, article lookup, project names
 * and sending a project as an order. It also defines the article shape that lookups return and its
 * quantity kinds.
 */
using QuavaNorSharp.Models.AthProject;

using System.Collections.Generic;

using QuavaNorSharp.ERP.Implementations.AthERPData;

namespace QuavaNorSharp.ERP.Interfaces
{
    public enum ArticelQuantityType
    {
        Undef = 0,

        Piece = 1,
        Bar = 2,
        Plate = 3


    }

    public interface IArticelItem
    {
            string Number { get; }
            ArticelQuantityType QuantityType { get; }


            bool IsEmpty();
    }

    public interface IERPSystem
    {
        string Id();

        /// <summary>
        /// Initialiert diese ERP-Schnittstelle.
        /// </summary>
        bool Init(out string ErrorMessageIfNok);

        bool Connect(out string ErrorMessageIfNok);
        void Disconnect();

        bool IsConnected();

        IArticelItem FindItem(string Param1, string Param2);
        IArticelItem GetItem(string Number);

        ICollection<string> GetProjectNames();

        /// <summary>
        /// AdditionalData defaults to null, so callers may send a Project without the extra project
        /// data.
        /// </summary>
        ERPResult SendOrder(Project Project, project AdditionalData = null);

    }
}
