/*
 * Hosts a Windows Forms BravatecDisplayImage inside a WindowsFormsHost and feeds it the Gdx
 * graphic bound to the Graphic property. The host is created when the control loads, but only if
 * none exists yet, and it starts with the current Graphic zoomed to extents. On Unloaded the host
 * is disposed and the content cleared, so the next Loaded builds a fresh one. Changes to Graphic
 * while a host exists are forwarded by the change callback; Loaded applies any value set before
 * that.
 */
using NetBase.GdxFolder;
using NetBase.Views.Controls.WinFormsControls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;

namespace NetBase.Views.Controls
{
    public partial class GdxView : UserControl
    {
        /// <summary>
        /// Registers Graphic with two callbacks: a change callback that hands the new value to the
        /// hosted display, and a coerce callback that zooms an existing display for any non-null
        /// value.
        /// </summary>
        public static readonly DependencyProperty GraphicProperty =
           DependencyProperty.Register("Graphic", typeof(Gdx), typeof(GdxView),
           new FrameworkPropertyMetadata(new PropertyChangedCallback(GraphicChangedCallback), new CoerceValueCallback(GraphicValueCallback)));
        public Gdx Graphic
        {
            get { return (Gdx)GetValue(GraphicProperty); }
            set { SetValue(GraphicProperty, value); }
        }

        /// <summary>
        /// Does nothing while Host is null, before the first Loaded or after Unloaded; Loaded then
        /// applies Graphic itself. A null new value is passed to SetGdx as it is.
        /// </summary>
        private static void GraphicChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            GdxView current = d as GdxView;
            if (current.Host != null)
            {
                BravatecDisplayImage cr = current.Host.Child as BravatecDisplayImage;
                cr.SetGdx(e.NewValue as Gdx);
                cr.zoomExtents();
            }
        }

        /// <summary>
        /// Returns the value unchanged; its only side effect is a zoomExtents call on an existing
        /// host when the value is non-null.
        /// </summary>
        private static object GraphicValueCallback(DependencyObject d, object baseValue)
        {
            if (baseValue != null)
            {
                GdxView current = d as GdxView;
                if (current.Host != null)
                {
                    BravatecDisplayImage cr = current.Host.Child as BravatecDisplayImage;
                    cr.zoomExtents();
                }
            }
            return baseValue;
        }

        public GdxView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Disposing Host and setting it to null lets the next Loaded, such as when the control is
        /// placed back in the visual tree, build a new host instead of reusing a disposed one.
        /// </summary>
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            Host?.Dispose();
            Host = null;
            Content = null;
        }

        /// <summary>
        /// The Host == null check keeps repeated Loaded events from creating a second host while
        /// one is still alive.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (Host == null)
            {
                WindowsFormsHost wfh = new WindowsFormsHost();

                BravatecDisplayImage cdi = new BravatecDisplayImage();

                if (Graphic != null)
                {
                    cdi.SetGdx(Graphic);
                    cdi.zoomExtents();
                }

                wfh.Child = cdi;

                Host = wfh;
                Content = Host;
                UpdateLayout();
            }
        }
    }
}
