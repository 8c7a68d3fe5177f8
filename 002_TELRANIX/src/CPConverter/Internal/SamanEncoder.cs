using System;
using System.Collections.Generic;
using System.Text;
using TELRANIX.Common;

namespace TELRANIX.CPConverter.Internal
{
    /// <summary>
    /// Convert Unicode to Saman character
    /// </summary>
    internal class SamanEncoder : Encoder
    {
        private Dictionary<char, byte> _unicodeToSamanMap;

        /// <summary>
        /// Initialize a new instance of SamanEncoder class.
        /// </summary>
        public SamanEncoder()
        {
            BuildInternalMap();
        }

        /// <summary>
        /// Maps illegal chars to a legal char.
        /// </summary>
        /// <param name="illegalChar">Unrecognize character to map.</param>
        /// <returns>If MappingPolicy is ignore then illegalChar returned unchanged.
        /// If MappingPolicy is Fallback then FallbackChar mapped to illegalChar.</returns>
        public static byte MapIllegalChar(byte illegalChar)
        {
            byte encodedChar = 0;
            // The setting is read from the config file beside the library on every unmatched
            // character; a missing key gives null, which makes the parse below throw.
            string policy = ConfigManager.GetLibrarySetting(ConverterSettings.IllegalCharPolicy);
            // Parsing is case-insensitive, so "fallback" and "Fallback" both work; a value naming
            // neither member throws.
            CharMappingPolicy mappingPolicy = (CharMappingPolicy)Enum.Parse(typeof(CharMappingPolicy), policy, true);
            if (mappingPolicy == CharMappingPolicy.Fallback)
            {
                policy = ConfigManager.GetLibrarySetting(ConverterSettings.FallbackChar);
                // The fallback value is parsed as hex with no prefix, e.g. "3F" gives 0x3F.
                encodedChar = Byte.Parse(policy, System.Globalization.NumberStyles.AllowHexSpecifier);
            }
            else
            {
                encodedChar = illegalChar;
            }

            return encodedChar;
        }

        #region Encoder Members

        /// <summary>
        /// Calculates the number of bytes produced by encoding a set of characters
        /// from the specified character array.
        /// </summary>
        /// <param name="chars">The character array containing the set of characters to encode.</param>
        /// <param name="index">The index of the first character to encode.</param>
        /// <param name="count">The number of characters to encode</param>
        /// <param name="flush"></param>
        /// <returns>The number of bytes produced by encoding the specified characters
        /// in the specified character array.</returns>
        public override int GetByteCount(char[] chars, int index, int count, bool flush)
        {
            // Check arguments
            if (chars == null)
            {
                throw new ArgumentNullException();
            }

            // Together with the null check this matches the Encoding contract, so callers get the
            // usual exceptions.
            if (index < 0 || count < 0 || index + count > chars.Length)
            {
                throw new ArgumentOutOfRangeException();
            }

            // Unicode and Saman encoding have one-to-one relation. So
            // the number of chars points to the number of bytes needed.
            return count;
        }

        /// <summary>
        /// Encodes a set of characters from the specified char array into the
        /// specified byte array.
        /// </summary>
        /// <param name="chars">The char array containing the set of characters to encode.</param>
        /// <param name="charIndex">The index of the first character to encode.</param>
        /// <param name="charCount">The number of characters to encode.</param>
        /// <param name="bytes">The byte array to contain the resulting sequence of bytes.</param>
        /// <param name="byteIndex">The index at which to start writing the resulting sequence of bytes.</param>
        /// <param name="flush">true to simulate flushing the internal state of the encoder after processing
        ///  chars; otherwise, false. Because the Saman Encoder object is stateless, this parameter has no effect.</param>
        /// <returns>The actual number of bytes written into bytes.</returns>
        public override int GetBytes(char[] chars, int charIndex, int charCount, byte[] bytes, int byteIndex, bool flush)
        {
            // Check arguments
            if (chars == null || bytes == null)
            {
                throw new ArgumentNullException();
            }

            // charCount is not checked for being negative, and the output array length is not
            // checked before writing.
            if (charIndex < 0 || byteIndex < 0 || charIndex + charCount > chars.Length)
            {
                throw new ArgumentOutOfRangeException();
            }

            int wp = byteIndex;
            for (int rp = charIndex; rp < charIndex + charCount; rp++)
            {
                // ASCII, control characters such as line breaks and tabs included, passes through
                // as the same byte value.
                if (chars[rp] <= 0x7f)
                {
                    bytes[wp++] = (byte)chars[rp];
                    continue;
                }

                if (_unicodeToSamanMap.ContainsKey(chars[rp]))
                {
                    bytes[wp++] = _unicodeToSamanMap[chars[rp]];
                    continue;
                }

                // Casting to byte keeps only the low 8 bits, so for example U+0628 becomes 0x28
                // before the policy is applied.
                bytes[wp++] = MapIllegalChar((byte)chars[rp]);
            }

            // Unicode and Saman encoding has one-to-one relation. So
            // number of chars to encode equals to number of bytes
            // written in destination.
            return charCount;
        }

        #endregion

        /// <summary>
        /// Build mapping between Unicode and Saman character set
        /// </summary>
        private void BuildInternalMap()
        {
            // Later assignments to an existing key overwrite earlier ones, so entry order matters
            // where keys repeat.
            _unicodeToSamanMap = new Dictionary<char, byte>();

            // Arabic digits
            _unicodeToSamanMap[UnicodeLetter.ArabicDigit0] =
                SamanCodePage.FarsiDigit0;
            _unicodeToSamanMap[UnicodeLetter.ArabicDigit1] =
                SamanCodePage.FarsiDigit1;
            _unicodeToSamanMap[UnicodeLetter.ArabicDigit2] =
                SamanCodePage.FarsiDigit2;
            _unicodeToSamanMap[UnicodeLetter.ArabicDigit3] =
                SamanCodePage.FarsiDigit3;
            _unicodeToSamanMap[UnicodeLetter.ArabicDigit4] =
                SamanCodePage.FarsiDigit4;
            _unicodeToSamanMap[UnicodeLetter.ArabicDigit5] =
                SamanCodePage.FarsiDigit5;
            _unicodeToSamanMap[UnicodeLetter.ArabicDigit6] =
                SamanCodePage.FarsiDigit6;
            _unicodeToSamanMap[UnicodeLetter.ArabicDigit7] =
                SamanCodePage.FarsiDigit7;
            _unicodeToSamanMap[UnicodeLetter.ArabicDigit8] =
                SamanCodePage.FarsiDigit8;
            _unicodeToSamanMap[UnicodeLetter.ArabicDigit9] =
                SamanCodePage.FarsiDigit9;

            // Farsi digits
            _unicodeToSamanMap[UnicodeLetter.FarsiDigit0] =
                SamanCodePage.FarsiDigit0;
            _unicodeToSamanMap[UnicodeLetter.FarsiDigit1] =
                SamanCodePage.FarsiDigit1;
            _unicodeToSamanMap[UnicodeLetter.FarsiDigit2] =
                SamanCodePage.FarsiDigit2;
            _unicodeToSamanMap[UnicodeLetter.FarsiDigit3] =
                SamanCodePage.FarsiDigit3;
            _unicodeToSamanMap[UnicodeLetter.FarsiDigit4] =
                SamanCodePage.FarsiDigit4;
            _unicodeToSamanMap[UnicodeLetter.FarsiDigit5] =
                SamanCodePage.FarsiDigit5;
            _unicodeToSamanMap[UnicodeLetter.FarsiDigit6] =
                SamanCodePage.FarsiDigit6;
            _unicodeToSamanMap[UnicodeLetter.FarsiDigit7] =
                SamanCodePage.FarsiDigit7;
            _unicodeToSamanMap[UnicodeLetter.FarsiDigit8] =
                SamanCodePage.FarsiDigit8;
            _unicodeToSamanMap[UnicodeLetter.FarsiDigit9] =
                SamanCodePage.FarsiDigit9;

            // Arabic letter
            _unicodeToSamanMap[UnicodeLetter.HamzehYeh] =
                SamanCodePage.Hamzeh.Initial;
            _unicodeToSamanMap[UnicodeLetter.Hamzeh] =
                SamanCodePage.Hamzeh.Isolated;
            _unicodeToSamanMap[UnicodeLetter.AlefWithCap] =
                SamanCodePage.AlefWithCap.Isolated;
            _unicodeToSamanMap[UnicodeLetter.Alef] =
                SamanCodePage.Alef.Isolated;
            _unicodeToSamanMap[UnicodeLetter.Beh] =
                SamanCodePage.Beh.Isolated;
            _unicodeToSamanMap[UnicodeLetter.Peh] =
                SamanCodePage.Peh.Isolated;
            _unicodeToSamanMap[UnicodeLetter.Teh] =
                SamanCodePage.Teh.Isolated;
            _unicodeToSamanMap[UnicodeLetter.Theh] =
                SamanCodePage.Theh.Isolated;
            _unicodeToSamanMap[UnicodeLetter.Jeem] =
                SamanCodePage.Jeem.Isolated;
            _unicodeToSamanMap[UnicodeLetter.Cheh] =
                SamanCodePage.Cheh.Isolated;
            _unicodeToSamanMap[UnicodeLetter.Hah] =
                SamanCodePage.Hah.Isolated;
            _unicodeToSamanMap[UnicodeLetter.Kheh] =
                SamanCodePage.Kheh.Isolated;
            _unicodeToSamanMap[UnicodeLetter.Daal] =
                SamanCodePage.Daal.Isolated;
            _unicodeToSamanMap[UnicodeLetter.Zaal] =
                SamanCodePage.Zaal.Isolated;
            _unicodeToSamanMap[UnicodeLetter.Reh] =
                SamanCodePage.Reh.Isolated;
            _unicodeToSamanMap[UnicodeLetter.Zeh] =
                SamanCodePage.Zeh.Isolated;
            _unicodeToSamanMap[UnicodeLetter.Jeh] =
                SamanCodePage.Jeh.Isolated;
            _unicodeToSamanMap[UnicodeLetter.Seen] =
                SamanCodePage.Seen.Isolated;
            _unicodeToSamanMap[UnicodeLetter.Sheen] =
                SamanCodePage.Sheen.Isolated;
            _unicodeToSamanMap[UnicodeLetter.Saad] =
                SamanCodePage.Saad.Isolated;
            _unicodeToSamanMap[UnicodeLetter.Zaad] =
                SamanCodePage.Zaad.Isolated;
            _unicodeToSamanMap[UnicodeLetter.Taah] =
                SamanCodePage.Tah.Isolated;
            _unicodeToSamanMap[UnicodeLetter.Zaah] =
                SamanCodePage.Zah.Isolated;
            _unicodeToSamanMap[UnicodeLetter.Ein] =
                SamanCodePage.Ein.Isolated;
            _unicodeToSamanMap[UnicodeLetter.Ghein] =
                SamanCodePage.Ghein.Isolated;
            _unicodeToSamanMap[UnicodeLetter.Feh] =
                SamanCodePage.Feh.Isolated;
            _unicodeToSamanMap[UnicodeLetter.Ghaaf] =
                SamanCodePage.Ghaaf.Isolated;
            _unicodeToSamanMap[UnicodeLetter.Kaaf] =
                SamanCodePage.Kaaf.Isolated;
            // Arabic and Farsi variants of Kaaf and Yeh collapse into one Saman byte, so encoding
            // them is not reversible.
            _unicodeToSamanMap[UnicodeLetter.FarsiKaaf] =
                SamanCodePage.Kaaf.Isolated;
            _unicodeToSamanMap[UnicodeLetter.Gaaf] =
                SamanCodePage.Gaaf.Isolated;
            _unicodeToSamanMap[UnicodeLetter.Laam] =
                SamanCodePage.Laam.Isolated;
            _unicodeToSamanMap[UnicodeLetter.Meem] =
                SamanCodePage.Meem.Isolated;
            _unicodeToSamanMap[UnicodeLetter.Noon] =
                SamanCodePage.Noon.Isolated;
            _unicodeToSamanMap[UnicodeLetter.Vaav] =
                SamanCodePage.Vaav.Isolated;
            _unicodeToSamanMap[UnicodeLetter.Heh] =
                SamanCodePage.Heh.Isolated;
            _unicodeToSamanMap[UnicodeLetter.Yeh] =
                SamanCodePage.Yeh.Isolated;
            _unicodeToSamanMap[UnicodeLetter.FarsiYeh] =
                SamanCodePage.Yeh.Isolated;
            _unicodeToSamanMap[UnicodeLetter.AlefMaqsureh] =
                SamanCodePage.Yeh.Isolated;
            _unicodeToSamanMap[UnicodeLetter.FarsiComma] =
                SamanCodePage.FarsiComma;
            _unicodeToSamanMap[UnicodeLetter.FarsiDash] =
                SamanCodePage.FarsiDash;
            _unicodeToSamanMap[UnicodeLetter.FarsiQuestionMark] =
                SamanCodePage.FarsiQuestionMark;
            _unicodeToSamanMap[UnicodeLetter.FarsiThousandSeparator] =
                SamanCodePage.FarsiThousandSeparator;

            // Saman digits
            _unicodeToSamanMap[(char)SamanCodePage.FarsiDigit0] =
                SamanCodePage.FarsiDigit0;
            _unicodeToSamanMap[(char)SamanCodePage.OldFarsiDigit0] =
                SamanCodePage.FarsiDigit0;
            _unicodeToSamanMap[(char)SamanCodePage.FarsiDigit1] =
                SamanCodePage.FarsiDigit1;
            _unicodeToSamanMap[(char)SamanCodePage.OldFarsiDigit1] =
                SamanCodePage.FarsiDigit1;
            _unicodeToSamanMap[(char)SamanCodePage.FarsiDigit2] =
                SamanCodePage.FarsiDigit2;
            _unicodeToSamanMap[(char)SamanCodePage.FarsiDigit3] =
                SamanCodePage.FarsiDigit3;
            _unicodeToSamanMap[(char)SamanCodePage.FarsiDigit4] =
                SamanCodePage.FarsiDigit4;
            _unicodeToSamanMap[(char)SamanCodePage.FarsiDigit5] =
                SamanCodePage.FarsiDigit5;
            _unicodeToSamanMap[(char)SamanCodePage.FarsiDigit6] =
                SamanCodePage.FarsiDigit6;
            _unicodeToSamanMap[(char)SamanCodePage.FarsiDigit7] =
                SamanCodePage.FarsiDigit7;
            _unicodeToSamanMap[(char)SamanCodePage.FarsiDigit8] =
                SamanCodePage.FarsiDigit8;
            _unicodeToSamanMap[(char)SamanCodePage.FarsiDigit9] =
                SamanCodePage.FarsiDigit9;
        }

    }
}
