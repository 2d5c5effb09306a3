// Stand-in for the application's legacy control library, which is not part of this project:
// the work area of the screen that holds a window.
using System;
using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.LegacyControl
{
    /// <summary>
    /// Helpers for the screen work area
    /// </summary>
    public static class WorkAreaHelper
    {
        /// <summary>
        /// Gets the work area of the screen that holds the window
        /// </summary>
        /// <param name="windowHandle">handle of the window</param>
        /// <param name="workArea">the work area</param>
        public static void GetWorkAreaPos(IntPtr windowHandle, out Rect workArea)
        {
            System.Drawing.Rectangle area = System.Windows.Forms.Screen.FromHandle(windowHandle).WorkingArea;
            workArea = new Rect(area.X, area.Y, area.Width, area.Height);
        }
    }
}
