using Quaterio.Shared.Tools;
using Xunit;

namespace Quaterio.Tests
{
    /// <summary>The app link a reminder's alarm carries, read as AlarmReceiver reads it.</summary>
    public class DeepLinkParserTests
    {
        [Fact]
        public void ReadsTheRootAndTheWholeFirstParameter()
        {
            var link = DeepLinkParser.Create("quaterio://app/Main/?p=cmVtaW5kZXI=&q=1");

            Assert.Equal("Main", link.Root);
            Assert.Equal("cmVtaW5kZXI=", link.FirstParameter);
        }
    }
}
