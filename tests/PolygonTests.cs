using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace ROIEdit.Tests
{
    public class PolygonTests
    {
        private static List<Point> Triangle(int dx, int dy)
        {
            return new List<Point> { new Point(10 + dx, 10 + dy), new Point(60 + dx, 10 + dy), new Point(10 + dx, 50 + dy) };
        }

        // Selected, drawn at scale 1 with no offset, as a canvas paints before the user clicks.
        private static CustomPolygon Ready()
        {
            CustomPolygon p = new CustomPolygon(Triangle(0, 0));
            p.IsSelect = true;
            Canvas.Paint(p, 1.0, Point.Empty);
            return p;
        }

        [Fact]
        public void DrawsInItsColourWithVertexHandlesOnlyWhenSelected()
        {
            CustomPolygon p = new CustomPolygon(Triangle(0, 0), Color.Blue);
            // (60,10) less offset (5,5), times 2: (110,10) on screen.
            Bitmap plain = Canvas.Paint(p, 2.0, new Point(5, 5));
            Assert.Equal(Color.Blue.ToArgb(), plain.GetPixel(60, 10).ToArgb());
            Assert.False(Canvas.Solid(plain, 110, 7));

            p.IsSelect = true;
            Bitmap selected = Canvas.Paint(p, 2.0, new Point(5, 5));
            Assert.Equal(Color.Blue.ToArgb(), selected.GetPixel(110, 7).ToArgb());

            Bitmap red = Canvas.Paint(new CustomPolygon(Triangle(0, 0)), 2.0, new Point(5, 5));
            Assert.Equal(Color.Red.ToArgb(), red.GetPixel(60, 10).ToArgb());
        }

        [Fact]
        public void ContainsBodyAndVertexHandlesAndIntersectsRegions()
        {
            CustomPolygon p = Ready();
            Assert.True(p.Contain(new Point(20, 20)));
            Assert.True(p.Contain(new Point(63, 8)));
            Assert.False(p.Contain(new Point(55, 45)));
            Assert.True(Canvas.Intersects(p, new Rectangle(0, 0, 15, 15)));
            Assert.False(Canvas.Intersects(p, new Rectangle(50, 40, 20, 20)));

            Canvas.Paint(p, 2.0, Point.Empty);
            Assert.False(p.Contain(new Point(63, 8)));
        }

        [Fact]
        public void DraggingAVertexMovesOnlyThatVertexAndTheHitArea()
        {
            CustomPolygon p = Ready();
            Assert.False(p.Contain(new Point(55, 20)));
            Canvas.Drag(p, new Panel(), new Point(60, 10), new Point(70, 20));
            Assert.Equal(new List<Point> { new Point(10, 10), new Point(70, 20), new Point(10, 50) }, p.GetPoints());
            Assert.True(p.Contain(new Point(55, 20)));
        }

        [Fact]
        public void DraggingTheBodyMovesAllVerticesAndTheHitArea()
        {
            CustomPolygon p = Ready();
            Assert.False(p.Contain(new Point(40, 30)));
            Canvas.Drag(p, new Panel(), new Point(20, 20), new Point(25, 23));
            Assert.Equal(Triangle(5, 3), p.GetPoints());
            Assert.True(p.Contain(new Point(40, 30)));
        }

        [Fact]
        public void OnlyMoveAndMultiSelectDecideWhetherAPressMovesTheShape()
        {
            CustomPolygon p = Ready();
            p.OnlyMove = true;
            Canvas.Drag(p, new Panel(), new Point(60, 10), new Point(65, 13));
            Assert.Equal(Triangle(5, 3), p.GetPoints());

            p = Ready();
            p.IsMultiSelect = true;
            Canvas.Drag(p, new Panel(), new Point(20, 20), new Point(25, 23));
            Assert.Equal(Triangle(0, 0), p.GetPoints());

            p.OnlyMove = true;
            Canvas.Drag(p, new Panel(), new Point(20, 20), new Point(25, 23));
            Assert.Equal(Triangle(5, 3), p.GetPoints());
        }

        [Fact]
        public void CursorFollowsWhatIsUnderTheMouse()
        {
            CustomPolygon p = Ready();
            Panel canvas = new Panel();
            p.MouseMove(canvas, new Point(60, 10));
            Assert.Equal(Cursors.Hand, canvas.Cursor);
            p.MouseMove(canvas, new Point(20, 20));
            Assert.Equal(Cursors.SizeAll, canvas.Cursor);
            p.MouseMove(canvas, new Point(55, 45));
            Assert.Equal(Cursors.Arrow, canvas.Cursor);
            Assert.Equal(Triangle(0, 0), p.GetPoints());
        }

        [Fact]
        public void GetPointsReturnsACopy()
        {
            CustomPolygon p = Ready();
            p.GetPoints().Clear();
            Assert.Equal(Triangle(0, 0), p.GetPoints());
        }
    }
}
