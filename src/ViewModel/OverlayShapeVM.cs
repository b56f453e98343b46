/*
 * View model for the overlay layer. It holds the collection of shapes drawn over the image, the
 * selected shape, pan offsets and visibility flags, all raising change notifications.
 * LoadOldOverlay selects a shape and, once the public scaleX and scaleY fields are nonzero, pushes
 * them into that shape through UpdateScaleRatio. OverlayChanged passes an overlay to whatever
 * handlers are attached to RefixOverlay.
 */
using LabelingApp.Model;

using System;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;

namespace LabelingApp.ViewModel
{
    public  class OverlayShapeVM : BaseVM
    {
        /// <summary>
        /// A public delegate field rather than an event, so outside code can add handlers with +=
        /// and can also invoke or replace it.
        /// </summary>
        public EventHandler<RectangleOverlay> RefixOverlay;
        public ICommand CreateNewOverlayShape { get; set; }
        public ICommand MouseCaptureChange { get; set; }
        public ICommand ChangeSizeLabelCommand { get; set; }
         
        protected virtual void OverlayChanged(RectangleOverlay overlay)
        {
            this.RefixOverlay?.Invoke(this, overlay);
        }
        private ObservableCollection<ShapeModel> overlayShapes;

        public ObservableCollection<ShapeModel> OverlayShapes
        {
            get
            {
                // The collection is created lazily. When the getter is called off the UI thread,
                // the null check and the creation run on the dispatcher, so the collection is
                // always created on the UI thread.
                if (Application.Current.Dispatcher.CheckAccess() == false)
                {
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        if (overlayShapes == null)
                            overlayShapes = new ObservableCollection<ShapeModel>();
                    });
                }
                else
                {
                    if (overlayShapes == null)
                        overlayShapes = new ObservableCollection<ShapeModel>();
                }
                return overlayShapes;
            }
            // The setter accepts null; the next get then replaces it with a new empty collection.
            set { overlayShapes = value; OnPropertyChanged("OverlayShapes"); }
        }
        private ShapeModel selectedShape;
        public ShapeModel SelectedShape
        {
            get { return selectedShape; }

            set
            {
                selectedShape = value;
                OnPropertyChanged("SelectedShape");
            }
        }
        private double _translateX;

        public double translateX
        {
            get { return _translateX; }
            set { _translateX = value; OnPropertyChanged("translateX"); }
        }

        private double _translateY;
        public double translateY
        {
            get { return _translateY; }
            set { _translateY = value; OnPropertyChanged("translateY"); }
        }

        private Visibility visibleSelectOverlayCircle;
        public Visibility VisibleSelectOverlayCircle
        {
            get { return visibleSelectOverlayCircle; }
            set
            {
                visibleSelectOverlayCircle = value;
                OnPropertyChanged("VisibleSelectOverlayCircle");
            }
        }

        private Visibility visibleOverlayShape;
        public Visibility VisibleOverlayShape
        {
            get { return visibleOverlayShape; }
            set
            {
                visibleOverlayShape = value;
                OnPropertyChanged("VisibleOverlayShape");
            }
        }

        private Visibility visibleSelectShape;
        public Visibility VisibleSelectShape
        {
            get { return visibleSelectShape; }
            set
            {
                visibleSelectShape = value;
                OnPropertyChanged("VisibleSelectShape");
            }
        }
        public double scaleX;
        public double scaleY;
        public OverlayShapeVM()
        {
            // Shapes start visible and the selection marker collapsed. VisibleSelectOverlayCircle
            // keeps the enum default, Visible.
            VisibleOverlayShape = Visibility.Visible;
            VisibleSelectShape = Visibility.Collapsed;
            InitCommand();
        }
        public void UpdateScale(double scaleX, double scaleY, double ScalePosX, double ScalePosY, int _trackID, int _dockID)
        {

        }
        public void InitCommand()
        {
            CreateNewOverlayShape = new RelayCommand<object>(p => true, p =>
            {
                if (p==null)
                {
                    return;

                }
                else
                {
                    var mousePosition = Mouse.GetPosition(p as FrameworkElement);
                }
            });

            MouseCaptureChange = new RelayCommand<object>(p => true, p =>
            {

            });
            ChangeSizeLabelCommand = new RelayCommand<object>(p => true, p =>
            {

            });
        }
        public void LoadOldOverlay(ShapeModel oldOverlay)
        {
            this.SelectedShape = oldOverlay;
            // Zero, the initial value of both fields, is treated as unset, so a loaded shape is
            // never scaled to zero. Example: scaleX 0.5 and scaleY 0.25 set scaleWidth 0.5 and
            // scaleHeight 0.25 on the shape. A null overlay clears the selection.
            if (scaleX != 0 && scaleY != 0)
            {
                this.SelectedShape?.UpdateScaleRatio(scaleX, scaleY);
            }
        }
    }
}
