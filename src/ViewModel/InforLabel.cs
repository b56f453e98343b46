using LabelingApp.Model;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace LabelingApp.ViewModel
{
    /// <summary>
    /// Per-image labelling record holding the image and label paths, the overlay shapes and class
    /// ids; only NameImage raises change notification.
    /// </summary>
    public class InforLabel : BaseVM
    {
        public bool isLabel { get; set; }

        private string nameImage;
        public string NameImage
        {
            get => nameImage;
            set
            {
                nameImage = value; OnPropertyChanged("NameImage");
            }
        }
        public string PathImage { get; set; }
        public string PathLabel { get; set; }
        /// <summary>
        /// Overlayshape and ClassID start null until a caller assigns them.
        /// </summary>
        public ObservableCollection<ShapeModel> Overlayshape { get; set; }
        public List<int> ClassID { get; set; }
    }
}
