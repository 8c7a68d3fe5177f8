using System;
using System.ComponentModel;
using System.Collections;
using System.Text;

namespace TELRANIX.Common
{
    /// <summary>
    /// Helper checks that treat null and empty collections and strings alike, so callers need no
    /// separate null test.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class ValidationUtil
    {
        /// <summary>
        /// Gets a value indicating whether the string is null or empty.
        /// This method was added to the framework 2.0
        /// </summary>
        /// <param name="stringValue">The string value.</param>
        /// <returns>true, if the string is null or empty. false, otherwise.</returns>
        public static bool IsNullOrEmpty(string stringValue)
        {
            // Whitespace-only strings count as empty here because of the Trim, unlike
            // String.IsNullOrEmpty, which returns false for "  ".
            return (stringValue == null || stringValue.Trim().Length == 0);
        }

        public static bool IsNullOrEmpty(StringBuilder stringBuilderValue)
        {
            // Builds the whole string before trimming, so the cost grows with the builder's
            // length.
            return (stringBuilderValue == null || stringBuilderValue.ToString().Trim().Length == 0);
        }

        /// <summary>
        /// Gets a value indicating whether the collection is null or empty.
        /// </summary>
        /// <param name="collection">The collection.</param>
        /// <returns>true, if the collection == null or Count == 0</returns>
        public static bool IsEmpty(ICollection collection)
        {
            // Any ICollection works, including Hashtable and non-generic lists.
            return (collection == null || collection.Count == 0);
        }

        /// <summary>
        /// Gets a value indicating whether the array is null or empty.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <returns>true, if the array == null or Length == 0</returns>
        public static bool IsEmpty(Array array)
        {
            return (array == null || array.Length == 0);
        }

    }
}
