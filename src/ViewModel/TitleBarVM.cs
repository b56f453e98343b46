/*
 * Title bar view model whose commands minimise, toggle maximise on, or close the window containing
 * the UserControl passed as the command parameter. GetWindowParent climbs the logical Parent chain
 * to its top element. Each command acts only when that top element is a Window.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace LabelingApp.ViewModel
{
    public class TitleBarVM : BaseVM
    {
        public ICommand MinimizerWindowCmd { get; set; }
        public ICommand MaximizerWindowCmd { get; set; }
        public ICommand CloseWindowCmd { get; set; }
        public ICommand ImageMouseDown { get; set; }
        public TitleBarVM()
        {
            MinimizerWindowCmd = new RelayCommand<object>(p => true, p =>
            {
                if(GetWindowParent(p as UserControl) is Window window)
                {
                    window.WindowState = System.Windows.WindowState.Minimized;
                }
            });

            MaximizerWindowCmd = new RelayCommand<object>(p => true, p =>
            {
                if(GetWindowParent(p as UserControl) is Window window)
                {
                    if (window.WindowState == WindowState.Maximized)
                        window.WindowState = WindowState.Normal;
                    else window.WindowState = System.Windows.WindowState.Maximized;
                }
            });

            CloseWindowCmd = new RelayCommand<object>(p => true, p =>
            {
                if (GetWindowParent(p as UserControl) is Window window)
                {
                    CloseWindow(window);
                }
            });
            ImageMouseDown = new RelayCommand<object>(p => true, p =>
            {
                MessageBox.Show("Contact to email : support@labelingtool.example", "Information", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            });
        }
        /// <summary>
        /// Closing the window is followed by shutting down the whole application, so this ends the
        /// program even if other windows are open.
        /// </summary>
        public static void CloseWindow(Window w)
        {
            w.Close();
            Application.Current.Shutdown();
        }
        /// <summary>
        /// Returns the topmost logical ancestor of p, or p itself when it has no parent.
        /// </summary>
        public static FrameworkElement GetWindowParent(UserControl p)
        {
            FrameworkElement parent = p;
            while (parent.Parent != null)
            {
                parent = parent.Parent as FrameworkElement;
            }
            return parent;
        }
    }

}
