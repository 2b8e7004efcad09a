/*
 * Runs a modal dialog for editing a list of OPEN command strings shown in a list box, capped at
 * one entry in single-command mode and twenty otherwise. Entries arrive through OpenArray or
 * AddOpen. They can be added through a simple editor dialog or the OpenParser2 wizard, and can be
 * edited, removed or cleared. The OK button copies the list box back into the private list, which
 * callers then read through OpenArray. The wizard paths also record each command with its command
 * ID and object ID in four static parallel lists shared by every instance, and the edit path uses
 * those lists to seed the wizard.
 */
namespace calravia.TiPABX.LogicalParameter.Gui.plugin {
   using System;
   using System.Drawing;
   using System.Collections;
   using System.ComponentModel;
   using System.Windows.Forms;
   using Janus.Windows.GridEX;
   using System.Collections.Generic;
   using Janus.Windows.EditControls;
   using DevComponents.DotNetBar;
   using Skybound.VisualTips;
   using System.Xml;
   using CalraVia.GUI.Plugins.Common;
   using calravia.TiPABX.LogicalParameter.Internationalization;

   /// <summary>
   /// Implements LocalizedObj through Localize, which the parameterless constructor calls.
   /// </summary>
   public class PluginOpenBlocks : Office2007Form, calravia.TiPABX.Internationalization.LocalizedObj {
      private System.ComponentModel.IContainer components;
      private System.Windows.Forms.TableLayoutPanel tableLPControllo;

      private Janus.Windows.EditControls.UIGroupBox uiGroupBox;
      private System.Windows.Forms.Panel panelHelp;
      private System.Windows.Forms.Label labelHelp;
      private System.Windows.Forms.Label label3;
      public System.Windows.Forms.TableLayoutPanel tableLayoutPanelElem2;
      private Janus.Windows.EditControls.UIButton uiButtonOpenRemoveAll;
      private Janus.Windows.EditControls.UIButton uiButtonOpenRemove;
      private Janus.Windows.EditControls.UIButton uiButtonOpenAdd;
      private Janus.Windows.EditControls.UIButton uiButtonOpenEdit;
      private Janus.Windows.EditControls.UIButton uiButtonOpenWizAdd;
      private System.Windows.Forms.Panel panelIPAddress;
      private System.Windows.Forms.ListBox LstOpen;
      private Janus.Windows.EditControls.UIButton uiButtonCancel;
      private Janus.Windows.EditControls.UIButton uiButtonOK;
      /// <summary>
      /// Holds the committed entries, while the list box is the working copy during editing; only
      /// the OK handler writes the list box back here.
      /// </summary>
      private List<string> openArray = new List<string>();

      /// <summary>
      /// Compared against commandName in the wizard and edit handlers; StartOnOpen selects fixed
      /// wizard presets and sets noFamily, while OpenOnStart keeps the defaults.
      /// </summary>
      public const string commandStartControl = "StartOnOpen";
      public const string commandExecuteOnStart = "OpenOnStart";
      /// <summary>
      /// Static, so it is set from outside and applies to every instance; empty or any other value
      /// leaves the wizard defaults in place.
      /// </summary>
      public static string commandName = string.Empty;
      /// <summary>
      /// commandIDList, objectIDList, commandList and commandKeyList are parallel, so index i in
      /// each describes one command. The key joins command, command ID and object ID with hyphens:
      /// command C, command ID 94 and object ID 23 give "C-94-23". Being static, they persist
      /// across dialog instances.
      /// </summary>
      public static ArrayList commandIDList = new ArrayList();
      public static ArrayList objectIDList = new ArrayList();
      public static ArrayList commandList = new ArrayList();
      public static ArrayList commandKeyList = new ArrayList();

      /// <summary>
      /// Passed to the wizard constructor; it is reset to false before each wizard or edit run and
      /// set true only when commandName is StartOnOpen.
      /// </summary>
      public static bool noFamily = false;
      /// <summary>
      /// Overwritten from the wizard's XML output by the wizard-add and edit handlers, then used to
      /// build the key.
      /// </summary>
      private string CommandID = String.Empty;
      private string ObjectID = String.Empty;



      /// <summary>
      /// Chooses the entry cap in enableCommands; the parameterless constructor leaves it at the
      /// enum's default value until SetMode is called.
      /// </summary>
      private OpenEditorMode mode;

      /// <summary>
      /// Builds the controls, tags them, fills in localized texts and applies the theme. It does
      /// not call enableCommands, so the add buttons keep their designer state until SetMode,
      /// AddOpen, ClearOpens or the OpenArray setter runs.
      /// </summary>
      public PluginOpenBlocks() {
         //
         // Required for Windows Form Designer support
         //                    
         InitializeComponent();
         InitializeTags();
         Localize();
         GenericUtility.ThemeParser.ApplyTheme(this);
      }

      /// <summary>
      /// Runs the parameterless constructor first, so tags and theme are applied a second time
      /// here; it then stores the mode and applies its cap to the add buttons.
      /// </summary>
      public PluginOpenBlocks(OpenEditorMode editorMode)
         : this() {
         InitializeTags();
         mode = editorMode;
         enableCommands();
         GenericUtility.ThemeParser.ApplyTheme(this);
      }

      /// <summary>
      /// Sets these Tag strings before ApplyTheme runs in both constructors, so the theme call sees
      /// them.
      /// </summary>
      private void InitializeTags() {
         this.Tag = "standardForm/mainOffice2007Form";
         this.tableLPControllo.Tag = "plugInForm/tableLayoutPanel";
         this.panelHelp.Tag = "plugInForm/panelInfo";
         this.uiGroupBox.Tag = "standardForm/groupBox";

      }

      /// <summary>
      /// The getter returns a copy, so callers cannot change the internal list. The setter appends
      /// rather than replacing, refreshes the list box and re-applies the entry limit.
      /// </summary>
      public List<string> OpenArray {
         get {
            List<string> openArrayTemp = new List<string>();
            foreach (string single in this.openArray) {
               openArrayTemp.Add(single);
            }
            return openArrayTemp;
         }
         set {
            foreach (string single in value) {
               this.openArray.Add(single);
            }
            UpdatesOpens();
            enableCommands();
         }
      }

      /// <summary>
      /// Re-applies the cap at once; switching to single-command mode with several entries disables
      /// both add buttons but removes nothing.
      /// </summary>
      public void SetMode(OpenEditorMode editorMode) {
         mode = editorMode;
         enableCommands();
      }

      /// <summary>
      /// Adds to the committed list without a duplicate check, then rebuilds the list box from that
      /// list, so uncommitted list box changes are lost.
      /// </summary>
      public void AddOpen(string openCmd) {
         openArray.Add(openCmd);
         UpdatesOpens();
         enableCommands();
      }

      /// <summary>
      /// Empties both the committed list and, through UpdatesOpens, the list box; with zero entries
      /// the add buttons become enabled.
      /// </summary>
      public void ClearOpens() {
         openArray.Clear();
         UpdatesOpens();
         enableCommands();
      }

      /// <summary>
      /// Iterates the copy returned by the OpenArray getter; whatever the list box held before is
      /// discarded.
      /// </summary>
      private void UpdatesOpens() {
         LstOpen.Items.Clear();
         foreach (string single in OpenArray) {
            LstOpen.Items.Add(single);
         }
      }

      /// <summary>
      /// Compares by exact string equality, skipping position selectedIndex so an edited entry does
      /// not match itself; the add paths pass -1, which matches no position. With items A, B, C and
      /// value B it returns false for index 1 and true for -1.
      /// </summary>
      private bool CheckIfOpenPresence(string value, int selectedIndex) {
         int i = 0;
         foreach (string single in LstOpen.Items) {
            if (single == value && i != selectedIndex)
               return true;
            i++;
         }
         return false;
      }

      /// <summary>
      /// Adds to the list box only; no command or object IDs are recorded for entries added here.
      /// </summary>
      private void uiButtonOpenAdd_Click(object sender, System.EventArgs e) {
         PluginOpenEditor openEdit = new PluginOpenEditor();
         string OpenAddress;
         openEdit.OpenAddress = string.Empty;
         openEdit.ShowDialog();
         // Cancel drops the input; any other result, including a blank address, goes on to the
         // duplicate check.
         if (openEdit.DialogResult == DialogResult.Cancel)
            return;
         OpenAddress = openEdit.OpenAddress;

         if (CheckIfOpenPresence(OpenAddress, -1)) {
            MessageBox.Show(calravia.TiPABX.LogicalParameter.Internationalization.Localize.RM.GetString("logPar.scenDom.plugin.opnBlk.errMsg.openAlreadyPresent"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return;
         }
         LstOpen.Items.Add(OpenAddress);
         enableCommands();
      }

      /// <summary>
      /// Seeds the OpenParser2 wizard with an XML document holding open command, object ID and
      /// command ID, shows it, and on Ok reads the same three nodes back.
      /// </summary>
      private void uiButtonOpenWizAdd_Click(object sender, System.EventArgs e) {

         string DestAddress = string.Empty;
         string Open = CalraVia.GUI.Plugins.OpenParser2.OpenParserUtility._defaultOpenCommand; ;
         string objId = CalraVia.GUI.Plugins.OpenParser2.OpenParserUtility._defaultObjectID.ToString();
         string cmdId = CalraVia.GUI.Plugins.OpenParser2.OpenParserUtility._defaultCommandID.ToString();
         string cmd = String.Empty;

         // Reset on every run so a previous StartOnOpen run does not carry over.
         noFamily = false;

         // Only StartOnOpen replaces the defaults with fixed values and a destination address; any
         // other name keeps the parser defaults and an empty destination.
         if (!string.IsNullOrEmpty(commandName)) {
            if (commandName.Equals(commandStartControl)) {
               DestAddress = "6";
               Open = "*15*00*10##";
               objId = "23";
               cmdId = "94";
               noFamily = true;
            }
            else if (commandName.Equals(commandExecuteOnStart)) {
               noFamily = false;
            }
         }

         // Hands the application theme to the plugin base before the wizard is constructed.
         CalraVia.GUI.Plugins.Common.PluginManagerBase.ThemeParser = GenericUtility.ThemeParser;
         CalraVia.GUI.Plugins.OpenParser2.OpenParserUtility openParser = new CalraVia.GUI.Plugins.OpenParser2.OpenParserUtility(GenericUtility.Lang, Convert.ToInt32(GenericUtility.LogLevel), 480, 480,
                CalraVia.GUI.Plugins.OpenParser2.TempEnum.Bus, DestAddress, noFamily);

         // These element names must match the paths read back below.
         string xmldata = "<openParser><open>" + Open + "</open><objectID>" + objId + "</objectID><commandID>" + cmdId + "</commandID></openParser>";
         openParser.SetXmlData(xmldata);

         openParser.Show();

         // Only Ok and Cancel are handled; any other response leaves the list unchanged.
         Response resp = openParser.GetResponse();

         if (resp == Response.Cancel) {
            return;
         }
         else if (resp == Response.Ok) {
            /*leggo quello che mi restituisce il plugin */

            string xmlString = openParser.GetXmlData();
            XmlDocument outputXML = new XmlDocument();
            outputXML.LoadXml(xmlString);

            // SelectSingleNode returns null when a node is absent, so all three elements must be
            // present in the returned XML.
            cmd = outputXML.SelectSingleNode("openParser/open").InnerText;
            ObjectID = outputXML.SelectSingleNode("openParser/objectID").InnerText;
            CommandID = outputXML.SelectSingleNode("openParser/commandID").InnerText;


            if (CheckIfOpenPresence(cmd, -1)) {
               MessageBox.Show(calravia.TiPABX.LogicalParameter.Internationalization.Localize.RM.GetString("logPar.scenDom.plugin.opnBlk.errMsg.openAlreadyPresent"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
               return;
            }

            // The triple is stored only if its key is new, so adding the same command and IDs
            // twice keeps one triple in the static lists.
            if (commandKeyList.IndexOf((cmd + "-" + CommandID + "-" + ObjectID)) == -1) {
               commandList.Add(cmd);
               commandIDList.Add(CommandID);
               objectIDList.Add(ObjectID);
               commandKeyList.Add(cmd + "-" + CommandID + "-" + ObjectID);
            }

            // The list box entry is added even when the triple was already recorded.
            LstOpen.Items.Add(cmd);
            enableCommands();
         }
      }


      /// <summary>
      /// Reopens the wizard for the selected entry, seeding its IDs from the first commandList
      /// match; an entry not found there, such as one added through the simple editor, gets empty
      /// IDs.
      /// </summary>
      private void uiButtonOpenEdit_Click(object sender, System.EventArgs e) {
         string OpenAddress = string.Empty, ObjectId = string.Empty, CommandId = string.Empty;
         int index = -1;
         // With nothing selected the handler does nothing.
         if (LstOpen.SelectedItems.Count == 0)
            return;

         noFamily = false;
         if (!string.IsNullOrEmpty(commandName)) {
            if (commandName.Equals(commandStartControl)) {
               noFamily = true;
            }
         }

         CalraVia.GUI.Plugins.Common.PluginManagerBase.ThemeParser = GenericUtility.ThemeParser;
         CalraVia.GUI.Plugins.OpenParser2.OpenParserUtility openParser = new CalraVia.GUI.Plugins.OpenParser2.OpenParserUtility(GenericUtility.Lang, Convert.ToInt32(GenericUtility.LogLevel), 480, 480, CalraVia.GUI.Plugins.OpenParser2.TempEnum.Bus, string.Empty, noFamily);
         index = commandList.IndexOf(LstOpen.SelectedItem);
         if (index != -1) {
            ObjectId = objectIDList[index].ToString();
            CommandId = commandIDList[index].ToString();
         }
         string xmldata = "<openParser><open>" + LstOpen.SelectedItem + "</open><objectID>" + ObjectId + "</objectID><commandID>" + CommandId + "</commandID></openParser>";

         openParser.SetXmlData(xmldata);
         openParser.Show();

         Response resp = openParser.GetResponse();

         if (resp == Response.Cancel) {
            return;
         }
         else if (resp == Response.Ok) {
            /*leggo quello che mi restituisce il plugin */
            string xmlString = openParser.GetXmlData();
            XmlDocument outputXML = new XmlDocument();
            outputXML.LoadXml(xmlString);

            OpenAddress = outputXML.SelectSingleNode("openParser/open").InnerText;
            ObjectID = outputXML.SelectSingleNode("openParser/objectID").InnerText;
            CommandID = outputXML.SelectSingleNode("openParser/commandID").InnerText;

            // Passing the selected index lets an entry be saved unchanged without matching itself.
            if (CheckIfOpenPresence(OpenAddress, LstOpen.SelectedIndex)) {
               MessageBox.Show(calravia.TiPABX.LogicalParameter.Internationalization.Localize.RM.GetString("logPar.scenDom.plugin.opnBlk.errMsg.openAlreadyPresent"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
               return;
            }

            // An edit removes the previous triple from the shared lists and then stores the new one.
            if (index != -1) {
               commandList.RemoveAt(index);
               commandIDList.RemoveAt(index);
               objectIDList.RemoveAt(index);
               commandKeyList.RemoveAt(index);
            }
            if (commandKeyList.IndexOf((OpenAddress + "-" + CommandID + "-" + ObjectID)) == -1) {
               commandList.Add(OpenAddress);
               commandIDList.Add(CommandID);
               objectIDList.Add(ObjectID);
               commandKeyList.Add(OpenAddress + "-" + CommandID + "-" + ObjectID);
            }

            // Replaces the item in place, keeping its position and the entry count, so
            // enableCommands is not needed here.
            LstOpen.Items[LstOpen.SelectedIndex] = OpenAddress;
            LstOpen.Update();
            LstOpen.Refresh();
         }
      }

      /// <summary>
      /// Removes from the list box only; the matching triple stays in the static lists.
      /// </summary>
      private void uiButtonOpenRemove_Click(object sender, System.EventArgs e) {
         if (LstOpen.SelectedIndex != -1) {
            LstOpen.Items.RemoveAt(LstOpen.SelectedIndex);
            enableCommands();
         }
      }

      /// <summary>
      /// Only a Yes answer clears the list box; the static lists are left as they are.
      /// </summary>
      private void uiButtonOpenRemoveAll_Click(object sender, System.EventArgs e) {
         if (MessageBox.Show(calravia.TiPABX.LogicalParameter.Internationalization.Localize.RM.GetString("logPar.scenDom.plugin.opnBlk.cancelConfirm"), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes) {
            LstOpen.Items.Clear();
            enableCommands();
         }
      }

      /// <summary>
      /// The committed list is not touched, so list box changes are discarded.
      /// </summary>
      private void uiButtonCancel_Click(object sender, System.EventArgs e) {
         this.DialogResult = DialogResult.Cancel;
         this.Close();
      }

      /// <summary>
      /// Replaces the committed list with the list box items in display order before closing with
      /// OK.
      /// </summary>
      private void uiButtonConfirm_Click(object sender, System.EventArgs e) {
         openArray.Clear();
         foreach (string single in LstOpen.Items) {
            openArray.Add(single);
         }
         this.DialogResult = DialogResult.OK;
         this.Close();
      }

      /// <summary>
      /// '\x000D' is carriage return, so Enter confirms only while the OK button is enabled; the
      /// handler receives null event args, which it does not read.
      /// </summary>
      private void ManageOpenForm_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {

         if (e.KeyChar == '\x000D' && uiButtonOK.Enabled)
            uiButtonConfirm_Click(this.uiButtonOK, null);
      }

      #region localizations

      /// <summary>
      /// Replaces the designer's placeholder texts with strings looked up by key in the shared
      /// resource manager.
      /// </summary>
      public void Localize() {

         this.Text = calravia.TiPABX.LogicalParameter.Internationalization.Localize.RM.GetString("logPar.scenDom.plugin.opnBlk.caption");
         this.uiGroupBox.Text = calravia.TiPABX.LogicalParameter.Internationalization.Localize.RM.GetString("logPar.scenDom.plugin.opnBlk.lstAddr");
         this.labelHelp.Text = calravia.TiPABX.LogicalParameter.Internationalization.Localize.RM.GetString("logPar.scenDom.plugin.opnBlk.infoMsg");
         this.uiButtonOK.Text = calravia.TiPABX.LogicalParameter.Internationalization.Localize.RM.GetString("gen.ok");
         this.uiButtonCancel.Text = calravia.TiPABX.LogicalParameter.Internationalization.Localize.RM.GetString("gen.annulla");

      }

      #endregion    //localizations

      #region gen

      /// <summary>
      /// Sets the add buttons from the list box count: the cap is 1 in singleCommand mode and 20 in
      /// every other mode, and adding is allowed below it. At 20 entries in multi-command mode both
      /// buttons are disabled; removing one re-enables them. Edit, remove and clear are never
      /// disabled here.
      /// </summary>
      private void enableCommands() {
         int numMax;
         bool add;

         if (mode == OpenEditorMode.singleCommand) {
            numMax = 1;
         }
         else {
            numMax = 20;
         }
         if (LstOpen.Items.Count < numMax)
            add = true;
         else
            add = false;

         uiButtonOpenAdd.Enabled = add;
         uiButtonOpenWizAdd.Enabled = add;
      }

      #endregion

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing) {
         // Disposes the designer container only on an explicit Dispose, not from a finalizer.
         if (disposing) {
            if (components != null) {
               components.Dispose();
            }
         }
         base.Dispose(disposing);
      }

      #region Windows Form Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent() {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PluginOpenBlocks));
         this.tableLPControllo = new System.Windows.Forms.TableLayoutPanel();
         this.uiButtonCancel = new Janus.Windows.EditControls.UIButton();
         this.uiButtonOK = new Janus.Windows.EditControls.UIButton();
         this.uiGroupBox = new Janus.Windows.EditControls.UIGroupBox();
         this.panelHelp = new System.Windows.Forms.Panel();
         this.labelHelp = new System.Windows.Forms.Label();
         this.label3 = new System.Windows.Forms.Label();
         this.tableLayoutPanelElem2 = new System.Windows.Forms.TableLayoutPanel();
         this.uiButtonOpenRemoveAll = new Janus.Windows.EditControls.UIButton();
         this.uiButtonOpenRemove = new Janus.Windows.EditControls.UIButton();
         this.uiButtonOpenAdd = new Janus.Windows.EditControls.UIButton();
         this.uiButtonOpenEdit = new Janus.Windows.EditControls.UIButton();
         this.uiButtonOpenWizAdd = new Janus.Windows.EditControls.UIButton();
         this.panelIPAddress = new System.Windows.Forms.Panel();
         this.LstOpen = new System.Windows.Forms.ListBox();
         this.tableLPControllo.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox)).BeginInit();
         this.uiGroupBox.SuspendLayout();
         this.panelHelp.SuspendLayout();
         this.tableLayoutPanelElem2.SuspendLayout();
         this.panelIPAddress.SuspendLayout();
         this.SuspendLayout();
         // 
         // tableLPControllo
         // 
         this.tableLPControllo.BackColor = System.Drawing.Color.WhiteSmoke;
         this.tableLPControllo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tableLPControllo.BackgroundImage")));
         this.tableLPControllo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
         this.tableLPControllo.ColumnCount = 3;
         this.tableLPControllo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
         this.tableLPControllo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
         this.tableLPControllo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
         this.tableLPControllo.Controls.Add(this.uiButtonCancel, 2, 0);
         this.tableLPControllo.Controls.Add(this.uiButtonOK, 1, 0);
         this.tableLPControllo.Dock = System.Windows.Forms.DockStyle.Bottom;
         this.tableLPControllo.Location = new System.Drawing.Point(0, 527);
         this.tableLPControllo.Name = "tableLPControllo";
         this.tableLPControllo.RowCount = 1;
         this.tableLPControllo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
         this.tableLPControllo.Size = new System.Drawing.Size(257, 37);
         this.tableLPControllo.TabIndex = 3;
         // 
         // uiButtonCancel
         // 
         this.uiButtonCancel.Anchor = System.Windows.Forms.AnchorStyles.None;
         this.uiButtonCancel.Font = new System.Drawing.Font("Tahoma", 8.25F);
         this.uiButtonCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("uiButtonCancel.Icon")));
         this.uiButtonCancel.Location = new System.Drawing.Point(174, 6);
         this.uiButtonCancel.Name = "uiButtonCancel";
         this.uiButtonCancel.Size = new System.Drawing.Size(80, 24);
         this.uiButtonCancel.TabIndex = 3;
         this.uiButtonCancel.Text = "$Annula";
         this.uiButtonCancel.Click += new System.EventHandler(this.uiButtonCancel_Click);
         // 
         // uiButtonOK
         // 
         this.uiButtonOK.Anchor = System.Windows.Forms.AnchorStyles.None;
         this.uiButtonOK.Font = new System.Drawing.Font("Tahoma", 8.25F);
         this.uiButtonOK.Icon = ((System.Drawing.Icon)(resources.GetObject("uiButtonOK.Icon")));
         this.uiButtonOK.Location = new System.Drawing.Point(88, 6);
         this.uiButtonOK.Name = "uiButtonOK";
         this.uiButtonOK.Size = new System.Drawing.Size(80, 24);
         this.uiButtonOK.TabIndex = 4;
         this.uiButtonOK.Text = "$OK";
         this.uiButtonOK.Click += new System.EventHandler(this.uiButtonConfirm_Click);
         // 
         // uiGroupBox
         // 
         this.uiGroupBox.Controls.Add(this.panelHelp);
         this.uiGroupBox.Controls.Add(this.tableLayoutPanelElem2);
         this.uiGroupBox.Controls.Add(this.panelIPAddress);
         this.uiGroupBox.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
         this.uiGroupBox.ForeColor = System.Drawing.Color.Black;
         this.uiGroupBox.Location = new System.Drawing.Point(12, 12);
         this.uiGroupBox.Name = "uiGroupBox";
         this.uiGroupBox.Size = new System.Drawing.Size(232, 499);
         this.uiGroupBox.TabIndex = 27;
         this.uiGroupBox.Text = "$Lista di open";
         // 
         // panelHelp
         // 
         this.panelHelp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelHelp.BackgroundImage")));
         this.panelHelp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
         this.panelHelp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.panelHelp.Controls.Add(this.labelHelp);
         this.panelHelp.Controls.Add(this.label3);
         this.panelHelp.Location = new System.Drawing.Point(6, 21);
         this.panelHelp.Name = "panelHelp";
         this.panelHelp.Size = new System.Drawing.Size(220, 82);
         this.panelHelp.TabIndex = 14;
         // 
         // labelHelp
         // 
         this.labelHelp.BackColor = System.Drawing.Color.Transparent;
         this.labelHelp.Dock = System.Windows.Forms.DockStyle.Left;
         this.labelHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
         this.labelHelp.ForeColor = System.Drawing.Color.Black;
         this.labelHelp.ImageAlign = System.Drawing.ContentAlignment.TopRight;
         this.labelHelp.Location = new System.Drawing.Point(0, 0);
         this.labelHelp.Name = "labelHelp";
         this.labelHelp.Padding = new System.Windows.Forms.Padding(5);
         this.labelHelp.Size = new System.Drawing.Size(182, 80);
         this.labelHelp.TabIndex = 4;
         this.labelHelp.Text = "$Inserire device settings";
         // 
         // label3
         // 
         this.label3.BackColor = System.Drawing.Color.Transparent;
         this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
         this.label3.ForeColor = System.Drawing.Color.Black;
         this.label3.Image = ((System.Drawing.Image)(resources.GetObject("label3.Image")));
         this.label3.ImageAlign = System.Drawing.ContentAlignment.TopRight;
         this.label3.Location = new System.Drawing.Point(0, 0);
         this.label3.Name = "label3";
         this.label3.Size = new System.Drawing.Size(218, 80);
         this.label3.TabIndex = 5;
         // 
         // tableLayoutPanelElem2
         // 
         this.tableLayoutPanelElem2.BackColor = System.Drawing.Color.Transparent;
         this.tableLayoutPanelElem2.ColumnCount = 5;
         this.tableLayoutPanelElem2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 38F));
         this.tableLayoutPanelElem2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 38F));
         this.tableLayoutPanelElem2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 38F));
         this.tableLayoutPanelElem2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 38F));
         this.tableLayoutPanelElem2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
         this.tableLayoutPanelElem2.Controls.Add(this.uiButtonOpenRemoveAll, 4, 0);
         this.tableLayoutPanelElem2.Controls.Add(this.uiButtonOpenRemove, 3, 0);
         this.tableLayoutPanelElem2.Controls.Add(this.uiButtonOpenAdd, 0, 0);
         this.tableLayoutPanelElem2.Controls.Add(this.uiButtonOpenEdit, 2, 0);
         this.tableLayoutPanelElem2.Controls.Add(this.uiButtonOpenWizAdd, 1, 0);
         this.tableLayoutPanelElem2.Location = new System.Drawing.Point(6, 443);
         this.tableLayoutPanelElem2.Margin = new System.Windows.Forms.Padding(0);
         this.tableLayoutPanelElem2.Name = "tableLayoutPanelElem2";
         this.tableLayoutPanelElem2.RowCount = 1;
         this.tableLayoutPanelElem2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
         this.tableLayoutPanelElem2.Size = new System.Drawing.Size(192, 40);
         this.tableLayoutPanelElem2.TabIndex = 13;
         // 
         // uiButtonOpenRemoveAll
         // 
         this.uiButtonOpenRemoveAll.Font = new System.Drawing.Font("Tahoma", 8.25F);
         this.uiButtonOpenRemoveAll.Image = ((System.Drawing.Image)(resources.GetObject("uiButtonOpenRemoveAll.Image")));
         this.uiButtonOpenRemoveAll.ImageHorizontalAlignment = Janus.Windows.EditControls.ImageHorizontalAlignment.Center;
         this.uiButtonOpenRemoveAll.ImageSize = new System.Drawing.Size(24, 24);
         this.uiButtonOpenRemoveAll.Location = new System.Drawing.Point(153, 3);
         this.uiButtonOpenRemoveAll.Margin = new System.Windows.Forms.Padding(1, 3, 1, 3);
         this.uiButtonOpenRemoveAll.Name = "uiButtonOpenRemoveAll";
         this.uiButtonOpenRemoveAll.ShowFocusRectangle = false;
         this.uiButtonOpenRemoveAll.Size = new System.Drawing.Size(36, 34);
         this.uiButtonOpenRemoveAll.TabIndex = 5;
         this.uiButtonOpenRemoveAll.Click += new System.EventHandler(this.uiButtonOpenRemoveAll_Click);
         // 
         // uiButtonOpenRemove
         // 
         this.uiButtonOpenRemove.Font = new System.Drawing.Font("Tahoma", 8.25F);
         this.uiButtonOpenRemove.Image = ((System.Drawing.Image)(resources.GetObject("uiButtonOpenRemove.Image")));
         this.uiButtonOpenRemove.ImageHorizontalAlignment = Janus.Windows.EditControls.ImageHorizontalAlignment.Center;
         this.uiButtonOpenRemove.ImageSize = new System.Drawing.Size(24, 24);
         this.uiButtonOpenRemove.Location = new System.Drawing.Point(115, 3);
         this.uiButtonOpenRemove.Margin = new System.Windows.Forms.Padding(1, 3, 1, 3);
         this.uiButtonOpenRemove.Name = "uiButtonOpenRemove";
         this.uiButtonOpenRemove.ShowFocusRectangle = false;
         this.uiButtonOpenRemove.Size = new System.Drawing.Size(36, 34);
         this.uiButtonOpenRemove.TabIndex = 4;
         this.uiButtonOpenRemove.Click += new System.EventHandler(this.uiButtonOpenRemove_Click);
         // 
         // uiButtonOpenAdd
         // 
         this.uiButtonOpenAdd.Font = new System.Drawing.Font("Tahoma", 8.25F);
         this.uiButtonOpenAdd.Image = ((System.Drawing.Image)(resources.GetObject("uiButtonOpenAdd.Image")));
         this.uiButtonOpenAdd.ImageHorizontalAlignment = Janus.Windows.EditControls.ImageHorizontalAlignment.Center;
         this.uiButtonOpenAdd.ImageSize = new System.Drawing.Size(24, 24);
         this.uiButtonOpenAdd.Location = new System.Drawing.Point(1, 3);
         this.uiButtonOpenAdd.Margin = new System.Windows.Forms.Padding(1, 3, 1, 3);
         this.uiButtonOpenAdd.Name = "uiButtonOpenAdd";
         this.uiButtonOpenAdd.ShowFocusRectangle = false;
         this.uiButtonOpenAdd.Size = new System.Drawing.Size(36, 34);
         this.uiButtonOpenAdd.TabIndex = 2;
         this.uiButtonOpenAdd.Click += new System.EventHandler(this.uiButtonOpenAdd_Click);
         // 
         // uiButtonOpenEdit
         // 
         this.uiButtonOpenEdit.Font = new System.Drawing.Font("Tahoma", 8.25F);
         this.uiButtonOpenEdit.Image = ((System.Drawing.Image)(resources.GetObject("uiButtonOpenEdit.Image")));
         this.uiButtonOpenEdit.ImageHorizontalAlignment = Janus.Windows.EditControls.ImageHorizontalAlignment.Center;
         this.uiButtonOpenEdit.ImageSize = new System.Drawing.Size(24, 24);
         this.uiButtonOpenEdit.Location = new System.Drawing.Point(77, 3);
         this.uiButtonOpenEdit.Margin = new System.Windows.Forms.Padding(1, 3, 1, 3);
         this.uiButtonOpenEdit.Name = "uiButtonOpenEdit";
         this.uiButtonOpenEdit.ShowFocusRectangle = false;
         this.uiButtonOpenEdit.Size = new System.Drawing.Size(36, 34);
         this.uiButtonOpenEdit.TabIndex = 6;
         this.uiButtonOpenEdit.Click += new System.EventHandler(this.uiButtonOpenEdit_Click);
         // 
         // uiButtonOpenWizAdd
         // 
         this.uiButtonOpenWizAdd.Font = new System.Drawing.Font("Tahoma", 8.25F);
         this.uiButtonOpenWizAdd.Image = ((System.Drawing.Image)(resources.GetObject("uiButtonOpenWizAdd.Image")));
         this.uiButtonOpenWizAdd.ImageHorizontalAlignment = Janus.Windows.EditControls.ImageHorizontalAlignment.Center;
         this.uiButtonOpenWizAdd.ImageSize = new System.Drawing.Size(24, 24);
         this.uiButtonOpenWizAdd.Location = new System.Drawing.Point(39, 3);
         this.uiButtonOpenWizAdd.Margin = new System.Windows.Forms.Padding(1, 3, 1, 3);
         this.uiButtonOpenWizAdd.Name = "uiButtonOpenWizAdd";
         this.uiButtonOpenWizAdd.ShowFocusRectangle = false;
         this.uiButtonOpenWizAdd.Size = new System.Drawing.Size(36, 34);
         this.uiButtonOpenWizAdd.TabIndex = 3;
         this.uiButtonOpenWizAdd.Click += new System.EventHandler(this.uiButtonOpenWizAdd_Click);
         // 
         // panelIPAddress
         // 
         this.panelIPAddress.Controls.Add(this.LstOpen);
         this.panelIPAddress.Location = new System.Drawing.Point(6, 109);
         this.panelIPAddress.Name = "panelIPAddress";
         this.panelIPAddress.Size = new System.Drawing.Size(220, 331);
         this.panelIPAddress.TabIndex = 12;
         // 
         // LstOpen
         // 
         this.LstOpen.BackColor = System.Drawing.Color.WhiteSmoke;
         this.LstOpen.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
         this.LstOpen.ForeColor = System.Drawing.Color.SteelBlue;
         this.LstOpen.FormattingEnabled = true;
         this.LstOpen.ItemHeight = 14;
         this.LstOpen.Location = new System.Drawing.Point(0, 0);
         this.LstOpen.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
         this.LstOpen.Name = "LstOpen";
         this.LstOpen.Size = new System.Drawing.Size(220, 326);
         this.LstOpen.TabIndex = 5;
         // 
         // PluginOpenBlocks
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.BackColor = System.Drawing.Color.WhiteSmoke;
         this.ClientSize = new System.Drawing.Size(257, 564);
         this.ControlBox = false;
         this.Controls.Add(this.uiGroupBox);
         this.Controls.Add(this.tableLPControllo);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.Name = "PluginOpenBlocks";
         this.ShowInTaskbar = false;
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
         this.Text = "$Editor Comandi OPEN";
         this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ManageOpenForm_KeyPress);
         this.tableLPControllo.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox)).EndInit();
         this.uiGroupBox.ResumeLayout(false);
         this.panelHelp.ResumeLayout(false);
         this.tableLayoutPanelElem2.ResumeLayout(false);
         this.panelIPAddress.ResumeLayout(false);
         this.ResumeLayout(false);

      }

      #endregion
   }

}
