/*
 * Keeps the list of label classes shown in the class panel and mirrors it to a classes.txt file in
 * the labelling folder. View commands add, delete, reload and save classes. Static delegates set
 * in InitConnection let other view models load a folder's classes, read the selected class or a
 * class's index, save the list and add a class. The selected class lives in selectedItem, changes
 * only through SelectionChangedCmd and is forwarded to ImageVM. ConfigApp.NumClass drives colour
 * choice, and ConfigApp.PathClassed is the file that loads and saves use.
 */
using LabelingApp.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace LabelingApp.ViewModel
{
    public class ClassesVM : BaseVM
    {
        private ObservableCollection<ClassInfo> classSource;
        public ICommand AddClassCommand { get; set; }
        public ICommand DeleteClassCommand { get; set; }
        public ICommand SelectionChangedCmd { get; set; }
        public ICommand ReloadClassCmd { get; set; }
        public ICommand SaveClassCmd { get; set; }
        public ICommand DeleteOverlayCmd { get; set; }
        /// <summary>
        /// Created on first read, so it is never null, even before any folder is loaded.
        /// </summary>
        public ObservableCollection<ClassInfo> ClassSource
        {
            get
            {
                if (classSource == null) { classSource = new ObservableCollection<ClassInfo>(); }
                return classSource;
            }
            set
            {
                classSource = value; OnPropertyChanged("ClassSource");
            }
        }
        private string name;
        public string Name
        {
            get => name;
            set
            {
                name = value;
                OnPropertyChanged("Name");
            }
        }
        private int selectIndexClass;
        public int SelectIndexClass
        {
            get => selectIndexClass;
            set
            {
                selectIndexClass = value;
                OnPropertyChanged("SelectIndexClass");
            }
        }
        private ClassInfo selectedItem;
        /// <summary>
        /// These delegates are static and reassigned by every constructed ClassesVM, so the most
        /// recently built instance serves all callers.
        /// </summary>
        public static Func<ClassInfo> FuncGetCurrentClass;
        public static Func<string, int> FunGetClassIndex;
        public static Action<object> SaveClassTxt;
        public static Action<string> ActionLoadClasses;
        public static Action<object> ActionEnterNewClass;
        public ClassesVM()
        {
            InitCommand();
            InitConnection();
        }
        public void InitCommand()
        {
            this.AddClassCommand = new RelayCommand<object>((p) => { return true; }, (p) =>
            {
                AddClass();
            });
            this.DeleteClassCommand = new RelayCommand<object>((p) => { return true; }, (p) =>
            {
                if (ClassSource.Count() == 0)
                {
                    MessageBox.Show("Please Add Class First !!!", "Delete Class", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return;
                }
                // Covers a non-empty list with nothing selected and shows the same prompt as the
                // empty-list case.
                if (selectedItem == null)
                {
                    MessageBox.Show("Please Add Class First !!!", "Delete Class", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return;
                }
                var result = MessageBox.Show("Delete ???", "Delete Class", MessageBoxButton.YesNo, MessageBoxImage.Asterisk);
                if (result == MessageBoxResult.Yes)
                {
                    // Colours of the remaining classes are kept. For example, deleting one of
                    // three classes leaves NumClass at 2, so the next added class takes Yellow, at
                    // index 2.
                    ConfigApp.NumClass--;
                    // The name is taken first: the removal clears selectedItem through
                    // SelectionChanged. The class file is saved after the removal.
                    var className = selectedItem.ClassName;
                    ClassSource.Remove(selectedItem);
                    ImageVM.DeleteClass?.Invoke(className);
                }
            });
            this.SelectionChangedCmd = new RelayCommand<object>((p) => { return true; }, (p) =>
            {
                // p is the ListView passed by ClassView. selectedItem becomes null when the
                // selection is cleared, and that null is passed on to ImageVM as well.
                var listView = p as ListView;
                selectedItem = listView.SelectedItem as ClassInfo;
                ImageVM.ActionUpdateClass?.Invoke(selectedItem);
            });
            this.ReloadClassCmd = new RelayCommand<object>((p) => { return true; }, (p) =>
            {
                LoadClasses();
            });
            this.SaveClassCmd = new RelayCommand<object>((p) => { return true; }, (p) =>
            {
                // Writes only over an existing file, one name per line; SaveClassTxt, in contrast,
                // creates the file when it is absent.
                if (!System.IO.File.Exists(ConfigApp.PathClassed))
                {
                    return;
                }
                var lines = ClassSource.Select(x => x.ClassName).ToArray();
                System.IO.File.WriteAllLines(ConfigApp.PathClassed, lines);
            });
            this.DeleteOverlayCmd = new RelayCommand<object>((p) => { return true; }, (p) =>
            {
                ImageVM.ActionDeleteOverlay?.Invoke(null);
            });
        }
        public void InitConnection()
        {
            ActionLoadClasses = (pathFile) =>
            {
                ClassSource.Clear();
                ConfigApp.NumClass = 0;
                DirectoryInfo directoryInfo = new DirectoryInfo(pathFile);
                // Set even when the folder has no classes.txt, so its classes are saved with it.
                ConfigApp.PathClassed = Path.Combine(pathFile, "classes.txt");
                // Only the first match is read. If the folder has no classes.txt, the list stays
                // empty and NumClass stays 0.
                foreach (var file in directoryInfo.GetFiles("classes.txt"))
                {

                    string[] lines = System.IO.File.ReadAllLines(file.FullName);
                   
                    ConfigApp.NumClass = lines.Length;
                    foreach (var name in lines)
                    {
                        // Array.IndexOf finds the first equal line, so a repeated name takes the
                        // colour of its first occurrence: lines a, b, a give Red, LightGreen, Red.
                        int id = Array.IndexOf(lines, name);
                        ClassSource.Add(new ClassInfo() { ClassName = name, ClassColor = ConfigApp.listClassColor[id % ConfigApp.listClassColor.Count] });
                    }


                    break;
                }



            };
            FuncGetCurrentClass = () =>
            {

                // When nothing is selected the index is reset to 0, but the method still returns
                // the null it held before that reset.
                if (selectedItem == null)
                {
                    SelectIndexClass = 0;
                }
                return selectedItem;
            };
            FunGetClassIndex = (className) =>
            {
                // -1 means no classes are loaded. With a non-empty list, First throws if no class
                // has that name, so callers must pass an existing name.
                if (ClassSource.Count() == 0)
                {
                    return -1;
                }
                // This local shadows the selectedItem field and leaves the current selection
                // untouched.
                var selectedItem = ClassSource.First(x => x.ClassName == className);
                return ClassSource.IndexOf(selectedItem);
            };
            SaveClassTxt = (obj) =>
            {
                StringBuilder lines = new StringBuilder();
                foreach (var item in ClassSource)
                {
                    // Each name ends with a line feed, so the file ends with one and no carriage
                    // returns are written.
                    lines.Append(item.ClassName + "\n");
                }
                System.IO.File.WriteAllText(ConfigApp.PathClassed, lines.ToString());
            };
            ActionEnterNewClass = (obj) =>
            {
                AddClass();
            };
        }
        public void LoadClasses()
        {



            // A missing file leaves the current list and NumClass unchanged.
            if (!System.IO.File.Exists(ConfigApp.PathClassed))
            {
                return;
            }
            var lines = System.IO.File.ReadAllLines(ConfigApp.PathClassed);
            ClassSource.Clear();
            ConfigApp.NumClass = lines.Length;
            // Colours follow line order: line i gets the colour at i modulo the colour count.
            for (int i = 0; i < lines.Length; i++)
            {
                ClassSource.Add(new ClassInfo() { ClassName = lines[i], ClassColor = ConfigApp.listClassColor[i % ConfigApp.listClassColor.Count] });
            }
        }
        private void AddClass()
        {
            // Only a null Name is refused here. The duplicate check below uses exact,
            // case-sensitive string equality.
            if (Name == null)
            {
                MessageBox.Show("Put Class Name First !!!", "Add Class", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            if (ClassSource.Any((_classSource) => _classSource.ClassName == Name))
            {
                MessageBox.Show("Class Name Already Exits !!!", "Add Class", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            // The colour comes from NumClass before it is raised; with 11 classes the new one gets
            // index 11 % 11 = 0, Red. Nothing is written to disk here.
            ClassInfo classInfo = new ClassInfo()
            {
                ClassName = Name,
                ClassColor = ConfigApp.listClassColor[ConfigApp.NumClass % ConfigApp.listClassColor.Count],
            };

            ClassSource.Add(classInfo);
            ConfigApp.NumClass++;
        }
    }
}
