using System;

namespace LoadModelTool
{
    /// <summary>
    /// General exception of the load model project.
    /// </summary>
    public class LoadModelToolException : Exception
    {
        /// <summary>
        /// Constructor, which stores exception message.
        /// </summary>
        /// <param name="message">Exception message.</param>
        public LoadModelToolException(string message)
            : base(message)
        { }
    }
}
