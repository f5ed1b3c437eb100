/*
 * Draws one straight red segment between two public points with a round-capped pen. The one-pixel
 * thickness is divided by ScaleValue, which keeps the stroke about one pixel wide when g is itself
 * scaled by ScaleValue. At ScaleValue 4 the pen width is 0.25.
 */
using System.Drawing;
using System.Drawing.Drawing2D;


namespace ROIEdit
{
    public class CanvasLine
    {
        public float ScaleValue;
        private int Thickness;

        public Point StartPoint;
        public Point EndPoint;

        public CanvasLine()
        {
            StartPoint = new Point(0, 0);
            EndPoint = new Point(0, 0);
            ScaleValue = 1.0f;
            Thickness = 1;
        }
        public void Draw(Graphics g)
        {
            using (Pen DrawPen = new Pen(Brushes.Red, Thickness / ScaleValue))
            {
                DrawPen.EndCap = LineCap.Round;
                DrawPen.DashCap = DashCap.Round;
                DrawPen.LineJoin = LineJoin.Round;
                DrawPen.StartCap = LineCap.Round;
                DrawPen.MiterLimit = 10.0f;
                g.DrawLine(DrawPen, StartPoint, EndPoint);
            }
        }
    }
}
