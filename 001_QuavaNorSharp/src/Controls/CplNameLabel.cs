using System.ComponentModel;
using System.Windows.Forms;
using Cpl_Net;

namespace QuavaNorSharp.Controls
{
    /// <summary>
    /// Shows the library name of the object referenced by the "OBJ" entry of a data pointer.
    /// </summary>
    public class CplNameLabel : Label
    {
        public CplNameLabel()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Sets the txt.
        /// </summary>
        /// <param name="obj">The object.</param>
        public void setTxt(DtaFilePointer obj)
        {
            // A null pointer leaves the current text unchanged, while a missing OBJ clears it.
            if (obj == null)
            {
                return;
            }
            string txt = "";
            Ename e = new Ename();
            if (obj.get(new object[] { "", "OBJ" }, ref e))
            {
                txt = Main.strLibName(Main.objDictName(e, false));
            }
            Text = txt;
        }

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }
    }
}
