using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using calravia.ixnonix;
using calravia.ixnonix.Entity2.Project;
using calravia.TiPABX;
using calravia.TiPABX.Managers;
using calravia.TiPABX.Managers.Download;
using calravia.TiPABX.Managers.Upload;
using calravia.TiPABX.Utility;
using CalraVia.Core.Utils;
using CalraVia.Protocol.BtESUWizardV3.Parameters;
using Xunit;
using static TiPABX.Tests.TestFiles;

namespace TiPABX.Tests
{
    /// <summary>
    /// Upload, download, firmware update and device info from the program's buttons, on a PABX
    /// stand-in whose storage is a copy of data/device.
    /// </summary>
    public class DeviceTests : ProgramWindowTest
    {
        string device;

        /// <summary>
        /// A PABX named by the setting, whose storage is a copy of data/device.
        /// </summary>
        protected override void Prepare()
        {
            device = Path.Combine(dir, "pabx");
            BTUtil.copyDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "device"), device);
            Environment.SetEnvironmentVariable(UploadManager.DeviceSetting, device);
            DownloadManager.RebootMinDelay = 0;
            DownloadManager.RetryDelayOnReboot = 0;
        }

        public override void Dispose()
        {
            base.Dispose();
            Environment.SetEnvironmentVariable(UploadManager.DeviceSetting, null);
            AppAttributes.AllowedProtocols = SupportedProtocol.Eth | SupportedProtocol.Serial | SupportedProtocol.USB;
        }

        /// <summary>
        /// Presses a button of the configuration-completed dialog, shown from the final step, with
        /// the answers for the dialogs it opens; then leaves the logical parameters it leads to.
        /// </summary>
        void ClickConfCompleted(string button, params object[] dialogAnswers)
        {
            List<object> all = new List<object>();
            // Pressed from the dialog's own loop, not from the timer's tick, so that the timer
            // can answer the dialogs the button opens.
            all.Add((Action<Form>)(f => f.BeginInvoke((MethodInvoker)delegate
            {
                Field<Button>(f, button).PerformClick();
                Field<Button>(f, "btnClose").PerformClick();
            })));
            all.AddRange(dialogAnswers);
            all.Add((Action<Form>)(f => Field<Button>(f, "uiButtonCancel").PerformClick()));
            Click(AppHelper.FSManager, "btnConfCompleted", all.ToArray());
        }

        /// <summary>
        /// The file's XML without its layout.
        /// </summary>
        static string Xml(string file)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            return doc.DocumentElement.OuterXml;
        }

        void SetDeviceFirmware(string version)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(device, "firmware", "firmware.xml"));
            doc.SelectSingleNode("firmware/version").InnerText = version;
            doc.Save(Path.Combine(device, "firmware", "firmware.xml"));
        }

        void Command(string key)
        {
            MethodInfo handler = typeof(MainForm).GetMethod("uiCommandManager_CommandClick", BindingFlags.NonPublic | BindingFlags.Instance);
            handler.Invoke(form, new object[] { this, new Janus.Windows.UI.CommandBars.CommandEventArgs(new Janus.Windows.UI.CommandBars.UICommand(key)) });
            Application.DoEvents();
        }

        [Fact]
        public void UploadOpensTheDeviceConfigurationAsAProject()
        {
            Start();
            File.Copy(NewProject("nuovo.pbx"), Path.Combine(device, "conf.zip"));
            Click(form, "btnMenu");

            string project = Path.Combine(dir, "caricato.pbx");
            Click(form, "btnUpload", DialogResult.Yes, project);

            Assert.Equal(new[] { "L'upload legge la configurazione dal PABX e la apre come nuovo progetto. Continuare?" }, messages);
            Assert.Equal(project, AppHelper.PrjManager.FileName);
            Assert.True(File.Exists(project));
            Assert.Equal(WizardManager.WizardStep.IXNONIX, AppHelper.WizardManager.GetCurrentStep());
            Assert.True(AppHelper.IXNONIXManager.IsProjectLoaded);
            Assert.Equal("1,2,3,4", Texts(InSystem("conf.xml"), "configuratore/pabx_parameters/derivati/derivato/l_der"));
            Assert.Equal("11.wav,12.wav,it_messages.xml", Files(InSystem("wav")));
        }

        [Fact]
        public void DownloadSendsTheConfigurationThatAnUploadGivesBack()
        {
            Start();
            string project = NewProject("nuovo.pbx");
            Click(form, "uiButtonNextStep");
            ClickConfCompleted("btnDownloadConf", DialogResult.Yes, DialogResult.OK);
            Assert.Equal("2.xtz,3.xtz,conf.zip,device.xml", Files(device));

            // Changed in the designer and downloaded again: the scratch of the first download
            // must not be in the way.
            Click(form, "uiButtonPreviousStep");
            foreach (PageInst page in IXNONIXHelper.controller.GetProject().Pages)
            {
                if (page.Cid == 2)
                    page.GetItemsList(false, 107)[0].Properties.SetValue("description", "Cucina");
            }
            Click(form, "uiButtonSave");
            Click(form, "uiButtonNextStep");
            ClickConfCompleted("btnDownloadConf", DialogResult.Yes, DialogResult.OK);

            // The project sent, as Open reads it, and what the upload reads.
            Click(form, "btnMenu");
            Click(form, "btnOpen", project);
            string sent = Xml(InSystem("conf.xml"));
            Click(form, "btnMenu");
            Click(form, "btnUpload", DialogResult.Yes, Path.Combine(dir, "caricato.pbx"));

            Assert.Equal(new[] { "Invio al PABX completato.", "Invio al PABX completato." }, messages.FindAll(m => !m.EndsWith("?")));
            Assert.Equal(sent, Xml(InSystem("conf.xml")));
            Assert.Equal("Cucina", Texts(InSystem("conf.xml"), "configuratore/pabx_parameters/derivati/derivato[ID=1]/descrizione"));
        }

        [Fact]
        public void DownloadNationSendsTheNationExtra()
        {
            Start();
            NewProject("nuovo.pbx");
            Click(form, "uiButtonNextStep");
            ClickConfCompleted("btnDownloadNat", DialogResult.Yes, DialogResult.OK);

            Assert.Equal("3.xtz,device.xml", Files(device));
            Assert.Equal("Invio al PABX completato.", messages[1]);
        }

        [Fact]
        public void DownloadSchemaSendsTheSchemaAndServicesFiles()
        {
            Start();
            NewProject("nuovo.pbx");
            Click(form, "uiButtonNextStep");
            ClickConfCompleted("btnDownloadSch", DialogResult.Yes, DialogResult.OK);

            Assert.Equal("TiPABX_sch_4der2lin.xml,_TiPABX_ser_base.xml,device.xml", Files(device));
            Assert.Equal(File.ReadAllText(Shipped("schemas", "TiPABX_sch_4der2lin.xml")), File.ReadAllText(Path.Combine(device, "TiPABX_sch_4der2lin.xml")));
        }

        [Fact]
        public void UpdateFirmwareWritesTheChosenFirmware()
        {
            Start();
            string firmware = Path.Combine(dir, "firmware");
            Directory.CreateDirectory(firmware);
            File.WriteAllText(Path.Combine(firmware, "firmware.xml"), "<firmware><version>2.2.0</version></firmware>");
            File.WriteAllBytes(Path.Combine(firmware, "pabx.bin"), new byte[] { 1, 2, 3 });
            string archive = Path.Combine(dir, "pabx_2.2.0.zip");
            BTUtil.Zip(archive, AppAttributes.ZipFrwPassword, firmware, "*");

            Click(form, "btnUpdFwBootloader", archive, DialogResult.Yes, DialogResult.OK);

            Assert.Equal("Firmware aggiornato: il PABX ha ora la versione 2.2.0.", messages[1]);
            Assert.Equal("firmware.xml,pabx.bin", Files(Path.Combine(device, "firmware")));
        }

        [Fact]
        public void DeviceInfoShowsModelAndFirmwareVersion()
        {
            Start();
            answers.Enqueue(DialogResult.OK);
            Command("deviceInfo");

            Assert.Equal(new[] { "Modello: PABX288\nVersione firmware: 2.1.0" }, messages);
        }

        [Fact]
        public void DownloadToADeviceWithAnUnmanagedFirmwareIsRefused()
        {
            Start();
            SetDeviceFirmware("1.5.0");
            NewProject("nuovo.pbx");
            Click(form, "uiButtonNextStep");
            ClickConfCompleted("btnDownloadConf", DialogResult.Yes, DialogResult.OK);

            Assert.Equal("Il PABX ha il firmware 1.5.0: questo programma gestisce il firmware 2.x.", messages[1]);
            Assert.Equal("device.xml", Files(device));
        }

        [Theory]
        [InlineData("2.1.0", "all", true)]
        [InlineData("2.1.0", "2.x.x", true)]
        [InlineData("2.10.3", "2.x.x", true)]
        [InlineData("3.0.0", "2.x.x", false)]
        [InlineData("12.1.0", "2.x.x", false)]
        [InlineData("2.1", "2.x.x", false)]
        public void FirmwareRangeMatchesEachNumberOrX(string version, string range, bool inRange)
        {
            Assert.Equal(inRange, UploadManager.IsInRange(version, range));
        }

        [Fact]
        public void NoDeviceAnswersOutsideTheSettingAndTheAllowedTransports()
        {
            Start();
            Environment.SetEnvironmentVariable(UploadManager.DeviceSetting, Path.Combine(dir, "nessuno"));
            answers.Enqueue(DialogResult.OK);
            Command("deviceInfo");

            Environment.SetEnvironmentVariable(UploadManager.DeviceSetting, device);
            AppAttributes.AllowedProtocols = SupportedProtocol.Serial | SupportedProtocol.USB;
            answers.Enqueue(DialogResult.OK);
            Command("deviceInfo");

            Assert.Equal(2, messages.Count);
            Assert.StartsWith("Comunicazione con il PABX non riuscita: No device answers at ", messages[0]);
            Assert.Equal("Comunicazione con il PABX non riuscita: The device is reached by Eth, which is not allowed", messages[1]);
        }

        [Fact]
        public void AFailedUploadKeepsTheOpenProject()
        {
            Start();
            string project = NewProject("nuovo.pbx");
            Click(form, "btnMenu");
            string conf = File.ReadAllText(InSystem("conf.xml"));

            // The device holds no configuration.
            Click(form, "btnUpload", DialogResult.Yes, Path.Combine(dir, "caricato.pbx"), DialogResult.OK);

            Assert.Equal("Comunicazione con il PABX non riuscita: The device holds no conf.zip", messages[1]);
            Assert.Equal(project, AppHelper.PrjManager.FileName);
            Assert.Equal(conf, File.ReadAllText(InSystem("conf.xml")));
            Assert.False(File.Exists(Path.Combine(dir, "caricato.pbx")));
        }

        [Fact]
        public void AFileThatIsNoFirmwareArchiveLeavesTheFirmware()
        {
            Start();
            string archive = Path.Combine(dir, "pabx.zip");
            File.WriteAllText(archive, "non un firmware");

            Click(form, "btnUpdFwBootloader", archive, DialogResult.Yes, DialogResult.OK);

            Assert.Equal("Il file " + archive + " non è un archivio firmware valido.", messages[1]);
            Assert.Equal("2.1.0", Texts(Path.Combine(device, "firmware", "firmware.xml"), "firmware/version"));
        }
    }
}
