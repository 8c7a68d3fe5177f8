/*
 * Turns a numeric status code into a Persian description of that result. The caller passes a code
 * plus its own fallback text. The method first sets the shared Persian flag to true and then looks
 * the code up in a switch, so each listed code returns its fixed Persian sentence. Any code
 * without a case label returns an empty string. The class has no instance state; its only state is
 * two public static fields that every caller shares.
 */
namespace FenraRel
{
    /// <summary>
    /// Static class with no constructor, so callers reach the lookup as
    /// ModirpayamakErrorCodes.getModirpayamakDescriptionForCode(code, text).
    /// </summary>
    public static class ModirpayamakErrorCodes
    {
        /// <summary>
        /// Shared, writable flag that each case checks to choose between the Persian sentence and
        /// the caller's TextError. Every thread and caller sees the same value, and the lookup
        /// method overwrites it on each call.
        /// </summary>
        public static bool Persian = false;
        public static int MAX_VALUE = 1006;
        /// <summary>
        /// Returns the Persian text for a known code, or "" for an unknown one. The code is a long,
        /// so negative or very large values are accepted and simply fall through to the empty
        /// result. TextError is only returned by a case's else branch, which needs Persian to be
        /// false at the moment that case checks it.
        /// </summary>
        public static string getModirpayamakDescriptionForCode(long code, string TextError)
        {
            // Runs before the switch on every call. Any earlier false value set by another caller
            // is therefore replaced before the cases read it.
            Persian = true;
            // Case labels are constants, so the switch matches by value and not by position. That
            // is why 98 and 99 can come before 21 with no effect. Adding a label that is already
            // present would fail to compile.
            switch (code)
            {
                // Code 0 is the success result. With Persian set to true,
                // getModirpayamakDescriptionForCode(0, "x") returns this sentence and not "x".
                case 0:
                    if (Persian) return "عملیات با موفقیت انجام شده است.";
                    else return TextError;
                case 1:
                    if (Persian) return "متن پیام خالی می باشد.";
                    else return TextError;
                case 2:
                    if (Persian) return "کاربر محدود گردیده است.";
                    else return TextError;
                case 3:
                    if (Persian) return "خط به شما تعلق ندارد.";
                    else return TextError;
                case 4:
                    if (Persian) return "گیرندگان خالی است.";
                    else return TextError;
                case 5:
                    if (Persian) return "اعتبار کافی نیست.";
                    else return TextError;
                case 7:
                    if (Persian) return "خط مورد نظر برای ارسال انبوه مناسب نمیباشد.";
                    else return TextError;
                case 9:
                    if (Persian) return "خط مورد نظر در این ساعت امکان ارسال ندارد.";
                    else return TextError;
                // Codes 98 and 99 sit apart from the small numbers. Gaps such as 6, 8 or 10–20
                // have no label and give "".
                case 98:
                    if (Persian) return "مشتری غیرفعال می باشد.";
                    else return TextError;
                case 99:
                    if (Persian) return "اپراتور خط ارسالی قطع می باشد.";
                    else return TextError;
                // Codes 21–23 and later 111, 131 and 132 describe checks on voice messages, not
                // text messages.
                case 21:
                    if (Persian) return "پسوند فایل صوتی نامعتبر است.";
                    else return TextError;
                case 22:
                    if (Persian) return " سایز فایل صوتی نامعتبر است.";
                    else return TextError;
                case 23:
                    if (Persian) return "تعداد تالش در پیام صوتی نامعتبر است.";
                    else return TextError;
                case 100:
                    if (Persian) return "شماره مخاطب دفترچه تلفن نامعتبر می باشد.";
                    else return TextError;
                case 101:
                    if (Persian) return "شماره مخاطب در دفترچه تلفن وجود دارد.";
                    else return TextError;
                case 102:
                    if (Persian) return "شماره مخاطب با موفقیت در دفترچه تلفن ذخیره گردید.";
                    else return TextError;
                case 111:
                    if (Persian) return "حداکثر تعداد گیرنده برای ارسال پیام صوتی رعایت نشده است.";
                    else return TextError;
                case 131:
                    if (Persian) return "تعداد تالش در پیام صوتی باید یکبار باشد.";
                    else return TextError;
                case 132:
                    if (Persian) return "آدرس فایل صوتی وارد نگردیده است.";
                    else return TextError;
                case 301:
                    if (Persian) return "از حرف ویژه در نام کاربری استفاده گردیده است.";
                    else return TextError;
                case 266:
                    if (Persian) return "ارسال با خط اشتراکی امکان پذیر نیست.";
                    else return TextError;
                case 302:
                    if (Persian) return "قیمت گذاری انجام نگریده است.";
                    else return TextError;
                case 303:
                    if (Persian) return "نام کاربری وارد نگردیده است";
                    else return TextError;
                case 304:
                    if (Persian) return "نام کاربری قبال انتخاب گردیده است.";
                    else return TextError;
                case 305:
                    if (Persian) return "نام کاربری وارد نگردیده است.";
                    else return TextError;
                case 306:
                    if (Persian) return "کد ملی وارد نگردیده است.";
                    else return TextError;
                case 307:
                    if (Persian) return "کد ملی به خطا وارد شده است.";
                    else return TextError;
                case 308:
                    if (Persian) return "شماره شناسنامه نا معتبر است.";
                    else return TextError;
                case 309:
                    if (Persian) return "شماره شناسنامه وارد نگردیده است.";
                    else return TextError;
                // Codes 100–102 concern phone book entries. Code 102 reports a saved contact, so a
                // description here does not always mean failure.
                case 310:
                    if (Persian) return "ایمیل کاربر وارد نگردیده است.";
                    else return TextError;
                case 311:
                    if (Persian) return "شماره تلفن وارد نگردیده است.";
                    else return TextError;
                case 312:
                    if (Persian) return "تلفن به درستی وارد نگردیده است.";
                    else return TextError;
                case 313:
                    if (Persian) return "آدرس شما وارد نگردیده است.";
                    else return TextError;
                case 314:
                    if (Persian) return "شماره موبایل را وارد نکرده اید.";
                    else return TextError;
                case 315:
                    if (Persian) return "شماره موبایل به نادرستی وارد گردیده است.";
                    else return TextError;
                case 316:
                    if (Persian) return "سطح دسترسی به نادرستی وارد گردیده است.";
                    else return TextError;
                case 317:
                    if (Persian) return "کلمه عبور وارد نگردیده است.";
                    else return TextError;
                // Codes 455–458 refer to bulk send and ticket identifiers passed by the caller.
                case 455:
                    if (Persian) return "ارسال در آینده برای کد بالک ارسالی لغو شد.";
                    else return TextError;
                case 456:
                    if (Persian) return "کد بالک ارسالی نامعتبر است.";
                    else return TextError;
                case 458:
                    if (Persian) return "کد تیکت نامعتبر است.";
                    else return TextError;
                case 964:
                    if (Persian) return "شما دسترسی نمایندگی ندارید.";
                    else return TextError;
                case 962:
                    if (Persian) return "نام کاربری یا کلمه عبور نادرست می باشد.";
                    else return TextError;
                case 963:
                    if (Persian) return "دسترسی نامعتبر می باشد.";
                    else return TextError;
                case 971:
                    if (Persian) return "پترن ارسالی نامعتبر است.";
                    else return TextError;
                case 970:
                    if (Persian) return "پارامتر های ارسالی برای پترن نامعتبر است.";
                    else return TextError;
                case 972:
                    if (Persian) return "دریافت کننده برای ارسال پترن نامعتبر می باشد.";
                    else return TextError;
                // This message names a sending window of 8 to 23. The method does not check the
                // hour itself; it only returns the text for the code it is given.
                case 992:
                    if (Persian) return "ارسال پیام از ساعت 8 تا 23 می باشد.";
                    else return TextError;
                case 993:
                    if (Persian) return "دفترچه تلفن باید یک آرایه باشد.";
                    else return TextError;
                case 994:
                    if (Persian) return "لطفا تصویری از کارت بانکی خود را از منو مدارک ارسال کنید.";
                    else return TextError;
                case 995:
                    // The sentence is joined from two literals with an embedded CR LF. The
                    // returned string therefore holds a line break, which matters if the caller
                    // shows it in a single-line field.
                    if (Persian) return "جهت ارسال با خطوط اشتراکی سامانه، لطفا شماره کارت بانکی خود را به دلیل \r\n" +
                                        "تکمیل فرایند احراز هویت از بخش ارسال مدارک ثبت نمایید.";
                    else return TextError;
                case 996:
                    if (Persian) return "پترن فعال نیست.";
                    else return TextError;
                case 997:
                    if (Persian) return "شما اجازه ارسال از این پترن را ندارید.";
                    else return TextError;
                case 998:
                    if (Persian) return "کارت ملی یا کارت بانکی شما تایید نشده است.";
                    else return TextError;
                // Codes 1001 and 1002 embed their rules, such as minimum lengths, in the text. The
                // rules are shown to the user only and are not applied here.
                case 1001:
                    if (Persian) return "فرمت نام کاربری درست نمیباشد)حداقل ۵ کاراکتر، فقط حروف و اعداد(.";
                    else return TextError;
                case 1002:
                    if (Persian) return "گذر واژه خیلی ساده میباشد)حداقل ۸ کاراکتر بوده و نامکاربری، ایمیل و شماره\r\n" + 
                                        "موبایل در آن وجود نداشته باشد(.";
                    else return TextError;
                // Codes 1003, 1004 and 1005 all return the same sentence. Callers cannot tell
                // these three apart by the description alone and must keep the numeric code.
                case 1003:
                    if (Persian) return "مشکل در ثبت، با پشتیبانی تماس بگیرید.";
                    else return TextError;
                case 1004:
                    if (Persian) return "مشکل در ثبت، با پشتیبانی تماس بگیرید.";
                    else return TextError;
                case 1005:
                    if (Persian) return "مشکل در ثبت، با پشتیبانی تماس بگیرید.";
                    else return TextError;
            }
            // Reached only when no case label matches, for example code 6 or 1006. The caller's
            // TextError is not used here, so an unknown code gives an empty string rather than the
            // fallback text.
            return "";
        }
    }
}
