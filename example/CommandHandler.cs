/*
 * Reads the repeated "a" query values and uses the first to choose between signing a user in and
 * building a point group. Signing in adds the user when the name is new, logs in and writes the
 * outcome with the response cookie names. The group path stores each point, creates the group and
 * reloads it by name before attaching the members in command order. It then decodes the group's
 * base64 layout to a PNG under App_Data and feeds the same image to a report whose variables it
 * echoes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Web;
using Business;
using Entity;
using Stimulsoft.Report;

namespace Example
{
    /// <summary>
    /// Calls the library inside the request, on the words the command line gave:
    /// "user NAME PASSWORD" or "group NAME REGION:XREAL:YREAL:NUMBER ...".
    /// </summary>
    public class CommandHandler : IHttpHandler
    {
        public bool IsReusable
        {
            get { return false; }
        }

        public void ProcessRequest(HttpContext context)
        {
            // Values keep their query order, so ?a=user&a=bob&a=pw gives ["user","bob","pw"]; any
            // first word other than "user" takes the group path.
            string[] words = context.Request.QueryString.GetValues("a");
            if (words[0] == "user")
            {
                SignIn(context, words[1], words[2]);
            }
            else
            {
                // Each remaining word splits on colons, so "R1:10:20:5" becomes region "R1", x 10,
                // y 20, number "5".
                GroupReport(context, words[1], words.Skip(2).Select(w => w.Split(':')).ToList());
            }
        }

        private static void SignIn(HttpContext context, string name, string password)
        {
            if (!UserProvider.GetAllUser().Any(u => u.UserName == name))
            {
                // The new user is active and not an admin, and Login below uses the same password.
                UserProvider.AddUser(new UsersEntity { UserName = name, Password = password, Active = "1", Admin = "0" });
            }
            // Login fills this through ref.
            string isAdmin = null;
            bool signedIn = UserProvider.Login(name, password, ref isAdmin);
            string[] cookies = context.Response.Cookies.AllKeys;
            context.Response.Write(String.Format("sign-in: {0}, isAdmin: {1}, cookie: {2}\n", signedIn ? "accepted" : "refused", isAdmin,
                cookies.Length > 0 ? String.Join(", ", cookies) : "none"));
        }

        private static void GroupReport(HttpContext context, string name, List<string[]> points)
        {
            List<HuyetBoHuyetEntity> members = new List<HuyetBoHuyetEntity>();
            foreach (string[] p in points)
            {
                // The first element of the returned collection supplies the stored point's AutoID.
                PointEntity point = AdminProvider.AddNewDataPoint(new PointEntity { Region = p[0], XReal = int.Parse(p[1]), YReal = int.Parse(p[2]), Number = p[3] })[0];
                // PointIndex is 1-based in command order, so the third point gets 3.
                members.Add(new HuyetBoHuyetEntity { PointID = point.AutoID, Number = point.Number, PointIndex = members.Count + 1 });
            }
            AdminProvider.AddGroupInfo(new GroupHuyetEntity { Name = name });
            // Last picks the final match when several groups share the name.
            GroupHuyetEntity group = HuyetProvider.GetGroupHuyet().Last(g => g.Name == name);
            group.Huyets = members;
            AdminProvider.UpdatepointsInGroupInfo(group);

            string layout = HuyetProvider.GetBitmapLayout(group);
            string file = context.Server.MapPath("~/App_Data/" + name + ".png");
            File.WriteAllBytes(file, Convert.FromBase64String(layout));
            context.Response.Write(String.Format("group {0}: AutoID {1}, {2} points\nlayout: {3}\n", name, group.AutoID, members.Count, file));

            string numbers = String.Join(", ", members.Select(m => m.Number));
            // The layout goes in again as a data URI, with the numbers joined, such as "5, 7".
            StiReport report = HuyetProvider.GetGroupPointReport("Group Point", "data:image/png;base64," + layout, name, numbers);
            Image img = (Image)report.Dictionary.Variables["img"].ValueObject;
            context.Response.Write(String.Format("report: {0}\nimg: {1}x{2}\ntbxName: {3}\ntbxListPoint: {4}\n", report.ReportFile, img.Width, img.Height,
                report.Dictionary.Variables["tbxName"].Value, report.Dictionary.Variables["tbxListPoint"].Value));
        }
    }
}
