using System.Collections.Generic;
using System.Drawing;
using Xunit;

namespace ROIEdit.Tests
{
    public class NoticeTests
    {
        // The caller's side of a selection notice.
        private class Recorder : Observer
        {
            public List<string> Seen = new List<string>();

            public override void Update(int ID, bool Selected, object Info)
            {
                Seen.Add(ID + " " + Selected + " " + Info);
            }
        }

        [Fact]
        public void NotifyReachesAttachedObserversWithIdStateAndInfo()
        {
            ConcreteSubject subject = new ConcreteSubject();
            Recorder first = new Recorder();
            Recorder second = new Recorder();
            subject.Attach(first);
            subject.Attach(second);
            subject.ID = 3;
            subject.IsSelect = true;
            subject.Info = "roi";
            subject.Notify();
            subject.Detach(first);
            subject.IsSelect = false;
            subject.Notify();

            Assert.Equal(new List<string> { "3 True roi" }, first.Seen);
            Assert.Equal(new List<string> { "3 True roi", "3 False roi" }, second.Seen);
        }

        [Fact]
        public void AnObserverAttachedTwiceHearsTwiceUntilEachIsDetached()
        {
            ConcreteSubject subject = new ConcreteSubject();
            Recorder twice = new Recorder();
            subject.Attach(twice);
            subject.Attach(twice);
            subject.Notify();
            Assert.Equal(2, twice.Seen.Count);
            subject.Detach(twice);
            subject.Notify();
            Assert.Equal(3, twice.Seen.Count);
        }

        [Fact]
        public void ShapeIdIsSetOnBothNotifiers()
        {
            List<Point> pts = new List<Point> { new Point(0, 0), new Point(9, 0), new Point(9, 9) };
            CustomRectangle rect = new CustomRectangle(pts);
            CustomPolygon poly = new CustomPolygon(pts);
            rect.ID = 7;
            poly.ID = 8;
            Recorder recorder = new Recorder();
            foreach (ConcreteSubject subject in new[] { rect.SelectedChangle_Notify, rect.SelectedByMouseDown_Notify, poly.SelectedChangle_Notify, poly.SelectedByMouseDown_Notify })
            {
                subject.Attach(recorder);
                subject.Notify();
            }
            Assert.Equal(new List<string> { "7 False ", "7 False ", "8 False ", "8 False " }, recorder.Seen);
        }
    }
}
