using System.Windows.Controls;
using System.Windows.Media;
using System.Windows;

namespace QuavaNorSharp.CPL.Views
{
    /// <summary>
    /// A button with an image and wether or not it has a dropdown.
    /// </summary>
    class ImageButton : Button
    {
        /// <summary>
        /// Image shown on the button; null by default, which leaves the button without an image.
        /// </summary>
        public ImageSource ImageSource
        {
            get { return (ImageSource)GetValue(ImageSourceProperty); }
            set { SetValue(ImageSourceProperty, value); }
        }

        // Using a DependencyProperty as the backing store for ImageSource. 
        //This enables animation, styling, binding, etc...
        public static readonly DependencyProperty ImageSourceProperty =
            DependencyProperty.RegisterAttached("ImageSource", typeof(ImageSource), typeof(ImageButton), new UIPropertyMetadata(null));

        /// <summary>
        /// Whether the property is active or not. 
        /// </summary>
        public bool IsActive
        {
            get { return (bool)GetValue(IsActiveProperty); }
            set { SetValue(IsActiveProperty, value); }
        }

        /// <summary>
        /// /// Whether the property is active or not. Dependency Property.
        /// </summary>
        public static readonly DependencyProperty IsActiveProperty =
            DependencyProperty.RegisterAttached("IsActive", typeof(bool), typeof(ImageButton), new UIPropertyMetadata(false));

        /// <summary>
        /// Defaults to false; this only flags a drop-down, and no drop-down is opened by this
        /// class.
        /// </summary>
        public bool HasDropdown
        {
            get { return (bool)GetValue(HasDropdownProperty); }
            set { SetValue(HasDropdownProperty, value); }
        }

        // Using a DependencyProperty as the backing store for HasDropdown.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty HasDropdownProperty =
            DependencyProperty.RegisterAttached("HasDropdown", typeof(bool), typeof(ImageButton), new UIPropertyMetadata(false));
    }
}
