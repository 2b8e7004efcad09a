namespace calravia.TiPABX.LogicalParameter.Gui.plugin
{
    partial class PluginScenSchedProfile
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PluginScenSchedProfile));
            this.uiGroupBoxProfile = new Janus.Windows.EditControls.UIGroupBox();
            this.btnDelAll = new Janus.Windows.EditControls.UIButton();
            this.btnDelCurrent = new Janus.Windows.EditControls.UIButton();
            this.btnAddTime = new Janus.Windows.EditControls.UIButton();
            this.gridSchedulazione = new Janus.Windows.GridEX.GridEX();
            this.tableLPControllo = new System.Windows.Forms.TableLayoutPanel();
            this.uiButtonOK = new Janus.Windows.EditControls.UIButton();
            this.uiButtonCancel = new Janus.Windows.EditControls.UIButton();
            this.labelProfileName = new System.Windows.Forms.Label();
            this.txtProfileName = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBoxProfile)).BeginInit();
            this.uiGroupBoxProfile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSchedulazione)).BeginInit();
            this.tableLPControllo.SuspendLayout();
            this.SuspendLayout();
            // 
            // uiGroupBoxProfile
            // 
            this.uiGroupBoxProfile.Controls.Add(this.btnDelAll);
            this.uiGroupBoxProfile.Controls.Add(this.btnDelCurrent);
            this.uiGroupBoxProfile.Controls.Add(this.btnAddTime);
            this.uiGroupBoxProfile.Controls.Add(this.gridSchedulazione);
            this.uiGroupBoxProfile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uiGroupBoxProfile.Location = new System.Drawing.Point(12, 47);
            this.uiGroupBoxProfile.Name = "uiGroupBoxProfile";
            this.uiGroupBoxProfile.Size = new System.Drawing.Size(465, 357);
            this.uiGroupBoxProfile.TabIndex = 2;
            this.uiGroupBoxProfile.Text = "$Definizione Profilo";
            // 
            // btnDelAll
            // 
            this.btnDelAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDelAll.Image = ((System.Drawing.Image)(resources.GetObject("btnDelAll.Image")));
            this.btnDelAll.ImageHorizontalAlignment = Janus.Windows.EditControls.ImageHorizontalAlignment.Center;
            this.btnDelAll.Location = new System.Drawing.Point(328, 327);
            this.btnDelAll.Name = "btnDelAll";
            this.btnDelAll.Size = new System.Drawing.Size(131, 23);
            this.btnDelAll.TabIndex = 6;
            this.btnDelAll.Text = "$Cancella Tutti Orari";
            this.btnDelAll.Click += new System.EventHandler(this.btnDelAll_Click);
            // 
            // btnDelCurrent
            // 
            this.btnDelCurrent.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDelCurrent.Image = ((System.Drawing.Image)(resources.GetObject("btnDelCurrent.Image")));
            this.btnDelCurrent.ImageHorizontalAlignment = Janus.Windows.EditControls.ImageHorizontalAlignment.Center;
            this.btnDelCurrent.Location = new System.Drawing.Point(167, 327);
            this.btnDelCurrent.Name = "btnDelCurrent";
            this.btnDelCurrent.Size = new System.Drawing.Size(131, 23);
            this.btnDelCurrent.TabIndex = 5;
            this.btnDelCurrent.Text = "$Cancella Selezione";
            this.btnDelCurrent.Click += new System.EventHandler(this.btnDelCurrent_Click);
            // 
            // btnAddTime
            // 
            this.btnAddTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAddTime.Image = ((System.Drawing.Image)(resources.GetObject("btnAddTime.Image")));
            this.btnAddTime.ImageHorizontalAlignment = Janus.Windows.EditControls.ImageHorizontalAlignment.Center;
            this.btnAddTime.Location = new System.Drawing.Point(6, 327);
            this.btnAddTime.Name = "btnAddTime";
            this.btnAddTime.Size = new System.Drawing.Size(131, 23);
            this.btnAddTime.TabIndex = 4;
            this.btnAddTime.Text = "$Aggiungi Orario";
            this.btnAddTime.Click += new System.EventHandler(this.btnAddTime_Click);
            // 
            // gridSchedulazione
            // 
            this.gridSchedulazione.AlternatingRowFormatStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(236)))), ((int)(((byte)(252)))));
            this.gridSchedulazione.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridSchedulazione.GroupByBoxVisible = false;
            this.gridSchedulazione.Location = new System.Drawing.Point(6, 19);
            this.gridSchedulazione.Name = "gridSchedulazione";
            this.gridSchedulazione.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
            this.gridSchedulazione.Size = new System.Drawing.Size(453, 302);
            this.gridSchedulazione.TabIndex = 3;
            this.gridSchedulazione.UpdatingCell += new Janus.Windows.GridEX.UpdatingCellEventHandler(this.gridSchedulazione_UpdatingCell);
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
            this.tableLPControllo.Location = new System.Drawing.Point(0, 417);
            this.tableLPControllo.Name = "tableLPControllo";
            this.tableLPControllo.RowCount = 1;
            this.tableLPControllo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLPControllo.Size = new System.Drawing.Size(489, 37);
            this.tableLPControllo.TabIndex = 7;
            // 
            // uiButtonOK
            // 
            this.uiButtonOK.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.uiButtonOK.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uiButtonOK.Icon = ((System.Drawing.Icon)(resources.GetObject("uiButtonOK.Icon")));
            this.uiButtonOK.Location = new System.Drawing.Point(320, 6);
            this.uiButtonOK.Name = "uiButtonOK";
            this.uiButtonOK.Size = new System.Drawing.Size(80, 24);
            this.uiButtonOK.TabIndex = 8;
            this.uiButtonOK.Text = "$OK";
            this.uiButtonOK.Click += new System.EventHandler(this.uiButtonOK_Click);
            // 
            // uiButtonCancel
            // 
            this.uiButtonCancel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.uiButtonCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uiButtonCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("uiButtonCancel.Icon")));
            this.uiButtonCancel.Location = new System.Drawing.Point(406, 6);
            this.uiButtonCancel.Name = "uiButtonCancel";
            this.uiButtonCancel.Size = new System.Drawing.Size(80, 24);
            this.uiButtonCancel.TabIndex = 9;
            this.uiButtonCancel.Text = "$Annula";
            this.uiButtonCancel.Click += new System.EventHandler(this.uiButtonCancel_Click);
            // 
            // labelProfileName
            // 
            this.labelProfileName.AutoSize = true;
            this.labelProfileName.Location = new System.Drawing.Point(9, 16);
            this.labelProfileName.Name = "labelProfileName";
            this.labelProfileName.Size = new System.Drawing.Size(73, 13);
            this.labelProfileName.TabIndex = 0;
            this.labelProfileName.Text = "$Nome Profilo";
            // 
            // txtProfileName
            // 
            this.txtProfileName.Location = new System.Drawing.Point(88, 12);
            this.txtProfileName.Name = "txtProfileName";
            this.txtProfileName.Size = new System.Drawing.Size(204, 20);
            this.txtProfileName.TabIndex = 1;
            this.txtProfileName.TextChanged += new System.EventHandler(this.txtProfileName_TextChanged);
            // 
            // PluginScenSchedProfile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(489, 454);
            this.ControlBox = false;
            this.Controls.Add(this.txtProfileName);
            this.Controls.Add(this.labelProfileName);
            this.Controls.Add(this.uiGroupBoxProfile);
            this.Controls.Add(this.tableLPControllo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "PluginScenSchedProfile";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "$Programmazione Giornaliera";
            this.Load += new System.EventHandler(this.PluginScenSchedProfile_Load);
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBoxProfile)).EndInit();
            this.uiGroupBoxProfile.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridSchedulazione)).EndInit();
            this.tableLPControllo.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Janus.Windows.EditControls.UIGroupBox uiGroupBoxProfile;
        private Janus.Windows.EditControls.UIButton btnDelAll;
        private Janus.Windows.EditControls.UIButton btnDelCurrent;
        private Janus.Windows.EditControls.UIButton btnAddTime;
        private Janus.Windows.GridEX.GridEX gridSchedulazione;
        private System.Windows.Forms.TableLayoutPanel tableLPControllo;
        private Janus.Windows.EditControls.UIButton uiButtonOK;
        private Janus.Windows.EditControls.UIButton uiButtonCancel;
        private System.Windows.Forms.Label labelProfileName;
        private System.Windows.Forms.TextBox txtProfileName;
    }
}
