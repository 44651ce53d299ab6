/*
 * A version string parses to exactly three integers with surrounding spaces trimmed. Comparison
 * goes part by part, and {2, 10} equals 2.10.3 because only the shorter length is compared.
 */
using System;
using Common;
using Xunit;

namespace Tests.Common
{
    public class UtilityTests
    {
        [Fact]
        public void ParsesAndComparesVersions()
        {
            var v = Utility.convStrToVer(" 2.10.3 ");
            Assert.Equal(new[] { 2, 10, 3 }, v);
            Assert.True(Utility.Compare(v, new[] { 2, 9, 30 }) > 0);
            Assert.True(Utility.Compare(v, 2, 10, 4) < 0);
            Assert.Equal(0, Utility.Compare(v, new[] { 2, 10 }));
            Assert.Throws<ArgumentException>(() => Utility.convStrToVer("2.10"));
            Assert.Throws<FormatException>(() => Utility.convStrToVer("2.x.1"));
        }
    }
}
