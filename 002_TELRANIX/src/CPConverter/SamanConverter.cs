using System;
using System.Text;
using System.Runtime.InteropServices;
using TELRANIX.CPConverter.Internal;

namespace TELRANIX.CPConverter
{
	/// <summary>
	/// Provides codepage conversion between Saman encoding and Unicode/Arabic.
	/// Uses shaping utilities to shape text in a ligature-free manner, which is suitable for internal
	/// representation in 6105 encoding as used by various Saman enabled software.
	/// </summary>
	[Guid("00BB1F0A-EE79-4246-A331-2D49B7E86C02"), ClassInterface(ClassInterfaceType.None)]
	public class SamanConverter : ISamanConverter
	{
		/// <summary>
		/// The same native reorderer is used in both directions: visual to logical in
		/// SamanToUnicode, and the other way in UnicodeToSaman. False means failure.
		/// </summary>
		[DllImport("SamanCPConverter.dll", EntryPoint = "ReorderString", CharSet = CharSet.Auto)]
		public static extern bool ReorderString(string logical, StringBuilder sbOutput);

		/// <summary>
		/// The output buffer is not allocated here; the caller must pass one already sized to the
		/// result.
		/// </summary>
		[DllImport("SamanCPConverter.dll", EntryPoint = "ToArabic")]
		public static extern void ToTadbir1256(byte[] saman, Int32 samanSize, byte[] arabic);

		[DllImport("SamanCPConverter.dll", EntryPoint = "ToSaman")]
		public static extern void ToSaman(byte[] arabic, Int32 arabicSize, byte[] saman);

		// Saman CP internal constants and tables
		private SamanShaping _shaping = new SamanShaping();

		/// <summary>
		/// Encoding instance for UTF8 char conversion.
		/// </summary>
		private Encoding _unicodeEncoding = Encoding.UTF8;
		/// <summary>
		/// Encoding instance for Arabic char conversion.
		/// </summary>
		private Encoding _arabicEncoding = Encoding.GetEncoding(1256);
		/// <summary>
		/// Encoding instance for Latin char conversion.
		/// </summary>
		private Encoding _latinEncoding = Encoding.GetEncoding(1252);
		private Encoding _samanEncoding = new SamanEncoding();

		#region Saman/Arabic/Unicode Transformations

		/// <summary>
		/// Transforms Saman encoded Persian characters to Arabic.
		/// </summary>
		/// <param name="saman">Input bytes in Saman format.</param>
		/// <returns>Bytes in Arabic format.</returns>
		public byte[] SamanToArabic(byte[] saman)
		{
			// Going through Unicode collapses Saman letter forms to base letters before encoding
			// to the Arabic codepage.
			string unicode = SamanToUnicode(saman);
			byte[] result = UnicodeToArabic(unicode);

			return result;
		}

		/// <summary>
		/// Transforms Arabic encoded Persian characters to Saman.
		/// </summary>
		/// <param name="arabic">Input bytes in Arabic format.</param>
		/// <returns>Bytes in Saman format.</returns>
		public byte[] ArabicToSaman(byte[] arabic)
		{
			string unicode = ArabicToUnicode(arabic);
			// Diacritics and tatweel are stripped after decoding and before encoding to Saman.
			unicode = ArabicDecoration.RemoveAll(unicode);
			byte[] result = UnicodeToSaman(unicode);

			return result;
		}

		/// <summary>
		/// Transforms internal Saman characters to Tadbir1256 character space.
		/// This is due to the fact that Tadbir uses Saman Farsi Yeh and Keh
		/// characters in place of Arabic Yeh and Keh (compatible with CP1256)
		/// </summary>
		/// <param name="saman">Input bytes in Saman format.</param>
		/// <returns>Bytes in Persian with Tadbir1256 layout.</returns>
		public byte[] SamanToTadbir1256(byte[] saman)
		{
			// Each single La char creates 1 extra byte (Lam + Alef).
			int laCount = GetSamanLaCount(saman);
			// Native code writes into this buffer, so it must already hold the expanded length.
			// For example, 10 Saman bytes with 2 La bytes need 12. A null input throws in
			// GetSamanLaCount before the native call.
			byte[] result = new byte[saman.Length + laCount];

			ToTadbir1256(saman, saman.Length, result);

			return result;
		}

		/// <summary>
		/// Inverse of SamanToTadbir1256.
		/// </summary>
		public byte[] Tadbir1256ToSaman(byte[] tadbir1256)
		{
			int laCount = GetArabicLaCount(tadbir1256);
			// Each Laam+Alef pair shrinks to one La byte, so 12 bytes with 2 pairs give 10.
			byte[] result = new byte[tadbir1256.Length - laCount];

			ToSaman(tadbir1256, tadbir1256.Length, result);

			return result;
		}

		public string Tadbir1256ToUnicode(byte[] tadbir1256)
		{
			byte[] saman = Tadbir1256ToSaman(tadbir1256);

			// This will also do shaping/unshaping.
			return SamanToUnicode(saman);
		}

		public byte[] UnicodeToTadbir1256(string unicode)
		{
			// Remove decorations before conversion.
			string clean = ArabicDecoration.RemoveAll(unicode);

			// This will also do shaping/unshaping.
			byte[] saman = UnicodeToSaman(clean);
			return SamanToTadbir1256(saman);
		}

		public string ArabicToUnicode(byte[] arabic)
		{
			return Transform.ToText(arabic, _arabicEncoding, _unicodeEncoding);
		}

		public byte[] UnicodeToArabic(string unicode)
		{
			return Transform.ToBytes(unicode, _unicodeEncoding, _arabicEncoding);
		}

		/// <summary>
		/// Transforms internal Saman characters to Unicode character space.
		/// This method first does an <em>unshaping</em> operation to compose
		/// ligature Lam+Alef into Saman ligature Lam-Alef.
		/// </summary>
		/// <param name="saman">Input bytes in Saman format.</param>
		/// <returns>Bytes in Unicode format with UTF8 encoding.</returns>
		public string SamanToUnicode(byte[] saman)
		{
			// Unshaping operations:
			// 1. Compose Lam+Alef into Lam-Alef
			byte[] unshaped = _shaping.PerformUnshaping(saman);

			// Transform Saman to Unicode codepage.
			string unicode = Transform.ToText(unshaped, _samanEncoding, _unicodeEncoding);

			// Reorder visual order to logical. The capacity counts UTF-8 bytes: under Mono the
			// native side gets a buffer of capacity + 1 bytes.
			StringBuilder finalString = new StringBuilder(Math.Max(256, _unicodeEncoding.GetByteCount(unicode) + 1));
			// On reorder failure the result is an empty string, never null.
			if (ReorderString(unicode, finalString))
			{
				return finalString.ToString();
			}

			return String.Empty;
		}

		/// <summary>
		/// Transforms Unicode chars to internal Saman character space.
		/// This method also performs a <em>shaping</em> operation to do ligature
		/// transformation from Lam+Alef to Lam-Alef to improve text proof-reading.
		/// </summary>
		/// <param name="unicode">Input text in Unicode UTF8.</param>
		/// <returns>Bytes in a Saman-Unicode instance.</returns>
		public byte[] UnicodeToSaman(string unicode)
		{
			// Pre-process input before UTF8 conversion.
			// By removing extra decorations their might happen some error.
			string clean = ArabicDecoration.RemoveAll(unicode);

			// Reorder logical to visual.
			StringBuilder sb = new StringBuilder(Math.Max(256, _unicodeEncoding.GetByteCount(clean) + 1));
			if (!ReorderString(clean, sb))
			{
				// Error... Return an empty array instead of null (for COM leavage).
				return new byte[0];
			}

			// Holds the reordered text that gets encoded to Saman.
			string logical = sb.ToString();

			// Convert to Saman encoding.
			byte[] saman = Transform.ToBytes(logical, _unicodeEncoding, _samanEncoding);

			// Shaping operations:
			// 1. Compose Lam+Alef into Lam-Alef
			saman = _shaping.PerformShaping(saman);

			return saman;
		}

		#endregion

		#region Database/Legacy Encoding Transformations

		/// <summary>
		/// Transforms a string stored in database in Tadbir1256 or Saman CP into
		/// a Unicode text. The caller must signify if the source automation engine
		/// uses Tadbir (Farsi) or another Saman (English) code page.
		/// </summary>
		/// <param name="dbUnicode">Input Unicode-Tadbir or Unicode-Saman chars.</param>
		/// <param name="farsi">Is the internal encoding for Tadbir1256?</param>
		/// <returns>Unicode formatted chars.</returns>
		public string FromDbUnicode(string dbUnicode, bool farsi)
		{
			// Null and empty input both return an empty string.
			if (String.IsNullOrEmpty(dbUnicode))
				return String.Empty;

			// Normalize encodings into byte arrays.
			// Farsi for Arabic encoding (Tadbir), English for Latin (Saman).
			Encoding legacy = ((farsi) ? _arabicEncoding : _latinEncoding);
			// Each char of the stored string stands for one legacy byte. Encoding with 1256 or
			// 1252 recovers those bytes, one per char, before the real conversion.
			byte[] bytes = legacy.GetBytes(dbUnicode.ToCharArray());

			// Perform bytes transformation.
			string unicode = ((farsi) ?
				Tadbir1256ToUnicode(bytes) : SamanToUnicode(bytes));

			return unicode;
		}

		/// <summary>
		/// Transforms a text formatted in Unicode to a string storable in database
		/// in either Tadbir or Saman Unicode encoding. The caller must signify
		/// which internal encoding is used by<em> destination </em>automation engine.
		/// </summary>
		/// <param name="unicode">Unicode formatted chars.</param>
		/// <param name="farsi">Is the internal encoding for Tadbir1256?</param>
		/// <returns>Output Unicode-Tadbir or Unicode-Saman chars.</returns>
		public string ToDbUnicode(string unicode, bool farsi)
		{
			if (String.IsNullOrEmpty(unicode))
				return String.Empty;

			// Normalize encodings into byte arrays.
			// Farsi for Arabic encoding (Tadbir), English for Latin (Saman).
			Encoding legacy = ((farsi) ? _arabicEncoding : _latinEncoding);

			// Perform bytes transformation.
			byte[] bytes = ((farsi) ?
				UnicodeToTadbir1256(unicode) : UnicodeToSaman(unicode));

			// This reverses FromDbUnicode. Each output byte becomes one char under 1256 or 1252,
			// so the bytes can be stored as text.
			string newunicode = new String(legacy.GetChars(bytes));

			return newunicode;
		}

		#endregion

		#region Private Helpers

		/// <summary>
		/// Each La byte counted here expands to Laam+Alef in Tadbir1256. Null input throws.
		/// </summary>
		private int GetSamanLaCount(byte[] saman)
		{
			int count = 0;
			for (Int32 i = 0; i < saman.Length; ++i)
				if (saman[i] == SamanCodePage.La)
					++count;

			return count;
		}

		private int GetArabicLaCount(byte[] arabic)
		{
			int count = 0;
			// The loop stops one before the end so that arabic[i + 1] stays in range. An empty or
			// one-byte array gives 0.
			for (Int32 i = 0; i < arabic.Length - 1; ++i)
			{
				if (arabic[i] == ArabicLetter.Laam &&
					arabic[i + 1] == ArabicLetter.Alef)
					++count;
			}

			return count;
		}

		#endregion
	}
}
