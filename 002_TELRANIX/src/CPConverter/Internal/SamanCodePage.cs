using System.Collections.Generic;

namespace TELRANIX.CPConverter.Internal
{
    /// <summary>
    /// Chacater encoding in SamanFont.
    /// </summary>
    public class SamanCodePage
    {
        #region Character mapping

        /// <summary>
        /// Contains all multi-shape characters.
        /// </summary>
        public static readonly SamanLetter Hamzeh = new SamanLetter(0x8E, 0x8E, 0x8F, 0x8F);
        /// <summary>
        /// Constructor order is initial, medial, final, isolated; Alef shares one byte for initial
        /// and isolated and one for medial and final.
        /// </summary>
        public static readonly SamanLetter Alef = new SamanLetter(0xB3, 0x91, 0x91, 0xB3);
        public static readonly SamanLetter AlefWithCap = new SamanLetter(0xB2, 0xB2, 0xB2, 0xB2);
        public static readonly SamanLetter Beh = new SamanLetter(0x93, 0x93, 0x92, 0x92);
        public static readonly SamanLetter Peh = new SamanLetter(0x95, 0x95, 0x94, 0x94);
        public static readonly SamanLetter Teh = new SamanLetter(0x97, 0x97, 0x96, 0x96);
        public static readonly SamanLetter Theh = new SamanLetter(0x99, 0x99, 0x98, 0x98);
        public static readonly SamanLetter Jeem = new SamanLetter(0x9B, 0x9B, 0x9A, 0x9A);
        public static readonly SamanLetter Cheh = new SamanLetter(0x9D, 0x9D, 0x9C, 0x9C);
        public static readonly SamanLetter Hah = new SamanLetter(0x9F, 0x9F, 0x9E, 0x9E);
        public static readonly SamanLetter Kheh = new SamanLetter(0xA1, 0xA1, 0xA0, 0xA0);
        public static readonly SamanLetter Daal = new SamanLetter(0xA2, 0xA2, 0xA2, 0xA2);
        public static readonly SamanLetter Zaal = new SamanLetter(0xA3, 0xA3, 0xA3, 0xA3);
        public static readonly SamanLetter Reh = new SamanLetter(0xA4, 0xA4, 0xA4, 0xA4);
        public static readonly SamanLetter Zeh = new SamanLetter(0xA5, 0xA5, 0xA5, 0xA5);
        public static readonly SamanLetter Jeh = new SamanLetter(0xA6, 0xA6, 0xA6, 0xA6);
        public static readonly SamanLetter Seen = new SamanLetter(0xA8, 0xA8, 0xA7, 0xA7);
        public static readonly SamanLetter Sheen = new SamanLetter(0xAA, 0xAA, 0xA9, 0xA9);
        public static readonly SamanLetter Saad = new SamanLetter(0xAC, 0xAC, 0xAB, 0xAB);
        public static readonly SamanLetter Zaad = new SamanLetter(0xAE, 0xAE, 0xAD, 0xAD);
        public static readonly SamanLetter Tah = new SamanLetter(0xAF, 0xAF, 0xAF, 0xAF);
        public static readonly SamanLetter Zah = new SamanLetter(0xE0, 0xE0, 0xE0, 0xE0);
        /// <summary>
        /// Ein and Ghein are the only letters with four distinct shapes, so all four bytes go into
        /// the letter map.
        /// </summary>
        public static readonly SamanLetter Ein = new SamanLetter(0xE4, 0xE3, 0xE2, 0xE1);
        public static readonly SamanLetter Ghein = new SamanLetter(0xE8, 0xE7, 0xE6, 0xE5);
        public static readonly SamanLetter Feh = new SamanLetter(0xEA, 0xEA, 0xE9, 0xE9);
        public static readonly SamanLetter Ghaaf = new SamanLetter(0xEC, 0xEC, 0xEB, 0xEB);
        public static readonly SamanLetter Kaaf = new SamanLetter(0xEE, 0xEE, 0xED, 0xED);
        public static readonly SamanLetter Gaaf = new SamanLetter(0xF0, 0xF0, 0xEF, 0xEF);
        public static readonly SamanLetter Laam = new SamanLetter(0xF3, 0xF3, 0xF1, 0xF1);
        public static readonly SamanLetter Meem = new SamanLetter(0xF5, 0xF5, 0xF4, 0xF4);
        public static readonly SamanLetter Noon = new SamanLetter(0xF7, 0xF7, 0xF6, 0xF6);
        public static readonly SamanLetter Vaav = new SamanLetter(0xF8, 0xF8, 0xF8, 0xF8);
        public static readonly SamanLetter Heh = new SamanLetter(0xFB, 0xFA, 0xF9, 0xF9);
        /// <summary>
        /// Yeh.Initial is the highest letter byte and bounds the upper range in IsSamanLetter.
        /// </summary>
        public static readonly SamanLetter Yeh = new SamanLetter(0xFE, 0xFE, 0xFC, 0xFD);

        /// <summary>
        /// Lam + Alef ligature.
        /// </summary>
        public static readonly byte La = 0xF2;

        /// <summary>
        /// Farsi digits.
        /// </summary>
        public static readonly byte OldFarsiDigit0 = 0x80;
        public static readonly byte OldFarsiDigit1 = 0x81;
        /// <summary>
        /// Digits 0 and 1 sit outside the contiguous 0x82-0x89 run, so IsSamanDigit tests them
        /// separately.
        /// </summary>
        public static readonly byte FarsiDigit0 = 0xB9;
        public static readonly byte FarsiDigit1 = 0xB1;
        public static readonly byte FarsiDigit2 = 0x82;
        public static readonly byte FarsiDigit3 = 0x83;
        public static readonly byte FarsiDigit4 = 0x84;
        public static readonly byte FarsiDigit5 = 0x85;
        public static readonly byte FarsiDigit6 = 0x86;
        public static readonly byte FarsiDigit7 = 0x87;
        public static readonly byte FarsiDigit8 = 0x88;
        public static readonly byte FarsiDigit9 = 0x89;

        /// <summary>
        /// Other single or two-shape farsi characters.
        /// </summary>
        public static readonly byte OldHamzeh = 0xB4;
        public static readonly byte OldAlefWithCap = 0x8D;
        public static readonly byte OldAlef = 0x90;
        public static readonly byte OldHah = 0xB6;
        public static readonly byte OldKheh = 0xB5;
        public static readonly byte OldZaah = 0xB0;
        public static readonly byte OldYeh = 0xDF;
        public static readonly byte FarsiComma = 0x8A;
        public static readonly byte FarsiDash = 0xB7;
        public static readonly byte FarsiQuestionMark = 0x8C;
        public static readonly byte FarsiThousandSeparator = 0xB8;
        
        #endregion

        /// <summary>
        /// Keyed by every shape byte that belongs to a letter, so any shape can be turned into its
        /// other forms.
        /// </summary>
        private Dictionary<byte, SamanLetter> _letterMap;

        /// <summary>
        /// Initialize an instance of SamanCodePage class.
        /// </summary>
        public SamanCodePage()
        {
            InitLetterMap();
        }

        /// <summary>
        /// Checks that character is a Latin character or not.
        /// </summary>
        /// <param name="charByte">Character to check.</param>
        /// <returns>true if character is a Latin character; Otherwise false.</returns>
        public bool IsLatinCharacter(byte charByte)
        {
            // Printable ASCII only: 0x20 through 0x7F; control bytes below 0x20 fall outside and
            // go to the illegal-char path.
            bool isLatinChar = charByte >= 0x20 && charByte < 0x80;
            return isLatinChar;
        }

        /// <summary>
        /// Checks that character is a Saman digit or not.
        /// </summary>
        /// <param name="ch">Character to check.</param>
        /// <returns>true if character is a Saman digit; Otherwise false.</returns>
        public bool IsSamanDigit(byte ch)
        {
            // FarsiDigit2 to FarsiDigit9 are the consecutive bytes 0x82 to 0x89.
            if (ch >= FarsiDigit2 && ch <= FarsiDigit9)
            {
                return true;
            }

            if (ch == FarsiDigit0 || ch == FarsiDigit1)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Checks that the character is a Saman letter or not.
        /// </summary>
        /// <param name="ch">Character to check.</param>
        /// <returns>true if character is a Saman letter; Otherwise false.</returns>
        public bool IsSamanLetter(byte ch)
        {
            // The range 0x8D-0xB6 holds letters mixed with digit 1 (0xB1), which is excluded here;
            // other non-letter bytes in it, such as the comma 0x8A, are outside it but 0x8C is
            // inside.
            if (ch >= OldAlefWithCap && ch <= OldHah && ch != FarsiDigit1)
            {
                return true;
            }

            // Second range runs from OldYeh 0xDF to 0xFE.
            if (ch >= OldYeh && ch <= Yeh.Initial)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Tells that letter has initial form or not.
        /// </summary>
        /// <param name="letter">Character to check.</param>
        /// <returns>true if character has initial shape; Otherwise false.</returns>
        public bool IsInitial(byte letter)
        {
            SamanLetter samanLetter = LetterFromByte(letter);
            // For a byte without its own map entry LetterFromByte returns a letter whose four
            // shapes are equal, so all four shape tests return true.
            bool result = (letter == samanLetter.Initial);
            return result;
        }

        /// <summary>
        /// Tells that letter has middle form or not.
        /// </summary>
        /// <param name="letter">Character to check.</param>
        /// <returns>true if character has middle shape; Otherwise false.</returns>
        public bool IsMedial(byte letter)
        {
            SamanLetter samanLetter = LetterFromByte(letter);
            bool result = (letter == samanLetter.Medial);
            return result;
        }

        /// <summary>
        /// Tells that letter has final form or not.
        /// </summary>
        /// <param name="letter">Character to check.</param>
        /// <returns>true if character has final shape; Otherwise false.</returns>
        public bool IsFinal(byte letter)
        {
            SamanLetter samanLetter = LetterFromByte(letter);
            bool result = (letter == samanLetter.Final);
            return result;
        }

        /// <summary>
        /// Tells that letter has isolated form or not.
        /// </summary>
        /// <param name="letter">Character to check.</param>
        /// <returns>true if character has isolated shape; Otherwise false.</returns>
        public bool IsIsolated(byte letter)
        {
            SamanLetter samanLetter = LetterFromByte(letter);
            bool result = (letter == samanLetter.Isolated);
            return result;
        }

        /// <summary>
        /// Converts character to initial equivalence.
        /// Character can be letter or both Latin and Saman digit.
        /// </summary>
        /// <param name="letter"></param>
        /// <returns></returns>
        public byte ToInitial(byte letter)
        {
            SamanLetter samanLetter = LetterFromByte(letter);
            return samanLetter.Initial;
        }

        /// <summary>
        /// Converts character to middle equivalence.
        /// Character can be letter or both Latin and Saman digit.
        /// </summary>
        /// <param name="letter"></param>
        /// <returns></returns>
        public byte ToMedial(byte letter)
        {
            SamanLetter samanLetter = LetterFromByte(letter);
            return samanLetter.Medial;
        }

        /// <summary>
        /// Converts character to final equivalence.
        /// Character can be letter or both Latin and Saman digit.
        /// </summary>
        /// <param name="letter"></param>
        /// <returns></returns>
        public byte ToFinal(byte letter)
        {
            SamanLetter samanLetter = LetterFromByte(letter);
            return samanLetter.Final;
        }

        /// <summary>
        /// Converts character to isolated equivalence.
        /// Character can be letter or both Latin and Saman digit.
        /// </summary>
        /// <param name="letter"></param>
        /// <returns></returns>
        public byte ToIsolated(byte letter)
        {
            SamanLetter samanLetter = LetterFromByte(letter);
            return samanLetter.Isolated;
        }

        /// <summary>
        /// Initialize mapping between byte to SamanLetter.
        /// </summary>
        private void InitLetterMap()
        {
            _letterMap = new Dictionary<byte, SamanLetter>();

            // Only shapes listed here get a map entry; a shared byte assigned twice simply points
            // to the same letter.
            _letterMap[Hamzeh.Initial] = _letterMap[Hamzeh.Isolated] = Hamzeh;
            _letterMap[AlefWithCap.Isolated] = AlefWithCap;
            _letterMap[Alef.Final] = _letterMap[Alef.Isolated] = Alef;
            _letterMap[Beh.Initial] = _letterMap[Beh.Isolated] = Beh;
            _letterMap[Peh.Initial] = _letterMap[Peh.Isolated] = Peh;
            _letterMap[Teh.Initial] = _letterMap[Teh.Isolated] = Teh;
            _letterMap[Theh.Initial] = _letterMap[Theh.Isolated] = Theh;
            _letterMap[Jeem.Initial] = _letterMap[Jeem.Isolated] = Jeem;
            _letterMap[Cheh.Initial] = _letterMap[Cheh.Isolated] = Cheh;
            _letterMap[Hah.Initial] = _letterMap[Hah.Isolated] = Hah;
            _letterMap[Kheh.Initial] = _letterMap[Kheh.Isolated] = Kheh;
            _letterMap[Daal.Isolated] = Daal;
            _letterMap[Zaal.Isolated] = Zaal;
            _letterMap[Reh.Isolated] = Reh;
            _letterMap[Zeh.Isolated] = Zeh;
            _letterMap[Jeh.Isolated] = Jeh;
            _letterMap[Seen.Initial] = _letterMap[Seen.Isolated] = Seen;
            _letterMap[Sheen.Initial] = _letterMap[Sheen.Isolated] = Sheen;
            _letterMap[Saad.Initial] = _letterMap[Saad.Isolated] = Saad;
            _letterMap[Zaad.Initial] = _letterMap[Zaad.Isolated] = Zaad;
            _letterMap[Tah.Isolated] = Tah;
            _letterMap[Zah.Isolated] = Zah;
            _letterMap[Ein.Initial] = _letterMap[Ein.Medial] = _letterMap[Ein.Final] = _letterMap[Ein.Isolated] = Ein;
            _letterMap[Ghein.Initial] = _letterMap[Ghein.Medial] = _letterMap[Ghein.Final] = _letterMap[Ghein.Isolated] = Ghein;
            _letterMap[Feh.Initial] = _letterMap[Feh.Isolated] = Feh;
            _letterMap[Ghaaf.Initial] = _letterMap[Ghaaf.Isolated] = Ghaaf;
            _letterMap[Kaaf.Initial] = _letterMap[Kaaf.Isolated] = Kaaf;
            _letterMap[Gaaf.Initial] = _letterMap[Gaaf.Isolated] = Gaaf;
            _letterMap[Laam.Initial] = _letterMap[Laam.Isolated] = Laam;
            _letterMap[Meem.Initial] = _letterMap[Meem.Isolated] = Meem;
            _letterMap[Noon.Initial] = _letterMap[Noon.Isolated] = Noon;
            _letterMap[Vaav.Isolated] = Vaav;
            // Heh final equals its medial byte 0xF9 (not mapped), so a final Heh is found through
            // the medial entry.
            _letterMap[Heh.Initial] = _letterMap[Heh.Medial] = _letterMap[Heh.Isolated] = Heh;
            _letterMap[Yeh.Initial] = _letterMap[Yeh.Final] = _letterMap[Yeh.Isolated] = Yeh;
        }

        /// <summary>
        /// Gets corresponding SamanLetter object from character byte.
        /// Character can be letter or both Latin and Saman digit.
        /// </summary>
        /// <param name="letterByte"></param>
        /// <returns></returns>
        private SamanLetter LetterFromByte(byte letterByte)
        {
            // Latin characters and digits have no contextual shapes, so they map to themselves in
            // all four forms.
            if (IsLatinCharacter(letterByte) || IsSamanDigit(letterByte))
            {
                return new SamanLetter(letterByte, letterByte, letterByte, letterByte);
            }

            if (_letterMap.ContainsKey(letterByte))
            {
                return _letterMap[letterByte];
            }

            // Unknown bytes go through the illegal-char policy, which reads the settings file on
            // each call.
            byte encodedChar = SamanEncoder.MapIllegalChar(letterByte);
            SamanLetter letter = new SamanLetter(encodedChar, encodedChar, encodedChar, encodedChar);
            return letter;
        }
    }
}
