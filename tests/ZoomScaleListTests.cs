/*
 * Tests how ZoomScaleList steps up and down through an unsorted scale list with given maximum and
 * minimum, from entries, from scales between entries, and at or beyond the limits.
 */
using System.Collections.Generic;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.PanZoom;
using Xunit;

namespace PanZoom.Tests
{
    /// <summary>
    /// Stepping through a scale list as SetScaleList hands it in
    /// </summary>
    public class ZoomScaleListTests
    {
        /// <summary>
        /// An unsorted list with both limits in it
        /// </summary>
        private static ZoomScaleList NewList()
        {
            return new ZoomScaleList(new List<double> { 2, 0.5, 1, 4, 0.25 }, 4, 0.25);
        }

        [Fact]
        public void StepsToTheNeighbourEntry()
        {
            ZoomScaleList list = NewList();

            Assert.Equal(2, list.MoveNext(1));
            Assert.Equal(0.5, list.MovePrevious(1));
        }

        [Fact]
        public void StepsFromAScaleBetweenEntriesAndLeavesTheListAsItWas()
        {
            ZoomScaleList list = NewList();

            // From 1.3, between 1 and 2, MoveNext gives 2 and MovePrevious gives 1, and ScaleList
            // stays sorted without 1.3.
            Assert.Equal(2, list.MoveNext(1.3));
            Assert.Equal(1, list.MovePrevious(1.3));
            Assert.Equal(new List<double> { 0.25, 0.5, 1, 2, 4 }, list.ScaleList);
        }

        [Fact]
        public void HoldsAtAndBeyondEachLimit()
        {
            ZoomScaleList list = NewList();

            // MoveNext holds at 4 from 4 or 5; MovePrevious holds at 0.25 from 0.25 or 0.1.
            Assert.Equal(4, list.MoveNext(4));
            Assert.Equal(4, list.MoveNext(5));
            Assert.Equal(0.25, list.MovePrevious(0.25));
            Assert.Equal(0.25, list.MovePrevious(0.1));
        }
    }
}
