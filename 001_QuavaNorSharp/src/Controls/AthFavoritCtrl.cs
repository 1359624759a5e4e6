/*
 * A small user control with two image buttons that save and restore a favorite for the object type
 * held in ObjType. Each click passes ObjType and the parent window's handle, as a 64-bit number,
 * to Ath.FavSave or Ath.FavRestore, and does nothing while ObjType is empty. On load the two
 * buttons are resized to split the control's width between them. AthFavoritCtrlDesigner lets each
 * inner button be edited in the designer.
 */
using QuavaNorSharp.Properties;

using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.Design.Behavior;

using Ath_Net;

using Cpl_Net;

namespace QuavaNorSharp.Controls
{
    [
    Designer(typeof(AthFavoritCtrlDesigner))
    ]
    public partial class AthFavoritCtrl : UserControl
    {
        /// <summary>
        /// Empty by default, which leaves both buttons without effect until a type is set.
        /// </summary>
        private string _objType = string.Empty;
        [Category("ATHENA")]
        public string ObjType
        {
            get { return _objType; }
            set
            {
                if (_objType == value) { return; }
                _objType = value;
            }
        }

        public AthFavoritCtrl()
        {
            InitializeComponent();
        }

        private void favSaveBtn_Click(object sender, EventArgs e)
        {
            if (ObjType.Length > 0)
            {
                Ath.FavSave(ObjType, this.Parent.Handle.ToInt64());
            }
        }

        private void favRestoreBtn_Click(object sender, EventArgs e)
        {
            if (ObjType.Length > 0)
            {
                Ath.FavRestore(ObjType, this.Parent.Handle.ToInt64());
            }
        }

        private void favSaveBtn_MouseHover(object sender, EventArgs e)
        {
            // The tooltip text is set anew on each hover from message key DLG_007, with a second
            // text passed along; the restore button does the same with toolTip2 and DLG_008.
            toolTip1.SetToolTip(favSaveBtn, Main.msgGet("DLG_007", "Favorit speichern"));
        }

        private void favRestoreBtn_MouseHover(object sender, EventArgs e)
        {
            toolTip2.SetToolTip(favRestoreBtn, Main.msgGet("DLG_008", "Favorit holen"));
        }

        /// <summary>
        /// Content serialization makes the designer write out the properties of the inner button
        /// rather than a reference to it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Button SaveBtn
        {
            get { return favSaveBtn; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Button RestoreBtn
        {
            get { return favRestoreBtn; }
        }

        private void AthFavoritCtrl_Load(object sender, EventArgs e)
        {
            // Each button gets half the width less 5 pixels and the full height; at the designer
            // size 88 by 38, w_button is 39 and the restore button moves to x = 0 + 39 + 5 = 44.
            int w_button = this.Width / 2 - 5;
            favSaveBtn.Size = new Size(w_button, this.Height);
            favSaveBtn.BackgroundImageLayout = ImageLayout.Stretch;
            favRestoreBtn.Size = new Size(w_button, this.Height);
            favRestoreBtn.BackgroundImageLayout = ImageLayout.Stretch;

            int xPos = favSaveBtn.Location.X + w_button + 5;
            int yPos = favRestoreBtn.Location.Y;
            favRestoreBtn.Location = new Point(xPos, yPos);
        }
    }

    #region Designer
    /// <summary>
    /// ParentControlDesigner with EnableDesignMode lets each inner button be selected and edited on
    /// its own, under the given name, when the control sits on a form.
    /// </summary>
    public class AthFavoritCtrlDesigner : ParentControlDesigner
    {
        // By default, the user won't be able to enter the design-mode of the inner control.
        public override void Initialize(System.ComponentModel.IComponent component)
        {
            base.Initialize(component); // 'calls base' is required!

            AthFavoritCtrl parent = component as AthFavoritCtrl;

            if (parent != null)
            {
                // Enable design mode for the first child control
                var childcontrol1 = parent.SaveBtn;
                if (childcontrol1 != null)
                {
                    this.EnableDesignMode(childcontrol1, "favSaveBtn");
                }

                // Enable design mode for the second child control
                var childcontrol2 = parent.RestoreBtn;
                if (childcontrol2 != null)
                {
                    this.EnableDesignMode(childcontrol2, "favRestoreBtn");
                }
            }
        }
    }
    #endregion
}
