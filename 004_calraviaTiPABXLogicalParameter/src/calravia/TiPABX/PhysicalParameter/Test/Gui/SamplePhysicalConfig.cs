using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

using calravia.TiPABX.Managers;
using calravia.TiPABX.Utility;
using calravia.TiPABX.PhysicalParameter.Test.Parser;
using calravia.TiPABX.PhysicalParameter.Test.Internationalization;

namespace calravia.TiPABX.PhysicalParameter.Test.Gui
{
    /// <summary>
    /// Physical-configuration page: the numbers of extensions and urban lines of the working
    /// conf.xml. They are read whenever the page is shown; Save rewrites derivati and linee_urbane
    /// with that many default entries and marks the project modified.
    /// </summary>
    public class SamplePhysicalConfig : UserControl
    {
        private Label lblDerivati;
        private Label lblLineeUrbane;
        private NumericUpDown numDerivati;
        private NumericUpDown numLineeUrbane;
        private Button btnSave;

        public SamplePhysicalConfig()
        {
            InitializeComponent();
        }

        private string ConfFileName
        {
            get { return Path.Combine(AppFolderManager.GetFolder(FolderType.systemFolder), AppAttributes.XmlName); }
        }

        private void SamplePhysicalConfig_VisibleChanged(object sender, EventArgs e)
        {
            if (!this.Visible)
                return;

            lblDerivati.Text = Localize.RM.GetString("physicalConfig.derivati");
            lblLineeUrbane.Text = Localize.RM.GetString("physicalConfig.lineeUrbane");
            btnSave.Text = Localize.RM.GetString("lblSave");

            try
            {
                int derCount;
                int linCount;
                XMLConfigManager.LoadIdList(ConfFileName, out derCount, out linCount);
                numDerivati.Value = derCount;
                numLineeUrbane.Value = linCount;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Localize.RM.GetString("error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                XMLConfigManager.SaveDerivati(ConfFileName, (int)numDerivati.Value);
                XMLConfigManager.SaveLineeUrbane(ConfFileName, (int)numLineeUrbane.Value);
                AppHelper.PrjManager.SetPrjModified();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Localize.RM.GetString("error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void InitializeComponent()
        {
            this.lblDerivati = new Label();
            this.lblLineeUrbane = new Label();
            this.numDerivati = new NumericUpDown();
            this.numLineeUrbane = new NumericUpDown();
            this.btnSave = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.numDerivati)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLineeUrbane)).BeginInit();
            this.SuspendLayout();
            // 
            // lblDerivati
            // 
            this.lblDerivati.Location = new Point(20, 22);
            this.lblDerivati.Name = "lblDerivati";
            this.lblDerivati.Size = new Size(200, 20);
            // 
            // numDerivati
            // 
            this.numDerivati.Location = new Point(230, 20);
            this.numDerivati.Name = "numDerivati";
            this.numDerivati.Size = new Size(80, 20);
            // 
            // lblLineeUrbane
            // 
            this.lblLineeUrbane.Location = new Point(20, 52);
            this.lblLineeUrbane.Name = "lblLineeUrbane";
            this.lblLineeUrbane.Size = new Size(200, 20);
            // 
            // numLineeUrbane
            // 
            this.numLineeUrbane.Location = new Point(230, 50);
            this.numLineeUrbane.Name = "numLineeUrbane";
            this.numLineeUrbane.Size = new Size(80, 20);
            // 
            // btnSave
            // 
            this.btnSave.Location = new Point(230, 85);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(80, 25);
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // SamplePhysicalConfig
            // 
            this.Controls.AddRange(new Control[] { this.lblDerivati, this.numDerivati, this.lblLineeUrbane, this.numLineeUrbane, this.btnSave });
            this.Name = "SamplePhysicalConfig";
            this.VisibleChanged += new EventHandler(this.SamplePhysicalConfig_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.numDerivati)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLineeUrbane)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
