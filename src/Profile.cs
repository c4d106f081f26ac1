namespace Ixtelin.Synapse3.Contract.Common
{
    using System;

    /// <summary>
    /// A device's profile, as the device service hands it over.
    /// </summary>
    public class Profile
    {
        /// <summary>
        /// Gets or sets the profile's id.
        /// </summary>
        public Guid ProfileId { get; set; }

        /// <summary>
        /// Gets or sets the profile's name; empty when the service holds no such profile.
        /// </summary>
        public string Name { get; set; }
    }
}
