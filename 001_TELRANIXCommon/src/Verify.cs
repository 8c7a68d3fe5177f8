using System;

namespace TELRANIX.Common
{
    /// <summary>
    /// Guard clauses that throw through ExceptionHelper.
    /// </summary>
    public static class Verify
    {
        public static void ArgumentNotNull(object argValue)
        {
            // No parameter name is given, so the exception's ParamName is null.
            if (argValue == null)
                ExceptionHelper.ThrowNewArgumentNullException();
        }

        /// <summary>
        /// Checks the given value for null. If it is null, an ArgumentNullException is thrown
        /// in case the given value is null.
        /// </summary>
        /// <param name="argValue">Value of the argument that is to be checked.</param>
        /// <param name="argName">Name of the argument.</param>
        /// <exception cref="ArgumentNullException">Thrown if the given value
        /// is null.</exception>
        public static void ArgumentNotNull(object argValue, string argName)
        {
            if (argValue == null)
                ExceptionHelper.ThrowNewArgumentNullException(argName);
        }

        /// <summary>
        /// Checks the given string value for null or empty value. If the value is null, an 
        /// ArgumentNullException is thrown. If the string is empty, an ArgumentException is
        /// thrown.
        /// </summary>
        /// <param name="argValue">Value of the argument that is to be checked.</param>
        /// <exception cref="ArgumentNullException">Thrown if the given value 
        /// is null.</exception>
        /// <exception cref="ArgumentException">Thrown if the given string is empty.</exception>
        public static void ArgumentNotNullOrEmptyString(string argValue)
        {
            if (argValue == null)
                ExceptionHelper.ThrowNewArgumentNullException();

            // Only the exact empty string fails; whitespace passes, unlike
            // ValidationUtil.IsNullOrEmpty.
            if (argValue == String.Empty)
                ExceptionHelper.ThrowNewArgumentException();
        }

        /// <summary>
        /// Checks the given string value for null or empty value. If it is, an ArgumentException 
        /// is thrown.
        /// </summary>
        /// <param name="argValue">Value of the argument that is to be checked.</param>
        /// <param name="argName">Name of the argument.</param>
        /// <exception cref="ArgumentNullException">Thrown if the given value 
        /// is null.</exception>
        /// <exception cref="ArgumentException">Thrown if the given string is empty.</exception>
        public static void ArgumentNotNullOrEmptyString(string argValue, string argName)
        {
            if (argValue == null)
                ExceptionHelper.ThrowNewArgumentNullException(argName);

            // The empty-string case throws ArgumentException without argName, so only the null
            // case names the argument.
            if (argValue == String.Empty)
                ExceptionHelper.ThrowNewArgumentException();
        }
    }
}
