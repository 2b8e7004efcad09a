/*
 * Loads the telephone exchange's logical-parameter model from three XML sources, shows it as a
 * tree of sections, and shows a property grid for whichever node is picked. LoadModel fills the
 * model fields, and then CreateUIComponent wraps each model part in a grid that is registered in
 * pgMap. The tree node stores only the grid's key, so every selection goes back through pgMap to
 * find the grid. Edits made in a grid raise PropertyChangedEvent, which sets the modified flag
 * shared with IsProjectModify. Initialize must run before Navigate, SelectNode or the validation
 * methods are used. The IsProjectValid overloads and Save then read the same model fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CalraVia.Core.Exceptions;

using calravia.TiPABX.LogicalParameter.Gui.PropGrid;
using calravia.TiPABX.LogicalParameter.Gui.Tree;
using calravia.TiPABX.LogicalParameter.Model;
using calravia.TiPABX.LogicalParameter.Parser;
using calravia.TiPABX.LogicalParameter.Internationalization;
using calravia.TiPABX.LogicalParameter.Gui;

namespace calravia.TiPABX.LogicalParameter.Service
{
    /// <summary>
    /// Connects the model, the tree view and the property grids. It is built once per loaded
    /// project, and DisposeInternal must be called when it is no longer needed.
    /// </summary>
    internal class UISynchronize
    {
        #region GenericUtility variables

        /// <summary>
        /// Backing delegates for the four public events. Each raise site checks for null first, so
        /// raising with no subscribers does nothing.
        /// </summary>
        private ProjectModifiedEventHandler projectModifiedEvent;
        private DrawingInProgressEventHandler startDrawEvent;
        private DrawingInProgressEventHandler endDrawEvent;
        private LogParStepChangedEventHandler logParStepChangedEvent;

        /// <summary>
        /// The configuration source handed to every XMLConfigManager load, to LoadIdList during
        /// validation, and to Save.
        /// </summary>
        private string xmlConf;
        /// <summary>
        /// Source for the emergency numbers and the WAV message list. It is used only by LoadModel
        /// and Save.
        /// </summary>
        private string xmlEmergencyNumbers;
        private string xmlWavMessages;

        /// <summary>
        /// The model parts filled by LoadModel. The grids hold the same instances, so an edit made
        /// in a grid changes these objects directly, and Save writes them back.
        /// </summary>
        private RootNode modelRootNode;
        private Setup modelSetup;
        private ScenariDomotici modelScenariDomotici;
        private ScenarioScheduling modelScenarioScheduling;
        private Rubrica modelRubrica;
        private OpenCommands modelOpenCommands;
        private Blocks modelBlocks;
        private LanguagesAndNations modelLanguagesAndNations;

        /// <summary>
        /// The tree control built here, its top node, and the map from string keys to property
        /// grids that tree nodes use to find their grid.
        /// </summary>
        private BTTree tree;
        private BTTreeNode root;
        private PropGridMap pgMap;

        /// <summary>
        /// Host controls supplied by the caller. cTree receives the tree, and cGrid holds at most
        /// one grid at a time because its Controls are cleared before each add.
        /// </summary>
        private Control cTree;
        private Control cGrid;

        /// <summary>
        /// The node that currently has the selection colours and bold font. HighLigthNode restores
        /// it to normal before it highlights another node.
        /// </summary>
        private BTTreeNode currentNode;
        private Color origBackColor;
        private Color origForeColor;

        /// <summary>
        /// Set by any property change and read by IsProjectModify. Both accesses go through
        /// lockFlagModify. Nothing in this class sets it back to false.
        /// </summary>
        private bool projectModified;
        private readonly object lockFlagModify = new object();

        /// <summary>
        /// True while the last selected grid is a line list or a single line, so that the line
        /// checks run when that grid loses focus or the selection moves away.
        /// </summary>
        private bool checkLinUrbConstraints;
        /// <summary>
        /// The line grid that checkLinUrbConstraints refers to. CheckLinUrbConstraints reads its
        /// model to decide which warnings to show.
        /// </summary>
        private BTPropertyGrid prevBTPropertyGrid;
        /// <summary>
        /// First-level tree nodes by key ("root", "setup", "scenari", "scenaroScheduling",
        /// "addressBook", "commands", "blocks", "nations"). Wizard steps and SelectNode look nodes
        /// up here.
        /// </summary>
        private Hashtable htFirstLevelNodes;
        /// <summary>
        /// The wizard step shown now. It is kept in step with the node key through GetStepFromKey
        /// and GetKeyFromStep.
        /// </summary>
        private LogParWizardStep currWizStep;



        #endregion

        #region Event

        /// <summary>
        /// The add and remove accessors route subscriptions to the private delegate fields, so the
        /// class can test those fields for null before raising.
        /// </summary>
        public event ProjectModifiedEventHandler ProjectModified
        {
            add { projectModifiedEvent += value; }
            remove { projectModifiedEvent -= value; }
        }

        public event DrawingInProgressEventHandler DrawStarted
        {
            add { startDrawEvent += value; }
            remove { startDrawEvent -= value; }
        }

        public event DrawingInProgressEventHandler DrawEnded
        {
            add { endDrawEvent += value; }
            remove { endDrawEvent -= value; }
        }

        public event LogParStepChangedEventHandler LogParStepChanged
        {
            add { logParStepChangedEvent += value; }
            remove { logParStepChangedEvent -= value; }
        }

        #endregion

        #region GenericUtility Methods

        /// <summary>
        /// Fonts and colours used by HighLigthNode. The selected node is drawn bold with a red
        /// foreground on a NavajoWhite background, and other nodes use normalFont.
        /// </summary>
        private Font normalFont = new Font("Arial", 9, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
        private Color selBackColor = Color.NavajoWhite;
        private Color selForeColor = Color.Red;
        private Font boldFont = new Font("Arial", 9, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));

        /// <summary>
        /// Stores the sources and host controls, creates the grid map and the tree, and subscribes
        /// to grid property changes. No data is loaded until Initialize runs.
        /// </summary>
        public UISynchronize(string xmlConf, string xmlEmergencyNumbers, string xmlWavMessages, Control cTree, Control cGrid, ImageList imgList)
        {
            this.xmlConf = xmlConf;
            this.xmlEmergencyNumbers = xmlEmergencyNumbers;
            this.xmlWavMessages = xmlWavMessages;
            this.cTree = cTree;
            this.cGrid = cGrid;
            this.pgMap = new PropGridMap();
            // Every property edit in any grid registered in pgMap comes back here. It marks the
            // project modified and raises ProjectModified.
            this.pgMap.PropertyChangedEvent += new PropertyChanged(pgMap_PropertyChangedEvent);

            // An empty scenario model is created so the field is not null before LoadModel
            // replaces it.
            this.modelScenariDomotici = new ScenariDomotici();

            this.tree = new BTTree(imgList);

            this.htFirstLevelNodes = new Hashtable();


        }

        private void StartDraw()
        {
            if (this.startDrawEvent != null)
                this.startDrawEvent();
        }

        private void EndDraw()
        {
            if (this.endDrawEvent != null)
                this.endDrawEvent();
        }

        /// <summary>
        /// Marks the project modified before raising ProjectModified, so a subscriber that calls
        /// IsProjectModify already sees true.
        /// </summary>
        private void pgMap_PropertyChangedEvent()
        {
            this.SetPrjModify();
            if (this.projectModifiedEvent != null)
            {
                this.projectModifiedEvent();
            }
        }

        /// <summary>
        /// Runs the full build in a fixed order. The model must exist before CreateUIComponent
        /// wraps it in grids, and htFirstLevelNodes must be filled before SetupWizardStep looks up
        /// nodeKey. Listeners are attached only after the tree is built. The tree stays hidden
        /// between DrawStarted and DrawEnded. An exception from LoadModel leaves Initialize before
        /// EndDraw runs.
        /// </summary>
        public void Initialize(string nodeKey)
        {
            StartDraw();
            this.tree.Visible = false;
            LoadModel();
            CreateUIComponent();

            // In wizard mode the tree is cut down to the node for nodeKey, and subscribers learn
            // which step is now shown.
            if (AppAttributes.visualizationType == VisualizationTypes.Wizard)
            {
                SetupWizardStep(nodeKey);
                if (this.logParStepChangedEvent != null) this.logParStepChangedEvent(this.currWizStep);
            }

            CreateListener();
            CreateGUI();
            // Selecting the root shows its grid and highlights it. In wizard mode this happens
            // after SetupWizardStep, so the highlight ends on the root node.
            this.SelectTreeNode(this.root);
            this.tree.Visible = true;
            EndDraw();
        }

        /// <summary>
        /// Reads every part of the model, then merges the configured scenarios, derivati and lines
        /// with the full id lists. Each field is assigned only after all reads succeed, so a
        /// failure leaves the earlier values in place, except modelRootNode, which is replaced
        /// first.
        /// </summary>
        private void LoadModel()
        {
            try
            {
                this.modelRootNode = new RootNode();

                //leggi xml configurazione
                Setup modelSetup = XMLConfigManager.LoadSetup(this.xmlConf);
                // The scenarios read here hold only what the configuration stores. DefineScenari
                // below merges them into the full list of scenario ids.
                ScenariDomotici modelConfScenariDomotici = XMLConfigManager.LoadScenariDomotici(this.xmlConf);
                ScenarioScheduling modelScenarioScheduling = XMLConfigManager.LoadScenarioScheduling(this.xmlConf);
                Rubrica modelRubrica = XMLConfigManager.LoadRubrica(this.xmlConf);
                OpenCommands modelOpenCommands = XMLConfigManager.LoadOpenCommands(this.xmlConf);
                Blocks modelBlocks = XMLConfigManager.LoadBlocks(this.xmlConf);
                //leggi xml num emergenze e msg wav
                EmergencyNumbers modelEmergencyNumbers = XMLConfigManager.LoadEmergencyNumbers(this.xmlEmergencyNumbers);
                Messages modelWavMessages = XMLConfigManager.LoadWavMessages(this.xmlWavMessages);

                //leggi scenari, derivati e linee urbane
                List<string> idScenList = new List<string>();
                List<string> idDerivList = new List<string>();
                List<string> idLineeUList = new List<string>();

                // Fills the three lists passed in with the ids of all scenarios, derivati and
                // lines. They are the reference sets for the merge steps below.
                XMLConfigManager.LoadIdList(this.xmlConf, idScenList, idDerivList, idLineeUList);

                ScenariDomotici modelScenariDomotici = new ScenariDomotici();
                DefineScenari(idScenList, modelConfScenariDomotici, modelScenariDomotici);

                // Every scenario gets the complete set of derivati and lines, in the order of the
                // id lists.
                foreach (Scenario scen in modelScenariDomotici.Scenari)
                {
                    //derivati
                    DefineDerivati(idDerivList, scen);
                    //lineeUrbane
                    DefineLineeUrbane(idLineeUList, scen);
                }


                this.modelSetup = modelSetup;
                this.modelScenariDomotici = modelScenariDomotici;
                this.modelScenarioScheduling = modelScenarioScheduling;
                this.modelRubrica = modelRubrica;
                // The DOSA flag in the address book is derived from the scenarios when loading.
                // CheckLinUrbConstraints overwrites it later when a line grid is left.
                this.modelRubrica.DosaServicesEnabled = this.modelScenariDomotici.AreDosaServicesEnabled();
                this.modelOpenCommands = modelOpenCommands;
                this.modelBlocks = modelBlocks;

                this.modelLanguagesAndNations = new LanguagesAndNations();
                this.modelLanguagesAndNations.EmergencyNumberList = modelEmergencyNumbers;
                this.modelLanguagesAndNations.WavMessagesList = modelWavMessages;

            }
            catch (Exception ecc)
            {
                MessageBox.Show(ecc.Message, Internationalization.Localize.RM.GetString("err.exception"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw new BTException(1000, Internationalization.Localize.RM.GetString("err.exception"));
            }
        }

        /// <summary>
        /// Builds modelFull in the order of idScenList. A configured scenario with a matching Type
        /// is reused. A missing id gets a new Scenario with a description from XMLConfigManager.
        /// Example: ids ["A","B"] with only "B" configured give a new default A followed by the
        /// configured B. Configured scenarios whose Type is not in the list are not copied.
        /// </summary>
        private void DefineScenari(List<string> idScenList, ScenariDomotici modelConf, ScenariDomotici modelFull)
        {
            bool found;
            Scenario scCurrent;
            foreach (string id in idScenList)
            {
                found = false;
                foreach (Scenario sc in modelConf.Scenari)
                {
                    if (sc.Type.Equals(id))
                    {
                        found = true;
                        modelFull.AddScenario(sc);
                        break;
                    }
                }

                if (!found)
                {
                    scCurrent = new Scenario();
                    scCurrent.Type = id;
                    scCurrent.Descr = XMLConfigManager.GetScenarioDescription(id);
                    modelFull.AddScenario(scCurrent);
                }
            }
            // The active scenario is copied from the configuration as stored. This merge step does
            // not check it against the id list.
            modelFull.ScenarioAttivoType = modelConf.ScenarioAttivoType;
            modelFull.ScenarioAttivoDescr = modelConf.ScenarioAttivoDescr;
        }

        /// <summary>
        /// Replaces scen.Derivati with one entry per id in idDerivati. A matching existing derivato
        /// is kept. A new one gets every line as both its incoming and its outgoing lines.
        /// </summary>
        private void DefineDerivati(List<string> idDerivati, Scenario scen)
        {
            List<Derivato> listDer = new List<Derivato>();

            bool found;
            Derivato dCurrent;
            foreach (string id in idDerivati)
            {
                found = false;
                foreach (Derivato d in scen.Derivati)
                {
                    if (d.LDer.Equals(id))
                    {
                        found = true;
                        listDer.Add(d);
                        break;
                    }
                }

                if (!found)
                {
                    dCurrent = new Derivato();
                    // This is read again for each missing id. Dividing the 2D array's Length by 2
                    // gives the row count when each row has two columns.
                    string[,] linee = XMLConfigManager.LoadLineeUrbane(xmlConf);
                    dCurrent.LinUrbIn = "";
                    bool first = true;
                    // Joins column 0 of each row with "|". Example: rows whose first columns are
                    // 1, 2 and 3 (Length 6, so 3 iterations) give "1|2|3". With no rows the result
                    // stays "".
                    for (int i = 0; i < (linee.Length/2); i++)
                    {
                        if (!first)
                        {
                            dCurrent.LinUrbIn += "|";
                        }
                        dCurrent.LinUrbIn += linee[i,0];
                        first = false;
                    }
                    dCurrent.LinUrbOut = dCurrent.LinUrbIn;
                    dCurrent.LDer = id;
                    listDer.Add(dCurrent);
                }
            }
            scen.Derivati = listDer;
        }

        /// <summary>
        /// Replaces scen.Linee.Linee with one line per id. Existing lines match when their numeric
        /// Id, as text, equals the id. Missing ids get a new LineaUrbana with that id, and a
        /// non-numeric id makes Int32.Parse throw.
        /// </summary>
        private void DefineLineeUrbane(List<string> idLineeUrbane, Scenario scen)
        {
            List<LineaUrbana> listLinee = new List<LineaUrbana>();

            bool found;
            LineaUrbana lCurrent;
            foreach (string id in idLineeUrbane)
            {
                found = false;
                foreach (LineaUrbana l in scen.Linee.Linee)
                {
                    if (l.Id.ToString().Equals(id))
                    {
                        found = true;
                        listLinee.Add(l);
                        break;
                    }
                }

                if (!found)
                {
                    lCurrent = new LineaUrbana();
                    lCurrent.Id = Int32.Parse(id);
                    listLinee.Add(lCurrent);
                }
            }
            scen.Linee.Linee = listLinee;
        }

        /// <summary>
        /// Builds the whole tree. Each model part is wrapped in a PG grid and added to pgMap, and
        /// the key it returns is stored on a new tree node so selection can find the grid again.
        /// The sections are added under the root in this order: setup, scenario list (with
        /// scheduling under it), address book, commands, blocks, languages and nations.
        /// </summary>
        private void CreateUIComponent()
        {
            this.tree.Dock = DockStyle.Fill;
            this.tree.ExpandAll();
            this.tree.Name = "$TREE";
            this.tree.Font = this.normalFont;

            // The empty first argument is passed the same way to every grid constructor in this
            // class.
            PGRootNode pgroot = new PGRootNode("", this.modelRootNode);
            string key = this.pgMap.AddPropertyGrid(pgroot);
            this.root = new BTTreeNode(Gui.PropGrid.Descriptor.SetupDescriptor.ApplicationName, key, ImageIndex.TiPABX, ImageIndex.TiPABX, false);
            this.tree.Nodes.Add(this.root);
            // The first-level keys stored here must match the strings used in SetupWizardStep,
            // GetStepFromKey and GetKeyFromStep.
            this.htFirstLevelNodes.Add("root", root);

            PGSetup pgsetup = new PGSetup("", this.modelSetup);
            key = this.pgMap.AddPropertyGrid(pgsetup);
            BTTreeNode ttnsetup = new BTTreeNode(Gui.PropGrid.Descriptor.SetupDescriptor.Description, key, ImageIndex.Setup, ImageIndex.Setup, false);

            CreateNodeGeneralParametersClock(ttnsetup, this.modelSetup);
            CreateNodeNetworkConnectionEthernet(ttnsetup, this.modelSetup);
            CreateSecurity(ttnsetup, this.modelSetup.SecurityNode);

            this.root.Nodes.Add(ttnsetup);
            this.htFirstLevelNodes.Add("setup", ttnsetup);

            PGListaScenari pgScenari = new PGListaScenari("", this.modelScenariDomotici);
            key = this.pgMap.AddPropertyGrid(pgScenari);
            BTTreeNode ttnSc = new BTTreeNode(Gui.PropGrid.Descriptor.ScenarioDescriptor.ListaScenari, key, ImageIndex.Dispositivo, ImageIndex.Dispositivo, false);

            foreach (Scenario sc in this.modelScenariDomotici.Scenari)
            {
                CreateNodeScenario(ttnSc, sc);
            }

            this.htFirstLevelNodes.Add("scenari", ttnSc);

            PGScenarioScheduling pgscenSch = new PGScenarioScheduling("", this.modelScenarioScheduling);
            key = this.pgMap.AddPropertyGrid(pgscenSch);
            BTTreeNode ttnscenSch = new BTTreeNode(this.modelScenarioScheduling.Description, key, ImageIndex.SchedScenari, ImageIndex.SchedScenari, false);

            // The scheduling node becomes a child of the scenario list node, after one child per
            // scenario.
            ttnSc.Nodes.Add(ttnscenSch);

            this.root.Nodes.Add(ttnSc);
            // This key maps to the scenario list node itself, not to the scheduling node.
            // GetStepFromKey has no case for it, so as a wizard key it maps to the Root step.
            this.htFirstLevelNodes.Add("scenaroScheduling", ttnSc);

            PGRubrica pgrub = new PGRubrica("", this.modelRubrica);
            key = this.pgMap.AddPropertyGrid(pgrub);
            BTTreeNode ttnrub = new BTTreeNode(this.modelRubrica.Description, key, ImageIndex.Rubrica, ImageIndex.Rubrica, false);

            this.root.Nodes.Add(ttnrub);
            this.htFirstLevelNodes.Add("addressBook", ttnrub);

            PGOpenCommands pgcmd = new PGOpenCommands("", this.modelOpenCommands);
            key = this.pgMap.AddPropertyGrid(pgcmd);
            BTTreeNode ttncmd = new BTTreeNode(this.modelOpenCommands.Description, key, ImageIndex.ComandiTelefonici, ImageIndex.ComandiTelefonici, false);

            this.root.Nodes.Add(ttncmd);
            this.htFirstLevelNodes.Add("commands", ttncmd);

            PGBlocks pgblocks = new PGBlocks("", this.modelBlocks);
            key = this.pgMap.AddPropertyGrid(pgblocks);
            BTTreeNode ttnblk = new BTTreeNode(Gui.PropGrid.Descriptor.BlocksDescriptor.Description, key, ImageIndex.BlocchiTelefonici, ImageIndex.BlocchiTelefonici, false);

            CreateNodeAreaCodes(ttnblk, this.modelBlocks);
            CreateNodeSuppliers(ttnblk, this.modelBlocks);

            this.root.Nodes.Add(ttnblk);
            this.htFirstLevelNodes.Add("blocks", ttnblk);

            PGLanguagesAndNations pglanAndNat = new PGLanguagesAndNations("", this.modelLanguagesAndNations);
            key = this.pgMap.AddPropertyGrid(pglanAndNat);
            BTTreeNode ttnanAndNat = new BTTreeNode(this.modelLanguagesAndNations.Description, key, ImageIndex.LinguaENazioni, ImageIndex.LinguaENazioni, false);

            this.root.Nodes.Add(ttnanAndNat);
            this.htFirstLevelNodes.Add("nations", ttnanAndNat);

            // These must run after all nodes exist. HideLeaf collapses branches, and
            // ComputeChildsNumber appends child counts to node text once.
            HideLeaf();
            ComputeChildsNumber();
        }

        /// <summary>
        /// Adds General Parameters with Clock as its only child under the setup node. Each gets its
        /// own grid over the matching part of the Setup model.
        /// </summary>
        private void CreateNodeGeneralParametersClock(BTTreeNode father, Setup setup)
        {
            PGGeneralParameters pgGenParam = new PGGeneralParameters("", setup.GeneralParametersNode);
            string key = this.pgMap.AddPropertyGrid(pgGenParam);
            BTTreeNode ttnGenParam = new BTTreeNode(setup.GeneralParametersNode.Description, key, ImageIndex.ParametriGenerali, ImageIndex.ParametriGenerali, false);

            PGClock pgClock = new PGClock("", setup.GeneralParametersNode.ClockNode);
            key = this.pgMap.AddPropertyGrid(pgClock);
            BTTreeNode ttnClock = new BTTreeNode(setup.GeneralParametersNode.ClockNode.Description, key, ImageIndex.Orologio, ImageIndex.Orologio, false);

            ttnGenParam.Nodes.Add(ttnClock);
            father.Nodes.Add(ttnGenParam);
        }

        /// <summary>
        /// Adds Network Connections with Ethernet under it. The Ethernet model is the one
        /// checkEthernet later validates.
        /// </summary>
        private void CreateNodeNetworkConnectionEthernet(BTTreeNode father, Setup setup)
        {
            PGNetworkConnections pgNetConn = new PGNetworkConnections("", setup.NetworkConnectionsNode);
            string key = this.pgMap.AddPropertyGrid(pgNetConn);
            BTTreeNode ttnNetConn = new BTTreeNode(setup.NetworkConnectionsNode.Description, key, ImageIndex.ConnessioniDiRete, ImageIndex.ConnessioniDiRete, false);

            PGEthernet pgEthernet = new PGEthernet("", setup.NetworkConnectionsNode.EthernetNode);
            key = this.pgMap.AddPropertyGrid(pgEthernet);
            BTTreeNode ttnEthernet = new BTTreeNode(setup.NetworkConnectionsNode.EthernetNode.Description, key, ImageIndex.Ethernet, ImageIndex.Ethernet, false);

            ttnNetConn.Nodes.Add(ttnEthernet);
            father.Nodes.Add(ttnNetConn);
        }

        /// <summary>
        /// Adds the Security node with three children in order: authentication, IP address enabling
        /// and open blocks. Each grid wraps the matching Security sub-model.
        /// </summary>
        private void CreateSecurity(BTTreeNode father, Security security)
        {
            PGSecurity pgSec = new PGSecurity("", security);
            string key = this.pgMap.AddPropertyGrid(pgSec);
            BTTreeNode ttnSec = new BTTreeNode(security.Description, key, ImageIndex.Sicurezza, ImageIndex.Sicurezza, false);

            PGAuthentication pgAuth = new PGAuthentication("", security.PasswordOpenNode);
            key = this.pgMap.AddPropertyGrid(pgAuth);
            BTTreeNode ttnAuth = new BTTreeNode(security.PasswordOpenNode.Description, key, ImageIndex.Autenticazione, ImageIndex.Autenticazione, false);
            ttnSec.Nodes.Add(ttnAuth);


            PGIPAddressEnabling pgIP = new PGIPAddressEnabling("", security.IPAddressEnablingNode);
            key = this.pgMap.AddPropertyGrid(pgIP);
            BTTreeNode ttnIP = new BTTreeNode(security.IPAddressEnablingNode.Description, key, ImageIndex.AbilitazioneIndirizziIP, ImageIndex.AbilitazioneIndirizziIP, false);
            ttnSec.Nodes.Add(ttnIP); 

            PGOpenBlocks pgOpenBlocks = new PGOpenBlocks("", security.OpenBlocksNode);
            key = this.pgMap.AddPropertyGrid(pgOpenBlocks);
            BTTreeNode ttnOpenBlocks = new BTTreeNode(security.OpenBlocksNode.Description, key, ImageIndex.BlocchiOpen, ImageIndex.BlocchiOpen, false);
            ttnSec.Nodes.Add(ttnOpenBlocks);

            father.Nodes.Add(ttnSec);
        }

        /// <summary>
        /// Adds a scenario node with three children: the derivati list, the line list and the
        /// internal posts. The two list nodes are built with true as their last argument and get
        /// per-item children.
        /// </summary>
        private void CreateNodeScenario(BTTreeNode father, Scenario sc)
        {
            PGScenario pgScn = new PGScenario("", sc);
            string key = this.pgMap.AddPropertyGrid(pgScn);
            BTTreeNode ttnScn = new BTTreeNode(sc.Description, key, ImageIndex.Scenario, ImageIndex.Scenario, false);

            //Derivati
            PGListaDerivati pgListDer = new PGListaDerivati("", sc.Derivati);
            key = this.pgMap.AddPropertyGrid(pgListDer);
            BTTreeNode ttnListDer = new BTTreeNode(Gui.PropGrid.Descriptor.DerivatoDescriptor.ListaDerivati, key, ImageIndex.ListaDerivati, ImageIndex.ListaDerivati, true);
            ttnScn.Nodes.Add(ttnListDer);

            foreach (Derivato der in sc.Derivati)
            {
                CreateNodeDerivato(ttnListDer, der);
            }

            //LineeUrbane
            PGListaLineeUrbane pgListLinUrb = new PGListaLineeUrbane("", sc.Linee);
            // Leaving the line-list grid triggers the deferred line checks. See
            // pgListaLineeUrbane_Leave.
            pgListLinUrb.Leave += new EventHandler(pgListaLineeUrbane_Leave);
            key = this.pgMap.AddPropertyGrid(pgListLinUrb);
            BTTreeNode ttnListLinUrb = new BTTreeNode(Gui.PropGrid.Descriptor.LineaUrbanaDescriptor.ListaLinUrb, key, ImageIndex.ListaLinee, ImageIndex.ListaLinee, true);
            ttnScn.Nodes.Add(ttnListLinUrb);
            foreach (LineaUrbana lu in sc.Linee.Linee)
            {
                CreateNodeLineaUrbana(ttnListLinUrb, lu);
            }

            //PostiInterni
            PGPostiInterni pgPostiIntr = new PGPostiInterni("", sc.PI);
            key = this.pgMap.AddPropertyGrid(pgPostiIntr);
            BTTreeNode ttnPI = new BTTreeNode(sc.PI.Description, key, ImageIndex.PostiInterni, ImageIndex.PostiInterni, false);
            ttnScn.Nodes.Add(ttnPI);

            father.Nodes.Add(ttnScn);

        }

        /// <summary>
        /// Adds one leaf per derivato, with a grid over that Derivato instance.
        /// </summary>
        private void CreateNodeDerivato(BTTreeNode father, Derivato d)
        {
            PGDerivato pgDerivato = new PGDerivato("", d);
            string key = this.pgMap.AddPropertyGrid(pgDerivato);
            BTTreeNode ttnDerivato = new BTTreeNode(d.Description, key, ImageIndex.Derivato, ImageIndex.Derivato, false);
            

            father.Nodes.Add(ttnDerivato);           

        }

        /// <summary>
        /// Each single-line grid also runs the deferred line checks when it loses focus.
        /// </summary>
        private void CreateNodeLineaUrbana(BTTreeNode father, LineaUrbana lu)
        {
            PGLineaUrbana pgLineaUrb = new PGLineaUrbana("", lu);
            pgLineaUrb.Leave += new EventHandler(pgLineaUrbana_Leave);
            string key = this.pgMap.AddPropertyGrid(pgLineaUrb);
            BTTreeNode ttnLineaUrb = new BTTreeNode(lu.Description, key, ImageIndex.LineaUrbana, ImageIndex.LineaUrbana, false);

            father.Nodes.Add(ttnLineaUrb);
        }

        /// <summary>
        /// Area codes and suppliers are leaves under the blocks node, so HideLeaf collapses the
        /// blocks node.
        /// </summary>
        private void CreateNodeAreaCodes(BTTreeNode father, Blocks blocks)
        {
            PGAreaCodes pgAreaCodeLists = new PGAreaCodes("", blocks.AreaCodeLists);
            string key = this.pgMap.AddPropertyGrid(pgAreaCodeLists);
            BTTreeNode ttnAreaCodeLists = new BTTreeNode(blocks.AreaCodeLists.Description, key, ImageIndex.Prefissi, ImageIndex.Prefissi, false);

            father.Nodes.Add(ttnAreaCodeLists);
        }

        private void CreateNodeSuppliers(BTTreeNode father, Blocks blocks)
        {
            PGSuppliers pgSupplierList = new PGSuppliers("", blocks.SupplierList);
            string key = this.pgMap.AddPropertyGrid(pgSupplierList);
            BTTreeNode ttnSupplierList = new BTTreeNode(blocks.SupplierList.Description, key, ImageIndex.Gestori, ImageIndex.Gestori, false);

            father.Nodes.Add(ttnSupplierList);
        }

        /// <summary>
        /// Cuts the root's children down to the node for nodeKey. The key "root" puts back all six
        /// sections in their built order. The nodes are re-added, not rebuilt, so their grids and
        /// expanded state are kept. Afterwards the chosen node is selected and currWizStep is set
        /// to match.
        /// </summary>
        private void SetupWizardStep(string nodeKey)
        {
            BTTreeNode fNode = (BTTreeNode)this.htFirstLevelNodes[nodeKey];
            this.root.Nodes.Clear();
            if (fNode == this.root)
            {
                foreach (string k in new string[] { "setup", "scenari", "addressBook", "commands", "blocks", "nations" })
                    this.root.Nodes.Add((BTTreeNode)this.htFirstLevelNodes[k]);
            }
            else
                this.root.Nodes.Add(fNode);
            SelectTreeNode(fNode);
            this.currWizStep = this.GetStepFromKey(nodeKey);
        }

        /// <summary>
        /// Maps a first-level key to its wizard step. Any unknown key, including
        /// "scenaroScheduling", gives Root.
        /// </summary>
        private LogParWizardStep GetStepFromKey(string nodeKey)
        {
            switch(nodeKey)
            {
                case "root":
                    return LogParWizardStep.Root;

                case "setup":
                    return LogParWizardStep.Setup;

                case "scenari":
                    return LogParWizardStep.Scenari;

                case "blocks":
                    return LogParWizardStep.Blocchi;

                case "commands":
                    return LogParWizardStep.Comandi;

                case "nations":
                    return LogParWizardStep.Nazioni;

                case "addressBook":
                    return LogParWizardStep.Rubrica;

                default:
                    return LogParWizardStep.Root;
            }
        }

        /// <summary>
        /// The reverse of GetStepFromKey. Navigate relies on the pair agreeing, so that a step
        /// turns into a key and back into the same step.
        /// </summary>
        private string GetKeyFromStep(LogParWizardStep wizardStep)
        {
            switch(wizardStep)
            {
                case LogParWizardStep.Root:
                    return "root";

                case LogParWizardStep.Setup:
                    return "setup";

                case LogParWizardStep.Scenari:
                    return "scenari";

                case LogParWizardStep.Blocchi:
                    return "blocks";

                case LogParWizardStep.Comandi:
                    return "commands";

                case LogParWizardStep.Nazioni:
                    return "nations";

                case LogParWizardStep.Rubrica:
                    return "addressBook";

                default:
                    return "root";
            }
        }

        /// <summary>
        /// Moves one step by the integer value of the enum. For an enum with N members,
        /// GetUpperBound(0) of the values array is N-1 and GetLowerBound(0) is 0, so Forward stops
        /// at N-1 and Back stops at 0. The step is then rebuilt and announced even when it did not
        /// change.
        /// </summary>
        public void Navigate(NavigationDirection direction)
        {
            switch (direction)
            {
                case NavigationDirection.Forward:
                    if ((int)this.currWizStep + 1 <= Enum.GetValues(typeof(LogParWizardStep)).GetUpperBound(0))
                        this.currWizStep = (LogParWizardStep)((int)this.currWizStep + 1);
                    break;
                case NavigationDirection.Back:
                    if ((int)this.currWizStep - 1 >= Enum.GetValues(typeof(LogParWizardStep)).GetLowerBound(0))
                        this.currWizStep = (LogParWizardStep)((int)this.currWizStep - 1);
                    break;
            }

            string newKey = this.GetKeyFromStep(this.currWizStep);
            SetupWizardStep(newKey);
            if (this.logParStepChangedEvent != null) this.logParStepChangedEvent(this.currWizStep);
        }

        /// <summary>
        /// Clicks highlight a node and show its grid. Selection changes run the line constraint
        /// checks. Both handlers read the same key from the node.
        /// </summary>
        private void CreateListener()
        {
            this.tree.NodeMouseClick += new TreeNodeMouseClickEventHandler(tree_NodeMouseClick);
            this.tree.AfterSelect += new TreeViewEventHandler(tree_AfterSelect);
        }

        /// <summary>
        /// The order matters: the checks use prevBTPropertyGrid from the previous selection, and
        /// only then does CheckPropertyGrid record the newly selected grid. Swapping these lines
        /// would check the new grid instead of the one being left.
        /// </summary>
        private void tree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            BTPropertyGrid bpg = this.pgMap.GetPropertyGrid(((BTTreeNode)e.Node).AttributesKey);

            if (this.checkLinUrbConstraints)
                this.CheckLinUrbConstraints();

            this.CheckPropertyGrid(bpg);
        }

        /// <summary>
        /// Runs the deferred checks once when the line-list grid loses focus, then clears the flag
        /// so a later AfterSelect does not repeat the warnings.
        /// </summary>
        private void pgListaLineeUrbane_Leave(object sender, EventArgs e)
        {
            if (this.checkLinUrbConstraints)
            {
                this.CheckLinUrbConstraints();
                this.checkLinUrbConstraints = false;
                this.prevBTPropertyGrid = null;
            }
        }

        /// <summary>
        /// Same as the list handler, for a single line's grid.
        /// </summary>
        private void pgLineaUrbana_Leave(object sender, EventArgs e)
        {
            if (this.checkLinUrbConstraints)
            {
                this.CheckLinUrbConstraints();
                this.checkLinUrbConstraints = false;
                this.prevBTPropertyGrid = null;
            }
        }

        /// <summary>
        /// Restores the previous node's colours and normal font, then applies the selection style.
        /// Tree.Update repaints at once instead of waiting for the next paint message.
        /// </summary>
        private void HighLigthNode(BTTreeNode node)
        {
            if (this.currentNode != null)
            {
                this.currentNode.BackColor = this.origBackColor;
                this.currentNode.ForeColor = this.origForeColor;
                this.currentNode.NodeFont = this.normalFont;
            }

            node.BackColor = this.selBackColor;
            node.ForeColor = this.selForeColor;
            node.NodeFont = this.boldFont;

            this.currentNode = node;
            this.tree.Update();
        }

        /// <summary>
        /// Repeats what SelectTreeNode does and also refreshes the grid. When no grid is registered
        /// for the node's key, the grid area is left empty.
        /// </summary>
        private void tree_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            this.HighLigthNode((BTTreeNode)e.Node);
            BTPropertyGrid bpg = this.pgMap.GetPropertyGrid(((BTTreeNode)e.Node).AttributesKey);

            this.cGrid.Controls.Clear();
            if (bpg == null) return;

            this.cGrid.Controls.Add(bpg);
            bpg.SetImages();
            bpg.Refresh();
            
        }

        /// <summary>
        /// Highlights the node and shows its grid, but does not set tree.SelectedNode. AfterSelect
        /// and the line checks therefore do not run through this path.
        /// </summary>
        private void SelectTreeNode(BTTreeNode node)
        {
            this.HighLigthNode(node);
            BTPropertyGrid bpg = this.pgMap.GetPropertyGrid(node.AttributesKey);

            this.cGrid.Controls.Clear();
            if (bpg == null) return;

            this.cGrid.Controls.Add(bpg);
            bpg.SetImages();
        }

        /// <summary>
        /// Places the tree in its host and empties the grid host. A grid is shown only when
        /// something is selected.
        /// </summary>
        private void CreateGUI()
        {
            this.cTree.Controls.Clear();
            this.cTree.Controls.Add(this.tree);

            this.cGrid.Controls.Clear();
        }

        /// <summary>
        /// Writes every model part back in one call. A failure is shown to the user and swallowed,
        /// so the caller cannot tell whether it succeeded. The modified flag is not reset here.
        /// </summary>
        public void Save()
        {
            try
            {
                //Save Setup
                //Save Scenari
                //Save Scenario Scheduling
                //Save Rubrica
                //Save Open Commands
                //Save Blocks
                //Save Emergency Numbers
                //Save Messages
                XMLConfigManager.Save(this.xmlConf, this.xmlEmergencyNumbers, this.xmlWavMessages, this.modelSetup, this.modelScenariDomotici, this.modelScenarioScheduling, this.modelRubrica, this.modelOpenCommands, this.modelBlocks, this.modelLanguagesAndNations);
            }
            catch (Exception ecc)
            {
                MessageBox.Show(ecc.Message, Internationalization.Localize.RM.GetString("err.exception"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public void ExpandTree()
        {
            this.tree.ExpandAll();
        }

        public void CollapseTree()
        {
            this.tree.CollapseAll();
        }

        /// <summary>
        /// Expands everything, then walks down from each second-level node. Wherever the walk
        /// reaches a node with no children, it collapses that node's parent. Example: Setup keeps
        /// its expansion, but General Parameters, whose only child is Clock, is collapsed. Blocks,
        /// whose children are all leaves, is collapsed too.
        /// </summary>
        public void HideLeaf()
        {
            this.ExpandTree();
            foreach (TreeNode fNode in this.root.Nodes)
            {
                foreach (TreeNode sNode in fNode.Nodes)
                {
                    this.HideLeaf(sNode);
                }
            }
        }

        /// <summary>
        /// GetNodeCount(true) counts all descendants, so recursion continues until it reaches
        /// leaves. A first-level node with no children is never passed here.
        /// </summary>
        public void HideLeaf(TreeNode node)
        {
            if (node.GetNodeCount(true) > 0)
            {
                foreach (TreeNode n in node.Nodes)
                {
                    this.HideLeaf(n);
                }
            }
            else
            {
                node.Parent.Collapse();
            }
        }

        /// <summary>
        /// Appends "(n)" to each node that has ShowChildNumber set, where n is the number of direct
        /// children. Example: a derivati list with 3 entries gets "(3)" added to its text. Running
        /// it again would add a second suffix.
        /// </summary>
        private void ComputeChildsNumber()
        {
            this.ComputeChildsNumber(this.root);
        }

        private void ComputeChildsNumber(BTTreeNode node)
        {
            if (node.ShowChildNumber)
            {
                node.Text += "(" + node.GetNodeCount(false) + ")";
            }

            foreach (TreeNode n in node.Nodes)
                this.ComputeChildsNumber((BTTreeNode)n);
        }

        /// <summary>
        /// Starts the deferred line checks when a line list or single line is selected, and clears
        /// them for any other grid.
        /// </summary>
        private void CheckPropertyGrid(BTPropertyGrid btpg)
        {
            if (btpg is PGListaLineeUrbane || btpg is PGLineaUrbana)
            {
                this.checkLinUrbConstraints = true;
                this.prevBTPropertyGrid = btpg;
            }
            else
            {
                this.checkLinUrbConstraints = false;
                this.prevBTPropertyGrid = null;
            }
        }

        /// <summary>
        /// Reads the DOSA and fax-switch flags from the model of the line grid being left. It
        /// copies the DOSA flag to the address book and warns when DOSA numbers or a fax derivato
        /// are missing. It then finds the scenario that owns that list or line by reference and
        /// warns about lines sharing a CITO. Only the first such scenario produces a message.
        /// </summary>
        private void CheckLinUrbConstraints()
        {
            bool dosaEn, fSwiEn;
            if (this.prevBTPropertyGrid is PGListaLineeUrbane)
            {
                dosaEn = ((PGListaLineeUrbane)this.prevBTPropertyGrid).ListLinUrb.IsDosaServicesEnabled();
                fSwiEn = ((PGListaLineeUrbane)this.prevBTPropertyGrid).ListLinUrb.IsFaxSwitchServicesEnabled();
            }
            else if (this.prevBTPropertyGrid is PGLineaUrbana)
            {
                dosaEn = ((PGLineaUrbana)this.prevBTPropertyGrid).LinUrb.IsDosaServicesEnabled();
                fSwiEn = ((PGLineaUrbana)this.prevBTPropertyGrid).LinUrb.IsFaxSwitchServicesEnabled();
            }
            else
            {
                dosaEn = false;
                fSwiEn = false;
            }

            // The address-book flag follows only the grid just left, not all scenarios as in
            // LoadModel.
            this.modelRubrica.DosaServicesEnabled = dosaEn;
            if (dosaEn)
            {
                //se il modello di dosa precedente č null oppure ha i numeri dosa non settati
                if (this.modelRubrica == null || !this.modelRubrica.AreDosaNumbersSetted())
                {
                    MessageBox.Show(Internationalization.Localize.RM.GetString("war.linUrb.dosa.act"), Internationalization.Localize.RM.GetString("warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            if (fSwiEn)
            {
                if (! GenericUtility.ThereIsDerivatoFax())
                    MessageBox.Show(Internationalization.Localize.RM.GetString("war.linUrb.faxSwitch.act"), Internationalization.Localize.RM.GetString("warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);;
            }


            // Matching is by reference, so a scenario is found only when its line list, or one of
            // its lines, is the same object the grid edits.
            bool found = false;
            foreach(Scenario scena in modelScenariDomotici.Scenari)
            {
                if (scena.Linee != null)
                {
                    if (this.prevBTPropertyGrid is PGListaLineeUrbane) 
                    {
                        if (scena.Linee == ((PGListaLineeUrbane)this.prevBTPropertyGrid).ListLinUrb)
                            found = scena.Linee.AreMoreLinesEnableOnSameCito();
                    }
                    else if (this.prevBTPropertyGrid is PGLineaUrbana)
                    {
                        foreach(LineaUrbana linea in scena.Linee.Linee)
                        {
                            if (linea == ((PGLineaUrbana)this.prevBTPropertyGrid).LinUrb)
                            {
                                found = scena.Linee.AreMoreLinesEnableOnSameCito();
                                break;
                            }
                        }
                    }
                    else
                    {
                        found = false;
                    }

                    if(found)
                    {
                        MessageBox.Show(Internationalization.Localize.RM.GetString("war.linUrb.invalidCITOEn", new string[] { scena.Descr }), Internationalization.Localize.RM.GetString("warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // Stops after the first warning so that one leave event shows at most one
                        // CITO message.
                        break;
                    }
                }         
            }
        }

        /// <summary>
        /// Unknown keys are ignored. Setting SelectedNode raises AfterSelect, so the line checks
        /// and grid tracking run here, unlike in SelectTreeNode.
        /// </summary>
        public void SelectNode(string nodeKey)
        {
            if (htFirstLevelNodes.ContainsKey(nodeKey))
            {
                BTTreeNode node = (BTTreeNode)htFirstLevelNodes[nodeKey];
                this.SelectTreeNode(node);
                this.tree.SelectedNode = node;
                node.Expand();
            }
        }

        /// <summary>
        /// Relabels the tree and every registered grid, but only after the resource manager exists.
        /// </summary>
        public void Localize()
        {
            if (Internationalization.Localize.RM != null)
            {
                this.tree.Localize();
                this.pgMap.Localize();
            }
        }

        /// <summary>
        /// The lock keeps the write and the read in IsProjectModify consistent when they happen on
        /// different threads.
        /// </summary>
        private void SetPrjModify()
        {
            lock (lockFlagModify)
            {
                this.projectModified = true;
            }
        }

        public bool IsProjectModify()
        {
            bool pm;
            lock (lockFlagModify)
            {
                pm = this.projectModified;
            }
            return pm;
        }

        private void ThrowProjectModify()
        {
            if (this.projectModifiedEvent != null)
                this.projectModifiedEvent();
        }

        public bool IsProjectValid(out List<string> projectErrors)
        {

            projectErrors = new List<string>();

            //DERIVATI CON LINEE IN NON PRESENTI NEL CONF.XML
            List<string> idScenList = new List<string>();
            List<string> idDerivList = new List<string>();
            List<string> idLineeUList = new List<string>();
            XMLConfigManager.LoadIdList(this.xmlConf, idScenList, idDerivList, idLineeUList);
            // Used as a set of line ids. Hashtable.Add throws if LoadIdList returns the same id
            // twice.
            Hashtable htLineeUrb = new Hashtable();
            foreach (string lu in idLineeUList)
            {
                htLineeUrb.Add(lu, lu);
            }

            string[] liIn;
            string[] liOut; 
            bool foundInProb,foundOutProb;
            foreach(Scenario s in this.modelScenariDomotici.Scenari)
            {
                foreach(Derivato d in s.Derivati)
                {
                    liIn = d.LinUrbIn.Split('|');
                    liOut = d.LinUrbOut.Split('|');

                    foundInProb = false;
                    foundOutProb = false;
                    for (int i = 0; i < liIn.Length; i++)
                    {
                        if(!liIn[i].Equals("") && !htLineeUrb.Contains(liIn[i]))
                        {
                            foundInProb = true;
                        }
                    }
                    for (int i = 0; i < liOut.Length; i++)
                    {
                        if (!liOut[i].Equals("") && !htLineeUrb.Contains(liOut[i]))
                        {
                            foundOutProb = true;
                        }
                    }

                    if (foundInProb)
                        projectErrors.Add(Internationalization.Localize.RM.GetString("logiclPar.scenDom.pg.deriv.err.invalidLinIn", new string[]{ s.Descr, d.LDer}));                      
                    if (foundOutProb)
                        projectErrors.Add(Internationalization.Localize.RM.GetString("logiclPar.scenDom.pg.deriv.err.invalidLinOut", new string[]{ s.Descr, d.LDer }));                    
                }
            }

            // The CITO, open command, open password and supplier checks all add to the errors list
            // here. The three-argument overload sorts these same checks differently.
            this.checkCITO(ref projectErrors);
            this.checkOpenCommands(ref projectErrors);
            this.checkOpenPassword(ref projectErrors);
            this.checkSuppliers(ref projectErrors);

            return projectErrors.Count == 0;
        }

        /// <summary>
        /// Validates with only errors deciding the result. Warnings are still collected.
        /// </summary>
        public bool IsProjectValid(out List<string> projectErrors, out List<string> projectWarnings)
        {
            return IsProjectValid(out projectErrors, out projectWarnings, false);
        }

        /// <summary>
        /// Ethernet and call-transfer problems go to the errors list. Line, open command, password,
        /// supplier, CITO, DOSA and fax-switch problems go to the warnings list. With
        /// checkErrorsAndWarnings true, any warning also makes the result false.
        /// </summary>
        public bool IsProjectValid(out List<string> projectErrors, out List<string> projectWarnings, bool checkErrorsAndWarnings)
        {

            projectErrors = new List<string>();
            projectWarnings = new List<string>();

            //DERIVATI CON LINEE IN NON PRESENTI NEL CONF.XML
            List<string> idScenList = new List<string>();
            List<string> idDerivList = new List<string>();
            List<string> idLineeUList = new List<string>();
            XMLConfigManager.LoadIdList(this.xmlConf, idScenList, idDerivList, idLineeUList);
            Hashtable htLineeUrb = new Hashtable();
            foreach (string lu in idLineeUList)
            {
                htLineeUrb.Add(lu, lu);
            }

            this.checkEthernet(ref projectErrors);

            string[] liIn;
            string[] liOut;
            bool foundInProb, foundOutProb;
            foreach (Scenario s in this.modelScenariDomotici.Scenari)
            {
                foreach (Derivato d in s.Derivati)
                {
                    liIn = d.LinUrbIn.Split('|');
                    liOut = d.LinUrbOut.Split('|');

                    foundInProb = false;
                    foundOutProb = false;
                    for (int i = 0; i < liIn.Length; i++)
                    {
                        if (!liIn[i].Equals("") && !htLineeUrb.Contains(liIn[i]))
                        {
                            foundInProb = true;
                        }
                    }
                    for (int i = 0; i < liOut.Length; i++)
                    {
                        if (!liOut[i].Equals("") && !htLineeUrb.Contains(liOut[i]))
                        {
                            foundOutProb = true;
                        }
                    }

                    if (foundInProb)
                        projectWarnings.Add(Internationalization.Localize.RM.GetString("logiclPar.scenDom.pg.deriv.err.invalidLinIn", new string[] { s.Descr, d.LDer }));
                    if (foundOutProb)
                        projectWarnings.Add(Internationalization.Localize.RM.GetString("logiclPar.scenDom.pg.deriv.err.invalidLinOut", new string[] { s.Descr, d.LDer }));
                }
            }

            this.checkOpenCommands(ref projectWarnings);
            this.checkOpenPassword(ref projectWarnings);
            this.checkSuppliers(ref projectWarnings);

            this.checkCITO(ref projectWarnings);
            this.checkDOSA(ref projectWarnings);
            this.checkFaxSwitch(ref projectWarnings);

            this.checkCallTransfer(ref projectErrors);

            if (checkErrorsAndWarnings)
            {
                return ((projectErrors.Count == 0) && (projectWarnings.Count == 0));
            }
            else
            {
                return projectErrors.Count == 0;
            }
        }

        /// <summary>
        /// With a static address, the device address and the router address must give the same
        /// result when masked, octet by octet. Example: device octet 10 and router octet 13 under
        /// mask 252 give 8 and 12, so the error is added. Only one error is added, at the first
        /// mismatching octet.
        /// </summary>
        private void checkEthernet(ref List<string> projectErrors)
        {
            //se DHCP č abilitato non faccio controlli
            if (this.modelSetup.NetworkConnectionsNode.EthernetNode.IsDHCP())
                return;

            string[] ipAddrStrSplitted = this.modelSetup.NetworkConnectionsNode.EthernetNode.IpAddress.GetFormattedValue().Split('.');
            string[] subMaskStrSplitted = this.modelSetup.NetworkConnectionsNode.EthernetNode.SubNetmask.GetFormattedValue().Split('.');
            string[] ipRouterStrSplitted = this.modelSetup.NetworkConnectionsNode.EthernetNode.IpRouter.GetFormattedValue().Split('.');

            // The loop runs over the mask's parts, and int.Parse throws on any non-numeric part.
            for (int i = 0; i <= subMaskStrSplitted.GetUpperBound(0); i++)
            {
                int submask = int.Parse(subMaskStrSplitted[i]);
                if ((int.Parse(ipAddrStrSplitted[i]) & submask) != (int.Parse(ipRouterStrSplitted[i]) & submask))
                {
                    projectErrors.Add(Internationalization.Localize.RM.GetString("logiclPar.setup.netConn.eth.err.invalidMask"));
                    break;
                }
            }
        }

        /// <summary>
        /// An enabled command (Enable equal to 1) with a blank Open value is reported using its
        /// command number.
        /// </summary>
        private void checkOpenCommands(ref List<string> projectErrors)
        {
            if (this.modelOpenCommands != null && this.modelOpenCommands.Commands != null && this.modelOpenCommands.Commands.Count > 0)
            {
                foreach (OpenCommand oc in this.modelOpenCommands.Commands)
                {
                    if (oc.Enable == 1 && oc.Open.Trim().Equals(String.Empty))
                    {
                        projectErrors.Add(Internationalization.Localize.RM.GetString("logiclPar.scenDom.pg.deriv.err.invalidOpnCmd", new string[] { oc.Command.ToString() }));
                    }
                }
            }
        }

        /// <summary>
        /// Reports an empty or whitespace-only open password. A missing setup or security node
        /// skips the check.
        /// </summary>
        private void checkOpenPassword(ref List<string> projectErrors)
        {
            if (this.modelSetup != null && this.modelSetup.SecurityNode != null && this.modelSetup.SecurityNode.PasswordOpenNode != null && this.modelSetup.SecurityNode.PasswordOpenNode.PwdOpen.Trim().Equals(String.Empty))
            {
                projectErrors.Add(Internationalization.Localize.RM.GetString("logiclPar.scenDom.pg.deriv.err.invalidOpnPsw"));
            }
        }

        /// <summary>
        /// Suppliers are reported by their 1-based position. Example: the third entry, enabled with
        /// a blank code, is reported as "3".
        /// </summary>
        private void checkSuppliers(ref List<string> projectErrors)
        {
            if (this.modelBlocks != null && this.modelBlocks.SupplierList != null && this.modelBlocks.SupplierList.SupplierList != null && this.modelBlocks.SupplierList.SupplierList.Count > 0)
            {
                Supplier s;
                for (int i = 0; i < this.modelBlocks.SupplierList.SupplierList.Count; i++)
                {
                    s = this.modelBlocks.SupplierList.SupplierList[i];
                    if (s.Enabled == 1 && s.SupplierCode.Trim().Equals(String.Empty))
                    {
                        projectErrors.Add(Internationalization.Localize.RM.GetString("logiclPar.blocks.suppliers.supplier.err.invalidCode", new string[] { (i + 1).ToString() }));
                    }
                }
            }
        }

        /// <summary>
        /// Adds one message per scenario that has more than one line enabled on the same CITO.
        /// </summary>
        private void checkCITO(ref List<string> projectErrors)
        {
            if (this.modelScenariDomotici != null && this.modelScenariDomotici.Scenari != null && this.modelScenariDomotici.Scenari.Count > 0)
            {
                foreach (Scenario scen in this.modelScenariDomotici.Scenari)
                {
                    if (scen.Linee != null && scen.Linee.AreMoreLinesEnableOnSameCito())
                    {
                        projectErrors.Add(Internationalization.Localize.RM.GetString("logiclPar.scenDom.pg.deriv.err.invalidCITOEn", new string[] { scen.Descr }));
                    }
                }
            }
        }

        /// <summary>
        /// For each scenario whose lines enable DOSA, reports it when the address book has no DOSA
        /// numbers set. The same address book is tested for every scenario.
        /// </summary>
        private void checkDOSA(ref List<string> projectErrors)
        {
            if (this.modelScenariDomotici != null && this.modelScenariDomotici.Scenari != null && this.modelScenariDomotici.Scenari.Count > 0)
            {
                foreach (Scenario scen in this.modelScenariDomotici.Scenari)
                {
                    if (scen.Linee.IsDosaServicesEnabled())
                    {
                        //se il modello di dosa precedente č null oppure ha i numeri dosa non settati
                        if (this.modelRubrica == null || !this.modelRubrica.AreDosaNumbersSetted())
                        {
                            projectErrors.Add(Internationalization.Localize.RM.GetString("logiclPar.scenDom.pg.deriv.err.invalidDosaNumbers", new string[] { scen.Descr }));
                        }
                    }
                }
            }

        }

        /// <summary>
        /// The fax derivato test comes from GenericUtility, not from the scenario, so it gives the
        /// same answer for every scenario that enables fax switch.
        /// </summary>
        private void checkFaxSwitch(ref List<string> projectErrors)
        {
            if (this.modelScenariDomotici != null && this.modelScenariDomotici.Scenari != null && this.modelScenariDomotici.Scenari.Count > 0)
            {
                foreach (Scenario scen in this.modelScenariDomotici.Scenari)
                {
                    if (scen.Linee.IsFaxSwitchServicesEnabled() && !GenericUtility.ThereIsDerivatoFax())
                    {
                        projectErrors.Add(Internationalization.Localize.RM.GetString("logiclPar.scenDom.pg.deriv.err.noFaxSwitchDer", new string[] { scen.Descr }));
                    }
                }
            }

        }

        /// <summary>
        /// Reloads the configured ids and returns early when at least two lines are configured.
        /// Otherwise each scenario with call transfer enabled adds the same message, so two such
        /// scenarios produce two identical entries.
        /// </summary>
        private void checkCallTransfer(ref List<string> projectErrors)
        {

            List<string> idScenList = new List<string>();
            List<string> idDerivList = new List<string>();
            List<string> idLineeUList = new List<string>();
            XMLConfigManager.LoadIdList(this.xmlConf, idScenList, idDerivList, idLineeUList);

            if (idLineeUList.Count >= 2)
                return;

            if (this.modelScenariDomotici != null && this.modelScenariDomotici.Scenari != null && this.modelScenariDomotici.Scenari.Count > 0)
            {
                foreach (Scenario scen in this.modelScenariDomotici.Scenari)
                {
                    if (scen.Linee.IsCallTransferEnabled())
                    {
                        projectErrors.Add(Internationalization.Localize.RM.GetString("logiclPar.rubric.err.invalidCallTransfer"));
                    }
                }
            }
        }

        /// <summary>
        /// Disposes the last line grid, the tree, every grid in pgMap and both host controls
        /// supplied by the caller, and then forces a collection. The instance must not be used
        /// afterwards.
        /// </summary>
        public void DisposeInternal()
        {
            if (this.prevBTPropertyGrid != null)
                this.prevBTPropertyGrid.Dispose();
            if (this.tree != null)
                this.tree.Dispose();
            if (this.pgMap != null)
                this.pgMap.DisposeInternal();
            if (this.cTree != null)
                this.cTree.Dispose();
            if (this.cGrid != null)
                this.cGrid.Dispose();
            GC.Collect();
        }

        #endregion

    }
}
