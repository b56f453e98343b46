/*
 * Builds the docking layout of the main window with AvalonDock and exposes it as layoutApp for
 * binding. The constructor calls InitUI, which gets one pane group each from four Contruct
 * methods: image, class, training parameters and files. Each Contruct method wraps its view in a
 * pane and a document that cannot be closed or floated. InitUI places them left to right as the
 * image group, a vertical stack of class over training, and the file group, then makes that panel
 * the root of a new LayoutRoot. Group sizes come from the primary screen's pixel bounds, read when
 * the object is created.
 */
using LabelingApp.Model;
using LabelingApp.View;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows;
using System;
using Xceed.Wpf.AvalonDock.Layout;
using Application = System.Windows.Forms.Application;

namespace LabelingApp.ViewModel
{
    public class HomeVM : BaseVM
    {
        /// <summary>
        /// Read once, when the object is created; a later change of resolution does not resize the
        /// groups.
        /// </summary>
        private double screenWidth = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;
        private double screenHeight = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height;

        LayoutDocumentPaneGroup imagePanelGroup;
        LayoutDocumentPane imagePane;
        LayoutDocument imageDoc;
        LayoutDocumentPaneGroup classPaneGroup;
        LayoutDocumentPane classPane;
        LayoutDocument classDoc;
        LayoutDocumentPaneGroup filePaneGroup;
        LayoutDocumentPane filePane;
        LayoutDocument fileDoc;
        LayoutDocumentPaneGroup trainingPaneGroup;
        LayoutDocumentPane trainingPane;
        LayoutDocument trainingDoc;
        FileView fileView;
        ImageView imageView;
        public ImageVM ImageVM;
        TrainingParam trainingParamView;
        ClassView classView;
        public ICommand ActiveContentDocCommand { get; set; }
        LayoutRoot _layoutPanel;
        public LayoutRoot layoutApp
        {
            get
            {
                return _layoutPanel;
            }
            set
            {
                _layoutPanel = value;
                OnPropertyChanged("layoutApp");
            }
        }

        public HomeVM()
        {
            InitUI();
            InitCommand();
        }
        void InitCommand()
        {
            // Can always run, and does nothing when it does.
            ActiveContentDocCommand = new RelayCommand<Object>((p) => { return true; }, (p) =>
            {
            });
        }
        public void IniInputBinding()
        {

        }

        /// <summary>
        /// The image group takes screenWidth/1.4 wide and the full screen height: on a 1920×1080
        /// screen that is about 1371 by 1080, which leaves about 549 for the two side columns. Only
        /// this document also has CanMove off.
        /// </summary>
        LayoutDocumentPaneGroup ContructImagePaneGroup()
        {
            imageView = new ImageView();
            imagePanelGroup = new LayoutDocumentPaneGroup();
            imagePanelGroup.DockMinWidth = screenWidth/1.4;
            imagePanelGroup.DockWidth = new GridLength(screenWidth/1.4);
            imagePanelGroup.DockMinHeight = screenHeight;
            imagePanelGroup.DockHeight = new GridLength(screenHeight);

            imagePane = new LayoutDocumentPane();

       
            imageDoc = new LayoutDocument
            {
                Content = imageView,
                CanClose = false,
                CanMove = false,
                CanFloat = false,
                ContentId = "Image"
            };

            imagePanelGroup.Children.Add(imagePane);
            imagePane.Children.Add(imageDoc);

            return imagePanelGroup;
        }

        /// <summary>
        /// A twelfth of the screen width and a third of its height: 160 by 360 on a 1920×1080
        /// screen.
        /// </summary>
        LayoutDocumentPaneGroup ContructClassPaneGroup()
        {
            classView = new ClassView();
            classPaneGroup = new LayoutDocumentPaneGroup();
            classPaneGroup.DockMinWidth = screenWidth/12;
            classPaneGroup.DockWidth = new GridLength(screenWidth/12);
            classPaneGroup.DockMinHeight = screenHeight/3;
            classPaneGroup.DockHeight = new GridLength(screenHeight / 3);

            classPane = new LayoutDocumentPane();


            classDoc = new LayoutDocument
            {
                CanFloat = false,
                CanClose = false,
                Content = classView,
                ContentId = "Class Information"
            };

            classPaneGroup.Children.Add(classPane);
            classPane.Children.Add(classDoc);

            return classPaneGroup;
        }

        LayoutDocumentPaneGroup ContructTrainingPaneGroup()
        {
            trainingParamView = new TrainingParam();
            trainingPaneGroup = new LayoutDocumentPaneGroup();
            trainingPaneGroup.DockMinWidth = screenWidth / 12;
            trainingPaneGroup.DockWidth = new GridLength(screenWidth / 12);
            // The training panel gets half the screen height; InitUI stacks it under the class panel.
            trainingPaneGroup.DockMinHeight = screenHeight/2;
            trainingPaneGroup.DockHeight = new GridLength(screenHeight / 2);

            trainingPane = new LayoutDocumentPane();


            trainingDoc = new LayoutDocument
            {
                CanClose = false,
                CanFloat = false,
                Content = trainingParamView,
                ContentId = "Training Parameter"
            };

            trainingPaneGroup.Children.Add(trainingPane);
            trainingPane.Children.Add(trainingDoc);

            return trainingPaneGroup;
        }

        /// <summary>
        /// Same width as the class column but the full screen height: 160 by 1080 on a 1920×1080
        /// screen.
        /// </summary>
        LayoutDocumentPaneGroup ContructFilePaneGroup()
        {
            fileView = new FileView();
            
            filePaneGroup = new LayoutDocumentPaneGroup();
            filePaneGroup.DockMinWidth = screenWidth / 12;
            filePaneGroup.DockWidth = new GridLength(screenWidth / 12);
            filePaneGroup.DockMinHeight = screenHeight;
            filePaneGroup.DockHeight = new GridLength(screenHeight);

            filePane = new LayoutDocumentPane();


            fileDoc = new LayoutDocument
            {
                CanFloat = false,
                CanClose = false,
                Content = fileView,
                ContentId = "File Information"
            };

            filePaneGroup.Children.Add(filePane);
            filePane.Children.Add(fileDoc);

            return filePaneGroup;
        }

        /// <summary>
        /// The order of the Children.Add calls below sets the left-to-right order of the columns
        /// and the top-to-bottom order of the stacked pair.
        /// </summary>
        void InitUI()
        {
            LayoutPanel layoutPanel = new LayoutPanel();
            layoutPanel.Orientation = Orientation.Horizontal;

            // Each Contruct method already sets the matching field, so these assignments store the
            // same groups again.
            imagePanelGroup = ContructImagePaneGroup();
            classPaneGroup = ContructClassPaneGroup();
            trainingPaneGroup = ContructTrainingPaneGroup();
            filePaneGroup = ContructFilePaneGroup();


            LayoutPanel layoutPanelChild = new LayoutPanel();
            layoutPanelChild.Orientation = Orientation.Vertical;
            layoutPanelChild.Children.Add(classPaneGroup);
            layoutPanelChild.Children.Add(trainingPaneGroup);

            layoutPanel.Children.Add(imagePanelGroup);
            layoutPanel.Children.Add(layoutPanelChild);
            layoutPanel.Children.Add(filePaneGroup);


            // Assigned through the property so the change notification lets bindings on layoutApp
            // pick up the new root.
            layoutApp = new LayoutRoot();
            layoutApp.RootPanel = layoutPanel;

        }

    }
}
