using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ROIEdit;

namespace ROIEditExample
{
    /// <summary>
    /// The canvas's own observer: shows the selection notice it received in the window title.
    /// </summary>
    public class TitleObserver : Observer
    {
        private Form form;

        public TitleObserver(Form form)
        {
            this.form = form;
        }

        public override void Update(int ID, bool Selected, object Info)
        {
            form.Text = "ROI " + ID + (Selected ? " selected" : " not selected");
        }
    }

    /// <summary>
    /// A zoomed, panned canvas holding one rectangle and one polygon.
    /// </summary>
    public class CanvasForm : Form
    {
        private double scale = 1.5;
        private Point offset = new Point(-20, -10);
        private CustomRectangle rect;
        private CustomPolygon poly;

        public CanvasForm()
        {
            Text = "ROIEdit example";
            ClientSize = new Size(400, 300);
            DoubleBuffered = true;
            rect = new CustomRectangle(new List<Point> { new Point(10, 10), new Point(90, 10), new Point(90, 70) });
            poly = new CustomPolygon(new List<Point> { new Point(130, 20), new Point(220, 40), new Point(160, 140) }, Color.Blue);
            rect.ID = 1;
            poly.ID = 2;
            TitleObserver observer = new TitleObserver(this);
            rect.SelectedByMouseDown_Notify.Attach(observer);
            poly.SelectedByMouseDown_Notify.Attach(observer);
        }

        // The inverse of the shapes' own conversion: offset taken away, then scaled.
        private Point ToCanvas(Point screen)
        {
            return new Point((int)Math.Round(screen.X / scale) + offset.X, (int)Math.Round(screen.Y / scale) + offset.Y);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            rect.Draw(e.Graphics, scale, offset);
            poly.Draw(e.Graphics, scale, offset);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Point pt = ToCanvas(e.Location);
            rect.IsSelect = rect.Contain(pt);
            poly.IsSelect = !rect.IsSelect && poly.Contain(pt);
            ConcreteSubject notify = rect.IsSelect ? rect.SelectedByMouseDown_Notify : poly.IsSelect ? poly.SelectedByMouseDown_Notify : null;
            if (notify != null)
            {
                notify.IsSelect = true;
                notify.Notify();
            }
            rect.MouseDown(this, pt);
            poly.MouseDown(this, pt);
            Invalidate();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            Point pt = ToCanvas(e.Location);
            rect.MouseMove(this, pt);
            poly.MouseMove(this, pt);
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            Point pt = ToCanvas(e.Location);
            rect.MouseUp(this, pt);
            poly.MouseUp(this, pt);
            Invalidate();
        }

        [STAThread]
        public static void Main()
        {
            Application.Run(new CanvasForm());
        }
    }
}
