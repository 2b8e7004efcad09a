namespace calravia.TiPABX
{
    partial class FormConfCompleted
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormConfCompleted));
            this.btnDownloadConf = new Janus.Windows.EditControls.UIButton();
            this.btnFirmwareUpd = new Janus.Windows.EditControls.UIButton();
            this.btnDownloadNat = new Janus.Windows.EditControls.UIButton();
            this.btnDownloadSch = new Janus.Windows.EditControls.UIButton();
            this.grbConfVal = new Janus.Windows.EditControls.UIGroupBox();
            this.txtErrMsg = new Janus.Windows.GridEX.EditControls.EditBox();
            this.lblInvalidMsg = new System.Windows.Forms.Label();
            this.lblValidResMsg = new System.Windows.Forms.Label();
            this.btnClose = new Janus.Windows.EditControls.UIButton();
            ((System.ComponentModel.ISupportInitialize)(this.grbConfVal)).BeginInit();
            this.grbConfVal.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnDownloadConf
            // 
            this.btnDownloadConf.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDownloadConf.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDownloadConf.Icon = ((System.Drawing.Icon)(resources.GetObject("btnDownloadConf.Icon")));
            this.btnDownloadConf.Location = new System.Drawing.Point(416, 43);
            this.btnDownloadConf.Name = "btnDownloadConf";
            this.btnDownloadConf.Size = new System.Drawing.Size(180, 25);
            this.btnDownloadConf.TabIndex = 2;
            this.btnDownloadConf.Text = "$Download configurazione";
            this.btnDownloadConf.Click += new System.EventHandler(this.btnDownloadConf_Click);
            // 
            // btnFirmwareUpd
            // 
            this.btnFirmwareUpd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFirmwareUpd.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFirmwareUpd.Icon = ((System.Drawing.Icon)(resources.GetObject("btnFirmwareUpd.Icon")));
            this.btnFirmwareUpd.Location = new System.Drawing.Point(416, 12);
            this.btnFirmwareUpd.Name = "btnFirmwareUpd";
            this.btnFirmwareUpd.Size = new System.Drawing.Size(180, 25);
            this.btnFirmwareUpd.TabIndex = 1;
            this.btnFirmwareUpd.Text = "$Aggiornamento firmware";
            this.btnFirmwareUpd.Click += new System.EventHandler(this.btnFirmwareUpd_Click);
            // 
            // btnDownloadNat
            // 
            this.btnDownloadNat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDownloadNat.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDownloadNat.Icon = ((System.Drawing.Icon)(resources.GetObject("btnDownloadNat.Icon")));
            this.btnDownloadNat.Location = new System.Drawing.Point(416, 74);
            this.btnDownloadNat.Name = "btnDownloadNat";
            this.btnDownloadNat.Size = new System.Drawing.Size(180, 25);
            this.btnDownloadNat.TabIndex = 3;
            this.btnDownloadNat.Text = "$Download nazioni";
            this.btnDownloadNat.Click += new System.EventHandler(this.btnDownloadNat_Click);
            // 
            // btnDownloadSch
            // 
            this.btnDownloadSch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDownloadSch.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDownloadSch.Icon = ((System.Drawing.Icon)(resources.GetObject("btnDownloadSch.Icon")));
            this.btnDownloadSch.Location = new System.Drawing.Point(416, 105);
            this.btnDownloadSch.Name = "btnDownloadSch";
            this.btnDownloadSch.Size = new System.Drawing.Size(180, 25);
            this.btnDownloadSch.TabIndex = 4;
            this.btnDownloadSch.Text = "$Download schemi d'impianto";
            this.btnDownloadSch.Click += new System.EventHandler(this.btnDownloadSch_Click);
            // 
            // grbConfVal
            // 
            this.grbConfVal.Controls.Add(this.txtErrMsg);
            this.grbConfVal.Controls.Add(this.lblInvalidMsg);
            this.grbConfVal.Controls.Add(this.lblValidResMsg);
            this.grbConfVal.Location = new System.Drawing.Point(12, 12);
            this.grbConfVal.Name = "grbConfVal";
            this.grbConfVal.Size = new System.Drawing.Size(376, 184);
            this.grbConfVal.TabIndex = 0;
            this.grbConfVal.Text = "$Validazione configurazione";
            // 
            // txtErrMsg
            // 
            this.txtErrMsg.Location = new System.Drawing.Point(9, 62);
            this.txtErrMsg.Multiline = true;
            this.txtErrMsg.Name = "txtErrMsg";
            this.txtErrMsg.ReadOnly = true;
            this.txtErrMsg.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtErrMsg.Size = new System.Drawing.Size(361, 116);
            this.txtErrMsg.TabIndex = 0;
            this.txtErrMsg.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            // 
            // lblInvalidMsg
            // 
            this.lblInvalidMsg.AutoSize = true;
            this.lblInvalidMsg.Location = new System.Drawing.Point(6, 43);
            this.lblInvalidMsg.Name = "lblInvalidMsg";
            this.lblInvalidMsg.Size = new System.Drawing.Size(135, 13);
            this.lblInvalidMsg.TabIndex = 0;
            this.lblInvalidMsg.Text = "$Lista dei vincoli invalidanti";
            // 
            // lblValidResMsg
            // 
            this.lblValidResMsg.AutoSize = true;
            this.lblValidResMsg.Location = new System.Drawing.Point(6, 16);
            this.lblValidResMsg.Name = "lblValidResMsg";
            this.lblValidResMsg.Size = new System.Drawing.Size(137, 13);
            this.lblValidResMsg.TabIndex = 0;
            this.lblValidResMsg.Text = "$La configurazione è valida";
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Icon = ((System.Drawing.Icon)(resources.GetObject("btnClose.Icon")));
            this.btnClose.Location = new System.Drawing.Point(416, 171);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(180, 25);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "$Vai ai parametri logici";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FormConfCompleted
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(608, 207);
            this.ControlBox = false;
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.grbConfVal);
            this.Controls.Add(this.btnDownloadSch);
            this.Controls.Add(this.btnDownloadNat);
            this.Controls.Add(this.btnFirmwareUpd);
            this.Controls.Add(this.btnDownloadConf);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormConfCompleted";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "$Configurazione Completata";
            ((System.ComponentModel.ISupportInitialize)(this.grbConfVal)).EndInit();
            this.grbConfVal.ResumeLayout(false);
            this.grbConfVal.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private Janus.Windows.EditControls.UIButton btnDownloadConf;
        private Janus.Windows.EditControls.UIButton btnFirmwareUpd;
        private Janus.Windows.EditControls.UIButton btnDownloadNat;
        private Janus.Windows.EditControls.UIButton btnDownloadSch;
        private Janus.Windows.EditControls.UIGroupBox grbConfVal;
        private Janus.Windows.EditControls.UIButton btnClose;
        private System.Windows.Forms.Label lblInvalidMsg;
        private System.Windows.Forms.Label lblValidResMsg;
        private Janus.Windows.GridEX.EditControls.EditBox txtErrMsg;
    }
}
