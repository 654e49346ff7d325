/*
 * Tracks removable volumes through two WMI watchers on Win32_VolumeChangeEvent, one for arrivals
 * and one for removals. On arrival the drive is attached to FsMonitor and recorded in
 * FolderManager.USBDriveMap; on removal both steps are reversed.
 */
using System.Collections.Generic;
using System.Management;
using Agent.Reports;
using Agent.Native;
using Agent.Common.Helpers;

namespace Agent.StartUp 
{
	/// <summary>
	/// Watches for removable volumes being plugged in or out.
	/// </summary>
	class NotifyUSBEvents
	{
		static ManagementEventWatcher pluggedInWatcher;
		static ManagementEventWatcher pluggedOutWatcher;

        static WqlEventQuery pluggedInQuery;
        static WqlEventQuery pluggedOutQuery;


		private static void DeviceInsertedEvent(object sender,EventArrivedEventArgs e)
		{
			PropertyDataCollection pdc = e.NewEvent.Properties;
			
			foreach(PropertyData pd in pdc )
			{
				if(pd.Name == "DriveName")
				{
					// The drive name gets a trailing backslash for FsMonitor but is stored bare in
					// the map: "E:" becomes "E:\" for attachVolumes and stays "E:" in USBDriveMap,
					// and removal uses the same two forms.
					FsMonitor.attachVolumes(new CaselessList() {pd.Value.ToString() + "\\"});
					FolderManager.USBDriveMap.Add(pd.Value.ToString());
				}
			}			
		}		
		private static void DeviceRemovedEvent(object sender,EventArrivedEventArgs e)
		{
			PropertyDataCollection pdc = e.NewEvent.Properties;
			
			foreach(PropertyData pd in pdc )
			{
				if(pd.Name == "DriveName")
				{
					
					FsMonitor.detachVolumes(new CaselessList{pd.Value.ToString() + "\\"});
					FolderManager.USBDriveMap.Remove(pd.Value.ToString());
				}
			}			
		}

		/// <summary>
		/// Call once: a second call replaces the static watchers and queries without stopping the
		/// ones already started. EventArrived handlers run on a WMI thread, not on the caller's
		/// thread.
		/// </summary>
		public static void NotifyPluginPlugOut()
		{

			pluggedInQuery  =  new WqlEventQuery();  
			// In Win32_VolumeChangeEvent, EventType 2 is device arrival and 3 is device removal.
			pluggedInQuery.QueryString  =  "SELECT * FROM Win32_VolumeChangeEvent WHERE EventType = 2";  
			pluggedInWatcher  = new ManagementEventWatcher(pluggedInQuery);  
			pluggedInWatcher.EventArrived += new EventArrivedEventHandler(DeviceInsertedEvent);  
			pluggedInWatcher.Start();  
			  
			//For Unplugged  
			pluggedOutQuery  =  new WqlEventQuery();  
			pluggedOutQuery.QueryString  =  "SELECT * FROM Win32_VolumeChangeEvent WHERE EventType = 3";  
			pluggedOutWatcher  = new ManagementEventWatcher(pluggedOutQuery);  
			pluggedOutWatcher.EventArrived += new EventArrivedEventHandler(DeviceRemovedEvent);  
			pluggedOutWatcher.Start();  
		}
	}	
}
