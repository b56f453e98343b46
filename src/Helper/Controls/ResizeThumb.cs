/*
 * A thumb whose own alignment picks the edge it resizes: top or bottom changes the height, left or
 * right changes the width, and a thumb at a corner does both. Each drag step resizes the
 * DataContext control. For the top and left edges it also moves the control's Canvas position, so
 * the opposite edge stays where it was.
 */
using System;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace LabelingApp.Helper.Controls
{
    public class ResizeThumb : Thumb
    {
        double widthImgUI;
        double heightImgUI;
        public ResizeThumb()
        {
            DragDelta += new DragDeltaEventHandler(ResizeThumb_DragDelta);
            var size = ViewModel.ImageVM.FuncGetSizeImage?.Invoke();
            // Index 0 of the size ImageVM returns is taken as the width and index 1 as the height.
            widthImgUI = size[0];
            heightImgUI = size[1];
        }

        private void ResizeThumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            var item = DataContext as Control;

            if (item != null)
            {
                double widthDelta;
                double heightDelta;
                // Center and Stretch match no case, so that axis is left unchanged.
                switch (VerticalAlignment)
                {
                    case System.Windows.VerticalAlignment.Top:
                        {
                            // The change is capped at ActualHeight minus MinHeight so the control
                            // cannot shrink below its minimum. With ActualHeight 50, MinHeight 10
                            // and a drag of 60 down, only 40 is applied: Top grows by 40 and
                            // Height falls to 10.
                            heightDelta = Math.Min(e.VerticalChange, item.ActualHeight - item.MinHeight);
                            Canvas.SetTop(item, Canvas.GetTop(item) + heightDelta);
                            item.Height = item.Height - heightDelta;
                        }
                        break;
                    case System.Windows.VerticalAlignment.Bottom:
                        {
                            // For the bottom edge a downward drag is a positive VerticalChange, so
                            // it is negated first. Dragging 15 down gives -15, and Height grows by
                            // 15.
                            heightDelta = Math.Min(-e.VerticalChange, item.ActualHeight - item.MinHeight);
                            item.Height = item.Height - heightDelta;
                        }
                        break;
                }
                switch (HorizontalAlignment)
                {
                    case System.Windows.HorizontalAlignment.Left:
                        {
                            widthDelta = Math.Min(e.HorizontalChange, item.ActualWidth - item.MinWidth);
                            Canvas.SetLeft(item, Canvas.GetLeft(item) + widthDelta);
                            item.Width = item.Width - widthDelta;

                        }
                        break;
                    case System.Windows.HorizontalAlignment.Right:
                        {
                            widthDelta = Math.Min(-e.HorizontalChange, item.ActualWidth - item.MinWidth);
                            item.Width = item.Width - widthDelta;
                        }
                        break;
                }
            }
            e.Handled = true;
        }
    }
}
