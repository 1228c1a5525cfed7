/*
 * Exercises AdminProvider's Body and SubBody operations against the database the TestDatabase base
 * class gives each test. The assertions need the Bodies table empty and SubBodies holding
 * positions 0 to 5 when a test begins. Bodies go through add, read, update and remove; sub-bodies
 * through listing and item replacement.
 */
using System.Collections.Generic;
using System.Linq;
using Entity;
using Xunit;

namespace Business.Tests
{
    public class BodyTests : TestDatabase
    {
        [Fact]
        public void BodiesAreAddedUpdatedAndRemoved()
        {
            // The body is added with no PositionID set, and its one item is stored along with it.
            Assert.True(AdminProvider.AddBodyItem(new BodyEntity { Description = "Arm", Gender = "M", Type = "1", X = 3, Y = 4, Item = new List<BodyItemEntity> { new BodyItemEntity { BoHuyetID = 9, Description = "i" } } }));
            BodyEntity body = Assert.Single(AdminProvider.GetAllBodyItem());
            // Y is stored but left unchecked here.
            Assert.Equal(new object[] { "Arm", "M", 3, 9, "i" }, new object[] { body.Description, body.Gender, body.X, body.Item[0].BoHuyetID, body.Item[0].Description });

            body.Description = "Hand";
            body.Item.Add(new BodyItemEntity { BoHuyetID = 10 });
            Assert.True(AdminProvider.UpdateBodyItem(body));
            body = Assert.Single(AdminProvider.GetAllBodyItem());
            Assert.Equal("Hand", body.Description);
            // Sequence equality checks order, so the kept item 9 must come back ahead of the added
            // item 10.
            Assert.Equal(new[] { 9, 10 }, body.Item.Select(i => i.BoHuyetID));

            // PositionID comes back as the text of the int key, so it parses.
            Assert.True(AdminProvider.RemoveBodyItem(int.Parse(body.PositionID)));
            Assert.Empty(AdminProvider.GetAllBodyItem());
        }

        [Fact]
        public void UnchangedBodySavedBackKeepsItsItems()
        {
            AdminProvider.AddBodyItem(new BodyEntity { Description = "Arm", Item = new List<BodyItemEntity> { new BodyItemEntity { BoHuyetID = 9 } } });
            BodyEntity body = AdminProvider.GetAllBodyItem()[0];
            // Saving back a body just read, unchanged, must keep its item.
            Assert.True(AdminProvider.UpdateBodyItem(body));
            Assert.Equal(9, AdminProvider.GetAllBodyItem()[0].Item.Single().BoHuyetID);

            body.PositionID = "arm";
            // A PositionID that is not a number makes the update return false rather than throw.
            Assert.False(AdminProvider.UpdateBodyItem(body));
        }

        [Fact]
        public void SubBodiesAreListedAndTheirItemsReplaced()
        {
            List<SubBodyEntity> subBodies = AdminProvider.GetAllSubBodyItem();
            // Six sub-bodies already exist, listed in ascending PositionID order.
            Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, subBodies.Select(s => s.PositionID));

            // Given that order, index 5 holds PositionID 5.
            SubBodyEntity nose = subBodies[5];
            nose.Items = new List<SubBodyItemEntity> { new SubBodyItemEntity { BoHuyetID = 2, Description = "tip" } };
            Assert.True(AdminProvider.UpdateSubBodyItem(nose));
            nose.Description = "Nose tip";
            nose.Items[0].BoHuyetID = 3;
            // The second update replaces the item rather than adding one, so one item remains,
            // with BoHuyetID 3.
            Assert.True(AdminProvider.UpdateSubBodyItem(nose));

            nose = AdminProvider.GetAllSubBodyItem()[5];
            SubBodyItemEntity item = Assert.Single(nose.Items);
            // SubBodyID comes back as the sub-body's PositionID, 5, though the test never set it.
            Assert.Equal(new object[] { "Nose tip", 3, 5 }, new object[] { nose.Description, item.BoHuyetID, item.SubBodyID });
        }
    }
}
