using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace LabelingApp.ViewModel
{
    /// <summary>
    /// Base of every view model and shape: raises PropertyChanged for the name it is given.
    /// </summary>
    public class BaseVM : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
