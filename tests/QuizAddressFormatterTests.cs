/*
 * Checks that GetFormattedQuizAddress ends in a path made of the key padded to four digits and a
 * file name whose prefix depends on the ordinal's band. For example, 801 gives T801, 901 gives
 * Q901, and 1001 gets no prefix.
 */
using Quaterio.Shared.Tools;
using Xunit;

namespace Quaterio.Tests
{
    public class QuizAddressFormatterTests
    {
        [Theory]
        [InlineData(7, 5, "comprehensionquiz/0007/Q005.js")]
        [InlineData(12, 801, "comprehensionquiz/0012/T801.js")]
        [InlineData(12, 901, "comprehensionquiz/0012/Q901.js")]
        [InlineData(12, 1001, "comprehensionquiz/0012/1001.js")]
        [InlineData(12, 1151, "comprehensionquiz/0012/T1151.js")]
        [InlineData(12, 1201, "comprehensionquiz/0012/1201.js")]
        public void NameFollowsOrdinalBand(int key, int ordinal, string tail)
        {
            Assert.EndsWith("/" + tail, QuizAddressFormatter.GetFormattedQuizAddress(key, ordinal));
        }
    }
}
