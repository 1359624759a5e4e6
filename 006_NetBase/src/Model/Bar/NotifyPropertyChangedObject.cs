/*
 * Base class that raises PropertyChanged for subclasses, with a FastMode switch that suppresses
 * all notifications while it is set.
 */
using System.ComponentModel;

namespace NetBase.Model.Bar
{
    public abstract class NotifyPropertyChangedObject
        : INotifyPropertyChanged
    {
        protected NotifyPropertyChangedObject()
        {
            FastMode = false;
        }

        protected bool FastMode { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void NotifyPropertyChanged(string propertyName)
        {
            // While FastMode is true, changes are dropped rather than queued, so nothing is
            // replayed when it is cleared.
            if (FastMode)
            {
                return;
            }

            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
