using System;
using System.IO;
using System.Threading;
using System.Collections.Generic;

using CalraVia.Core.Boot;
using CalraVia.Core.Devices;
using CalraVia.Core.Exceptions;
using CalraVia.Core.Utils;

using calravia.TiPABX.Managers.Upload;

namespace calravia.TiPABX.Managers.Download
{
    /// <summary>
    /// Sends to the PABX: the configuration archive with its extras, nation extras, schemas and
    /// firmware.
    /// </summary>
    static class DownloadManager
    {
        /// <summary>
        /// Waits for the PABX's restart after a firmware update, in milliseconds: it is first
        /// tried after RebootMinDelay, then every RetryDelayOnReboot until RebootMinDelay more
        /// has passed. Fields, so that a test can shorten them.
        /// </summary>
        internal static int RebootMinDelay = AppAttributes.RebootMinDelay;
        internal static int RetryDelayOnReboot = AppAttributes.RetryDelayOnReboot;

        /// <summary>
        /// Sends the extras (*.xtz) in folder, then the project archive as the configuration
        /// archive (AppAttributes.ZipConfFileName, built in folder), to a PABX whose firmware is
        /// in AppAttributes.dwnRange.
        /// </summary>
        internal static void DownloadExtraAndConf(string projectFile, string folder)
        {
            string confZip = Path.Combine(folder, AppAttributes.ZipConfFileName);
            File.Copy(projectFile, confZip, true);

            List<string> files = new List<string>(Directory.GetFiles(folder, "*" + AppAttributes.ExtraFileExt));
            files.Add(confZip);
            Download(files);
        }

        /// <summary>
        /// Sends the files, in their order, to a PABX whose firmware is in AppAttributes.dwnRange.
        /// </summary>
        internal static void Download(IEnumerable<string> files)
        {
            Device device = UploadManager.Connect();
            UploadManager.CheckFirmware(device, AppAttributes.dwnRange);
            try
            {
                foreach (string file in files)
                    device.Send(file);
            }
            catch (DeviceException ex)
            {
                throw new BTException((int)ErrorCodes.deviceCommunicationFailed, ex.Message);
            }
        }

        /// <summary>
        /// Unpacks the firmware archive (password AppAttributes.ZipFrwPassword) in
        /// folder\firmware, has the boot loader write it to a PABX whose firmware is in
        /// AppAttributes.updRange, waits for the restart and returns the version the PABX then
        /// runs.
        /// </summary>
        internal static string UpdateFirmware(string firmwareArchive, string folder)
        {
            Device device = UploadManager.Connect();
            UploadManager.CheckFirmware(device, AppAttributes.updRange);

            string firmwareFolder = Path.Combine(folder, "firmware");
            try
            {
                if (Directory.Exists(firmwareFolder))
                    Directory.Delete(firmwareFolder, true);
                try
                {
                    BTUtil.UnzipAll(firmwareArchive, AppAttributes.ZipFrwPassword, firmwareFolder);
                }
                catch (Exception)
                {
                    throw new BTException((int)ErrorCodes.firmwareArchiveNotValid, firmwareArchive);
                }

                try
                {
                    BootLoader.Update(device, firmwareFolder);
                }
                catch (DeviceException ex)
                {
                    throw new BTException((int)ErrorCodes.deviceCommunicationFailed, ex.Message);
                }
            }
            finally
            {
                if (Directory.Exists(firmwareFolder))
                    Directory.Delete(firmwareFolder, true);
            }

            return WaitReboot().FirmwareVersion;
        }

        private static Device WaitReboot()
        {
            Thread.Sleep(RebootMinDelay);
            for (int waited = 0; ; waited += RetryDelayOnReboot)
            {
                try
                {
                    return UploadManager.Connect();
                }
                catch (BTException)
                {
                    if (waited >= RebootMinDelay)
                        throw;
                }
                Thread.Sleep(RetryDelayOnReboot);
            }
        }
    }
}
