using System;
using System.Drawing;
using System.Windows.Forms;

namespace calravia.TiPABX.Shell.Gui
{
    /// <summary>
    /// Shows the program's name and version. At start-up (startUp true) it has no border and no OK
    /// button; unless NoTimer is set it closes itself after a few seconds.
    /// </summary>
    public class Splash : Form
    {
        private const int closeDelay = 3000;

        private bool _noTimer = false;
        private Timer timer;
        private Label lblName;
        private Label lblVersion;
        private Label lblDescription;
        private Button btnOk;

        public Splash(bool startUp)
        {
            InitializeComponent();

            this.Text = GenericUtility.RM.GetString("splash.caption");
            lblName.Text = AppAttributes.SoftwareFriendlyName;
            lblVersion.Text = GenericUtility.RM.GetString("splash.version", AppAttributes.SoftwareVersion);
            lblDescription.Text = GenericUtility.RM.GetString("splash.description");
            btnOk.Text = GenericUtility.RM.GetString("gen.ok");

            if (startUp)
            {
                this.FormBorderStyle = FormBorderStyle.None;
                btnOk.Visible = false;
            }
        }

        /// <summary>
        /// When true the window stays open until the user closes it.
        /// </summary>
        public bool NoTimer
        {
            get { return _noTimer; }
            set { _noTimer = value; }
        }

        private void Splash_Load(object sender, EventArgs e)
        {
            if (!_noTimer)
                timer.Start();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            timer.Stop();
            Close();
        }

        private void InitializeComponent()
        {
            this.timer = new Timer();
            this.lblName = new Label();
            this.lblVersion = new Label();
            this.lblDescription = new Label();
            this.btnOk = new Button();
            this.SuspendLayout();
            // 
            // timer
            // 
            this.timer.Interval = closeDelay;
            this.timer.Tick += new EventHandler(this.timer_Tick);
            // 
            // lblName
            // 
            this.lblName.Font = new Font("Arial", 20F, FontStyle.Bold);
            this.lblName.ForeColor = Color.FromArgb(255, 102, 34);
            this.lblName.Location = new Point(20, 20);
            this.lblName.Size = new Size(340, 40);
            // 
            // lblVersion
            // 
            this.lblVersion.Location = new Point(20, 65);
            this.lblVersion.Size = new Size(340, 20);
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new Point(20, 90);
            this.lblDescription.Size = new Size(340, 40);
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new Point(285, 140);
            this.btnOk.Size = new Size(75, 25);
            // 
            // Splash
            // 
            this.AcceptButton = this.btnOk;
            this.ClientSize = new Size(380, 180);
            this.Controls.AddRange(new Control[] { this.lblName, this.lblVersion, this.lblDescription, this.btnOk });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Load += new EventHandler(this.Splash_Load);
            this.ResumeLayout(false);
        }
    }
}
