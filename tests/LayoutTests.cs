/*
 * Checks the group layout picture that comes back as a Base64 string: a 600x800 bitmap with a red
 * dot at each point.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Entity;
using Xunit;

namespace Business.Tests
{
    public class LayoutTests : TestDatabase
    {
        [Fact]
        public void GroupLayoutIsAPictureWithADotOnEachPoint()
        {
            // With no mirror flag, only one point is returned; [0] is that point.
            PointEntity point = AdminProvider.AddNewDataPoint(new PointEntity { Number = "1", Region = "2", XReal = 300, YReal = 400 })[0];
            GroupHuyetEntity group = new GroupHuyetEntity { Huyets = new List<HuyetBoHuyetEntity> { new HuyetBoHuyetEntity { PointID = point.AutoID } } };

            using (Bitmap layout = new Bitmap(new MemoryStream(Convert.FromBase64String(HuyetProvider.GetBitmapLayout(group)))))
            {
                Assert.Equal(new Size(600, 800), layout.Size);
                // One cell fills the picture: the front face is scaled by 899 / 600 and moved down 20 pixels.
                Assert.Equal(Color.FromArgb(255, 255, 0, 0), layout.GetPixel(200, 287));
                Assert.Equal(Color.FromArgb(255, 255, 255, 255), layout.GetPixel(300, 600));
            }

            group.Huyets[0].PointID = 99;
            // A group whose point id matches no stored point gives an empty string, not a blank
            // picture.
            Assert.Equal("", HuyetProvider.GetBitmapLayout(group));
        }
    }
}
