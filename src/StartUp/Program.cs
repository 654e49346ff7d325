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
        }
    }
}
