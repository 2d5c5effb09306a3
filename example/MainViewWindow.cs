// Example host of the pan zoom panel (Windows only: WPF does not run elsewhere).
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Microsoft.Practices.CompositeUI.SmartParts;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.ComponentIterator;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.PanZoom.Example
{
    /// <summary>
    /// The main view: a canvas in a scroll viewer, zoomed by a scale transform
    /// </summary>
    public class MainViewWindow : Window, IMainView
    {
        /// <summary>
        /// scroll viewer of the canvas
        /// </summary>
        private readonly ScrollViewer scrollViewer = new ScrollViewer();
        /// <summary>
        /// the canvas that the panel mirrors
        /// </summary>
        private readonly Canvas canvas = new Canvas();
        /// <summary>
        /// zoom of the canvas
        /// </summary>
        private readonly ScaleTransform scale = new ScaleTransform(1.0, 1.0);
        /// <summary>
        /// host of a WinForms text box on the canvas
        /// </summary>
        private readonly WindowsFormsHostComponent textBoxHost = new WindowsFormsHostComponent();

        /// <summary>
        /// Raised when the size, scroll offset or zoom of the main view changes
        /// </summary>
        public event EventHandler<SizeScrollOffsetChangedEventArgs> MainViewSizeScrollOffsetChanged;

        /// <summary>
        /// The content that the thumbnail mirrors
        /// </summary>
        public UIElement MainViewContent
        {
            get { return canvas; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public MainViewWindow()
        {
            Title = "Main view";
            Width = 800;
            Height = 600;
            canvas.Width = 2000;
            canvas.Height = 1500;
            canvas.Background = Brushes.WhiteSmoke;
            canvas.LayoutTransform = scale;
            AddToCanvas(new Ellipse { Width = 300, Height = 200, Fill = Brushes.SteelBlue }, 200, 150);
            AddToCanvas(new Rectangle { Width = 400, Height = 300, Fill = Brushes.Orange }, 1200, 900);
            textBoxHost.Width = 200;
            textBoxHost.Height = 30;
            textBoxHost.Child = new System.Windows.Forms.TextBox { Text = "WinForms TextBox" };
            AddToCanvas(textBoxHost, 800, 600);

            scrollViewer.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
            scrollViewer.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            scrollViewer.Content = canvas;
            scrollViewer.ScrollChanged += delegate { ReportSizeScrollOffset(); };
            Content = scrollViewer;
            Loaded += MainViewWindow_Loaded;
        }

        /// <summary>
        /// Starts the example
        /// </summary>
        [STAThread]
        public static void Main()
        {
            Application application = new Application();
            application.ShutdownMode = ShutdownMode.OnMainWindowClose;
            application.Run(new MainViewWindow());
        }

        /// <summary>
        /// Places an element on the canvas
        /// </summary>
        private void AddToCanvas(UIElement element, double left, double top)
        {
            Canvas.SetLeft(element, left);
            Canvas.SetTop(element, top);
            canvas.Children.Add(element);
        }

        /// <summary>
        /// Shows the pan zoom panel for this view
        /// </summary>
        private void MainViewWindow_Loaded(object sender, RoutedEventArgs args)
        {
            PanZoomWorkItem workItem = new PanZoomWorkItem();
            workItem.PanZoomChanged += WorkItem_PanZoomChanged;
            PanZoomInitialInfo initialInfo = new PanZoomInitialInfo();
            initialInfo.WinFormHosts = new List<IWindowsFormsHost> { textBoxHost };
            initialInfo.Iterator = new RootCanvasIterator(canvas);
            initialInfo.SmartPartInfo = new SmartPartInfo { Title = "Pan Zoom" };
            workItem.Show(this, initialInfo);
            // The first layout has already reported before the panel existed.
            ReportSizeScrollOffset();
        }

        /// <summary>
        /// Reports viewport size, extent size, scroll offset and scale to the panel
        /// </summary>
        private void ReportSizeScrollOffset()
        {
            EventHandler<SizeScrollOffsetChangedEventArgs> handler = MainViewSizeScrollOffsetChanged;
            if (handler != null)
            {
                handler(this, new SizeScrollOffsetChangedEventArgs(
                    new Size(scrollViewer.ViewportWidth, scrollViewer.ViewportHeight),
                    new Size(scrollViewer.ExtentWidth, scrollViewer.ExtentHeight),
                    new Point(scrollViewer.HorizontalOffset, scrollViewer.VerticalOffset), scale.ScaleX));
            }
        }

        /// <summary>
        /// Applies the panel's pan and zoom
        /// </summary>
        private void WorkItem_PanZoomChanged(object sender, PanZoomChangedEventArgs args)
        {
            if (args.Option != PanZoomChangedEventArgsOption.PanOnly)
            {
                scale.ScaleX = args.ZoomScale;
                scale.ScaleY = args.ZoomScale;
            }
            if (args.Option != PanZoomChangedEventArgsOption.ZoomOnly)
            {
                scrollViewer.ScrollToHorizontalOffset(args.ScrollOffset.X);
                scrollViewer.ScrollToVerticalOffset(args.ScrollOffset.Y);
            }
        }
    }
}
