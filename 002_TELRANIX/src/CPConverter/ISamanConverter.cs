using System;
using System.Runtime.InteropServices;
using TELRANIX.Common;
using TELRANIX.CPConverter.Internal;

namespace TELRANIX.CPConverter
{
    #region ISamanConverter

    /// <summary>
    /// Defines COM interface for SamanEncoding class.
    /// </summary>
    [Guid("7766FB99-7BC8-469b-A982-FF95066BC458")]
    public interface ISamanConverter
    {
        /// <summary>
        /// Converts Saman to Arabic.
        /// </summary>
        /// <param name="saman">Saman text.</param>
        /// <returns>Arabic text.</returns>
        byte[] SamanToArabic(byte[] saman);

        /// <summary>
        /// Converts Arabic to Saman.
        /// </summary>
        /// <param name="arabic">Arabic text.</param>
        /// <returns>Saman text.</returns>
        byte[] ArabicToSaman(byte[] arabic);

        /// <summary>
        /// Converts Saman to Tadbir1256.
        /// </summary>
        /// <param name="saman">Saman text.</param>
        /// <returns>Tadbir1256 text.</returns>
        byte[] SamanToTadbir1256(byte[] saman);

        /// <summary>
        /// Converts Tadbir1256 to Saman.
        /// </summary>
        /// <param name="tadbir1256">Tadbir1256 text.</param>
        /// <returns>Saman text.</returns>
        byte[] Tadbir1256ToSaman(byte[] tadbir1256);

        /// <summary>
        /// Converts Arabic to Unicode.
        /// </summary>
        /// <param name="arabic">Arabic text.</param>
        /// <returns>Unicode text.</returns>
        /// <remarks>
        /// .NET platform uses Unicode standard to present strings.
        /// </remarks>
        string ArabicToUnicode(byte[] arabic);

        /// <summary>
        /// Converts Unicode to Arabic.
        /// </summary>
        /// <param name="unicode">Unicode text.</param>
        /// <returns>Arabic text.</returns>
        /// <remarks>
        /// .NET platform uses Unicode standard to present strings.
        /// </remarks>
        byte[] UnicodeToArabic(string unicode);

        /// <summary>
        /// Converts Saman to Unicode.
        /// </summary>
        /// <param name="saman">Saman text.</param>
        /// <returns>Unicode text.</returns>
        /// <remarks>
        /// .NET platform uses Unicode standard to present strings.
        /// </remarks>
        string SamanToUnicode(byte[] saman);

        /// <summary>
        /// Converts Unicode to Saman.
        /// </summary>
        /// <param name="unicode">Unicode text.</param>
        /// <returns>Saman text.</returns>
        /// <remarks>
        /// .NET platform uses Unicode standard to present strings.
        /// </remarks>
        byte[] UnicodeToSaman(string unicode);
    }

    #endregion
}

namespace TELRANIX.CPConverter.Internal
{
    /// <summary>
    /// Mapping policy for characther that has no
    /// correspondening character in target encoding.
    /// </summary>
    public enum CharMappingPolicy
    {
        /// <summary>
        /// The unmatched byte is written unchanged.
        /// </summary>
        Ignore,
        /// <summary>
        /// The unmatched byte is replaced by the FallbackChar setting, read as hexadecimal.
        /// </summary>
        Fallback
    }
}
