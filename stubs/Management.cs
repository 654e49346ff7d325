// Stand-in for WMI's volume change events (System.Management), which Mono does not implement.
// A watcher polls the machine's volumes about once a second and raises EventArrived for each
// volume that appeared (the query's EventType 2) or went (EventType 3) since the last poll.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;

namespace System.Management
{
    public class WqlEventQuery
    {
        public String QueryString { get; set; }
    }

    public class PropertyData
    {
        public String Name { get; internal set; }
        public Object Value { get; internal set; }
    }

    public class PropertyDataCollection : List<PropertyData>
    {
    }

    public class ManagementBaseObject
    {
        public PropertyDataCollection Properties { get; } = new PropertyDataCollection();
    }

    public class EventArrivedEventArgs : EventArgs
    {
        public ManagementBaseObject NewEvent { get; internal set; }
    }

    public delegate void EventArrivedEventHandler(object sender, EventArrivedEventArgs e);

    public class ManagementEventWatcher
    {
        const int ARRIVAL = 2;
        const int REMOVAL = 3;

        readonly WqlEventQuery query;
        int eventType;
        List<String> volumes;
        Timer timer;

        public event EventArrivedEventHandler EventArrived;

        public ManagementEventWatcher(WqlEventQuery query)
        {
            this.query = query;
        }

        public void Start()
        {
            eventType = int.Parse(Regex.Match(query.QueryString, @"EventType\s*=\s*(\d+)").Groups[1].Value);
            volumes = Volumes();
            timer = new Timer(Poll, null, 1000, 1000);
        }

        void Poll(object state)
        {
            List<String> now = Volumes();
            List<String> changed = eventType == ARRIVAL ? now.Except(volumes).ToList()
                : eventType == REMOVAL ? volumes.Except(now).ToList() : new List<String>();
            volumes = now;
            foreach (String driveName in changed)
            {
                ManagementBaseObject volumeEvent = new ManagementBaseObject();
                volumeEvent.Properties.Add(new PropertyData { Name = "DriveName", Value = driveName });
                volumeEvent.Properties.Add(new PropertyData { Name = "EventType", Value = eventType });
                EventArrived?.Invoke(this, new EventArrivedEventArgs { NewEvent = volumeEvent });
            }
        }

        /// <summary>
        /// Drive names without their trailing separator: "E:" on Windows, the mount point here.
        /// </summary>
        static List<String> Volumes()
        {
            return DriveInfo.GetDrives().Select(d => d.Name.Length > 1 ? d.Name.TrimEnd(Path.DirectorySeparatorChar) : d.Name).ToList();
        }
    }
}
