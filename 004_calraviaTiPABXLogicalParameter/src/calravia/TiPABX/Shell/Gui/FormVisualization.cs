using System;
using System.Drawing;
using System.Windows.Forms;

namespace calravia.TiPABX.Shell.Gui
{
    /// <summary>
    /// Lets the user choose how the logical-parameter editor runs: as a wizard (step buttons) or
    /// as a configuration (tree only). OK sets AppAttributes.visualizationType.
    /// </summary>
    public class FormVisualization : Form
    {
        private RadioButton rbWizard;
        private RadioButton rbConfiguration;
        private Button btnOk;
        private Button btnCancel;

        public FormVisualization()
        {
            InitializeComponent();

            this.Text = GenericUtility.RM.GetString("visualization.caption");
            rbWizard.Text = GenericUtility.RM.GetString("visualization.wizard");
            rbConfiguration.Text = GenericUtility.RM.GetString("visualization.configuration");
            btnOk.Text = GenericUtility.RM.GetString("gen.ok");
            btnCancel.Text = GenericUtility.RM.GetString("gen.annulla");

            rbWizard.Checked = AppAttributes.visualizationType == VisualizationTypes.Wizard;
            rbConfiguration.Checked = !rbWizard.Checked;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            AppAttributes.visualizationType = rbWizard.Checked ? VisualizationTypes.Wizard : VisualizationTypes.Configuration;
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.rbWizard = new RadioButton();
            this.rbConfiguration = new RadioButton();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // rbWizard
            // 
            this.rbWizard.Location = new Point(12, 12);
            this.rbWizard.Name = "rbWizard";
            this.rbWizard.Size = new Size(236, 20);
            // 
            // rbConfiguration
            // 
            this.rbConfiguration.Location = new Point(12, 38);
            this.rbConfiguration.Name = "rbConfiguration";
            this.rbConfiguration.Size = new Size(236, 20);
            // 
            // btnOk
            // 
            this.btnOk.Location = new Point(92, 70);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 25);
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(173, 70);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            // 
            // FormVisualization
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(260, 107);
            this.Controls.AddRange(new Control[] { this.rbWizard, this.rbConfiguration, this.btnOk, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
