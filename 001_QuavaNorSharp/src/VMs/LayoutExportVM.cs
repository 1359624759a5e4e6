using System.Linq;
using Cpl_Net;
using NetBase.VMs;

namespace QuavaNorSharp.VMs
{
    /// <summary>
    /// The layout export dialog (LayoutExportView): the drawing's layouts (without the model
    /// space) to choose from; the view preselects the current one.
    /// </summary>
    public class LayoutExportVM : CommandVM
    {
        public LayoutExportVM() : base(null)
        {
            HelpTopic = "~_LAYOUT_EXPORT";
            WindowTitle = Main.msgGet("ATH_AUX_061", "Layouts exportieren");
        }

        /// <summary>The drawing's layout names, model space left out.</summary>
        public string[] Layouts
        {
            get
            {
                string[] layouts = new string[0];
                Main.acad_layouts(ref layouts);
                return layouts.Where(l => l != "Model").ToArray();
            }
        }

        protected override bool CanApply() => true;

        protected override void OnApply() { }
    }
}
