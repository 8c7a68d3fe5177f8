using System;

namespace TELRANIX.Common
{
    /// <summary>
    /// Base of the exceptions that TELRANIX libraries throw.
    /// </summary>
    [Serializable]
    public class TELRANIXException : Exception
    {
        public TELRANIXException(string message) :
            base(message)
        {
        }

        /// <summary>
        /// The message is a format string filled with the format arguments.
        /// </summary>
        public TELRANIXException(string message, params object[] formatArguments) :
            base(String.Format(message, formatArguments))
        {
        }
    }
}
