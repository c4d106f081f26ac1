namespace Ixtelin.Synapse3.Contract.Common
{
    /// <summary>
    /// A device, as the device service knows it.
    /// </summary>
    public class Device
    {
        /// <summary>
        /// Gets or sets the device's handle.
        /// </summary>
        public int Handle { get; set; }
    }
}
