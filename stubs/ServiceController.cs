// Stand-in for Windows' service control manager (System.ServiceProcess), which these machines
// do not have. It keeps each service's status by name in this process: a service it has not
// seen counts as running, and Stop stops it at once.
using System.Collections.Generic;
using System.Threading;

namespace System.ServiceProcess
{
    public enum ServiceControllerStatus
    {
        Stopped = 1,
        StartPending = 2,
        StopPending = 3,
        Running = 4,
        ContinuePending = 5,
        PausePending = 6,
        Paused = 7
    }

    public class TimeoutException : SystemException
    {
        public TimeoutException(String message) : base(message) { }
    }

    public class ServiceController : IDisposable
    {
        static readonly Dictionary<String, ServiceControllerStatus> statuses = new Dictionary<String, ServiceControllerStatus>(StringComparer.OrdinalIgnoreCase);

        readonly String name;

        public ServiceController(String name)
        {
            this.name = name;
        }

        public ServiceControllerStatus Status
        {
            get
            {
                lock (statuses)
                {
                    ServiceControllerStatus status;
                    return statuses.TryGetValue(name, out status) ? status : ServiceControllerStatus.Running;
                }
            }
        }

        public void Stop()
        {
            lock (statuses)
            {
                statuses[name] = ServiceControllerStatus.Stopped;
            }
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus, TimeSpan timeout)
        {
            DateTime end = DateTime.UtcNow + timeout;
            while (Status != desiredStatus)
            {
                if (DateTime.UtcNow >= end)
                    throw new TimeoutException("Service " + name + " did not reach " + desiredStatus + " in time.");
                Thread.Sleep(100);
            }
        }

        // Holds no handle to the service control manager, so there is nothing to release.
        public void Dispose()
        {
        }
    }
}
