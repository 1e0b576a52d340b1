using MyMCBBS.Classes;
using System;
using System.Linq;
using Xunit;

namespace MyMCBBS.Tests
{
    public class PostsOperatorTests : IDisposable
    {
        private readonly ForumStandIn forum = new ForumStandIn();
        private readonly PostsOperator postsOperator = new PostsOperator();

        public void Dispose()
        {
            forum.Dispose();
        }

        [Fact]
        public void BountyBoardGivesEachNewThreadOnceWithItsReward()
        {
            var first = postsOperator.ReadNewPosts(forum.Url, "vanilla", Part.Vanilla, new string[0]);
            Assert.Equal(new[] { "村民不再交易了", "刷怪塔不出怪" }, first.Select(post => post.Title));
            Assert.Equal(new int?[] { 5, 10 }, first.Select(post => post.Reward));
            Assert.Equal(forum.Url + "forum.php?mod=viewthread&tid=1", first[0].Url);
            // Both tids are now in the Vanilla seen set, so a second read of the same list gives
            // nothing.
            Assert.Empty(postsOperator.ReadNewPosts(forum.Url, "vanilla", Part.Vanilla, new string[0]));

            // The new thread takes the highest tid so far plus one, so it is the only unseen one
            // on the next read.
            string tid = forum.Post("vanilla", "附魔台不能用", 15);
            var added = Assert.Single(postsOperator.ReadNewPosts(forum.Url, "vanilla", Part.Vanilla, new string[0]));
            Assert.Equal("附魔台不能用", added.Title);
            Assert.Equal(15, added.Reward);
            Assert.Equal(forum.Url + "forum.php?mod=viewthread&tid=" + tid, added.Url);
        }

        [Fact]
        public void ThreadWithBlockWordIsLeftOut()
        {
            // A thread is dropped when its subject contains any block word as a substring.
            var posts = postsOperator.ReadNewPosts(forum.Url, "mod", Part.Mod, new[] { "广告" });
            Assert.Equal(new[] { "整合包启动崩溃" }, posts.Select(post => post.Title));
        }

        [Fact]
        public void CustomBoardThreadsComeWithoutReward()
        {
            // Custom1 comes after Periphery in Part, so Reward stays null whatever price the
            // thread carries.
            var post = Assert.Single(postsOperator.ReadNewPosts(forum.Url, "红石", Part.Custom1, new string[0]));
            Assert.Equal("自动甘蔗机分享", post.Title);
            Assert.Null(post.Reward);
        }

        [Fact]
        public void ForumWithNoAnswerGivesNone()
        {
            // Nothing listens at this port, so the download throws and ReadNewPosts returns an
            // empty list.
            Assert.Empty(postsOperator.ReadNewPosts(ForumStandIn.UnusedAddress(), "vanilla", Part.Vanilla, new string[0]));
        }
    }
}
