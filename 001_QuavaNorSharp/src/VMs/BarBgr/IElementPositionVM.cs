/*
 * Alignment view-model contract: the view reads a list of alignment values paired with strings and
 * sets SelectedAlignment.
 */
namespace QuavaNorSharp.VMs.BarBgr { // Bauteil-Positionen-VM

    using QuavaNorSharp.Models.BarBgr;
    using System;
    using System.Collections.Generic;

    public interface IElementPositionVM {

        // View
        List<Tuple<AlignmentType, String>> AlignmentList { get; }

        // ViewModel
        AlignmentType SelectedAlignment { get; set; }
    }
}
