using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Ribbon;

namespace LabelingApp.View
{
    /// <summary>
    /// Interaction logic for TrainingParam.xaml
    /// </summary>
    public partial class TrainingParam : UserControl
    {
        public TrainingParam()
        {
            // Builds the training option boxes and the read-only output log.
            InitializeComponent();
        }
    }
}
