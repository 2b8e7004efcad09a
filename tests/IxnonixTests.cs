using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Xunit;

using calravia.ixnonix;
using calravia.ixnonix.Entity2;
using calravia.ixnonix.Entity2.Project;
using calravia.ixnonix.Managers;
using calravia.ixnonix.PrjValidity;
using calravia.ixnonix.PropertyGrids;
using calravia.ixnonix.skins;
using calravia.ixnonix.Utility;
using calravia.TiPABX.Utility;
using CalraVia.GUI.Template.v2;
using Janus.Windows.UI.Dock;
using VisualHint.SmartPropertyGrid;

namespace TiPABX.Tests
{
    /// <summary>
    /// The jobs of the IXNONIX page designer (part 001), through the IXNONIX control on a working
    /// folder holding a conf.xml and the GUI files.
    /// </summary>
    public class IxnonixTests : IDisposable
    {
        Form form;
        IXNONIX ixnonix;
        string folder;
        List<Timer> timers = new List<Timer>();
        List<string> messages = new List<string>();
        DialogResult answer = DialogResult.OK;

        /// <summary>
        /// Every message box is answered with answer, and its text kept in messages.
        /// </summary>
        public IxnonixTests()
        {
            OnDialog(f => f.GetType().Name == "MessageBoxForm", f =>
            {
                messages.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                f.DialogResult = answer;
            });
        }

        static string Repo
        {
            get { return Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..")); }
        }

        static string Data(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "ixnonix", name);
        }

        static string Nations
        {
            get { return Path.Combine(Repo, "004_calraviaTiPABXLogicalParameter", "app", "nations"); }
        }

        /// <summary>
        /// The designer files in a new working folder: the "designer" set, or the program's TiPABX
        /// files with the TiPABX project of data/ixnonix/conf.xml.
        /// </summary>
        void MakeFolder(bool tipabx)
        {
            folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            if (tipabx)
            {
                foreach (string name in new string[] { "gui.xml", "navigation.xml", "ixnonix.config.xml" })
                    File.Copy(Path.Combine(Repo, "004_calraviaTiPABXLogicalParameter", "appResources", name), Path.Combine(folder, name));
                File.Copy(Data("conf.xml"), Path.Combine(folder, "conf.xml"));
            }
            else
            {
                foreach (string file in Directory.GetFiles(Data("designer")))
                    File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            }
        }

        /// <summary>
        /// The designer in a shown window, started on the working folder, with the project open.
        /// </summary>
        void Open(BTThemeParser theme, int skinID, bool skinSelection)
        {
            form = new Form();
            form.Size = new System.Drawing.Size(1000, 600);
            ixnonix = new IXNONIX();
            ixnonix.Dock = DockStyle.Fill;
            form.Controls.Add(ixnonix);
            form.Show();
            Application.DoEvents();
            ixnonix.Init(folder, Path.Combine(folder, "tmp"), Nations, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "skin.{0}.zip"), "it", false, theme, skinID, skinSelection);
            ixnonix.OpenProject(false);
            Application.DoEvents();
        }

        void Open(bool tipabx)
        {
            MakeFolder(tipabx);
            Open(null, -1, false);
        }

        public void Dispose()
        {
            foreach (Timer timer in timers)
                timer.Dispose();
            if (ixnonix != null)
                ixnonix.Dispose();
            if (form != null)
                form.Dispose();
            IXNONIXHelper.CustomRegExps.Clear();
            if (folder != null && Directory.Exists(folder))
                Directory.Delete(folder, true);
        }

        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>Raises a protected event method of a control, as the system does.</summary>
        static void Raise(Control c, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { e });
            Application.DoEvents();
        }

        /// <summary>
        /// Answers every message box with the result and keeps its text; runs act on a form that
        /// match accepts, from a timer of the dialog's message loop.
        /// </summary>
        void OnDialog(Func<Form, bool> match, Action<Form> act)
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
                        act(f);
                        return;
                    }
                }
            };
            timer.Start();
            timers.Add(timer);
        }

        static Project Project
        {
            get { return IXNONIXHelper.controller.GetProject(); }
        }

        static PanelPage ShownPage
        {
            get { return IXNONIXHelper.panelPageManager.GetCurrentPage(); }
        }

        /// <summary>The container cell of the shown page at the row and column.</summary>
        static PanelRectangle Cell(int row, int col)
        {
            return ShownPage.GridRectangle.Rows.SelectMany(r => r.Rectangles).First(r => r.ContainerRow == row && r.ContainerCol == col);
        }

        static Item GuiItem(int cid)
        {
            return IXNONIXHelper.controller.GetGUI().GetItem(cid);
        }

        static void Drop(Control target, DroppedObj obj)
        {
            DragEventArgs e = new DragEventArgs(new DataObject(obj), 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
            Raise(target, "OnDragEnter", e);
            Raise(target, "OnDragDrop", e);
        }

        /// <summary>An item of the toolbox dropped on the cell.</summary>
        static void DropFromToolbox(int cid, PanelRectangle rect)
        {
            Drop(rect, new DroppedObj("toolbox", DragSource.ItemsList, GuiItem(cid), DragOperation.Copy));
        }

        /// <summary>The item of a cell dragged onto a cell or the garbage.</summary>
        static void DragItem(PanelRectangle from, Control to)
        {
            Drop(to, new DroppedObj(from.Name, DragSource.PanelRectangle, (from.CurrentItem as PanelItem).ItemObj, DragOperation.Move));
        }

        static void Click(PanelRectangle rect, MouseButtons button)
        {
            if (button == MouseButtons.Left && !rect.IsFree())
                Raise(rect.CurrentItem, "OnMouseDown", new MouseEventArgs(button, 1, 5, 5, 0));
            else
                Raise(rect, "OnMouseDown", new MouseEventArgs(button, 1, 5, 5, 0));
        }

        void Command(string button)
        {
            ToolStrip bar = Field<ToolStrip>(ixnonix, "toolStripCommands");
            bar.Items[button].PerformClick();
            Application.DoEvents();
        }

        ItemPropertyGrid ItemGrid
        {
            get { return Field<ItemPropertyGrid>(ixnonix, "itemPropertyGrid"); }
        }

        /// <summary>Types the text in the item grid row of the property, as the user does.</summary>
        bool Edit(ItemInst item, string confTag, string text)
        {
            bool done = ItemGrid.CommitValue(item.Properties[confTag].LinkedSPGPrp, text);
            Application.DoEvents();
            return done;
        }

        /// <summary>The text shown by the item panel in the cell.</summary>
        static string PanelText(PanelRectangle rect)
        {
            return Descendants(rect.CurrentItem).OfType<Label>().First().Text;
        }

        static IEnumerable<Control> Descendants(Control c)
        {
            foreach (Control child in c.Controls)
            {
                yield return child;
                foreach (Control d in Descendants(child))
                    yield return d;
            }
        }

        static UIPanelGroup PageTabs
        {
            get { return Field<UIPanelGroup>(IXNONIXHelper.panelPageManager, "_panelGroup"); }
        }

        static int TabCount
        {
            get { return PageTabs.Panels.Count; }
        }

        [Fact]
        public void OpenShowsThePagesWithTheirReplicasTheTreeAndTheValidityList()
        {
            IXNONIXHelper.CustomRegExps.Add("[A-Za-z0-9 ]");
            Open(false);

            // main page and the group page, whose three items fill a replica
            Assert.Equal(new int[] { 1, 2, 2 }, Project.Pages.Select(p => p.Cid).ToArray());
            Assert.Same(Project.Pages[1], Project.Pages[2].PrevReplica);
            Assert.Equal("C", Project.Pages[2].GetItemAt(0, 0).Descr);
            // the labels were translated on opening
            Assert.Equal("Configurazione", Project.Pages[0].Descr);
            Assert.Equal("PABX", PanelText(Cell(0, 0)));
            Assert.Equal(1, TabCount);

            TreeView tree = Field<TreeView>(ixnonix, "treeViewProject");
            Assert.Equal("Configurazione", tree.Nodes[0].Text);
            Assert.Contains("PABX", tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Contains("Gruppo - 2", tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));

            // "B#" holds a character the custom expressions refuse
            PrjValidityGridEx grid = Field<PrjValidityGridEx>(ixnonix, "prjValidityGridEx");
            Assert.Single(grid.GetRows());
            Assert.Contains("'#'", IXNONIXHelper.controller.GetProjectValidity().GetWarnings()[0].ItemValidityInfo);
        }

        [Fact]
        public void ItemsAreAddedRemovedAndMovedAndALinkCreatesItsSubPage()
        {
            Open(false);
            PageInst main = Project.Pages[0];

            DragItem(Cell(0, 0), Field<Label>(ixnonix, "labelGarbage"));
            Assert.Equal(0, main.GetItemsCount());
            Assert.True(Cell(0, 0).IsFree());

            DropFromToolbox(101, Cell(0, 1));
            Assert.Equal(101, main.GetItemAt(0, 1).Cid);
            Assert.Equal("Centralino", PanelText(Cell(0, 1)));

            DragItem(Cell(0, 1), Cell(0, 0));
            Assert.Equal(101, main.GetItemAt(0, 0).Cid);
            Assert.IsType<NullGUIObjectInst>(main.GetItemAt(0, 1));
            Assert.True(Cell(0, 1).IsFree());

            DropFromToolbox(201, Cell(0, 1));
            ItemInst link = main.GetItemAt(0, 1);
            PageInst sub = Project.Pages[1];
            Assert.Equal(3, sub.Cid);
            Assert.Equal(sub.SessionId, link.LinkedPageID);
            Assert.Equal(new List<int> { link.SessionId }, sub.LinkerItemsID);
            Assert.Equal(101, sub.GetItemsList().Single().Cid);
        }

        [Fact]
        public void EditedPropertiesReachThePanelAndAnEmptyMandatoryTextIsRefused()
        {
            Open(false);
            ItemInst pabx = Project.Pages[0].GetItemAt(0, 0);
            List<ModificationSource> changes = new List<ModificationSource>();
            ixnonix.ProjectModified += delegate(object s, ModificationSource source, object a, bool c) { changes.Add(source); };
            Click(Cell(0, 0), MouseButtons.Left);

            Assert.True(Edit(pabx, "descr", "Centrale"));
            Assert.Equal("Centrale", pabx.Descr);
            Assert.Equal("Centrale", PanelText(Cell(0, 0)));
            Assert.Contains(ModificationSource.propertyGrid, changes);

            Assert.True(Edit(pabx, "enabled", "No"));
            Assert.Equal("0", pabx.GetPropertyValue("enabled"));
            Assert.True(Edit(pabx, "expansions", "3"));
            Assert.Equal("3", pabx.GetPropertyValue("expansions"));

            string refusal = null;
            ItemGrid.ValueValidation += delegate(object s, ValueValidationEventArgs e) { refusal = e.Message; };
            Assert.False(Edit(pabx, "descr", ""));
            Assert.Equal("Centrale", pabx.Descr);
            Assert.Equal(GenericUtility.GetString("err.mandatoryConstraintViolated"), refusal);
        }

        [Fact]
        public void AnItemIsCutPastedCopiedAndPastedAgain()
        {
            Open(false);
            Command("btnNext");
            PageTabs.SelectedPanel = PageTabs.Panels[1];
            Application.DoEvents();
            PageInst replica = Project.GetCurrentPage();
            Assert.Equal(1, replica.ReplicaId);

            Click(Cell(0, 0), MouseButtons.Right);
            Assert.Equal(Janus.Windows.UI.InheritableBoolean.True, Field<Janus.Windows.UI.CommandBars.UICommandManager>(ixnonix, "uiCommandManager").ContextMenus[0].Commands["cut"].Visible);
            Command("btnCut");
            Click(Cell(0, 1), MouseButtons.Right);
            Command("btnPaste");
            Assert.IsType<NullGUIObjectInst>(replica.GetItemAt(0, 0));
            Assert.Equal("C", replica.GetItemAt(0, 1).Descr);

            Click(Cell(0, 1), MouseButtons.Right);
            Command("btnCopy");
            Click(Cell(0, 0), MouseButtons.Right);
            Command("btnPaste");
            Assert.Equal(101, replica.GetItemAt(0, 0).Cid);
            Assert.NotSame(replica.GetItemAt(0, 1), replica.GetItemAt(0, 0));
            Assert.Equal(4, Project.GetPageGroup(1).Sum(p => p.GetItemsCount()));
        }

        [Fact]
        public void ARightPressOnAnItemOffersCopyAndCut()
        {
            Open(false);
            Raise(Descendants(Cell(0, 0).CurrentItem).OfType<Label>().First(), "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
            Assert.Equal(Janus.Windows.UI.InheritableBoolean.True, Field<Janus.Windows.UI.CommandBars.UICommandManager>(ixnonix, "uiCommandManager").ContextMenus[0].Commands["cut"].Visible);
        }

        [Fact]
        public void PagesAreNavigatedAndAReplicaIsAddedAndDeleted()
        {
            Open(false);
            Command("btnNext");
            Assert.Equal(1, Project.PageIndex);
            Assert.Equal(2, TabCount);
            // Only the group's replica follows: the designer stays on the page it shows.
            Command("btnNext");
            Assert.Equal(1, Project.PageIndex);

            PageTabs.SelectedPanel = PageTabs.Panels[1];
            Application.DoEvents();
            Assert.Equal(2, Project.PageIndex);

            DropFromToolbox(101, Cell(0, 1));
            Command("btnAddReplica");
            Assert.Equal(4, Project.PageCount);
            Assert.Equal(3, Project.PageIndex);
            Assert.Equal(3, TabCount);

            answer = DialogResult.Yes;
            Command("btnRemoveReplica");
            Assert.Equal(3, Project.PageCount);
            Assert.Single(messages);

            Command("btnPrev");
            Assert.Equal(0, Project.PageIndex);
            Command("btnNext");
            Command("btnHome");
            Assert.Equal(0, Project.PageIndex);
            Assert.Equal(1, TabCount);
        }

        [Fact]
        public void SaveRewritesTheGuiSectionAndOpeningItAgainShowsTheSameProject()
        {
            Open(false);
            Click(Cell(0, 0), MouseButtons.Left);
            Edit(Project.Pages[0].GetItemAt(0, 0), "descr", "Salvato");
            DropFromToolbox(201, Cell(0, 1));
            string before = Project.ToXML();

            ixnonix.SaveConf();
            XmlDocument doc = new XmlDocument();
            doc.Load(ixnonix.ConfFileName);
            Assert.Equal("Salvato", doc.SelectSingleNode("/configuratore/gui/page[cid=1]/item[cid=101]/descr").InnerText);
            Assert.NotNull(doc.SelectSingleNode("/configuratore/gui/page[cid=3]/lnk_itemID"));

            ixnonix.OpenProject(false);
            Assert.Equal(before, Project.ToXML());
            Assert.Equal("Salvato", PanelText(Cell(0, 0)));
        }

        [Fact]
        public void ATextHoldingMarkupCharactersIsSavedAndReadBack()
        {
            Open(false);
            Click(Cell(0, 0), MouseButtons.Left);
            Edit(Project.Pages[0].GetItemAt(0, 0), "descr", "R&D <1>");
            ixnonix.SaveConf();
            ixnonix.OpenProject(false);
            Assert.Equal("R&D <1>", Project.Pages[0].GetItemAt(0, 0).Descr);
        }

        [Fact]
        public void TheSkinChosenAmongTwoIsUnpacked()
        {
            MakeFolder(false);
            string gui = File.ReadAllText(Path.Combine(folder, "gui.xml"));
            gui = gui.Replace("</skins>", "<skin id=\"2\"><description>skin.alt.descr</description><name>alt</name><ver>1.0</ver><font>Tahoma</font><txtcolor>FF0000</txtcolor><fontsize>9</fontsize><bkgcolor>Transparent</bkgcolor></skin></skins>");
            File.WriteAllText(Path.Combine(folder, "gui.xml"), gui);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "skin.default.zip"), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "skin.alt.zip"), true);
            string theme = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "theme", "theme.xml");
            if (!File.Exists(theme))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(theme));
                File.WriteAllText(theme, "<theme/>");
            }

            List<string> skins = null;
            OnDialog(f => f is SkinSelectionForm, f =>
            {
                ComboBox combo = Descendants(f).OfType<ComboBox>().Single();
                skins = combo.Items.Cast<object>().Select(o => o.ToString()).ToList();
                combo.SelectedIndex = 1;
                Descendants(f).OfType<Button>().Single().PerformClick();
            });
            Open(new BTThemeParser(), -1, true);

            Assert.Equal(new List<string> { "default", "alt" }, skins);
            Assert.Equal("alt", GenericUtility.CurrentSkin.Name);
            Assert.Equal("#FF0000", GenericUtility.CurrentSkin.TextColor);
            Assert.True(File.Exists(Path.Combine(GenericUtility.SkinFolder, "defaultThumbnail.png")));
            Assert.True(File.Exists(Path.Combine(GenericUtility.TmpFolder, "preview.png")));
        }

        [Fact]
        public void ChangingTheNationCopiesItsFilesAndConvertsItsPrompts()
        {
            MakeFolder(true);
            foreach (string file in Directory.GetFiles(Path.Combine(Nations, "europa", "01_italia")))
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            Open(null, -1, false);
            ItemInst pabx = Project.Pages[0].GetItemAt(0, 0);
            Click(Cell(0, 0), MouseButtons.Left);

            Assert.True(Edit(pabx, "nation", GenericUtility.GetString("physicPar.ixnonix.pabx.prop.nation.combo.uk")));

            Assert.Equal("02", pabx.GetPropertyValue("nation"));
            Assert.False(File.Exists(Path.Combine(folder, "01_nation.xml")));
            Assert.True(File.Exists(Path.Combine(folder, "02_nation.xml")));
            Assert.True(File.Exists(Path.Combine(folder, "02_default.xml")));
            string wav = Path.Combine(folder, "wav");
            Assert.Equal(new string[] { "11.wav", "12.wav" }, Directory.GetFiles(wav, "*.wav").Select(Path.GetFileName).OrderBy(n => n).ToArray());
            Assert.Empty(Directory.GetFiles(wav, "*.al*"));
            Assert.Equal("en", pabx.GetPropertyValue("language"));
            Assert.Equal("1", Project.Pages[0].GetItemAt(0, 1).GetPropertyValue("mod_accesso"));
            Assert.Single(messages);

            ixnonix.SaveConf();
            XmlDocument doc = new XmlDocument();
            doc.Load(ixnonix.ConfFileName);
            Assert.Equal(new[] { "1", "1", "1" }, doc.SelectNodes("/configuratore/pabx_parameters/scenari/scenario/linee_urb/dosa_serratura").Cast<XmlNode>().Select(n => n.InnerText));
        }

        [Fact]
        public void AnotherMasterOperatorPostIsRefusedAndExtensionsAreNumbered()
        {
            Open(true);
            Command("btnNext");
            Assert.Equal(2, Project.GetCurrentPage().Cid);

            DropFromToolbox(107, Cell(0, 1));
            ItemInst second = Project.GetCurrentPage().GetItemAt(0, 1);
            Assert.Equal("2", second.GetPropertyValue("ID"));
            Assert.Equal("2", second.GetPropertyValue("l_der"));

            Click(Cell(0, 1), MouseButtons.Left);
            Edit(second, "tipo_derivato.master", GenericUtility.GetString("combo.yes"));
            Assert.Equal("0", second.GetPropertyValue("tipo_derivato.master"));
            Assert.Contains(GenericUtility.GetString("err.onPropChg.unableToSetOperatorPost"), messages.Single());
        }

        [Fact]
        public void RemovingThePabxAndAnExtensionOnAnExpansionPageNotInstalledAreRefused()
        {
            Open(true);
            DragItem(Cell(0, 0), Field<Label>(ixnonix, "labelGarbage"));
            Assert.Equal(101, Project.Pages[0].GetItemAt(0, 0).Cid);
            Assert.False(Cell(0, 0).IsFree());
            Assert.Contains(GenericUtility.GetString("err.itemMinOccurencesKO", "1"), messages.Single());

            Command("btnNext");
            Command("btnNext");
            Assert.Equal(5, Project.GetCurrentPage().Cid);

            DropFromToolbox(107, Cell(0, 0));
            Assert.Equal(0, Project.GetCurrentPage().GetItemsCount());
            Assert.True(Cell(0, 0).IsFree());
        }

        [Fact]
        public void FewerExpansionsAreRefusedWhileTheirPagesHoldItems()
        {
            MakeFolder(true);
            string conf = File.ReadAllText(Path.Combine(folder, "conf.xml"))
                .Replace("<expansions>8</expansions>", "<expansions>16</expansions>")
                .Replace("<max_der>8</max_der>", "<max_der>16</max_der>")
                .Replace("<descr>Derivati 9-16</descr></page>", "<descr>Derivati 9-16</descr><item><square>0</square><id>107</id><cid>107</cid><itemID>51</itemID></item></page>");
            File.WriteAllText(Path.Combine(folder, "conf.xml"), conf);
            Open(null, -1, false);
            ItemInst derivati = Project.Pages[0].GetItemAt(0, 2);
            Click(Cell(0, 2), MouseButtons.Left);

            Edit(derivati, "expansions", "8");

            Assert.Equal("16", derivati.GetPropertyValue("expansions"));
            Assert.Equal(16, Project.PrjMaxDer);
            Assert.Contains(GenericUtility.GetString("err.onPropChg.unableToChangeMaxDer"), messages.First());
        }

        [Fact]
        public void AGapOnASequentialPageIsReportedBeforeSaving()
        {
            Open(false);
            Assert.Empty(ixnonix.CheckAllProjectBeforeSave());

            Command("btnNext");
            DragItem(Cell(0, 0), Field<Label>(ixnonix, "labelGarbage"));
            // one message for each page of the group
            List<string> invalid = ixnonix.CheckAllProjectBeforeSave();
            Assert.Equal(2, invalid.Count);
            Assert.All(invalid, m => Assert.Equal(GenericUtility.GetString("ixnonix.gen.page") + " 'Gruppo' --> " + GenericUtility.GetString("err.itemsNotContiguous"), m));
        }

        /// <summary>
        /// The designer in the program, on the files it ships and the project New writes.
        /// </summary>
        public class InTheProgram : ProgramWindowTest
        {
            static void Command(string button)
            {
                Field<ToolStrip>(AppHelper.IXNONIXManager.IXNONIXControl, "toolStripCommands").Items[button].PerformClick();
                Application.DoEvents();
            }

            [Fact]
            public void AnExtensionAndALineAreAddedToANewProject()
            {
                Start();
                NewProject("nuovo.pbx");
                DragItem(Cell(0, 1), Field<Label>(AppHelper.IXNONIXManager.IXNONIXControl, "labelGarbage"));
                Assert.Contains(GenericUtility.GetString("err.itemMinOccurencesKO", "1"), messages.Single());
                messages.Clear();
                IxnonixTests.Click(Cell(0, 2), MouseButtons.Left);
                Field<ItemPropertyGrid>(AppHelper.IXNONIXManager.IXNONIXControl, "itemPropertyGrid").CommitValue(Project.Pages[0].GetItemAt(0, 2).Properties["expansions"].LinkedSPGPrp, "4");
                Command("btnNext");
                DropFromToolbox(108, Cell(1, 0));
                Assert.Equal("5", Project.GetCurrentPage().GetItemAt(1, 0).GetPropertyValue("l_der"));
                for (int i = 0; i < 4; i++)
                    Command("btnNext");
                DropFromToolbox(109, Cell(0, 0));
                Assert.Equal("3", Project.GetCurrentPage().GetItemAt(0, 0).GetPropertyValue("ID"));
                Command("btnNext");
                Command("btnPrev");
                Assert.Equal(5, Project.PageIndex);
                Assert.Empty(messages);

                Click(form, "uiButtonSave");
                Assert.Equal("1,2,3,4,5", TestFiles.Texts(InSystem("conf.xml"), "configuratore/pabx_parameters/derivati/derivato/l_der"));
                Assert.Equal("1,2,3,4", TestFiles.Texts(InSystem("conf.xml"), "configuratore/pabx_parameters/scenari/scenario[1]/derivato/l_der"));
            }

            [Fact]
            public void TheLanguageChosenReachesTheDesignerOpenedBefore()
            {
                Start();
                NewProject("nuovo.pbx");
                foreach (int language in new int[] { 1, 0 })
                {
                    Click(form, "btnMenu");
                    answers.Enqueue((Action<Form>)(f => { Field<ComboBox>(f, "cmbLanguage").SelectedIndex = language; Field<Button>(f, "btnOk").PerformClick(); }));
                    typeof(calravia.TiPABX.MainForm).GetMethod("uiCommandManager_CommandClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { this, new Janus.Windows.UI.CommandBars.CommandEventArgs(new Janus.Windows.UI.CommandBars.UICommand("language")) });
                    Click(form, "uiButtonNextStep");
                    Assert.Equal(language == 1 ? "Next" : "Avanti", Field<ToolStrip>(AppHelper.IXNONIXManager.IXNONIXControl, "toolStripCommands").Items["btnNext"].Text);
                }
            }
        }
    }
}
