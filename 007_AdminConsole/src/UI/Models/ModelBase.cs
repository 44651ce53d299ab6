using System.ComponentModel;
using System.Xml.Serialization;
using AdminConsole.UI.Commands;

namespace AdminConsole.UI.Models
{
    /// <summary>
    /// Base of the screen models. A change notified for a property marked DiscardChanges raises
    /// CanDiscardExecute, the unsaved-edits flag.
    /// </summary>
    public class ModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private bool canDiscardExecute;

        /// <summary>
        /// Whether a marked property changed since the last load or save; not written to settings files.
        /// </summary>
        [XmlIgnore]
        public bool CanDiscardExecute
        {
            get { return canDiscardExecute; }
            set
            {
                canDiscardExecute = value;
                OnPropertyChanged("CanDiscardExecute");
            }
        }

        protected void OnPropertyChanged(string name)
        {
            var prop = GetType().GetProperty(name);
            if (prop != null && prop.IsDefined(typeof(DiscardChangesAttribute), true))
            {
                CanDiscardExecute = true;
            }

            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Takes the current values as the baseline: no unsaved edits.
        /// </summary>
        public void ResetDiscardCommand()
        {
            CanDiscardExecute = false;
        }
    }
}
