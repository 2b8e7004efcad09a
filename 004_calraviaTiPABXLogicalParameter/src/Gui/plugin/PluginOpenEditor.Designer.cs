namespace calravia.TiPABX.LogicalParameter.Gui.plugin
{
    partial class PluginOpenEditor
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label labelOpen;
        private System.Windows.Forms.TextBox txtOpen;
        private System.Windows.Forms.TableLayoutPanel tableLPControllo;
        private Janus.Windows.EditControls.UIButton uiButtonOK;
        private Janus.Windows.EditControls.UIButton uiButtonCancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.labelOpen = new System.Windows.Forms.Label();
            this.txtOpen = new System.Windows.Forms.TextBox();
            this.tableLPControllo = new System.Windows.Forms.TableLayoutPanel();
            this.uiButtonOK = new Janus.Windows.EditControls.UIButton();
            this.uiButtonCancel = new Janus.Windows.EditControls.UIButton();
            this.tableLPControllo.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelOpen
            // 
            this.labelOpen.AutoSize = true;
            this.labelOpen.Location = new System.Drawing.Point(12, 15);
            this.labelOpen.Name = "labelOpen";
            this.labelOpen.Text = "$Comando OPEN";
            // 
            // txtOpen
            // 
            this.txtOpen.Location = new System.Drawing.Point(12, 35);
            this.txtOpen.Name = "txtOpen";
            this.txtOpen.Size = new System.Drawing.Size(316, 20);
            this.txtOpen.TabIndex = 0;
            this.txtOpen.TextChanged += new System.EventHandler(this.txtOpen_TextChanged);
            // 
            // tableLPControllo
            // 
            this.tableLPControllo.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tableLPControllo.ColumnCount = 3;
            this.tableLPControllo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLPControllo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLPControllo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLPControllo.Controls.Add(this.uiButtonOK, 1, 0);
            this.tableLPControllo.Controls.Add(this.uiButtonCancel, 2, 0);
            this.tableLPControllo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLPControllo.Name = "tableLPControllo";
            this.tableLPControllo.RowCount = 1;
            this.tableLPControllo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLPControllo.Size = new System.Drawing.Size(340, 37);
            this.tableLPControllo.TabIndex = 1;
            // 
            // uiButtonOK
            // 
            this.uiButtonOK.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.uiButtonOK.Enabled = false;
            this.uiButtonOK.Name = "uiButtonOK";
            this.uiButtonOK.Size = new System.Drawing.Size(80, 24);
            this.uiButtonOK.TabIndex = 2;
            this.uiButtonOK.Text = "$OK";
            this.uiButtonOK.Click += new System.EventHandler(this.uiButtonOK_Click);
            // 
            // uiButtonCancel
            // 
            this.uiButtonCancel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.uiButtonCancel.Name = "uiButtonCancel";
            this.uiButtonCancel.Size = new System.Drawing.Size(80, 24);
            this.uiButtonCancel.TabIndex = 3;
            this.uiButtonCancel.Text = "$Annulla";
            this.uiButtonCancel.Click += new System.EventHandler(this.uiButtonCancel_Click);
            // 
            // PluginOpenEditor
            // 
            this.ClientSize = new System.Drawing.Size(340, 110);
            this.ControlBox = false;
            this.Controls.Add(this.labelOpen);
            this.Controls.Add(this.txtOpen);
            this.Controls.Add(this.tableLPControllo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "PluginOpenEditor";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "$Comando OPEN";
            this.tableLPControllo.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
