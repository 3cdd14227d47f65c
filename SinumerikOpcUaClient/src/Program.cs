using System;
using System.Windows.Forms;
using SinumerikOpcUaAPI;
using SinumerikOpcUaClient.Properties;

namespace SinumerikOpcUaClient
{
    static class Program
    {
        /// <summary>
        /// Connects to the controller whose endpoint URL stands in the settings and opens the NC program manager.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Server server = new Server();
            server.Connect(Settings.Default.EndpointUrl);
            Application.EnableVisualStyles();
            Application.Run(new ManagerNcProgramForm("ManagerNcProgram", server));
        }
    }
}
