using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Common
{
    /// <summary>
    /// The region pictures GetBitmapLayout draws points on (blank placeholders of the sizes its
    /// code uses, shipped in the assembly), and the PNG-to-base64 step for its result.
    /// </summary>
    public class clsImageProcess
    {
        public static readonly Bitmap _EarLeft = new Bitmap(typeof(clsImageProcess), "EarLeft.png");
        public static readonly Bitmap _EarRight = new Bitmap(typeof(clsImageProcess), "EarRight.png");
        public static readonly Bitmap _HafFaceLeft = new Bitmap(typeof(clsImageProcess), "HafFaceLeft.png");
        public static readonly Bitmap _HafFaceRight = new Bitmap(typeof(clsImageProcess), "HafFaceRight.png");
        public static readonly Bitmap _FrontFace = new Bitmap(typeof(clsImageProcess), "FrontFace.png");
        public static readonly Bitmap _Nose = new Bitmap(typeof(clsImageProcess), "Nose.png");

        public static string BitmapToBase64(Bitmap bmp)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                bmp.Save(stream, ImageFormat.Png);
                return Convert.ToBase64String(stream.ToArray());
            }
        }
    }
}
