/*
 * Shows the selected image as a BitmapSource and manages its rectangle labels in OverlayShapeVM,
 * converting between label-file lines and on-screen coordinates. Other view models reach it
 * through static delegates assigned in InitConnection. Picking a file in FileVM calls
 * ActionClickImageItem, which loads the pixels, builds the bitmap on the UI dispatcher and reloads
 * the boxes from the label file. GenOverlayShape is handed to FileVM through FuncGenOverlayShape.
 * A box being edited lives in OverlayShapeVM.SelectedShape and joins OverlayShapes only when
 * ActionNewRectangle commits it; ActionSetRect takes a box back out for editing. Label values are
 * fractions of widthUI and heightUI, the displayed size recorded by ChangeSizeImageGrid.
 */
using LabelingApp.Helper;
using LabelingApp.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text;
using Window = System.Windows.Window;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Windows.Forms;
using System.Windows.Ink;

namespace LabelingApp.ViewModel
{
    public class ImageVM : BaseVM
    {
        #region---Properties---

        public ICommand ChangeSizeImageGrid { get; set; }
        public ICommand ImageLoaded { get; set; }
        public ICommand MouseMoveCommand { get; set; }
        public ICommand PreviewMouseRightButtonDownCmd { get; set; }
        /// <summary>
        /// Holds the raw pixels of the shown image; a buffer filled entirely with
        /// ConfigApp.m_backgroundDefault marks the blank placeholder and blocks new rectangles.
        /// </summary>
        byte[] imageBuffer;
        // The placeholder's size until an image loads, so a failed first load falls back to it.
        int imageWidth = 1280;
        int imageHeight = 720;
        /// <summary>
        /// Bytes per image row, set by ImageHelpper.ImageToBuffer. ActionClickImageItem divides it
        /// by imageWidth to choose the pixel format.
        /// </summary>
        int stride ;
        /// <summary>
        /// Rendered size of the Image control. Box coordinates are in these units, and label-file
        /// fractions are relative to them.
        /// </summary>
        public double widthUI;
        public double heightUI;
        /// <summary>
        /// Assigned in the constructor and called by FileVM for each file when a folder loads.
        /// </summary>
        public static Func<string, ObservableCollection<ShapeModel>> FuncGenOverlayShape;

        BitmapSource _btmSource;
        public BitmapSource btmSource
        {
            get { return _btmSource; }
            set
            {
                _btmSource = value;
                OnPropertyChanged("btmSource");
            }
        }

        public double StrokeThickness
        {
            get
            {
                return strokeThickness;
            }
            set
            {
                strokeThickness = value;
                OnPropertyChanged("StrokeThickness");
            }
        }

        /// <summary>
        /// At 96 dpi one bitmap pixel is one device-independent unit.
        /// </summary>
        int dpi = 96;
        double strokeThickness = 1;

        OverlayShapeVM overlayShapeVM;
        public OverlayShapeVM OverlayShapeVM
        {
            get
            {
                return overlayShapeVM;
            }
            set
            {
                overlayShapeVM = value;
                OnPropertyChanged("OverlayShapeVM");
            }
        }

        #endregion

        #region---Delegate---
        /// <summary>
        /// These delegates are static, so each new ImageVM replaces the handlers set by the one
        /// before it.
        /// </summary>
        public static Action<InforLabel> ActionClickImageItem;
        public static Action<bool> ActionClearView;
        public static Action<object> ActionNewRectangle;
        public static Action<object> ActionSaveLabel;
        public static Func<List<double>> FuncGetSizeImage;
        public static Action<RectangleOverlay> ActionSetRect;
        public static Action<ClassInfo> ActionUpdateClass;
        public static Action<string> DeleteClass;
        public static Action<object> ActionDeleteOverlay;
        #endregion

        public ImageVM()
        {
            // OverlayShapeVM is created first because the handlers set up by InitConnection use
            // it.
            OverlayShapeVM = new OverlayShapeVM();
            FuncGenOverlayShape = GenOverlayShape;
            InitCommand();
            InitConnection();

        }
        /// <summary>
        /// Shows a blank 1280×720 Gray8 placeholder. The buffer has 921600 bytes, one per pixel,
        /// and the stride works out to (8+7)/8×1280 = 1280 bytes per row. ActionNewRectangle tests
        /// for this all-default buffer to refuse new boxes. imageWidth and imageHeight are left as
        /// they were.
        /// </summary>
        public void SetBackGround()
        {
            stride = 1;
            imageBuffer = Enumerable.Repeat(ConfigApp.m_backgroundDefault, 921600).ToArray();
            // btmSource is bound to the view, so the bitmap is made on the UI dispatcher; Invoke
            // waits until it is done.
            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() => {
                btmSource = BitmapSource.Create(1280, 720, dpi, dpi, System.Windows.Media.PixelFormats.Gray8, BitmapPalettes.Gray256, imageBuffer, (System.Windows.Media.PixelFormats.Gray8.BitsPerPixel + 7) / 8 * 1280);
            }));

        }

        #region---Init Command---
        public void InitCommand()
        {
            SetBackGround();
            // Only this command updates widthUI and heightUI, so they stay 0 until it has run.
            ChangeSizeImageGrid = new RelayCommand<Object>((p) => { return true; }, (p) =>
            {
                if (!(p is System.Windows.Controls.Image))
                {
                    return;
                }

                widthUI = (p as System.Windows.Controls.Image).ActualWidth;
                heightUI = (p as System.Windows.Controls.Image).ActualHeight;
            });

            MouseMoveCommand = new RelayCommand<object>((p) => { return true; }, (p) =>
            {
                if (!(p is System.Windows.Controls.Image))
                {
                    return;
                }
                System.Windows.Point mousePos = System.Windows.Input.Mouse.GetPosition((p as System.Windows.Controls.Image));
                if (p is System.Windows.Controls.Image)
                {
                    int picWidth = imageWidth;
                    int picHeight = imageHeight;
                    // Maps the mouse from control units to image pixels. A 640-wide control
                    // showing a 1280-pixel image gives rateX 0.5, so mouse X 100 is reported as
                    // pixel 200. Positions at or past the image edge are not reported.
                    double rateX = (p as System.Windows.Controls.Image).ActualWidth / picWidth;
                    double rateY = (p as System.Windows.Controls.Image).ActualHeight / picHeight;

                    if ((int)(mousePos.X / rateX) >= picWidth || (int)(mousePos.Y / rateY) >= picHeight)
                    {
                        return;
                    }
                    int roiX = (int)(mousePos.X / rateX) >= picWidth ? picWidth - 1 : (int)(mousePos.X / rateX);
                    int roiY = (int)(mousePos.Y / rateY) >= picHeight ? picHeight - 1 : (int)(mousePos.Y / rateY);
                    MainVM.ActionShowCordinate?.Invoke(string.Format("X:  {0}",roiX), string.Format("Y:  {0}",roiY));
                }

            }
            );

            PreviewMouseRightButtonDownCmd = new RelayCommand<object>((p) => { return true; }, (p) => { });


        }
        #endregion

        #region---Connection---
        public void InitConnection()
        {
            // Ignored while the placeholder is shown. A box already being edited is first
            // committed with the current class's index. The label's box list is then set to
            // OverlayShapes itself, so later changes reach the label. Finally a new 100×100 box at
            // (100,100), in the current class's colour, becomes the box being edited.
            ActionNewRectangle = new Action<object>((object obj) =>

                {
                    if (imageBuffer.All(x => x == ConfigApp.m_backgroundDefault))
                    {
                        return;
                    }

                    var ClassInfomation = ClassesVM.FuncGetCurrentClass?.Invoke();
                    // Without a selected class there is no index or colour to give the box.
                    if (ClassInfomation == null)
                    {
                        System.Windows.MessageBox.Show("Please Add Class First !!!", "New Box", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        return;
                    }
                    if (OverlayShapeVM.SelectedShape != null)
                    {
                        (OverlayShapeVM.SelectedShape as RectangleOverlay).classID = (ClassesVM.FunGetClassIndex?.Invoke(ClassInfomation.ClassName)).Value; 
                        OverlayShapeVM.OverlayShapes.Add(OverlayShapeVM.SelectedShape);
                    }
                    FileVM.FuncGetCurrentLabel?.Invoke().Overlayshape = OverlayShapeVM.OverlayShapes;
                    var classIndex = (ClassesVM.FunGetClassIndex?.Invoke(ClassInfomation.ClassName)).Value;
                    OverlayShapeVM.SelectedShape = new RectangleOverlay()
                    {
                        widthRect = 100,
                        heightRect = 100,
                        topRect = 100,
                        leftRect = 100,
                        ThicknessShape = 10,
                        ColorSelectShape = ClassInfomation.ClassColor,
                        classID = classIndex,
                    };
                    OverlayShapeVM.VisibleSelectShape = Visibility.Visible;
                }
            );
            // Writes one line per box of the current label, replacing the file at PathLabel.
            // Values are divided by the displayed size and rounded to 6 decimals. For example, in
            // an 800×600 view a class 0 box at left 320, top 270, width 160, height 60 gives
            // center (320+80)/800 = 0.5, (270+30)/600 = 0.5, and is written as "0 0.5 0.5 0.2
            // 0.1".
            ActionSaveLabel = new Action<object>((object obj) => {
                InforLabel inforLabel = FileVM.FuncGetCurrentLabel?.Invoke();
                // Nothing to save before an image is opened.
                if (inforLabel == null)
                {
                    return;
                }
                StringBuilder stringBuilder = new StringBuilder();

                foreach(var item in inforLabel.Overlayshape)
                {
                    var shape = item as RectangleOverlay;
                    int classIndex = shape.classID;
                    double centerX = Math.Round(((shape.leftRect + shape.widthRect / 2) / widthUI), 6);
                    double centerY = Math.Round(((shape.topRect + shape.heightRect / 2) / heightUI), 6);
                    double widthRatio = Math.Round(shape.widthRect / widthUI, 6);
                    double heightRatio = Math.Round(shape.heightRect / heightUI, 6);
                    stringBuilder.Append(classIndex.ToString() + " ");
                    stringBuilder.Append(centerX.ToString() + " ");
                    stringBuilder.Append(centerY.ToString() + " ");
                    stringBuilder.Append(widthRatio.ToString() + " ");
                    stringBuilder.Append(heightRatio.ToString() + "\n");
                }
                System.IO.File.WriteAllText(inforLabel.PathLabel, stringBuilder.ToString());
                
            });


            // ImageToBuffer updates imageWidth, imageHeight and stride by reference, so the format
            // choice below and the mouse mapping use the new image's size.
            ActionClickImageItem = new Action<InforLabel>((InforLabel InforLabel) =>
                {
                    imageBuffer = ImageHelpper.ImageToBuffer(InforLabel.PathImage, ref imageWidth, ref imageHeight, ref stride);
                    
                    System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        // Uses whole bytes per pixel: 1 loads Gray8 data, 3 Bgr24 and 4 Bgr32; the
                        // palette is only needed by indexed formats.
                        if (stride/imageWidth<=1)
                        {
                            btmSource = BitmapSource.Create(imageWidth, imageHeight, dpi, dpi, System.Windows.Media.PixelFormats.Gray8, BitmapPalettes.Gray256, imageBuffer, stride);
                        }
                        else
                        {
                            btmSource = BitmapSource.Create(imageWidth, imageHeight, dpi, dpi, stride / imageWidth == 4 ? System.Windows.Media.PixelFormats.Bgr32 : System.Windows.Media.PixelFormats.Bgr24, BitmapPalettes.Gray256, imageBuffer, stride);
                        }
                        
                    }));
                    // Boxes are rebuilt from the label file after the bitmap is set, scaled by the
                    // current widthUI and heightUI.
                    LoadOldOerlay(InforLabel.PathLabel);
                }
            );

            // The bool is not read. Shows the placeholder, then hides the edit box and empties
            // OverlayShapes; SelectedShape itself stays assigned.
            ActionClearView = new Action<bool>((bool isClear) =>
                {
                    SetBackGround();
                    if (OverlayShapeVM.OverlayShapes == null)
                    {
                        return;
                    }
                    overlayShapeVM.VisibleSelectShape = Visibility.Collapsed;
                    OverlayShapeVM.OverlayShapes.Clear();
                }
            );
            // Returns the displayed width first, then the height.
            FuncGetSizeImage = () =>
            {
                return new List<double>() { widthUI, heightUI };
            };
            // The clicked box is copied into a new edit box with a thickness of 10. classID is not
            // copied; ActionNewRectangle gives the edit box the current class's index when it
            // commits it.
            ActionSetRect = new Action<RectangleOverlay>((RectangleOverlay rect) =>
                {
                    OverlayShapeVM.SelectedShape = new RectangleOverlay()
                    {
                        widthRect = rect.widthRect,
                        heightRect = rect.heightRect,
                        topRect = rect.topRect,
                        leftRect = rect.leftRect,
                        ThicknessShape = 10,
                        ColorSelectShape = rect.ColorSelectShape,
                    };
                    OverlayShapeVM.VisibleSelectShape = Visibility.Visible;
                    // The same position is dropped from the file's shape list first: when that list
                    // is OverlayShapes itself, the Remove below then finds nothing.
                    int rectIndex = OverlayShapeVM.OverlayShapes.IndexOf(rect);
                    FileVM.ActionDeleteOverlay?.Invoke(rectIndex);
                    OverlayShapeVM.OverlayShapes.Remove(rect);
                }
            );

            // Only recolours the box being edited; its class index is set when ActionNewRectangle
            // commits it.
            ActionUpdateClass = new Action<ClassInfo>((ClassInfo obj) =>
                {
                    if (OverlayShapeVM.SelectedShape == null)
                    {
                        return;
                    }
                    if(obj == null)
                    {
                        return;
                    }
                    (OverlayShapeVM.SelectedShape as RectangleOverlay).ColorSelectShape = obj.ClassColor;
                }
            );
            // className is not used; the handler only has ClassesVM save its class file, passing
            // null.
            DeleteClass = (string className) =>
            {
                ClassesVM.SaveClassTxt?.Invoke(null);
            };
            // The box being edited is already out of OverlayShapes and of the label, so deleting
            // it is dropping it.
            ActionDeleteOverlay = (object obj) =>
            {
                OverlayShapeVM.SelectedShape = null;
                OverlayShapeVM.VisibleSelectShape = Visibility.Collapsed;
            };
        }
        #endregion

        #region---Load Old Overlay---
        /// <summary>
        /// When the label file is missing, the method returns before the edit box is cleared, so a
        /// box being edited stays shown.
        /// </summary>
        public void LoadOldOerlay(string pathLabel)
        {
            // The canvas is emptied first so boxes from the previous image do not stay.
            OverlayShapeVM.OverlayShapes.Clear();
            if (!File.Exists(pathLabel))
            {
                return;
            }
          
            OverlayShapeVM.SelectedShape = null;
            overlayShapeVM.VisibleSelectShape = Visibility.Collapsed;
            var lines = File.ReadAllLines(pathLabel);
            foreach (var line in lines)
            {
                // Fields are separated by single spaces: class index, center x, center y, width,
                // height. Fields past the fifth are ignored.
                string[] eachLabel = line.Split(' ');
                // A short line is skipped, as GenOverlayShape does, so both lists keep the same order.
                if (eachLabel.Count() < 5)
                {
                    continue;
                }
                // The inverse of ActionSaveLabel: "0 0.5 0.5 0.2 0.1" in an 800×600 view gives a
                // center of (400,300) and a size of 160×60, so left 320 and top 270.
                double centerX = (double.Parse(eachLabel[1])) * widthUI;
                double centerY = (double.Parse(eachLabel[2])) * heightUI;
                // The colour is picked by class index modulo the colour count, so class 7 with 5
                // colours takes colour 2.
                OverlayShapeVM.OverlayShapes.Add(new RectangleOverlay()
                {
                    classID = int.Parse(eachLabel[0]),
                    leftRect = centerX - (double.Parse(eachLabel[3]) * widthUI) / 2,
                    topRect = centerY - (double.Parse(eachLabel[4])*heightUI) / 2,
                    widthRect = (double.Parse(eachLabel[3])) * widthUI,
                    heightRect = (double.Parse(eachLabel[4]))*heightUI,
                    ThicknessShape = 1,
                    ColorSelectShape = ConfigApp.listClassColor[int.Parse(eachLabel[0]) % ConfigApp.listClassColor.Count],

                });
            }
        }
        #endregion

        #region---Gen Oerlay---
        /// <summary>
        /// Same parsing as LoadOldOerlay, but into a new collection that FileVM attaches to each
        /// file at folder load. A missing file gives an empty collection, not null. Sizes use
        /// widthUI and heightUI at the moment of the call.
        /// </summary>
        public ObservableCollection<ShapeModel> GenOverlayShape(string pathFile)
        {
            if (!File.Exists(pathFile))
            {
                return new ObservableCollection<ShapeModel>();
            }
            ObservableCollection<ShapeModel> Overlays = new ObservableCollection<ShapeModel>();
            var lines = File.ReadAllLines(pathFile);
            foreach (var line in lines)
            {
                string[] eachLabel = line.Split(' ');
                if (eachLabel.Count() < 5)
                {
                    continue;
                }
                double centerX = (double.Parse(eachLabel[1])) * widthUI;
                double centerY = (double.Parse(eachLabel[2])) * heightUI;
                Overlays.Add(new RectangleOverlay()
                {
                    classID = int.Parse(eachLabel[0]),
                    leftRect = centerX - (double.Parse(eachLabel[3]) * widthUI) / 2,
                    topRect = centerY - (double.Parse(eachLabel[4]) * heightUI) / 2,
                    widthRect = (double.Parse(eachLabel[3])) * widthUI,
                    heightRect = (double.Parse(eachLabel[4])) * heightUI,
                    ThicknessShape = 1,
                    ColorSelectShape = ConfigApp.listClassColor[int.Parse(eachLabel[0]) % ConfigApp.listClassColor.Count],
                    
                });
                
            }
            return Overlays;
        }
        #endregion

    }
}
