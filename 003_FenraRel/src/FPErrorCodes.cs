/*
 * Maps a second set of SMS codes to text in the same way as ADPErrorCodes: one switch for send
 * results and one for delivery reports. Each returns Persian text when this class's own Persian
 * flag is true, English otherwise, and an empty string for unlisted codes. Its flag and MAX_VALUE
 * are separate from those of ADPErrorCodes, so the two classes switch language independently.
 */
namespace FenraRel
{
    public static class FPErrorCodes
    {
        /// <summary>
        /// Static and read on every call, so setting it changes the language for every caller in
        /// the process.
        /// </summary>
        public static bool Persian = false;
        public static int MAX_VALUE = 1000;

        /// <summary>
        /// Unlike the ADP table, 1 here means a successful send and 0 a credential failure, so a
        /// caller must not read 0 as success. Values above 10 and negative values give an empty
        /// string.
        /// </summary>
        public static string getFPDescriptionForCode(long code)
        {
            switch (code)
            {
                case 0:
                    if (Persian == true) return "نام کاربری یا رمز عبور صحیح نمی باشد.";
                    else
                        return "Username or password is not correct.";
                case 1:
                    if (Persian == true) return "ارسال با موفقیت انجام شد.";
                    else
                        return "Sent successfully.";
                case 2:
                    if (Persian == true) return "اعتبار کافی نمی باشد.";
                    else
                        return "Credit is not enough.";
                case 3:
                    if (Persian == true) return "محدودیت در ارسال روزانه";
                    else
                        return "Daily limitations";
                case 4:
                    if (Persian == true) return "محدودیت در حجم ارسال";
                    else
                        return "Limit on the volume of the post";
                case 5:
                    if (Persian == true) return "شماره فرستنده معتبر نمی باشد.";
                    else
                        return "The sender's number is not valid.";
                case 6:
                    if (Persian == true) return "سامانه درحال بروز رسانی می باشد.";
                    else
                        return "The system is being updated.";
                case 7:
                    if (Persian == true) return "متن پیامک حاوی کلمات فیلتر شده می باشد.";
                    else
                        return "SMS text contains filtered words.";
                case 8:
                    if (Persian == true) return "عدم رسیدن به حداقل ارسال";
                    else
                        return "Not reaching the minimum post";
                case 9:
                    if (Persian == true) return "ارسال از خطوط عمومی از طریق وب سرویس امکانپذیر نمی باشد.";
                    else
                        return "Posting from public lines is not possible via web service.";
                case 10:
                    if (Persian == true) return "کاربر مسدود شده است.";
                    else
                        return "User blocked.";

                // For example, code 11 or -1 lands here and returns an empty string.
                default: return "";
            }
        }

        
        /// <summary>
        /// Shares its name with the ADP status method but decodes a different scheme. The listed
        /// codes run from -1 to 35 and then in steps of 100 from 100 to 500. Codes 4, 6, 7, 9, 10
        /// and any value between the listed ones give an empty string.
        /// </summary>
        public static string getAdpStatusReceiveResultForCode(long code)
        {
            switch (code)
            {
                case -1:
                    if (Persian == true) return "گزارش ارسال انجام شده روی پنل موجود نباشد";
                    else
                        return "Posting report is not available on panel";
                case 0:
                    if (Persian == true) return "ارسال شده به مخابرات";
                    else
                        return "Posted to Contacts";
                case 1:
                    if (Persian == true) return "رسیده به گوشی";
                    else
                        return "reached the phone";
                case 2:
                    if (Persian == true) return "نرسیده به گوشی";
                    else
                        return "Not reaching the phone";
                case 3:
                    if (Persian == true) return "خطای مخابراتی";
                    else
                        return "Telecommunications error";
                case 5:
                    if (Persian == true) return "خطای نامشخص";
                    else
                        return "Uncertain error";
                case 8:
                    if (Persian == true) return "رسیده به مخابرات";
                    else
                        return "Reached To Telecommunications";
                case 11:
                    if (Persian == true) return "نرسیده به مخابرات";
                    else
                        return "Not Reaching Telecommunications";
                case 35:
                    if (Persian == true) return "لیست سیاه";
                    else
                        return "Blacklist";
                case 100:
                    if (Persian == true) return "نامشخص";
                    else
                        return "Uncertain";
                case 200:
                    if (Persian == true) return "ارسال شده";
                    else
                        return "Posted";
                case 300:
                    if (Persian == true) return "فیلتر شده";
                    else
                        return "Filtered";
                case 400:
                    if (Persian == true) return "در لیست ارسال";
                    else
                        return "in the posting list";
                case 500:
                    if (Persian == true) return "عدم پذیرش";
                    else
                        return "Disapproval";
                // Returns an empty string, never null, so a caller can test the result with
                // string.IsNullOrEmpty to detect an unknown code.
                default: return "";
            }
        }
    }
}
