// Stand-in for the maker's CalraVia.Core.Devices (the PABX reached over Ethernet/FTP, USB or serial), which can't be had here: the device's storage is a folder on this machine.
using System;
using System.IO;
using System.Xml;

using CalraVia.Protocol.BtESUWizardV3.Parameters;

namespace CalraVia.Core.Devices
{
    /// <summary>A device that does not answer or refuses a request.</summary>
    public class DeviceException : Exception
    {
        public DeviceException(string message) : base(message) { }
    }

    /// <summary>
    /// A PABX whose storage is a folder. The folder holds device.xml
    /// (&lt;device&gt;&lt;model&gt;PABX288&lt;/model&gt;&lt;protocol&gt;Eth&lt;/protocol&gt;&lt;/device&gt;: the model and the
    /// transport the device is reached by, a SupportedProtocol name), the running firmware in
    /// firmware\ (firmware.xml, &lt;firmware&gt;&lt;version&gt;2.1.0&lt;/version&gt;&lt;/firmware&gt;, beside its images) and,
    /// right in the folder, every file it has been sent: configuration archive, extras, schemas.
    /// </summary>
    public class Device
    {
        const string InfoFileName = "device.xml";
        internal const string FirmwareFolderName = "firmware";
        internal const string FirmwareInfoFileName = "firmware.xml";

        string _storage;
        string _model;
        SupportedProtocol _protocol;

        Device(string storage, string model, SupportedProtocol protocol)
        {
            _storage = storage;
            _model = model;
            _protocol = protocol;
        }

        /// <summary>
        /// Reaches the device at address (its storage folder) through its transport, which must be
        /// one of allowedProtocols.
        /// </summary>
        public static Device Connect(string address, SupportedProtocol allowedProtocols)
        {
            string infoFile = Path.Combine(address ?? string.Empty, InfoFileName);
            if (!File.Exists(infoFile))
                throw new DeviceException("No device answers at " + address);

            XmlDocument doc = new XmlDocument();
            doc.Load(infoFile);
            SupportedProtocol protocol = (SupportedProtocol)Enum.Parse(typeof(SupportedProtocol), doc.SelectSingleNode("device/protocol").InnerText);
            if ((protocol & allowedProtocols) == 0)
                throw new DeviceException("The device is reached by " + protocol + ", which is not allowed");

            return new Device(address, doc.SelectSingleNode("device/model").InnerText, protocol);
        }

        public string Model
        {
            get { return _model; }
        }

        public SupportedProtocol Protocol
        {
            get { return _protocol; }
        }

        /// <summary>Version of the running firmware.</summary>
        public string FirmwareVersion
        {
            get
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(Path.Combine(FirmwareFolder, FirmwareInfoFileName));
                return doc.SelectSingleNode("firmware/version").InnerText;
            }
        }

        internal string FirmwareFolder
        {
            get { return Path.Combine(_storage, FirmwareFolderName); }
        }

        /// <summary>Stores the file under its name, replacing what the device held by that name.</summary>
        public void Send(string file)
        {
            File.Copy(file, Path.Combine(_storage, Path.GetFileName(file)), true);
        }

        /// <summary>Writes the device's file of that name to destFile.</summary>
        public void Receive(string name, string destFile)
        {
            string file = Path.Combine(_storage, name);
            if (!File.Exists(file))
                throw new DeviceException("The device holds no " + name);
            File.Copy(file, destFile, true);
        }
    }
}
