/*
 * A polygon region that draws itself, reports hits and lets the mouse drag either one vertex or
 * the whole shape. It keeps the vertices in world coordinates next to a Region built from them,
 * and every edit rebuilds that Region so IsVisible and intersection tests follow the outline. Draw
 * must run before any hit test, because it stores the Scale that sizes the control-point hit
 * boxes. MouseDown picks what to drag and records an anchor. MouseMove updates the cursor and,
 * while the button is down, applies deltas from the anchor; MouseUp ends the drag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;

namespace ROIEdit
{
    public class CustomPolygon : CustomObject
    {
        //----------畫點座標集合----------
        private List<Point> _Points;
        //-------控制點半徑、選取的控制點----------
        private int _RadiusX_ControlPoint;
        private int _RadiusY_ControlPoint;
        /// <summary>
        /// This fill area serves hit and intersection tests, and it is kept in step with _Points by
        /// the constructors and by MouseMove.
        /// </summary>
        private Region _Polygon;
        //----滑鼠事件-------
        private bool mIsClick;
        /// <summary>
        /// Set when a press lands on the body, or on any press when OnlyMove is set during
        /// multi-select. While it is set, MouseMove translates every vertex. MouseUp clears it.
        /// </summary>
        public bool mMove;
        /// <summary>
        /// Holds the last mouse position. MouseMove applies the change from here and then advances
        /// it, so each step moves the shape only by the increment.
        /// </summary>
        private int oldX, oldY;
        //-----選中的控制點-----
        public int SelectedControlPoint = -1;

        //---訂閱模式物件----
        public ConcreteSubject SelectedChangle_Notify;        //選中狀態改變時,發佈
        public ConcreteSubject SelectedByMouseDown_Notify;        //滑鼠按下時,選中,發佈

        private int _ID;
        /// <summary>
        /// Setting the ID also stamps it on both notifiers, so observers receive it with each
        /// notification.
        /// </summary>
        public int ID
        {
            get { return _ID; }
            set
            {
                _ID = value;
                SelectedChangle_Notify.ID = _ID;
                SelectedByMouseDown_Notify.ID = _ID;
            }
        }

        public Region Polygon
        {
            get { return _Polygon; }
        }

        public CustomPolygon(List<Point> pts)
        {
            DrawColor = Color.Red;
            // The caller's list itself is kept, not a copy, so later drags change that list too.
            _Points = pts;
            GraphicsPath gph = new GraphicsPath();
            gph.AddPolygon(_Points.ToArray());
            _Polygon = new Region(gph);
            InitData();
        }
        public CustomPolygon(List<Point> pts, Color clr)
        {
            DrawColor = clr;
            _Points = pts;
            GraphicsPath gph = new GraphicsPath();
            gph.AddPolygon(_Points.ToArray());
            _Polygon = new Region(gph);
            InitData(); 
        }
        private void InitData()
        {
            SelectedControlPoint = -1;
            _RadiusX_ControlPoint = 5;
            _RadiusY_ControlPoint = 5;
            IsSelect = false;
            IsMultiSelect = false;
            OnlyMove = false;
            SelectedChangle_Notify = new ConcreteSubject();
            SelectedByMouseDown_Notify = new ConcreteSubject(); 
        }
        public override bool Contain(Point pt)
        {
            //判斷控制點
            int index = this.GetSelectControlPointIndex(pt);
            // Control-point boxes are tested first. They reach up to the radius beyond the
            // outline, so a point just beside a vertex still counts as inside.
            if (index != -1)
            {
                return true;
            }
            if (_Polygon.IsVisible(pt))
            {
                return true;
            }
            return false;
        }
        public override bool IsIntersect(Region reg, Graphics g)
        {
            using (Region clone = reg.Clone())
            {
                clone.Intersect(_Polygon);

                // The intersection is made on a clone, so the caller's region is left unchanged.
                return !clone.IsEmpty(g);
            }
        }
        public override void Draw(Graphics g, double scale, Point offset)
        {
            Scale = scale;
            Offset = offset;

            //建立畫筆
            using (Pen mPen = new Pen(DrawColor, 1f))
            {
                mPen.EndCap = LineCap.Round;
                mPen.DashCap = DashCap.Round;
                mPen.LineJoin = LineJoin.Round;
                mPen.StartCap = LineCap.Round;
                mPen.MiterLimit = 10.0f;

                Point[] pts = _Points.ToArray();
                // World points become screen points by shifting by -offset and then scaling.
                // Vertex (110,50) with offset (100,0) and scale 2 becomes (20,100).
                OffsetPointArray(pts, -offset.X, -offset.Y);
                ScalePointArray(pts, (float)scale);

                // The mode is saved so the HighSpeed switch used for tiny shapes does not carry
                // over to later drawing on g.
                SmoothingMode saveMode = g.SmoothingMode;
                Rectangle rect = BoundingBox(pts);
                //小範圍物件高速顯示
                if (rect.Width < 5 && rect.Height < 5)
                {
                    g.SmoothingMode = SmoothingMode.HighSpeed;
                }
                // Alpha 25 out of 255 gives a faint tint. The outline is drawn afterwards, so it
                // sits on top of the fill.
                using (SolidBrush brsh = new SolidBrush(Color.FromArgb(25, DrawColor.R, DrawColor.G, DrawColor.B)))
                {
                    g.FillPolygon(brsh, pts);
                }
                g.DrawPolygon(mPen, pts);
                g.SmoothingMode = saveMode;

                 
                if (IsSelect)           //如果物件被選取
                {                 
                    // 繪製多邊形物件的控制點
                    foreach (Point pt in pts)
                    {
                        using (SolidBrush brsh = new SolidBrush(DrawColor))
                        {
                            // Handles are drawn in screen pixels with a fixed radius of 5. GetRect
                            // sizes the matching hit box in world units by dividing by Scale.
                            g.FillEllipse(brsh, new Rectangle(pt.X - _RadiusX_ControlPoint, pt.Y - _RadiusY_ControlPoint,
                                                              _RadiusX_ControlPoint * 2, _RadiusY_ControlPoint * 2));
                        }
                    }

                }
            }
        }
        public override void MouseDown(object sender, Point pt)
        {
            mIsClick = true;

            if (!IsMultiSelect)
            {
                // Records the vertex under the pointer, or -1 for none. A press inside the outline
                // also arms a whole-shape move, but a vertex hit takes priority in MouseMove.
                SelectedControlPoint = GetSelectControlPointIndex(pt);
                if (_Polygon.IsVisible(pt))
                {
                    mMove = true;
                }
                if (OnlyMove)
                {
                    // With OnlyMove, a vertex hit is turned into a body move and the vertex choice
                    // is cleared, so the outline keeps its shape.
                    if ((SelectedControlPoint != -1) || (mMove == true))
                    {
                        mMove = true;

                    }
                    SelectedControlPoint = -1;
                }
            }
            else//多選狀態
            {
                // Multi-select never edits single vertices. With OnlyMove set, the press moves the
                // shape wherever it landed.
                SelectedControlPoint = -1;
                if (OnlyMove)
                {
                    mMove = true;
                }
            }
            oldX = pt.X;
            oldY = pt.Y;
        }
        public override void MouseUp(object sender, Point pt)
        {
            mIsClick = false;
            // SelectedControlPoint keeps its value, but MouseMove ignores it while mIsClick is
            // false.
            mMove = false;
        }
        public override void MouseMove(object sender, Point pt)
        {
            // An unselected shape neither changes the cursor nor reacts to drags.
            if (!IsSelect)
            {
                return;
            }
            
            // The cursor is set by reflection, so sender must expose a public, settable Cursor
            // property, such as the one on a WinForms Control.
            Type type = sender.GetType();
            PropertyInfo pi = type.GetProperty("Cursor");

            int index = GetSelectControlPointIndex(pt);
            bool insidePolygon = false;
            if (_Polygon.IsVisible(pt))
            {
                insidePolygon = true;
            }
            // The cursor becomes Hand over a vertex unless OnlyMove is set, SizeAll inside the
            // outline and Arrow elsewhere. This runs on every move, whether or not the button is
            // pressed.
            if ((index != -1) && (!this.OnlyMove))
            {
                pi.SetValue(sender, Cursors.Hand, null);
            }
            else
            {
                if ( insidePolygon == true)
                {
                    pi.SetValue(sender, Cursors.SizeAll, null);
                }
                else
                {
                    pi.SetValue(sender, Cursors.Arrow, null);
                }
            }
            if (!mIsClick)
            {
                return;
            }

            // The vertex moves by the increment since the last event. With anchor (10,10) and pt
            // (13,8), it moves by (3,-2).
            if (SelectedControlPoint != -1)
            {
                Point point = _Points[SelectedControlPoint];
                point.X = point.X+ (pt.X - oldX);
                point.Y = point.Y+ (pt.Y - oldY);
                _Points[SelectedControlPoint] = point;

                using (GraphicsPath mp = new GraphicsPath())
                {
                    mp.AddPolygon(_Points.ToArray());
                    // Emptying and then uniting refreshes the existing Region object in place, so
                    // Polygon keeps returning the same instance.
                    _Polygon.MakeEmpty();
                    _Polygon.Union(mp);
                }
            }
            else
            {
                if (mMove == true)
                {
                    for (int i = 0; i < _Points.Count; i++)
                    {
                        Point point = _Points[i];
                        point.X = point.X + (pt.X - oldX);
                        point.Y = point.Y + (pt.Y - oldY);
                        _Points[i] = point;
                    }
                    using (GraphicsPath mp = new GraphicsPath())
                    {
                        mp.AddPolygon(_Points.ToArray());

                        // For a body move, the old Region is disposed and replaced, so a Region
                        // obtained from Polygon before this point no longer refers to the current
                        // outline.
                        _Polygon.Dispose();
                        _Polygon = new Region(mp);
                    }
                }
            }
            oldX = pt.X;
            oldY = pt.Y;

        }
        public override List<Point> GetPoints()
        {
            // Returns a copy, so callers cannot change the vertices behind the Region.
            return new List<Point>(_Points);
        }
        private Rectangle GetRect(Point pos)
        {
            // The radius is given in screen pixels and is divided by Scale to get world units.
            // Radius 5 at Scale 2 gives 2. At Scale 10 it truncates to 0 and is raised to 1.
            int radiusX = (int)(_RadiusX_ControlPoint / this.Scale);
            int radiusY = (int)(_RadiusY_ControlPoint / this.Scale);
            //最小值為1
            radiusX = (radiusX < 1) ? 1 : radiusX;
            radiusY = (radiusY < 1) ? 1 : radiusY;

            return new Rectangle(pos.X - radiusX, pos.Y - radiusY, radiusX * 2, radiusY * 2);
        }
        /// <summary>
        /// Returns the first vertex whose box holds p, so the lower index wins where boxes overlap.
        /// </summary>
        private int GetSelectControlPointIndex(Point p)
        {
            for (int i = 0; i < _Points.Count; i++)
            {
                if (GetRect(_Points[i]).Contains(p))
                {
                    return i;
                }
            }
            return -1;
        }


    }
}
