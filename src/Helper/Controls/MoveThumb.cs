/*
 * A thumb that drags its DataContext control across a Canvas and exposes sizes derived from one
 * thickness value. The constructor binds thickThumb two-way to the thumb's own Tag, so setting Tag
 * drives thickThumb. The dependency-property change handler then runs the thickThumb setter, which
 * sets marginThumb and thickDot, and the thickDot setter in turn sets marginDot. The derived
 * values raise PropertyChanged so they can be bound to.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace LabelingApp.Helper.Controls
{
    public class MoveThumb : Thumb, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        public MoveThumb()
        {
            DragDelta += new DragDeltaEventHandler(MoveThumb_DragDelta);
            System.Windows.Data.Binding myBinding = new System.Windows.Data.Binding("Tag");
            myBinding.Source = this;
            myBinding.Mode = System.Windows.Data.BindingMode.TwoWay;
            myBinding.UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged;
            System.Windows.Data.BindingOperations.SetBinding(this, thickThumbProperty, myBinding);
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        private double _thickDot;

        public double thickDot
        {
            get { return _thickDot; }
            set
            {
                // Worked example: Tag 3 makes thickThumb 3. The thickThumb setter passes 6 here,
                // so the stored thickDot is 12 and marginDot is -6 on each side.
                _thickDot = 2 * value;
                marginDot = new Thickness(-value);
                OnPropertyChanged("thickDot");
            }
        }


        public double thickThumb
        {
            get { return (double)GetValue(thickThumbProperty); }
            set
            {

                SetValue(thickThumbProperty, value);
                marginThumb = new Thickness(-value);
                thickDot = 2 * value;
            }
        }
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            switch (e.Property.Name)
            {
                case "thickThumb":
                    // A value arriving through the Tag binding does not go through the CLR setter.
                    // Re-running the setter here is what produces the derived margins and thickDot
                    // in that case.
                    thickThumb = (double)e.NewValue;
                    break;
            }
        }
        public static readonly DependencyProperty thickThumbProperty =
  DependencyProperty.Register("thickThumb", typeof(double), typeof(MoveThumb), new PropertyMetadata(default(double)));
        private Thickness _marginDot;

        public Thickness marginDot
        {
            get { return _marginDot; }
            set { _marginDot = value; OnPropertyChanged("marginDot"); }
        }

        private Thickness _marginThumb;

        public Thickness marginThumb
        {
            get { return _marginThumb; }
            set { _marginThumb = value; OnPropertyChanged("marginThumb"); }
        }

        /// <summary>
        /// Moves the control by the drag offset reported since the previous DragDelta; the Canvas
        /// position is read back each time, so nothing is accumulated here. The control needs
        /// Canvas.Left and Canvas.Top already set, because unset they read as NaN and NaN plus the
        /// change stays NaN.
        /// </summary>
        private void MoveThumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            if (DataContext is Control item)
            {
                double left = Canvas.GetLeft(item);
                double top = Canvas.GetTop(item);
                Canvas.SetLeft(item, left + e.HorizontalChange);
                Canvas.SetTop(item, top + e.VerticalChange);
            }
        }
    }
}
