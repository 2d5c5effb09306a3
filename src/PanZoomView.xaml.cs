/*
 * A pan-and-zoom navigator for a main view. It shows a live thumbnail of the main view's content,
 * a draggable viewport rectangle, and a zoom slider driven by buttons and the mouse wheel. Every
 * input (display size, slider value, main-view size and scroll reports) goes to the controller,
 * and UpdateSizeAndMargin copies the controller's sizes and margin back onto the thumbnail and
 * viewport. Hosted Windows Forms controls are drawn separately into legacyView from captured
 * drawings, clipped to their clipping ancestors and skipped when on hidden pages. SetComponents
 * supplies those hosts, and tab switches queue a redraw. On first load it also removes the
 * minimize and maximize boxes from a resizable tool window and hooks its messages.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Threading;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.ComponentIterator;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.LegacyControl;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.PanZoom
{
    [SmartPart]
    public partial class PanZoomView : UserControl
    {
        #region User Defined Variables
        /// <summary>
        /// Injected through [CreateNew] and dereferenced in the Loaded handler, so it must be set
        /// before the view loads.
        /// </summary>
        private PanZoomController controller;
        /// <summary>
        /// Set at the end of the Loaded handler. Size-change and tab handlers do nothing until
        /// then, and RemoveMaximizeBehaviour returns once it is true.
        /// </summary>
        private bool isLoaded;
        private IMainView mainView;
        private PanZoomWorkItem panZoomWorkItem;
        /// <summary>
        /// Drag state for the viewport. mouseDownPosition is in displayArea coordinates and is
        /// moved forward on each drag step, so each step applies only the distance since the
        /// previous event.
        /// </summary>
        private bool isMouseLeftButtonDown;
        private Point mouseDownPosition;
        private Size canvasSize = Size.Empty;
        /// <summary>
        /// These three lists run in parallel by index: host i, the clip bound of its containers in
        /// canvas coordinates, and whether its image has been captured while it was visible.
        /// </summary>
        private List<IWindowsFormsHost> winFormHosts;
        private List<Rect> hostContainerBounds;
        private List<bool> correctCapturedList;
        private ZoomScaleList zoomScaleList;
        /// <summary>
        /// A null value means the images have not been captured since the last SetComponents. An
        /// empty array means there are no hosts, and UpdateLegacyView then draws nothing.
        /// </summary>
        private Image[] controlImages;
        /// <summary>
        /// The root panel of the main view's content, or, in design mode, the designer root found
        /// among its children. Positions and clip bounds are measured relative to it.
        /// </summary>
        private Panel canvas;

        #region User32.dll Interop

        /// <summary>
        /// Win32 values: GWL_STYLE selects the window style for GetWindowLong/SetWindowLong, the
        /// two box flags are style bits, and WM_EXITSIZEMOVE arrives when a move or resize loop
        /// ends.
        /// </summary>
        private const int GWL_STYLE = -16;
        private const uint WS_MINIMIZEBOX = 0x00020000;
        private const uint WS_MAXIMIZEBOX = 0x00010000;
        private const int WM_EXITSIZEMOVE = 0x0232;

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern uint GetWindowLong(IntPtr hWnd, int nIndex);

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, uint dwNewLong);
        #endregion

        /// <summary>
        /// A nonzero handle means the message hook was installed. It stops RemoveMaximizeBehaviour
        /// from running again and lets RemoveWindowHook find the window.
        /// </summary>
        private Window parentWindow = null;
        private IntPtr parentWindowHandle = IntPtr.Zero;

        private delegate void NonArgDelegate();

        #endregion


        #region User Defined Properties

        private IRootCanvasIterator Iterator { get; set; }
        private List<IWindowsFormsHost> WinFormHosts
        {
            get { return winFormHosts; }
            set { winFormHosts = value; }
        }

        [CreateNew]
        public PanZoomController Controller
        {
            get { return controller; }
            set { controller = value; }
        }

        [ServiceDependency]
        public WorkItem PanZoomWorkItem
        {
            // The field stays null when the injected WorkItem is not a PanZoomWorkItem. The
            // main-view handler dereferences it.
            set { panZoomWorkItem = value as PanZoomWorkItem; }
        }

        public IMainView MainView
        {
            // The handler is detached from the old main view before the new one is stored, so the
            // view never stays subscribed to a view it no longer shows. Assigning null only
            // detaches.
            set
            {
                if (mainView != null)
                {
                    mainView.MainViewSizeScrollOffsetChanged -= mainView_MainViewSizeLocationChanged;
                }

                mainView = value;

                if (mainView != null)
                {
                    mainView.MainViewSizeScrollOffsetChanged += mainView_MainViewSizeLocationChanged;
                    // The VisualBrush renders the main content live, so the thumbnail follows
                    // changes without recapture. Uniform stretch keeps the content's aspect ratio
                    // inside thumbView.
                    VisualBrush visualBrush = new VisualBrush(mainView.MainViewContent);
                    visualBrush.TileMode = TileMode.None;
                    visualBrush.Stretch = Stretch.Uniform;
                    thumbView.Fill = visualBrush;

                    canvas = mainView.MainViewContent as Panel;
                    // The highest Z index keeps the viewport rectangle drawn above the thumbnail
                    // and legacy images within its panel.
                    Panel.SetZIndex(thumbViewPort, int.MaxValue);
                    #region Get root canvas in design mode.
                    // In design mode the content panel may wrap the designer root. The first
                    // direct child panel that is the root replaces it, and if none is found the
                    // content panel is kept.
                    if (canvas != null && System.ComponentModel.DesignerProperties.GetIsInDesignMode(canvas) && !DesignerHelper.IsRoot(canvas))
                    {
                        foreach (UIElement uiElement in canvas.Children)
                        {
                            if (uiElement is Panel && DesignerHelper.IsRoot(uiElement))
                            {
                                canvas = uiElement as Panel;
                                break;
                            }
                        }
                    }
                    #endregion
                    #region Set dynamical color for thumbViewPort.
                    // When auto color is on, the viewport border color is derived from the canvas
                    // background. This overrides the fixed border brush set in InitializeUIItems.
                    if (canvas != null && PanZoomSettings.ThumbViewPortBorderAutoColor)
                    {
                        thumbViewPort.BorderBrush = ColorHelper.GetAdornerThumbColor(canvas.Background);
                    }
                    #endregion
                }
            }
        }
        #endregion

        #region Constructor

        public PanZoomView()
        {
            // Named elements from XAML exist only after InitializeComponent, so it must run before
            // the handlers below are attached.
            InitializeComponent();
            // A default scale list is created before InitializeUIItems, because setSlider reads
            // its ScaleList to build the slider ticks.
            zoomScaleList = new ZoomScaleList();
            InitializeUIItems();
            btnZoomIn.Click += btnZoomIn_Click;
            btnZoomOut.Click += btnZoomOut_Click;
            sliderZoom.ValueChanged += sliderZoom_ValueChanged;
            displayArea.SizeChanged += displayArea_SizeChanged;
            this.Loaded += PanZoomView_Loaded;
            this.Unloaded += PanZoomView_Unloaded;
            displayArea.PreviewMouseWheel += displayArea_PreviewMouseWheel;

            thumbViewPort.MouseLeftButtonDown += ThumbViewPort_MouseLeftButtonDown;
            thumbViewPort.MouseLeftButtonUp += ThumbViewPort_MouseLeftButtonUp;
            thumbViewPort.MouseEnter += ThumbViewPort_MouseEnter;
            thumbViewPort.MouseMove += ThumbViewPort_MouseMove;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Enabling builds a fresh live brush from the main view and shows the viewport. Disabling,
        /// or enabling with no main view, fills the thumbnail with an empty brush and hides the
        /// viewport while keeping its layout space.
        /// </summary>
        public void SetViewEnableDisable(bool bEnableFlag)
        {
            if (bEnableFlag && mainView != null)
            {
                VisualBrush newbrush = new VisualBrush(mainView.MainViewContent);
                newbrush.TileMode = TileMode.None;
                newbrush.Stretch = Stretch.Uniform;
                thumbView.Fill = newbrush;
                thumbViewPort.Visibility = Visibility.Visible;
            }
            else
            {
                thumbView.Fill = new VisualBrush();
                thumbViewPort.Visibility = Visibility.Hidden;
            }

            this.IsEnabled = bEnableFlag;
        }

        /// <summary>
        /// The list is replaced before setSlider runs, because the ticks are read from the new
        /// list.
        /// </summary>
        public void SetScaleList(List<double> scaleList, double maxValue, double minValue)
        {
            zoomScaleList = new ZoomScaleList(scaleList, maxValue, minValue);

            setSlider(maxValue, minValue);
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// The controller gets the display size before sizes are applied. RemoveMaximizeBehaviour
        /// runs before isLoaded is set, because it returns once isLoaded is true.
        /// </summary>
        private void PanZoomView_Loaded(object sender, RoutedEventArgs args)
        {
            controller.DisplayAreaSize = new Size(displayArea.ActualWidth, displayArea.ActualHeight);
            UpdateSizeAndMargin();
            RemoveMaximizeBehaviour();

            isLoaded = true;
        }
        
        /// <summary>
        /// Detaches the tab handlers added in SetComponents. isLoaded is cleared only when an
        /// iterator was set.
        /// </summary>
        private void PanZoomView_Unloaded(object sender, RoutedEventArgs args)
        {
            if (this.Iterator != null)
            {
                var allMultiPages = new List<IMultiPageContainer>(Iterator.AllMultiPageContainers);
                foreach (var multiPage in allMultiPages)
                {
                    multiPage.SelectionChanged -= TabControlSelectionChanged;
                }
                isLoaded = false;
            }
        }

        private void btnZoomIn_Click(object sender, RoutedEventArgs args)
        {
            ZoomInOut(true);
        }

        private void btnZoomOut_Click(object sender, RoutedEventArgs args)
        {
            ZoomInOut(false);
        }

        /// <summary>
        /// Any positive delta steps in by one scale, and zero or negative steps out. The event is
        /// not marked handled, so it keeps routing.
        /// </summary>
        private void displayArea_PreviewMouseWheel(object sender, MouseWheelEventArgs args)
        {
            ZoomInOut(args.Delta > 0);
        }

        /// <summary>
        /// Buttons and the wheel change only the slider value, so this handler is the path by which
        /// they reach controller.ZoomScale.
        /// </summary>
        private void sliderZoom_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> args)
        {
            controller.ZoomScale = args.NewValue;
            UpdateSizeAndMargin();
        }

        /// <summary>
        /// Before load this is skipped, because the Loaded handler reads the same size itself.
        /// </summary>
        private void displayArea_SizeChanged(object sender, SizeChangedEventArgs args)
        {
            if (!isLoaded)
                return;
            controller.DisplayAreaSize = new Size(displayArea.ActualWidth, displayArea.ActualHeight);
            UpdateSizeAndMargin();
        }

        /// <summary>
        /// IsLoadingNewView stays true for the whole span in which setting the slider can raise
        /// ValueChanged, then is cleared.
        /// </summary>
        private void mainView_MainViewSizeLocationChanged(object sender, SizeScrollOffsetChangedEventArgs mainViewArgs)
        {
            controller.HandleMainViewSizeLocationChanged(mainViewArgs);
            UpdateSizeAndMargin();
            panZoomWorkItem.IsLoadingNewView = true;
            // The controller scale is set before the slider value. If the slider raises
            // ValueChanged, the controller already holds the same factor. Only an all-changed
            // report carries the zoom factor; the others leave it at 1.0.
            if (mainViewArgs.Option == SizeScrollOffsetChangedEventArgsOption.AllChanged)
            {
                controller.ZoomScale = mainViewArgs.ZoomFactor;
                sliderZoom.Value = mainViewArgs.ZoomFactor;
            }
            panZoomWorkItem.IsLoadingNewView = false;
        }

        /// <summary>
        /// ZoomScaleList picks the next larger or smaller scale relative to the current slider
        /// value. Assigning it raises ValueChanged only when the value differs, and the slider
        /// keeps it within its Minimum and Maximum.
        /// </summary>
        private void ZoomInOut(bool isZoomIn)
        {
            double newZoomValue;
            if (isZoomIn)
            {
                newZoomValue = zoomScaleList.MoveNext(sliderZoom.Value);
            }
            else
            {
                newZoomValue = zoomScaleList.MovePrevious(sliderZoom.Value);
            }
            sliderZoom.Value = newZoomValue;
        }
        #endregion

        #region User Defined Methods

        /// <summary>
        /// Called after every change the controller receives, so the thumbnail, viewport and legacy
        /// images stay in step. It ends with a legacy redraw.
        /// </summary>
        internal void UpdateSizeAndMargin()
        {
            thumbView.Width = controller.ThumbViewSize.Width;
            thumbView.Height = controller.ThumbViewSize.Height;

            thumbViewPort.Width = controller.ThumbViewPortSize.Width;
            thumbViewPort.Height = controller.ThumbViewPortSize.Height;

            thumbViewPort.Margin = controller.ThumbViewPortMargin;

            UpdateLegacyView();
        }

        private void ThumbViewPort_MouseLeftButtonDown(object sender, MouseButtonEventArgs args)
        {
            isMouseLeftButtonDown = true;
            mouseDownPosition = GetMousePosition(args);
        }

        private void ThumbViewPort_MouseLeftButtonUp(object sender, MouseButtonEventArgs args)
        {
            isMouseLeftButtonDown = false;
        }

        /// <summary>
        /// Clears the drag flag on entry. A button released outside the viewport otherwise leaves
        /// dragging on when the pointer returns.
        /// </summary>
        private void ThumbViewPort_MouseEnter(object sender, MouseEventArgs args)
        {
            isMouseLeftButtonDown = false;
            this.Cursor = Cursors.Hand;
        }

        /// <summary>
        /// Example: a left margin of 10 and a 5-unit move right give 15, which the controller then
        /// coerces. The pan event carries the coerced margin, not the raw sum.
        /// </summary>
        private void ThumbViewPort_MouseMove(object sender, MouseEventArgs args)
        {
            if (isMouseLeftButtonDown)
            {
                Point currentMousePosition = GetMousePosition(args);
                Point mouseDistance = new Point(currentMousePosition.X - mouseDownPosition.X, currentMousePosition.Y - mouseDownPosition.Y);
                Thickness thumbViewPortMargin = thumbViewPort.Margin;
                thumbViewPortMargin.Left = thumbViewPortMargin.Left + mouseDistance.X;
                thumbViewPortMargin.Top = thumbViewPortMargin.Top + mouseDistance.Y;

                thumbViewPort.Margin = controller.CoerceThumbViewPortMargin(thumbViewPortMargin);
                mouseDownPosition = currentMousePosition;

                controller.RaisePanChangedEvent(thumbViewPort.Margin);
            }
        }

        /// <summary>
        /// Both drag points use displayArea coordinates, so the delta does not change as the
        /// viewport itself moves under the pointer.
        /// </summary>
        private Point GetMousePosition(MouseEventArgs args)
        {
            return args.GetPosition(displayArea);
        }

        /// <summary>
        /// Draws each Windows Forms host's captured image at its scaled position on the thumbnail.
        /// It skips the work with no canvas, a declared size of 0, or in design mode. The first
        /// call after SetComponents measures bounds and captures images.
        /// </summary>
        private void UpdateLegacyView()
        {
            if ( (canvas == null) || (canvas.Width == 0 )||(canvas.Height == 0) || (System.ComponentModel.DesignerProperties.GetIsInDesignMode(canvas)))
                return;
            if (controlImages == null)
            {
                hostContainerBounds = HostContainerBounds();
                CaptureImageOfLegacyControl();
            }

            if (controlImages.Length == 0)
                return;

            // legacyView is sized like thumbView so both overlay on the same coordinates.
            legacyView.Width = controller.ThumbViewSize.Width;
            legacyView.Height = controller.ThumbViewSize.Height;

            DrawingVisual drawingVisual = new DrawingVisual();
            DrawingContext drawingContext = drawingVisual.RenderOpen();

            canvasSize = new Size(canvas.ActualWidth, canvas.ActualHeight);
            // The scale maps canvas coordinates onto the thumbnail. Example: a 2000-wide canvas
            // shown in a 200-wide legacyView gives legacyScaleX = 0.1. A canvas with an
            // ActualWidth of 0 would divide by zero, because only Width is checked above.
            double legacyScaleY = legacyView.Height / canvasSize.Height;
            double legacyScaleX = legacyView.Width / canvasSize.Width;

            int index = 0;
            // This transparent rectangle spans the whole thumbnail, so the drawing's bounds start
            // at the origin. The unstretched brush then places each image at its own offset.
            drawingContext.DrawRectangle(Brushes.Transparent, null, new Rect(controller.ThumbViewSize));
            foreach (IWindowsFormsHost host in winFormHosts)
            {
                FrameworkElement item = host as FrameworkElement;
                IComponentContainer container = Iterator.GetContainer(item);
                bool isLegacyVisible = IsLegacyVisible(host as FrameworkElement);

                // Hidden hosts inside a container are skipped. index still advances so the three
                // parallel lists stay aligned. Hosts without a container are drawn whatever their
                // visibility.
                if (container != null && !isLegacyVisible)
                {
                    index++;
                    continue;
                }

                // Recapture control image if needed.
                RecaptureLegacyImage(host, index,isLegacyVisible);
                Image legacyImage = controlImages[index];
                // originalRect is the host in canvas coordinates, and clipContainerBound starts
                // equal to it. containerRect is the stored container bound at scale 1.
                Point originScale = item.TranslatePoint(new Point(), canvas);
                Rect originalRect = new Rect(originScale, new Size(item.ActualWidth, item.ActualHeight));
                Rect clipContainerBound = new Rect(originScale, new Size(item.ActualWidth, item.ActualHeight));
                Rect containerRect = ZoomRect(hostContainerBounds[index], 1, 1);

                // Example with scale 0.1: a host at (500,300) sized 400x200 gives scaleRect
                // (50,30,40,20). A container bound (0,0,700,400) gives zoomRect (0,0,70,40), and
                // the intersection is (50,30,20,10). A host fully outside gets a zero rect.
                originScale.X = originScale.X * legacyScaleX;
                originScale.Y = originScale.Y * legacyScaleY;
                Size windowsFormsHostSize = new Size(item.ActualWidth * legacyScaleX, item.ActualHeight * legacyScaleY);
                Rect scaleRect = new Rect(originScale, windowsFormsHostSize);
                Rect zoomRect = ZoomRect(hostContainerBounds[index], legacyScaleX, legacyScaleY);
                if (scaleRect.IntersectsWith(zoomRect))
                {
                    scaleRect = Rect.Intersect(scaleRect, zoomRect);
                }
                else
                    scaleRect = new Rect(0, 0, 0, 0);

                // When the host and its container do not overlap, clipContainerBound stays the
                // whole host.
                if (clipContainerBound.IntersectsWith(containerRect))
                    clipContainerBound = Rect.Intersect(clipContainerBound, containerRect);
                if (legacyImage != null)
                {
                    if(legacyImage.Source is DrawingImage && (legacyImage.Source as DrawingImage).Drawing != null)
                    {
                        // The clip is turned into the drawing's own coordinates by subtracting the
                        // host origin, then shifted in by 1 and shortened by 1. Example: host
                        // (500,300) 400x200 and clip (500,300,200,100) give (1,1,199,99). Sizes of
                        // 0 or less become 1.
                        double halfPixelX=1;
                        double halfPixelY=1;
                        double x = clipContainerBound.X - originalRect.X + halfPixelX;
                        double y = clipContainerBound.Y - originalRect.Y + halfPixelY;
                        double width = clipContainerBound.Width - halfPixelX;
                        double height = clipContainerBound.Height - halfPixelY;
                        if(height<=0)
                        {
                            height=1;
                        }
                        if(width<=0)
                        {
                            width = 1;
                        }
                        Rect clippedRect = new Rect(x, y, width, height);
                        // The captured drawing is wrapped in a group clipped to clippedRect.
                        // DrawImage then fits the clipped content into scaleRect. The image is
                        // frozen when possible so it cannot change afterward.
                        DrawingGroup drawingGroup = new DrawingGroup();
                        drawingGroup.Children.Add((legacyImage.Source as DrawingImage).Drawing);
                        drawingGroup.ClipGeometry = new RectangleGeometry(clippedRect);
                        DrawingImage drawingImage = new DrawingImage(drawingGroup);
                        if (drawingImage.CanFreeze)
                        {
                            drawingImage.Freeze();
                        }
                        drawingContext.DrawImage(drawingImage, scaleRect);
                    }
                   else
                       drawingContext.DrawImage(legacyImage.Source, scaleRect);
                }
                index++;
            }

            // The context must be closed before the visual's content is usable. Stretch None keeps
            // the drawing at the thumbnail scale it was built for.
            drawingContext.Close();
            VisualBrush visualBrush = new VisualBrush(drawingVisual);
            visualBrush.TileMode = TileMode.None;
            visualBrush.Stretch = Stretch.None;
            legacyView.Fill = visualBrush;
        }

        /// <summary>
        /// A host first captured while hidden has an empty image and a false flag. Its first
        /// visible redraw captures it once, and later redraws reuse that drawing.
        /// </summary>
        private void RecaptureLegacyImage(IWindowsFormsHost item,int index,bool visible)
        {
            if (!correctCapturedList[index] && visible)
            {
                System.Windows.Forms.Integration.WindowsFormsHost host = item.Host;
                DrawingImage drawingImage = new DrawingImage(VisualTreeHelper.GetDrawing(host));
                controlImages[index].Source = drawingImage;
                correctCapturedList[index] = true;
            }
        }
        #region Control UI items

        /// <summary>
        /// Applies the colors, opacities and border thickness from PanZoomSettings, then sets the
        /// slider range and ticks from the default scale list.
        /// </summary>
        private void InitializeUIItems()
        {
            // Set color to DisplayArea, zoomArea and thumbViewPort
            displayArea.Background = new SolidColorBrush(PanZoomSettings.DisplayAreaColor);
            sliderZoom.Background = new SolidColorBrush(PanZoomSettings.ZoomAreaColor);
            zoomArea.Background = new SolidColorBrush(PanZoomSettings.ZoomAreaColor);
            Brush borderBrush = new SolidColorBrush(PanZoomSettings.ThumbViewPortBorderColor);
            borderBrush.Opacity = PanZoomSettings.ThumbViewPortBorderOpacity;
            Brush backgroundBrush = new SolidColorBrush(PanZoomSettings.ThumbViewPortBackgroundColor);
            backgroundBrush.Opacity = PanZoomSettings.ThumbViewPortBackgroundOpacity;
            thumbViewPort.BorderThickness = new Thickness(PanZoomSettings.ThumbViewPortBorderThickness);
            thumbViewPort.BorderBrush = borderBrush;
            thumbViewPort.Background = backgroundBrush;

            // initialize slider
            setSlider(PanZoomSettings.MaxZoomScale, PanZoomSettings.MinZoomScale);
        }

        /// <summary>
        /// The ticks are copied from the current zoomScaleList, so it must be replaced before this
        /// runs.
        /// </summary>
        private void setSlider(double maxValue, double minValue)
        {
            sliderZoom.Minimum = minValue;
            sliderZoom.Maximum = maxValue;

            DoubleCollection orderedDoubleList = new DoubleCollection();
            foreach (double value in zoomScaleList.ScaleList)
            {
                orderedDoubleList.Add(value);
            }
            sliderZoom.Ticks = orderedDoubleList;
        }
        #endregion

        #region Legacy control methods
        /// <summary>
        /// Builds one Image per host in host order. Visible hosts get their drawing now and a true
        /// flag. Hidden hosts get an empty Image so RecaptureLegacyImage can fill them later.
        /// correctCapturedList must already hold one entry per host, as SetComponents ensures.
        /// </summary>
        private void CaptureImageOfLegacyControl()
        {
            if (winFormHosts != null && winFormHosts.Count > 0)
            {
                controlImages = new Image[winFormHosts.Count];
                int index = 0;
                foreach (IWindowsFormsHost item in winFormHosts)
                {
                    Image img = new Image();
                    System.Windows.Forms.Integration.WindowsFormsHost host = item.Host;
                    bool isLegacyVisible = IsLegacyVisible(item as FrameworkElement);
                    if (isLegacyVisible)
                    {
                        correctCapturedList[index] = true;
                        DrawingImage drawingImage = new DrawingImage(VisualTreeHelper.GetDrawing(host));
                        img.Source = drawingImage;
                    }
                    controlImages[index++] = img;
                }
            }
            else
            {
                controlImages = new Image[0];
            }
        }

        private bool IsSupportedForDisplay(IWindowsFormsHost host)
        {
            IComponentContainer container = Iterator.GetContainer(host as UIElement);
            return container == null;
        }

        #endregion

        /// <summary>
        /// Sets the hosts to show and subscribes to tab changes. correctCapturedList gets one false
        /// entry per host. controlImages is reset, so UpdateLegacyView captures the new hosts and
        /// fills hostContainerBounds for them.
        /// </summary>
        internal void SetComponents(List<IWindowsFormsHost> list, IRootCanvasIterator rootCanvasIterator)
        {
            // The first call creates the lists, and later calls clear them.
            if (WinFormHosts == null)
            {
                WinFormHosts = new List<IWindowsFormsHost>();
                hostContainerBounds = new List<Rect>();
                correctCapturedList = new List<bool>();
            }
            else
            {
               WinFormHosts.Clear();
               hostContainerBounds.Clear();
               correctCapturedList.Clear();
            }
            this.Iterator = rootCanvasIterator;
            controlImages = null;

            // This replaces the list that was just cleared with a copy of the caller's list, so a
            // later call never clears the caller's list.
            WinFormHosts = new List<IWindowsFormsHost>(list);

            for (int i = 0; i < list.Count; i++)
            {
                correctCapturedList.Add(false);
            }

            // Tab handlers are attached to every multi-page container the iterator reports, so a
            // tab switch can redraw the legacy images.
            var allMultiPages = new List<IMultiPageContainer>(rootCanvasIterator.AllMultiPageContainers);
            foreach (var multiPage in allMultiPages)
            {
                multiPage.SelectionChanged += TabControlSelectionChanged;
            }
        }

        /// <summary>
        /// Callback method after change is tab selection.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The argument of e.</param>
        private void TabControlSelectionChanged(Object sender, EventArgs e)
        {
            // The recalculation is queued at Background priority, so the layout of the newly
            // selected page can settle before the container bounds are measured. Nothing is done
            // before load, after unload or without a root canvas.
            if(isLoaded && canvas != null)
                this.Dispatcher.BeginInvoke(DispatcherPriority.Background, new ThreadStart(() =>
                {
                    // Recapture host window container bound after selection changed
                    hostContainerBounds = HostContainerBounds();
                    UpdateLegacyView();
                }));
        }

        /// <summary>
        /// Returns one clip rectangle per host, in the same order as WinFormHosts, in canvas
        /// coordinates. This keeps it index-aligned with controlImages.
        /// </summary>
        private List<Rect> HostContainerBounds()
        {
            List<Rect> containerBounds = new List<Rect>();

            if (winFormHosts != null)
            {
                foreach (IWindowsFormsHost iWindowsFormsHost in WinFormHosts)
                {
                    List<FrameworkElement> clipToBoundsParents = new List<FrameworkElement>(GetClipToBoundsParents((FrameworkElement)iWindowsFormsHost));
                    Rect clipRect = GetContainerBound(clipToBoundsParents);
                    containerBounds.Add(clipRect);
                }
            }

            return containerBounds;
        }

        /// <summary>
        /// Starts from the whole canvas and intersects it with each parent's rectangle in canvas
        /// coordinates. Example: a 1000x800 canvas and a parent at (100,50) sized 300x200 give
        /// (100,50,300,200). Once a parent misses, the result becomes a zero-size rect. With no
        /// parents it stays the whole canvas.
        /// </summary>
        private Rect GetContainerBound(IEnumerable<FrameworkElement> parents)
        {
            Rect clipRect = new Rect(0, 0, canvas.ActualWidth, canvas.ActualHeight);
            #region Intersect clip rectangle
            Rect tmpclipRect = new Rect(0, 0, 0, 0);
            foreach (var parent in parents)
            {
                Point point = TranslatePointToRootCanvas(new Point(), parent); // translate object point to root canvas.
                tmpclipRect = new Rect(point.X, point.Y, parent.ActualWidth, parent.ActualHeight);
                if (clipRect.IntersectsWith(tmpclipRect))
                {
                    clipRect = Rect.Intersect(clipRect, tmpclipRect);
                }
                else
                    clipRect = new Rect(0, 0, 0, 0);
            }
            #endregion
            return clipRect;
        }

        /// <summary>
        /// Walks logical parents from the host up to the canvas, collecting those that clip to
        /// bounds or are multi-page containers, innermost first. If the canvas is not an ancestor,
        /// the walk goes to the top.
        /// </summary>
        private IEnumerable<FrameworkElement> GetClipToBoundsParents(FrameworkElement component)
        {
            List<FrameworkElement> clipToBoundsParents = new List<FrameworkElement>();
            if (component != null)
            {
                var parent = component.Parent as FrameworkElement;
                #region Capture clipToBoundsParents
                while (parent != null && parent != canvas)
                {
                    if (parent.ClipToBounds)
                    {
                        clipToBoundsParents.Add(parent);
                    }
                    else if (parent is IMultiPageContainer)
                    {
                        clipToBoundsParents.Add(parent);
                    }
                    parent = parent.Parent as FrameworkElement;
                }
                #endregion
            }
            return clipToBoundsParents;
        }

        private Point TranslatePointToRootCanvas(Point point, UIElement component)
        {
            return component.TranslatePoint(point, canvas);
        }

        /// <summary>
        /// Scales the position and the size alike, mapping a canvas rectangle onto the thumbnail.
        /// </summary>
        private Rect ZoomRect(Rect orgRect, double scaleX, double scaleY)
        {
            return new Rect(orgRect.Left * scaleX, orgRect.Top * scaleY, orgRect.Width * scaleX, orgRect.Height * scaleY);
        }

        /// <summary>
        /// A host is visible when its own Visibility is Visible, no ancestor up to the canvas is
        /// the content of an unselected page, and no multi-page ancestor is hidden. Other
        /// ancestors' visibility is not checked.
        /// </summary>
        private bool IsLegacyVisible(FrameworkElement element)
        {
            if (element.Visibility != Visibility.Visible)
            {
                return false;
            }
            var parent = element;
            while (parent != null && parent != canvas)
            {
                if (parent.Parent is IPageContainer)
                {
                    var pageContainer = parent.Parent as IPageContainer;
                    if (!pageContainer.IsSelected && pageContainer.ContentContainer == parent)
                    {
                        return false;
                    }
                }
                else if ((parent is IMultiPageContainer) && (parent.Visibility != Visibility.Visible))
                {
                    return false;
                }
                parent = parent.Parent as FrameworkElement;
            }
            return true;
        }

        #endregion
        #region Control maximize
        /// <summary>
        /// Remove maximized behaviour
        /// </summary>
        private void RemoveMaximizeBehaviour()
        {
            // This runs only on the first load, or until the hook is added. Loaded can fire again
            // after Unloaded, and that would otherwise add the hook a second time.
            if (isLoaded || parentWindowHandle != IntPtr.Zero)
                return;

            // Walks visual parents until it reaches a Window.
            parentWindow = GetAncestorWindow();
            // Only resizable tool windows are changed.
            if (parentWindow.WindowStyle == WindowStyle.ToolWindow)
            {
                if ((parentWindow.ResizeMode == ResizeMode.CanResize) || (parentWindow.ResizeMode == ResizeMode.CanResizeWithGrip))
                {
                    WindowInteropHelper windowInteropHelper = new WindowInteropHelper(parentWindow);
                    parentWindowHandle = windowInteropHelper.Handle;

                    HwndSource windowHwndSource = HwndSource.FromHwnd(parentWindowHandle);
                    // The hook is added before the style change, and the handle stored above marks
                    // it as installed.
                    windowHwndSource.AddHook(WndProc);

                    uint windowStyleValue = GetWindowLong(parentWindowHandle, GWL_STYLE);

                    // Update window style.                    
                    uint newWindowStyleValue = windowStyleValue;
                    // Each bit is tested before XOR, so XOR only clears it. Example: a style with
                    // both bits, 0x00030000, becomes 0. The style is written back only when a bit
                    // was removed.
                    if ((windowStyleValue & WS_MINIMIZEBOX) == WS_MINIMIZEBOX)
                    {
                        newWindowStyleValue = newWindowStyleValue ^ WS_MINIMIZEBOX; // Not include minimize.                                                                            
                    }
                    if ((windowStyleValue & WS_MAXIMIZEBOX) == WS_MAXIMIZEBOX)
                    {
                        newWindowStyleValue = newWindowStyleValue ^ WS_MAXIMIZEBOX; // Not include maximize.
                    }
                    if (newWindowStyleValue != windowStyleValue)
                    {
                        SetWindowLong(parentWindowHandle, GWL_STYLE, newWindowStyleValue);
                    }
                }
            }
        }
        /// <summary>
        /// Remove window hook
        /// </summary>
        internal void RemoveWindowHook()
        {
            // parentWindowHandle is not reset here, so a later load does not add the hook again.
            if (parentWindowHandle == IntPtr.Zero)
                return;

            HwndSource windowHwndSource = HwndSource.FromHwnd(parentWindowHandle);
            windowHwndSource.RemoveHook(WndProc);
        }

        /// <summary>
        /// Window Procedure
        /// </summary>
        /// <param name="hwnd"> A handle to the window procedure that receives the message.</param>
        /// <param name="msg"> The message.</param>
        /// <param name="wParam"> Additional information about the message. The exact meaning depends on the msg parameter.</param>
        /// <param name="lParam">Additional information about the message. The exact meaning depends on the msg parameter.</param>
        /// <param name="handled"> A value that indicates whether the message was handled. Set the value to true if the message handled;otherwise, false.</param>
        /// <returns></returns>
        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            Rect screenRect = new Rect();
            // When a move or resize ends with the window's top above the work area's top, the
            // window is moved down to that top. handled is left untouched and zero is returned, so
            // the message still reaches normal processing.
            if (msg == WM_EXITSIZEMOVE)
            {
                WorkAreaHelper.GetWorkAreaPos(parentWindowHandle, out screenRect);

                if (parentWindow.Top < screenRect.Top)
                {
                    parentWindow.Top = screenRect.Top;
                }
            }

            return IntPtr.Zero;
        }

        /// <summary>
        /// Get parent window control.
        /// </summary>
        /// <returns></returns>
        private Window GetAncestorWindow()
        {
            DependencyObject current = this;
            while (!(current is Window))
            {
                current = VisualTreeHelper.GetParent(current);
            }
            return current as Window;
        }
        #endregion

    }
}
