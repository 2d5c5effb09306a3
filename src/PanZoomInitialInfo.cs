using System.Collections.Generic;


using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.ComponentIterator;
using Microsoft.Practices.CompositeUI.SmartParts;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.PanZoom
{
    /// <summary>
    /// Defines Initial Information for Setting up Pan Zoom
    /// </summary>
    public class PanZoomInitialInfo
    {
        /// <summary>
        /// Represents the Windows Forms hosts
        /// </summary>
        public List<IWindowsFormsHost> WinFormHosts
        { get; set; }
        /// <summary>
        /// Represents the CanvasIterator implementation
        /// </summary>
        public IRootCanvasIterator Iterator
        { get; set; }

        /// <summary>
        /// Gets and Sets the Smartpart Information
        /// </summary>
        public ISmartPartInfo SmartPartInfo
        { get; set; }
    }
}
