/*
 * Checks that the work item passes itself as sender and hands the same args object to a
 * PanZoomChanged subscriber, capturing both in a lambda.
 */
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.PanZoom;
using Xunit;

namespace PanZoom.Tests
{
    /// <summary>
    /// The work item hands the panel's pan and zoom to the host
    /// </summary>
    public class PanZoomWorkItemTests
    {
        [Fact]
        public void RaisePanZoomChangedHandsTheArgsToTheSubscriber()
        {
            PanZoomWorkItem workItem = new PanZoomWorkItem();
            object sender = null;
            PanZoomChangedEventArgs received = null;
            workItem.PanZoomChanged += (s, e) => { sender = s; received = e; };
            PanZoomChangedEventArgs args = new PanZoomChangedEventArgs(2.0);

            workItem.RaisePanZoomChanged(args);

            // Assert.Same compares references, so an equal but different args object would fail.
            Assert.Same(workItem, sender);
            Assert.Same(args, received);
        }
    }
}
