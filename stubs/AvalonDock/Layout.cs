// Stand-in for AvalonDock, which the package registry does not serve: the layout classes with only
// the members LabelingApp sets. No docking, floating, moving or closing.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Xceed.Wpf.AvalonDock.Layout
{
    public class LayoutRoot
    {
        public LayoutPanel RootPanel { get; set; }
    }

    /// <summary>
    /// Children are pane groups or other panels, laid out side by side (Horizontal) or stacked
    /// (Vertical).
    /// </summary>
    public class LayoutPanel
    {
        public Orientation Orientation { get; set; }
        public List<object> Children { get; } = new List<object>();
    }

    public class LayoutDocumentPaneGroup
    {
        public GridLength DockWidth { get; set; } = new GridLength(1, GridUnitType.Star);
        public GridLength DockHeight { get; set; } = new GridLength(1, GridUnitType.Star);
        public double DockMinWidth { get; set; }
        public double DockMinHeight { get; set; }
        public List<LayoutDocumentPane> Children { get; } = new List<LayoutDocumentPane>();
    }

    public class LayoutDocumentPane
    {
        public List<LayoutDocument> Children { get; } = new List<LayoutDocument>();
    }

    public class LayoutDocument
    {
        public object Content { get; set; }
        public string ContentId { get; set; }
        public bool CanClose { get; set; }
        public bool CanMove { get; set; }
        public bool CanFloat { get; set; }
    }
}
