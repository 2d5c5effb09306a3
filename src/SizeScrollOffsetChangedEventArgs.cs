using System;
using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.PanZoom
{
    /// <summary>
    /// Event arguments for size and scroll offset changes of the main view
    /// </summary>
    public class SizeScrollOffsetChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Size
        /// </summary>
        private Size viewPortSize;
        /// <summary>
        /// Value of ViewPortSize
        /// </summary>
        public Size ViewPortSize
        {
            get { return viewPortSize; }
            set { viewPortSize = value; }
        }
        /// <summary>
        /// property
        /// </summary>
        private Size contentSize;

        /// <summary>
        /// Value of ContentSize
        /// </summary>
        public Size ContentSize
        {
            get { return contentSize; }
            set { contentSize = value; }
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
        ///<summary>
        /// option
        /// </summary>
        private SizeScrollOffsetChangedEventArgsOption option = SizeScrollOffsetChangedEventArgsOption.AllChanged;

        /// <summary>
        /// set property
        /// </summary>
        public SizeScrollOffsetChangedEventArgsOption Option
        {
            get { return option; }
            set { option = value; }
        }
        /// <summary>
        /// zoom factor
        /// </summary>
        private double zoomFactor = 1.0D;

        /// <summary>
        /// set property
        /// </summary>
        public double ZoomFactor
        {
            get { return zoomFactor; }
            set { zoomFactor = value; }
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="mainViewPortSize">viewport size</param>
        /// <param name="mainViewContentSize">content size</param>
        /// <param name="mainViewScrollOffset">Scroll offset</param>
        /// <param name="zoomScale">zoomscale</param>
        public SizeScrollOffsetChangedEventArgs(Size mainViewPortSize, 
            Size mainViewContentSize, Point mainViewScrollOffset, double zoomScale)
        {
            // Carries all three geometry values at once, so the receiver treats viewport and
            // content size as possibly changed and takes the scroll offset as given.
            viewPortSize = mainViewPortSize;
            contentSize = mainViewContentSize;
            scrollOffset = mainViewScrollOffset;
            option = SizeScrollOffsetChangedEventArgsOption.AllChanged;
            zoomFactor = zoomScale;
        }
        /// <summary>
        /// SizeScrollOffsetChangedEventArgs
        /// </summary>
        /// <param name="viewScrollOffset">viewScrollOffset</param>
        public SizeScrollOffsetChangedEventArgs(Point viewScrollOffset)
        {
            // Only the offset is set; sizes stay empty and the zoom factor keeps its default of
            // 1.0, so receivers must read only ScrollOffset for this option.
            scrollOffset = viewScrollOffset;
            option = SizeScrollOffsetChangedEventArgsOption.ScrollOffsetChanged;
        }
        /// <summary>
        /// Sets EventArgs value
        /// </summary>
        /// <param name="size">size</param>
        /// <param name="argsOption">argsOption</param>
        public SizeScrollOffsetChangedEventArgs(Size size, SizeScrollOffsetChangedEventArgsOption argsOption)
        {
            // The option decides which size field is filled; any option other than the two size
            // options leaves both sizes empty while still keeping that option.
            option = argsOption;
            switch (argsOption)
            {
                // The receiving controller reads ViewPortSize for this option, so the size must go
                // here.
                case SizeScrollOffsetChangedEventArgsOption.ViewPortSizeChanged:
                    viewPortSize = size;
                    break;
                // The receiving controller reads ContentSize for this option.
                case SizeScrollOffsetChangedEventArgsOption.ContentSizeChanged:
                    contentSize = size;
                    break;
            }
        }
    }
}
