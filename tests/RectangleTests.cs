using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace ROIEdit.Tests
{
    public class RectangleTests
    {
        private static CustomRectangle Make(params int[] xy)
        {
            List<Point> pts = new List<Point>();
            for (int i = 0; i < xy.Length; i += 2)
            {
                pts.Add(new Point(xy[i], xy[i + 1]));
            }
            return new CustomRectangle(pts);
        }

        private static List<Point> Corners(int left, int top, int right, int bottom)
        {
            return new List<Point> { new Point(left, top), new Point(right, top), new Point(right, bottom), new Point(left, bottom) };
        }

        // Selected, drawn at scale 1 with no offset, as a canvas paints before the user clicks.
        private static CustomRectangle Ready()
        {
            CustomRectangle r = Make(10, 10, 50, 10, 50, 40);
            r.IsSelect = true;
            Canvas.Paint(r, 1.0, Point.Empty);
            return r;
        }

        [Fact]
        public void GetPointsGivesCornersClockwiseFromTopLeft()
        {
            Assert.Equal(Corners(10, 10, 50, 40), Make(10, 10, 50, 10, 50, 40).GetPoints());
            // Third point above and left of the first: normalised all the same.
            Assert.Equal(Corners(10, 10, 50, 40), Make(50, 40, 10, 40, 10, 10).GetPoints());
        }

        [Fact]
        public void DrawsScaledAndOffsetWithHandlesOnlyWhenSelected()
        {
            CustomRectangle r = new CustomRectangle(new List<Point> { new Point(10, 10), new Point(50, 10), new Point(50, 40) }, Color.Blue);
            // (10,10)-(50,40) less offset (5,5), times 2: (10,10)-(90,70) on screen.
            Bitmap plain = Canvas.Paint(r, 2.0, new Point(5, 5));
            Assert.Equal(Color.Blue.ToArgb(), plain.GetPixel(50, 10).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), plain.GetPixel(90, 40).ToArgb());
            Assert.False(Canvas.Solid(plain, 50, 75));
            Assert.False(Canvas.Solid(plain, 48, 6));

            r.IsSelect = true;
            Bitmap selected = Canvas.Paint(r, 2.0, new Point(5, 5));
            // The top-middle handle, about 10 pixels square around (50,10).
            Assert.Equal(Color.Blue.ToArgb(), selected.GetPixel(48, 6).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), selected.GetPixel(92, 72).ToArgb());
        }

        [Fact]
        public void ContainsBodyAndHandlesAndIntersectsRegions()
        {
            CustomRectangle r = Ready();
            Assert.True(r.Contain(new Point(30, 25)));
            Assert.True(r.Contain(new Point(53, 43)));
            Assert.False(r.Contain(new Point(60, 60)));
            Assert.True(Canvas.Intersects(r, new Rectangle(45, 35, 20, 20)));
            Assert.False(Canvas.Intersects(r, new Rectangle(60, 60, 20, 20)));

            // Top-left handle dragged past the far corner: (50,40)-(70,60), still hit in the body.
            Canvas.Drag(r, new Panel(), new Point(10, 10), new Point(70, 60));
            Assert.True(r.Contain(new Point(60, 50)));
            Assert.True(Canvas.Intersects(r, new Rectangle(58, 48, 4, 4)));
            Canvas.Drag(r, new Panel(), new Point(60, 50), new Point(70, 60));
            Assert.Equal(Corners(60, 50, 80, 70), r.GetPoints());
        }

        [Fact]
        public void HandleHitBoxShrinksAsTheZoomGrows()
        {
            CustomRectangle r = Ready();
            Canvas.Paint(r, 2.0, Point.Empty);
            Assert.False(r.Contain(new Point(53, 43)));
            Assert.True(r.Contain(new Point(51, 41)));
        }

        [Theory]
        [InlineData(10, 10, 14, 16, 50, 40)]
        [InlineData(30, 10, 10, 16, 50, 40)]
        [InlineData(50, 10, 10, 16, 54, 40)]
        [InlineData(10, 25, 14, 10, 50, 40)]
        [InlineData(50, 25, 10, 10, 54, 40)]
        [InlineData(10, 40, 14, 10, 50, 46)]
        [InlineData(30, 40, 10, 10, 50, 46)]
        [InlineData(50, 40, 10, 10, 54, 46)]
        [InlineData(30, 25, 14, 16, 54, 46)]
        public void DraggingAHandleMovesItsEdgesAndTheBodyMovesAll(int x, int y, int left, int top, int right, int bottom)
        {
            CustomRectangle r = Ready();
            Canvas.Drag(r, new Panel(), new Point(x, y), new Point(x + 4, y + 6));
            Assert.Equal(Corners(left, top, right, bottom), r.GetPoints());
        }

        [Fact]
        public void CursorFollowsWhatIsUnderTheMouseAndOnlyAPressMoves()
        {
            CustomRectangle r = Ready();
            Panel canvas = new Panel();
            r.MouseMove(canvas, new Point(50, 40));
            Assert.Equal(Cursors.SizeNWSE, canvas.Cursor);
            r.MouseMove(canvas, new Point(10, 25));
            Assert.Equal(Cursors.SizeWE, canvas.Cursor);
            r.MouseMove(canvas, new Point(30, 25));
            Assert.Equal(Cursors.SizeAll, canvas.Cursor);
            r.MouseMove(canvas, new Point(70, 70));
            Assert.Equal(Cursors.Default, canvas.Cursor);
            Assert.Equal(Corners(10, 10, 50, 40), r.GetPoints());

            r.OnlyMove = true;
            r.MouseMove(canvas, new Point(50, 40));
            Assert.Equal(Cursors.SizeAll, canvas.Cursor);
            r.MouseMove(canvas, new Point(70, 70));
            Assert.Equal(Cursors.Arrow, canvas.Cursor);

            r.IsSelect = false;
            canvas.Cursor = Cursors.Hand;
            Canvas.Drag(r, canvas, new Point(30, 25), new Point(40, 35));
            Assert.Equal(Cursors.Hand, canvas.Cursor);
            Assert.Equal(Corners(10, 10, 50, 40), r.GetPoints());
        }

        [Fact]
        public void OnlyMoveTurnsAHandleHitIntoAMove()
        {
            CustomRectangle r = Ready();
            r.OnlyMove = true;
            Canvas.Drag(r, new Panel(), new Point(50, 40), new Point(60, 50));
            Assert.Equal(Corners(20, 20, 60, 50), r.GetPoints());
        }

        [Fact]
        public void MultiSelectMovesOnlyWithOnlyMoveWhateverThePressBefore()
        {
            CustomRectangle r = Ready();
            Panel canvas = new Panel();
            Canvas.Drag(r, canvas, new Point(50, 40), new Point(60, 50));
            Assert.Equal(Corners(10, 10, 60, 50), r.GetPoints());

            r.IsMultiSelect = true;
            Canvas.Drag(r, canvas, new Point(20, 20), new Point(30, 30));
            Assert.Equal(Corners(10, 10, 60, 50), r.GetPoints());

            r.OnlyMove = true;
            Canvas.Drag(r, canvas, new Point(20, 20), new Point(30, 30));
            Assert.Equal(Corners(20, 20, 70, 60), r.GetPoints());
        }
    }
}
