/*
 * Keeps two bindable properties equal, so that a value pushed into either one is copied into the
 * other. This lets two bindings on one element share a single value. Both properties bind two-way
 * and update their sources on every change by default. The property-change override does the
 * copying.
 */
using System.Windows;
using System.Windows.Data;

namespace LabelingApp.BehavioralPattern
{
    public class ExtendedBinding : FrameworkElement
    {
        public static readonly DependencyProperty SourceProperty = DependencyProperty.Register(
      "Source",
      typeof(object),
      typeof(ExtendedBinding),
      new FrameworkPropertyMetadata()
      {
          BindsTwoWayByDefault = true,
          DefaultUpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
      }
    );
        public object Source
        {
            get => GetValue(SourceProperty);
            set => SetValue(SourceProperty, value);
        }



        public static readonly DependencyProperty TargetProperty = DependencyProperty.Register(
          "Target",
          typeof(object),
          typeof(ExtendedBinding),
           new FrameworkPropertyMetadata()
          {
              BindsTwoWayByDefault = true,
              DefaultUpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
          }
        );
        public object Target
        {
            get => GetValue(TargetProperty);
            set => SetValue(TargetProperty, value);
        }
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property.Name == SourceProperty.Name)
            {
                // The comparison is by reference. After the copy both properties hold the same
                // object, so the change raised by the copy finds them equal and the exchange stops
                // instead of bouncing back.
                if (Source != Target)
                {
                    Target = Source;
                }
            }
            else if (e.Property.Name == TargetProperty.Name)
            {
                if (Source != Target)
                {
                    Source = Target;
                }
            }
        }
    }
}
