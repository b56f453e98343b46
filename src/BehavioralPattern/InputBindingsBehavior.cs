/*
 * Lets a sequence of input bindings be attached to a UIElement as a dependency property. Each time
 * the value changes, the callback rebuilds the element's own InputBindings collection from the new
 * sequence.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;

namespace LabelingApp.BehavioralPattern
{
    class InputBindingsBehavior
    {
        public static readonly DependencyProperty InputBindingsProperty = DependencyProperty.RegisterAttached(
                "InputBindings",
                typeof(IEnumerable<InputBinding>),
                typeof(InputBindingsBehavior),
                new PropertyMetadata(null, Callback));

        public static void SetInputBindings(UIElement element, IEnumerable<InputBinding> value) 
        {
            element.SetValue(InputBindingsProperty, value);
        }
            
        public static IEnumerable<InputBinding> GetInputBindings(UIElement element) 
        {
            return (IEnumerable<InputBinding>)element.GetValue(InputBindingsProperty);
        }

        private static void Callback(DependencyObject depend, DependencyPropertyChangedEventArgs e) 
        {
            UIElement ui = (UIElement)depend;
            // Clearing first drops bindings added from the previous value, so a null or
            // non-matching new value leaves the element with no input bindings.
            ui.InputBindings.Clear();
            if (!(e.NewValue is IEnumerable<InputBinding> bindings))
                return;
            // Bindings are added in the order the sequence yields them.
            foreach(InputBinding binding in bindings) 
            {
                ui.InputBindings.Add(binding);
            }
        }
    }
}
