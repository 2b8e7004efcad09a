namespace calravia.TiPABX.LogicalParameter.Gui
{
    partial class FormLogicalParameters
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLogicalParameters));
            this.tableLPControllo = new System.Windows.Forms.TableLayoutPanel();
            this.uiButtonCancel = new Janus.Windows.EditControls.UIButton();
            this.uiButtonOK = new Janus.Windows.EditControls.UIButton();
            this.uiButtonPrev = new Janus.Windows.EditControls.UIButton();
            this.uiButtonNext = new Janus.Windows.EditControls.UIButton();
            this.pnlLogPar = new System.Windows.Forms.Panel();
            this.tableLPControllo.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLPControllo
            // 
            this.tableLPControllo.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tableLPControllo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tableLPControllo.BackgroundImage")));
            this.tableLPControllo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tableLPControllo.ColumnCount = 5;
            this.tableLPControllo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLPControllo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLPControllo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLPControllo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLPControllo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLPControllo.Controls.Add(this.uiButtonCancel, 4, 0);
            this.tableLPControllo.Controls.Add(this.uiButtonOK, 3, 0);
            this.tableLPControllo.Controls.Add(this.uiButtonPrev, 1, 0);
            this.tableLPControllo.Controls.Add(this.uiButtonNext, 2, 0);
            this.tableLPControllo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLPControllo.Location = new System.Drawing.Point(0, 523);
            this.tableLPControllo.Name = "tableLPControllo";
            this.tableLPControllo.RowCount = 1;
            this.tableLPControllo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLPControllo.Size = new System.Drawing.Size(986, 37);
            this.tableLPControllo.TabIndex = 6;
            // 
            // uiButtonCancel
            // 
            this.uiButtonCancel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.uiButtonCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uiButtonCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("uiButtonCancel.Icon")));
            this.uiButtonCancel.Location = new System.Drawing.Point(903, 6);
            this.uiButtonCancel.Name = "uiButtonCancel";
            this.uiButtonCancel.Size = new System.Drawing.Size(80, 24);
            this.uiButtonCancel.TabIndex = 7;
            this.uiButtonCancel.Text = "$Annula";
            this.uiButtonCancel.Click += new System.EventHandler(this.uiButtonCancel_Click);
            // 
            // uiButtonOK
            // 
            this.uiButtonOK.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.uiButtonOK.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uiButtonOK.Icon = ((System.Drawing.Icon)(resources.GetObject("uiButtonOK.Icon")));
            this.uiButtonOK.Location = new System.Drawing.Point(817, 6);
            this.uiButtonOK.Name = "uiButtonOK";
            this.uiButtonOK.Size = new System.Drawing.Size(80, 24);
            this.uiButtonOK.TabIndex = 6;
            this.uiButtonOK.Text = "$OK";
            this.uiButtonOK.Click += new System.EventHandler(this.uiButtonOK_Click);
            // 
            // uiButtonPrev
            // 
            this.uiButtonPrev.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.uiButtonPrev.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uiButtonPrev.Icon = ((System.Drawing.Icon)(resources.GetObject("uiButtonPrev.Icon")));
            this.uiButtonPrev.Location = new System.Drawing.Point(645, 6);
            this.uiButtonPrev.Name = "uiButtonPrev";
            this.uiButtonPrev.Size = new System.Drawing.Size(80, 24);
            this.uiButtonPrev.TabIndex = 8;
            this.uiButtonPrev.Tag = "standardForm/buttonsBack";
            this.uiButtonPrev.Text = "$Indietro";
            this.uiButtonPrev.Click += new System.EventHandler(this.uiButtonPrev_Click);
            // 
            // uiButtonNext
            // 
            this.uiButtonNext.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.uiButtonNext.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uiButtonNext.Icon = ((System.Drawing.Icon)(resources.GetObject("uiButtonNext.Icon")));
            this.uiButtonNext.Location = new System.Drawing.Point(731, 6);
            this.uiButtonNext.Name = "uiButtonNext";
            this.uiButtonNext.Size = new System.Drawing.Size(80, 24);
            this.uiButtonNext.TabIndex = 9;
            this.uiButtonNext.Tag = "standardForm/buttonsNext";
            this.uiButtonNext.Text = "$Avanti";
            this.uiButtonNext.Click += new System.EventHandler(this.uiButtonNext_Click);
            // 
            // pnlLogPar
            // 
            this.pnlLogPar.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlLogPar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLogPar.Location = new System.Drawing.Point(0, 0);
            this.pnlLogPar.Name = "pnlLogPar";
            this.pnlLogPar.Size = new System.Drawing.Size(986, 523);
            this.pnlLogPar.TabIndex = 7;
            // 
            // FormLogicalParameters
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Lavender;
            this.ClientSize = new System.Drawing.Size(986, 560);
            this.ControlBox = false;
            this.Controls.Add(this.pnlLogPar);
            this.Controls.Add(this.tableLPControllo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FormLogicalParameters";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "$Configurazione Parametri Logici";
            this.Load += new System.EventHandler(this.FormLogicalParameters_Load);
            this.tableLPControllo.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLPControllo;
        private Janus.Windows.EditControls.UIButton uiButtonOK;
        private Janus.Windows.EditControls.UIButton uiButtonCancel;
        private System.Windows.Forms.Panel pnlLogPar;
        private Janus.Windows.EditControls.UIButton uiButtonPrev;
        private Janus.Windows.EditControls.UIButton uiButtonNext;
    }
}
