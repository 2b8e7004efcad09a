// Stand-in for the maker's CalraVia.Core.Boot (the PABX's boot loader, which writes a new firmware), which can't be had here.
using System.IO;

using CalraVia.Core.Devices;

namespace CalraVia.Core.Boot
{
    public static class BootLoader
    {
        /// <summary>
        /// Writes the firmware in firmwareFolder (firmware.xml and its images) in place of the
        /// device's; the device then restarts on it.
        /// </summary>
        public static void Update(Device device, string firmwareFolder)
        {
            if (!File.Exists(Path.Combine(firmwareFolder, Device.FirmwareInfoFileName)))
                throw new DeviceException("No firmware in " + firmwareFolder);

            if (Directory.Exists(device.FirmwareFolder))
                Directory.Delete(device.FirmwareFolder, true);
            Directory.CreateDirectory(device.FirmwareFolder);
            foreach (string file in Directory.GetFiles(firmwareFolder))
                File.Copy(file, Path.Combine(device.FirmwareFolder, Path.GetFileName(file)));
        }
    }
}
