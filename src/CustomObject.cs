/*
 * Gives every BaseObject member a do-nothing default and adds shared selection state and geometry
 * helpers for the shape classes. Subclasses store the current zoom and pan in Scale and Offset
 * when they draw, and reuse these values in their hit tests. The helpers map world points to
 * screen points by shifting and then scaling, rounding half away from zero, and they compute pixel
 * bounding boxes.
 */
using System.Collections.Generic;
using System.Drawing;

namespace ROIEdit
{
    public class CustomObject : BaseObject
    {
        public Color DrawColor; //物件顯示顏色

        public bool IsSelect;

        public bool IsMultiSelect;

        public bool OnlyMove;

        public double Scale;

        public Point Offset;

        public CustomObject()
        {
            IsSelect = false;
            IsMultiSelect = false;
            OnlyMove = false;
        }

        public override bool Contain(Point pt)
        {
            return false;
        }

        public override bool IsIntersect(Region reg, Graphics g)
        {
            return false;
        }

        public override void Draw(Graphics g, double scale, Point offset)
        {
        }

        public override void MouseDown(object sender, Point pt)
        {
        }

        public override void MouseMove(object sender, Point pt)
        {
        }

        public override void MouseUp(object sender, Point pt)
        {
        }

        public override List<Point> GetPoints()
        {
            // There are no points at this level, so this returns null rather than an empty list.
            return null;
        }

        //偏移座標
        protected void OffsetPointArray(Point[] ary_pt, int offset_x, int offset_y)
        {
            // Points are shifted in place. Point is a struct, so writing through ary_pt[i] changes
            // the array element itself.
            int len = ary_pt.Length;
            for (int i = 0; i < len; i++)
            {
                ary_pt[i].X = ary_pt[i].X + offset_x;
                ary_pt[i].Y = ary_pt[i].Y + offset_y;
            }
        }
        //縮放座標
        protected void ScalePointArray(Point[] ary_pts, float scale)
        {
            int len = ary_pts.Length;
            for (int i = 0; i < len; i++)
            {
                ary_pts[i] = ScalePoint(ary_pts[i], scale);
            }
        }
        //縮放座標
        protected Point ScalePoint(Point point, double scale)
        {
            // Adding ±0.5 before truncating rounds half away from zero. X 3 at scale 1.5 gives
            // 4.5, which becomes 5. X -3 gives -4.5, which becomes -5.
            return new Point(
                   (int)((point.X * scale) + ((point.X * scale) >= 0.0 ? 0.5 : -0.5)),
                   (int)((point.Y * scale) + ((point.Y * scale) >= 0.0 ? 0.5 : -0.5)));
        }
        //縮放大小
        protected Size ScaleSize(Size size, double scale)
        {
            return new Size(
                     (int)((size.Width * scale) + ((size.Width * scale) >= 0.0 ? 0.5 : -0.5)),
                     (int)((size.Height * scale) + ((size.Height * scale) >= 0.0 ? 0.5 : -0.5)));
        }
        //縮放矩形物件
        protected Rectangle ScaleRect(Rectangle rect, double scale)
        {
            return new Rectangle(ScalePoint(rect.Location, scale), ScaleSize(rect.Size, scale));
        }
        //取得座標集合的包圍盒子
        protected Rectangle BoundingBox(Point[] points)
        {
            // The extremes start at opposite limits so that the first point sets all four.
            int max_x = int.MinValue;
            int max_y = int.MinValue;
            int min_x = int.MaxValue;
            int min_y = int.MaxValue;
            foreach (Point p in points)
            {
                if (p.X > max_x)
                {
                    max_x = p.X;
                }
                if (p.X < min_x)
                {
                    min_x = p.X;
                }
                if (p.Y > max_y)
                {
                    max_y = p.Y;
                }
                if (p.Y < min_y)
                {
                    min_y = p.Y;
                }
            }
            // The +1 makes the right and bottom edges exclusive, so the box covers every pixel.
            // Points (2,3) and (5,1) give X 2, Y 1, width 4 and height 3.
            return Rectangle.FromLTRB(min_x, min_y, max_x + 1, max_y + 1);
        }
    }
}
