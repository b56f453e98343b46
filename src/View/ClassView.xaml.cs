/*
 * Forwards a selection change in the class list to ClassesVM, passing the ListView itself so the
 * view model can read the selected item.
 */
using LabelingApp.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace LabelingApp.View
{
    /// <summary>
    /// Interaction logic for Class.xaml
    /// </summary>
    public partial class ClassView : UserControl
    {
        public ClassView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// DataContext must be a ClassesVM, or the cast yields null and the call throws.
        /// </summary>
        private void lvClass_SelectionChanged(object sender, SelectionChangedEventArgs e) => (DataContext as ClassesVM).SelectionChangedCmd.Execute(lvClass);
    }
}
