/*
 * Holds one goal's stored fields. Only Priority and IsDone raise PropertyChanged, so bindings
 * follow those two while a changed name or id goes unnoticed by the UI.
 */
using System.ComponentModel;

namespace TaskOrganizer.DataClasses
{
    /// <summary>
    /// A goal of an area in a collection. Priority is 9 high, 5 normal, 1 low.
    /// </summary>
    public class Goal : INotifyPropertyChanged
    {
        public int goalId;
        public string name { get; set; }
        public int collectionId;
        public int areaId;

        private int priority = 5;
        private bool isDone;

        public event PropertyChangedEventHandler PropertyChanged;

        public int Priority
        {
            get { return priority; }
            // The event fires on every set, even when the value is unchanged.
            set { priority = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Priority))); }
        }

        public bool IsDone
        {
            get { return isDone; }
            set { isDone = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsDone))); }
        }
    }
}
