/*
 * Checks the SinumerikVariables library without a controller: a template with its three
 * placeholders filled gives the expected address, and a cast value prints its member's name.
 */
using SinumerikVariables;
using Xunit;

namespace SinumerikOpcUaClient.Tests
{
    public class LibraryTests
    {
        [Fact]
        public void FilledTemplateGivesTheAddressAndReadValueNamesItsMember()
        {
            string edgeData = SinumerikVariable.Tool.edgeData.Replace("<Area index>", "1").Replace("<Column index>", "3").Replace("<Row index>", "2");

            Assert.Equal("/Tool/Compensation/edgeData[u1,c3, 2]", edgeData);
            Assert.Equal("in_progress", ((ProgStatus)3).ToString());
        }
    }
}
