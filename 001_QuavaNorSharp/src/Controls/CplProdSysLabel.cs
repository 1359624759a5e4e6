using System.ComponentModel;
using System.Windows.Forms;
using Cpl_Net;

namespace QuavaNorSharp.Controls
{
    /// <summary>
    /// Shows either the library folder path or the product system, depending on libDwgIsTree.
    /// </summary>
    public class CplProdSysLabel : Label
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CplProdSysLabel"/> class.
        /// </summary>
        public CplProdSysLabel()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Sets the txt.
        /// </summary>
        /// <param name="obj">The object.</param>
        public void setTxt(DtaFilePointer obj)
        {
            if (obj == null)
            {
                return;
            }
            string[] path = new string[0];
            Ename e = new Ename();
            if (obj.get(new object[] { "", "OBJ" }, ref e))
            {
                _ = Main.objDictPath(e, ref path);
            }
            // The first two path elements are cut off. Paths of two elements or fewer give an
            // empty folder text.
            path = path.Length > 2 ? cpl.lst_cut(path, 2) : new string[0];
            Text = cpl.libDwgIsTree() ? path.Length > 0 ? Main.libFolderPath(path) : "" : Main.lobjProdSys(obj);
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
