// Stand-in for System.ServiceProcess.ServiceController (the Windows Service Control Manager), which Mono
// does not implement on Linux. No Windows service is installed here (the MIT services run in the
// foreground with mono-service), so it answers as Windows does for a service that is not installed:
// reading the status or starting it throws InvalidOperationException.
using System;
using System.ComponentModel;
using System.ServiceProcess;

namespace ServiceControl
{
    public class ServiceController : Component
    {
        public string ServiceName { get; set; }

        public ServiceControllerStatus Status
        {
            get { throw NaoEncontrado(); }
        }

        public void Refresh()
        {
        }

        public void Start()
        {
            throw NaoEncontrado();
        }

        public void WaitForStatus(ServiceControllerStatus status, TimeSpan timeout)
        {
            throw NaoEncontrado();
        }

        private InvalidOperationException NaoEncontrado()
        {
            return new InvalidOperationException(string.Format("Service {0} was not found on computer '.'.", ServiceName));
        }
    }
}
