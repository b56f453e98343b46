/*
 * Defines the shape models shown as label overlays. An abstract base holds display scale factors
 * and a mouse-down command. A rectangle subclass adds position, size, thickness, colour and
 * visibility, each raising change notifications and most marked as DataContract members. A
 * mouse-down on a WPF Rectangle whose DataContext is a RectangleOverlay runs that overlay's
 * ActionMouseDownRect, which by default hands the overlay to ImageVM.ActionSetRect.
 */
using LabelingApp.ViewModel;
using System;
using System.Runtime.Serialization;
using System.Windows.Input;

namespace LabelingApp.Model
{
    [Serializable, DataContract]
    public  abstract class  ShapeModel:BaseVM
    {
        public abstract void UpdateScaleRatio(double xScale, double yScale);
        public ShapeModel()
        {
            // Each scale setter copies the previous scale, still 0 here, into the old one. Setting
            // the old scales after the setters is what leaves all four values at 1.
            scaleHeight = 1;
            scaleWidth = 1;
            oldScaleX = 1;
            oldScaleY = 1;
            // The command parameter is the clicked element. Anything that is not a Rectangle, or a
            // Rectangle whose DataContext is not a RectangleOverlay, is ignored.
            MouseDowRectCmd = new RelayCommand<object>(p => true, p =>
            {
                if (p is System.Windows.Shapes.Rectangle rect)
                {
                    var rectangleLabel = rect.DataContext as RectangleOverlay;
                    if (rectangleLabel == null)
                        return;
                    rectangleLabel.ActionMouseDownRect?.Invoke(rectangleLabel);

                }
            });
        }
      
     
        private double _scaleWidth;
        private double _scaleHeight;
        public double oldScaleX;
        public double oldScaleY;
        /// <summary>
        /// Neither this command nor the scale values carry DataMember, so DataContract
        /// serialization skips them.
        /// </summary>
        public ICommand MouseDowRectCmd { get; set; }
        public double scaleWidth
        {
            get { return _scaleWidth; }
            set
            {
                // Example: scaleWidth 1 set to 0.5 leaves oldScaleX at 1 and scaleWidth at 0.5.
                // Setting the same value twice makes the old and new values equal.
                oldScaleX = _scaleWidth;
                _scaleWidth = value;
                OnPropertyChanged("scaleWidth");
            }
        }
        public double scaleHeight
        {
            get { return _scaleHeight; }
            set
            {
                oldScaleY = _scaleHeight;
                _scaleHeight = value;
                OnPropertyChanged("scaleHeight");
            }
        }
    }
    [Serializable, DataContract]
    public class RectangleOverlay : ShapeModel
    {
        /// <summary>
        /// A public field, so a caller can replace the default handler that the constructor
        /// assigns.
        /// </summary>
        public  Action<RectangleOverlay> ActionMouseDownRect;
        public RectangleOverlay()
        {
            ActionMouseDownRect = (RectangleOverlay obj) =>
             {
                 ViewModel.ImageVM.ActionSetRect?.Invoke(obj);

             };
        }
        private System.Windows.Visibility _VisibleSelectOverlayRectangle;
        [DataMember]
        public System.Windows.Visibility VisibleSelectOverlayRectangle
        {
            get
            {
                return _VisibleSelectOverlayRectangle;
            }
            set
            {
                _VisibleSelectOverlayRectangle = value;
                OnPropertyChanged("VisibleSelectOverlayRectangle");
            }
        }



        #region Rectangle
        private double _heightRect;
        /// <summary>
        /// Height of ractangle
        /// </summary>
        [DataMember]
        public double heightRect
        {
            get { return _heightRect; }
            set
            { _heightRect = value; OnPropertyChanged("heightRect"); }
        }

        private double _widthRect;
        /// <summary>
        /// Width of ractangle
        /// </summary>
        [DataMember]
        public double widthRect
        {
            get { return _widthRect; }
            set
            { _widthRect = value; OnPropertyChanged("widthRect"); }
        }

        private double _topRect;
        /// <summary>
        /// Top of ractangle
        /// </summary>
        [DataMember]
        public double topRect
        {
            get { return _topRect; }
            set
            { _topRect = value; OnPropertyChanged("topRect"); }
        }

        private double _letfRect;
        /// <summary>
        /// Left of ractangle
        /// </summary>
        [DataMember]
        public double leftRect
        {
            get { return _letfRect; }
            set
            { _letfRect = value; OnPropertyChanged("leftRect"); }
        }
        #endregion
        private double _ThicknessShape;
        [DataMember]
        public double  ThicknessShape
        {
            get { return _ThicknessShape; }
            set { _ThicknessShape = value; OnPropertyChanged("ThicknessShape"); }
        }
        /// <summary>
        /// classID has no DataMember, so it is not written by DataContract serialization.
        /// </summary>
        public int classID { get; set; }
        private System.Windows.Media.Brush colorSelectShape;
        [DataMember]
        public System.Windows.Media.Brush ColorSelectShape
        {
            get { return colorSelectShape; }
            set { colorSelectShape = value; OnPropertyChanged("ColorSelectShape"); }
        }
        /// <summary>
        /// Height is set before width, so oldScaleY changes before oldScaleX. Each setter raises
        /// its change even when the value is the same as before.
        /// </summary>
        public override void UpdateScaleRatio(double xScale, double yScale)
        {
            scaleHeight = yScale;
            scaleWidth = xScale;
        }

        protected override void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
        }
    }
}
