namespace calravia.TiPABX.LogicalParameter.Service
{
    partial class LogicalParameterScenariComponent
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// UISynchronize disposes the tree, the grids and both panels.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.uiSync.DisposeInternal();
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogicalParameterScenariComponent));
            this.pnlTree = new System.Windows.Forms.Panel();
            this.splitter = new System.Windows.Forms.Splitter();
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // pnlTree
            // 
            this.pnlTree.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlTree.Location = new System.Drawing.Point(0, 0);
            this.pnlTree.Name = "pnlTree";
            this.pnlTree.Size = new System.Drawing.Size(300, 523);
            this.pnlTree.TabIndex = 0;
            // 
            // splitter
            // 
            this.splitter.Location = new System.Drawing.Point(300, 0);
            this.splitter.Name = "splitter";
            this.splitter.Size = new System.Drawing.Size(4, 523);
            this.splitter.TabIndex = 1;
            this.splitter.TabStop = false;
            // 
            // pnlGrid
            // 
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.Location = new System.Drawing.Point(304, 0);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Size = new System.Drawing.Size(682, 523);
            this.pnlGrid.TabIndex = 2;
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "TiPABX.png");
            this.imageList.Images.SetKeyName(1, "Setup.png");
            this.imageList.Images.SetKeyName(2, "ParametriGenerali.png");
            this.imageList.Images.SetKeyName(3, "Orologio.png");
            this.imageList.Images.SetKeyName(4, "ConnessioniDiRete.png");
            this.imageList.Images.SetKeyName(5, "Ethernet.png");
            this.imageList.Images.SetKeyName(6, "Sicurezza.png");
            this.imageList.Images.SetKeyName(7, "Autenticazione.png");
            this.imageList.Images.SetKeyName(8, "AbilitazioneIndirizziIP.png");
            this.imageList.Images.SetKeyName(9, "AccessoRemoto.png");
            this.imageList.Images.SetKeyName(10, "BlocchiOpen.png");
            this.imageList.Images.SetKeyName(11, "Dispositivo.png");
            this.imageList.Images.SetKeyName(12, "Scenario.png");
            this.imageList.Images.SetKeyName(13, "ListaDerivati.png");
            this.imageList.Images.SetKeyName(14, "Derivato.png");
            this.imageList.Images.SetKeyName(15, "ListaLinee.png");
            this.imageList.Images.SetKeyName(16, "LineaUrbana.png");
            this.imageList.Images.SetKeyName(17, "SchedScenari.png");
            this.imageList.Images.SetKeyName(18, "Rubrica.png");
            this.imageList.Images.SetKeyName(19, "ComandiTelefonici.png");
            this.imageList.Images.SetKeyName(20, "PostiInterni.png");
            this.imageList.Images.SetKeyName(21, "BlocchiTelefonici.png");
            this.imageList.Images.SetKeyName(22, "Prefissi.png");
            this.imageList.Images.SetKeyName(23, "Gestori.png");
            this.imageList.Images.SetKeyName(24, "LinguaENazioni.png");
            // 
            // LogicalParameterScenariComponent
            // 
            this.Controls.Add(this.pnlGrid);
            this.Controls.Add(this.splitter);
            this.Controls.Add(this.pnlTree);
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Name = "LogicalParameterScenariComponent";
            this.Size = new System.Drawing.Size(986, 523);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlTree;
        private System.Windows.Forms.Splitter splitter;
        private System.Windows.Forms.Panel pnlGrid;
        private System.Windows.Forms.ImageList imageList;
    }
}
