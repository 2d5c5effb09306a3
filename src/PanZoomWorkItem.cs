using System;
using System.Windows;
using Microsoft.Practices.CompositeUI;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.PanZoom
{
    /// <summary>
    /// Work item of the pan zoom panel
    /// </summary>
    public class PanZoomWorkItem : WorkItem
    {
        /// <summary>
        /// Whether the panel is still syncing with a new main view
        /// </summary>
        private bool isLoadingNewView;

        /// <summary>
        /// Whether the panel is still syncing with a new main view; no pan or zoom is raised meanwhile
        /// </summary>
        public bool IsLoadingNewView
        {
            get { return isLoadingNewView; }
            set { isLoadingNewView = value; }
        }

        /// <summary>
        /// Raised when the panel asks the main view to pan or zoom
        /// </summary>
        public event EventHandler<PanZoomChangedEventArgs> PanZoomChanged;

        /// <summary>
        /// Raises PanZoomChanged
        /// </summary>
        /// <param name="e">the pan and zoom to apply</param>
        public void RaisePanZoomChanged(PanZoomChangedEventArgs e)
        {
            EventHandler<PanZoomChangedEventArgs> handler = PanZoomChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Shows the pan zoom panel for a main view in a tool window
        /// </summary>
        /// <param name="mainView">the main view to follow</param>
        /// <param name="initialInfo">the hosts, the canvas iterator and the window title</param>
        /// <returns>the panel</returns>
        public PanZoomView Show(IMainView mainView, PanZoomInitialInfo initialInfo)
        {
            PanZoomView view = SmartParts.AddNew<PanZoomView>();
            // No pan offset is computed until the main view has reported its sizes; the view
            // clears the flag after its first report.
            IsLoadingNewView = true;
            view.MainView = mainView;
            view.SetComponents(initialInfo.WinFormHosts, initialInfo.Iterator);

            Window window = new Window();
            window.WindowStyle = WindowStyle.ToolWindow;
            window.ResizeMode = ResizeMode.CanResize;
            window.Width = PanZoomSettings.PanZoomWindowSize.Width;
            window.Height = PanZoomSettings.PanZoomWindowSize.Height;
            window.Title = initialInfo.SmartPartInfo.Title;
            window.Content = view;
            window.Closed += delegate { view.RemoveWindowHook(); };
            window.Show();
            return view;
        }
    }
}
