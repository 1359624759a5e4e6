/*
 * Position data for an entry: its numbers, count and weight, which can be refreshed from data
 * items.
 */
using Cpl_Net;

namespace QuavaNorSharp.Models.AthProject.Interfaces
{
    public interface IPositionable
    {
        string PosNumber { get; set; }
        string ItemNumber { get; set; }
        uint Count { get; set; }
        double Weight { get; set; }

        /// <summary>
        /// Takes two pairs of data items and reports the outcome as a bool.
        /// </summary>
        bool UpdateFrom(DataItem xr, DataItem gen, DataItem xr0, DataItem gen0);
    }
}
