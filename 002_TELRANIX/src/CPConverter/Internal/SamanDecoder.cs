/*
 * Decodes Saman bytes to Unicode chars one byte at a time as a System.Text.Decoder. Bytes up to
 * 127 copy straight across, higher bytes go through a dictionary that the constructor fills once
 * for each instance, and any byte missing from it becomes '?'. Because every byte yields exactly
 * one char, GetCharCount can answer from the count alone, and GetChars returns the byte count as
 * the number of chars written. No state carries between calls, so input split across several calls
 * decodes the same as the whole.
 */
using System;
using System.Text;
using System.Collections.Generic;

namespace TELRANIX.CPConverter.Internal
{
	internal class SamanDecoder : Decoder
	{
		/// <summary>
		/// Internal map from Saman bytes to Unicode chars.
		/// Note: Current limit of 256 bytes.
		/// </summary>
		private Dictionary<byte, Char> _samanToUnicodeMap;

		/// <summary>
		/// GetChars reads the map without a null check, so it must exist before any call; building
		/// it here gives each decoder instance its own filled dictionary.
		/// </summary>
		public SamanDecoder()
		{
			BuildInternalMap();
		}

		/// <summary>
		/// Answers from count alone, without looking at byte values. Example: on a 10-byte array,
		/// index 2 and count 5 give 5, while index 6 and count 5 throw because 11 &gt; 10.
		/// </summary>
		public override int GetCharCount(byte[] bytes, int index, int count)
		{
			if (bytes == null)
				throw new ArgumentNullException();

			if (index < 0 || count < 0 || (index + count) > bytes.Length)
				throw new ArgumentOutOfRangeException();

			return count;
		}

		/// <summary>
		/// Precondition: chars must have byteCount free slots from charIndex on, because one char
		/// is written per byte; a write past the end of chars throws IndexOutOfRangeException from
		/// the array access.
		/// </summary>
		public override int GetChars(byte[] bytes, int byteIndex, int byteCount, Char[] chars, int charIndex)
		{
			if (chars == null || (bytes == null))
				throw new ArgumentNullException();

			if (charIndex < 0 || byteIndex < 0 || (byteIndex + byteCount) > bytes.Length)
				throw new ArgumentOutOfRangeException();

			// charPos moves in step with bytePos, so after the loop charPos - charIndex equals
			// byteCount.
			int charPos = charIndex;
			// Bytes 0 to 127 pass through as ASCII without a map lookup, so control bytes such as
			// line breaks stay and map entries in that range are never used. Every other byte goes
			// through the map and becomes '?' when absent. An unmapped byte therefore never
			// throws.
			for (int bytePos = byteIndex; bytePos < (byteIndex + byteCount); ++bytePos)
			{
				// No decoding occurs here.
				if (bytes[bytePos] <= 127)
					chars[charPos++] = (Char)bytes[bytePos];
				// Convert from Saman to Unicode.
				else if (_samanToUnicodeMap.ContainsKey(bytes[bytePos]))
					chars[charPos++] = _samanToUnicodeMap[bytes[bytePos]];
				// Unknown character, but do return a '?' instead.
				else
					chars[charPos++] = '?';
			}

			// Every branch writes exactly one char, so byteCount is also the number of chars
			// written. Example: bytes {0x41, a byte above 127 absent from the map} produce "A?"
			// and return 2.
			return byteCount;
		}

		private void BuildInternalMap()
		{
			_samanToUnicodeMap = new Dictionary<byte, Char>();
			// Entries are set through the indexer rather than Add, so a key set twice keeps its
			// last value instead of throwing. Both the OldFarsiDigit and FarsiDigit bytes decode
			// to the ArabicDigit chars, not to UnicodeLetter.FarsiDigit, and only digits 0 and 1
			// have Old variants.
			_samanToUnicodeMap[SamanCodePage.OldFarsiDigit0] = UnicodeLetter.ArabicDigit0;
			_samanToUnicodeMap[SamanCodePage.OldFarsiDigit1] = UnicodeLetter.ArabicDigit1;
			_samanToUnicodeMap[SamanCodePage.FarsiDigit0] = UnicodeLetter.ArabicDigit0;
			_samanToUnicodeMap[SamanCodePage.FarsiDigit1] = UnicodeLetter.ArabicDigit1;
			_samanToUnicodeMap[SamanCodePage.FarsiDigit2] = UnicodeLetter.ArabicDigit2;
			_samanToUnicodeMap[SamanCodePage.FarsiDigit3] = UnicodeLetter.ArabicDigit3;
			_samanToUnicodeMap[SamanCodePage.FarsiDigit4] = UnicodeLetter.ArabicDigit4;
			_samanToUnicodeMap[SamanCodePage.FarsiDigit5] = UnicodeLetter.ArabicDigit5;
			_samanToUnicodeMap[SamanCodePage.FarsiDigit6] = UnicodeLetter.ArabicDigit6;
			_samanToUnicodeMap[SamanCodePage.FarsiDigit7] = UnicodeLetter.ArabicDigit7;
			_samanToUnicodeMap[SamanCodePage.FarsiDigit8] = UnicodeLetter.ArabicDigit8;
			_samanToUnicodeMap[SamanCodePage.FarsiDigit9] = UnicodeLetter.ArabicDigit9;
			// Unlike the other Initial entries, Hamzeh.Initial decodes to HamzehYeh, a different
			// char from its Isolated form.
			_samanToUnicodeMap[SamanCodePage.Hamzeh.Initial] = UnicodeLetter.HamzehYeh;
			_samanToUnicodeMap[SamanCodePage.Hamzeh.Isolated] = UnicodeLetter.Hamzeh;
			_samanToUnicodeMap[SamanCodePage.OldHamzeh] = UnicodeLetter.Hamzeh;
			// Each letter's shape bytes (Initial, Medial, Final, Isolated, Old) map to one shared
			// char, so the map is many-to-one and a decoded char no longer shows which form its
			// byte had.
			_samanToUnicodeMap[SamanCodePage.OldAlefWithCap] = UnicodeLetter.AlefWithCap;
			_samanToUnicodeMap[SamanCodePage.AlefWithCap.Isolated] = UnicodeLetter.AlefWithCap;
			// La has no entry: SamanToUnicode splits each La into Alef.Final and Laam.Initial
			// before decoding, and both of those bytes are mapped here.
			_samanToUnicodeMap[SamanCodePage.OldAlef] = UnicodeLetter.Alef;
			_samanToUnicodeMap[SamanCodePage.Alef.Final] = UnicodeLetter.Alef;
			_samanToUnicodeMap[SamanCodePage.Alef.Isolated] = UnicodeLetter.Alef;
			_samanToUnicodeMap[SamanCodePage.Beh.Initial] = UnicodeLetter.Beh;
			_samanToUnicodeMap[SamanCodePage.Beh.Isolated] = UnicodeLetter.Beh;
			_samanToUnicodeMap[SamanCodePage.Peh.Initial] = UnicodeLetter.Peh;
			_samanToUnicodeMap[SamanCodePage.Peh.Isolated] = UnicodeLetter.Peh;
			_samanToUnicodeMap[SamanCodePage.Teh.Initial] = UnicodeLetter.Teh;
			_samanToUnicodeMap[SamanCodePage.Teh.Isolated] = UnicodeLetter.Teh;
			_samanToUnicodeMap[SamanCodePage.Theh.Initial] = UnicodeLetter.Theh;
			_samanToUnicodeMap[SamanCodePage.Theh.Isolated] = UnicodeLetter.Theh;
			_samanToUnicodeMap[SamanCodePage.Jeem.Initial] = UnicodeLetter.Jeem;
			_samanToUnicodeMap[SamanCodePage.Jeem.Isolated] = UnicodeLetter.Jeem;
			_samanToUnicodeMap[SamanCodePage.Cheh.Initial] = UnicodeLetter.Cheh;
			_samanToUnicodeMap[SamanCodePage.Cheh.Isolated] = UnicodeLetter.Cheh;
			_samanToUnicodeMap[SamanCodePage.Hah.Initial] = UnicodeLetter.Hah;
			_samanToUnicodeMap[SamanCodePage.Hah.Isolated] = UnicodeLetter.Hah;
			_samanToUnicodeMap[SamanCodePage.OldHah] = UnicodeLetter.Hah;
			_samanToUnicodeMap[SamanCodePage.Kheh.Initial] = UnicodeLetter.Kheh;
			_samanToUnicodeMap[SamanCodePage.Kheh.Isolated] = UnicodeLetter.Kheh;
			_samanToUnicodeMap[SamanCodePage.OldKheh] = UnicodeLetter.Kheh;
			// Daal, Zaal, Reh, Zeh, Jeh and Vaav have only Isolated entries, so any other byte
			// above 127 for these letters decodes to '?'.
			_samanToUnicodeMap[SamanCodePage.Daal.Isolated] = UnicodeLetter.Daal;
			_samanToUnicodeMap[SamanCodePage.Zaal.Isolated] = UnicodeLetter.Zaal;
			_samanToUnicodeMap[SamanCodePage.Reh.Isolated] = UnicodeLetter.Reh;
			_samanToUnicodeMap[SamanCodePage.Zeh.Isolated] = UnicodeLetter.Zeh;
			_samanToUnicodeMap[SamanCodePage.Jeh.Isolated] = UnicodeLetter.Jeh;
			_samanToUnicodeMap[SamanCodePage.Seen.Initial] = UnicodeLetter.Seen;
			_samanToUnicodeMap[SamanCodePage.Seen.Isolated] = UnicodeLetter.Seen;
			_samanToUnicodeMap[SamanCodePage.Sheen.Initial] = UnicodeLetter.Sheen;
			_samanToUnicodeMap[SamanCodePage.Sheen.Isolated] = UnicodeLetter.Sheen;
			_samanToUnicodeMap[SamanCodePage.Saad.Initial] = UnicodeLetter.Saad;
			_samanToUnicodeMap[SamanCodePage.Saad.Isolated] = UnicodeLetter.Saad;
			_samanToUnicodeMap[SamanCodePage.Zaad.Initial] = UnicodeLetter.Zaad;
			_samanToUnicodeMap[SamanCodePage.Zaad.Isolated] = UnicodeLetter.Zaad;
			_samanToUnicodeMap[SamanCodePage.Tah.Isolated] = UnicodeLetter.Taah;
			_samanToUnicodeMap[SamanCodePage.OldZaah] = UnicodeLetter.Zaah;
			_samanToUnicodeMap[SamanCodePage.Zah.Isolated] = UnicodeLetter.Zaah;
			// Ein, Ghein and Heh are the only letters with Medial entries. Ein and Ghein map all
			// four forms, while Heh has no Final entry.
			_samanToUnicodeMap[SamanCodePage.Ein.Initial] = UnicodeLetter.Ein;
			_samanToUnicodeMap[SamanCodePage.Ein.Medial] = UnicodeLetter.Ein;
			_samanToUnicodeMap[SamanCodePage.Ein.Final] = UnicodeLetter.Ein;
			_samanToUnicodeMap[SamanCodePage.Ein.Isolated] = UnicodeLetter.Ein;
			_samanToUnicodeMap[SamanCodePage.Ghein.Initial] = UnicodeLetter.Ghein;
			_samanToUnicodeMap[SamanCodePage.Ghein.Medial] = UnicodeLetter.Ghein;
			_samanToUnicodeMap[SamanCodePage.Ghein.Final] = UnicodeLetter.Ghein;
			_samanToUnicodeMap[SamanCodePage.Ghein.Isolated] = UnicodeLetter.Ghein;
			_samanToUnicodeMap[SamanCodePage.Feh.Initial] = UnicodeLetter.Feh;
			_samanToUnicodeMap[SamanCodePage.Feh.Isolated] = UnicodeLetter.Feh;
			_samanToUnicodeMap[SamanCodePage.Ghaaf.Initial] = UnicodeLetter.Ghaaf;
			_samanToUnicodeMap[SamanCodePage.Ghaaf.Isolated] = UnicodeLetter.Ghaaf;
			_samanToUnicodeMap[SamanCodePage.Kaaf.Initial] = UnicodeLetter.Kaaf;
			_samanToUnicodeMap[SamanCodePage.Kaaf.Isolated] = UnicodeLetter.Kaaf;
			_samanToUnicodeMap[SamanCodePage.Gaaf.Initial] = UnicodeLetter.Gaaf;
			_samanToUnicodeMap[SamanCodePage.Gaaf.Isolated] = UnicodeLetter.Gaaf;
			_samanToUnicodeMap[SamanCodePage.Laam.Initial] = UnicodeLetter.Laam;
			_samanToUnicodeMap[SamanCodePage.Laam.Isolated] = UnicodeLetter.Laam;
			_samanToUnicodeMap[SamanCodePage.Meem.Initial] = UnicodeLetter.Meem;
			_samanToUnicodeMap[SamanCodePage.Meem.Isolated] = UnicodeLetter.Meem;
			_samanToUnicodeMap[SamanCodePage.Noon.Initial] = UnicodeLetter.Noon;
			_samanToUnicodeMap[SamanCodePage.Noon.Isolated] = UnicodeLetter.Noon;
			_samanToUnicodeMap[SamanCodePage.Vaav.Isolated] = UnicodeLetter.Vaav;
			_samanToUnicodeMap[SamanCodePage.Heh.Initial] = UnicodeLetter.Heh;
			_samanToUnicodeMap[SamanCodePage.Heh.Medial] = UnicodeLetter.Heh;
			_samanToUnicodeMap[SamanCodePage.Heh.Isolated] = UnicodeLetter.Heh;
			// Yeh and OldYeh decode to the Arabic Yeh char, not to FarsiYeh; Kaaf likewise decodes
			// to Kaaf, not to FarsiKaaf.
			_samanToUnicodeMap[SamanCodePage.Yeh.Initial] = UnicodeLetter.Yeh;
			_samanToUnicodeMap[SamanCodePage.Yeh.Final] = UnicodeLetter.Yeh;
			_samanToUnicodeMap[SamanCodePage.Yeh.Isolated] = UnicodeLetter.Yeh;
			_samanToUnicodeMap[SamanCodePage.OldYeh] = UnicodeLetter.Yeh;
			// Additions
			_samanToUnicodeMap[SamanCodePage.FarsiComma] = UnicodeLetter.FarsiComma;
			// FarsiDash decodes to the same char as ArabicTatweel, so a later
			// ArabicDecoration.RemoveAll pass deletes it.
			_samanToUnicodeMap[SamanCodePage.FarsiDash] = UnicodeLetter.FarsiDash;
			_samanToUnicodeMap[SamanCodePage.FarsiQuestionMark] = UnicodeLetter.FarsiQuestionMark;
			_samanToUnicodeMap[SamanCodePage.FarsiThousandSeparator] = UnicodeLetter.FarsiThousandSeparator;
		}
	}
}
