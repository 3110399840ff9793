/*
 * Returns the physical address of the first network interface reported as up, or null when none
 * is.
 */
using System.Linq;

using System.Net.NetworkInformation;



public static class MacAddressReader
{
    public static string GetFirstMacAddress()
    {
        string macAddress = NetworkInterface.GetAllNetworkInterfaces().Where(me => me.OperationalStatus == OperationalStatus.Up).Select(me => me.GetPhysicalAddress().ToString()).FirstOrDefault();
        return macAddress;
    }
}
