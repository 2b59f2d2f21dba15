/*
 * Builds an accessor for List<int>'s indexer with the fixed index 1, so setting 7 turns {5, 6}
 * into {5, 7} and reads back 7. The same accessor then reads key 1 from a Dictionary and gets one.
 */
using System.Collections.Generic;
using Bravevia.Phoenix.Framework;
using Xunit;

namespace Bravevia.Phoenix.Framework.Tests
{
    public class IndexEmitAccessTests
    {
        [Fact]
        public void IndexerIsReadAndWrittenOnItsOwnTypeAndOnAnotherType()
        {
            var access = new IndexEmitAccess(typeof(List<int>).GetProperty("Item"), typeof(int), 1);
            var list = new List<int> { 5, 6 };

            access.SetValue(list, 7);

            Assert.Equal(7, access.GetValue(list));
            Assert.Equal("one", access.GetValue(new Dictionary<int, string> { { 1, "one" } }));
        }
    }
}
