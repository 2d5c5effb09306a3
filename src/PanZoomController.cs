using System;
using System.Windows;
using Microsoft.Practices.CompositeUI;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.PanZoom
{
    /// <summary>
    /// Pan Zoom Controller
    /// </summary>
    public class PanZoomController : Controller
    {
        /// <summary>
        /// Ratio of thumb view to main view
        /// </summary>
        private double thumbToMainViewSizeRatio;
        /// <summary>
        /// the size of the ViewPort area of the thumb view.
        /// </summary>
        private Size thumbViewPortSize;
        /// <summary>
        /// the size of the ViewPort area of the thumb view.
        /// </summary>
        public Size ThumbViewPortSize
        {
            get { return thumbViewPortSize; }
        }
        /// <summary>
        /// The position of the ViewPort area of the thumb view in the display area of the thumb view
        /// </summary>
        private Thickness thumbViewPortMargin;

        /// <summary>
        /// The position of the ViewPort area of the thumb view in the display area of the thumb view
        /// </summary>
        public Thickness ThumbViewPortMargin
        {
            get { return thumbViewPortMargin; }
        }
        /// <summary>
        /// The minimum movement of the ViewPort area of the thumb view in the display area of the thumb view
        /// </summary>
        private Thickness thumbViewPortMinMargin;
        /// <summary>
        /// The maximum movement of the ViewPort area of the thumb view in the display area of the thumb view
        /// </summary>
        private Thickness thumbViewPortMaxMargin;
        /// <summary>
        /// The starting position of the thumb view display area in the thumb view display area
        /// </summary>
        private Point thumbViewPortOrigin;
        /// <summary>
        /// size of thumb view
        /// </summary>
        private Size thumbViewSize;

        /// <summary>
        /// size of thumb view
        /// </summary>
        public Size ThumbViewSize
        {
            get { return thumbViewSize; }
        }
        /// <summary>
        /// display area
        /// </summary>
        private Size displayAreaSize;
        /// <summary>
        /// PanZoom work item
        /// </summary>
        private PanZoomWorkItem panZoomWorkItem;

        /// <summary>
        /// SizeTolerance
        /// </summary>
        private const double SizeTolerance = 0.01D;

        /// <summary>
        /// Size of the ViewPort area of the MainView
        /// </summary>
        private Size mainViewViewPortSize;

        /// <summary>
        /// Size of the ViewPort area of the MainView
        /// </summary>
        public Size MainViewViewPortSize
        {
            set { mainViewViewPortSize = value; }
        }
        /// <summary>
        /// Size of the ViewContent area of the MainView
        /// </summary>
        private Size mainViewContentSize;

        /// <summary>
        /// Size of the ViewContent area of the MainView
        /// </summary>
        public Size MainViewContentSize
        {
            set { mainViewContentSize = value; }
        }
        /// <summary>
        /// Scroll offset position of MainView
        /// </summary>
        private Point mainViewScrollOffset;

        /// <summary>
        /// ScrollOffset
        /// </summary>
        public Point MainViewScrollOffset
        {
            set { mainViewScrollOffset = value; }
        }
        /// <summary>
        /// zoom scale
        /// </summary>
        private double zoomScale;

        /// <summary>
        /// zoom scale
        /// </summary>
        public double ZoomScale
        {
            get { return zoomScale; }
            set
            {
                double oldScale = zoomScale;
                zoomScale = value;

                // Pan offset is calculated when PanZoom controller has initialized with main view
                if (!panZoomWorkItem.IsLoadingNewView)
                {
                    // The viewport centre is stored as a fraction of the content size at the old
                    // scale, so zooming keeps that same point centred.
                    double mainViewScrollCenterXRatio = (mainViewScrollOffset.X + mainViewViewPortSize.Width / 2) / mainViewContentSize.Width;
                    double mainViewScrollCenterYRatio = (mainViewScrollOffset.Y + mainViewViewPortSize.Height / 2) / mainViewContentSize.Height;
                    // Content size is treated as the unscaled size times oldScale. Example: centre
                    // ratio 0.5, content 1000, old 1 and new 2, viewport 400 give X = 0.5*1000*2 -
                    // 200 = 800. A zero content size gives NaN here.
                    mainViewScrollOffset.X = mainViewScrollCenterXRatio * mainViewContentSize.Width * zoomScale / oldScale - mainViewViewPortSize.Width / 2;
                    mainViewScrollOffset.Y = mainViewScrollCenterYRatio * mainViewContentSize.Height * zoomScale / oldScale - mainViewViewPortSize.Height / 2;

                    PanZoomChangedEventArgs e = new PanZoomChangedEventArgs(zoomScale, mainViewScrollOffset);
                    panZoomWorkItem.RaisePanZoomChanged(e);
                }
            }
        }
        /// <summary>
        /// The side of the upper left corner
        /// </summary>
        public Thickness ThumbViewPortMinMargin
        {
            get { return thumbViewPortMinMargin; }
        }
        /// <summary>
        /// The side of the lower right corner
        /// </summary>
        public Thickness ThumbViewPortMaxMargin
        {
            get { return thumbViewPortMaxMargin; }
        }
        /// <summary>
        /// The offset of thumb view
        /// </summary>
        private readonly Thickness ThumbViewMargin = new Thickness(PanZoomSettings.ThumbViewOffset);

        /// <summary>
        /// Size of the display area
        /// </summary>
        public Size DisplayAreaSize
        {
            get
            {
                return displayAreaSize;
            }
            set
            {
                displayAreaSize = value;
                // The thumb layout depends on the display area, so a new size forces a full
                // recalculation of ratio, sizes and movement limits.
                CalculateSizeAndMargin(true);
            }
        }
        /// <summary>
        /// PanZoomWorkItem
        /// </summary>
        [ServiceDependency]
        public PanZoomWorkItem PanZoomWorkItem
        {
            set
            {
                panZoomWorkItem = value;
            }
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public PanZoomController()
        {
        }
        /// <summary>
        /// size location changed
        /// </summary>
        /// <param name="args">type args</param>
        public void HandleMainViewSizeLocationChanged(SizeScrollOffsetChangedEventArgs args)
        {
            // Only a pure scroll change keeps the cached ratio and limits; every size-related
            // option forces a recalculation.
            bool sizeChanged = true;
            switch (args.Option)
            {
                case SizeScrollOffsetChangedEventArgsOption.ViewPortSizeChanged:
                    mainViewViewPortSize = args.ViewPortSize;
                    break;
                case SizeScrollOffsetChangedEventArgsOption.ScrollOffsetChanged:
                    mainViewScrollOffset = args.ScrollOffset;
                    sizeChanged = false;
                    break;
                case SizeScrollOffsetChangedEventArgsOption.ContentSizeChanged:
                    mainViewContentSize = args.ContentSize;
                    break;
                case SizeScrollOffsetChangedEventArgsOption.AllChanged:
                default:
                    // Sizes within the tolerance count as unchanged so that small layout rounding
                    // does not trigger a full relayout on every scroll.
                    if (IsLogicallyEqual(mainViewViewPortSize, args.ViewPortSize) &&
                        IsLogicallyEqual(mainViewContentSize, args.ContentSize))
                    {
                        sizeChanged = false;
                    }
                    else
                    {
                        mainViewViewPortSize = args.ViewPortSize;
                        mainViewContentSize = args.ContentSize;              
                    }
                    mainViewScrollOffset = args.ScrollOffset;
                    break;
            }
            CalculateSizeAndMargin(sizeChanged);
        }
        /// <summary>
        /// CalculateSizeAndMargin
        /// </summary>
        /// <param name="isSizeChanged">isSizeChanged</param>
        public void CalculateSizeAndMargin(bool isSizeChanged)
        {
            Thickness thumbViewPortMargins;
            if (isSizeChanged)
            {
                // The ratio must be computed before the sizes, and the sizes before the limits,
                // because each step reads the result of the one before.
                bool thumbViewIsFlat = ComputeRatios();
                ComputeSizes();
                if (thumbViewIsFlat)
                {
                    CalculateThumbViewPortMarginIfFlatThumb();
                }
                else
                {
                    CalculateThumbViewPortMarginIfNarrowThumb();
                }
            }
            thumbViewPortMargins = new Thickness();
            // The main view scroll offset is mapped into thumb coordinates. Example: offset 500 at
            // ratio 0.2 with origin 20 gives a left margin of 120, which is then clamped to the
            // movement limits.
            thumbViewPortMargins.Left = mainViewScrollOffset.X * thumbToMainViewSizeRatio + thumbViewPortOrigin.X;
            thumbViewPortMargins.Top = mainViewScrollOffset.Y * thumbToMainViewSizeRatio + thumbViewPortOrigin.Y;
            thumbViewPortMargin = CoerceThumbViewPortMargin(thumbViewPortMargins);
        }
        /// <summary>
        /// raise zoom changed event
        /// </summary>
        /// <param name="newZoomScale">zoom scale</param>
        public void RaiseZoomChangedEvent(double newZoomScale)
        {
            PanZoomChangedEventArgs args = new PanZoomChangedEventArgs(newZoomScale);
            panZoomWorkItem.RaisePanZoomChanged(args);
        }

        /// <summary>
        /// raise Pan Changed
        /// </summary>
        /// <param name="newThumbViewPortMargin">newThumbViewPortMargin</param>
        public void RaisePanChangedEvent(Thickness newThumbViewPortMargin)
        {
            // This reverses the mapping used in CalculateSizeAndMargin; when the ratio is 0.0, for
            // a display too small or empty sizes, the division gives infinity or NaN.
            mainViewScrollOffset.X = (newThumbViewPortMargin.Left - thumbViewPortOrigin.X) / thumbToMainViewSizeRatio;
            mainViewScrollOffset.Y = (newThumbViewPortMargin.Top - thumbViewPortOrigin.Y) / thumbToMainViewSizeRatio;
            PanZoomChangedEventArgs args = new PanZoomChangedEventArgs(mainViewScrollOffset);
            panZoomWorkItem.RaisePanZoomChanged(args);
        }
        /// <summary>
        /// If connect to the narrow of Thumb View, return the movement scope of Thumb ViewPort area in Thumb View display area and starting position
        /// </summary>
        private void CalculateThumbViewPortMarginIfNarrowThumb()
        {
            if (thumbViewSize.Width < thumbViewPortSize.Width)
            {
                // When the viewport is wider than the content, the viewport frame is centred
                // horizontally and cannot move left or right.
                thumbViewPortOrigin = new Point((displayAreaSize.Width - thumbViewPortSize.Width) / 2, ThumbViewMargin.Top);
                thumbViewPortMinMargin.Left = (displayAreaSize.Width - thumbViewPortSize.Width) / 2;
                thumbViewPortMaxMargin.Left = thumbViewPortMinMargin.Left;
            }
            else
            {
                thumbViewPortOrigin = new Point((displayAreaSize.Width - thumbViewSize.Width) / 2, ThumbViewMargin.Top);
                thumbViewPortMinMargin.Left = (displayAreaSize.Width - thumbViewSize.Width) / 2;
                // The frame can travel from the content's left edge until its right edge meets the
                // content's right edge.
                thumbViewPortMaxMargin.Left = thumbViewPortMinMargin.Left + thumbViewSize.Width - thumbViewPortSize.Width;
            }
            thumbViewPortMinMargin.Top = ThumbViewMargin.Top;
            // In the narrow case the height is the limiting side, so vertical travel runs across
            // the display area minus the margins.
            thumbViewPortMaxMargin.Top = displayAreaSize.Height - ThumbViewMargin.Top - thumbViewPortSize.Height;
        }
        /// <summary>
        /// Return the Flat of Thumb View, return the movement scope of Thumb ViewPort area in Thumb View display area and starting position
        /// </summary>
        private void CalculateThumbViewPortMarginIfFlatThumb()
        {
            if (thumbViewSize.Height < thumbViewPortSize.Height)
            {
                // When the viewport is taller than the content, the frame is centred vertically
                // and cannot move up or down.
                thumbViewPortOrigin = new Point(ThumbViewMargin.Left, (displayAreaSize.Height - thumbViewPortSize.Height) / 2);
                thumbViewPortMinMargin.Top = (displayAreaSize.Height - thumbViewPortSize.Height) / 2;
                thumbViewPortMaxMargin.Top = thumbViewPortMinMargin.Top;
            }
            else
            {
                thumbViewPortOrigin = new Point(ThumbViewMargin.Left, (displayAreaSize.Height - thumbViewSize.Height) / 2);
                thumbViewPortMinMargin.Top = (displayAreaSize.Height - thumbViewSize.Height) / 2;
                thumbViewPortMaxMargin.Top = thumbViewPortMinMargin.Top + thumbViewSize.Height - thumbViewPortSize.Height;
            }
            thumbViewPortMinMargin.Left = ThumbViewMargin.Left;
            // In the flat case the width is the limiting side, so horizontal travel runs across
            // the display area minus the margins.
            thumbViewPortMaxMargin.Left = displayAreaSize.Width - ThumbViewMargin.Left - thumbViewPortSize.Width;
        }
        /// <summary>
        /// Calculates the Size of the Thumb View and Thumb ViewPort area
        /// </summary>
        private void ComputeSizes()
        {
            thumbViewPortSize.Width = mainViewViewPortSize.Width * thumbToMainViewSizeRatio;
            thumbViewPortSize.Height = mainViewViewPortSize.Height * thumbToMainViewSizeRatio;
            thumbViewSize.Width = mainViewContentSize.Width * thumbToMainViewSizeRatio;
            thumbViewSize.Height = mainViewContentSize.Height * thumbToMainViewSizeRatio;
        }
        /// <summary>
        /// Calculating the Ratio of the Thumb View to the Main View
        /// </summary>
        /// <returns>True for fattening Thumb View. False for narrowing Thumb View</returns>
        private bool ComputeRatios()
        {
            bool thumbViewIsFlat = false;

            // When the display area is not larger than the thumb view margins,
            // there is no Thumb ViewPort area displayed in the thumb view
            if ((displayAreaSize.Width <= ThumbViewMargin.Left * 2) ||
                (displayAreaSize.Height <= ThumbViewMargin.Top * 2))
            {
                thumbToMainViewSizeRatio = 0.0d;
            }
            else
            {
                // The larger of viewport and content is used, so the thumb also fits when the
                // viewport is bigger than the content, for example when zoomed out.
                double maxWidth = Math.Max(mainViewViewPortSize.Width, mainViewContentSize.Width);
                double maxHeight = Math.Max(mainViewViewPortSize.Height, mainViewContentSize.Height);

                if (maxWidth <= 0.0 || maxHeight <= 0.0)
                {
                    thumbToMainViewSizeRatio = 0.0;
                }
                else
                {
                    // Example: display 300x300, margin 20, content 2000x1000 give widthRatio =
                    // 260/2000 = 0.13 and heightRatio = 260/1000 = 0.26. Since widthRatio is the
                    // smaller, the thumb is flat, width-limited, and the ratio is 0.13.
                    double widthRatio = (displayAreaSize.Width - ThumbViewMargin.Left * 2) / maxWidth;
                    double heightRatio = (displayAreaSize.Height - ThumbViewMargin.Top * 2) / maxHeight;
                    thumbViewIsFlat = widthRatio < heightRatio;
                    thumbToMainViewSizeRatio = Math.Min(widthRatio, heightRatio);
                }
            }
            return thumbViewIsFlat;
        }
        /// <summary>
        /// Adjust the position of the Thumb ViewPort area in thumb view display area
        /// </summary>
        /// <param name="margin">Original position</param>
        /// <returns>Adjusted margin</returns>
        public Thickness CoerceThumbViewPortMargin(Thickness margin)
        {
            // The minimum is applied first, so if the maximum is below the minimum the maximum
            // wins.
            margin.Left = margin.Left > thumbViewPortMinMargin.Left ? margin.Left : thumbViewPortMinMargin.Left;
            margin.Left = margin.Left < thumbViewPortMaxMargin.Left ? margin.Left : thumbViewPortMaxMargin.Left;
            margin.Top = margin.Top > thumbViewPortMinMargin.Top ? margin.Top : thumbViewPortMinMargin.Top;
            margin.Top = margin.Top < thumbViewPortMaxMargin.Top ? margin.Top : thumbViewPortMaxMargin.Top;
            return margin;
        }
        /// <summary>
        /// Determine whether two sizes are equal
        /// </summary>
        /// <param name="size1">Size 1</param>
        /// <param name="size2">Size 2</param>
        /// <returns>True if two sizes are equal</returns>
        private bool IsLogicallyEqual(Size size1, Size size2)
        {
            // Both dimensions must be within 0.01 of each other; a difference of exactly the
            // tolerance counts as unequal.
            return (Math.Abs(size1.Width - size2.Width) < SizeTolerance) && (Math.Abs(size1.Height - size2.Height) < SizeTolerance);
        }
    }
}
