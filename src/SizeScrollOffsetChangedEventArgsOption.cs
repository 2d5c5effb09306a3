namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.PanZoom
{
    /// <summary>
    /// What a SizeScrollOffsetChangedEventArgs carries
    /// </summary>
    public enum SizeScrollOffsetChangedEventArgsOption
    {
        /// <summary>
        /// Viewport size, content size, scroll offset and zoom factor
        /// </summary>
        AllChanged,
        /// <summary>
        /// Only the scroll offset
        /// </summary>
        ScrollOffsetChanged,
        /// <summary>
        /// Only the viewport size
        /// </summary>
        ViewPortSizeChanged,
        /// <summary>
        /// Only the content size
        /// </summary>
        ContentSizeChanged
    }
}
