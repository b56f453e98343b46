/*
 * Sends each training-parameter combo box selection to the matching TrainingParamVM command,
 * passing the selected item.
 */
using LabelingApp.ViewModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Ribbon;

namespace LabelingApp.View
{
    /// <summary>
    /// Interaction logic for TrainingParam.xaml
    /// </summary>
    public partial class TrainingParam : UserControl
    {
        public TrainingParam()
        {
            InitializeComponent();
        }

        /// <summary>
        /// DataContext must be a TrainingParamVM, or the cast gives null and the call throws; the
        /// same holds for the two handlers below.
        /// </summary>
        private void cbx_batchsize_SelectionChanged(object sender, SelectionChangedEventArgs e) => (DataContext as TrainingParamVM).BatchSizeChangeCmd.Execute(cbx_batchsize.SelectedItem);

        private void cbx_epochs_SelectionChanged(object sender, SelectionChangedEventArgs e) => (DataContext as TrainingParamVM).EpochsChangeCmd.Execute(cbx_epochs.SelectedItem);

        private void cbx_device_SelectionChanged(object sender, SelectionChangedEventArgs e) => (DataContext as TrainingParamVM).DeviceChangeCmd.Execute(cbx_device.SelectedItem);
    }
}
