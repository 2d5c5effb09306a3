// Stand-in for the application's graphic designer library, which is not part of this project:
// only the types and members that the pan-zoom panel and its example call.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using System.Windows.Media;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
    /// <summary>
    /// An element that hosts a Windows Forms control
    /// </summary>
    public interface IWindowsFormsHost
    {
        /// <summary>
        /// The host of the Windows Forms control
        /// </summary>
        WindowsFormsHost Host { get; }
    }

    /// <summary>
    /// A component that contains other components
    /// </summary>
    public interface IComponentContainer
    {
    }

    /// <summary>
    /// A container of several pages, such as a tab control
    /// </summary>
    public interface IMultiPageContainer
    {
        /// <summary>
        /// Raised when another page is selected
        /// </summary>
        event EventHandler SelectionChanged;
    }

    /// <summary>
    /// One page of a multi-page container
    /// </summary>
    public interface IPageContainer
    {
        /// <summary>
        /// Whether the page is the selected one
        /// </summary>
        bool IsSelected { get; }

        /// <summary>
        /// The element that holds the content of the page
        /// </summary>
        FrameworkElement ContentContainer { get; }
    }

    /// <summary>
    /// A Windows Forms host that the designer places on a canvas
    /// </summary>
    public class WindowsFormsHostComponent : WindowsFormsHost, IWindowsFormsHost
    {
        /// <summary>
        /// The host of the Windows Forms control, which is this element
        /// </summary>
        public WindowsFormsHost Host
        {
            get { return this; }
        }
    }

    /// <summary>
    /// Helpers for the designer's element tree
    /// </summary>
    public static class DesignerHelper
    {
        /// <summary>
        /// Whether the element is a root canvas: a panel with no panel above it in the logical tree
        /// </summary>
        /// <param name="element">element to check</param>
        /// <returns>True for a root canvas</returns>
        public static bool IsRoot(UIElement element)
        {
            if (!(element is Panel))
            {
                return false;
            }
            DependencyObject parent = LogicalTreeHelper.GetParent(element);
            while (parent != null)
            {
                if (parent is Panel)
                {
                    return false;
                }
                parent = LogicalTreeHelper.GetParent(parent);
            }
            return true;
        }
    }

    /// <summary>
    /// Helpers for adorner colors
    /// </summary>
    public static class ColorHelper
    {
        /// <summary>
        /// A brush that stands out on the background: dark on a light color, light on a dark one
        /// </summary>
        /// <param name="background">background brush, taken as light unless it is a solid color</param>
        /// <returns>the adorner brush</returns>
        public static Brush GetAdornerThumbColor(Brush background)
        {
            SolidColorBrush solid = background as SolidColorBrush;
            if (solid == null)
            {
                return Brushes.Black;
            }
            Color color = solid.Color;
            double luminance = 0.299 * color.R + 0.587 * color.G + 0.114 * color.B;
            // A transparent background shows what lies below, which is taken as light.
            return (luminance < 128 && color.A >= 128) ? Brushes.White : Brushes.Black;
        }
    }
}
