/*
 * Checks FeatureUtil.GetName: "TMS" gives a name ending in " TMS", while SERVER, CONSOLE and
 * CLIENT come back unchanged, and both an empty string and null give an empty string.
 */
using Configuration;
using Xunit;

namespace Tests.Configuration
{
    public class FeatureUtilTests
    {
        [Fact]
        public void GetNameGivesEachFeaturesName()
        {
            Assert.EndsWith(" TMS", FeatureUtil.GetName("TMS"));
            Assert.Equal("SERVER", FeatureUtil.GetName("SERVER"));
            Assert.Equal("CONSOLE", FeatureUtil.GetName("CONSOLE"));
            Assert.Equal("CLIENT", FeatureUtil.GetName("CLIENT"));
            Assert.Equal("", FeatureUtil.GetName(""));
            Assert.Equal("", FeatureUtil.GetName(null));
        }
    }
}
