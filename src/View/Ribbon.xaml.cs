/*
 * Ribbon code-behind that maps the shape toggles to ConfigApp's label mode and passes the chosen
 * image format to RibbonVM.
 */
using LabelingApp.ViewModel;
using Microsoft.Win32;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Ribbon;
using System.Windows.Interop;

namespace LabelingApp.View
{
    /// <summary>
    /// Interaction logic for Ribbon.xaml
    /// </summary>
    public partial class Ribbon : UserControl
    {
        public Ribbon()
        {
            this.InitializeComponent();

        }

        /// <summary>
        /// ActionSetModeLabel is null until ConfigApp.This() has run, and ?.Invoke turns a click
        /// before then into a no-op.
        /// </summary>
        private void btn_rectangle_Checked(object sender, RoutedEventArgs e) => ConfigApp.ActionSetModeLabel?.Invoke(ConfigApp.MODELABEL.RECTANGLE);

        private void btn_polygon_Checked(object sender, RoutedEventArgs e) => ConfigApp.ActionSetModeLabel?.Invoke(ConfigApp.MODELABEL.POLYGON);

        /// <summary>
        /// The selected combo item is passed as is; RibbonVM decides how to read it.
        /// </summary>
        private void cbxImageFormat_SelectionChanged(object sender, SelectionChangedEventArgs e) => (DataContext as RibbonVM).SelectionChangedCmd.Execute(cbxImageFormat.SelectedItem);




    }
}
