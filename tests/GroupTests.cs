/*
 * Covers groups of points, their point lists and their video links, using the admin provider to
 * write and the group reader to check the results. Every test works on a fresh database from the
 * base class, so the counts and ids it expects start from an empty table.
 */
using System.Collections.Generic;
using System.Linq;
using Entity;
using Xunit;

namespace Business.Tests
{
    public class GroupTests : TestDatabase
    {
        /// <summary>
        /// The new AutoID comes from the database, so the group is fetched back by name; Last picks
        /// the newest if names repeat.
        /// </summary>
        private static GroupHuyetEntity AddGroup(string name)
        {
            Assert.True(AdminProvider.AddGroupInfo(new GroupHuyetEntity { Name = name, Description = "d" }));
            return HuyetProvider.GetGroupHuyet().Last(g => g.Name == name);
        }

        [Fact]
        public void GroupsAreAddedFilledRenamedAndRemoved()
        {
            GroupHuyetEntity group = AddGroup("Head");
            group.Huyets = new List<HuyetBoHuyetEntity> { new HuyetBoHuyetEntity { PointID = 4, Number = "4", PointIndex = 1, Action = "press", CountAction = 3 } };
            Assert.True(AdminProvider.UpdatepointsInGroupInfo(group));
            // After the second save only one point is expected, holding PointID 5, so saving
            // replaces the group's point list rather than adding to it.
            group.Huyets[0].PointID = 5;
            Assert.True(AdminProvider.UpdatepointsInGroupInfo(group));
            group.Name = "Face";
            Assert.True(AdminProvider.UpdateGroupInfo(group));

            GroupHuyetEntity stored = Assert.Single(HuyetProvider.GetGroupHuyet());
            Assert.Equal("Face", stored.Name);
            HuyetBoHuyetEntity point = Assert.Single(stored.Huyets);
            // Each stored point carries its group's AutoID as BoHuyetID.
            Assert.Equal(new object[] { 5, group.AutoID, "press", 3 }, new object[] { point.PointID, point.BoHuyetID, point.Action, point.CountAction });

            Assert.True(AdminProvider.RemoveGroupInfo(group));
            Assert.Empty(HuyetProvider.GetGroupHuyet());
        }

        [Fact]
        public void GroupsWithoutPointsAreLeftOutWhenAsked()
        {
            GroupHuyetEntity full = AddGroup("Full");
            AddGroup("Empty");
            full.Huyets = new List<HuyetBoHuyetEntity> { new HuyetBoHuyetEntity { PointID = 1 } };
            AdminProvider.UpdatepointsInGroupInfo(full);

            // Groups are listed in insertion order; passing true drops "Empty" because it has no
            // points.
            Assert.Equal(new[] { "Full", "Empty" }, HuyetProvider.GetGroupHuyet().Select(g => g.Name));
            Assert.Equal("Full", Assert.Single(HuyetProvider.GetGroupHuyet(true)).Name);
        }

        [Fact]
        public void VideoLinksOfAGroupAreAddedListedAndRemoved()
        {
            GroupHuyetEntity group = AddGroup("Head");
            Assert.True(AdminProvider.AddLinkYoutube(new GroupHuyetLinkEntity { GroupID = group.AutoID, Link = "a" }));
            Assert.True(AdminProvider.AddLinkYoutube(new GroupHuyetLinkEntity { GroupID = group.AutoID, Link = "b" }));
            // This link belongs to a different group id and must not show up in the listing below.
            Assert.True(AdminProvider.AddLinkYoutube(new GroupHuyetLinkEntity { GroupID = group.AutoID + 1, Link = "other" }));

            List<GroupHuyetLinkEntity> links = AdminProvider.GetAllLinkYouTube(group.AutoID);
            // Index numbers the listed links from 1 in order, so links "a" and "b" read as "a1"
            // and "b2".
            Assert.Equal(new[] { "a1", "b2" }, links.Select(l => l.Link + l.Index));

            // Removal goes by LinkID, not by group.
            Assert.True(AdminProvider.RemoveLink(links[0].LinkID));
            Assert.Equal("b", Assert.Single(AdminProvider.GetAllLinkYouTube(group.AutoID)).Link);
        }
    }
}
