/*
 * User control for a drawn overlay shape. A left click on a rectangle is sent to the ShapeModel
 * that is that element's own DataContext, with the clicked element as parameter. Outline thickness
 * is a dependency property, so it can be bound or styled.
 */
using LabelingApp.Model;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace LabelingApp.View
{
    /// <summary>
    /// Interaction logic for OverlaySharp.xaml
    /// </summary>
    public partial class OverlaySharp : UserControl
    {
        public OverlaySharp()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Uses the clicked element's DataContext, the shape item, not the control's; it must be a
        /// ShapeModel or the call throws.
        /// </summary>
        private void Rectangle_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e) => ((sender as FrameworkElement).DataContext as ShapeModel).MouseDowRectCmd.Execute(sender);

        /// <summary>
        /// Static and starts null; nothing in this class assigns or invokes it.
        /// </summary>
        public static Action<ShapeModel> AddOverlay;

        

        /// <summary>
        /// Raises PropertyChanged with the calling member's name filled in by the compiler.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null) => this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        public double ThicknessShape
        {
            // GetValue returns an object, so the stored double is unboxed here.
            get => (double)GetValue(dependencyThicknessShape);
            set => SetValue(dependencyThicknessShape, value);
        }
        /// <summary>
        /// Default outline thickness is 2.0; each change runs OnThicknessShapeChanged.
        /// </summary>
        public static readonly DependencyProperty dependencyThicknessShape =
            DependencyProperty.Register(nameof(ThicknessShape), typeof(double), typeof(OverlaySharp),
            new PropertyMetadata(2.0, new PropertyChangedCallback(OnThicknessShapeChanged)));

        private static void OnThicknessShapeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
           
        }
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
