/*
 * Runs sign-in and the group report through the example's own host, in-process, against a per-test
 * copy of the example web root that sits on top of the fresh database the base class has already
 * built. The constructor copies the site files first and only then creates the host, so the host
 * starts on a complete web root. Each test passes a command word and its arguments to the host and
 * compares the text the host returns.
 */
using System;
using System.IO;
using Entity;
using Xunit;

namespace Business.Tests
{
    /// <summary>
    /// Sign-in and the group report inside an ASP.NET request, served in-process by the example's
    /// host on a copy of its web root.
    /// </summary>
    public class ExampleHostTests : TestDatabase
    {
        private readonly Example.Host host;

        public ExampleHostTests()
        {
            // The path goes up four folders from the test binary folder to reach example/web.
            string example = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "example", "web"));
            foreach (string file in Directory.GetFiles(example, "*", SearchOption.AllDirectories))
            {
                // The relative part is the source path minus the example folder and its separator.
                string target = Path.Combine(WebRoot, file.Substring(example.Length + 1));
                // Skipping App_Data keeps the database the base constructor already made, since
                // File.Copy without overwrite throws on an existing target.
                if (!target.StartsWith(Path.Combine(WebRoot, "App_Data")))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    File.Copy(file, target);
                }
            }
            host = Example.Host.Create(WebRoot);
        }

        [Fact]
        public void SignInSetsTheAuthCookieOnlyForTheRightPasswordOfAnActiveUser()
        {
            Assert.Equal("sign-in: accepted, isAdmin: 0, cookie: .ASPXAUTH\n", host.Process(new[] { "user", "lan", "secret" }));
            Assert.Equal("sign-in: refused, isAdmin: , cookie: none\n", host.Process(new[] { "user", "lan", "wrong" }));

            // The password is right, but Active "0" alone must make the sign-in fail.
            UserProvider.AddUser(new UsersEntity { UserName = "old", Password = "secret", Active = "0", Admin = "0" });
            Assert.Equal("sign-in: refused, isAdmin: , cookie: none\n", host.Process(new[] { "user", "old", "secret" }));
        }

        [Fact]
        public void GroupReportHoldsThePictureNameAndPointList()
        {
            string output = host.Process(new[] { "group", "Head", "2:300:400:1", "0:100:200:2" });
            // The template path is resolved against the copied web root.
            Assert.Contains("report: " + Path.Combine(WebRoot, "ReportTemplates", "GroupPoint.mrt") + "\nimg: 600x800\ntbxName: Head\ntbxListPoint: 1, 2\n", output);
        }
    }
}
