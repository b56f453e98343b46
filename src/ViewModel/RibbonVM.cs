/*
 * Ribbon view model that opens an image folder, saves labels and classes, adds rectangles and
 * picks the image file pattern. It does most of this by calling static delegates on other view
 * models and on ConfigApp. The static LoadFolderImg delegate is pointed at this instance's
 * LoadFolder, so code without a reference to the ribbon can open the folder dialog. Each delegate
 * call uses ?., so a delegate nobody has assigned is skipped without error.
 */
using LabelingApp.Helper;
using LabelingApp.Model;
using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using System.Windows.Input;

namespace LabelingApp.ViewModel
{
    public class RibbonVM : BaseVM
    {
        #region action
        public static Action<object> LoadFolderImg;
        #endregion
        #region Command
        public ICommand LoadFolderCommand { get; set; }
        public ICommand NewRectangleCommand { get; set; }

        public ICommand SaveLabelCommand { get; set; }

        public ICommand SelectionChangedCmd { get; set; }
        #endregion

        #region property
        private ObservableCollection<string> imageFromatSource;

        public ObservableCollection<string> ImageFormatSource
        {
            get
            {
                if (imageFromatSource == null)
                {
                    // These display names match the cases in SelectionChangedCmd. A name added
                    // here needs a case there too, or the default branch ignores it.
                    imageFromatSource = new ObservableCollection<string>() { "JPG", "PNG", "BMP", "JPEG" };
                }
                return imageFromatSource;
            }
            set { imageFromatSource = value; OnPropertyChanged("ImageFormatSource"); }
        }
        #endregion
        public RibbonVM()
        {
            InitCommand();
            InitConnection();
        }
        private void InitCommand()
        {
            LoadFolderCommand = new RelayCommand<object>(p => true, p =>
            {
                LoadFolder();

            });
            NewRectangleCommand = new RelayCommand<object>(p => true, p =>
            {
                ImageVM.ActionNewRectangle?.Invoke(null);
            });

            SaveLabelCommand = new RelayCommand<object>(p => true, p =>
            {
                // Labels are saved before the class list, and both delegates receive null.
                ImageVM.ActionSaveLabel?.Invoke(null);
                ClassesVM.SaveClassTxt?.Invoke(null);
             
            });

            SelectionChangedCmd = new RelayCommand<object>(p => true, p =>
            {
                if (p == null)
                    return;
                else
                {
                    // The selected item's text picks a lower-case file pattern: PNG gives *.png.
                    // Any other text leaves the current format unchanged.
                    switch (p.ToString())
                    {
                        case "JPG":
                            ConfigApp.ActionSetImageFormat?.Invoke("*.jpg");
                            break;
                        case "PNG":
                            ConfigApp.ActionSetImageFormat?.Invoke("*.png");
                            break;
                        case "BMP":
                            ConfigApp.ActionSetImageFormat?.Invoke("*.bmp");
                            break;
                        case "JPEG":
                            ConfigApp.ActionSetImageFormat?.Invoke("*.jpeg");
                            break;
                        default:
                            break;
                    }
                }
            });
        }

        public void InitConnection()
        {
            // Each new RibbonVM replaces this delegate, so the most recently built ribbon is the
            // one that opens the dialog.
            LoadFolderImg = (obj) => { LoadFolder(); };
        }

        private void LoadFolder()
        {
            var folderDialog = new FolderBrowserDialog();
            folderDialog.SelectedPath = "E:\\Traning-Labeling-App\\train";
            // On cancel nothing changes. On OK the folder is first stored in ConfigApp, then the
            // view is cleared, and only then are classes and files loaded from that folder.
            if (folderDialog.ShowDialog() == DialogResult.OK)
            {
                ConfigApp.folderLabel = folderDialog.SelectedPath;
                ImageVM.ActionClearView?.Invoke(true);
                ClassesVM.ActionLoadClasses?.Invoke(ConfigApp.folderLabel);
                FileVM.ActionLoadFolder?.Invoke(ConfigApp.folderLabel);

            }
        }
    }
}
