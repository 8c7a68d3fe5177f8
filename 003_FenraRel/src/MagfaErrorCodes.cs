/*
 * Turns a result code from the Magfa SMS queue service into a sentence for people, in Persian or
 * English according to the static Persian flag as read during each call. Nothing is cached, so
 * changing the flag affects the next description at once, in every thread of the process. The
 * listed codes fall in two bands: 1 to 34 for a single message, the account or where the request
 * came from, and 101 to 110 for a batch whose lists do not line up. Every listed code stays below
 * MAX_VALUE's initial 1000, so none can be mistaken for a message id while that bound is
 * unchanged.
 */
namespace FenraRel
{
    /// <summary>
    /// Describes the result codes of the Magfa SMS queue service. Values below MAX_VALUE in place
    /// of a message id are error codes. Its Persian flag is separate from the other gateways' flags.
    /// </summary>
    public static class MagfaErrorCodes
    {
        /// <summary>
        /// This flag is static and process-wide. Set it to true for Persian text.
        /// </summary>
        public static bool Persian = false;
        /// <summary>
        /// SendSms reads values below this bound as error codes and the rest as message ids.
        /// </summary>
        public static int MAX_VALUE = 1000;

        /// <summary>
        /// Codes not listed give an empty string.
        /// </summary>
        public static string getDescriptionForCode(long code)
        {
            // The switch takes a long, so a message id passed by mistake, such as 3000000000,
            // needs no cast and simply falls to the default empty string.
            switch (code)
            {
                // Codes 1 to 6 each reject one field of the message: recipient, sender, text
                // encoding, message class and UDH; there is no case for 5.
                case 1:
                    if (Persian == true) return "شماره گیرنده نامعتبر است.";
                    else
                        return "Invalid recipient number.";
                case 2:
                    if (Persian == true) return "شماره فرستنده نامعتبر است.";
                    else
                        return "Invalid sender number.";
                case 3:
                    if (Persian == true) return "کدگذاری متن پیام نامعتبر است.";
                    else
                        return "Invalid encoding for the message text.";
                case 4:
                    if (Persian == true) return "کلاس پیام نامعتبر است.";
                    else
                        return "Invalid message class.";
                case 6:
                    if (Persian == true) return "UDH نامعتبر است.";
                    else
                        return "Invalid UDH.";
                // Code 8 depends on the hour of sending rather than on the request's content, with
                // the window 7 to 22 given in both texts.
                case 8:
                    if (Persian == true) return "ارسال پیام تبلیغاتی فقط از ساعت ۷ تا ۲۲ مجاز است.";
                    else
                        return "Outside the hours allowed for promotional messages (7 to 22).";
                case 13:
                    if (Persian == true) return "متن پیام و UDH خالی است.";
                    else
                        return "The message (text and UDH) is empty.";
                // Codes 14 and 16 to 19 concern the account rather than the message: credit, an
                // inactive or expired account, and credentials, where 19 adds the domain to the
                // user name and password that 18 checks.
                case 14:
                    if (Persian == true) return "اعتبار کافی نیست.";
                    else
                        return "Not enough credit.";
                // Only 15 and 23 ask the reader to send again; every other listed text describes a
                // fault in the request, the account or its limits.
                case 15:
                    if (Persian == true) return "خطای داخلی سرور؛ دوباره ارسال کنید.";
                    else
                        return "Internal server error, send again.";
                case 16:
                    if (Persian == true) return "حساب غیرفعال است.";
                    else
                        return "The account is inactive.";
                case 17:
                    if (Persian == true) return "حساب منقضی شده است.";
                    else
                        return "The account has expired.";
                case 18:
                    if (Persian == true) return "نام کاربری یا رمز عبور نامعتبر است.";
                    else
                        return "Invalid user name or password.";
                case 19:
                    if (Persian == true) return "درخواست نامعتبر است: نام کاربری، رمز عبور و دامنه با هم مطابقت ندارند.";
                    else
                        return "Invalid request: user name, password and domain do not match.";
                // Codes 20 and 22 are permissions of the account, for a sender number and for the
                // service; 21 has no case.
                case 20:
                    if (Persian == true) return "شماره فرستنده متعلق به این حساب نیست.";
                    else
                        return "The sender number does not belong to the account.";
                case 22:
                    if (Persian == true) return "این سرویس برای حساب فعال نشده است.";
                    else
                        return "The service is not enabled for the account.";
                case 23:
                    if (Persian == true) return "در حال حاضر درخواست جدید پذیرفته نمی شود؛ دوباره تلاش کنید.";
                    else
                        return "No new requests can be taken now, try again.";
                // Code 24 concerns a message id rather than a send, and its text sets a one-day
                // limit on how old that id may be.
                case 24:
                    if (Persian == true) return "شناسه پیام نامعتبر است (اشتباه یا قدیمی تر از یک روز).";
                    else
                        return "Invalid message id (wrong, or over a day old).";
                case 25:
                    if (Persian == true) return "نام متد نامعتبر است.";
                    else
                        return "Invalid method name.";
                // Codes 27, 28 and 33 are refusals on the recipient's side, by blacklist, blocked
                // prefix or the recipient's own block, while 29 refuses the request's source IP
                // address.
                case 27:
                    if (Persian == true) return "شماره گیرنده در لیست سیاه اپراتور است.";
                    else
                        return "The recipient is on the operator's blacklist.";
                case 28:
                    if (Persian == true) return "پیش شماره گیرنده مسدود است.";
                    else
                        return "The recipient's prefix is blocked.";
                case 29:
                    if (Persian == true) return "نشانی IP مبدأ مجاز نیست.";
                    else
                        return "The source IP address is not allowed.";
                // Code 30 gives the part limit of 265 in both languages, the Persian text with
                // Persian digits.
                case 30:
                    if (Persian == true) return "تعداد بخش های پیام بیش از حد مجاز (۲۶۵) است.";
                    else
                        return "More message parts than allowed (265).";
                case 31:
                    if (Persian == true) return "JSON نادرست است.";
                    else
                        return "Malformed JSON.";
                case 33:
                    if (Persian == true) return "گیرنده این فرستنده را مسدود کرده است.";
                    else
                        return "The recipient has blocked this sender.";
                case 34:
                    if (Persian == true) return "برای این شماره اطلاعات تأیید شده ای وجود ندارد.";
                    else
                        return "No verified data for this number.";
                // Codes 101 to 105, 109 and 110 each name one list of a batch request whose length
                // differs from the recipients' list; 106 to 108 instead report an empty or
                // oversized list. For example, 103 points at the sender numbers, not at the
                // recipients.
                case 101:
                    if (Persian == true) return "تعداد متن های پیام با تعداد گیرندگان برابر نیست.";
                    else
                        return "The messageBodies length differs from the recipients'.";
                case 102:
                    if (Persian == true) return "تعداد کلاس های پیام با تعداد گیرندگان برابر نیست.";
                    else
                        return "The messageClasses length differs from the recipients'.";
                case 103:
                    if (Persian == true) return "تعداد شماره های فرستنده با تعداد گیرندگان برابر نیست.";
                    else
                        return "The senderNumbers length differs from the recipients'.";
                case 104:
                    if (Persian == true) return "تعداد UDH ها با تعداد گیرندگان برابر نیست.";
                    else
                        return "The udhs length differs from the recipients'.";
                case 105:
                    if (Persian == true) return "تعداد اولویت ها با تعداد گیرندگان برابر نیست.";
                    else
                        return "The priorities length differs from the recipients'.";
                case 106:
                    if (Persian == true) return "لیست گیرندگان خالی است.";
                    else
                        return "The recipients are empty.";
                case 107:
                    if (Persian == true) return "تعداد گیرندگان بیش از حد مجاز است.";
                    else
                        return "Too many recipients.";
                case 108:
                    if (Persian == true) return "لیست فرستندگان خالی است.";
                    else
                        return "The senders are empty.";
                case 109:
                    if (Persian == true) return "تعداد کدگذاری ها با تعداد گیرندگان برابر نیست.";
                    else
                        return "The encodings length differs from the recipients'.";
                case 110:
                    if (Persian == true) return "تعداد شناسه های بررسی با تعداد گیرندگان برابر نیست.";
                    else
                        return "The checkingMessageIds length differs from the recipients'.";
                // Unlisted codes, namely 0 and below, 5, 7, 9 to 12, 21, 26, 32, 35 to 100 and
                // anything above 110, return an empty string in both languages; since every listed
                // text is non-empty, an empty result is the only sign that a code is unknown.
                default: return "";
            }
        }
    }
}
