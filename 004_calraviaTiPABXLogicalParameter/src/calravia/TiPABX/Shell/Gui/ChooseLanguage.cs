using System;
using System.Drawing;
using System.Windows.Forms;

namespace calravia.TiPABX.Shell.Gui
{
    /// <summary>
    /// Lets the user pick the program's language; OK makes it the current one
    /// (GenericUtility.ChangeLanguage). The caller then re-reads its captions.
    /// </summary>
    public class ChooseLanguage : Form
    {
        /// <summary>
        /// Languages with string tables under lang\.
        /// </summary>
        internal static readonly string[] Languages = { "it", "en" };

        private ComboBox cmbLanguage;
        private Button btnOk;
        private Button btnCancel;

        public ChooseLanguage()
        {
            InitializeComponent();

            this.Text = GenericUtility.RM.GetString("chooseLanguage.caption");
            btnOk.Text = GenericUtility.RM.GetString("gen.ok");
            btnCancel.Text = GenericUtility.RM.GetString("gen.annulla");

            foreach (string lang in Languages)
                cmbLanguage.Items.Add(GenericUtility.RM.GetString("language." + lang));
            cmbLanguage.SelectedIndex = Math.Max(0, Array.IndexOf(Languages, GenericUtility.Lang));
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            GenericUtility.ChangeLanguage(Languages[cmbLanguage.SelectedIndex]);
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.cmbLanguage = new ComboBox();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // cmbLanguage
            // 
            this.cmbLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbLanguage.Location = new Point(12, 12);
            this.cmbLanguage.Name = "cmbLanguage";
            this.cmbLanguage.Size = new Size(236, 21);
            // 
            // btnOk
            // 
            this.btnOk.Location = new Point(92, 45);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 25);
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(173, 45);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            // 
            // ChooseLanguage
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(260, 82);
            this.Controls.AddRange(new Control[] { this.cmbLanguage, this.btnOk, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
