// Stand-in for the report engine's image converter (Stimulsoft.Base.Drawing), which no package
// registry here serves.
using System;
using System.Drawing;
using System.IO;

namespace Stimulsoft.Base.Drawing
{
    public class StiImageConverter
    {
        /// <summary>Decodes base64 text of an image file (PNG, JPEG, ...) into an image.</summary>
        public static Image StringToImage(string base64)
        {
            return Image.FromStream(new MemoryStream(Convert.FromBase64String(base64)));
        }
    }
}
