namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.PanZoom.Properties
{
    /// <summary>
    /// Application settings of the pan zoom panel, the defaults for a missing or broken configuration
    /// </summary>
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// The shared instance
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        /// <summary>
        /// The shared instance
        /// </summary>
        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Maximum zoom scale
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("4")]
        public double MaxZoomScale
        {
            get { return ((double)(this["MaxZoomScale"])); }
        }

        /// <summary>
        /// Minimum zoom scale
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.1")]
        public double MinZoomScale
        {
            get { return ((double)(this["MinZoomScale"])); }
        }

        /// <summary>
        /// The zoom scale list
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.1 0.25 0.5 0.75 1 1.5 2 3 4")]
        public global::System.Windows.Media.DoubleCollection ZoomScaleList
        {
            get { return ((global::System.Windows.Media.DoubleCollection)(this["ZoomScaleList"])); }
        }

        /// <summary>
        /// Background color of the ViewPort of the thumb view
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("LightSkyBlue")]
        public global::System.Windows.Media.Color ThumbViewPortBackgroundColor
        {
            get { return ((global::System.Windows.Media.Color)(this["ThumbViewPortBackgroundColor"])); }
        }

        /// <summary>
        /// Background opacity of the ViewPort of the thumb view
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.1")]
        public double ThumbViewPortBackgroundOpacity
        {
            get { return ((double)(this["ThumbViewPortBackgroundOpacity"])); }
        }

        /// <summary>
        /// Border color for the ViewPort of the thumb view
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Black")]
        public global::System.Windows.Media.Color ThumbViewPortBorderColor
        {
            get { return ((global::System.Windows.Media.Color)(this["ThumbViewPortBorderColor"])); }
        }

        /// <summary>
        /// Determine the border color according to the content of the thumb view
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ThumbViewPortBorderAutoColor
        {
            get { return ((bool)(this["ThumbViewPortBorderAutoColor"])); }
        }

        /// <summary>
        /// Opacity of the Border for the ViewPort of the thumb view
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.8")]
        public double ThumbViewPortBorderOpacity
        {
            get { return ((double)(this["ThumbViewPortBorderOpacity"])); }
        }

        /// <summary>
        /// Thickness of the Border for the ViewPort of the thumb view
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double ThumbViewPortBorderThickness
        {
            get { return ((double)(this["ThumbViewPortBorderThickness"])); }
        }

        /// <summary>
        /// display area color
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("White")]
        public global::System.Windows.Media.Color DisplayAreaColor
        {
            get { return ((global::System.Windows.Media.Color)(this["DisplayAreaColor"])); }
        }

        /// <summary>
        /// zoom area color
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Gray")]
        public global::System.Windows.Media.Color ZoomAreaColor
        {
            get { return ((global::System.Windows.Media.Color)(this["ZoomAreaColor"])); }
        }

        /// <summary>
        /// Size of the pan zoom window
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("300,300")]
        public global::System.Windows.Size PanZoomWindowSize
        {
            get { return ((global::System.Windows.Size)(this["PanZoomWindowSize"])); }
        }

        /// <summary>
        /// Offset of the thumb view
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("20")]
        public double ThumbViewOffset
        {
            get { return ((double)(this["ThumbViewOffset"])); }
        }
    }
}
