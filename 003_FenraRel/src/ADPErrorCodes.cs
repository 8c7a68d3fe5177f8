/*
 * Maps numeric codes returned by the ADP messaging service to text: one switch for request errors,
 * one for delivery status reports and one for per-message status queries. Each method returns
 * Persian text when the shared Persian flag is true and an upper-case English code name otherwise.
 * Any code a method does not list gives an empty string. MAX_VALUE is read by the send path in
 * ADPSmsUtil, which treats a returned id below it as one of these error codes rather than as a
 * message id.
 */
namespace FenraRel
{
    public static class ADPErrorCodes
    {
        /// <summary>
        /// Static and shared by every caller in the process, so setting it switches the language of
        /// all three methods at once; it is read on each call, not cached.
        /// </summary>
        public static bool Persian = false;
        /// <summary>
        /// ADPSmsUtil compares each returned id against this bound. A value below 1000 goes through
        /// getAdpDescriptionForCode, so a batch status of 5 becomes the not-enough-credit text,
        /// while 1000 or more is kept as a real message id with no description.
        /// </summary>
        public static int MAX_VALUE = 1000;

        /// <summary>
        /// Turns a request status code into text. Codes 12 and 13 have no case, so they, like 0 and
        /// any negative value, yield an empty string.
        /// </summary>
        public static string getAdpDescriptionForCode(long code)
        {
            switch (code)
            {
                case 1:
                    if (Persian == true) return "شناسه کاربری اشتباه داده شده است.";
                    else
                        return "INVALID USER NAME";
                case 2:
                    if (Persian == true) return "رمز عبور اشتباه داده شده است.";
                    else
                        return "INVALID_PASSWORD";
                case 3:
                    if (Persian == true) return "شماره ارسال کننده مشخص شده جز مجموعه شماره های تخصیص داده شده برای مشتری نمی باشد.";
                    else
                        return "INVALID SHORT NUMBER";
                case 4:
                    if (Persian == true) return "شماره درگاه های مشخص شده با نوع پیام مطابقت ندارد.";
                    else
                        return "INVALID PORT NUMBER";
                case 5:
                    if (Persian == true) return "مشتری دارای اعتبار کافی برای ارسال پیام نمی باشد.";
                    else
                        return "NOT ENOUGH CREDIT";
                case 6:
                    if (Persian == true) return "نوع پیام مشخص شده قابل پشتیبانی توسط سیستم نمی باشد.";
                    else
                        return "UNSUPPORTED MESSAGE TYPE";
                case 7:
                    if (Persian == true) return "پارامترهای ارسال شده به متد با یکدیگر در تناقض می باشند.";
                    else
                        return "ILLEGAL PARAMETERS";
                case 8:
                    if (Persian == true) return "تعداد پیام های ارسالی از حد مجاز حداکثر تعداد پیام ارسالی در یک فراخوانی سرویس بیشتر است.";
                    else
                        return "TOO MANY MESSAGES";
                case 9:
                    if (Persian == true) return "شماره پیش فرض تخصیص داده نشده است.";
                    else
                        return "NO_DEFAULT_NUMBER";
                case 10:
                    if (Persian == true) return "مشتری غیرفعال می باشد.";
                    else
                        return "DISABLED_ACCOUNT";
                case 11:
                    if (Persian == true) return "طول پیغام داده شده بیشتر از حداکثر طول مجاز می باشد.";
                    else
                        return "TOO_LONG_MESSAGE_CONTENT";
                case 14:
                    if (Persian == true) return "نوع سرویس درخواستی اشتباه می باشد.";
                    else
                        return "INVALID_FACILITY";
                case 15:
                    if (Persian == true) return "فاصله زمانی بین درخواست ها کمتر از میزان تعیین شده برای این کاربر می باشد.";
                    else
                        return "TOO_MANY_REQUESTS";
                // Unlisted codes give an empty string rather than null, so callers can concatenate
                // or compare the result without a null check.
                default: return "";
            }
        }

        /// <summary>
        /// Covers only the three report codes 2, 3 and 4; the English names for 3 and 4 match those
        /// that getAdpStatusReceiveResultForCode returns for the same numbers.
        /// </summary>
        public static string getAdpStatusReportForCode(long code)
        {
            switch (code)
            {
                case 2:
                    if (Persian == true) return "در حال ارسال ...";
                    else
                        return "PENDING";
                case 3:
                    if (Persian == true) return "پیام رسان قادر به ارسال پیام نمی باشد.";
                    else
                        return "SEND_FAILED";
                case 4:
                    if (Persian == true) return "ارسال پیام توسط پیام رسان با موفقیت انجام شد.";
                    else
                        return "SEND_SUCCESSFULLY";
                default: return "";
            }
        }

        /// <summary>
        /// Decodes the status of a single message, from -1 for an unknown id through 5; code 15
        /// returns the same text as request error 15.
        /// </summary>
        public static string getAdpStatusReceiveResultForCode(long code)
        {
            switch (code)
            {
                case -1:
                    if (Persian == true) return "پیامی با شماره مورد نظر موجود نیست.";
                    else
                        return "NO INFORMATION";
                case 0:
                    if (Persian == true) return "پیام توسط سیستم ایجاد شده است اما هنوز آماده تحویل به پیام رسان نشده است. ";
                    else
                        return "CREATED";
                case 1:
                    if (Persian == true) return "پیام آماده تحویل به پیام رسان شده است.";
                    else
                        return "PENDING_IN_QUEUE";
                case 2:
                    if (Persian == true) return "پیام به پیام رسان تحویل داده شده است.";
                    else
                        return "PROXY_DELIVERED";
                case 3:
                    if (Persian == true) return "پیام رسان قادر به ارسال پیام نمی باشد.";
                    else
                        return "SEND_FAILED";
                case 4:
                    if (Persian == true) return "ارسال پیام توسط پیام رسان با موفقیت انجام شد.";
                    else
                        return "SEND_SUCCESSFULLY";
                case 5:
                    if (Persian == true) return "ارسال پیام در پیام رسان متوقف شده است.";
                    else
                        return "SUSPEND";
                case 15:
                    if (Persian == true) return "فاصله زمانی بین درخواست ها کمتر از میزان تعیین شده برای این کاربر می باشد.";
                    else
                        return "TOO_MANY_REQUESTS";
                default: return "";
            }
        }
    }
}
