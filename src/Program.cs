namespace Ixtelin.Synapse3.Advanced
{
    using Ixtelin.Synapse3.Advanced.View;
    using Ixtelin.Synapse3.Common;
    using System;
    using System.Windows;

    /// <summary>
    /// Starts the program: a window with the customize tab.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Entry point.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            // The device is hardware these machines lack; the stand-in profile service serves
            // whatever handle it is given, so a fixed one stands for it.
            ApplicationSetting.GetApplicationSettingInstance().CurrentDevice = new DeviceInfo { Handle = 1 };
            Application application = new Application();
            application.Run(new Window { Title = "Customize", Content = new CustomizeTabControl() });
        }
    }
}
