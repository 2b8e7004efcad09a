using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using calravia.ixnonix;
using calravia.ixnonix.Entity2.Project;
using calravia.ixnonix.PropertyGrids;
using calravia.TiPABX;
using calravia.TiPABX.LogicalParameter.Model;
using calravia.TiPABX.Managers;
using calravia.TiPABX.src.PhysicalParameter.IxnoNix.Converter;
using calravia.TiPABX.Utility;
using CalraVia.Core.Utils;
using Xunit;
using static TiPABX.Tests.TestFiles;

namespace TiPABX.Tests
{
    /// <summary>
    /// New, Open and Save a project (.pbx) from the main window's buttons, on the program's own
    /// folders, appResources.dll, conversion tables, schemas and nations.
    /// </summary>
    public class ProjectTests : ProgramWindowTest
    {
        // The passwords ProjectFileManager writes the archives with.
        const string ProjectPassword = "PROJECT_ARCHIVE_PASSWORD";
        const string ExtraPassword = "EXTRA_ARCHIVE_PASSWORD";

        /// <summary>
        /// Unpacks a project file and its extra; returns the folder, with the extra in its
        /// sub folder "extra".
        /// </summary>
        string Unpack(string project)
        {
            string folder = Path.Combine(dir, Path.GetRandomFileName());
            BTUtil.UnzipAll(project, ProjectPassword, folder);
            foreach (string extra in Directory.GetFiles(folder, "*.xtz"))
                BTUtil.UnzipAll(extra, ExtraPassword, Path.Combine(folder, "extra"));
            return folder;
        }

        [Fact]
        public void NewWritesTheProjectAndShowsIt()
        {
            Start();
            string project = NewProject("nuovo.pbx");

            string archive = Unpack(project);
            Assert.Equal("1.xtz,conf.xml", Files(archive));
            string extra = Path.Combine(archive, "extra");
            Assert.Equal("01_default.xml,01_messages.xml,01_nation.xml,01_numbers.xml,rubrica.xml,schema.xml,servizi.xml", Files(Path.Combine(extra, "1")));
            Assert.Equal("11.alaw,12.alaw,it_messages.xml", Files(Path.Combine(extra, "1", "wav")));
            Assert.Equal("1,2,3,4", Texts(Path.Combine(extra, "1", "schema.xml"), "schema/derivati/derivato/l_der"));
            Assert.Equal("00,11,22", Texts(Path.Combine(extra, "1", "servizi.xml"), "servizi/scenari/scenario/tipo"));

            Assert.Equal(WizardManager.WizardStep.IXNONIX, AppHelper.WizardManager.GetCurrentStep());
            Assert.True(AppHelper.IXNONIXManager.IsProjectLoaded);
            Assert.Equal(project, AppHelper.PrjManager.FileName);
            Assert.Equal("107,107,108,108", Texts(InSystem("conf.xml"), "configuratore/gui/page[cid=2]/item/cid"));
            Assert.Equal("Derivato 1", Texts(InSystem("conf.xml"), "configuratore/gui/page[cid=2]/item[ID=1]/description"));
        }

        [Fact]
        public void OpenReadsNewAndOldProjects()
        {
            Start();
            string project = NewProject("nuovo.pbx");
            Click(form, "btnMenu");
            Click(form, "btnOpen", project);

            Assert.Equal(project, AppHelper.PrjManager.FileName);
            Assert.True(AppHelper.IXNONIXManager.IsProjectLoaded);
            Assert.Equal("1,2,3,4", Texts(InSystem("conf.xml"), "configuratore/pabx_parameters/derivati/derivato/l_der"));
            Assert.Equal("0", Texts(InSystem("conf.xml"), "configuratore/pabx_parameters/linee_urbane/mod_accesso"));
            Assert.Equal("11.wav,12.wav,it_messages.xml", Files(InSystem("wav")));

            // The old layout: one conf.xml in the archive, no extra.
            string old = Path.Combine(dir, "vecchio");
            Directory.CreateDirectory(old);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "project", "old_conf.xml"), Path.Combine(old, "conf.xml"));
            BTUtil.Zip(Path.Combine(dir, "vecchio.pbx"), ProjectPassword, old, "conf.xml");
            Click(form, "btnMenu");
            Click(form, "btnOpen", Path.Combine(dir, "vecchio.pbx"));

            string conf = InSystem("conf.xml");
            Assert.Equal(Path.Combine(dir, "vecchio.pbx"), AppHelper.PrjManager.FileName);
            Assert.True(AppHelper.IXNONIXManager.IsProjectLoaded);
            Assert.Equal("Ingresso,Ufficio", Texts(conf, "configuratore/pabx_parameters/derivati/derivato/descrizione"));
            Assert.Equal("1,1", Texts(conf, "configuratore/pabx_parameters/derivati/derivato/group"));
            Assert.Equal("1", Texts(conf, "configuratore/pabx_parameters/linee_urbane/mod_accesso"));
            Assert.Equal("00,11,22", Texts(conf, "configuratore/pabx_parameters/scenari/scenario/tipo"));
            Assert.Equal("0,0,1", Texts(conf, "configuratore/pabx_parameters/scenari/scenario/linee_urb/dosa_serratura"));
            Assert.Equal("1,0,1,0,1,0", Texts(conf, "configuratore/pabx_parameters/scenari/scenario/linee_urb/linea_urb/dosa_ch_gen"));
            Assert.Equal("00", Texts(conf, "configuratore/pabx_parameters/scenari/scenario_attivo"));
            Assert.Equal("1", Texts(conf, "configuratore/gui/page/item[cid=107]/group"));
            Assert.Equal("111,112,113,114,115,116", Texts(conf, "configuratore/gui/page[cid=4]/item/cid"));
            Assert.Equal("01_default.xml,01_messages.xml,01_nation.xml,01_numbers.xml,conf.xml,gui.xml,ixnonix.config.xml,navigation.xml", Files(InSystem("")));
            Assert.Equal("11.wav,12.wav,it_messages.xml", Files(InSystem("wav")));
        }

        [Fact]
        public void SaveKeepsTheDesignerAndLogicalParameterEdits()
        {
            Start();
            string project = NewProject("nuovo.pbx");

            // A description changed in the designer, then saved on the IXNONIX step.
            foreach (PageInst page in IXNONIXHelper.controller.GetProject().Pages)
            {
                if (page.Cid == 2)
                    page.GetItemsList(false, 107)[0].Properties.SetValue("description", "Cucina");
            }
            IXNONIXHelper.controller.GetProject().Pages[0].GetItemsList(false, 101)[0].Properties.SetValue("pwd_admin", "12&34");
            Click(form, "uiButtonSave");

            // The open password changed in the logical-parameter editor, saved on the final step.
            Click(form, "uiButtonNextStep");
            Action<Form> editor = f =>
            {
                Setup setup = Field<Setup>(Field<object>(AppHelper.LPScenariManager.Component, "uiSync"), "modelSetup");
                setup.SecurityNode.PasswordOpenNode.PwdOpen = "54321";
                Field<Button>(f, "uiButtonOK").PerformClick();
            };
            Click(AppHelper.FSManager, "btnLogicalParameters", editor);
            Click(form, "uiButtonSave");

            Click(form, "btnMenu");
            Click(form, "btnOpen", project);
            string conf = InSystem("conf.xml");
            Assert.Equal("Cucina", Texts(conf, "configuratore/gui/page[cid=2]/item[ID=1]/description"));
            Assert.Equal("Cucina", Texts(conf, "configuratore/pabx_parameters/derivati/derivato[ID=1]/descrizione"));
            Assert.Equal("54321", Texts(conf, "configuratore/setup/sicurezza/pwd_open"));
            Assert.Equal("12&34", Texts(conf, "configuratore/pabx_parameters/pabx/pwd_admin"));
            Assert.Empty(messages);

            // The conversion the designer's save runs keeps the children of pabx it does not
            // write, and saves nothing when it cannot write the extensions.
            XmlDocument doc = new XmlDocument();
            doc.Load(conf);
            doc.SelectSingleNode("configuratore/pabx_parameters/pabx").AppendChild(doc.CreateElement("scenario_attivo")).InnerText = "01";
            XmlNode derivati = doc.SelectSingleNode("configuratore/pabx_parameters/derivati");
            doc.Save(conf);
            new ProjectConverter(conf).Run();
            Assert.Equal("01", Texts(conf, "configuratore/pabx_parameters/pabx/scenario_attivo"));

            derivati.ParentNode.RemoveChild(derivati);
            doc.Save(conf);
            string withoutExtensions = File.ReadAllText(conf);
            Assert.Throws<NullReferenceException>(() => new ProjectConverter(conf).Run());
            Assert.Equal(withoutExtensions, File.ReadAllText(conf));
        }

        /// <summary>The description of the first extension of the designer's project.</summary>
        static void DescribeFirstExtension(string description)
        {
            foreach (PageInst page in IXNONIXHelper.controller.GetProject().Pages)
            {
                if (page.Cid == 2)
                    page.GetItemsList(false, 107)[0].Properties.SetValue("description", description);
            }
            AppHelper.PrjManager.SetPrjModified();
        }

        [Fact]
        public void DesignerEditsAreKeptWhenTheIXNONIXStepIsLeftBeforeSaving()
        {
            Start();
            string project = NewProject("nuovo.pbx");
            string description = "configuratore/gui/page[cid=2]/item[ID=1]/description";

            // Next, then saved on the final step.
            DescribeFirstExtension("Cucina");
            Click(form, "uiButtonNextStep");
            Click(form, "uiButtonSave");
            Assert.Equal("Cucina", Texts(Path.Combine(Unpack(project), "conf.xml"), description));

            // Back to the designer, then Menu and Yes to saving before Open.
            Click(form, "uiButtonPreviousStep");
            DescribeFirstExtension("Ufficio");
            Click(form, "btnMenu");
            Click(form, "btnOpen", DialogResult.Yes, project);
            Assert.Equal("Ufficio", Texts(InSystem("conf.xml"), description));
            Assert.Equal("Ufficio", Texts(InSystem("conf.xml"), "configuratore/pabx_parameters/derivati/derivato[ID=1]/descrizione"));
            Assert.Single(messages);
        }

        [Fact]
        public void TheNationOfANewProjectIsChangedInTheDesigner()
        {
            Start();
            NewProject("nuovo.pbx");
            ItemInst pabx = IXNONIXHelper.controller.GetProject().Pages[0].GetItemsList(false, 101)[0];
            ItemPropertyGrid grid = Field<ItemPropertyGrid>(AppHelper.IXNONIXManager.IXNONIXControl, "itemPropertyGrid");
            grid.Initialize(pabx);

            Assert.True(grid.CommitValue(pabx.Properties["nation"].LinkedSPGPrp, calravia.ixnonix.Utility.GenericUtility.GetString("physicPar.ixnonix.pabx.prop.nation.combo.uk")));
            Application.DoEvents();
            Assert.Equal("02", pabx.GetPropertyValue("nation"));
            Click(form, "uiButtonSave");
            Assert.Equal("1,1,1", Texts(InSystem("conf.xml"), "configuratore/pabx_parameters/scenari/scenario/linee_urb/dosa_serratura"));
            Assert.Equal(new[] { calravia.ixnonix.Utility.GenericUtility.GetString("info.onPropChg.ChgDefParam") }, messages);
        }

        [Fact]
        public void NewAndOpenClearTheValidityOfTheProjectBefore()
        {
            Start();
            Assert.True(form.uiStatusBar.ShowItemToolTips);
            string project = NewProject("nuovo.pbx");

            AppHelper.PrjValidityManager.CheckValidity(form);
            Assert.NotNull(form.uiStatusBar.Panels["validity"].Image);
            Click(form, "btnMenu");
            Click(form, "btnOpen", project);
            Assert.Null(form.uiStatusBar.Panels["validity"].Image);

            AppHelper.PrjValidityManager.CheckValidity(form);
            NewProject("altro.pbx");
            Assert.Equal(string.Empty, form.uiStatusBar.Panels["validity"].ToolTipText);
        }

        [Fact]
        public void OpeningWhatIsNotAProjectKeepsTheOpenOne()
        {
            Start();
            string project = NewProject("nuovo.pbx");
            Click(form, "btnMenu");
            string conf = File.ReadAllText(InSystem("conf.xml"));

            File.WriteAllText(Path.Combine(dir, "testo.pbx"), "non un progetto");
            Click(form, "btnOpen", Path.Combine(dir, "testo.pbx"), DialogResult.OK);
            Assert.Equal(new[] { "Impossibile estrarre il file di progetto." }, messages);

            // An archive without conf.xml.
            string folder = Path.Combine(dir, "vuoto");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "note.xml"), "<note/>");
            BTUtil.Zip(Path.Combine(dir, "vuoto.pbx"), ProjectPassword, folder, "*.xml");
            Click(form, "btnOpen", Path.Combine(dir, "vuoto.pbx"), DialogResult.OK);
            Assert.Equal(2, messages.Count);
            Assert.StartsWith("Impossibile aprire il progetto: ", messages[1]);

            Assert.Equal(project, AppHelper.PrjManager.FileName);
            Assert.Equal(conf, File.ReadAllText(InSystem("conf.xml")));
            Assert.True(Field<Button>(form, "uiButtonNextStep").Enabled);
        }
        [Fact]
        public void AModifiedProjectIsOfferedForSavingFirst()
        {
            Start();
            string project = NewProject("nuovo.pbx");
            Click(form, "btnMenu");

            // An edit written into the project's conf.xml, as the logical-parameter editor does.
            XmlDocument doc = new XmlDocument();
            doc.Load(InSystem("conf.xml"));
            doc.SelectSingleNode("configuratore/setup/sicurezza/pwd_open").InnerText = "99999";
            doc.Save(InSystem("conf.xml"));
            AppHelper.PrjManager.SetPrjModified();

            // Cancel: nothing else is asked and the project stays modified.
            Click(form, "btnNew", DialogResult.Cancel);
            Assert.Equal(new[] { "Salvare le modifiche al progetto " + project + "?" }, messages);
            Assert.True(AppHelper.PrjManager.IsModified());

            // No: the file is left as it was, then the project is opened from it.
            Click(form, "btnOpen", DialogResult.No, project);
            Assert.Equal("12345", Texts(InSystem("conf.xml"), "configuratore/setup/sicurezza/pwd_open"));
            Assert.False(AppHelper.PrjManager.IsModified());

            // Yes: the edit is saved before the project is opened again.
            Click(form, "btnMenu");
            doc.Load(InSystem("conf.xml"));
            doc.SelectSingleNode("configuratore/setup/sicurezza/pwd_open").InnerText = "99999";
            doc.Save(InSystem("conf.xml"));
            AppHelper.PrjManager.SetPrjModified();
            Click(form, "btnOpen", DialogResult.Yes, project);
            Assert.Equal("99999", Texts(InSystem("conf.xml"), "configuratore/setup/sicurezza/pwd_open"));
            Assert.Equal(3, messages.Count);
        }

        [Fact]
        public void AProjectWithoutTheHoldMessageGetsTheNationsOneAndIsSaved()
        {
            Start();
            string project = NewProject("nuovo.pbx");
            Click(form, "btnMenu");

            // The project's messages lose message 11 and change message 12.
            string archive = Unpack(project);
            string extra = Path.Combine(archive, "extra", "1");
            string messagesFile = Path.Combine(extra, "wav", "it_messages.xml");
            XmlDocument doc = new XmlDocument();
            doc.Load(messagesFile);
            XmlNode msg11 = doc.SelectSingleNode("messages/msg[@ID='11']");
            msg11.ParentNode.RemoveChild(msg11);
            doc.SelectSingleNode("messages/msg[@ID='12']/text").InnerText = "Buongiorno";
            doc.Save(messagesFile);
            File.Delete(Path.Combine(archive, "1.xtz"));
            CalraVia.Core.FileManagement.ExtraFileManager.BuildExtraFile(extra, archive, Path.Combine(dir, "extraWork"), ExtraPassword,
                calravia.TiPABX.sharedAppResources.ResourcesManager.ExtraFilesManager.ConfExtraXmlInfo);
            BTUtil.Zip(project, ProjectPassword, archive, "conf.xml;*.xtz");

            Click(form, "btnOpen", project);

            string messagesXpath = "messages/msg[@ID='11' or @ID='12']/text";
            Assert.Equal("Buongiorno,Messaggio 11", Texts(InSystem(Path.Combine("wav", "it_messages.xml")), messagesXpath));
            Assert.Equal("Buongiorno,Messaggio 11", Texts(Path.Combine(Unpack(project), "extra", "1", "wav", "it_messages.xml"), messagesXpath));
            Assert.False(AppHelper.PrjManager.IsModified());
            Assert.Empty(messages);
        }

        [Fact]
        public void AFailedSaveIsReportedAndKeepsTheProjectModified()
        {
            Start();
            NewProject("nuovo.pbx");
            AppHelper.PrjManager.SetPrjModified();

            // The project's folder is gone.
            Directory.Delete(dir, true);
            Click(form, "uiButtonSave", DialogResult.OK);

            Assert.Equal(new[] { "Impossibile salvare il progetto." }, messages);
            Assert.True(AppHelper.PrjManager.IsModified());
            string tmp = AppFolderManager.GetFolder(FolderType.temporaryFolder);
            Assert.False(Directory.Exists(Path.Combine(tmp, "convTmp")));
            Assert.False(Directory.Exists(Path.Combine(tmp, "convOut")));
        }
    }
}
