/*
 * Checks PersianDateUtility conversions between Gregorian dates and Persian date strings or date
 * parts, with the default slash separator and with a custom one. It also covers day and month
 * arithmetic and what the utility does with strings that are not dates.
 */
using System;
using TELRANIX.Common;
using Xunit;

namespace TELRANIX.Tests.Common
{
    public class PersianDateTests
    {
        [Fact]
        public void ConvertsBetweenGregorianAndPersian()
        {
            Assert.Equal("1400/01/01", PersianDateUtility.ToPersian(2021, 3, 21));
            Assert.Equal("1400-01-01", PersianDateUtility.ToPersian(new DateTime(2021, 3, 21), "-"));
            Assert.Equal(new[] { 1400, 1, 1, 10, 5, 30 },
                PersianDateUtility.ToPersianDatePart(new DateTime(2021, 3, 21, 10, 5, 30)));

            Assert.Equal(new DateTime(2021, 3, 21), PersianDateUtility.ToGregorian(1400, 1, 1));
            Assert.Equal(new DateTime(2022, 3, 20), PersianDateUtility.ToGregorian("1400/12/29"));
            Assert.Equal(new DateTime(2021, 3, 21), PersianDateUtility.ToGregorian("1400-01-01", "-"));
        }

        [Fact]
        public void AddsPersianDaysAndMonths()
        {
            DateTime nowruz = new DateTime(2021, 3, 21);
            // Farvardin has 31 days, so a month later is 31 days later.
            Assert.Equal(new DateTime(2021, 4, 21), PersianDateUtility.AddPersianMonth(nowruz, 1));
            // The fractional day count is cut to whole days, so adding 2.9 moves the date two
            // days, not three.
            Assert.Equal(new DateTime(2021, 3, 23), PersianDateUtility.AddPersianDay(nowruz, 2.9));
        }

        [Fact]
        public void RejectsAStringThatIsNoDate()
        {
            Assert.Throws<ArgumentException>(() => PersianDateUtility.ToPersian("no date"));
            Assert.Throws<ArgumentException>(() => PersianDateUtility.ToGregorian("no date"));
            // With false, the unparsable month gives null; with true, the same string throws
            // FormatException instead.
            Assert.Null(PersianDateUtility.ToGregorian("1400/xx/01", false));
            Assert.Throws<FormatException>(() => PersianDateUtility.ToGregorian("1400/xx/01", true));
        }
    }
}
