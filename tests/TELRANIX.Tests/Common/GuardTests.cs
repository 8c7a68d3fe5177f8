/*
 * Pins the behaviour of the small static guard and helper classes: key-combination parsing,
 * argument checks, exception builders, blank checks and formatted assertion messages. Each fact
 * calls the helpers directly and needs no setup or shared state.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using TELRANIX.Common;
using Xunit;

namespace TELRANIX.Tests.Common
{
    public class GuardTests
    {
        [Fact]
        public void ParsesKeyCombinations()
        {
            Assert.Equal(Keys.Control | Keys.Shift | Keys.S, EnumHelper.ParseKeys("Ctrl + Shift + S"));
            // An empty string parses to no keys at all, while one unknown key name in the next
            // line makes the whole parse fail.
            Assert.Equal(Keys.None, EnumHelper.ParseKeys(""));
            Assert.Throws<ArgumentException>(() => EnumHelper.ParseKeys("Ctrl + Hyper"));
        }

        [Fact]
        public void VerifyThrowsForNullAndEmptyArguments()
        {
            Verify.ArgumentNotNull(new object(), "value");
            // A single space passes this check, so it rejects only null and the empty string,
            // unlike ValidationUtil below, which treats blank text as empty.
            Verify.ArgumentNotNullOrEmptyString(" ", "text");
            Assert.Equal("value", Assert.Throws<ArgumentNullException>(() => Verify.ArgumentNotNull(null, "value")).ParamName);
            Assert.Throws<ArgumentNullException>(() => Verify.ArgumentNotNullOrEmptyString(null));
            Assert.Null(Assert.Throws<ArgumentException>(() => Verify.ArgumentNotNullOrEmptyString("", "text")).ParamName);
        }

        [Fact]
        public void ExceptionHelperKeepsNamesAndMessages()
        {
            ArgumentNullException nullEx = Assert.Throws<ArgumentNullException>(
                () => ExceptionHelper.ThrowNewArgumentNullException("id", "missing", new Exception("inner")));
            // The parameter name reaches only the message text here, not ParamName, while the
            // inner exception is kept as given.
            Assert.Null(nullEx.ParamName);
            Assert.Contains("Parameter name: id", nullEx.Message);
            Assert.Equal("inner", nullEx.InnerException.Message);

            ArgumentException argEx = Assert.Throws<ArgumentException>(
                () => ExceptionHelper.ThrowNewArgumentException("bad", "name"));
            Assert.Equal("name", argEx.ParamName);
            Assert.Equal("busy", Assert.Throws<InvalidOperationException>(
                () => ExceptionHelper.ThrowNewInvalidOperationException("busy")).Message);
        }

        [Fact]
        public void ValidationUtilTreatsBlankAndEmptyAlike()
        {
            Assert.True(ValidationUtil.IsNullOrEmpty((string)null));
            Assert.True(ValidationUtil.IsNullOrEmpty("  "));
            Assert.False(ValidationUtil.IsNullOrEmpty(" a "));
            // Blank text counts as empty in a StringBuilder just as it does in a string.
            Assert.True(ValidationUtil.IsNullOrEmpty(new StringBuilder(" ")));
            Assert.True(ValidationUtil.IsEmpty(new List<int>()));
            Assert.False(ValidationUtil.IsEmpty(new[] { 1 }));
        }

        [Fact]
        public void AssertionFailedExceptionFormatsItsMessage()
        {
            TELRANIXException ex = new AssertionFailedException("{0} must be below {1}", "Count", 10);
            Assert.Equal("Count must be below 10", ex.Message);
            Assert.Equal("plain {0}", new AssertionFailedException("plain {0}").Message);
        }
    }
}
