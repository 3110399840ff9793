using System;
using System.Configuration;
using System.Text;

/// <summary>
/// Second part of LicenseSettings: the hardware description added to the report and the cloud
/// address read from the settings file (appSettings "PortalCloudPrix").
/// </summary>
public static partial class LicenseSettings
{
    public static string DescribeHardware()
    {
        StringBuilder descricao = new StringBuilder();
        descricao.AppendLine($"Computador: {Environment.MachineName}");
        descricao.AppendLine($"Sistema: {Environment.OSVersion} ({(Environment.Is64BitOperatingSystem ? "64" : "32")} bits)");
        descricao.AppendLine($"Processadores: {Environment.ProcessorCount}");
        descricao.AppendLine($"CLR: {Environment.Version}");
        return descricao.ToString();
    }

    public static void ReadCloudPortal(out string portal)
    {
        if (!isLoaded)
        {
            cachedText = ConfigurationManager.AppSettings["PortalCloudPrix"];
            isLoaded = true;
        }
        portal = cachedText;
    }
}
