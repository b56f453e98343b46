/*
 * Forwards size changes and mouse moves on the image to ImageVM commands, passing only the image
 * element, not the event arguments.
 */
using LabelingApp.ViewModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace LabelingApp.View
{
    /// <summary>
    /// Interaction logic for ImagePreview.xaml
    /// </summary>
    public partial class ImageView : UserControl
    {
        public ImageView() => InitializeComponent();

        /// <summary>
        /// DataContext must be an ImageVM; any other value makes the cast null and the call throw.
        /// </summary>
        private void image_SizeChanged(object sender, SizeChangedEventArgs e) => (DataContext as ImageVM).ChangeSizeImageGrid.Execute(image);

        private void image_MouseMove(object sender, MouseEventArgs e) => (DataContext as ImageVM).MouseMoveCommand.Execute(image);
    }
}
