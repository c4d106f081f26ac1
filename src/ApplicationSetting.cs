namespace Ixtelin.Synapse3.Common
{
    /// <summary>
    /// The program's settings; one instance for the whole program.
    /// </summary>
    public class ApplicationSetting
    {
        /// <summary>
        /// The one instance.
        /// </summary>
        private static readonly ApplicationSetting Instance = new ApplicationSetting();

        /// <summary>
        /// Gets or sets the device the program works on.
        /// </summary>
        public DeviceInfo CurrentDevice { get; set; }

        /// <summary>
        /// Gets the one instance of the settings.
        /// </summary>
        /// <returns>the settings</returns>
        public static ApplicationSetting GetApplicationSettingInstance()
        {
            return Instance;
        }
    }
}
