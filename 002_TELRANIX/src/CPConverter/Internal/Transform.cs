/*
 * Converts between strings and byte arrays across two encodings through Encoding.Convert. Null or
 * empty input gives an empty string or empty array before any encoding is used, and overloads
 * without a source or target encoding default to UTF-8.
 */
using System;
using System.Text;

namespace TELRANIX.CPConverter.Internal
{
	internal static class Transform
	{
		internal static string ToText(byte[] bytes, Encoding source)
		{
			return ToText(bytes, source, Encoding.UTF8);
		}

		internal static string ToText(byte[] bytes, Encoding source, Encoding target)
		{
			if (bytes == null || bytes.Length == 0)
				return "";

			// Text passes through the target's bytes, so chars the target cannot encode become its
			// replacement before decoding.
			string result = new string(target.GetChars(Encoding.Convert(source, target, bytes)));

			return result;
		}

		internal static byte[] ToBytes(byte[] inputBytes, Encoding source, Encoding target)
		{
			if (inputBytes == null || inputBytes.Length == 0)
				return new byte[0];

			byte[] result = Encoding.Convert(source, target, inputBytes);

			return result;
		}

		internal static byte[] ToBytes(string text, Encoding target)
		{
			return ToBytes(text, Encoding.UTF8, target);
		}

		internal static byte[] ToBytes(string text, Encoding source, Encoding target)
		{
			if ((text == null) || (text.Length == 0))
				return new byte[0];

			byte[] result = Encoding.Convert(source, target, source.GetBytes(text));

			return result;
		}
	}
}
