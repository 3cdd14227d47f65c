namespace SinumerikOpcUaClient.Properties
{
    /// <summary>
    /// The program's settings, read from App.config.
    /// </summary>
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.ApplicationScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("opc.tcp://localhost:4840")]
        public string EndpointUrl
        {
            get { return (string)this["EndpointUrl"]; }
        }
    }
}
