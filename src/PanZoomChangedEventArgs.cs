using System;
using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.PanZoom
{
    /// <summary>
    /// PanZoomChangedEventArgs
    /// </summary>
    public class PanZoomChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The zoom scale property
        /// </summary>
        private double zoomScale = 1.0D;

        /// <summary>
        /// Value of ZoomScale
        /// </summary>
        public double ZoomScale
        {
            get { return zoomScale; }
            set { zoomScale = value; }
        }
        /// <summary>
        /// value
        /// </summary>
        private Point scrollOffset;

        /// <summary>
        /// Value of ScrollOffset
        /// </summary>
        public Point ScrollOffset
        {
            get { return scrollOffset; }
            set { scrollOffset = value; }
        }
        /// <summary>
        /// PanZoomChangedEventArgs
        /// </summary>
        private PanZoomChangedEventArgsOption option = PanZoomChangedEventArgsOption.PanAndZoom;

        /// <summary>
        /// Value of Option
        /// </summary>
        public PanZoomChangedEventArgsOption Option
        {
            get { return option; }
            set { option = value; }
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="scale">Zoom scale</param>
        /// <param name="offset">scroll offset</param>
        public PanZoomChangedEventArgs(double scale, Point offset)
        {
            // Carries both the new scale and the scroll offset that keeps the view centre in place
            // after the zoom.
            zoomScale = scale;
            scrollOffset = offset;
            option = PanZoomChangedEventArgsOption.PanAndZoom;
        }
        /// <summary>
        /// PanZoomChangedEventArgs
        /// </summary>
        /// <param name="scale">scale</param>
        public PanZoomChangedEventArgs(double scale)
        {
            // Zoom-only events leave ScrollOffset at its default point, so listeners must not
            // apply it.
            zoomScale = scale;
            option = PanZoomChangedEventArgsOption.ZoomOnly;
        }
        /// <summary>
        /// PanZoomChangedEventArgs
        /// </summary>
        /// <param name="offset">offset</param>
        public PanZoomChangedEventArgs(Point offset)
        {
            // Pan-only events keep ZoomScale at its default of 1.0, which is not the current zoom;
            // listeners must ignore it for this option.
            scrollOffset = offset;
            option = PanZoomChangedEventArgsOption.PanOnly;
        }
    }
}
