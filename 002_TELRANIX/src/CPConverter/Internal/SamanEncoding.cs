using System;
using System.Text;

namespace TELRANIX.CPConverter.Internal
{
    /// <summary>
    /// Convert Unicode text to Saman.
    /// </summary>
    public class SamanEncoding : Encoding
    {
        #region Members

        /// <summary>
        /// These instances are shared by every call on this encoding object, so both must stay
        /// stateless.
        /// </summary>
        SamanEncoder _encoder = new SamanEncoder();
        SamanDecoder _decoder = new SamanDecoder();

        #endregion

        #region Encoding members

        /// <summary>
        /// Calculates the number of bytes produced by encoding a set of characters
        /// from the specified character array.
        /// </summary>
        /// <param name="chars">The character array containing the set of characters to encode.</param>
        /// <param name="index">The index of the first character to encode.</param>
        /// <param name="count">The number of characters to encode</param>
        /// <returns>The number of bytes produced by encoding the specified characters
        /// in the specified character array.</returns>
        public override int GetByteCount(char[] chars, int index, int count)
        {
            return _encoder.GetByteCount(chars, index, count, true);
        }

        /// <summary>
        /// Encodes a set of characters from the specified character array into the
        /// specified byte array.
        /// </summary>
        /// <param name="chars">The character array containing the set of characters to encode.</param>
        /// <param name="charIndex">The index of the first character to encode.</param>
        /// <param name="charCount">The number of characters to encode.</param>
        /// <param name="bytes">The byte array to contain the resulting sequence of bytes.</param>
        /// <param name="byteIndex">The index at which to start writing the resulting sequence of bytes.</param>
        /// <returns>The actual number of bytes written into bytes.</returns>
        public override int GetBytes(char[] chars, int charIndex, int charCount, byte[] bytes, int byteIndex)
        {
            return _encoder.GetBytes(chars, charIndex, charCount, bytes, byteIndex, true);
        }

        /// <summary>
        /// Calculates the number of characters produced by decoding a sequence
        /// of bytes from the specified byte array.
        /// </summary>
        /// <param name="bytes">The byte array containing the sequence of bytes to decode.</param>
        /// <param name="index">The index of the first byte to decode.</param>
        /// <param name="count">The number of bytes to decode.</param>
        /// <returns>The number of characters produced by decoding the specified sequence of bytes.</returns>
        public override int GetCharCount(byte[] bytes, int index, int count)
        {
            return _decoder.GetCharCount(bytes, index, count, true);
        }

        /// <summary>
        /// Decodes a sequence of bytes from the specified byte array into
        /// the specified character array.
        /// </summary>
        /// <param name="bytes">The byte array containing the sequence of bytes to decode.</param>
        /// <param name="byteIndex">The index of the first byte to decode.</param>
        /// <param name="byteCount">The number of bytes to decode.</param>
        /// <param name="chars">The character array to contain the resulting set of characters.</param>
        /// <param name="charIndex">The index at which to start writing the resulting set of characters.</param>
        /// <returns>The actual number of characters written into chars.</returns>
        public override int GetChars(byte[] bytes, int byteIndex, int byteCount, char[] chars, int charIndex)
        {
            return _decoder.GetChars(bytes, byteIndex, byteCount, chars, charIndex, true);
        }

        /// <summary>
        /// Calculates the maximum number of bytes produced by encoding the specified
        /// number of characters.
        /// </summary>
        /// <param name="charCount">The number of characters to encode.</param>
        /// <returns>The maximum number of bytes produced by encoding the specified number of characters.</returns>
        public override int GetMaxByteCount(int charCount)
        {
            // One byte per char: the encoder writes exactly one byte for each character, so no
            // extra room is needed.
            return charCount;
        }

        /// <summary>
        /// Calculates the maximum number of characters produced by decoding
        /// the specified number of bytes.
        /// </summary>
        /// <param name="byteCount">The number of bytes to decode.</param>
        /// <returns>The maximum number of characters produced by decoding the specified number of bytes.</returns>
        public override int GetMaxCharCount(int byteCount)
        {
            // Decoding is likewise one char per byte.
            return byteCount;
        }

        #endregion
    }
}
