using TELRANIX.CPConverter;
using System;
using System.Data.SqlTypes;
using System.Linq;

/// <summary>
/// Defines a CLR assembly that wraps SamanConverter methods to be called
/// from T-SQL user defined functions (UDF).
/// </summary>
public class SqlSamanConverter
{
    /// <summary>
    /// Convert Saman text to Arabic text.
    /// </summary>
    /// <param name="samanText">Saman coded text.</param>
    /// <returns>Arabic coded text.</returns>
    [Microsoft.SqlServer.Server.SqlFunction(DataAccess = Microsoft.SqlServer.Server.DataAccessKind.None)]
    public static SqlString SamanToArabic(System.Data.SqlTypes.SqlString samanText)
    {
        // A new converter is built on every call, so each call reads settings and builds its maps
        // again; nothing is shared between concurrent queries.
        SamanConverter converter = new SamanConverter();

        // GetNonUnicodeBytes encodes the input with its own LCID and collation, so the bytes
        // handed to the converter depend on how the column or literal was typed.
        byte[] rawArabicText = converter.SamanToArabic(samanText.GetNonUnicodeBytes());
        // The result bytes are wrapped with LCID 1025 so SQL Server decodes them through the
        // Arabic code page rather than the server default.
        SqlString arabic = new SqlString(1025 /* Arabic decoding CodePage */, SqlCompareOptions.None, rawArabicText, false);
        return arabic;
    }

    /// <summary>
    /// Convert Arabic text to Saman text.
    /// </summary>
    /// <param name="arabicText">Arabic coded text.</param>
    /// <returns>Saman coded text.</returns>
    [Microsoft.SqlServer.Server.SqlFunction(DataAccess = Microsoft.SqlServer.Server.DataAccessKind.None)]
    public static SqlString ArabicToSaman(System.Data.SqlTypes.SqlString arabicText)
    {
        SamanConverter converter = new SamanConverter();
        byte[] rawSamanText = converter.ArabicToSaman(arabicText.GetNonUnicodeBytes());
        // LCID 1033 makes SQL Server read the bytes through the Latin code page, which keeps each
        // Saman byte as one character without remapping it.
        SqlString saman = new SqlString(1033 /* Saman decoding CodePage */, SqlCompareOptions.None, rawSamanText, false);
        return saman;
    }

    /// <summary>
    /// Convert Saman text to Tadbir (varchar) text.
    /// </summary>
    /// <param name="samanText">Saman coded text.</param>
    /// <returns>Tadbir coded text.</returns>
    [Microsoft.SqlServer.Server.SqlFunction(DataAccess = Microsoft.SqlServer.Server.DataAccessKind.None)]
    public static SqlString SamanToTadbir1256(System.Data.SqlTypes.SqlString samanText)
    {
        SamanConverter converter = new SamanConverter();
        // The flag selects the source mapping: false reads the value as Saman, true as Tadbir1256;
        // the text goes through Unicode in between.
        string unicodeText = converter.FromDbUnicode(samanText.Value, false);
        // The same flag on the way out picks the target, so this pair turns Saman into Tadbir1256.
        string tadbirText = converter.ToDbUnicode(unicodeText, true);
        SqlString tadbir = new SqlString(tadbirText);
        return tadbir;
    }

    /// <summary>
    /// Convert Tadbir (varchar) text to Saman text.
    /// </summary>
    /// <param name="tadbir1256Text">Tadbir coded text.</param>
    /// <returns>Saman coded text.</returns>
    [Microsoft.SqlServer.Server.SqlFunction(DataAccess = Microsoft.SqlServer.Server.DataAccessKind.None)]
    public static SqlString Tadbir1256ToSaman(System.Data.SqlTypes.SqlString tadbir1256Text)
    {
        SamanConverter converter = new SamanConverter();
        // Reading .Value of a SQL NULL throws SqlNullValueException, so a NULL argument fails the
        // query instead of returning NULL.
        string unicodeText = converter.FromDbUnicode(tadbir1256Text.Value, true);
        string samanText = converter.ToDbUnicode(unicodeText, false);
        SqlString saman = new SqlString(samanText);
        return saman;
    }

    /// <summary>
    /// Convert Tadbir (varchar) text to Unicode text.
    /// </summary>
    /// <param name="tadbir1256Text">Tadbir coded text.</param>
    /// <returns>Unicode coded text.</returns>
    [Microsoft.SqlServer.Server.SqlFunction(DataAccess = Microsoft.SqlServer.Server.DataAccessKind.None)]
    public static SqlString Tadbir1256ToUnicode(System.Data.SqlTypes.SqlString tadbir1256Text)
    {
        SamanConverter converter = new SamanConverter();
        string unicodeText = converter.FromDbUnicode(tadbir1256Text.Value, true);
        SqlString unicode = new SqlString(unicodeText);
        return unicode;
    }

    /// <summary>
    /// Convert Unicode (varchar) text to Tadbir text.
    /// </summary>
    /// <param name="unicodeText">Unicode coded text.</param>
    /// <returns>Tadbir coded text.</returns>
    [Microsoft.SqlServer.Server.SqlFunction(DataAccess = Microsoft.SqlServer.Server.DataAccessKind.None)]
    public static SqlString UnicodeToTadbir1256(System.Data.SqlTypes.SqlString unicodeText)
    {
        SamanConverter converter = new SamanConverter();
        string tadbirText = converter.ToDbUnicode(unicodeText.Value, true);
        SqlString tadbir = new SqlString(tadbirText);
        return tadbir;
    }

    /// <summary>
    /// Convert Saman text to Unicode text.
    /// </summary>
    /// <param name="samanText">Saman coded text.</param>
    /// <returns>Unicode coded text.</returns>
    [Microsoft.SqlServer.Server.SqlFunction(DataAccess = Microsoft.SqlServer.Server.DataAccessKind.None)]
    public static SqlString SamanToUnicode(System.Data.SqlTypes.SqlString samanText)
    {
        SamanConverter converter = new SamanConverter();
        string unicodeText = converter.FromDbUnicode(samanText.Value, false);
        SqlString unicode = new SqlString(unicodeText);
        return unicode;
    }

    /// <summary>
    /// Convert Unicode text to Saman text.
    /// </summary>
    /// <param name="unicodeText">Unicode coded text.</param>
    /// <returns>Saman coded text.</returns>
    [Microsoft.SqlServer.Server.SqlFunction(DataAccess = Microsoft.SqlServer.Server.DataAccessKind.None)]
    public static SqlString UnicodeToSaman(System.Data.SqlTypes.SqlString unicodeText)
    {
        SamanConverter converter = new SamanConverter();
        string samanText = converter.ToDbUnicode(unicodeText.Value, false);
        SqlString saman = new SqlString(samanText);
        return saman;
    }

    /// <summary>
    /// Convert Tadbir text to Arabic text.
    /// </summary>
    /// <param name="tadbir1256Text">Tadbir coded text.</param>
    /// <returns>Arabic coded text.</returns>
    [Microsoft.SqlServer.Server.SqlFunction(DataAccess = Microsoft.SqlServer.Server.DataAccessKind.None)]
    public static SqlString Tadbir1256ToArabic(System.Data.SqlTypes.SqlString tadbir1256Text)
    {
        SamanConverter converter = new SamanConverter();
        string unicodeText = converter.FromDbUnicode(tadbir1256Text.Value, true);
        // The Unicode result is stored with LCID 1025, so characters outside the Arabic code page
        // are lost when SQL Server narrows it to varchar.
        SqlString arabic = new SqlString(unicodeText, 1025 /* Arabic decoding CodePage */);
        return arabic;
    }

    /// <summary>
    /// Convert Arabic text to Tadbir text.
    /// </summary>
    /// <param name="arabicText">Arabic coded text.</param>
    /// <returns>Tadbir coded text.</returns>
    [Microsoft.SqlServer.Server.SqlFunction(DataAccess = Microsoft.SqlServer.Server.DataAccessKind.None)]
    public static SqlString ArabicToTadbir1256(System.Data.SqlTypes.SqlString arabicText)
    {
        SamanConverter converter = new SamanConverter();
        // The Arabic input is passed straight to ToDbUnicode as already decoded text; no
        // Arabic-specific byte step is applied first.
        string tadbirText = converter.ToDbUnicode(arabicText.Value, true);
        SqlString tadbir = new SqlString(tadbirText);
        return tadbir;
    }
}
