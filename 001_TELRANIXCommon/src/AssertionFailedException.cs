using System;

namespace TELRANIX.Common
{
    /// <summary>
    /// Provides exception information for invalid parameters.
    /// </summary>
    [Serializable]
    public sealed class AssertionFailedException : TELRANIXException
    {
        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="AssertionFailedException"/> class.
        /// </summary>
        /// 
        /// <param name="assertionMessage">The assertion message.</param>
        public AssertionFailedException(string assertionMessage) :
            base(assertionMessage)
        {
        }

        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="AssertionFailedException"/> class.
        /// </summary>
        /// 
        /// <param name="assertionMessage">The assertion message.</param>
        /// <param name="formatArguments">The format arguments.</param>
        public AssertionFailedException(string assertionMessage, 
            params object[] formatArguments): 
            base(assertionMessage, formatArguments)
        {
        }
    }
}
