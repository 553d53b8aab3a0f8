// Start of the push-data collector service: under a service manager through ServiceBase.Run, from a terminal (or with --console) it runs until Ctrl+C.
global using ralroNor.ClassObj;

[assembly: log4net.Config.XmlConfigurator(Watch = true)]

namespace PushDataCollectorService
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var service = new torraNia_PushDataCollectorService();
            if (System.Environment.UserInteractive || System.Array.IndexOf(args, "--console") >= 0)
                service.RunInConsole(args);
            else
                System.ServiceProcess.ServiceBase.Run(service);
        }
    }

    public partial class torraNia_PushDataCollectorService
    {
        public void RunInConsole(string[] args)
        {
            var stopped = new System.Threading.ManualResetEvent(false);
            // Cancelling the event keeps the process alive, so Ctrl+C only releases the wait and
            // OnStop still runs.
            System.Console.CancelKeyPress += (s, e) => { e.Cancel = true; stopped.Set(); };
            OnStart(args);
            // OnStart returns once the timer starts, so this wait keeps the process running.
            stopped.WaitOne();
            OnStop();
        }
    }
}
