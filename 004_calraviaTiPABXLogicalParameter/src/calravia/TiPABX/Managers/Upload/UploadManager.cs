using System;
using System.IO;

using CalraVia.Core.Devices;
using CalraVia.Core.Exceptions;

namespace calravia.TiPABX.Managers.Upload
{
    /// <summary>
    /// Reaches the PABX and reads from it: its model and firmware version, and its configuration
    /// archive.
    /// </summary>
    static class UploadManager
    {
        /// <summary>
        /// Setting (environment variable) holding the address of the PABX.
        /// </summary>
        internal const string DeviceSetting = "TIPABX_DEVICE";

        /// <summary>
        /// Reaches the PABX named by DeviceSetting through one of AppAttributes.AllowedProtocols.
        /// </summary>
        internal static Device Connect()
        {
            try
            {
                return Device.Connect(Environment.GetEnvironmentVariable(DeviceSetting), AppAttributes.AllowedProtocols);
            }
            catch (DeviceException ex)
            {
                throw new BTException((int)ErrorCodes.deviceCommunicationFailed, ex.Message);
            }
        }

        /// <summary>
        /// Refuses a device whose firmware version is outside range ("all", or a pattern such as
        /// "2.x.x" where x stands for any number).
        /// </summary>
        internal static void CheckFirmware(Device device, string range)
        {
            if (!IsInRange(device.FirmwareVersion, range))
                throw new BTException((int)ErrorCodes.deviceFirmwareNotSupported, new string[] { device.FirmwareVersion, AppAttributes.ManagedFirmwareVersion });
        }

        internal static bool IsInRange(string version, string range)
        {
            if (range == "all")
                return true;

            string[] versionParts = version.Split('.');
            string[] rangeParts = range.Split('.');
            if (versionParts.Length != rangeParts.Length)
                return false;
            for (int i = 0; i < rangeParts.Length; i++)
            {
                if (rangeParts[i] != "x" && rangeParts[i] != versionParts[i])
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Reads the PABX's configuration archive (AppAttributes.ZipConfFileName) into folder and
        /// returns its path.
        /// </summary>
        internal static string UploadConf(string folder)
        {
            Device device = Connect();
            CheckFirmware(device, AppAttributes.uplRange);

            string confZip = Path.Combine(folder, AppAttributes.ZipConfFileName);
            try
            {
                device.Receive(AppAttributes.ZipConfFileName, confZip);
            }
            catch (DeviceException ex)
            {
                throw new BTException((int)ErrorCodes.deviceCommunicationFailed, ex.Message);
            }
            return confZip;
        }
    }
}
