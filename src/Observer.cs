/*
 * Defines the callback a Subject invokes with an object's ID, selection state and extra info.
 */
namespace ROIEdit
{
    public abstract class Observer
    {
        public abstract void Update(int ID,bool Selected,object Info);
    }
}
