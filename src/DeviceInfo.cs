namespace Ixtelin.Synapse3.Common
{
    /// <summary>
    /// The device the program works on.
    /// </summary>
    public class DeviceInfo
    {
        /// <summary>
        /// Gets or sets the device's handle.
        /// </summary>
        public int Handle { get; set; }
    }
}
