/*
 * Covers adding, updating and removing points, with or without a mirror copy. With the mirror
 * flag, one call writes the point and its mirror, and later updates and removals by the same
 * Number reach both.
 */
using System.Linq;
using Entity;
using Xunit;

namespace Business.Tests
{
    public class PointTests : TestDatabase
    {
        [Fact]
        public void PointsAreAddedWithMirrorUpdatedAndRemoved()
        {
            var added = AdminProvider.AddNewDataPoint(new PointEntity { Number = "7", Position = "0", Region = "1", XReal = 100, YReal = 50, Description = "d" }, true);
            // The point and its mirror get AutoIDs 1 and 2 on an empty table.
            Assert.Equal(new[] { 1, 2 }, added.Select(p => p.AutoID));
            Assert.Equal(2, HuyetProvider.GetHuyets().Count(p => p.Number == "7"));

            Assert.True(AdminProvider.UpdateDataPoint(new PointEntity { AutoID = 1, Number = "7", Description = "new", ChuTri = "c" }, true));
            Assert.All(HuyetProvider.GetHuyets(), p => Assert.Equal("new", p.Description));

            Assert.True(AdminProvider.RemovePoint(new PointEntity { AutoID = 1, Number = "7" }, true));
            Assert.Empty(HuyetProvider.GetHuyets());
        }

        /// <summary>
        /// Regions 0 to 4 map to 4 minus region and region 5 stays 5; XReal becomes width minus
        /// XReal. For example, region "1" with width 956 gives region "3" and XReal 956 - 10 = 946.
        /// The mirror gets Position "1" and keeps Number and YReal.
        /// </summary>
        [Theory]
        [InlineData("0", "4", 261)]
        [InlineData("1", "3", 956)]
        [InlineData("2", "2", 899)]
        [InlineData("3", "1", 956)]
        [InlineData("4", "0", 261)]
        [InlineData("5", "5", 420)]
        public void MirrorTakesTheOtherRegionAndFlipsXReal(string region, string mirrorRegion, int width)
        {
            var added = AdminProvider.AddNewDataPoint(new PointEntity { Number = "3", Position = "0", Region = region, XReal = 10, YReal = 20 }, true);
            PointEntity mirror = added[1];
            Assert.Equal(new object[] { mirrorRegion, width - 10, 20, "1", "3" }, new object[] { mirror.Region, mirror.XReal, mirror.YReal, mirror.Position, mirror.Number });
        }

        [Fact]
        public void NewPointsTakeTheNextAutoID()
        {
            // This call stores two points, so the next point gets AutoID 3.
            AdminProvider.AddNewDataPoint(new PointEntity { Number = "1", Region = "2" }, true);
            Assert.Equal(3, Assert.Single(AdminProvider.AddNewDataPoint(new PointEntity { Number = "2", Region = "2" })).AutoID);
        }

        [Fact]
        public void WithoutMirrorOnlyThePointItselfChanges()
        {
            AdminProvider.AddNewDataPoint(new PointEntity { Number = "7", Region = "2", Description = "d" }, true);
            // Without the flag, only AutoID 2 is changed and then removed, so AutoID 1 keeps its
            // description "d".
            Assert.True(AdminProvider.UpdateDataPoint(new PointEntity { AutoID = 2, Number = "7", Description = "new" }));
            Assert.True(AdminProvider.RemovePoint(new PointEntity { AutoID = 2, Number = "7" }));
            PointEntity left = Assert.Single(HuyetProvider.GetHuyets());
            Assert.Equal("d", left.Description);
            // Number "8" does not match point 1, so the removal fails.
            Assert.False(AdminProvider.RemovePoint(new PointEntity { AutoID = 1, Number = "8" }));
        }
    }
}
