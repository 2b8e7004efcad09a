namespace calravia.TiPABX.LogicalParameter.Gui.plugin
{
    partial class PluginLineeUrbane
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListView listLU;
        private System.Windows.Forms.ColumnHeader columnLinea;
        private System.Windows.Forms.ColumnHeader columnModSel;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.ColumnHeader columnDescr;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TableLayoutPanel tableLPControllo;
        private Janus.Windows.EditControls.UIButton uiButtonCancel;
        private Janus.Windows.EditControls.UIButton uiButtonOK;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione Windows Form

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PluginLineeUrbane));
            this.listLU = new System.Windows.Forms.ListView();
            this.columnLinea = new System.Windows.Forms.ColumnHeader();
            this.columnDescr = new System.Windows.Forms.ColumnHeader();
            this.columnModSel = new System.Windows.Forms.ColumnHeader();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLPControllo = new System.Windows.Forms.TableLayoutPanel();
            this.uiButtonOK = new Janus.Windows.EditControls.UIButton();
            this.uiButtonCancel = new Janus.Windows.EditControls.UIButton();
            this.panel1.SuspendLayout();
            this.tableLPControllo.SuspendLayout();
            this.SuspendLayout();
            // 
            // listLU
            // 
            this.listLU.CheckBoxes = true;
            this.listLU.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnLinea,
            this.columnDescr,
            this.columnModSel});
            this.listLU.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listLU.LargeImageList = this.imageList;
            this.listLU.Location = new System.Drawing.Point(0, 0);
            this.listLU.Name = "listLU";
            this.listLU.Size = new System.Drawing.Size(404, 205);
            this.listLU.SmallImageList = this.imageList;
            this.listLU.TabIndex = 0;
            this.listLU.UseCompatibleStateImageBehavior = false;
            this.listLU.View = System.Windows.Forms.View.Details;
            // 
            // columnLinea
            // 
            this.columnLinea.Text = "$Linea";
            this.columnLinea.Width = 83;
            // 
            // columnDescr
            // 
            this.columnDescr.Text = "$Descr";
            this.columnDescr.Width = 181;
            // 
            // columnModSel
            // 
            this.columnModSel.Text = "$modSel";
            this.columnModSel.Width = 162;
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "node.png");
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.listLU);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(404, 205);
            this.panel1.TabIndex = 2;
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
            this.tableLPControllo.Controls.Add(this.uiButtonCancel, 2, 0);
            this.tableLPControllo.Controls.Add(this.uiButtonOK, 1, 0);
            this.tableLPControllo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLPControllo.Location = new System.Drawing.Point(0, 168);
            this.tableLPControllo.Name = "tableLPControllo";
            this.tableLPControllo.RowCount = 1;
            this.tableLPControllo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLPControllo.Size = new System.Drawing.Size(404, 37);
            this.tableLPControllo.TabIndex = 1;
            // 
            // uiButtonOK
            // 
            this.uiButtonOK.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.uiButtonOK.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uiButtonOK.Icon = ((System.Drawing.Icon)(resources.GetObject("uiButtonOK.Icon")));
            this.uiButtonOK.Location = new System.Drawing.Point(235, 6);
            this.uiButtonOK.Name = "uiButtonOK";
            this.uiButtonOK.Size = new System.Drawing.Size(80, 24);
            this.uiButtonOK.TabIndex = 4;
            this.uiButtonOK.Text = "$OK";
            this.uiButtonOK.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // uiButtonCancel
            // 
            this.uiButtonCancel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.uiButtonCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uiButtonCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("uiButtonCancel.Icon")));
            this.uiButtonCancel.Location = new System.Drawing.Point(321, 6);
            this.uiButtonCancel.Name = "uiButtonCancel";
            this.uiButtonCancel.Size = new System.Drawing.Size(80, 24);
            this.uiButtonCancel.TabIndex = 3;
            this.uiButtonCancel.Text = "$Annula";
            this.uiButtonCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // PluginLineeUrbane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(404, 205);
            this.ControlBox = false;
            this.Controls.Add(this.tableLPControllo);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "PluginLineeUrbane";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "$Selezione Linee Urbane";
            this.panel1.ResumeLayout(false);
            this.tableLPControllo.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
