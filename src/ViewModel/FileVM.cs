/*
 * Keeps the list of image files from one folder and the entry picked in the list, and shares both
 * with other view models through static delegates. ActionLoadFolder fills FileSource: each file
 * matching ConfigApp.ImageFormat gets a label path (same name, .txt extension) and boxes read
 * through ImageVM.FuncGenOverlayShape. Picking an item in the ListView stores it as currentLabel
 * and passes it to ImageVM.ActionClickImageItem, which shows the image. The delegates are assigned
 * in the constructor, so they act on the most recently built FileVM.
 */
using LabelingApp.Model;
using LabelingApp.View;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace LabelingApp.ViewModel
{
    public class FileVM:BaseVM
    {
        public static Action<string> ActionLoadFolder;
        ObservableCollection<InforLabel> fileSource;
        /// <summary>
        /// Created on first read, so bindings and the loader's adds never see null.
        /// </summary>
        public ObservableCollection<InforLabel> FileSource
        {
            get
            {
                if (fileSource == null)
                {
                    fileSource = new ObservableCollection<InforLabel>();
                }
                return fileSource;
            }
            set
            {
                fileSource = value;
                OnPropertyChanged("FileSource");
            }
        }
        public static Func<InforLabel> FuncGetCurrentLabel;
        public static Func<ObservableCollection<InforLabel>> FuncGetFileSouce;
        InforLabel currentLabel;
        public ICommand SelectionChangedCmd { get; set; }
        public static Action<int> ActionDeleteOverlay;

        public FileVM()
        {
            InitCommand();
            InitConnection();
        }

        public void InitCommand()
        {
            // The ListView itself is the command parameter; an empty list is ignored, so nothing
            // is looked up after the list has been cleared.
            SelectionChangedCmd = new RelayCommand<object>((p) => { return true; }, (p) => {

                if((p as ListView).Items.Count == 0)
                {
                    return;
                }
                currentLabel = (p as ListView).SelectedValue as InforLabel;
                ImageVM.ActionClickImageItem?.Invoke(currentLabel);
            });
        }
        public void InitConnection()
        {
            // A path that is not an existing folder leaves the current list unchanged.
            ActionLoadFolder = new Action<string>((pathFile) => {

                if (!Directory.Exists(pathFile))
                {
                    return;
                }
                fileSource.Clear();
                DirectoryInfo dir = new DirectoryInfo(pathFile);
                var Files = dir.GetFiles(ConfigApp.ImageFormat);
                // Files are listed on the calling thread; the task then runs the adds on the UI
                // dispatcher because FileSource is bound to the view.
                Task loadFile = new Task(() =>
                {
                    Application.Current.Dispatcher.Invoke(new Action(() => {

                        foreach (var file in Files)
                        {
                            // For example, C:\img\a.jpg gets the label path C:\img\a.txt. Its
                            // boxes are scaled by ImageVM's displayed size at the time of loading.
                            FileSource.Add(new InforLabel
                            {
                                NameImage = file.Name,
                                PathImage = file.FullName,
                                PathLabel = Path.ChangeExtension(file.FullName, ".txt"),
                                Overlayshape = ImageVM.FuncGenOverlayShape?.Invoke(Path.ChangeExtension(file.FullName, ".txt"))
                            }
                           ); 
                       
                        }
                    }));
                });
                loadFile.Start();

            });

            FuncGetCurrentLabel = () =>
            {
                return currentLabel;
            };
            FuncGetFileSouce = () => {
                return FileSource;
            };
            // Removes the box at the given position from the selected label's list, and ignores an
            // index at or past the end. ImageVM.ActionSetRect passes the clicked box's position in
            // OverlayShapes.
            ActionDeleteOverlay = (idxRemove) =>
            {
                if(idxRemove>=currentLabel.Overlayshape.Count())
                {
                    return;
                }
                currentLabel.Overlayshape.RemoveAt(idxRemove);
            };
        }


    }
}
