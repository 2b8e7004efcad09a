namespace calravia.TiPABX.LogicalParameter.Gui.plugin
{
    partial class PluginScenarioScheduling
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PluginScenarioScheduling));
            this.tableLPControllo = new System.Windows.Forms.TableLayoutPanel();
            this.uiButtonOK = new Janus.Windows.EditControls.UIButton();
            this.uiButtonCancel = new Janus.Windows.EditControls.UIButton();
            this.uiGroupBoxWeekLySched = new Janus.Windows.EditControls.UIGroupBox();
            this.btnUpdProfile = new Janus.Windows.EditControls.UIButton();
            this.btnDelAll = new Janus.Windows.EditControls.UIButton();
            this.btnDelCurrent = new Janus.Windows.EditControls.UIButton();
            this.btnAddProfile = new Janus.Windows.EditControls.UIButton();
            this.gridSchedulazione = new Janus.Windows.GridEX.GridEX();
            this.tableLPControllo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBoxWeekLySched)).BeginInit();
            this.uiGroupBoxWeekLySched.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSchedulazione)).BeginInit();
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
            this.tableLPControllo.Location = new System.Drawing.Point(0, 381);
            this.tableLPControllo.Name = "tableLPControllo";
            this.tableLPControllo.RowCount = 1;
            this.tableLPControllo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLPControllo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.tableLPControllo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.tableLPControllo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.tableLPControllo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.tableLPControllo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.tableLPControllo.Size = new System.Drawing.Size(604, 37);
            this.tableLPControllo.TabIndex = 6;
            // 
            // uiButtonOK
            // 
            this.uiButtonOK.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.uiButtonOK.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uiButtonOK.Icon = ((System.Drawing.Icon)(resources.GetObject("uiButtonOK.Icon")));
            this.uiButtonOK.Location = new System.Drawing.Point(435, 6);
            this.uiButtonOK.Name = "uiButtonOK";
            this.uiButtonOK.Size = new System.Drawing.Size(80, 24);
            this.uiButtonOK.TabIndex = 7;
            this.uiButtonOK.Text = "$OK";
            this.uiButtonOK.Click += new System.EventHandler(this.uiButtonOK_Click);
            // 
            // uiButtonCancel
            // 
            this.uiButtonCancel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.uiButtonCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uiButtonCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("uiButtonCancel.Icon")));
            this.uiButtonCancel.Location = new System.Drawing.Point(521, 6);
            this.uiButtonCancel.Name = "uiButtonCancel";
            this.uiButtonCancel.Size = new System.Drawing.Size(80, 24);
            this.uiButtonCancel.TabIndex = 8;
            this.uiButtonCancel.Text = "$Annula";
            this.uiButtonCancel.Click += new System.EventHandler(this.uiButtonCancel_Click);
            // 
            // uiGroupBoxWeekLySched
            // 
            this.uiGroupBoxWeekLySched.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.uiGroupBoxWeekLySched.Controls.Add(this.btnUpdProfile);
            this.uiGroupBoxWeekLySched.Controls.Add(this.btnDelAll);
            this.uiGroupBoxWeekLySched.Controls.Add(this.btnDelCurrent);
            this.uiGroupBoxWeekLySched.Controls.Add(this.btnAddProfile);
            this.uiGroupBoxWeekLySched.Controls.Add(this.gridSchedulazione);
            this.uiGroupBoxWeekLySched.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uiGroupBoxWeekLySched.Location = new System.Drawing.Point(12, 12);
            this.uiGroupBoxWeekLySched.Name = "uiGroupBoxWeekLySched";
            this.uiGroupBoxWeekLySched.Size = new System.Drawing.Size(579, 357);
            this.uiGroupBoxWeekLySched.TabIndex = 0;
            this.uiGroupBoxWeekLySched.Text = "$Schedulazione Settimanale";
            // 
            // btnUpdProfile
            // 
            this.btnUpdProfile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUpdProfile.Image = ((System.Drawing.Image)(resources.GetObject("btnUpdProfile.Image")));
            this.btnUpdProfile.ImageHorizontalAlignment = Janus.Windows.EditControls.ImageHorizontalAlignment.Center;
            this.btnUpdProfile.Location = new System.Drawing.Point(151, 327);
            this.btnUpdProfile.Name = "btnUpdProfile";
            this.btnUpdProfile.Size = new System.Drawing.Size(131, 23);
            this.btnUpdProfile.TabIndex = 3;
            this.btnUpdProfile.Text = "$Modifica Profilo";
            this.btnUpdProfile.Click += new System.EventHandler(this.btnUpdProfile_Click);
            // 
            // btnDelAll
            // 
            this.btnDelAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDelAll.Image = ((System.Drawing.Image)(resources.GetObject("btnDelAll.Image")));
            this.btnDelAll.ImageHorizontalAlignment = Janus.Windows.EditControls.ImageHorizontalAlignment.Center;
            this.btnDelAll.Location = new System.Drawing.Point(441, 327);
            this.btnDelAll.Name = "btnDelAll";
            this.btnDelAll.Size = new System.Drawing.Size(131, 23);
            this.btnDelAll.TabIndex = 5;
            this.btnDelAll.Text = "$Cancella Tutti Profili";
            this.btnDelAll.Click += new System.EventHandler(this.btnDelAll_Click);
            // 
            // btnDelCurrent
            // 
            this.btnDelCurrent.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDelCurrent.Image = ((System.Drawing.Image)(resources.GetObject("btnDelCurrent.Image")));
            this.btnDelCurrent.ImageHorizontalAlignment = Janus.Windows.EditControls.ImageHorizontalAlignment.Center;
            this.btnDelCurrent.Location = new System.Drawing.Point(296, 327);
            this.btnDelCurrent.Name = "btnDelCurrent";
            this.btnDelCurrent.Size = new System.Drawing.Size(131, 23);
            this.btnDelCurrent.TabIndex = 4;
            this.btnDelCurrent.Text = "$Cancella Selezione";
            this.btnDelCurrent.Click += new System.EventHandler(this.btnDelCurrent_Click);
            // 
            // btnAddProfile
            // 
            this.btnAddProfile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAddProfile.Image = ((System.Drawing.Image)(resources.GetObject("btnAddProfile.Image")));
            this.btnAddProfile.ImageHorizontalAlignment = Janus.Windows.EditControls.ImageHorizontalAlignment.Center;
            this.btnAddProfile.Location = new System.Drawing.Point(6, 327);
            this.btnAddProfile.Name = "btnAddProfile";
            this.btnAddProfile.Size = new System.Drawing.Size(131, 23);
            this.btnAddProfile.TabIndex = 2;
            this.btnAddProfile.Text = "$Aggiungi Profilo";
            this.btnAddProfile.Click += new System.EventHandler(this.btnAddProfile_Click);
            // 
            // gridSchedulazione
            // 
            this.gridSchedulazione.AlternatingRowFormatStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(236)))), ((int)(((byte)(252)))));
            this.gridSchedulazione.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridSchedulazione.GroupByBoxVisible = false;
            this.gridSchedulazione.Location = new System.Drawing.Point(6, 19);
            this.gridSchedulazione.Name = "gridSchedulazione";
            this.gridSchedulazione.Size = new System.Drawing.Size(567, 302);
            this.gridSchedulazione.TabIndex = 1;
            this.gridSchedulazione.CellValueChanged += new Janus.Windows.GridEX.ColumnActionEventHandler(this.gridSchedulazione_CellValueChanged);
            // 
            // PluginScenarioScheduling
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(604, 418);
            this.ControlBox = false;
            this.Controls.Add(this.uiGroupBoxWeekLySched);
            this.Controls.Add(this.tableLPControllo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "PluginScenarioScheduling";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "$Schedulazione Scenari";
            this.Load += new System.EventHandler(this.PluginScenarioScheduling_Load);
            this.tableLPControllo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBoxWeekLySched)).EndInit();
            this.uiGroupBoxWeekLySched.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridSchedulazione)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLPControllo;
        private Janus.Windows.EditControls.UIButton uiButtonOK;
        private Janus.Windows.EditControls.UIButton uiButtonCancel;
        private Janus.Windows.EditControls.UIGroupBox uiGroupBoxWeekLySched;
        private Janus.Windows.GridEX.GridEX gridSchedulazione;
        private Janus.Windows.EditControls.UIButton btnAddProfile;
        private Janus.Windows.EditControls.UIButton btnDelCurrent;
        private Janus.Windows.EditControls.UIButton btnDelAll;
        private Janus.Windows.EditControls.UIButton btnUpdProfile;

    }
}
