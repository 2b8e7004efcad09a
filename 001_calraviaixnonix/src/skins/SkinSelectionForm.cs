/*
 * Reads the skin definitions from the GUI XML and lets the user pick one in a dialog that shows a
 * preview taken from each skin's archive; the whole chosen archive is then extracted into the skin
 * folder. The constructor loads the skins and picks the one to preselect, then Start either
 * extracts it at once (hidden mode) or shows the dialog. In the dialog, Load fills the combo, the
 * combo's selection handler loads the preview, and the confirm button extracts the skin and closes
 * the form. UnzipSkin raises UnzipStarted and UnzipEnded around the extraction and shows its own
 * error messages.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using calravia.ixnonix.Entity2;
using calravia.ixnonix.Entity2.Project;
using calravia.ixnonix.PropertyGrids;
using calravia.ixnonix.Utility;
using CalraVia.Core;
using CalraVia.Core.Exceptions;
using System.IO;
using CalraVia.Core.Utils;

namespace calravia.ixnonix.skins
{
    /// <summary>
    /// form di selezione della skin
    /// </summary>
    public class SkinSelectionForm : Form
    {
        /// <summary>
        /// Filled once by EnumerateSkins in XML order; PopulateComboBox adds items in the same
        /// order, so a combo index is also an index into this list.
        /// </summary>
        List<Skin> _availableSkins = new List<Skin>();
        /// <summary>
        /// Preview entry name used when a skin node has no preview child.
        /// </summary>
        private const string defaultSkinPreviewFileName = "preview.png";
        /// <summary>
        /// UnzipStarted fires only once the archive is found, while UnzipEnded fires from a finally
        /// block, so it also fires when the archive is missing or extraction fails.
        /// </summary>
        public event UnzipInProgressEventHandler UnzipStarted;
        public event UnzipInProgressEventHandler UnzipEnded;
        /// <summary>
        /// Temp path of the preview extracted for the current combo choice; the confirm handler
        /// releases it before the full extraction.
        /// </summary>
        private string skinPreviewFileFullPath;

        private IWin32Window _parentWindow;
        /// <summary>
        /// Position in _availableSkins of the skin to preselect in the combo; stays 0 when no id
        /// matches.
        /// </summary>
        private int _selectedSkinIndex = 0;
        /// <summary>
        /// Set from the constructor argument, and forced to false when at most one skin exists.
        /// </summary>
        private bool _visible = true;
        private Skin _selectedSkin;
        private Image _skinPreviewImage = null;

        private IContainer components = null;
        private ComboBox comboBoxAvailableSkins;
        private Label labelComboTitle;
        private PictureBox pictureBoxSkinPreview;
        private Label labelSkinName;
        private TextBox textBoxSkinDescription;
        private Splitter splitter1;
        private TableLayoutPanel tableLayoutPanelCtrl;
        private Janus.Windows.EditControls.UIButton uiButtonConfirm;
        private Janus.Windows.EditControls.UIGroupBox groupBox1;
        private Label labelSkinProgress;
        private Janus.Windows.Ribbon.OfficeFormAdorner officeFormAdorner1;
        
        public Skin SelectedSkin
        {
            get { return _selectedSkin; }
        }

        #region CONSTRUCTOR

        /// <summary>
        /// costruttore
        /// </summary>
        /// <param name="selectedSkinID">l'indice della skin attualmente selezionata</param>
        /// <param name="visible">indica se la form deve apparire</param>
        /// <param name="parentWindow">interfaccia della finestra al di sopra della quale la form si deve posizionare</param>
        public SkinSelectionForm(int selectedSkinID,bool visible, IWin32Window parentWindow)
        {   
            _parentWindow = parentWindow;
            _visible = visible;
           
            // Skins must be loaded before the count check and the id lookup below.
            EnumerateSkins();
            
            // se c'è solo una skin visibilita' della form a falso
            if (_availableSkins.Count <= 1)
            {
                _visible = false;
            }
            // When hidden, InitializeComponent never runs, so every control field stays null and
            // only the unzip path in Start may be used.
            if (_visible)
            {
                InitializeComponent();
                InitCaptions();
                GenericUtility.ThemeParser.ApplyTheme(this);
            }

            // With zero or one skin the else branch runs and reads index 0, so the XML must define
            // at least one skin node.
            if (_availableSkins.Count > 1)
            {
                int i = 0;
                // An id of -1, or one that matches no skin, selects the first skin and leaves the
                // index at 0. The combo's selection handler then picks the first skin when the
                // form loads.
                if (selectedSkinID != -1)
                {
                    foreach (Skin s in _availableSkins)
                    {
                        // Ids are compared as text, so an id of 3 matches the attribute "3" but
                        // not "03".
                        if (s.Id == selectedSkinID.ToString())
                        {
                            _selectedSkin = s;
                            _selectedSkinIndex = i;
                            break;
                        }
                        i++;
                    }
                }
                if (_selectedSkin == null)
                {
                    _selectedSkin = _availableSkins[0];
                }
            }
            else
            {
                // caso particolare, c'e una sola skin disponibile
                _selectedSkin = _availableSkins[0];
                _selectedSkinIndex = 0;
            }
        }

        #endregion

        #region PUBLIC METHODS

        /// <summary>
        /// fa partire l'elaborazione
        /// </summary>
        public void Start()
        {
            // Hidden mode extracts the preselected skin straight away without showing anything.
            if (!_visible)
            {
                UnzipSkin();
            }
            else
            {
                // Modal; returns once the confirm handler closes the form.
                this.ShowDialog(_parentWindow);
            }
        }

        #endregion

        #region PRIVATE METHODS

        /// <summary>
        /// inizializza le captions della form
        /// </summary>
        private void InitCaptions()
        {
            // Replaces the "$" placeholder texts set in InitializeComponent with strings from
            // GetString.
            this.Text = GenericUtility.GetString("skin.title");
            this.labelComboTitle.Text = GenericUtility.GetString("skin.labelCombo");
            this.groupBox1.Text = GenericUtility.GetString("skin.preview");
            this.labelSkinName.Text = GenericUtility.GetString("skin.skinName");
            this.uiButtonConfirm.Text = GenericUtility.GetString("skin.ok");
            this.labelSkinProgress.Text = GenericUtility.GetString("skin.loading");
        }

        /// <summary>
        /// caricamento della form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SkinSelectionForm_Load(object sender, EventArgs e)
        {
            if (_visible)
            {
                // Setting SelectedIndex inside PopulateComboBox raises SelectedIndexChanged, which
                // loads the first preview.
                this.PopulateComboBox();
                this.Refresh();
            }
        }

        /// <summary>
        /// popola la comboBox delle skin
        /// </summary>
        private void PopulateComboBox()
        {
            this.comboBoxAvailableSkins.Items.Clear();
            foreach (Skin s in _availableSkins)
            {
                this.comboBoxAvailableSkins.Items.Add(s);
            }
            // After Clear the index is -1, so this assignment always changes it and fires the
            // selection handler.
            this.comboBoxAvailableSkins.SelectedIndex = _selectedSkinIndex;
        }

        /// <summary>
        /// carica in memoria la lista delle skin disponibili
        /// </summary>
        private void EnumerateSkins()
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.PreserveWhitespace = false;
            using (XmlTextReader xr = new XmlTextReader(IXNONIXHelper.guiXmlPath))
            {
                // A null resolver keeps the reader from fetching external DTDs or entities
                // referenced by the file.
                xr.XmlResolver = null;
                xmlDoc.Load(xr);
            }

            #region SKIN

            XmlNodeList xnlSkinList = xmlDoc.SelectNodes("/gui/skins/skin");
            foreach (XmlNode xnSkin in xnlSkinList)
            {
                Skin sk = new Skin();
                // The description node holds a key that is looked up through GetString, as the
                // captions are.
                sk.Description = GenericUtility.GetString(xnSkin.SelectSingleNode("description").InnerText);
                sk.Id = xnSkin.Attributes["id"].InnerText;
                sk.Name = xnSkin.SelectSingleNode("name").InnerText;
                sk.Preview = (xnSkin.SelectSingleNode("preview") != null ? xnSkin.SelectSingleNode("preview").InnerText : defaultSkinPreviewFileName);
                sk.Ver = xnSkin.SelectSingleNode("ver").InnerText;

                sk.Font = xnSkin.SelectSingleNode("font").InnerText;
                // Colors are stored without the hash, so FF8800 becomes "#FF8800"; the text color
                // has no Transparent case.
                sk.TextColor = "#" + xnSkin.SelectSingleNode("txtcolor").InnerText;
                sk.FontSize = xnSkin.SelectSingleNode("fontsize").InnerText;

                string bkgColor = xnSkin.SelectSingleNode("bkgcolor").InnerText;
                // The literal "Transparent" is kept as a color name with no hash prefix; the match
                // is case sensitive.
                if (!bkgColor.Equals("Transparent"))
                {
                    sk.BackColor = "#" + bkgColor;
                }
                else
                {
                    sk.BackColor = bkgColor;
                }

                // Each item starts from the four skin-level values and replaces only those it has
                // a child node for; for example, skin font Tahoma and an item holding only
                // txtcolor 000000 give the item font Tahoma and color "#000000".
                foreach (XmlNode xnItem in xnSkin.SelectNodes("item"))
                {
                    ItemSkin itemSk = new ItemSkin();
                    itemSk.Cid = xnItem.Attributes["cid"].InnerText;

                    itemSk.Font = sk.Font;
                    if (xnItem.SelectSingleNode("font") != null)
                    {
                        itemSk.Font = xnItem.SelectSingleNode("font").InnerText;
                    }

                    itemSk.TextColor = sk.TextColor;
                    if (xnItem.SelectSingleNode("txtcolor") != null)
                    {
                        itemSk.TextColor = "#" + xnItem.SelectSingleNode("txtcolor").InnerText;
                    }

                    itemSk.FontSize = sk.FontSize;
                    if (xnItem.SelectSingleNode("fontsize") != null)
                    {
                        itemSk.FontSize = xnItem.SelectSingleNode("fontsize").InnerText;
                    }
                    itemSk.BackColor = sk.BackColor;
                    XmlNode xnItemBackColor = xnItem.SelectSingleNode("bkgcolor");
                    if (xnItemBackColor != null)
                    {
                        // Reuses bkgColor; the skin-level value was already copied into
                        // sk.BackColor, so overwriting it here is harmless.
                        bkgColor = xnItemBackColor.InnerText;
                        if (!bkgColor.Equals("Transparent"))
                        {
                            itemSk.BackColor = "#" + bkgColor;
                        }
                        else
                        {
                            itemSk.BackColor = bkgColor;
                        }
                    }

                    sk.PutItem(itemSk);
                }
                _availableSkins.Add(sk);
            }

            #endregion
        }


        #region CONTROL EVENT HANDLERS

        /// <summary>
        /// cambia la selezione dalla combobox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxAvailableSkins_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                ComboBox cb = (ComboBox)sender;
                
                // Valid only because the combo and the list hold the skins in the same order.
                _selectedSkin = _availableSkins[cb.SelectedIndex];

                skinPreviewFileFullPath = Path.Combine(GenericUtility.TmpFolder, _selectedSkin.Preview);
                // Releases the preview loaded from this temp path before the archive writes the
                // file there again.
                GenericUtility.DisposeImage(skinPreviewFileFullPath);

                // skinFileName is a format string whose {0} takes the skin name; the archive is
                // looked for next to the executable.
                string path = Path.Combine(Application.StartupPath, string.Format(IXNONIXHelper.skinFileName, _selectedSkin.Name));
                BTUtil.UnzipSingleFile(path, IXNONIXHelper.defaultPwd, GenericUtility.TmpFolder, _selectedSkin.Preview, true);

                _skinPreviewImage = GenericUtility.LoadImage(skinPreviewFileFullPath);
                                
                pictureBoxSkinPreview.Image = _skinPreviewImage;
                textBoxSkinDescription.Text = _selectedSkin.Description;
                this.labelSkinName.Text = _selectedSkin.Name;
            }
            finally 
            { 
                // The cursor is restored even when extraction or image loading throws; the
                // exception itself still leaves the handler.
                this.Cursor = Cursors.Default; 
            }
        }

        /// <summary>
        /// gestore dell'evento di chiusura della form tramite pulsante
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void uiButtonConfirm_Click(object sender, EventArgs e)
        {
            // Releases the preview file before the full extraction runs.
            GenericUtility.DisposeImage(skinPreviewFileFullPath);
            try
            {
                this.labelSkinProgress.Visible = true;
                this.Cursor = Cursors.WaitCursor;
                // UnzipSkin catches and reports its own errors, so the form closes after a failed
                // extraction as well.
                UnzipSkin();
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
            this.Close();
        }

        private void UnzipSkin()
        {
            try
            {
                string skinFileFullName = Path.Combine(Application.StartupPath, string.Format(IXNONIXHelper.skinFileName, _selectedSkin.Name));
                if (!File.Exists(skinFileFullName))
                {
                    // Thrown inside the try, so it ends in the coded error message below;
                    // UnzipStarted has not fired yet, while UnzipEnded still will.
                    throw new BTException((int)ErrorCodes.SkinFileMissing);
                }
                if (UnzipStarted != null)
                {
                    UnzipStarted();
                }
                BTUtil.UnzipAll(skinFileFullName, IXNONIXHelper.defaultPwd, GenericUtility.SkinFolder,false,true);
            }
            catch (Exception e)
            {
                // A BTException is shown with its coded message; any other exception gets the
                // generic skin-initialization text.
                if (e is BTException)
                {
                    MessageBox.Show(ErrorCodesManager.GetErrorMessage(e as BTException, GenericUtility.RM), GenericUtility.GetString("error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show(GenericUtility.GetString("err.unableToInitSkin"), GenericUtility.GetString("error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return;
            }
            finally
            {
                if (UnzipEnded != null)
                {
                    UnzipEnded();
                }
            }
        }

        /// <summary>
        /// gestore dell'evento di chiusura della form tramite X
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SkinSelectionForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        #endregion

        #region NOT IN USE


        private void btnExit_Click(object sender, EventArgs e)
        {
        }

        #region KEY PRESS
        /// <summary>
        /// KeyPreview is set in InitializeComponent, so the form receives Enter before the focused
        /// control does.
        /// </summary>
        private void SkinSelectionForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r' && this.uiButtonConfirm.Enabled)
            {
                // Passes null sender and args, which the confirm handler never reads.
                uiButtonConfirm_Click(null, null);
                
            }
        }
        #endregion


        #endregion



        #endregion

        #region DESIGNER

        /// <summary>
        /// components holds the form adorner, which is disposed here together with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs only in visible mode; besides building the layout it wires Load, KeyPress,
        /// FormClosing, the combo's SelectedIndexChanged and the confirm button's Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SkinSelectionForm));
            this.comboBoxAvailableSkins = new System.Windows.Forms.ComboBox();
            this.labelComboTitle = new System.Windows.Forms.Label();
            this.pictureBoxSkinPreview = new System.Windows.Forms.PictureBox();
            this.labelSkinName = new System.Windows.Forms.Label();
            this.textBoxSkinDescription = new System.Windows.Forms.TextBox();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.tableLayoutPanelCtrl = new System.Windows.Forms.TableLayoutPanel();
            this.uiButtonConfirm = new Janus.Windows.EditControls.UIButton();
            this.groupBox1 = new Janus.Windows.EditControls.UIGroupBox();
            this.labelSkinProgress = new System.Windows.Forms.Label();
            this.officeFormAdorner1 = new Janus.Windows.Ribbon.OfficeFormAdorner(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSkinPreview)).BeginInit();
            this.tableLayoutPanelCtrl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.officeFormAdorner1)).BeginInit();
            this.SuspendLayout();
            // 
            // comboBoxAvailableSkins
            // 
            this.comboBoxAvailableSkins.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAvailableSkins.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxAvailableSkins.FormattingEnabled = true;
            this.comboBoxAvailableSkins.Location = new System.Drawing.Point(15, 30);
            this.comboBoxAvailableSkins.Name = "comboBoxAvailableSkins";
            this.comboBoxAvailableSkins.Size = new System.Drawing.Size(352, 21);
            this.comboBoxAvailableSkins.TabIndex = 9;
            this.comboBoxAvailableSkins.SelectedIndexChanged += new System.EventHandler(this.comboBoxAvailableSkins_SelectedIndexChanged);
            // 
            // labelComboTitle
            // 
            this.labelComboTitle.AutoSize = true;
            this.labelComboTitle.BackColor = System.Drawing.Color.Transparent;
            this.labelComboTitle.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelComboTitle.ForeColor = System.Drawing.SystemColors.Highlight;
            this.labelComboTitle.Location = new System.Drawing.Point(12, 14);
            this.labelComboTitle.Name = "labelComboTitle";
            this.labelComboTitle.Size = new System.Drawing.Size(94, 14);
            this.labelComboTitle.TabIndex = 10;
            this.labelComboTitle.Text = "$Skin disponibili:";
            this.labelComboTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBoxSkinPreview
            // 
            this.pictureBoxSkinPreview.Location = new System.Drawing.Point(6, 21);
            this.pictureBoxSkinPreview.Name = "pictureBoxSkinPreview";
            this.pictureBoxSkinPreview.Size = new System.Drawing.Size(320, 240);
            this.pictureBoxSkinPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxSkinPreview.TabIndex = 0;
            this.pictureBoxSkinPreview.TabStop = false;
            // 
            // labelSkinName
            // 
            this.labelSkinName.AutoSize = true;
            this.labelSkinName.BackColor = System.Drawing.Color.Transparent;
            this.labelSkinName.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelSkinName.ForeColor = System.Drawing.SystemColors.Highlight;
            this.labelSkinName.Location = new System.Drawing.Point(381, 68);
            this.labelSkinName.Name = "labelSkinName";
            this.labelSkinName.Size = new System.Drawing.Size(70, 14);
            this.labelSkinName.TabIndex = 12;
            this.labelSkinName.Text = "$Nome skin";
            // 
            // textBoxSkinDescription
            // 
            this.textBoxSkinDescription.BackColor = System.Drawing.Color.WhiteSmoke;
            this.textBoxSkinDescription.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxSkinDescription.Location = new System.Drawing.Point(384, 87);
            this.textBoxSkinDescription.Multiline = true;
            this.textBoxSkinDescription.Name = "textBoxSkinDescription";
            this.textBoxSkinDescription.ReadOnly = true;
            this.textBoxSkinDescription.Size = new System.Drawing.Size(174, 240);
            this.textBoxSkinDescription.TabIndex = 14;
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.Color.FromArgb(255, 102, 34);
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter1.Enabled = false;
            this.splitter1.Location = new System.Drawing.Point(0, 402);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(572, 3);
            this.splitter1.TabIndex = 17;
            this.splitter1.TabStop = false;
            this.splitter1.Tag = "standardForm/splitter";
            // 
            // tableLayoutPanelCtrl
            // 
            this.tableLayoutPanelCtrl.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tableLayoutPanelCtrl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tableLayoutPanelCtrl.BackgroundImage")));
            this.tableLayoutPanelCtrl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tableLayoutPanelCtrl.ColumnCount = 3;
            this.tableLayoutPanelCtrl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelCtrl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelCtrl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelCtrl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelCtrl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelCtrl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelCtrl.Controls.Add(this.uiButtonConfirm, 1, 0);
            this.tableLayoutPanelCtrl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanelCtrl.Location = new System.Drawing.Point(0, 405);
            this.tableLayoutPanelCtrl.Name = "tableLayoutPanelCtrl";
            this.tableLayoutPanelCtrl.RowCount = 1;
            this.tableLayoutPanelCtrl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelCtrl.Size = new System.Drawing.Size(572, 50);
            this.tableLayoutPanelCtrl.TabIndex = 16;
            this.tableLayoutPanelCtrl.Tag = "plugInForm/tableLayoutPanel";
            // 
            // uiButtonConfirm
            // 
            this.uiButtonConfirm.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.uiButtonConfirm.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uiButtonConfirm.Icon = ((System.Drawing.Icon)(resources.GetObject("uiButtonConfirm.Icon")));
            this.uiButtonConfirm.Location = new System.Drawing.Point(469, 12);
            this.uiButtonConfirm.Name = "uiButtonConfirm";
            this.uiButtonConfirm.Size = new System.Drawing.Size(100, 25);
            this.uiButtonConfirm.TabIndex = 1;
            this.uiButtonConfirm.Text = "$Fine";
            this.uiButtonConfirm.Click += new System.EventHandler(this.uiButtonConfirm_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.labelSkinProgress);
            this.groupBox1.Controls.Add(this.pictureBoxSkinPreview);
            this.groupBox1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.ForeColor = System.Drawing.SystemColors.Highlight;
            this.groupBox1.Location = new System.Drawing.Point(15, 80);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(343, 306);
            this.groupBox1.TabIndex = 18;
            this.groupBox1.Text = "$Anteprima skin";
            this.groupBox1.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
            // 
            // labelSkinProgress
            // 
            this.labelSkinProgress.AutoSize = true;
            this.labelSkinProgress.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSkinProgress.Location = new System.Drawing.Point(6, 276);
            this.labelSkinProgress.Name = "labelSkinProgress";
            this.labelSkinProgress.Size = new System.Drawing.Size(151, 13);
            this.labelSkinProgress.TabIndex = 2;
            this.labelSkinProgress.Text = "$Aperura skin in corso . . .";
            this.labelSkinProgress.Visible = false;
            // 
            // officeFormAdorner1
            // 
            this.officeFormAdorner1.Form = this;
            this.officeFormAdorner1.Office2007CustomColor = System.Drawing.Color.Empty;
            // 
            // SkinSelectionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(572, 455);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.tableLayoutPanelCtrl);
            this.Controls.Add(this.textBoxSkinDescription);
            this.Controls.Add(this.labelSkinName);
            this.Controls.Add(this.labelComboTitle);
            this.Controls.Add(this.comboBoxAvailableSkins);
            this.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SkinSelectionForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "plugInForm/main";
            this.Text = "$Titolo form selezione skin";
            this.Load += new System.EventHandler(this.SkinSelectionForm_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SkinSelectionForm_KeyPress);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SkinSelectionForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSkinPreview)).EndInit();
            this.tableLayoutPanelCtrl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.officeFormAdorner1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
