/*
 * SamanCPConverter: the native part of SamanConverter (TELRANIX.CPConverter).
 *
 * ReorderString turns logical text into the visual order that Saman bytes are stored in, and back:
 * right-to-left text is reversed while each run of left-to-right characters keeps its reading order,
 * so the function is its own inverse.
 * ToArabic turns visual, shaped Saman bytes into logical Tadbir1256 bytes, and ToSaman does the
 * reverse. The byte values are those of SamanCodePage and ArabicLetter, and the shaping follows
 * SamanShaping.
 */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

#if defined(_WIN32)
#define EXPORT __declspec(dllexport)
#else
#define EXPORT __attribute__((visibility("default")))
#endif

/* Direction of a character: 1 left-to-right, -1 right-to-left, 0 neutral. */
typedef int (*direction_of)(uint32_t ch);

/* A letter's Saman shapes (initial, medial, final, isolated) and its Tadbir1256 code. */
typedef struct
{
    uint8_t initial, medial, final, isolated, tadbir;
} saman_letter;

static const saman_letter letters[] = {
    {0x8E, 0x8E, 0x8F, 0x8F, 0xC1}, /* Hamzeh */
    {0xB3, 0x91, 0x91, 0xB3, 0xC7}, /* Alef */
    {0xB2, 0xB2, 0xB2, 0xB2, 0xC2}, /* AlefWithCap */
    {0x93, 0x93, 0x92, 0x92, 0xC8}, /* Beh */
    {0x95, 0x95, 0x94, 0x94, 0x81}, /* Peh */
    {0x97, 0x97, 0x96, 0x96, 0xCA}, /* Teh */
    {0x99, 0x99, 0x98, 0x98, 0xCB}, /* Theh */
    {0x9B, 0x9B, 0x9A, 0x9A, 0xCC}, /* Jeem */
    {0x9D, 0x9D, 0x9C, 0x9C, 0x8D}, /* Cheh */
    {0x9F, 0x9F, 0x9E, 0x9E, 0xCD}, /* Hah */
    {0xA1, 0xA1, 0xA0, 0xA0, 0xCE}, /* Kheh */
    {0xA2, 0xA2, 0xA2, 0xA2, 0xCF}, /* Daal */
    {0xA3, 0xA3, 0xA3, 0xA3, 0xD0}, /* Zaal */
    {0xA4, 0xA4, 0xA4, 0xA4, 0xD1}, /* Reh */
    {0xA5, 0xA5, 0xA5, 0xA5, 0xD2}, /* Zeh */
    {0xA6, 0xA6, 0xA6, 0xA6, 0x8E}, /* Jeh */
    {0xA8, 0xA8, 0xA7, 0xA7, 0xD3}, /* Seen */
    {0xAA, 0xAA, 0xA9, 0xA9, 0xD4}, /* Sheen */
    {0xAC, 0xAC, 0xAB, 0xAB, 0xD5}, /* Saad */
    {0xAE, 0xAE, 0xAD, 0xAD, 0xD6}, /* Zaad */
    {0xAF, 0xAF, 0xAF, 0xAF, 0xD8}, /* Tah */
    {0xE0, 0xE0, 0xE0, 0xE0, 0xD9}, /* Zah */
    {0xE4, 0xE3, 0xE2, 0xE1, 0xDA}, /* Ein */
    {0xE8, 0xE7, 0xE6, 0xE5, 0xDB}, /* Ghein */
    {0xEA, 0xEA, 0xE9, 0xE9, 0xDD}, /* Feh */
    {0xEC, 0xEC, 0xEB, 0xEB, 0xDE}, /* Ghaaf */
    {0xEE, 0xEE, 0xED, 0xED, 0x98}, /* Kaaf, Tadbir's Keh */
    {0xF0, 0xF0, 0xEF, 0xEF, 0x90}, /* Gaaf */
    {0xF3, 0xF3, 0xF1, 0xF1, 0xE1}, /* Laam */
    {0xF5, 0xF5, 0xF4, 0xF4, 0xE3}, /* Meem */
    {0xF7, 0xF7, 0xF6, 0xF6, 0xE4}, /* Noon */
    {0xF8, 0xF8, 0xF8, 0xF8, 0xE6}, /* Vaav */
    {0xFB, 0xFA, 0xF9, 0xF9, 0xE5}, /* Heh */
    {0xFE, 0xFE, 0xFC, 0xFD, 0xEC}, /* Yeh, Tadbir's Farsi Yeh */
};
#define LETTER_COUNT (sizeof(letters) / sizeof(letters[0]))
#define ALEF (&letters[1])
#define KAAF (&letters[26])
#define LAAM (&letters[28])
#define YEH (&letters[LETTER_COUNT - 1])

static const uint8_t SAMAN_LA = 0xF2;
static const uint8_t TADBIR_LAAM = 0xE1;
static const uint8_t TADBIR_ALEF = 0xC7;
static const uint8_t TADBIR_ARABIC_YEH = 0xED;
static const uint8_t TADBIR_ARABIC_KAAF = 0xDF;

/* Saman digits 0 to 9, and the old forms of 0 and 1. */
static const uint8_t saman_digits[10] = {0xB9, 0xB1, 0x82, 0x83, 0x84, 0x85, 0x86, 0x87, 0x88, 0x89};
static const uint8_t OLD_DIGIT0 = 0x80, OLD_DIGIT1 = 0x81;

/* Other single-shape Saman bytes and their Tadbir1256 codes; the first three go both ways. */
static const uint8_t others[][2] = {
    {0x8A, 0xA1}, /* FarsiComma */
    {0xB7, 0xAD}, /* FarsiDash */
    {0x8C, 0xBF}, /* FarsiQuestionMark */
    {0xB8, 0x2C}, /* FarsiThousandSeparator: the ASCII comma stays a comma on the way back */
    {0xB4, 0xC1}, /* OldHamzeh */
    {0x8D, 0xC2}, /* OldAlefWithCap */
    {0x90, 0xC7}, /* OldAlef */
    {0xB6, 0xCD}, /* OldHah */
    {0xB5, 0xCE}, /* OldKheh */
    {0xB0, 0xD9}, /* OldZaah */
    {0xDF, 0xEC}, /* OldYeh */
};
#define OTHER_COUNT (sizeof(others) / sizeof(others[0]))
#define REVERSIBLE_OTHERS 3

static int is_ascii_alnum(uint32_t ch)
{
    return (ch >= '0' && ch <= '9') || (ch >= 'A' && ch <= 'Z') || (ch >= 'a' && ch <= 'z');
}

/*
 * Latin letters and digits (Arabic-Indic ones too) are LTR; the Arabic and Hebrew blocks RTL, but
 * for the Farsi thousand separator, which is neutral like the ASCII comma so a number stays one run.
 */
static int unicode_direction(uint32_t ch)
{
    if (ch == 0x066C)
        return 0;
    if (is_ascii_alnum(ch) || (ch >= 0x0660 && ch <= 0x0669) || (ch >= 0x06F0 && ch <= 0x06F9))
        return 1;
    if ((ch >= 0x0590 && ch <= 0x08FF) || (ch >= 0xFB1D && ch <= 0xFDFF) || (ch >= 0xFE70 && ch <= 0xFEFF))
        return -1;
    return 0;
}

static int is_saman_digit(uint8_t ch)
{
    int d;
    if (ch == OLD_DIGIT0 || ch == OLD_DIGIT1)
        return 1;
    for (d = 0; d < 10; ++d)
        if (saman_digits[d] == ch)
            return 1;
    return 0;
}

/*
 * Latin letters and digits and Saman digits are LTR; the other Saman bytes (0x80 up) RTL, but for
 * the Farsi thousand separator, which is neutral.
 */
static int saman_direction(uint32_t ch)
{
    if (is_ascii_alnum(ch) || is_saman_digit((uint8_t)ch))
        return 1;
    return ch >= 0x80 && ch != 0xB8 ? -1 : 0;
}

static void reverse(uint32_t *text, size_t from, size_t to)
{
    uint32_t tmp;
    while (from + 1 < to)
    {
        --to;
        tmp = text[from]; text[from] = text[to]; text[to] = tmp;
        ++from;
    }
}

/*
 * Reverses the sequence, then turns each run of LTR characters (from an LTR character to the last
 * one that follows with no RTL character between) back into reading order.
 */
static void reorder(uint32_t *text, size_t count, direction_of direction)
{
    size_t i = 0, j, end;

    reverse(text, 0, count);
    while (i < count)
    {
        if (direction(text[i]) != 1)
        {
            ++i;
            continue;
        }
        end = i + 1;
        for (j = i + 1; j < count && direction(text[j]) != -1; ++j)
            if (direction(text[j]) == 1)
                end = j + 1;
        reverse(text, i, end);
        i = end;
    }
}

/* Decodes UTF-8 into code points; returns the count, or -1 for a malformed sequence. */
static long utf8_decode(const unsigned char *in, size_t size, uint32_t *out)
{
    size_t i = 0, extra, k;
    long count = 0;
    uint32_t ch;

    while (i < size)
    {
        ch = in[i++];
        if (ch < 0x80) extra = 0;
        else if ((ch & 0xE0) == 0xC0) { extra = 1; ch &= 0x1F; }
        else if ((ch & 0xF0) == 0xE0) { extra = 2; ch &= 0x0F; }
        else if ((ch & 0xF8) == 0xF0) { extra = 3; ch &= 0x07; }
        else return -1;
        if (i + extra > size)
            return -1;
        for (k = 0; k < extra; ++k)
        {
            if ((in[i] & 0xC0) != 0x80)
                return -1;
            ch = (ch << 6) | (in[i++] & 0x3F);
        }
        out[count++] = ch;
    }
    return count;
}

static size_t utf8_encode(const uint32_t *text, size_t count, unsigned char *out)
{
    size_t i, n = 0;
    uint32_t ch;

    for (i = 0; i < count; ++i)
    {
        ch = text[i];
        if (ch < 0x80)
            out[n++] = (unsigned char)ch;
        else if (ch < 0x800)
        {
            out[n++] = (unsigned char)(0xC0 | (ch >> 6));
            out[n++] = (unsigned char)(0x80 | (ch & 0x3F));
        }
        else if (ch < 0x10000)
        {
            out[n++] = (unsigned char)(0xE0 | (ch >> 12));
            out[n++] = (unsigned char)(0x80 | ((ch >> 6) & 0x3F));
            out[n++] = (unsigned char)(0x80 | (ch & 0x3F));
        }
        else
        {
            out[n++] = (unsigned char)(0xF0 | (ch >> 18));
            out[n++] = (unsigned char)(0x80 | ((ch >> 12) & 0x3F));
            out[n++] = (unsigned char)(0x80 | ((ch >> 6) & 0x3F));
            out[n++] = (unsigned char)(0x80 | (ch & 0x3F));
        }
    }
    return n;
}

/*
 * Turns logical order into visual order and back; both strings are UTF-8 and the output has the
 * input's length in bytes. Returns 0 for a missing or malformed input.
 */
EXPORT int ReorderString(const char *logical, char *output)
{
    size_t size;
    long count;
    uint32_t *text;

    if (logical == NULL || output == NULL)
        return 0;
    size = strlen(logical);
    text = (uint32_t *)malloc((size + 1) * sizeof(uint32_t));
    if (text == NULL)
        return 0;
    count = utf8_decode((const unsigned char *)logical, size, text);
    if (count < 0)
    {
        free(text);
        return 0;
    }
    reorder(text, (size_t)count, unicode_direction);
    output[utf8_encode(text, (size_t)count, (unsigned char *)output)] = '\0';
    free(text);
    return 1;
}

/* The letter that a Saman shape byte belongs to, or NULL. */
static const saman_letter *letter_of(uint8_t ch)
{
    size_t i;
    for (i = 0; i < LETTER_COUNT; ++i)
        if (letters[i].initial == ch || letters[i].medial == ch ||
            letters[i].final == ch || letters[i].isolated == ch)
            return &letters[i];
    return NULL;
}

/* Saman byte to Tadbir1256; 0 for a byte with no code of its own. */
static uint8_t tadbir_of(uint8_t ch)
{
    const saman_letter *letter = letter_of(ch);
    size_t i;

    if (letter != NULL)
        return letter->tadbir;
    if (ch == OLD_DIGIT0) return '0';
    if (ch == OLD_DIGIT1) return '1';
    for (i = 0; i < 10; ++i)
        if (saman_digits[i] == ch)
            return (uint8_t)('0' + i);
    for (i = 0; i < OTHER_COUNT; ++i)
        if (others[i][0] == ch)
            return others[i][1];
    return 0;
}

/* Tadbir1256 byte to Saman, letters in their isolated shape; 0 for a byte with no code. */
static uint8_t saman_of(uint8_t ch)
{
    size_t i;

    if (ch == TADBIR_ARABIC_YEH) ch = YEH->tadbir;
    if (ch == TADBIR_ARABIC_KAAF) ch = KAAF->tadbir;
    for (i = 0; i < LETTER_COUNT; ++i)
        if (letters[i].tadbir == ch)
            return letters[i].isolated;
    if (ch >= '0' && ch <= '9')
        return saman_digits[ch - '0'];
    for (i = 0; i < REVERSIBLE_OTHERS; ++i)
        if (others[i][1] == ch)
            return others[i][0];
    return 0;
}

/* Saman → Tadbir1256: visual to logical order, one code a letter, La as Laam, Alef. */
EXPORT void ToArabic(const uint8_t *saman, int32_t size, uint8_t *tadbir)
{
    uint32_t *text;
    int32_t i;
    size_t n = 0;
    uint8_t code;

    if (saman == NULL || tadbir == NULL || size <= 0)
        return;
    text = (uint32_t *)malloc((size_t)size * sizeof(uint32_t));
    if (text == NULL)
        return;
    for (i = 0; i < size; ++i)
        text[i] = saman[i];
    reorder(text, (size_t)size, saman_direction);
    for (i = 0; i < size; ++i)
    {
        if (text[i] == SAMAN_LA)
        {
            tadbir[n++] = TADBIR_LAAM;
            tadbir[n++] = TADBIR_ALEF;
            continue;
        }
        code = tadbir_of((uint8_t)text[i]);
        tadbir[n++] = code != 0 ? code : (uint8_t)text[i];
    }
    free(text);
}

static int is_saman_letter(uint8_t ch)
{
    return (ch >= 0x8D && ch <= 0xB6 && ch != saman_digits[1]) || (ch >= 0xDF && ch <= 0xFE);
}

/* A shape of the byte's letter: 0 initial, 1 medial, 2 final, 3 isolated; other bytes keep their value. */
static uint8_t shape(uint8_t ch, int form)
{
    const saman_letter *letter = letter_of(ch);
    if (letter == NULL)
        return ch;
    return form == 0 ? letter->initial : form == 1 ? letter->medial :
           form == 2 ? letter->final : letter->isolated;
}

static int does_not_join(uint8_t ch)
{
    return ch == shape(ch, 2) || ch == shape(ch, 3);
}

/* SamanShaping.PerformShaping on visual bytes: each run of letters is shaped as one word. */
static void perform_shaping(uint8_t *bytes, size_t count)
{
    size_t cur = 0, pos, i;

    while (cur < count)
    {
        if (!is_saman_letter(bytes[cur]))
        {
            ++cur;
            continue;
        }
        for (pos = cur; pos + 1 < count && is_saman_letter(bytes[pos + 1]); ++pos)
            ;
        bytes[cur] = shape(bytes[cur], 2);
        for (i = cur + 1; i < pos; ++i)
            bytes[i] = shape(bytes[i], 1);
        bytes[pos] = shape(bytes[pos], 0);
        /* A one-letter run joins nothing on either side, so the letter is isolated. */
        if (pos == cur || does_not_join(bytes[cur + 1]))
            bytes[cur] = shape(bytes[cur], 3);
        for (i = cur + 1; i < pos; ++i)
            if (bytes[i] == ALEF->medial && does_not_join(bytes[i + 1]))
                bytes[i] = shape(bytes[i], 3);
        cur = pos + 1;
    }
}

/* Tadbir1256 → Saman: logical to visual order, shaped letters, Laam, Alef as La. */
EXPORT void ToSaman(const uint8_t *tadbir, int32_t size, uint8_t *saman)
{
    uint32_t *text;
    uint8_t *bytes, code;
    int32_t i;
    size_t n = 0, room = (size_t)size;

    if (tadbir == NULL || saman == NULL || size <= 0)
        return;
    text = (uint32_t *)malloc((size_t)size * sizeof(uint32_t));
    bytes = (uint8_t *)malloc((size_t)size);
    if (text == NULL || bytes == NULL)
    {
        free(text);
        free(bytes);
        return;
    }
    /* The caller sized the output by the Laam, Alef pairs, so no more bytes than that are written. */
    for (i = 0; i + 1 < size; ++i)
        if (tadbir[i] == TADBIR_LAAM && tadbir[i + 1] == TADBIR_ALEF)
            --room;
    for (i = 0; i < size; ++i)
    {
        code = saman_of(tadbir[i]);
        text[i] = code != 0 ? code : tadbir[i];
    }
    reorder(text, (size_t)size, saman_direction);
    for (i = 0; i < size; ++i)
        bytes[i] = (uint8_t)text[i];
    perform_shaping(bytes, (size_t)size);
    for (i = 0; i < size && n < room; ++i)
    {
        if (i + 1 < size && bytes[i] == ALEF->medial && bytes[i + 1] == LAAM->initial)
        {
            saman[n++] = SAMAN_LA;
            ++i;
        }
        else
            saman[n++] = bytes[i];
    }
    free(text);
    free(bytes);
}
