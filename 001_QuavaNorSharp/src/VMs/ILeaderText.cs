/*
 * Leader text style: name, font and background brushes, font family, and a LeaderObjectVM through
 * MainVM.
 */
namespace QuavaNorSharp.VMs {

    public interface ILeaderText {

        string Name { get; set; }

        System.Windows.Media.Brush FontColor { get; set; }

        System.Windows.Media.Brush BackgroundColor { get; set; }

        System.Windows.Media.FontFamily FontStyle { get; set; }

        LeaderObjectVM MainVM { get; }
    }
}
