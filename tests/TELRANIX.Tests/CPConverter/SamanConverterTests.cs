using System;
using System.IO;
using System.Text;
using TELRANIX.CPConverter;
using TELRANIX.CPConverter.Internal;
using Xunit;

namespace TELRANIX.Tests.CPConverter
{
    public class SamanConverterTests
    {
        // "Salaam Ali 12 yek": La in the first word, a Latin word, Farsi digits, Farsi Yeh and Keh.
        internal const string Phrase = "\u0633\u0644\u0627\u0645 Ali \u06F1\u06F2 \u06CC\u06A9";
        // What comes back: Farsi Yeh and Keh as the Arabic letters, the digits as Arabic-Indic ones.
        internal const string Folded = "\u0633\u0644\u0627\u0645 Ali \u0661\u0662 \u064A\u0643";

        // Visual order, shaped: "yek", the Latin run in reading order, then "salaam" with its La.
        static readonly byte[] Saman =
        {
            SamanCodePage.Kaaf.Final, SamanCodePage.Yeh.Initial, 0x20,
            (byte)'A', (byte)'l', (byte)'i', 0x20, SamanCodePage.FarsiDigit1, SamanCodePage.FarsiDigit2, 0x20,
            SamanCodePage.Meem.Final, SamanCodePage.La, SamanCodePage.Seen.Initial
        };

        // Logical order, one code a letter, La as Laam, Alef, Tadbir's Yeh and Keh.
        static readonly byte[] Tadbir =
        {
            ArabicLetter.Seen, ArabicLetter.Laam, ArabicLetter.Alef, ArabicLetter.Meem, 0x20,
            (byte)'A', (byte)'l', (byte)'i', 0x20, ArabicLetter.ArabicDigit1, ArabicLetter.ArabicDigit2, 0x20,
            ArabicLetter.FarsiYeh, ArabicLetter.KaafAlt
        };

        // "Kol 1,250" with the Farsi thousand separator, which keeps the number one run: Saman
        // stores its digits in reading order, after the number, "kol".
        const string Amount = "\u06A9\u0644 \u06F1\u066C\u06F2\u06F5\u06F0";
        static readonly byte[] SamanAmount =
        {
            SamanCodePage.FarsiDigit1, SamanCodePage.FarsiThousandSeparator, SamanCodePage.FarsiDigit2,
            SamanCodePage.FarsiDigit5, SamanCodePage.FarsiDigit0, 0x20, SamanCodePage.Laam.Final, SamanCodePage.Kaaf.Initial
        };

        readonly ISamanConverter converter = new SamanConverter();

        [Fact]
        public void ConvertsUnicodeToVisualShapedSamanAndBack()
        {
            Assert.Equal(Saman, converter.UnicodeToSaman(Phrase));
            Assert.Equal(Folded, converter.SamanToUnicode(Saman));
            Assert.Equal(SamanAmount, converter.UnicodeToSaman(Amount));
            Assert.Equal("\u0643\u0644 \u0661\u066C\u0662\u0665\u0660", converter.SamanToUnicode(SamanAmount));
            // A one-letter word is isolated, not initial.
            Assert.Equal(new[] { SamanCodePage.Ein.Isolated }, converter.UnicodeToSaman("\u0639"));

            // Text longer than the 256 that the reorder buffer holds at least.
            string text = string.Concat(System.Linq.Enumerable.Repeat(Phrase + " ", 40));
            string folded = string.Concat(System.Linq.Enumerable.Repeat(Folded + " ", 40));
            Assert.Equal(folded, converter.SamanToUnicode(converter.UnicodeToSaman(text)));
        }

        [Fact]
        public void ConvertsBetweenSamanAndTadbir1256()
        {
            Assert.Equal(Tadbir, converter.SamanToTadbir1256(Saman));
            Assert.Equal(Saman, converter.Tadbir1256ToSaman(Tadbir));
            Assert.Equal(new[] { SamanCodePage.Ein.Isolated }, converter.Tadbir1256ToSaman(new[] { ArabicLetter.Ein }));
            // The separator becomes the ASCII comma, inside the number.
            Assert.Equal(new byte[] { ArabicLetter.KaafAlt, ArabicLetter.Laam, 0x20, (byte)'1', (byte)',', (byte)'2', (byte)'5', (byte)'0' },
                converter.SamanToTadbir1256(SamanAmount));

            // Arabic Yeh and Kaaf read as the same letters as Tadbir's.
            byte[] arabicYehKaaf = (byte[])Tadbir.Clone();
            arabicYehKaaf[12] = ArabicLetter.Yeh;
            arabicYehKaaf[13] = ArabicLetter.Kaaf;
            Assert.Equal(Saman, converter.Tadbir1256ToSaman(arabicYehKaaf));

            SamanConverter samanConverter = (SamanConverter)converter;
            Assert.Equal(Tadbir, samanConverter.UnicodeToTadbir1256(Phrase));
            Assert.Equal(Folded, samanConverter.Tadbir1256ToUnicode(samanConverter.UnicodeToTadbir1256(Phrase)));
        }

        [Fact]
        public void ConvertsBetweenArabicAndUnicodeAndSaman()
        {
            // "Salaam yek" in Windows-1256, with the Arabic Yeh and Kaf that Saman decodes to.
            byte[] arabic = { 0xD3, 0xE1, 0xC7, 0xE3, 0x20, 0xED, 0xDF };
            string unicode = "\u0633\u0644\u0627\u0645 \u064A\u0643";
            Assert.Equal(unicode, converter.ArabicToUnicode(arabic));
            Assert.Equal(arabic, converter.UnicodeToArabic(unicode));

            byte[] saman = converter.ArabicToSaman(arabic);
            Assert.Equal(new[] { SamanCodePage.Kaaf.Final, SamanCodePage.Yeh.Initial, (byte)0x20,
                SamanCodePage.Meem.Final, SamanCodePage.La, SamanCodePage.Seen.Initial }, saman);
            Assert.Equal(arabic, converter.SamanToArabic(saman));
        }

        [Fact]
        public void ConvertsDatabaseStrings()
        {
            SamanConverter samanConverter = new SamanConverter();
            string tadbirText = samanConverter.ToDbUnicode(Phrase, true);
            Assert.Equal(Tadbir, Encoding.GetEncoding(1256).GetBytes(tadbirText));
            Assert.Equal(Folded, samanConverter.FromDbUnicode(tadbirText, true));

            string samanText = samanConverter.ToDbUnicode(Phrase, false);
            Assert.Equal(Saman, Encoding.GetEncoding(1252).GetBytes(samanText));
            Assert.Equal(Folded, samanConverter.FromDbUnicode(samanText, false));

            Assert.Equal("", samanConverter.ToDbUnicode("", true));
            Assert.Equal("", samanConverter.FromDbUnicode(null, false));
        }

        [Fact]
        public void KeepsUnmappedCharactersUnderTheShippedPolicy()
        {
            // The Farsi question mark has a Saman byte but no shapes; the en dash has no Saman byte
            // and keeps its low byte.
            Assert.Equal(new[] { SamanCodePage.FarsiQuestionMark, (byte)0x13 },
                converter.UnicodeToSaman("\u2013\u061F"));
            // Line breaks come back as they went.
            Assert.Equal("Ali\r\nReza", converter.SamanToUnicode(converter.UnicodeToSaman("Ali\r\nReza")));

            // The settings are found beside the library from any working directory.
            string workingDirectory = Environment.CurrentDirectory;
            Environment.CurrentDirectory = Path.GetTempPath();
            try
            {
                Assert.Equal(new[] { (byte)0x13 }, converter.UnicodeToSaman("\u2013"));
            }
            finally
            {
                Environment.CurrentDirectory = workingDirectory;
            }
        }

        [Fact]
        public void WritesTheFallbackCharForUnmappedCharactersOnly()
        {
            string config = Path.Combine(Path.GetDirectoryName(typeof(SamanConverter).Assembly.Location), "TELRANIX.dll.config");
            string shipped = File.ReadAllText(config);
            File.WriteAllText(config, shipped.Replace("value=\"Ignore\"", "value=\"Fallback\""));
            try
            {
                // The en dash becomes '?', the line break and the tab stay.
                Assert.Equal(Encoding.ASCII.GetBytes("?Ali\r\n\tReza"), converter.UnicodeToSaman("Ali\r\n\tReza\u2013"));
            }
            finally
            {
                File.WriteAllText(config, shipped);
            }
        }
    }
}
