/*
 * Bindable class entry pairing a name with its display brush; each setter raises PropertyChanged
 * so the class list updates when either changes.
 */
namespace LabelingApp.ViewModel
{
    public class ClassInfo : BaseVM
    {
        private string className;
        private System.Windows.Media.Brush classColor;
        public string ClassName
        {
            get => className;
            set
            {
                className = value;
                OnPropertyChanged("ClassName");
            }
        }
        public System.Windows.Media.Brush ClassColor
        {
            get => classColor;
            set
            {
                classColor = value;
                OnPropertyChanged("ClassColor");
            }
        }
    }
}
