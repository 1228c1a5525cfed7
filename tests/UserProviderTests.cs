/*
 * Covers adding, changing, listing and removing users, and checks that a password or license key
 * that matches nothing fails.
 */
using System;
using System.Linq;
using Entity;
using Xunit;

namespace Business.Tests
{
    public class UserProviderTests : TestDatabase
    {
        [Fact]
        public void UsersAreAddedChangedListedAndRemoved()
        {
            Assert.True(UserProvider.AddUser(new UsersEntity { UserName = "lan", Password = "a1", Active = "1", Admin = "0" }));
            Assert.True(UserProvider.AddUser(new UsersEntity { UserName = "old", Password = "b2", Active = "0", Admin = "0" }));

            // The update sets Name, Admin and BOD, but the stored password stays "a1" until
            // ChangePass below.
            Assert.True(UserProvider.UpdateUserInfo(new UsersEntity { UserName = "lan", Name = "Lan", Active = "1", Admin = "1", BOD = new DateTime(1990, 2, 3) }));
            Assert.True(UserProvider.ChangePass(new UsersEntity { UserName = "lan", Password = "c3" }));

            // Two users were added, but only "lan" is expected in the list, so inactive "old" is
            // not listed.
            UsersEntity user = Assert.Single(UserProvider.GetAllUser());
            // BODString is month/day/year: 3 February 1990 gives "02/03/1990".
            Assert.Equal(new[] { "lan", "c3", "Lan", "1", "02/03/1990" }, new[] { user.UserName, user.Password, user.Name, user.Admin, user.BODString });

            Assert.True(UserProvider.RemoveUser(new UsersEntity { UserName = "lan" }));
            Assert.Empty(UserProvider.GetAllUser());
        }

        [Fact]
        public void UnchangedUserInfoIsASuccessWithoutASave()
        {
            UserProvider.AddUser(new UsersEntity { UserName = "lan", Password = "a1", Active = "1" });
            // An unchanged password still returns true; an unknown user returns false.
            Assert.True(UserProvider.ChangePass(new UsersEntity { UserName = "lan", Password = "a1" }));
            Assert.False(UserProvider.ChangePass(new UsersEntity { UserName = "nobody", Password = "a1" }));
        }

        [Fact]
        public void LicenseKeyThatNoUserHasIsRefused()
        {
            UserProvider.AddUser(new UsersEntity { UserName = "lan", Password = "a1", Active = "1" });
            Assert.False(UserProvider.Login("not-a-key"));
        }
    }
}
