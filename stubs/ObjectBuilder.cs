// Stand-in for the ObjectBuilder of the Composite UI Application Block, which no registry
// serves: the attribute that the work item stand-in reads when it builds a smart part.
using System;

namespace Microsoft.Practices.ObjectBuilder
{
    /// <summary>
    /// Marks a property that receives a new instance of its type, built like the smart part
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class CreateNewAttribute : Attribute
    {
    }
}
