/*
 * Checks that Updater.CheckUpdate returns each of its three results, using a ForumStandIn built
 * with version 82 and an address from UnusedAddress.
 */
using MyMCBBS.Classes;
using Xunit;

namespace MyMCBBS.Tests
{
    public class UpdaterTests
    {
        [Fact]
        public void CheckUpdateGivesEachResult()
        {
            using (var forum = new ForumStandIn(82))
            {
                // Local version 81 is below the forum's 82, so NeedUpdate is expected; an equal 82
                // gives NoUpdate.
                Assert.Equal(Updater.UpdateResult.NeedUpdate, Updater.CheckUpdate(forum.Url + "version", 81));
                Assert.Equal(Updater.UpdateResult.NoUpdate, Updater.CheckUpdate(forum.Url + "version", 82));
            }
            Assert.Equal(Updater.UpdateResult.Failed, Updater.CheckUpdate(ForumStandIn.UnusedAddress() + "version", 81));
        }
    }
}
