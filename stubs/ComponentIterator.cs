// Stand-in for the component iterator of the application's graphic designer library, which is
// not part of this project: an iterator over the logical tree of a root canvas.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.ComponentIterator
{
    /// <summary>
    /// Walks the components of a root canvas
    /// </summary>
    public interface IRootCanvasIterator
    {
        /// <summary>
        /// All multi-page containers on the canvas
        /// </summary>
        IEnumerable<IMultiPageContainer> AllMultiPageContainers { get; }

        /// <summary>
        /// The container that holds the element
        /// </summary>
        /// <param name="element">element on the canvas</param>
        /// <returns>the nearest containing component container, else null</returns>
        IComponentContainer GetContainer(UIElement element);
    }

    /// <summary>
    /// Walks the logical tree of a root canvas
    /// </summary>
    public class RootCanvasIterator : IRootCanvasIterator
    {
        /// <summary>
        /// The root canvas
        /// </summary>
        private readonly Panel rootCanvas;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="canvas">the root canvas</param>
        public RootCanvasIterator(Panel canvas)
        {
            rootCanvas = canvas;
        }

        /// <summary>
        /// All multi-page containers in the logical tree of the canvas
        /// </summary>
        public IEnumerable<IMultiPageContainer> AllMultiPageContainers
        {
            get
            {
                List<IMultiPageContainer> containers = new List<IMultiPageContainer>();
                CollectMultiPageContainers(rootCanvas, containers);
                return containers;
            }
        }

        /// <summary>
        /// The nearest ancestor of the element below the canvas that is a component container
        /// </summary>
        /// <param name="element">element on the canvas</param>
        /// <returns>the container, else null</returns>
        public IComponentContainer GetContainer(UIElement element)
        {
            DependencyObject parent = LogicalTreeHelper.GetParent(element);
            while (parent != null && parent != rootCanvas)
            {
                if (parent is IComponentContainer)
                {
                    return (IComponentContainer)parent;
                }
                parent = LogicalTreeHelper.GetParent(parent);
            }
            return null;
        }

        /// <summary>
        /// Adds the multi-page containers below the node
        /// </summary>
        /// <param name="node">node of the logical tree</param>
        /// <param name="containers">list to fill</param>
        private static void CollectMultiPageContainers(DependencyObject node, List<IMultiPageContainer> containers)
        {
            foreach (object child in LogicalTreeHelper.GetChildren(node))
            {
                DependencyObject childNode = child as DependencyObject;
                if (childNode == null)
                {
                    continue;
                }
                if (childNode is IMultiPageContainer)
                {
                    containers.Add((IMultiPageContainer)childNode);
                }
                CollectMultiPageContainers(childNode, containers);
            }
        }
    }
}
