using System.Drawing;
using System.Windows.Forms;

namespace ROIEdit.Tests
{
    // Does to a shape what a canvas does: paints it on a clear bitmap, hands it a drag, asks it
    // about a selection region.
    internal static class Canvas
    {
        public static Bitmap Paint(BaseObject shape, double scale, Point offset)
        {
            Bitmap bmp = new Bitmap(128, 128);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                shape.Draw(g, scale, offset);
            }
            return bmp;
        }

        // Opaque enough to be a line or a handle, not the faint fill.
        public static bool Solid(Bitmap bmp, int x, int y)
        {
            return bmp.GetPixel(x, y).A > 128;
        }

        public static void Drag(BaseObject shape, Control sender, Point from, Point to)
        {
            shape.MouseDown(sender, from);
            shape.MouseMove(sender, to);
            shape.MouseUp(sender, to);
        }

        public static bool Intersects(BaseObject shape, Rectangle selection)
        {
            using (Bitmap bmp = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                return shape.IsIntersect(new Region(selection), g);
            }
        }

        public static int RowWidth(Bitmap bmp, int y)
        {
            int count = 0;
            for (int x = 0; x < bmp.Width; x++)
            {
                if (Solid(bmp, x, y))
                {
                    count++;
                }
            }
            return count;
        }
    }
}
