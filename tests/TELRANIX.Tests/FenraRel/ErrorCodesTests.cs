/*
 * Checks the static description lookups of the gateway error-code classes. They give English text
 * by default, Persian when a class's static Persian flag is set, and an empty string for codes a
 * table does not list.
 */
using FenraRel;
using Xunit;

namespace TELRANIX.Tests.FenraRel
{
    public class ErrorCodesTests
    {
        [Fact]
        public void DescribesCodesInTheLanguageOfThePersianFlag()
        {
            try
            {
                Assert.Equal("Not enough credit.", MagfaErrorCodes.getDescriptionForCode(14));
                Assert.Equal("NOT ENOUGH CREDIT", ADPErrorCodes.getAdpDescriptionForCode(5));
                Assert.Equal("Credit is not enough.", FPErrorCodes.getFPDescriptionForCode(2));

                MagfaErrorCodes.Persian = true;
                Assert.Equal("اعتبار کافی نیست.", MagfaErrorCodes.getDescriptionForCode(14));
                // Each gateway has its own flag.
                Assert.Equal("NOT ENOUGH CREDIT", ADPErrorCodes.getAdpDescriptionForCode(5));
                // Modirpayamak always answers in Persian.
                Assert.Equal("اعتبار کافی نیست.", ModirpayamakErrorCodes.getModirpayamakDescriptionForCode(5, "no credit"));
            }
            finally
            {
                // The flags are static and shared with every other test in the process, so both
                // are put back to false even when an assertion fails.
                MagfaErrorCodes.Persian = false;
                ModirpayamakErrorCodes.Persian = false;
            }
        }

        [Fact]
        public void GivesEmptyTextForAnUnlistedCode()
        {
            Assert.Equal("", MagfaErrorCodes.getDescriptionForCode(5));
            Assert.Equal("", ADPErrorCodes.getAdpDescriptionForCode(999));
            Assert.Equal("", FPErrorCodes.getFPDescriptionForCode(-7));
            Assert.Equal("", ModirpayamakErrorCodes.getModirpayamakDescriptionForCode(6, "text"));
        }
    }
}
