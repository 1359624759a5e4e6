/*
 * Runs a dialog around a new SealtapeOrderVM. The view-model closes the window through
 * CloseAction; on close, the result code is copied to a public field, and for code 1 the new data
 * is copied too. On load, the window icon is set from one of two embedded bitmaps, chosen by the
 * application config.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows;
using System.Windows.Media.Imaging;
using Bravatec_Net = Cpl_Net;

namespace QuavaNorSharp.Views
{

    /// <summary>
    /// Interaction logic for SealtapeOrderView.xaml
    /// </summary>
    public partial class SealtapeOrderView : Window
    {
        public SealtapeOrderView()
        {
            InitializeComponent();

            _vm = new VMs.SealtapeOrderVM();
            this.DataContext = _vm;

            // An action the view-model already holds is kept; otherwise the view-model closes this
            // window through this one.
            if (_vm.CloseAction == null)
                _vm.CloseAction = new Action(() => Close());

            Title = Bravatec_Net.Main.msgGet("ATH_OBJ_230", "Artikel Dichtschnur");
            btnOK.Content = Bravatec_Net.Main.msgGet("DLG_001", "OK");
            btnCancel.Content = Bravatec_Net.Main.msgGet("DLG_002", "Abbrechen");
        }

        private void DlgClosed(object sender, EventArgs e)
        {
            _ret = _vm._ret;
            // newData is set only when _ret is 1; for any other code it keeps its earlier value.
            if (_ret == 1)
                newData = _vm.newData;
        }

        private void DlgLoaded(object sender, RoutedEventArgs e)
        {
            string appl = "ATH";
            Bravatec_Net.Main.cfgGet("*APPL*", ref appl);

            Bitmap bitmap;
            if (appl == "SCC")
                bitmap = Properties.Resources.Eldador_cad.ToBitmap();
            else
                bitmap = Properties.Resources.Athena;

            using (MemoryStream stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Png);
                // The stream is rewound so BitmapImage reads the PNG from its start. OnLoad reads
                // it fully during EndInit, so the stream can be disposed after the using block.
                stream.Position = 0;

                BitmapImage image = new BitmapImage();
                image.BeginInit();
                image.StreamSource = stream;
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.EndInit();
                image.Freeze();

                Icon = image;
            }
        }
    }
}
