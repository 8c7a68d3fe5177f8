/*
 * Holds Unicode code point constants for the Persian and Arabic letters, digits, punctuation and
 * diacritics used by the converter, and strips nine of those chars from strings. UnicodeLetter
 * supplies the target chars of SamanDecoder's byte map. ArabicDecoration builds its char list from
 * UnicodeLetter in its static constructor, and RemoveAll deletes every occurrence of each listed
 * char; SamanConverter applies it before text is turned into Saman or Tadbir1256 bytes.
 */
using System;

namespace TELRANIX.CPConverter.Internal
{
	/// <summary>
	/// Provides Unicode Table constants.
	/// </summary>
	/// <remarks>
	/// Cf. http://www.unicode.org/Public/6.3.0/ucd/UnicodeData-6.3.0d2.txt
	/// for the _official_ Unicode Standrad definitions.
	/// </remarks>
	public static class UnicodeLetter
	{
		public static readonly Char Hamzeh = (Char)0x0621;
		public static readonly Char HamzehYeh = (Char)0x0626;
		public static readonly Char AlefWithCap = (Char)0x0622;
		public static readonly Char Alef = (Char)0x0627;
		public static readonly Char Beh = (Char)0x0628;
		public static readonly Char Peh = (Char)0x067e;
		public static readonly Char Teh = (Char)0x062a;
		public static readonly Char Theh = (Char)0x062b;
		public static readonly Char Jeem = (Char)0x062c;
		public static readonly Char Cheh = (Char)0x0686;
		public static readonly Char Hah = (Char)0x062d;
		public static readonly Char Kheh = (Char)0x062e;
		public static readonly Char Daal = (Char)0x062f;
		public static readonly Char Zaal = (Char)0x0630;
		public static readonly Char Reh = (Char)0x0631;
		public static readonly Char Zeh = (Char)0x0632;
		public static readonly Char Jeh = (Char)0x0698;
		public static readonly Char Seen = (Char)0x0633;
		public static readonly Char Sheen = (Char)0x0634;
		public static readonly Char Saad = (Char)0x0635;
		public static readonly Char Zaad = (Char)0x0636;
		public static readonly Char Taah = (Char)0x0637;
		public static readonly Char Zaah = (Char)0x0638;
		public static readonly Char Ein = (Char)0x0639;
		public static readonly Char Ghein = (Char)0x063a;
		public static readonly Char Feh = (Char)0x0641;
		public static readonly Char Ghaaf = (Char)0x0642;
		/// <summary>
		/// The decoder map targets Kaaf and Yeh, not FarsiKaaf or FarsiYeh, so decoded text carries
		/// the Arabic forms of these letters.
		/// </summary>
		public static readonly Char Kaaf = (Char)0x0643;
		public static readonly Char FarsiKaaf = (Char)0x06a9;
		public static readonly Char Gaaf = (Char)0x06af;
		public static readonly Char Laam = (Char)0x0644;
		public static readonly Char Meem = (Char)0x0645;
		public static readonly Char Noon = (Char)0x0646;
		public static readonly Char Vaav = (Char)0x0648;
		public static readonly Char Heh = (Char)0x0647;
		public static readonly Char Yeh = (Char)0x064a;
		public static readonly Char AlefMaqsureh = (Char)0x0649;
		public static readonly Char FarsiYeh = (Char)0x06cc;
		/// <summary>
		/// ArabicDigit and FarsiDigit are separate ranges; SamanDecoder emits ArabicDigit chars for
		/// both of its digit byte sets.
		/// </summary>
		public static readonly Char ArabicDigit0 = (Char)0x0660;
		public static readonly Char ArabicDigit1 = (Char)0x0661;
		public static readonly Char ArabicDigit2 = (Char)0x0662;
		public static readonly Char ArabicDigit3 = (Char)0x0663;
		public static readonly Char ArabicDigit4 = (Char)0x0664;
		public static readonly Char ArabicDigit5 = (Char)0x0665;
		public static readonly Char ArabicDigit6 = (Char)0x0666;
		public static readonly Char ArabicDigit7 = (Char)0x0667;
		public static readonly Char ArabicDigit8 = (Char)0x0668;
		public static readonly Char ArabicDigit9 = (Char)0x0669;
		public static readonly Char FarsiDigit0 = (Char)0x06f0;
		public static readonly Char FarsiDigit1 = (Char)0x06f1;
		public static readonly Char FarsiDigit2 = (Char)0x06f2;
		public static readonly Char FarsiDigit3 = (Char)0x06f3;
		public static readonly Char FarsiDigit4 = (Char)0x06f4;
		public static readonly Char FarsiDigit5 = (Char)0x06f5;
		public static readonly Char FarsiDigit6 = (Char)0x06f6;
		public static readonly Char FarsiDigit7 = (Char)0x06f7;
		public static readonly Char FarsiDigit8 = (Char)0x06f8;
		public static readonly Char FarsiDigit9 = (Char)0x06f9;
		public static readonly Char SamanDigit0 = (Char)0x00b9;
		public static readonly Char SamanDigit1 = (Char)0x00b1;
		public static readonly Char SamanDigit2 = (Char)0x201a;
		public static readonly Char SamanDigit3 = (Char)0x0192;
		public static readonly Char SamanDigit4 = (Char)0x201e;
		public static readonly Char SamanDigit5 = (Char)0x2026;
		public static readonly Char SamanDigit6 = (Char)0x2020;
		public static readonly Char SamanDigit7 = (Char)0x2021;
		public static readonly Char SamanDigit8 = (Char)0x02C6;
		public static readonly Char SamanDigit9 = (Char)0x2030;
		public static readonly Char FarsiComma = (Char)0x060C;
		/// <summary>
		/// Same value as ArabicTatweel, so RemoveAll deletes FarsiDash too, whichever name produced
		/// the char.
		/// </summary>
		public static readonly Char FarsiDash = (Char)0x0640;
		public static readonly Char FarsiQuestionMark = (Char)0x061f;
		public static readonly Char FarsiThousandSeparator = (Char)0x066c;
		public static readonly Char ArabicTatweel = (Char)0x0640;
		public static readonly Char ArabicFathatan = (Char)0x064b;
		public static readonly Char ArabicDammatan = (Char)0x064c;
		public static readonly Char ArabicKasratan = (Char)0x064d;
		public static readonly Char ArabicFatha = (Char)0x064e;
		public static readonly Char ArabicDamma = (Char)0x064f;
		public static readonly Char ArabicKasra = (Char)0x0650;
		public static readonly Char ArabicShadda = (Char)0x0651;
		public static readonly Char ArabicSukun = (Char)0x0652;
	}

	/// <summary>
	/// Provides utility methods to remove decorations from Persian text.
	/// </summary>
	/// <remarks>
	/// Mainly used to remove <a href="http://en.wikipedia.org/wiki/Arabic_diacritics">
	/// Tashkeel</a> (Decorations).
	/// </remarks>
	public static class ArabicDecoration
	{
		/// <summary>
		/// Filled once by the static constructor before any RemoveAll call, shared by all callers
		/// and only read afterwards.
		/// </summary>
		private static char[] _decorationChars;

		static ArabicDecoration()
		{
			InitDecorationChars();
		}

		/// <summary>
		/// Null input throws NullReferenceException at the first IndexOf, and empty input comes
		/// back empty. Each listed char is removed on its own, so the order of the list does not
		/// change the result. Example: Beh, Fatha, Alef becomes Beh, Alef.
		/// </summary>
		public static string RemoveAll(string decorated)
		{
			string cleaned = decorated;

			foreach (char Deco in _decorationChars)
			{
				// The IndexOf check skips Replace, and the new string it builds, when the char is
				// absent.
				if (cleaned.IndexOf(Deco) != -1)
				{
					// Replace(char, char) cannot delete, so the char is wrapped in a one-char
					// string for Replace(string, string) with an empty replacement.
					string strDeco = new string(Deco, 1);
					cleaned = cleaned.Replace(strDeco, "");
				}
			}

			return cleaned;
		}

		private static void InitDecorationChars()
		{
			// The explicit size must equal the number of initializer items or the code does not
			// compile, so adding a diacritic means changing both.
			_decorationChars = new char[9]
			{
				UnicodeLetter.ArabicTatweel,
				UnicodeLetter.ArabicFathatan,
				UnicodeLetter.ArabicDammatan,
				UnicodeLetter.ArabicKasratan,
				UnicodeLetter.ArabicFatha,
				UnicodeLetter.ArabicDamma,
				UnicodeLetter.ArabicKasra,
				UnicodeLetter.ArabicShadda,
				UnicodeLetter.ArabicSukun
			};
		}
	}
}
