/*
 * A UIException message gets a '[code] ' prefix only when a code is given. The relative-path
 * helper drops the first path segment and returns an empty string for a single segment or for
 * null.
 */
using Common.UI;
using Common.UI.Utility;
using Xunit;

namespace Tests.CommonUI
{
    public class UIExceptionTests
    {
        [Fact]
        public void MessageCarriesCodeInBracketsOnlyWhenThereIsACode()
        {
            var ex = new UIException("E01", "disk full");
            Assert.Equal("E01", ex.Code);
            Assert.Equal("[E01] disk full", ex.Message);
            Assert.Equal("disk full", new UIException(null, "disk full").Message);
        }

        [Fact]
        public void RelativePathDropsTheFirstSegment()
        {
            Assert.Equal(@"00-physical\ScratchDB", PathUtility.getRelativePath(@"\Users\00-physical\ScratchDB"));
            Assert.Equal("", PathUtility.getRelativePath(@"\Users"));
            Assert.Equal("", PathUtility.getRelativePath(null));
        }
    }
}
