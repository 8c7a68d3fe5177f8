/*
 * Round-trips one phrase through the static SqlString entry points of SqlSamanConverter in the way
 * a SQL Server caller would use them. The Unicode, Saman, Tadbir1256 and Arabic forms convert into
 * one another and back to the Folded text. A SqlNullValueException is expected for null input to
 * SamanToUnicode and Tadbir1256ToSaman. The constants come from SamanConverterTests, so both test
 * classes compare against the same folded result.
 */
using System.Data.SqlTypes;
using Xunit;

namespace TELRANIX.Tests.CPConverter
{
    public class SqlSamanConverterTests
    {
        const string Phrase = SamanConverterTests.Phrase;
        const string Folded = SamanConverterTests.Folded;
        const string Arabic = "\u0633\u0644\u0627\u0645 \u064A\u0643";

        [Fact]
        public void RunsAsSqlServerCallsIt()
        {
            SqlString saman = SqlSamanConverter.UnicodeToSaman(new SqlString(Phrase));
            Assert.Equal(Folded, SqlSamanConverter.SamanToUnicode(saman).Value);

            SqlString tadbir = SqlSamanConverter.UnicodeToTadbir1256(new SqlString(Phrase));
            Assert.Equal(Folded, SqlSamanConverter.Tadbir1256ToUnicode(tadbir).Value);
            // The direct Saman-to-Tadbir1256 routes must agree with going through Unicode, so each
            // is compared with the value built above.
            Assert.Equal(tadbir.Value, SqlSamanConverter.SamanToTadbir1256(saman).Value);
            Assert.Equal(saman.Value, SqlSamanConverter.Tadbir1256ToSaman(tadbir).Value);
            Assert.Equal(Folded, SqlSamanConverter.Tadbir1256ToArabic(tadbir).Value);
            Assert.Equal(tadbir.Value, SqlSamanConverter.ArabicToTadbir1256(new SqlString(Phrase)).Value);

            // A varchar column: Saman bytes under the Latin code page, Arabic under 1256.
            SqlString samanColumn = SqlSamanConverter.ArabicToSaman(new SqlString(Arabic, 1025));
            Assert.Equal(Arabic, SqlSamanConverter.SamanToArabic(new SqlString(samanColumn.Value, 1033)).Value);
        }

        [Fact]
        public void FailsOnSqlNull()
        {
            Assert.Throws<SqlNullValueException>(() => SqlSamanConverter.SamanToUnicode(SqlString.Null));
            Assert.Throws<SqlNullValueException>(() => SqlSamanConverter.Tadbir1256ToSaman(SqlString.Null));
        }
    }
}
