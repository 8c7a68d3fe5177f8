/*
 * Converts between Gregorian DateTime values and Persian calendar dates with PersianCalendar. The
 * ToPersian overloads end in the separator version, which formats year, month and day. The
 * ToGregorian overloads end in the separator version, which either accepts a parseable DateTime
 * string or splits year, month and day text and builds the Gregorian date.
 */
using System;
using System.Globalization;

namespace TELRANIX.Common
{
    public static class PersianDateUtility
    {
        /// <summary>
        /// The three numbers are Gregorian year, month and day; an invalid combination makes the
        /// DateTime constructor throw.
        /// </summary>
        public static string ToPersian(int year, int month, int day)
        {
            return ToPersian(new DateTime(year, month, day));
        }

        public static string ToPersian(string gregorian)
        {
            DateTime dt;
            if (DateTime.TryParse(gregorian, out dt))
                return ToPersian(dt);
            
            ExceptionHelper.ThrowNewArgumentException("Input string does not represent a supported date-time format.");
            return null;
        }

        public static string ToPersian(DateTime gregorian)
        {
            return ToPersian(gregorian, "/");
        }

        /// <summary>
        /// Index order is year, month, day, hour, minute, second, all in the Persian calendar.
        /// </summary>
        public static int[] ToPersianDatePart(DateTime gregorian)
        {
            int[] dateParts = new int[6];
            PersianCalendar persianCal = new PersianCalendar();
            dateParts[0] = persianCal.GetYear(gregorian);
            dateParts[1] = persianCal.GetMonth(gregorian);
            dateParts[2] = persianCal.GetDayOfMonth(gregorian);
            dateParts[3] = persianCal.GetHour(gregorian);
            dateParts[4] = persianCal.GetMinute(gregorian);
            dateParts[5] = persianCal.GetSecond(gregorian);
            return dateParts;
        }

        /// <summary>
        /// Returns date only, zero-padded: for example 2021-03-21 with "-" gives "1400-01-01".
        /// </summary>
        public static string ToPersian(DateTime gregorian, string separator)
        {
            PersianCalendar persianCal = new PersianCalendar();
            int year = persianCal.GetYear(gregorian);
            int month = persianCal.GetMonth(gregorian);
            int day = persianCal.GetDayOfMonth(gregorian);
            string dtString = string.Format("{1}{0}{2}{0}{3}", separator,
                year, month.ToString("D2"), day.ToString("D2"));
            return dtString;
        }
        
        /// <summary>
        /// The three numbers are Persian; for example 1400, 1, 1 becomes "1400/01/01" and then goes
        /// through the string overload.
        /// </summary>
        public static DateTime ToGregorian(int year, int month, int day)
        {
            string persian = string.Format("{0}/{1}/{2}", year, 
                month.ToString("D2"), day.ToString("D2"));
            return ToGregorian(persian, "/");
        }

        /// <summary>
        /// Any failure of the conversion is rethrown when throwsException is true and becomes null
        /// otherwise.
        /// </summary>
        public static DateTime? ToGregorian(string persian, bool throwsException)
        {
            try { return ToGregorian(persian); }
            catch (Exception ex)
            {
                if (throwsException) throw ex;
                return null;
            }
        }

        public static DateTime ToGregorian(string persian)
        {
            return ToGregorian(persian, "/");
        }

        public static DateTime ToGregorian(string persian, string separator)
        {
            DateTime dateTime;
            // A string that DateTime.TryParse accepts under the current culture is taken as a
            // DateTime whose year, month and day are then read as Persian values.
            if (DateTime.TryParse(persian, out dateTime)) return ToGregorian(dateTime);

            string[] parts = persian.Split(new string[] { separator }, StringSplitOptions.None);
            if (parts.Length == 3)
            {
                // Non-numeric parts make Convert.ToInt32 throw, and an out-of-range month or day
                // makes ToDateTime throw; the result has a time of midnight.
                int year = Convert.ToInt32(parts[0]);
                int month = Convert.ToInt32(parts[1]);
                int day = Convert.ToInt32(parts[2]);
                PersianCalendar persianCal = new PersianCalendar();
                DateTime gregorian = persianCal.ToDateTime(year, month, day, 0, 0, 0, 0);
                return gregorian;
            }

            ExceptionHelper.ThrowNewArgumentException("Input string does not represent a supported date-time format.");
            return DateTime.MinValue;
        }

        /// <summary>
        /// Each field of the argument, including the time, is treated as a Persian calendar field
        /// and converted to the matching Gregorian DateTime.
        /// </summary>
        public static DateTime ToGregorian(DateTime persian)
        {
            PersianCalendar persianCal = new PersianCalendar();
            DateTime gregorian = persianCal.
                ToDateTime(persian.Year, persian.Month, persian.Day, 
                    persian.Hour, persian.Minute, persian.Second, 
                    persian.Millisecond);
            return gregorian;
        }

        public static DateTime AddPersianDay(DateTime date, double day)
        {
            // The fractional part is dropped by the cast, so 1.9 adds one day.
            return new PersianCalendar().AddDays(date, (int) day);
        }

        public static DateTime AddPersianMonth(DateTime date, int month)
        {
            return new PersianCalendar().AddMonths(date, month);
        }


    }
}
