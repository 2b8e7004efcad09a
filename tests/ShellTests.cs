using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using calravia.TiPABX;
using calravia.TiPABX.Managers;
using calravia.TiPABX.Utility;
using calravia.TiPABX.LogicalParameter.Gui;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid;
using calravia.TiPABX.LogicalParameter.Service;
using calravia.TiPABX.Shell.Gui;
using Janus.Windows.UI.CommandBars;
using Xunit;

// The program keeps its state in statics (AppHelper, GenericUtility, AppFolderManager), so the
// tests that start it must not run side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TiPABX.Tests
{
    /// <summary>
    /// The jobs of the main window, from Program's setup through MainForm and AppController.
    /// </summary>
    public class ShellTests : IDisposable
    {
        MainForm form;
        string baseFolder;
        List<Timer> timers = new List<Timer>();

        /// <summary>
        /// Program's setup with an empty system folder, then the main window shown (Load runs).
        /// </summary>
        MainForm Start()
        {
            Program.Init();
            baseFolder = AppFolderManager.BaseFolder;
            AppFolderManager.ClearFolder(FolderType.systemFolder, CalraVia.Core.Utils.BTUtil.DeleteOptions.Files);
            form = new MainForm();
            form.Show();
            Application.DoEvents();
            return form;
        }

        static string Data(string area)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", area);
        }

        /// <summary>
        /// Puts a project in the system folder, as opening one leaves it there, and marks it saved:
        /// conf.xml holds the gui section of the IXNONIX test project and the logical parameters
        /// of the logical-parameter test project, beside their other files.
        /// </summary>
        void LoadProject()
        {
            string system = AppFolderManager.GetFolder(FolderType.systemFolder);
            XmlDocument conf = new XmlDocument();
            conf.Load(Path.Combine(Data("ixnonix"), "designer", "conf.xml"));
            XmlDocument logPar = new XmlDocument();
            logPar.Load(Path.Combine(Data("logpar"), "conf.xml"));
            foreach (XmlNode node in logPar.DocumentElement.ChildNodes)
                conf.DocumentElement.AppendChild(conf.ImportNode(node, true));
            conf.Save(Path.Combine(system, "conf.xml"));

            foreach (string file in new string[] { "gui.xml", "navigation.xml", "ixnonix.config.xml" })
                File.Copy(Path.Combine(Data("ixnonix"), "designer", file), Path.Combine(system, file), true);
            foreach (string file in new string[] { "01_nation.xml", "01_numbers.xml" })
                File.Copy(Path.Combine(Data("logpar"), file), Path.Combine(system, file), true);
            Directory.CreateDirectory(Path.Combine(system, "wav"));
            File.Copy(Path.Combine(Data("logpar"), "wav", "it_messages.xml"), Path.Combine(system, "wav", "it_messages.xml"), true);

            AppHelper.PrjManager.SetFileName(Path.Combine(Path.GetTempPath(), "prova.pbx"));
            AppHelper.PrjManager.SetPrjSaved();
            AppHelper.Controller.Navigate(WizardManager.NavigationTarget.Menu);
        }

        public void Dispose()
        {
            foreach (Timer timer in timers)
                timer.Dispose();
            if (AppHelper.IXNONIXManager != null)
                AppHelper.IXNONIXManager.CloseProject();
            if (form != null && !form.IsDisposed)
            {
                form.FormClosing -= (FormClosingEventHandler)Delegate.CreateDelegate(typeof(FormClosingEventHandler), form, "MainForm_FormClosing");
                form.Dispose();
            }
        }

        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        static void Click(Form f, string button)
        {
            Field<Button>(f, button).PerformClick();
            Application.DoEvents();
        }

        TabPage ShownPage()
        {
            TabControl tabs = Field<TabControl>(form, "tabMainControl");
            Assert.Single(tabs.TabPages);
            return tabs.TabPages[0];
        }

        /// <summary>
        /// Runs act on a visible form that match accepts once it is open (a modal dialog), from a
        /// timer of the dialog's message loop; unless once, it goes on with each later one.
        /// Returns the forms seen.
        /// </summary>
        List<Form> OnDialog(Func<Form, bool> match, Action<Form> act)
        {
            return OnDialog(match, act, true);
        }

        List<Form> OnDialog(Func<Form, bool> match, Action<Form> act, bool once)
        {
            List<Form> seen = new List<Form>();
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f.Visible && match(f) && !seen.Contains(f))
                    {
                        seen.Add(f);
                        if (once)
                            timer.Stop();
                        act(f);
                        return;
                    }
                }
            };
            timer.Start();
            timers.Add(timer);
            return seen;
        }

        static bool IsMessageBox(Form f)
        {
            return f.GetType().Name == "MessageBoxForm";
        }

        void Command(string key)
        {
            MethodInfo handler = typeof(MainForm).GetMethod("uiCommandManager_CommandClick", BindingFlags.NonPublic | BindingFlags.Instance);
            handler.Invoke(form, new object[] { this, new CommandEventArgs(new UICommand(key)) });
            Application.DoEvents();
        }

        [Fact]
        public void StartOpensOnTheStartMenuWithNameAndVersion()
        {
            Start();

            Assert.Equal("TiPABX - 2.0.0", form.Text);
            Assert.Equal("tabPage1", ShownPage().Name);
            Assert.False(Field<Button>(form, "uiButtonNextStep").Enabled);
            Assert.Equal("Creare un progetto", Field<Label>(form, "labelNewPrj").Text);
        }

        [Fact]
        public void WizardButtonsMoveBetweenTheSteps()
        {
            Start();
            LoadProject();
            Assert.True(Field<Button>(form, "uiButtonNextStep").Enabled);

            Click(form, "uiButtonNextStep");
            Assert.Equal("tabIXNONIX", ShownPage().Name);
            Assert.True(AppHelper.IXNONIXManager.IsProjectLoaded);

            Click(form, "uiButtonNextStep");
            Assert.Equal("tabFinalStep", ShownPage().Name);
            Assert.NotEmpty(ShownPage().Controls);
            Assert.False(Field<Button>(form, "uiButtonNextStep").Enabled);

            Click(form, "uiButtonPreviousStep");
            Assert.Equal("tabIXNONIX", ShownPage().Name);

            Click(form, "btnMenu");
            Assert.Equal("tabPage1", ShownPage().Name);
            Assert.False(Field<Button>(form, "btnMenu").Enabled);

            Click(form, "uiButtonNextStep");
            Click(form, "uiButtonNextStep");
            Click(form, "btnHome");
            Assert.Equal("tabIXNONIX", ShownPage().Name);
        }

        [Fact]
        public void InfoMenuShowsAboutAndSupportedVersions()
        {
            Start();

            string version = null;
            List<Form> splash = OnDialog(f => f is Splash, f =>
            {
                version = Field<Label>(f, "lblVersion").Text;
                f.Close();
            });
            Command("info");
            Assert.Single(splash);
            Assert.Equal("Versione 2.0.0", version);

            List<Form> versions = OnDialog(f => f is CalraVia.GUI.CommonComponents.Misc.SupportedVersionsForm, f => f.Close());
            Command("suppVersions");
            Assert.Single(versions);
        }

        [Fact]
        public void LanguageChangesTheCaptions()
        {
            Start();
            Assert.Equal("Esci", Field<Button>(form, "uiButtonExit").Text);

            OnDialog(f => f is ChooseLanguage, f =>
            {
                Field<ComboBox>(f, "cmbLanguage").SelectedIndex = 1;
                Field<Button>(f, "btnOk").PerformClick();
            });
            Command("language");

            Assert.Equal("Exit", Field<Button>(form, "uiButtonExit").Text);
            Assert.Equal("Start menu", ShownPage().Text);
            Assert.Equal("Project not saved", form.uiStatusBar.Panels["filename"].Text);
        }

        [Fact]
        public void VisualizationSetsTheLogicalParameterEditorMode()
        {
            Start();
            LoadProject();

            OnDialog(f => f is FormVisualization, f =>
            {
                Field<RadioButton>(f, "rbConfiguration").Checked = true;
                Field<Button>(f, "btnOk").PerformClick();
            });
            Command("visualization");
            Assert.Equal(VisualizationTypes.Configuration, AppAttributes.visualizationType);

            Click(form, "uiButtonNextStep");
            Click(form, "uiButtonNextStep");
            bool nextVisible = true;
            List<Form> editor = OnDialog(f => f is FormLogicalParameters, f =>
            {
                nextVisible = Field<Button>(f, "uiButtonNext").Visible;
                Field<Button>(f, "uiButtonCancel").PerformClick();
            });
            Field<Button>(AppHelper.FSManager, "btnLogicalParameters").PerformClick();

            Assert.Single(editor);
            Assert.False(nextVisible);
            Assert.Equal("tabFinalStep", ShownPage().Name);
        }

        [Fact]
        public void ConfCompletedShowsValidityAndGoesToLogicalParameters()
        {
            Start();
            LoadProject();
            Click(form, "uiButtonNextStep");
            Click(form, "uiButtonNextStep");

            string validText = null;
            OnDialog(f => f is FormConfCompleted, f =>
            {
                validText = Field<Label>(f, "lblValidResMsg").Text;
                Field<Button>(f, "btnClose").PerformClick();
            });
            List<Form> editor = OnDialog(f => f is FormLogicalParameters, f => Field<Button>(f, "uiButtonCancel").PerformClick());
            Field<Button>(AppHelper.FSManager, "btnConfCompleted").PerformClick();
            Assert.Equal("La configurazione è valida.", validText);
            Assert.Single(editor);

            // Line 2 removed: the extension of scenario 00 that uses it is a fault.
            string conf = Path.Combine(AppFolderManager.GetFolder(FolderType.systemFolder), "conf.xml");
            XmlDocument doc = new XmlDocument();
            doc.Load(conf);
            XmlNode line2 = doc.SelectSingleNode("configuratore/pabx_parameters/linee_urbane/linea_urbana[ID='2']");
            line2.ParentNode.RemoveChild(line2);
            doc.Save(conf);

            string faults = null;
            bool downloadEnabled = true;
            OnDialog(f => f is FormConfCompleted, f =>
            {
                validText = Field<Label>(f, "lblValidResMsg").Text;
                faults = Field<TextBox>(f, "txtErrMsg").Text;
                downloadEnabled = Field<Button>(f, "btnDownloadConf").Enabled;
                Field<Button>(f, "btnClose").PerformClick();
            });
            OnDialog(f => f is FormLogicalParameters, f => Field<Button>(f, "uiButtonCancel").PerformClick());
            Field<Button>(AppHelper.FSManager, "btnConfCompleted").PerformClick();
            Assert.Equal("La configurazione non è valida.", validText);
            Assert.False(string.IsNullOrWhiteSpace(faults));
            Assert.False(downloadEnabled);
        }

        [Fact]
        public void LogicalParametersMarkTheProjectModifiedOnlyWhenOkEndsAChange()
        {
            Start();
            LoadProject();
            Click(form, "uiButtonNextStep");
            Click(form, "uiButtonNextStep");

            foreach (string button in new[] { "uiButtonCancel", "uiButtonOK" })
            {
                OnDialog(f => f is FormLogicalParameters, f =>
                {
                    UISynchronize sync = Field<UISynchronize>(AppHelper.LPScenariManager.Component, "uiSync");
                    PGAuthentication auth = Field<Dictionary<string, BTPropertyGrid>>(Field<PropGridMap>(sync, "pgMap"), "grids").Values.OfType<PGAuthentication>().First();
                    Assert.True(auth.CommitValue(auth.FindProperty(auth.IdPwdOpen), "54321"));
                    Field<Button>(f, button).PerformClick();
                });
                Field<Button>(AppHelper.FSManager, "btnLogicalParameters").PerformClick();
                Assert.Equal(button == "uiButtonOK", AppHelper.PrjManager.IsModified());
            }
        }

        [Fact]
        public void PhysicalConfigRewritesDerivatiAndLineeUrbane()
        {
            Start();
            LoadProject();
            Click(form, "uiButtonNextStep");
            Click(form, "uiButtonNextStep");
            Field<Button>(AppHelper.FSManager, "btnPhysicalConfig").PerformClick();
            Application.DoEvents();
            Assert.Equal("tabPage2", ShownPage().Name);

            Control page = Field<Control>(form, "samplePhysicalConfigCompone");
            Assert.Equal(2, Field<NumericUpDown>(page, "numDerivati").Value);
            Field<NumericUpDown>(page, "numDerivati").Value = 4;
            Field<NumericUpDown>(page, "numLineeUrbane").Value = 3;
            Field<Button>(page, "btnSave").PerformClick();

            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(AppFolderManager.GetFolder(FolderType.systemFolder), "conf.xml"));
            Assert.Equal(4, doc.SelectNodes("configuratore/pabx_parameters/derivati/derivato").Count);
            Assert.Equal("4", doc.SelectSingleNode("configuratore/pabx_parameters/derivati/derivato[4]/l_der").InnerText);
            Assert.Equal(3, doc.SelectNodes("configuratore/pabx_parameters/linee_urbane/linea_urbana").Count);
            Assert.Equal("8", doc.SelectSingleNode("configuratore/pabx_parameters/derivati/max_der").InnerText);
            Assert.True(AppHelper.PrjManager.IsModified());
        }

        [Fact]
        public void ExitOffersToSaveAModifiedProjectOnceAndCloses()
        {
            Start();
            LoadProject();
            AppHelper.PrjManager.SetPrjModified();

            List<Form> boxes = OnDialog(IsMessageBox, f => f.DialogResult = DialogResult.No, false);
            Click(form, "uiButtonExit");

            Assert.Single(boxes);
            Assert.True(form.IsDisposed || !form.Visible);
        }

        [Fact]
        public void StatusBarShowsFileNameAndState()
        {
            Start();
            Assert.Equal("Progetto non salvato", form.uiStatusBar.Panels["filename"].Text);
            Assert.Equal("Non salvato", form.uiStatusBar.Panels["filestatus"].ToolTipText);

            LoadProject();
            Assert.Equal(Path.Combine(Path.GetTempPath(), "prova.pbx"), form.uiStatusBar.Panels["filename"].Text);
            Assert.Equal("Salvato", form.uiStatusBar.Panels["filestatus"].ToolTipText);

            AppHelper.PrjManager.SetPrjModified();
            Assert.Equal("Modificato", form.uiStatusBar.Panels["filestatus"].ToolTipText);
            Assert.Equal(Path.Combine(Path.GetTempPath(), "prova.pbx"), form.uiStatusBar.Panels["filename"].Text);
        }
    }
}
