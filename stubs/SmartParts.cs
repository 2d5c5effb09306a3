// Stand-in for the smart part types of the Composite UI Application Block, which no registry
// serves: only the members that this project calls.
using System;

namespace Microsoft.Practices.CompositeUI.SmartParts
{
    /// <summary>
    /// Marks a view as a smart part
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class SmartPartAttribute : Attribute
    {
    }

    /// <summary>
    /// Information for showing a smart part
    /// </summary>
    public interface ISmartPartInfo
    {
        /// <summary>
        /// Title of the smart part
        /// </summary>
        string Title { get; }
    }

    /// <summary>
    /// Information for showing a smart part, handed in by the host
    /// </summary>
    public class SmartPartInfo : ISmartPartInfo
    {
        /// <summary>
        /// title
        /// </summary>
        private string title;

        /// <summary>
        /// Title of the smart part
        /// </summary>
        public string Title
        {
            get { return title; }
            set { title = value; }
        }
    }
}
