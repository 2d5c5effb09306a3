/*
 * Keeps a sorted list of zoom steps and gives the next larger or smaller step from any current
 * scale. The default constructor builds the list from PanZoomSettings and adds its min and max
 * scales if they are missing. MoveNext and MovePrevious stop at those limits. A scale not in the
 * list is added for a moment so its neighbours can be found, then taken out again.
 */
using System;
using System.Collections.Generic;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.PanZoom
{
    /// <summary>
    /// ZoomScaleList class
    /// </summary>
    internal class ZoomScaleList
    {
        /// <summary>
        /// scaleList
        /// </summary>
        private List<double> scaleList;
        /// <summary>
        /// scale
        /// </summary>
        public List<double> ScaleList
        {
            get { return scaleList; }
        }
        /// <summary>
        /// maxScale
        /// </summary>
        private double maxScale;
        /// <summary>
        /// minScale
        /// </summary>
        private double minScale;
        /// <summary>
        /// ZoomScaleList
        /// </summary>
        public ZoomScaleList()
        {
            // Copies the settings collection, so the insert and remove steps below never change
            // the shared PanZoomSettings list.
            scaleList = new List<double>(PanZoomSettings.ZoomScaleList);
            maxScale = PanZoomSettings.MaxZoomScale;
            minScale = PanZoomSettings.MinZoomScale;

            // Contains compares doubles exactly. For example, settings {0.5, 1, 2} with min 0.1
            // and max 4 become {0.1, 0.5, 1, 2, 4} after the sort.
            if (scaleList.Contains(minScale) == false)
            {
                scaleList.Add(minScale);
            }
            if (scaleList.Contains(maxScale) == false)
            {
                scaleList.Add(maxScale);
            }
            scaleList.Sort();
        }
        /// <summary>
        /// ZoomScaleList
        /// </summary>
        /// <param name="zoomScaleList">zoomScaleList</param>
        /// <param name="maxValue">maxValue</param>
        /// <param name="minValue">minValue</param>
        public ZoomScaleList(List<double> zoomScaleList, double maxValue, double minValue)
        {
            // Keeps the caller's list itself rather than a copy, so the Sort below also reorders
            // the caller's list. This constructor does not add min or max.
            scaleList = zoomScaleList;
            maxScale = maxValue;
            minScale = minValue;
            scaleList.Sort();
        }
        /// <summary>
        /// Enlarge Magnification
        /// </summary>
        /// <param name="currentScale">currentScale</param>
        /// <returns>The return value is the enlarged magnification</returns>
        public double MoveNext(double currentScale)
        {
            double newScale = 0.0;
            // At or above the maximum, the result is maxScale itself, whether or not it is in the
            // list.
            if (currentScale >= maxScale)
            {
                newScale = maxScale;
            }
            else
            {
                int index = scaleList.IndexOf(currentScale);
                if (index != -1)
                {
                    newScale = scaleList[index + 1];
                }
                else
                {
                    // With {0.1, 0.5, 1, 2, 4} and current 0.75, the insert puts 0.75 at index 2.
                    // The result is 1 at index 3, and the list is then back to its old contents.
                    scaleList.Add(currentScale);
                    scaleList.Sort();
                    index = scaleList.IndexOf(currentScale);
                    newScale = scaleList[index + 1];
                    scaleList.Remove(currentScale);
                }
            }
            return newScale;
        }
        /// <summary>
        /// reduce by magnification
        /// </summary>
        /// <param name="currentScale">currentScale</param>
        /// <returns>The return value is the magnification</returns>
        public double MovePrevious(double currentScale)
        {
            double newScale = 0.0;
            if (currentScale <= minScale)
            {
                newScale = minScale;
            }
            else
            {
                int index = scaleList.IndexOf(currentScale);
                if (index != -1)
                {
                    newScale = scaleList[index - 1];
                }
                else
                {
                    scaleList.Add(currentScale);
                    scaleList.Sort();
                    index = scaleList.IndexOf(currentScale);
                    // With the same list and current 0.75, the step below is index 1, which is
                    // 0.5.
                    newScale = scaleList[index - 1];
                    scaleList.Remove(currentScale);
                }
            }
            return newScale;
        }
    }
}
