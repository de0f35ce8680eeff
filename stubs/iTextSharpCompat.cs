// Stand-in: the iTextSharp 5 members that DataFile uses and that the served package
// iTextSharp.LGPLv2.Core (the iTextSharp 4.1.6 API) spells otherwise or lacks.
// Each member hands its work to the package.
using System.IO;

namespace iTextSharp.text
{
    public static class ITextSharp5Compat
    {
        extension(BaseColor)
        {
            public static BaseColor WHITE => BaseColor.White;
            public static BaseColor GREEN => BaseColor.Green;
            public static BaseColor BLACK => BaseColor.Black;
        }

        extension(Image)
        {
            /// <summary>The picture as PNG bytes, handed to Image.GetInstance(byte[]).</summary>
            public static Image GetInstance(System.Drawing.Image image, BaseColor color)
            {
                using (var stream = new MemoryStream())
                {
                    image.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                    return Image.GetInstance(stream.ToArray());
                }
            }
        }
    }
}
