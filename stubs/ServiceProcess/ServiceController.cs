// STAND-IN for System.ServiceProcess.ServiceController (the Windows service manager; Mono's throws
// NotImplementedException). It reports the pen dock service from the pen-dock stand-in's folder
// (EVMETIX_PEN_DOCK): running while the folder exists, stopped when it is missing, and not installed
// (InvalidOperationException) when no folder is set.
using System;
using System.ComponentModel;
using System.IO;

namespace System.ServiceProcess
{
    public enum ServiceControllerStatus
    {
        Stopped = 1,
        Running = 4
    }

    public class ServiceController : Component
    {
        public string ServiceName { get; set; }

        public void Refresh()
        {
        }

        public ServiceControllerStatus Status
        {
            get
            {
                var dock = Environment.GetEnvironmentVariable("EVMETIX_PEN_DOCK");
                if (string.IsNullOrEmpty(dock))
                    throw new InvalidOperationException("Service " + ServiceName + " was not found on computer '.'.");
                return Directory.Exists(dock) ? ServiceControllerStatus.Running : ServiceControllerStatus.Stopped;
            }
        }
    }
}
