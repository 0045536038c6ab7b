// Stand-in for the service control manager (System.ServiceProcess), which is part of Windows. It
// keeps each service's status for the life of the process; a service it has not seen is Stopped.
using System;
using System.Collections.Generic;

namespace System.ServiceProcess
{
    /// <summary>
    /// The status of a service.
    /// </summary>
    public enum ServiceControllerStatus
    {
        Stopped = 1,
        Running = 4
    }

    /// <summary>
    /// Controls a service by name.
    /// </summary>
    public class ServiceController
    {
        private static readonly Dictionary<string, ServiceControllerStatus> Statuses =
            new Dictionary<string, ServiceControllerStatus>(StringComparer.OrdinalIgnoreCase);

        private readonly string _name;

        public ServiceController(string name)
        {
            _name = name;
        }

        public ServiceControllerStatus Status
        {
            get
            {
                ServiceControllerStatus status;
                return Statuses.TryGetValue(_name, out status) ? status : ServiceControllerStatus.Stopped;
            }
        }

        public void Start()
        {
            Statuses[_name] = ServiceControllerStatus.Running;
        }

        public void Stop()
        {
            Statuses[_name] = ServiceControllerStatus.Stopped;
        }

    }
}
