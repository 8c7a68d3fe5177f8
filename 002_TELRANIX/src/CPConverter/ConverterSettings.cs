/*
 * Exposes two read-only string keys, FallbackChar and IllegalCharPolicy, each set to its own field
 * name.
 */
namespace TELRANIX.CPConverter
{
	public static class ConverterSettings
	{
		public static readonly string FallbackChar;
		public static readonly string IllegalCharPolicy;

		static ConverterSettings()
		{
			FallbackChar = "FallbackChar";
			IllegalCharPolicy = "IllegalCharPolicy";
		}
	}
}
