using System;
using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.PanZoom
{
    /// <summary>
    /// The host's main view that the pan zoom panel follows
    /// </summary>
    public interface IMainView
    {
        /// <summary>
        /// Raised when the size, scroll offset or zoom of the main view changes
        /// </summary>
        event EventHandler<SizeScrollOffsetChangedEventArgs> MainViewSizeScrollOffsetChanged;

        /// <summary>
        /// The content that the thumbnail mirrors
        /// </summary>
        UIElement MainViewContent { get; }
    }
}
