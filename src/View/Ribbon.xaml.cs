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
            // Builds the mode toggles and the image format box from the XAML.
            this.InitializeComponent();

        }




    }
}
