using Cpl_Net;
using NetBase.VMs;

namespace QuavaNorSharp.VMs
{
    /// <summary>
    /// The sealing tape dialog (SealtapeView). Its controls are filled and read by the view; the
    /// view model gives the window its title and help topic and closes it with 1 (OK) or 0.
    /// </summary>
    public class SealtapeVM : CommandVM
    {
        public SealtapeVM() : base(null)
        {
            HelpTopic = "~_HLBZ";
            WindowTitle = Main.msgGet("ATH_OBJ_231", "Dichtschnur");
        }

        protected override bool CanApply() => true;

        protected override void OnApply() { }
    }
}
