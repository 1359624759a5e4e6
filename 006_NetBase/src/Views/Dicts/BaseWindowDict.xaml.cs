/*
 * Code-behind of a WPF resource dictionary that adds an opaque brush, loads the XAML and then
 * attaches a window icon to the BaseWindow style. Embedded icon resources are turned into frozen
 * BitmapImages keyed by an application code, and the code read from configuration picks the icon.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Cpl_Net;
using NetBase.Properties;
using SysBit = System.Drawing.Bitmap;
using SysImgFormat = System.Drawing.Imaging.ImageFormat;
using MagBitCacheOptions = System.Windows.Media.Imaging.BitmapCacheOption;

namespace NetBase.Views.Dicts
{
    public partial class BaseWindowDict
    {
        private const string DefaultBackgroundColorKey = "DefaultBackgroundColor";
        private Dictionary<string, BitmapImage> Icons = new Dictionary<string, BitmapImage>();

        public BaseWindowDict()
        {
            // The brush is added before InitializeComponent, so it is already in the dictionary
            // while the XAML content loads.
            AddBackgroundColor();
            InitializeComponent();
            FillIcons();
            // This has to run after InitializeComponent, since the BaseWindow style it changes is
            // not added in code and the "as Style" cast would yield null.
            SetAppropriateWindowIcon();
        }

        /// <summary>
        /// Initializing the icons into BitmapImages.
        /// The bitmaps are accessible through a Dictionary.
        /// </summary>
        private void FillIcons()
        {
            Icons.Add("ATH" , ToBitmapImage(Resources.ATHENA.ToBitmap()));
            Icons.Add("BCA" , ToBitmapImage(Resources.norsadex.ToBitmap()));
            Icons.Add("SCC" , ToBitmapImage(Resources.eldador_cad.ToBitmap()));
        }

        public BitmapImage ToBitmapImage(SysBit bitmap)
        {
            using var memory = new MemoryStream();
            bitmap.Save(memory, SysImgFormat.Png);
            // Save leaves the stream at its end, so without this rewind the image would read no
            // data.
            memory.Position = 0;
            var bitmapImage = new BitmapImage();
            bitmapImage.BeginInit();
            bitmapImage.StreamSource = memory;
            // OnLoad decodes all pixels in EndInit, so the stream can be disposed when the method
            // returns.
            bitmapImage.CacheOption = MagBitCacheOptions.OnLoad;
            bitmapImage.EndInit();
            // Freezing makes the image immutable and usable from threads other than the one that
            // created it.
            bitmapImage.Freeze();
            return bitmapImage;
        }

        private void AddBackgroundColor()
        {
            var defaultBackgroundColor = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 240, 240, 240));
            this.Add(DefaultBackgroundColorKey , defaultBackgroundColor);
        }

        private void SetAppropriateWindowIcon()
        {
            var app = "";
            Main.cfgGet("*APPL*" , ref app);
            // When the code has no matching entry, icon stays null and the style sets a null
            // window icon.
            Icons.TryGetValue(app , out var icon);

            (this[ "BaseWindow" ] as Style).Setters.Add(new Setter(Window.IconProperty , icon));
        }

        private SolidColorBrush BrushFromDrawingColor(System.Drawing.Color drawingColor)
        {
            // FromRgb ignores the alpha of the drawing color, so the brush is always fully opaque.
            var solidColorBrush = new SolidColorBrush(System.Windows.Media.Color.FromRgb(drawingColor.R ,
                drawingColor.G , drawingColor.B));
            return solidColorBrush;
        }
    }
}
