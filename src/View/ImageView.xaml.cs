using System.Windows;
using System.Windows.Controls;

namespace LabelingApp.View
{
    /// <summary>
    /// Interaction logic for ImagePreview.xaml
    /// </summary>
    public partial class ImageView : UserControl
    {
        /// <summary>
        /// Builds the image and its shape overlay grid.
        /// </summary>
        public ImageView() => InitializeComponent();
    }
}
