/*
 * Holds a hit-type enum and two static helpers. One counts how many distinct runtime classes
 * appear in a list of shapes. The other draws one bitmap onto another at a chosen opacity.
 */
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
namespace ROIEdit
{
    public enum HitType
    {
        None, Body, UL, UR, LR, LL, L, R, T, B
    };

    public static class Tools
    {
        public static int CountDifferntType(List<CustomObject> obj_list)
        {
            // Counts runtime types, not instances. Two polygons and one rectangle give 2, and an
            // empty list gives 0.
            return obj_list.Select(x => x.GetType()).Distinct().Count();
        }
        public static void MatrixBlend(Bitmap image1, Bitmap image2, byte alpha)
        {
            // The byte alpha is mapped to a 0-to-1 opacity; 128 gives about 0.502. Through the
            // matrix's fourth diagonal entry, this value multiplies image2's own alpha.
            float a = (float)alpha / byte.MaxValue;

            ColorMatrix matrix = new ColorMatrix(new[] {
                    new float[] { 1, 0, 0, 0, 0 }
                    , new float[] { 0, 1, 0, 0, 0 }
                    , new float[] { 0, 0, 1, 0, 0 }
                    , new float[] { 0, 0, 0, a, 0 }
                    , new float[] { 0, 0, 0, 0, 1 }
                });
            using (ImageAttributes imageAttributes = new ImageAttributes())
            using (Graphics g = Graphics.FromImage(image1))

            {
                imageAttributes.SetColorMatrix(matrix);

                g.CompositingMode = CompositingMode.SourceOver;
                g.CompositingQuality = CompositingQuality.HighQuality;

                // image2 is stretched over the whole of image1 and drawn into image1 itself. An
                // alpha of 0 leaves image1 unchanged.
                g.DrawImage(image2,

                    new Rectangle(0, 0, image1.Width, image1.Height),

                    0, 0, image2.Width, image2.Height,

                    GraphicsUnit.Pixel, imageAttributes);
            }
        }
    }
}
