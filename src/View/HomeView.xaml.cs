/*
 * Code-behind for the home view, which only loads its XAML.
 */
namespace LabelingApp.View
{
    public partial class HomeView
    {
        public HomeView() => InitializeComponent();
    }
}
