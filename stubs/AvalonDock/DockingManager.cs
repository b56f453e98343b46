// Stand-in for AvalonDock, which the package registry does not serve: shows a LayoutRoot as
// nested grids of tabbed panes. No docking, floating, moving or closing.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using Xceed.Wpf.AvalonDock.Layout;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/avalondock", "Xceed.Wpf.AvalonDock")]

namespace Xceed.Wpf.AvalonDock
{
    public class DockingManager : ContentControl
    {
        public static readonly DependencyProperty LayoutProperty = DependencyProperty.Register(
            nameof(Layout), typeof(LayoutRoot), typeof(DockingManager),
            new PropertyMetadata(null, (d, e) => ((DockingManager)d).Content = Build((e.NewValue as LayoutRoot)?.RootPanel)));

        public LayoutRoot Layout
        {
            get => (LayoutRoot)GetValue(LayoutProperty);
            set => SetValue(LayoutProperty, value);
        }

        /// <summary>
        /// A panel becomes a Grid of columns (Horizontal) or rows (Vertical) sized by each pane
        /// group; a nested panel takes one star. A pane group shows its panes side by side, a pane
        /// its documents as tabs.
        /// </summary>
        static UIElement Build(object item)
        {
            switch (item)
            {
                case LayoutPanel panel:
                    var grid = new Grid();
                    foreach (var child in panel.Children)
                    {
                        var group = child as LayoutDocumentPaneGroup;
                        var element = Build(child);
                        if (panel.Orientation == Orientation.Horizontal)
                        {
                            grid.ColumnDefinitions.Add(new ColumnDefinition
                            {
                                Width = group?.DockWidth ?? new GridLength(1, GridUnitType.Star),
                                MinWidth = group?.DockMinWidth ?? 0
                            });
                            Grid.SetColumn(element, grid.ColumnDefinitions.Count - 1);
                        }
                        else
                        {
                            grid.RowDefinitions.Add(new RowDefinition
                            {
                                Height = group?.DockHeight ?? new GridLength(1, GridUnitType.Star),
                                MinHeight = group?.DockMinHeight ?? 0
                            });
                            Grid.SetRow(element, grid.RowDefinitions.Count - 1);
                        }
                        grid.Children.Add(element);
                    }
                    return grid;
                case LayoutDocumentPaneGroup paneGroup:
                    var panes = new UniformGrid { Rows = 1 };
                    foreach (var pane in paneGroup.Children)
                        panes.Children.Add(Build(pane));
                    return panes;
                case LayoutDocumentPane documentPane:
                    var tabs = new TabControl();
                    foreach (var document in documentPane.Children)
                        tabs.Items.Add(new TabItem { Header = document.ContentId, Content = document.Content });
                    return tabs;
                default:
                    return null;
            }
        }
    }
}
