/*
 * Forwards a selection change in the file list to FileVM, passing the ListView itself as the
 * command parameter.
 */
using LabelingApp.ViewModel;
using System.Windows.Controls;

namespace LabelingApp.View
{
    /// <summary>
    /// Interaction logic for FileView.xaml
    /// </summary>
    public partial class FileView : UserControl
    {
        public FileView()
        {
            InitializeComponent();
        }

        private void lstview_SelectionChanged(object sender, SelectionChangedEventArgs e) => (DataContext as FileVM).SelectionChangedCmd.Execute(lstview);
    }
}
