using System;
using System.Windows.Media;
using System.Configuration;
using System.Windows;
using System.Reflection;
using System.Globalization;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.PanZoom
{
    /// <summary>
    /// PanZoomSettings
    /// </summary>
    public static class PanZoomSettings
    {
        /// <summary>
        /// maxZoomScale
        /// </summary>
        private static double maxZoomScale;

        /// <summary>
        /// Maximum zoom scale
        /// </summary>
        public static double MaxZoomScale
        {
            get { return PanZoomSettings.maxZoomScale; }
        }
        /// <summary>
        /// Minimum zoom scale
        /// </summary>
        private static double minZoomScale;

        /// <summary>
        /// Minimum zoom scale
        /// </summary>
        public static double MinZoomScale
        {
            get { return PanZoomSettings.minZoomScale; }
        }
        /// <summary>
        /// The zoom scale list
        /// </summary>
        private static DoubleCollection zoomScaleList;

        /// <summary>
        /// The zoom scale list
        /// </summary>
        public static DoubleCollection ZoomScaleList
        {
            get { return PanZoomSettings.zoomScaleList; }
        }
        /// <summary>
        /// thumb view background color
        /// </summary>
        private static Color thumbViewPortBackgroundColor;
        /// <summary>
        /// Background color of the ViewPort of the thumb view.
        /// </summary>
        public static Color ThumbViewPortBackgroundColor
        {
            get { return PanZoomSettings.thumbViewPortBackgroundColor; }
        }
        /// <summary>
        /// thumb viewport background opacity
        /// </summary>
        private static double thumbViewPortBackgroundOpacity;
        /// <summary>
        /// Background Opacity of the ViewPort of the thumb view.
        /// </summary>
        public static double ThumbViewPortBackgroundOpacity
        {
            get { return PanZoomSettings.thumbViewPortBackgroundOpacity; }
        }
        /// <summary>
        /// Border color for the ViewPort of the thumb view
        /// </summary>
        private static Color thumbViewPortBorderColor;

        /// <summary>
        /// Border color for the ViewPort of the thumb view
        /// </summary>
        public static Color ThumbViewPortBorderColor
        {
            get { return PanZoomSettings.thumbViewPortBorderColor; }
        }
        /// <summary>
        /// Determine the border color according to the content of the thumbview
        /// </summary>
        private static bool thumbViewPortBorderAutoColor;

        /// <summary>
        /// Determine the border color according to the content of the thumbview
        /// </summary>
        public static bool ThumbViewPortBorderAutoColor
        {
            get { return PanZoomSettings.thumbViewPortBorderAutoColor; }
        }
        /// <summary>
        /// Opacity of the Border for the ViewPort of the thumb view
        /// </summary>
        private static double thumbViewPortBorderOpacity;

        /// <summary>
        /// Opacity of the Border for the ViewPort of the thumb view
        /// </summary>
        public static double ThumbViewPortBorderOpacity
        {
            get { return PanZoomSettings.thumbViewPortBorderOpacity; }
        }
        /// <summary>
        /// Thickness of the Border for the ViewPort of the thumb view
        /// </summary>
        private static double thumbViewPortBorderThickness;

        /// <summary>
        /// Thickness of the Border for the ViewPort of the thumb view
        /// </summary>
        public static double ThumbViewPortBorderThickness
        {
            get { return PanZoomSettings.thumbViewPortBorderThickness; }
        }
        /// <summary>
        /// display area color
        /// </summary>
        private static Color displayAreaColor;

        /// <summary>
        /// display area color
        /// </summary>
        public static Color DisplayAreaColor
        {
            get { return PanZoomSettings.displayAreaColor; }
        }
        /// <summary>
        /// zoom area color
        /// </summary>
        private static Color zoomAreaColor;

        /// <summary>
        /// zoom area color
        /// </summary>
        public static Color ZoomAreaColor
        {
            get { return PanZoomSettings.zoomAreaColor; }
        }
        /// <summary>
        /// size property
        /// </summary>
        private static Size panZoomWindowSize;

        /// <summary>
        /// size property
        /// </summary>
        public static Size PanZoomWindowSize
        {
            get { return PanZoomSettings.panZoomWindowSize; }
        }
        /// <summary>
        /// offset value
        /// </summary>
        private static double thumbViewOffset;

        /// <summary>
        /// offset value
        /// </summary>
        public static double ThumbViewOffset
        {
            get { return PanZoomSettings.thumbViewOffset; }
        }
        /// <summary>
        /// Loads the pan zoom settings from configuration or defaults
        /// </summary>
        static PanZoomSettings()
        {
            // These hard-coded values only hold until the finally block below, which always
            // replaces them with either configured or default settings.
            maxZoomScale = 4.0;
            minZoomScale = 0.1;
            zoomScaleList = new DoubleCollection();
            thumbViewPortBackgroundColor = Colors.LightSkyBlue;
            thumbViewPortBackgroundOpacity = 0.1;
            thumbViewPortBorderColor = Colors.Black;
            thumbViewPortBorderAutoColor = true;
            thumbViewPortBorderOpacity = 0.8;
            thumbViewPortBorderThickness = 1.0;
            displayAreaColor = Colors.White;
            zoomAreaColor = Colors.Gray;
            panZoomWindowSize = new Size(300, 300);
            thumbViewOffset = 20.0;

            // Kept outside the try so the finally block can see whatever section was found before
            // a configuration error was thrown.
            ClientSettingsSection section = null;
            try
            {
                // The first source is the application's own configuration; a section with no
                // settings counts as missing so the next source is tried.
                section = System.Configuration.ConfigurationManager.GetSection(PanZoomConstants.PanZoomConfigSection) as ClientSettingsSection;
                // if the section is null, then the config does not have it in the app.config
                // try to read it from the shared configuration
                if (section == null || section.Settings.Count == 0)
                {
                    // The second source is the shared graphic configuration, used when the
                    // application configuration has no usable section.
                    section = Welbetor.IA.iPCS.Platform.View.Graphic.Common.Configuration.ConfigurationManager.GetSection(
                        PanZoomConstants.PanZoomConfigSection) as ClientSettingsSection;
                }
                // if the section is still null
                // try checking it out directly from the current execution assembly config
                if (section == null || section.Settings.Count == 0)
                {
                    // The last source is the configuration file that belongs to this assembly,
                    // opened by the assembly's own path.
                    string assemblyPath = Assembly.GetExecutingAssembly().Location;
                    System.Configuration.Configuration config = System.Configuration.ConfigurationManager.OpenExeConfiguration(assemblyPath);
                    section = config.GetSection(PanZoomConstants.PanZoomConfigSection)
                        as ClientSettingsSection;
                }

                 
            }
            catch (ConfigurationErrorsException)
            {
                // If not found the config or something wrong, using default value. 
            }
            finally
            {
                // Runs even after a ConfigurationErrorsException, so settings are always loaded
                // from one source or the other and the class never stays on the hard-coded values
                // alone.
                if (section != null && section.Settings.Count > 0)
                {
                    LoadSettingsFromConfigSection(section);
                }
                else
                {
                    LoadDefaultSettings();
                }
            }
        }
        /// <summary>
        /// This method loading settings from ConfigSection
        /// </summary>
        /// <param name="section">the config section which contains the value for settings properties</param>
        private static void LoadSettingsFromConfigSection(System.Configuration.ClientSettingsSection section)
        {
            try
            {
                // All values are read in one pass; if any setting is missing or malformed, the
                // catch discards the whole set and loads defaults, so configured and default
                // values are never mixed.
                maxZoomScale = Double.Parse(section.Settings.Get("MaxZoomScale").Value.ValueXml.InnerText, CultureInfo.InvariantCulture);
                minZoomScale = Double.Parse(section.Settings.Get("MinZoomScale").Value.ValueXml.InnerText, CultureInfo.InvariantCulture);
                // The list is parsed from its text form; when it comes from configuration it is
                // not frozen, unlike the default list.
                zoomScaleList = DoubleCollection.Parse(section.Settings.Get("ZoomScaleList").Value.ValueXml.InnerText);
                thumbViewPortBackgroundColor = (Color)ColorConverter.ConvertFromString(section.Settings.Get("ThumbViewPortBackgroundColor").Value.ValueXml.InnerText);
                thumbViewPortBackgroundOpacity = Double.Parse(section.Settings.Get("ThumbViewPortBackgroundOpacity").Value.ValueXml.InnerText, CultureInfo.InvariantCulture);
                thumbViewPortBorderColor = (Color)ColorConverter.ConvertFromString(section.Settings.Get("ThumbViewPortBorderColor").Value.ValueXml.InnerText);
                thumbViewPortBorderAutoColor = Boolean.Parse(section.Settings.Get("ThumbViewPortBorderAutoColor").Value.ValueXml.InnerText);
                thumbViewPortBorderOpacity = Double.Parse(section.Settings.Get("ThumbViewPortBorderOpacity").Value.ValueXml.InnerText, CultureInfo.InvariantCulture);
                thumbViewPortBorderThickness = Double.Parse(section.Settings.Get("ThumbViewPortBorderThickness").Value.ValueXml.InnerText, CultureInfo.InvariantCulture);
                displayAreaColor = (Color)ColorConverter.ConvertFromString(section.Settings.Get("DisplayAreaColor").Value.ValueXml.InnerText);
                zoomAreaColor = (Color)ColorConverter.ConvertFromString(section.Settings.Get("ZoomAreaColor").Value.ValueXml.InnerText);
                panZoomWindowSize = Size.Parse(section.Settings.Get("PanZoomWindowSize").Value.ValueXml.InnerText);
                thumbViewOffset = Double.Parse(section.Settings.Get("ThumbViewOffset").Value.ValueXml.InnerText, CultureInfo.InvariantCulture);

            }
            catch (Exception ex)
            {
                // A missing setting surfaces as a NullReferenceException and a bad value as a
                // format or argument error; both fall back to defaults, while any other exception
                // is rethrown out of the static constructor.
                if (ex is ArgumentException || ex is FormatException || ex is ArgumentNullException || ex is OverflowException || ex is NullReferenceException)
                {
                    //When config configured wrongly, using the default value.
                    LoadDefaultSettings();
                }
                else
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// load default settings
        /// </summary>
        private static void LoadDefaultSettings()
        {
            // Values come from the compiled application settings, which act as the fallback for a
            // missing or broken configuration section.
            maxZoomScale = Properties.Settings.Default.MaxZoomScale;
            minZoomScale = Properties.Settings.Default.MinZoomScale;
            zoomScaleList = Properties.Settings.Default.ZoomScaleList;
            // Frozen so that the shared default collection cannot be changed through the public
            // ZoomScaleList property.
            zoomScaleList.Freeze();
            thumbViewPortBackgroundColor = Properties.Settings.Default.ThumbViewPortBackgroundColor;
            thumbViewPortBackgroundOpacity = Properties.Settings.Default.ThumbViewPortBackgroundOpacity;
            thumbViewPortBorderColor = Properties.Settings.Default.ThumbViewPortBorderColor;
            thumbViewPortBorderAutoColor = Properties.Settings.Default.ThumbViewPortBorderAutoColor;
            thumbViewPortBorderOpacity = Properties.Settings.Default.ThumbViewPortBorderOpacity;
            thumbViewPortBorderThickness = Properties.Settings.Default.ThumbViewPortBorderThickness;
            displayAreaColor = Properties.Settings.Default.DisplayAreaColor;
            zoomAreaColor = Properties.Settings.Default.ZoomAreaColor;
            panZoomWindowSize = Properties.Settings.Default.PanZoomWindowSize;
            thumbViewOffset = Properties.Settings.Default.ThumbViewOffset;

        }

    }
}
