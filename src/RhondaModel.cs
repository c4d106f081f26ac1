namespace Ixtelin.Synapse3.Model
{
    using System.Collections.ObjectModel;

    /// <summary>
    /// Model of the customize tab: the device's profiles and the selected one.
    /// </summary>
    public class RhondaModel
    {
        /// <summary>
        /// Initializes a new instance of the RhondaModel class with an empty list.
        /// </summary>
        public RhondaModel()
        {
            this.GetProfileList = new ObservableCollection<RhondaProfile>();
            this.IsCallFromUI = true;
        }

        /// <summary>
        /// Gets or sets the profiles shown in the list.
        /// </summary>
        public ObservableCollection<RhondaProfile> GetProfileList { get; set; }

        /// <summary>
        /// Gets or sets the selected profile.
        /// </summary>
        public RhondaProfile SelectedProfile { get; set; }

        /// <summary>
        /// Gets or sets whether a selection is made by the user; false while code makes it.
        /// </summary>
        public bool IsCallFromUI { get; set; }
    }
}
