/*
 * Tests Util.GetStringBetweenTwoStrings, which is given only the opening marker and returns empty
 * when that marker is missing.
 */
using Xunit;

namespace RedButtonAbortTransaction.Tests
{
    public class UtilTests
    {
        [Fact]
        public void GetStringBetweenTwoStrings_GivesTheTagValue_OrEmptyWithoutTheTag()
        {
            const string message = "<StepCode>0070</StepCode><RT>45</RT><AP>1</AP>";

            Assert.Equal("45", Util.GetStringBetweenTwoStrings(message, "<RT>"));
            Assert.Equal("", Util.GetStringBetweenTwoStrings(message, "<Remaining>"));
        }

        [Fact]
        public void GetStringBetweenTwoStrings_TakesTheClosingMarkerAfterTheOpeningOne()
        {
            // The leading </RT> is skipped because the closing marker is sought after the opening
            // one; an untagged marker closes on itself.
            Assert.Equal("45", Util.GetStringBetweenTwoStrings("</RT><RT>45</RT>", "<RT>"));
            Assert.Equal(" 45 ", Util.GetStringBetweenTwoStrings("RT 45 RT", "RT"));
        }
    }
}
