namespace calravia.TiPABX.LogicalParameter.Gui.plugin
{
    partial class PluginAreaCodes
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        // Tab Layout Panel
        private System.Windows.Forms.TableLayoutPanel tableLPControllo;

        // OK Button
        private Janus.Windows.EditControls.UIButton uiButtonOK;

        // Cancel Button
        private Janus.Windows.EditControls.UIButton uiButtonCancel;
        private Janus.Windows.EditControls.UIGroupBox uiGroupBoxBlockedAreaCodes;
        private Janus.Windows.GridEX.GridEX gridBlockedAreaCodes;
        private Janus.Windows.EditControls.UIGroupBox uiGroupBoxNotBlockedAreaCodes;
        private Janus.Windows.GridEX.GridEX gridNotBlockedAreaCodes;

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PluginAreaCodes));
            this.tableLPControllo = new System.Windows.Forms.TableLayoutPanel();
            this.uiButtonOK = new Janus.Windows.EditControls.UIButton();
            this.uiButtonCancel = new Janus.Windows.EditControls.UIButton();
            this.uiGroupBoxBlockedAreaCodes = new Janus.Windows.EditControls.UIGroupBox();
            this.gridBlockedAreaCodes = new Janus.Windows.GridEX.GridEX();
            this.uiGroupBoxNotBlockedAreaCodes = new Janus.Windows.EditControls.UIGroupBox();
            this.gridNotBlockedAreaCodes = new Janus.Windows.GridEX.GridEX();
            this.tableLPControllo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBoxBlockedAreaCodes)).BeginInit();
            this.uiGroupBoxBlockedAreaCodes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridBlockedAreaCodes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBoxNotBlockedAreaCodes)).BeginInit();
            this.uiGroupBoxNotBlockedAreaCodes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridNotBlockedAreaCodes)).BeginInit();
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
            this.tableLPControllo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLPControllo.Controls.Add(this.uiButtonOK, 1, 0);
            this.tableLPControllo.Controls.Add(this.uiButtonCancel, 2, 0);
            this.tableLPControllo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLPControllo.Location = new System.Drawing.Point(0, 451);
            this.tableLPControllo.Name = "tableLPControllo";
            this.tableLPControllo.RowCount = 1;
            this.tableLPControllo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLPControllo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.tableLPControllo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.tableLPControllo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.tableLPControllo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.tableLPControllo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.tableLPControllo.Size = new System.Drawing.Size(338, 37);
            this.tableLPControllo.TabIndex = 5;
            // 
            // uiButtonOK
            // 
            this.uiButtonOK.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.uiButtonOK.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uiButtonOK.Icon = ((System.Drawing.Icon)(resources.GetObject("uiButtonOK.Icon")));
            this.uiButtonOK.Location = new System.Drawing.Point(169, 6);
            this.uiButtonOK.Name = "uiButtonOK";
            this.uiButtonOK.Size = new System.Drawing.Size(80, 24);
            this.uiButtonOK.TabIndex = 6;
            this.uiButtonOK.Text = "$OK";
            this.uiButtonOK.Click += new System.EventHandler(this.uiButtonOK_Click);
            // 
            // uiButtonCancel
            // 
            this.uiButtonCancel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.uiButtonCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uiButtonCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("uiButtonCancel.Icon")));
            this.uiButtonCancel.Location = new System.Drawing.Point(255, 6);
            this.uiButtonCancel.Name = "uiButtonCancel";
            this.uiButtonCancel.Size = new System.Drawing.Size(80, 24);
            this.uiButtonCancel.TabIndex = 7;
            this.uiButtonCancel.Text = "$Annula";
            this.uiButtonCancel.Click += new System.EventHandler(this.uiButtonCancel_Click);
            // 
            // uiGroupBoxBlockedAreaCodes
            // 
            this.uiGroupBoxBlockedAreaCodes.Controls.Add(this.gridBlockedAreaCodes);
            this.uiGroupBoxBlockedAreaCodes.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uiGroupBoxBlockedAreaCodes.Location = new System.Drawing.Point(12, 12);
            this.uiGroupBoxBlockedAreaCodes.Name = "uiGroupBoxBlockedAreaCodes";
            this.uiGroupBoxBlockedAreaCodes.Size = new System.Drawing.Size(313, 207);
            this.uiGroupBoxBlockedAreaCodes.TabIndex = 1;
            this.uiGroupBoxBlockedAreaCodes.Text = "$Prefissi da Bloccare";
            // 
            // gridBlockedAreaCodes
            // 
            this.gridBlockedAreaCodes.AlternatingRowFormatStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(236)))), ((int)(((byte)(252)))));
            this.gridBlockedAreaCodes.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridBlockedAreaCodes.GroupByBoxVisible = false;
            this.gridBlockedAreaCodes.Location = new System.Drawing.Point(6, 19);
            this.gridBlockedAreaCodes.Name = "gridBlockedAreaCodes";
            this.gridBlockedAreaCodes.Size = new System.Drawing.Size(300, 170);
            this.gridBlockedAreaCodes.TabIndex = 2;
            this.gridBlockedAreaCodes.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gridBlockedAreaCodes_KeyPress);
            // 
            // uiGroupBoxNotBlockedAreaCodes
            // 
            this.uiGroupBoxNotBlockedAreaCodes.Controls.Add(this.gridNotBlockedAreaCodes);
            this.uiGroupBoxNotBlockedAreaCodes.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uiGroupBoxNotBlockedAreaCodes.Location = new System.Drawing.Point(12, 225);
            this.uiGroupBoxNotBlockedAreaCodes.Name = "uiGroupBoxNotBlockedAreaCodes";
            this.uiGroupBoxNotBlockedAreaCodes.Size = new System.Drawing.Size(313, 209);
            this.uiGroupBoxNotBlockedAreaCodes.TabIndex = 3;
            this.uiGroupBoxNotBlockedAreaCodes.Text = "$Prefissi non Bloccati";
            // 
            // gridNotBlockedAreaCodes
            // 
            this.gridNotBlockedAreaCodes.AlternatingRowFormatStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(236)))), ((int)(((byte)(252)))));
            this.gridNotBlockedAreaCodes.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridNotBlockedAreaCodes.GroupByBoxVisible = false;
            this.gridNotBlockedAreaCodes.Location = new System.Drawing.Point(6, 19);
            this.gridNotBlockedAreaCodes.Name = "gridNotBlockedAreaCodes";
            this.gridNotBlockedAreaCodes.Size = new System.Drawing.Size(300, 170);
            this.gridNotBlockedAreaCodes.TabIndex = 4;
            this.gridNotBlockedAreaCodes.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gridNotBlockedAreaCodes_KeyPress);
            // 
            // PluginAreaCodes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(338, 488);
            this.ControlBox = false;
            this.Controls.Add(this.uiGroupBoxNotBlockedAreaCodes);
            this.Controls.Add(this.uiGroupBoxBlockedAreaCodes);
            this.Controls.Add(this.tableLPControllo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "PluginAreaCodes";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "$Prefissi";
            this.Load += new System.EventHandler(this.PluginAreaCodes_Load);
            this.tableLPControllo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBoxBlockedAreaCodes)).EndInit();
            this.uiGroupBoxBlockedAreaCodes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridBlockedAreaCodes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBoxNotBlockedAreaCodes)).EndInit();
            this.uiGroupBoxNotBlockedAreaCodes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridNotBlockedAreaCodes)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
