using System;
using System.Collections;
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
using calravia.TiPABX.LogicalParameter.Gui.Tree;
using calravia.TiPABX.LogicalParameter.Gui.plugin;
using calravia.TiPABX.LogicalParameter.Model;
using calravia.TiPABX.LogicalParameter.Service;
using Janus.Windows.GridEX;
using VisualHint.SmartPropertyGrid;
using Xunit;

namespace TiPABX.Tests
{
    /// <summary>
    /// The jobs of the logical-parameter editor, through LogParScenariManager and the editor it
    /// builds on tests/data/logpar (conf.xml, nation 01 with its emergency numbers, the Italian
    /// voice messages).
    /// </summary>
    public class LogicalParameterTests : IDisposable
    {
        string baseFolder;
        string system;
        LogParScenariManager manager;
        List<Timer> timers = new List<Timer>();

        public LogicalParameterTests()
        {
            baseFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Environment.SetEnvironmentVariable(Program.BaseFolderSetting, baseFolder);
            Program.Init();
            AppAttributes.visualizationType = VisualizationTypes.Configuration;

            system = AppFolderManager.GetFolder(FolderType.systemFolder);
            string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "logpar");
            foreach (string file in Directory.GetFiles(data))
                File.Copy(file, Path.Combine(system, Path.GetFileName(file)), true);
            Directory.CreateDirectory(Path.Combine(system, "wav"));
            foreach (string file in Directory.GetFiles(Path.Combine(data, "wav")))
                File.Copy(file, Path.Combine(system, "wav", Path.GetFileName(file)), true);

            manager = new LogParScenariManager(Path.Combine(system, "conf.xml"));
            AppHelper.LPScenariManager = manager;
        }

        public void Dispose()
        {
            foreach (Timer timer in timers)
                timer.Dispose();
            if (manager.Component != null)
                manager.Component.Dispose();
            AppHelper.LPScenariManager = null;
            Environment.SetEnvironmentVariable(Program.BaseFolderSetting, null);
            AppAttributes.visualizationType = VisualizationTypes.Configuration;
            try { Directory.Delete(baseFolder, true); } catch (IOException) { }
        }

        #region helpers

        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        static UISynchronize Sync(LogicalParameterScenariComponent c)
        {
            return Field<UISynchronize>(c, "uiSync");
        }

        /// <summary>The grids of the editor of a given class, in tree order.</summary>
        static List<T> Grids<T>(LogicalParameterScenariComponent c) where T : BTPropertyGrid
        {
            PropGridMap map = Field<PropGridMap>(Sync(c), "pgMap");
            return Field<Dictionary<string, BTPropertyGrid>>(map, "grids").Values.OfType<T>().ToList();
        }

        static T Grid<T>(LogicalParameterScenariComponent c) where T : BTPropertyGrid
        {
            return Grids<T>(c)[0];
        }

        static PropertyValue Value(BTPropertyGrid g, int id)
        {
            return g.FindProperty(id).Property.Value;
        }

        /// <summary>The summary row with the button, right after the grid's category.</summary>
        static PropertyEnumerator ButtonRow(BTPropertyGrid g)
        {
            return g.FindProperty(2);
        }

        static void ClickButton(BTPropertyGrid g, PropertyEnumerator row)
        {
            typeof(VisualHint.SmartPropertyGrid.PropertyGrid).GetMethod("OnPropertyButtonClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(g, new object[] { new PropertyButtonClickedEventArgs(row) });
        }

        static void Click(Form f, string button)
        {
            Field<Button>(f, button).PerformClick();
            Application.DoEvents();
        }

        /// <summary>Runs act on the first visible T once its modal loop runs.</summary>
        void OnDialog<T>(Action<T> act) where T : Form
        {
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f.Visible && f is T)
                    {
                        timer.Stop();
                        act((T)f);
                        return;
                    }
                }
            };
            timer.Start();
            timers.Add(timer);
        }

        /// <summary>Runs act on the first visible form that match accepts (a plugin's own dialog).</summary>
        void OnForm(Func<Form, bool> match, Action<Form> act)
        {
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f.Visible && match(f))
                    {
                        timer.Stop();
                        act(f);
                        return;
                    }
                }
            };
            timer.Start();
            timers.Add(timer);
        }

        static IEnumerable<Control> AllControls(Control c)
        {
            foreach (Control child in c.Controls)
            {
                yield return child;
                foreach (Control inner in AllControls(child))
                    yield return inner;
            }
        }

        XmlDocument Conf()
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(manager.ConfFileName);
            return doc;
        }

        #endregion

        [Fact]
        public void LoadShowsEveryFirstLevelNodeAndTheFileValues()
        {
            LogicalParameterScenariComponent c = manager.LoadComponent("root");
            UISynchronize sync = Sync(c);
            BTTree tree = Field<BTTree>(sync, "tree");
            Hashtable firstLevel = Field<Hashtable>(sync, "htFirstLevelNodes");

            Assert.Equal(1, tree.Nodes.Count);
            BTTreeNode root = (BTTreeNode)tree.Nodes[0];
            Assert.Equal("TiPABX", root.Text);
            Assert.Equal(new[] { "Setup", "Scenari", "Rubrica", "Comandi telefonici", "Blocchi telefonici", "Lingua e nazione" },
                root.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
            foreach (string key in new[] { "root", "setup", "scenari", "scenaroScheduling", "addressBook", "commands", "blocks", "nations" })
            {
                BTTreeNode node = (BTTreeNode)firstLevel[key];
                Assert.True(node == root || node.Parent == root, key);
                Assert.NotNull(Field<PropGridMap>(sync, "pgMap").GetPropertyGrid(node.AttributesKey));
            }

            PGClock clock = Grid<PGClock>(c);
            Assert.Equal("(GMT+01:00) Amsterdam, Berlino, Berna, Roma, Stoccolma, Vienna", Value(clock, clock.IdTimeZone).DisplayString);
            Assert.Equal("Slave", Value(clock, clock.IdMaster).DisplayString);
            PGEthernet eth = Grid<PGEthernet>(c);
            Assert.Equal("Statico", Value(eth, eth.IdAddressType).DisplayString);
            Assert.Equal("192.168.1.150", Value(eth, eth.IdIPAddress).DisplayString);
            Assert.Equal("192.168.1.2", Value(eth, eth.IdSecondaryDNS).DisplayString);
            PGAuthentication auth = Grid<PGAuthentication>(c);
            Assert.Equal("12345", Value(auth, auth.IdPwdOpen).GetValue());
            Assert.Equal("1 comandi configurati", ButtonRow(Grid<PGOpenBlocks>(c)).Property.Value.DisplayString);
            PGDerivato studio = Grids<PGDerivato>(c)[1];
            Assert.Equal("20", Value(studio, studio.Ids.idLDer).DisplayString);
            Assert.Equal("Nessuna", Value(studio, studio.IdCitoEnable).DisplayString);
            Assert.Equal("2", Value(studio, studio.Ids.idPluginLinIn).DisplayString);
            PGOpenCommands commands = Grid<PGOpenCommands>(c);
            Assert.Equal("Cancello", Value(commands, commands.IdOpenCommands[0].idDescription).DisplayString);
            Assert.Equal("*1*1*11##", Value(commands, commands.IdOpenCommands[0].idOpen).DisplayString);
            Assert.Equal("Comando 1", Value(commands, commands.IdOpenCommands[1].idDescription).DisplayString);
            Assert.Equal("2 prefissi configurati", ButtonRow(Grid<PGAreaCodes>(c)).Property.Value.DisplayString);
            // The suppliers follow the area codes under the blocks.
            BTTreeNode suppliers = (BTTreeNode)((BTTreeNode)firstLevel["blocks"]).Nodes[1];
            PGSuppliers supplierGrid = (PGSuppliers)Field<PropGridMap>(sync, "pgMap").GetPropertyGrid(suppliers.AttributesKey);
            Assert.Equal("Gestore1", Value(supplierGrid, supplierGrid.IdSuppliers[0].idDescription).DisplayString);
        }

        [Fact]
        public void EditedValuesAreSavedAndLoadedAgain()
        {
            LogicalParameterScenariComponent c = manager.LoadComponent("root");

            PGClock clock = Grid<PGClock>(c);
            Assert.True(clock.CommitValue(clock.FindProperty(clock.IdTimeZone), "(GMT+02:00) Atene, Bucarest, Istanbul"));
            // A slave clock switched to master (no frequence set yet).
            Assert.True(clock.CommitValue(clock.FindProperty(clock.IdMaster), "Master"));

            // The router is chosen in the IP address picker.
            PGEthernet eth = Grid<PGEthernet>(c);
            OnForm(f => "plugInForm/main".Equals(f.Tag), f =>
            {
                NumericUpDown[] parts = AllControls(f).OfType<NumericUpDown>().ToArray();
                parts[3].Value = 254;
                ((Button)f.AcceptButton).PerformClick();
            });
            ClickButton(eth, eth.FindProperty(eth.IdRouterIP));
            Assert.Equal("192.168.1.254", Value(eth, eth.IdRouterIP).DisplayString);

            PGScenario scenario = Grid<PGScenario>(c);
            Assert.True(scenario.CommitValue(scenario.FindProperty(scenario.Ids.idCallinAutOpen), "Abilitato"));

            // The kitchen extension answers both urban lines.
            PGDerivato kitchen = Grids<PGDerivato>(c)[0];
            OnDialog<PluginLineeUrbane>(p =>
            {
                foreach (ListViewItem item in Field<ListView>(p, "listLU").Items)
                    item.Checked = true;
                Click(p, "uiButtonOK");
            });
            ClickButton(kitchen, kitchen.FindProperty(kitchen.Ids.idPluginLinIn));

            // The gate command gets a new name and a new open typed by hand.
            PGOpenCommands commands = Grid<PGOpenCommands>(c);
            Assert.True(commands.CommitValue(commands.FindProperty(commands.IdOpenCommands[0].idDescription), "Portone"));
            OnDialog<PluginOpenBlocks>(p =>
            {
                Field<ListBox>(p, "LstOpen").SelectedIndex = 0;
                Click(p, "uiButtonOpenRemove");
                OnDialog<PluginOpenEditor>(editor =>
                {
                    editor.OpenAddress = "*1*1*12##";
                    Click(editor, "uiButtonOK");
                });
                Click(p, "uiButtonOpenAdd");
                Click(p, "uiButtonOK");
            });
            ClickButton(commands, commands.FindProperty(commands.IdOpenCommands[0].idOpen));

            // A 4-digit open password is refused and the old one kept.
            PGAuthentication auth = Grid<PGAuthentication>(c);
            Assert.False(auth.CommitValue(auth.FindProperty(auth.IdPwdOpen), "1234"));
            Assert.Equal("12345", Value(auth, auth.IdPwdOpen).GetValue());
            Assert.True(auth.CommitValue(auth.FindProperty(auth.IdPwdOpen), "54321"));

            manager.SaveConf();

            c = manager.LoadComponent("root");
            clock = Grid<PGClock>(c);
            Assert.Equal(39, Value(clock, clock.IdTimeZone).GetValue());
            Assert.Equal("Master", Value(clock, clock.IdMaster).DisplayString);
            eth = Grid<PGEthernet>(c);
            Assert.Equal("192.168.1.254", Value(eth, eth.IdRouterIP).DisplayString);
            scenario = Grid<PGScenario>(c);
            Assert.Equal("Abilitato", Value(scenario, scenario.Ids.idCallinAutOpen).DisplayString);
            kitchen = Grids<PGDerivato>(c)[0];
            Assert.Equal("1|2", Value(kitchen, kitchen.Ids.idPluginLinIn).DisplayString);
            commands = Grid<PGOpenCommands>(c);
            Assert.Equal("Portone", Value(commands, commands.IdOpenCommands[0].idDescription).DisplayString);
            Assert.Equal("*1*1*12##", Value(commands, commands.IdOpenCommands[0].idOpen).DisplayString);
            auth = Grid<PGAuthentication>(c);
            Assert.Equal("54321", Value(auth, auth.IdPwdOpen).GetValue());
        }

        [Fact]
        public void AreaCodesAndOpenBlocksDialogsWriteOnOkOnly()
        {
            LogicalParameterScenariComponent c = manager.LoadComponent("root");

            PGAreaCodes areaCodes = Grid<PGAreaCodes>(c);
            OnDialog<PluginAreaCodes>(p =>
            {
                Field<GridEX>(p, "gridBlockedAreaCodes").GetRows()[1].Cells["AreaCode"].Value = "144";
                Click(p, "uiButtonCancel");
            });
            ClickButton(areaCodes, ButtonRow(areaCodes));
            Assert.Equal("2 prefissi configurati", ButtonRow(areaCodes).Property.Value.DisplayString);

            OnDialog<PluginAreaCodes>(p =>
            {
                Field<GridEX>(p, "gridBlockedAreaCodes").GetRows()[1].Cells["AreaCode"].Value = "144";
                Click(p, "uiButtonOK");
            });
            ClickButton(areaCodes, ButtonRow(areaCodes));
            Assert.Equal("3 prefissi configurati", ButtonRow(areaCodes).Property.Value.DisplayString);

            // Several blocked opens, and one start-on-open of a scenario.
            PGOpenBlocks openBlocks = Grid<PGOpenBlocks>(c);
            OnDialog<PluginOpenBlocks>(p =>
            {
                OnDialog<PluginOpenEditor>(editor =>
                {
                    editor.OpenAddress = "*1*11*22##";
                    Click(editor, "uiButtonOK");
                });
                Click(p, "uiButtonOpenAdd");
                Click(p, "uiButtonOK");
            });
            ClickButton(openBlocks, ButtonRow(openBlocks));
            Assert.Equal("2 comandi configurati", ButtonRow(openBlocks).Property.Value.DisplayString);

            PGListaScenari scenari = Grid<PGListaScenari>(c);
            OnDialog<PluginOpenBlocks>(p =>
            {
                Assert.True(Field<Button>(p, "uiButtonOpenAdd").Enabled);
                OnDialog<PluginOpenEditor>(editor =>
                {
                    editor.OpenAddress = "*15*00*10##";
                    Click(editor, "uiButtonOK");
                });
                Click(p, "uiButtonOpenAdd");
                // One command is the most a single-command editor takes.
                Assert.False(Field<Button>(p, "uiButtonOpenAdd").Enabled);
                Click(p, "uiButtonOK");
            });
            ClickButton(scenari, scenari.FindProperty(scenari.IdList[0].idStartOnOpen));

            manager.SaveConf();
            XmlDocument conf = Conf();
            Assert.Equal(new[] { "899", "144" }, conf.SelectNodes("conf/pabx_parameters/blocks/not_all_pref/pref").Cast<XmlNode>().Select(n => n.InnerText).ToArray());
            Assert.Equal("1", conf.SelectSingleNode("conf/pabx_parameters/blocks/presenza").InnerText);
            Assert.Equal("*1*11*22##", conf.SelectSingleNode("conf/setup/sicurezza/bloccoopen/open02").InnerText);
            Assert.Equal("*15*00*10##", conf.SelectSingleNode("conf/pabx_parameters/scenari/scenario/startonopen/action/open").InnerText);

            // Seven blocked codes still leave an empty eighth row for one more.
            OnDialog<PluginAreaCodes>(p =>
            {
                GridEXRow[] rows = Field<GridEX>(p, "gridBlockedAreaCodes").GetRows();
                for (int i = 2; i < 7; i++)
                    rows[i].Cells["AreaCode"].Value = "70" + i;
                Click(p, "uiButtonOK");
            });
            ClickButton(areaCodes, ButtonRow(areaCodes));
            OnDialog<PluginAreaCodes>(p =>
            {
                Assert.Equal(8, Field<GridEX>(p, "gridBlockedAreaCodes").GetRows().Length);
                Click(p, "uiButtonCancel");
            });
            ClickButton(areaCodes, ButtonRow(areaCodes));
        }

        [Fact]
        public void LanguagesAndNationsDialogWritesTheNationFiles()
        {
            LogicalParameterScenariComponent c = manager.LoadComponent("root");
            PGLanguagesAndNations grid = Grid<PGLanguagesAndNations>(c);

            OnDialog<PluginLanguageAndNation>(p =>
            {
                Field<GridEX>(p, "grdEmrgNum").GetRows()[0].Cells["Number"].Value = "112";
                Click(p, "uiButtonCancel");
            });
            ClickButton(grid, ButtonRow(grid));
            manager.SaveConf();
            Assert.Equal("113", XmlValue(Path.Combine(system, "01_numbers.xml"), "emergency_numbers/e_number[@id='1']/number"));

            OnDialog<PluginLanguageAndNation>(p =>
            {
                GridEXRow[] numbers = Field<GridEX>(p, "grdEmrgNum").GetRows();
                Assert.Equal(10, numbers.Length);
                numbers[0].Cells["Number"].Value = "112";
                numbers[2].Cells["Descr"].Value = "Ambulanza";
                numbers[2].Cells["Number"].Value = "118";
                Field<GridEX>(p, "grdMessages").GetRows()[0].Cells["Text"].Value = "Benvenuti";
                Click(p, "uiButtonOK");
            });
            ClickButton(grid, ButtonRow(grid));
            manager.SaveConf();

            string numbersFile = Path.Combine(system, "01_numbers.xml");
            Assert.Equal("112", XmlValue(numbersFile, "emergency_numbers/e_number[@id='1']/number"));
            Assert.Equal("118", XmlValue(numbersFile, "emergency_numbers/e_number[descr='Ambulanza']/number"));
            // The empty rows the dialog adds for editing are not kept.
            XmlDocument saved = new XmlDocument();
            saved.Load(numbersFile);
            Assert.Equal(3, saved.SelectNodes("emergency_numbers/e_number").Count);
            Assert.Equal("Benvenuti", XmlValue(Path.Combine(system, "wav", "it_messages.xml"), "messages/msg[@ID='9']/text"));
        }

        [Fact]
        public void SchedulingAndAddressBookDialogsWriteOnOkOnly()
        {
            LogicalParameterScenariComponent c = manager.LoadComponent("root");

            // A weekend profile takes Saturday and Sunday.
            PGScenarioScheduling scheduling = Grid<PGScenarioScheduling>(c);
            OnDialog<PluginScenarioScheduling>(p =>
            {
                OnDialog<PluginScenSchedProfile>(profile =>
                {
                    Field<TextBox>(profile, "txtProfileName").Text = "Festivo";
                    Click(profile, "btnAddTime");
                    Field<GridEX>(profile, "gridSchedulazione").GetRows()[0].Cells["Time"].Value = "09:30";
                    Field<GridEX>(profile, "gridSchedulazione").GetRows()[0].Cells["ScenarioType"].Value = "11";
                    Click(profile, "uiButtonOK");
                });
                Click(p, "btnAddProfile");
                GridEX week = Field<GridEX>(p, "gridSchedulazione");
                GridEXRow weekend = week.GetRows().Single(r => ((DaySchedDataSource)r.DataRow).ProfileName == "Festivo");
                GridEXRow weekdays = week.GetRows().Single(r => ((DaySchedDataSource)r.DataRow).ProfileName == "Feriale");
                ((DaySchedDataSource)weekend.DataRow).ActiveOnSaturday = true;
                ((DaySchedDataSource)weekend.DataRow).ActiveOnSunday = true;
                ((DaySchedDataSource)weekdays.DataRow).ActiveOnSaturday = false;
                ((DaySchedDataSource)weekdays.DataRow).ActiveOnSunday = false;
                Click(p, "uiButtonOK");
            });
            ClickButton(scheduling, ButtonRow(scheduling));

            // The address book shows the filtered items; an invalid entry keeps the dialog open.
            PGRubrica rubrica = Grid<PGRubrica>(c);
            OnDialog<PluginRubrica>(p =>
            {
                Field<ComboBox>(p, "comboValid").SelectedIndex = 1;
                DataGridView grid = Field<DataGridView>(p, "gridRubrica");
                Assert.Equal(2, grid.Rows.Count);
                Field<TextBox>(p, "txtName").Text = "magaz";
                Assert.Equal(1, grid.Rows.Count);
                RubricaItem item = (RubricaItem)grid.Rows[0].DataBoundItem;
                item.Numero = "02ABC";
                OnForm(f => f.GetType().Name == "MessageBoxForm", box => box.Close());
                Click(p, "uiButtonOK");
                Assert.True(p.Visible);
                item.Numero = "0255555";
                item.Nome = "R&D <magazzino>";
                Click(p, "uiButtonOK");
            });
            ClickButton(rubrica, ButtonRow(rubrica));

            OnDialog<PluginRubrica>(p =>
            {
                DataGridView grid = Field<DataGridView>(p, "gridRubrica");
                ((RubricaItem)grid.Rows[0].DataBoundItem).Nome = "Cancellato";
                Click(p, "uiButtonCancel");
            });
            ClickButton(rubrica, ButtonRow(rubrica));

            // A save that fails shows its error in a box, closed here so the checks below report it.
            OnForm(f => f.GetType().Name == "MessageBoxForm", box => box.Close());
            manager.SaveConf();
            XmlDocument conf = Conf();
            XmlNode festivo = conf.SelectSingleNode("conf/pabx_parameters/sched_scen/profile[descr='Festivo']");
            Assert.Equal("09/30", festivo.SelectSingleNode("act_1/t").InnerText);
            Assert.Equal("11", festivo.SelectSingleNode("act_1/cmd").InnerText);
            string festivoId = festivo.SelectSingleNode("ID").InnerText;
            Assert.Equal(festivoId, conf.SelectSingleNode("conf/pabx_parameters/sched_scen/week/d_0/exec").InnerText);
            Assert.Equal(festivoId, conf.SelectSingleNode("conf/pabx_parameters/sched_scen/week/d_6/exec").InnerText);
            Assert.Equal("1", conf.SelectSingleNode("conf/pabx_parameters/sched_scen/week/d_3/exec").InnerText);
            Assert.Equal("0255555", conf.SelectSingleNode("conf/pabx_parameters/rubrica/item[ID='2']/numero").InnerText);
            Assert.Equal("R&D <magazzino>", conf.SelectSingleNode("conf/pabx_parameters/rubrica/item[ID='2']/nome").InnerText);
            Assert.Equal("Ufficio", conf.SelectSingleNode("conf/pabx_parameters/rubrica/item[ID='1']/nome").InnerText);
        }

        static string XmlValue(string file, string xpath)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            return doc.SelectSingleNode(xpath).InnerText;
        }

        [Fact]
        public void ValidityReportsTheBrokenRulesOfAConf()
        {
            List<string> errors, warnings;
            Assert.True(manager.IsProjectValid(null, out errors, out warnings));
            Assert.Empty(errors);
            Assert.Empty(warnings);

            // A line that linee_urbane lacks, a router out of the subnet, an enabled command with no open.
            XmlDocument conf = Conf();
            conf.SelectSingleNode("conf/pabx_parameters/scenari/scenario/derivato/linee_urb_in/linea_urb").InnerText = "3";
            conf.SelectSingleNode("conf/setup/ethernet/lan/router").InnerText = "192.168.2.1";
            conf.SelectSingleNode("conf/pabx_parameters/open_cmd/cmd_2/abil").InnerText = "1";
            conf.Save(manager.ConfFileName);

            Assert.False(manager.IsProjectValid(null, out errors, out warnings));
            Assert.Equal(new[] { "L'indirizzo IP e il router non sono nella stessa sottorete." }, errors.ToArray());
            Assert.Equal(new[] {
                "Scenario Giorno, derivato 10: una linea urbana entrante non esiste.",
                "Il comando telefonico 2 è abilitato ma non ha un comando OPEN." }, warnings.ToArray());
        }

        [Fact]
        public void WizardStepsMoveWithPrevAndNext()
        {
            AppAttributes.visualizationType = VisualizationTypes.Wizard;
            List<LogParWizardStep> steps = new List<LogParWizardStep>();
            List<string> shown = new List<string>();
            OnDialog<FormLogicalParameters>(f =>
            {
                Button prev = Field<Button>(f, "uiButtonPrev");
                Button next = Field<Button>(f, "uiButtonNext");
                Assert.True(prev.Visible);
                Assert.False(prev.Enabled);
                manager.Component.LogParStepChanged += s => steps.Add(s);
                BTTree tree = Field<BTTree>(Sync(manager.Component), "tree");
                while (next.Enabled)
                {
                    Click(f, "uiButtonNext");
                    shown.Add(tree.Nodes[0].Nodes[0].Text);
                    Assert.True(prev.Enabled);
                }
                Click(f, "uiButtonPrev");
                Assert.True(next.Enabled);
                Click(f, "uiButtonOK");
            });
            Assert.Equal(DialogResult.OK, manager.ShowEditor(null, "root"));
            Assert.Equal(new[] { LogParWizardStep.Scenari, LogParWizardStep.Rubrica, LogParWizardStep.Comandi, LogParWizardStep.Blocchi, LogParWizardStep.Nazioni, LogParWizardStep.Blocchi }, steps.ToArray());
            Assert.Equal(new[] { "Scenari", "Rubrica", "Comandi telefonici", "Blocchi telefonici", "Lingua e nazione" }, shown.ToArray());

            // In configuration mode the whole tree shows and the step buttons are hidden.
            AppAttributes.visualizationType = VisualizationTypes.Configuration;
            OnDialog<FormLogicalParameters>(f =>
            {
                Assert.False(Field<Button>(f, "uiButtonPrev").Visible);
                Assert.Equal(6, Field<BTTree>(Sync(manager.Component), "tree").Nodes[0].Nodes.Count);
                Click(f, "uiButtonCancel");
            });
            Assert.Equal(DialogResult.Cancel, manager.ShowEditor(null, "blocks"));
        }
    }
}
