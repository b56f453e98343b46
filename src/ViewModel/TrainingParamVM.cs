/*
 * Training settings view model that offers lists of batch sizes, epoch counts and devices, and
 * forwards each choice to ConfigApp through its static delegates. The three change commands pass
 * on the selected item's text and ignore a null selection. Setting ModelName forwards the new name
 * before raising its change. The batch and epoch lists are created lazily on first read, while the
 * device list is filled in the constructor.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace LabelingApp.ViewModel
{
    public class TrainingParamVM : BaseVM
    {
        #region property

        #region command
        public ICommand BatchSizeChangeCmd { get; set; }
        public ICommand EpochsChangeCmd { get; set; }
        public ICommand DeviceChangeCmd { get; set; }
        #endregion

        private string modelName;

        public string ModelName
        {
            get { return modelName; }
            set
            {
                modelName = value;
                // ConfigApp receives the name first, and only then are bindings notified of the
                // change.
                ConfigApp.ActionSetModelName?.Invoke(value);
                OnPropertyChanged("ModelName");
            }
        }

        public ObservableCollection<string> batchSizeSource;

        public ObservableCollection<string> BatchSizeSource
        {
            get
            {
                if (batchSizeSource == null)
                {
                    batchSizeSource = new ObservableCollection<string>() { "32", " 64", "128", "256" };
                }
                return batchSizeSource;
            }
            set { batchSizeSource = value; OnPropertyChanged("BatchSizeSource"); }
        }

        public ObservableCollection<string> epochsSource;

        public ObservableCollection<string> EpochsSource
        {
            get
            {
                if (epochsSource == null)
                {
                    epochsSource = new ObservableCollection<string>() { "50", "100", "200", "300" };
                }
                return epochsSource;
            }
            set { epochsSource = value; OnPropertyChanged("EpochsSource"); }
        }

        public ObservableCollection<string> deviceSource;

        /// <summary>
        /// Filled by LoadDevice, from the constructor, with the devices a training run takes.
        /// </summary>
        public ObservableCollection<string> DeviceSource
        {
            get
            {
                return deviceSource;
            }
            set { deviceSource = value; OnPropertyChanged("DeviceSource"); }
        }
        #endregion

        public TrainingParamVM()
        {
            // LoadDevice assigns through the DeviceSource setter, so bindings are notified
            // whenever it runs.
            LoadDevice();
            BatchSizeChangeCmd = new RelayCommand<object>(p => true, p =>
            {
                // p is the selected item, and its ToString text is what ConfigApp receives, for
                // example "128".
                if (p == null)
                    return;
                else
                    ConfigApp.ActionSetBatchSize?.Invoke(p.ToString());
            });
            EpochsChangeCmd = new RelayCommand<object>(p => true, p =>
            {
                if (p == null)
                    return;
                else
                    ConfigApp.ActionSetEpochs?.Invoke(p.ToString());
            });
            DeviceChangeCmd = new RelayCommand<object>(p => true, p =>
            {
                if (p == null)
                    return;
                else
                    ConfigApp.ActionSetDevice?.Invoke(p.ToString());
            });
        }
        /// <summary>
        /// The CPU, or the first GPU by its index.
        /// </summary>
        public void LoadDevice()
        {
            // This replaces the whole collection rather than adding to it, so each call resets the
            // list to these two entries.
            DeviceSource = new ObservableCollection<string>() { "cpu", "0" };
        }
    }
}
