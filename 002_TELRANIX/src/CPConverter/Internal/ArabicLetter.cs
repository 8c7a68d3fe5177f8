/*
 * Holds one byte code for each Arabic and Farsi letter, digit and punctuation mark, as static
 * readonly fields read by name; the class has no methods or state beyond these values.
 */
namespace TELRANIX.CPConverter.Internal
{
    /// <summary>
    /// Character codes of Arabic and Farsi letters in Windows-1256 code page.
    /// </summary>
    public static class ArabicLetter
    {
        /// <summary>
        /// These are static readonly rather than const, so they cannot be case labels in a switch;
        /// compare them with equality tests instead.
        /// </summary>
        public static readonly byte Hamzeh = 0xC1;
        public static readonly byte AlefWithCap = 0xC2;
        public static readonly byte Alef = 0xC7;
        public static readonly byte Beh = 0xC8;
        /// <summary>
        /// Peh, Cheh, Jeh, Gaaf and KaafAlt lie in 0x80–0x9F, outside the 0xC1–0xED block of the
        /// other letters, so a range test over that block misses them.
        /// </summary>
        public static readonly byte Peh = 0x81;
        public static readonly byte Teh = 0xCA;
        public static readonly byte Theh = 0xCB;
        public static readonly byte Jeem = 0xCC;
        public static readonly byte Cheh = 0x8D;
        public static readonly byte Hah = 0xCD;
        public static readonly byte Kheh = 0xCE;
        public static readonly byte Daal = 0xCF;
        public static readonly byte Zaal = 0xD0;
        public static readonly byte Reh = 0xD1;
        public static readonly byte Zeh = 0xD2;
        public static readonly byte Jeh = 0x8E;
        public static readonly byte Seen = 0xD3;
        public static readonly byte Sheen = 0xD4;
        public static readonly byte Saad = 0xD5;
        public static readonly byte Zaad = 0xD6;
        public static readonly byte Taah = 0xD8;
        public static readonly byte Zaah = 0xD9;
        public static readonly byte Ein = 0xDA;
        public static readonly byte Ghein = 0xDB;
        public static readonly byte Feh = 0xDD;
        public static readonly byte Ghaaf = 0xDE;
        public static readonly byte Kaaf = 0xDF;
        /// <summary>
        /// Kaaf has two codes, 0xDF and 0x98; matching any Kaaf means testing both.
        /// </summary>
        public static readonly byte KaafAlt = 0x98;
        public static readonly byte Gaaf = 0x90;
        public static readonly byte Laam = 0xE1;
        public static readonly byte Meem = 0xE3;
        public static readonly byte Noon = 0xE4;
        public static readonly byte Vaav = 0xE6;
        /// <summary>
        /// Heh (0xE5) is below Vaav (0xE6) though listed after it, so field order is not byte
        /// order.
        /// </summary>
        public static readonly byte Heh = 0xE5;
        public static readonly byte Yeh = 0xED;
        public static readonly byte FarsiYeh = 0xEC;
        /// <summary>
        /// These digits equal ASCII 0x30–0x39, so by value they are the Latin digits.
        /// </summary>
        public static readonly byte ArabicDigit0 = 0x30;
        public static readonly byte ArabicDigit1 = 0x31;
        public static readonly byte ArabicDigit2 = 0x32;
        public static readonly byte ArabicDigit3 = 0x33;
        public static readonly byte ArabicDigit4 = 0x34;
        public static readonly byte ArabicDigit5 = 0x35;
        public static readonly byte ArabicDigit6 = 0x36;
        public static readonly byte ArabicDigit7 = 0x37;
        public static readonly byte ArabicDigit8 = 0x38;
        public static readonly byte ArabicDigit9 = 0x39;
        public static readonly byte FarsiComma = 0xA1;
        public static readonly byte FarsiDash = 0xAD;
        public static readonly byte FarsiQuestionMark = 0xBF;
        /// <summary>
        /// 0x2C is the ASCII comma, so this shares its byte with an ordinary comma, unlike
        /// FarsiComma at 0xA1.
        /// </summary>
        public static readonly byte FarsiThousandSeparator = 0x2C;
    }
}
