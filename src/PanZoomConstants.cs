namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.PanZoom
{
    /// <summary>
    /// Resources
    /// </summary>
    public class PanZoomConstants
    {
        ///<summary>
        /// configuration section
        ///</summary>
        public const string PanZoomConfigSection = "PanZoomConfig";
    }
}
