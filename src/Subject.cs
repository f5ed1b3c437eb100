/*
 * A small observer pattern. Subject keeps a list of observers. ConcreteSubject holds an ID, a
 * selection flag and an info object, and Notify passes all three to every attached observer in
 * attach order, so the properties should be set before Notify is called.
 */
using System.Collections.Generic;

namespace ROIEdit
{
    public abstract class Subject
    {
        protected IList<Observer> observers = new List<Observer>();

        public void Attach(Observer observer)
        {
            // Duplicates are kept, so an observer attached twice is called twice. Detach removes
            // one occurrence at a time.
            observers.Add(observer);
        }

        public void Detach(Observer observer)
        {
            observers.Remove(observer);
        }

        public abstract void Notify();
    }
    
    
    public class ConcreteSubject : Subject
    {
        protected int _index;
        protected bool _IsSelect;
        protected object _Info;

        public int ID
        {
            get { return _index; }
            set { _index = value; }
        }
        public bool IsSelect
        {
            get { return _IsSelect; }
            set { _IsSelect = value; }
        }

        public object Info
        {
            get { return _Info; }
            set { _Info = value; }
        }

        public override void Notify()
        {
            // Attaching or detaching from inside Update while this loop runs makes the List
            // enumerator throw.
            foreach (Observer observer in observers)
            {
                observer.Update(_index, _IsSelect,Info);
            }
        }
    }

}
