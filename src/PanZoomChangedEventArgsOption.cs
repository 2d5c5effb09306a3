namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.PanZoom
{
    /// <summary>
    /// What a PanZoomChangedEventArgs carries
    /// </summary>
    public enum PanZoomChangedEventArgsOption
    {
        /// <summary>
        /// Both the zoom scale and the scroll offset
        /// </summary>
        PanAndZoom,
        /// <summary>
        /// Only the zoom scale
        /// </summary>
        ZoomOnly,
        /// <summary>
        /// Only the scroll offset
        /// </summary>
        PanOnly
    }
}
