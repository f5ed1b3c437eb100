/*
 * An axis-aligned rectangle region with eight resize handles and a body drag. The rect field holds
 * world coordinates and can end up with negative width or height when a handle is dragged past the
 * opposite edge; Draw, GetPoints and the Move hit box normalise it before use. MouseDown stores
 * the handle or body under the pointer in nodeSelected and records an anchor. While the button is
 * down, MouseMove applies each increment to the matching edges of rect and sets the cursor. Handle
 * boxes are sized by the Scale stored in Draw, so Draw must run before hit tests.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;

namespace ROIEdit
{
    public class CustomRectangle : CustomObject
    {
        //----------8端控制點位置----------
        public enum PosSizableRect
        {
            /// <summary>
            /// Order matters here. GetNodeSelectable tests the values in this order, so an earlier
            /// handle wins where boxes overlap, and the body (Move) is tried last.
            /// </summary>
            UpMiddle,
            LeftMiddle,
            LeftBottom,
            LeftUp,
            RightUp,
            RightMiddle,
            RightBottom,
            BottomMiddle,
            /// <summary>
            /// Marks that nothing was hit. Its GetRect box is empty and contains no point.
            /// </summary>
            None,
            /// <summary>
            /// Stands for the body, which is hit anywhere inside the normalised rect.
            /// </summary>
            Move
        }

        //----------畫點座標集合----------
        List<Point> _Points; 
        /// <summary>
        /// World-space position and size. Width or height becomes negative when a drag crosses the
        /// opposite edge.
        /// </summary>
        public Rectangle rect;
        public bool allowDeformingDuringMovement;
        /// <summary>
        /// Handle edge length in screen pixels. It is divided by Scale to get world units.
        /// </summary>
        private int sizeNodeRect = 10;
        /// <summary>
        /// Holds the handle or body picked on MouseDown, which MouseMove uses to decide which edges
        /// of rect change.
        /// </summary>
        private PosSizableRect nodeSelected = PosSizableRect.None;
        //----滑鼠事件-------
        private Boolean mIsClick;
        private int oldX, oldY;

        //---訂閱模式物件----
        public ConcreteSubject SelectedChangle_Notify;        //選中狀態改變時,發佈
        public ConcreteSubject SelectedByMouseDown_Notify;        //滑鼠按下時,選中,發佈


        private int _ID;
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
        /// <summary>
        /// Lets callers read or replace what the next drag edits.
        /// </summary>
        public PosSizableRect CursorHitTest
        {
            get { return nodeSelected; }
            set { nodeSelected = value; }
        }

        public CustomRectangle(List<Point> pts, Color clr)
        { 
            _Points = pts;           
            // pts[0] and pts[2] are taken as opposite corners, so at least three points are
            // needed. (10,20) and (50,80) give X 10, Y 20, width 40 and height 60.
            rect = new Rectangle(pts[0].X, pts[0].Y, pts[2].X - pts[0].X, pts[2].Y - pts[0].Y);
            DrawColor = clr;
            InitData();
        }
        public CustomRectangle(List<Point> pts)
        {
            _Points = pts;
            rect = new Rectangle(pts[0].X, pts[0].Y, pts[2].X - pts[0].X, pts[2].Y - pts[0].Y);
            DrawColor = Color.Red;
            InitData();
        }

        private void InitData()
        { 
            mIsClick = false;
            IsSelect = false;
            IsMultiSelect = false;
            OnlyMove = false;
            SelectedChangle_Notify = new ConcreteSubject();
            SelectedByMouseDown_Notify = new ConcreteSubject();
        }
        public override bool Contain(Point pt)
        {
            // The local nodeSelected hides the field of the same name, so this hit test leaves the
            // drag state untouched.
            PosSizableRect nodeSelected = GetNodeSelectable(pt);
            if (nodeSelected == PosSizableRect.None && rect.Contains(pt))
            {
                nodeSelected = PosSizableRect.Move;
            }
            if (nodeSelected != PosSizableRect.None)
            {
                return true;
            }            
            return false;
        }
        public override bool IsIntersect(Region reg, Graphics g)
        {
            using (Region clone = reg.Clone())
            {
                // Tests the normalised rect in the region against the original; the clone changes nothing.
                return clone.IsVisible(GetRect(PosSizableRect.Move));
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
                Rectangle r = rect;
                // A flipped rect is normalised here. X 50 with width -40 becomes X 10 with width
                // 40.
                if (r.Width < 0 || r.Height < 0)
                {
                    int left = Math.Min(r.Left, r.Right);
                    int top = Math.Min(r.Top, r.Bottom);
                    int right = Math.Max(r.Left, r.Right);
                    int bottom = Math.Max(r.Top, r.Bottom);
                    r.X = left;
                    r.Y = top;
                    r.Width = right - left;
                    r.Height = bottom - top;
                }
                // Shifting and then scaling is the same world-to-screen mapping that the polygon
                // uses.
                r.X = r.X - offset.X;
                r.Y = r.Y - offset.Y;
                r = ScaleRect(r, (float)scale);
                // The outline is drawn first and the alpha-25 fill goes over it.
                g.DrawRectangle(mPen, r);
                using (SolidBrush brsh = new SolidBrush(Color.FromArgb(25, DrawColor.R, DrawColor.G, DrawColor.B)))
                {
                    g.FillRectangle(brsh, r);
                }



                //如果物件被選取
                if (IsSelect)
                {

                    // 繪製矩形物件的控制點
                    foreach (PosSizableRect p in Enum.GetValues(typeof(PosSizableRect)))
                    {
                        // Only the eight handles get squares; None and Move have none.
                        if (p != PosSizableRect.Move && p != PosSizableRect.None)
                        {
                            // Handle boxes are built in world units with side sizeNodeRect /
                            // Scale. After the same shift and scale, they come out about
                            // sizeNodeRect pixels wide.
                            Rectangle r2 = GetRect(p);
                            r2.X = r2.X - offset.X;
                            r2.Y = r2.Y - offset.Y;
                            r2 = ScaleRect(r2, (float)scale);
                            using (SolidBrush brsh = new SolidBrush(DrawColor))
                            {
                                g.FillRectangle(brsh, r2);
                            }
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
                // Handles are tested before the body. A press inside the rect that misses every
                // handle becomes Move.
                nodeSelected = GetNodeSelectable(pt);
                if (nodeSelected == PosSizableRect.None && rect.Contains(pt))
                {
                    nodeSelected = PosSizableRect.Move;
                }
                if (OnlyMove)
                {
                    // With OnlyMove, any hit on a handle or the body is turned into a whole-rect
                    // move.
                    if (nodeSelected != PosSizableRect.None)
                        nodeSelected = PosSizableRect.Move;
                }
            }
            else
            {
                //多選狀態             
                nodeSelected = PosSizableRect.None;
                // Multi-select edits no handle. With OnlyMove set, every press moves the rect,
                // wherever it landed.
                if (OnlyMove)
                {
                    nodeSelected = PosSizableRect.Move;
                }
            }
            oldX = pt.X;
            oldY = pt.Y;
        }
        public override void MouseUp(object sender, Point pt)
        {
            // Only the button flag is cleared. nodeSelected keeps its value until the next
            // MouseDown, and MouseMove ignores it while the button is up.
            mIsClick = false;
        }
        public override void MouseMove(object sender, Point pt)
        {
            if (!IsSelect)
            {
                return;
            }
            // The cursor is set by reflection, so sender needs a public, settable Cursor property.
            Type type = sender.GetType();
            PropertyInfo pi = type.GetProperty("Cursor");
            // With OnlyMove, the cursor only shows move or arrow. Otherwise it matches the handle
            // under the pointer.
            if (OnlyMove)
            {
                if (Contain(pt))
                {
                    pi.SetValue(sender, Cursors.SizeAll, null);
                }
                else
                {
                    pi.SetValue(sender, Cursors.Arrow, null);
                }
            }
            else
            {
                pi.SetValue(sender, GetChangeCursor(pt), null);
            }
            // Cursor feedback above happens on every move, but rect is edited only while the
            // button is held.
            if (!mIsClick)
            {
                return;
            }

            // Each case moves only the dragged edges by the increment since the last event. For
            // LeftUp with dx 3 and dy -2, X grows by 3 and Width shrinks by 3, so the right edge
            // stays put. Y drops by 2 and Height grows by 2, so the bottom edge stays put.
            switch (nodeSelected)
            {
                case PosSizableRect.LeftUp:
                    rect.X += (pt.X - oldX);
                    rect.Width -= (pt.X - oldX);
                    rect.Y += (pt.Y - oldY);
                    rect.Height -= (pt.Y - oldY);
                    break;
                case PosSizableRect.LeftMiddle:
                    rect.X += (pt.X - oldX);
                    rect.Width -= (pt.X - oldX);
                    break;
                // The left edge follows the pointer's x and the bottom edge follows its y.
                case PosSizableRect.LeftBottom:
                    rect.Width -= (pt.X - oldX);
                    rect.X += (pt.X - oldX);
                    rect.Height += (pt.Y - oldY);
                    break;
                case PosSizableRect.BottomMiddle:
                    rect.Height += (pt.Y - oldY);
                    break;
                case PosSizableRect.RightUp:
                    rect.Width += (pt.X - oldX);
                    rect.Y += (pt.Y - oldY);
                    rect.Height -= (pt.Y - oldY);
                    break;
                case PosSizableRect.RightBottom:
                    rect.Width += (pt.X - oldX);
                    rect.Height += (pt.Y - oldY);
                    break;
                case PosSizableRect.RightMiddle:
                    rect.Width += (pt.X - oldX);
                    break;
                case PosSizableRect.UpMiddle:
                    rect.Y += (pt.Y - oldY);
                    rect.Height -= (pt.Y - oldY);
                    break;
                // Translation keeps the size as it is, even when it is negative.
                case PosSizableRect.Move:                  
                    rect.X = rect.X + (pt.X - oldX);
                    rect.Y = rect.Y + (pt.Y - oldY);                 
                    break;
                default:
                    break;
            }
            // The anchor advances so the next event applies only its own increment.
            oldX = pt.X;
            oldY = pt.Y;
        }
        public override List<Point> GetPoints()
        {
            Rectangle r = rect;
            // Uses the same normalisation as Draw, so the corners come out as top-left, top-right,
            // bottom-right and bottom-left even for a flipped rect. Right and Bottom are X+Width
            // and Y+Height.
            if (r.Width < 0 || r.Height < 0)
            {
                int left = Math.Min(r.Left, r.Right);
                int top = Math.Min(r.Top, r.Bottom);
                int right = Math.Max(r.Left, r.Right);
                int bottom = Math.Max(r.Top, r.Bottom);
                r.X = left;
                r.Y = top;
                r.Width = right - left;
                r.Height = bottom - top;
            }
            return new List<Point>
            {
                new Point(r.Left,r.Top),
                new Point(r.Right,r.Top),
                new Point(r.Right,r.Bottom),
                new Point(r.Left,r.Bottom)
            };
        }
        private Rectangle CreateRectSizableNode(int x, int y)
        {
            // Centres a square of side sizeNodeRect / Scale on (x, y), truncating the result. At
            // Scale 2 the side is 5, and (100,40) gives X 97 and Y 37.
            return (new Rectangle(
                (int)(x - sizeNodeRect / Scale / 2.0),
                (int)(y - sizeNodeRect / Scale / 2.0),
                (int)(sizeNodeRect / Scale),
                (int)(sizeNodeRect / Scale)));
        }
        private Rectangle GetRect(PosSizableRect p)
        {
            switch (p)
            {
                case PosSizableRect.LeftUp:
                    return CreateRectSizableNode(rect.X, rect.Y);
                case PosSizableRect.LeftMiddle:
                    // Handles sit on the raw rect, and the midpoint uses integer division. With Y
                    // 0 and Height 61, the handle is centred at y 30.
                    return CreateRectSizableNode(rect.X, rect.Y + rect.Height / 2);
                case PosSizableRect.LeftBottom:
                    return CreateRectSizableNode(rect.X, rect.Y + rect.Height);
                case PosSizableRect.BottomMiddle:
                    return CreateRectSizableNode(rect.X + rect.Width / 2, rect.Y + rect.Height);
                case PosSizableRect.RightUp:
                    return CreateRectSizableNode(rect.X + rect.Width, rect.Y);
                case PosSizableRect.RightBottom:
                    return CreateRectSizableNode(rect.X + rect.Width, rect.Y + rect.Height);
                case PosSizableRect.RightMiddle:
                    return CreateRectSizableNode(rect.X + rect.Width, rect.Y + rect.Height / 2);
                case PosSizableRect.UpMiddle:
                    return CreateRectSizableNode(rect.X + rect.Width / 2, rect.Y);
                case PosSizableRect.Move:
                    // Normalised, as a flipped rect with negative size contains no point.
                    return Rectangle.FromLTRB(Math.Min(rect.Left, rect.Right), Math.Min(rect.Top, rect.Bottom),
                                              Math.Max(rect.Left, rect.Right), Math.Max(rect.Top, rect.Bottom));
                default:
                    return new Rectangle();
            }
        }
        private PosSizableRect GetNodeSelectable(Point p)
        {
            // Returns the first value, in enum order, whose box holds p. Move's box makes any
            // interior point a hit.
            foreach (PosSizableRect v in Enum.GetValues(typeof(PosSizableRect)))
            {
                if (GetRect(v).Contains(p))
                {
                    return v;
                }
            }
            return PosSizableRect.None;
        }
        private Cursor GetChangeCursor(Point p)
        {
            PosSizableRect psr = GetNodeSelectable(p);
            return GetCursor(psr);
        }
        /// <summary>
        /// Corner handles get the matching diagonal arrows and edge midpoints get straight arrows.
        /// The body gets SizeAll, and a miss gets Default.
        /// </summary>
        private Cursor GetCursor(PosSizableRect p)
        {
            switch (p)
            {
                case PosSizableRect.LeftUp:
                    return Cursors.SizeNWSE;
                case PosSizableRect.LeftMiddle:
                    return Cursors.SizeWE;
                case PosSizableRect.LeftBottom:
                    return Cursors.SizeNESW;
                case PosSizableRect.BottomMiddle:
                    return Cursors.SizeNS;
                case PosSizableRect.RightUp:
                    return Cursors.SizeNESW;
                case PosSizableRect.RightBottom:
                    return Cursors.SizeNWSE;
                case PosSizableRect.RightMiddle:
                    return Cursors.SizeWE;
                case PosSizableRect.UpMiddle:
                    return Cursors.SizeNS;
                case PosSizableRect.Move:
                    return Cursors.SizeAll;
                default:
                    return Cursors.Default;
            }
        }
    }
}
