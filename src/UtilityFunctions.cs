namespace Ixtelin.Synapse3.Common
{
    using Ixtelin.Synapse3.Contract.Common;

    /// <summary>
    /// Conversions between the program's types and the device service's.
    /// </summary>
    public static class UtilityFunctions
    {
        /// <summary>
        /// Converts the program's device to the device service's.
        /// </summary>
        /// <param name="device">the program's device</param>
        /// <returns>the service's device with the same handle</returns>
        public static Device ConvertDevice(DeviceInfo device)
        {
            return new Device { Handle = device.Handle };
        }
    }
}
