/*
 * Covers role-code lookups, reading a request body stream, and serialization that reports failure
 * instead of throwing. Unknown role codes give null.
 */
namespace telmeRex.Utils.Tests {
    using System.IO;
    using System.Text;
    using System.Threading.Tasks;
    using Xunit;

    public class HelperTests {
        [Fact]
        public void RoleCodesGiveAreaAndName() {
            Assert.Equal("Restaurant", ConstantsHelper.GetAreaNameByRole("FCU"));
            Assert.Equal("Администратор", ConstantsHelper.GetRoleName("PA"));
            Assert.Null(ConstantsHelper.GetAreaNameByRole("X"));
            Assert.Null(ConstantsHelper.GetRoleName("X"));
        }

        [Fact]
        public async Task RequestBodyIsReadAndRewound() {
            var body = new MemoryStream(Encoding.UTF8.GetBytes("тело"));
            // The true flag rewinds the stream after reading, so its position is back at 0 and the
            // body can be read again.
            Assert.Equal("тело", await body.ReadAsStringAsync(true));
            Assert.Equal(0, body.Position);
        }

        /// <summary>
        /// Self returns the node itself, a reference cycle that makes serialization fail.
        /// </summary>
        private class Node {
            public Node Self => this;
        }

        [Fact]
        public void TrySerializeReportsFailure() {
            Assert.True(new { A = 1 }.TrySerialize(out var json));
            Assert.Equal("{\"A\":1}", json);
            // On failure TrySerialize returns false and sets json to null.
            Assert.False(new Node().TrySerialize(out json));
            Assert.Null(json);
        }
    }
}
