using System.Windows;
using System.Windows.Controls;

namespace LabelingApp.View
{
    /// <summary>
    /// Interaction logic for Class.xaml
    /// </summary>
    public partial class ClassView : UserControl
    {
        /// <summary>
        /// Builds the lvClass list declared in the XAML.
        /// </summary>
        public ClassView()
        {
            InitializeComponent();
        }
    }
}
