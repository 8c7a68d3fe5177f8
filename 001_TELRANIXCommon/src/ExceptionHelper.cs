/*
 * Wraps the construction and throwing of ArgumentNullException, ArgumentException and
 * InvalidOperationException, one method per framework constructor. Every method throws, so callers
 * that must return a value still need a return statement after the call.
 */
using System;
using System.Data.Common;

namespace TELRANIX.Common
{
    public static class ExceptionHelper
    {
        public static void ThrowNewArgumentNullException()
        {
            throw new ArgumentNullException();
        }

        public static void ThrowNewArgumentNullException(string paramName)
        {
            throw new ArgumentNullException(paramName);
        }

        /// <summary>
        /// Both strings here go to the (message, innerException) constructor, so the text is
        /// treated as a message, not a parameter name.
        /// </summary>
        public static void ThrowNewArgumentNullException(string message, Exception innerException)
        {
            throw new ArgumentNullException(message, innerException);
        }

        /// <summary>
        /// Argument order follows the framework: parameter name first here, but message first in
        /// the ArgumentException overloads below.
        /// </summary>
        public static void ThrowNewArgumentNullException(string paramName, string message)
        {
            throw new ArgumentNullException(paramName, message);
        }

        public static void ThrowNewArgumentNullException(string paramName, string message, Exception innerException)
        {
            // ArgumentNullException has no constructor taking name, message and inner exception,
            // so the parameter name is folded into the message; for example name "id" and message
            // "Missing" give "Missing", a newline, then "Parameter name: id".
            string messageArg = String.Format("{0}{1}Parameter name: {2}", message, Environment.NewLine, paramName);
            throw new ArgumentNullException(messageArg, innerException);
        }

        public static void ThrowNewArgumentException()
        {
            throw new ArgumentException();
        }

        public static void ThrowNewArgumentException(string message)
        {
            throw new ArgumentException(message);
        }

        public static void ThrowNewArgumentException(string message, Exception innerException)
        {
            throw new ArgumentException(message, innerException);
        }
    
        public static void ThrowNewArgumentException(string message, string paramName)
        {
            throw new ArgumentException(message, paramName);
        }
    
        public static void ThrowNewArgumentException(string message, string paramName, Exception innerException)
        {
            throw new ArgumentException(message, paramName, innerException);
        }

        public static void ThrowNewInvalidOperationException()
        {
            throw new InvalidOperationException();
        }

        public static void ThrowNewInvalidOperationException(string message)
        {
            throw new InvalidOperationException(message);
        }

        public static void ThrowNewInvalidOperationException(string message, Exception innerException)
        {
            throw new InvalidOperationException(message, innerException);
        }
    }
}
