/*
 * Exercises command-line parameter parsing and a merge sort on small fixed inputs.
 */
using System.Collections.Generic;
using System.Linq;
using Common;
using Xunit;

namespace Tests.Common
{
    public class ConsoleParamTests
    {
        [Fact]
        public void ParsesKeysValuesAndPositionals()
        {
            var list = new ConsoleParamList();
            // A dash token followed by a non-dash token forms a key/value pair. So '-b' before
            // '-c' gets no value, 'w' after '-c z' becomes an entry with no key, and '-a' appears
            // twice, in input order.
            list.AddAll(new[] { "-a", "1", "-b", "-c", "z", "w", "-a", "2" });

            Assert.Equal("[-a=1][-b][-c=z][w][-a=2]", list.ToString());
            Assert.Equal("1", list.Get("-a").Value);
            Assert.Null(list.Get("-b").Value);
            Assert.True(list.isExist("-c"));
            Assert.False(list.isExist("-x"));
            Assert.Equal("d", list.GetOrDefault("-x", "d").Value);
            Assert.Equal(new[] { "1", "2" }, list.GetAll("-a").Select(p => p.Value));
            Assert.Equal("w", list.GetNullKeys().Single().Value);
            Assert.Throws<KeyNotFoundException>(() => list.Get("-x"));
        }

        [Fact]
        public void MergeSortOrders()
        {
            var sorted = MergeSort.Sort(new[] { 5, 3, 9, 1, 4, 8, 2 }, (x, y) => x.CompareTo(y));
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 8, 9 }, sorted);
        }
    }
}
