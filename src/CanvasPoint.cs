/*
 * Fills a red disc centred on a fixed canvas position. Both radii are divided by ScaleValue before
 * the ellipse box is built, which keeps the disc's on-screen size steady under a matching zoom.
 * With radius 10 and ScaleValue 2, the box is 10 by 10 and starts at (x-5, y-5).
 */
using System.Drawing;

namespace ROIEdit
{ 
    public class CanvasPoint
    {
        private int RadiusX;
        private int RadiusY;
        public float ScaleValue;
        private int Thickness;
        private Brush DrawBrush;

        private Point PositionOnCanvas;

        public CanvasPoint(Point pt)
        {
            PositionOnCanvas = pt;
            ScaleValue = 1.0f;
            Thickness = 1;
            RadiusX = 10;
            RadiusY = 10;
            DrawBrush = Brushes.Red;
        }

        public void Draw(Graphics g)
        {
            float radiusX_scale = RadiusX / ScaleValue;
            float radiusY_scale = RadiusY / ScaleValue;

            RectangleF rct = new RectangleF(PositionOnCanvas.X - radiusX_scale, PositionOnCanvas.Y - radiusY_scale, radiusX_scale * 2, radiusY_scale * 2);
            g.FillEllipse(DrawBrush, rct);
        }
    }
}
