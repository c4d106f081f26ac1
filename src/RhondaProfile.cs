namespace Ixtelin.Synapse3.Model
{
    using Ixtelin.Synapse3.Contract.Common;

    /// <summary>
    /// One entry of the profile list: the service's profile and the name the list shows.
    /// </summary>
    public class RhondaProfile
    {
        /// <summary>
        /// Gets or sets the profile as the device service knows it.
        /// </summary>
        public Profile DeviceProfile { get; set; }

        /// <summary>
        /// Gets or sets the name the list shows and sorts by.
        /// </summary>
        public string ProfileNameLocal { get; set; }
    }
}
