using System.Windows.Forms;
using log4net.Config;

namespace Agent.StartUp
{
    static class Program
    {
        static void Main()
        {
            BasicConfigurator.Configure();
            NotifyUSBEvents.NotifyPluginPlugOut();
            NotifyIconApp.Instance.Show();
            // The tray menu's window is made on this thread, which built NotifyIconApp; under
            // Mono it is painted and clicked only while this thread runs a message loop.
            Application.Run();
        }
    }
}
