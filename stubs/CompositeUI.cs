// Stand-in for the Composite UI Application Block (Microsoft.Practices.CompositeUI), which no
// registry serves: only the members that this project calls, with the block's injection of
// [CreateNew] and [ServiceDependency] properties into the smart parts a work item builds.
using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Practices.ObjectBuilder;

namespace Microsoft.Practices.CompositeUI
{
    /// <summary>
    /// Marks a property that receives a service of the work item that builds the object
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ServiceDependencyAttribute : Attribute
    {
    }

    /// <summary>
    /// Base class of the controllers that a work item builds for its smart parts
    /// </summary>
    public class Controller
    {
    }

    /// <summary>
    /// A unit of work that builds and keeps its smart parts
    /// </summary>
    public class WorkItem
    {
        /// <summary>
        /// The smart parts of this work item
        /// </summary>
        private SmartPartCollection smartParts;

        /// <summary>
        /// The smart parts of this work item
        /// </summary>
        public SmartPartCollection SmartParts
        {
            get { return smartParts; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public WorkItem()
        {
            smartParts = new SmartPartCollection(this);
        }
    }

    /// <summary>
    /// The smart parts that a work item has built
    /// </summary>
    public class SmartPartCollection
    {
        /// <summary>
        /// The work item that owns the collection and is handed to service dependencies
        /// </summary>
        private readonly WorkItem workItem;

        /// <summary>
        /// The smart parts built so far
        /// </summary>
        private readonly List<object> items = new List<object>();

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="owner">the owning work item</param>
        internal SmartPartCollection(WorkItem owner)
        {
            workItem = owner;
        }

        /// <summary>
        /// Builds a new smart part, injects its dependencies and keeps it
        /// </summary>
        /// <typeparam name="T">type of the smart part</typeparam>
        /// <returns>the new smart part</returns>
        public T AddNew<T>()
        {
            T item = (T)Build(typeof(T));
            items.Add(item);
            return item;
        }

        /// <summary>
        /// Creates an object and sets its [CreateNew] and [ServiceDependency] properties
        /// </summary>
        /// <param name="type">type to create</param>
        /// <returns>the built object</returns>
        private object Build(Type type)
        {
            object item = Activator.CreateInstance(type);
            foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.IsDefined(typeof(CreateNewAttribute), true))
                {
                    property.SetValue(item, Build(property.PropertyType), null);
                }
                else if (property.IsDefined(typeof(ServiceDependencyAttribute), true) && property.PropertyType.IsInstanceOfType(workItem))
                {
                    property.SetValue(item, workItem, null);
                }
            }
            return item;
        }
    }
}
