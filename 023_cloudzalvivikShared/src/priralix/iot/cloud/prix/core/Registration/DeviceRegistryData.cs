/*
 * Device id and primary key returned by ObtemNovoDeviceViaAPI.
 */
using System;

namespace priralix.iot.cloud.prix.core.Registration
{
    public class DeviceRegistryData
    {
        public string DeviceId { get; set; }
        public string PrimaryKey { get; set; }
    }
}
