/*
 * Extends the property grid with a fixed look, per-property localization keys and balloon tips for
 * rejected values. Builders append categories and properties using ids from NewId, add each
 * returned enumerator to PropList and register name and comment resource keys through
 * AddPrpNameLabel and AddPrpCommentLabel. Localize later walks PropList and replaces every
 * DisplayName and Comment from the resource manager, so the keys must be registered before it
 * runs. Initialize installs BTDrawManager, which colors rows from each property's Id, Enabled flag
 * and Tag, and ResetTag sets every listed Tag back to "OK". OnValueValidation shows the shared
 * VisualTip beside the in-place editor when a value fails, and SetModified raises PGModified.
 */
using System;
using System.Collections.Generic;
using System.Text;
using VisualHint.SmartPropertyGrid;
using System.Drawing;
using System.Collections;
using CalraVia.GUI.CommonComponents.Grids.PropertyGrids;
using System.ComponentModel;
using System.Windows.Forms;
using Skybound.VisualTips;
using Skybound.VisualTips.Rendering;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid
{

    /// <summary>
    /// Parameterless callback raised by SetModified; subscribers learn only that something changed,
    /// not what.
    /// </summary>
    public delegate void PropertyGridModifiedEventHandler();

    /// <summary>
    /// Classe principale per l'estensione della SmartPropertyGrid.
    /// </summary>
    public class BTPropertyGrid : VisualHint.SmartPropertyGrid.PropertyGrid
    {
        #region Variabili membro

        public event PropertyGridModifiedEventHandler PGModified;

        /// <summary>
        /// Keys are boxed int property ids; values are resource names that Localize passes to the
        /// resource manager.
        /// </summary>
        private Hashtable htPrpNameLabel = new Hashtable(); // per la localizzazione dei Displayname delle properties
        private Hashtable htPrpCommentLabel = new Hashtable(); // per la localizzazione dei Comment delle properties

        /// <summary>
        /// label nome per la localizzazione dei Displayname delle properties
        /// </summary>
        protected Hashtable HtPrpNameLabel
        {
            get { return htPrpNameLabel; }
            set { htPrpNameLabel = value; }
        }

        /// <summary>
        /// label commento per la localizzazione dei Comment delle properties
        /// </summary>
        protected Hashtable HtPrpCommentLabel
        {
            get { return htPrpCommentLabel; }
            set { htPrpCommentLabel = value; }
        }

        /// <summary>
        /// The key constructor sets it; the parameterless constructor leaves it null.
        /// </summary>
        protected string key;

        /// <summary>
        /// key di riferimento utilizzata per la ridefinizione delle
        /// variabili sprite di CalraVia.GUI.CommonComponents.SkinManager.Sprite
        /// </summary>
        public string Key
        {
            get
            {
                return key;
            }
        }

        /// <summary>
        /// enumeratore.
        /// </summary>
        protected PropertyEnumerator rootEnum;

        /// <summary>
        /// The set of enumerators that Localize and ResetTag walk; an enumerator not added here is
        /// neither localized nor reset.
        /// </summary>
        private List<PropertyEnumerator> propList;

        /// <summary>
        /// Last id handed out by NewId; starts at 0.
        /// </summary>
        protected int id;

        protected int Id
        {
            get
            {
                return id;
            }
        }

        

        #endregion

        #region Costruttori

        /// <summary>
        /// propList is created before InitializeComponent and Initialize run, and the vtp and
        /// visualTip field initializers have already run, so Initialize can configure vtp.
        /// </summary>
        public BTPropertyGrid()
        {
            propList = new List<PropertyEnumerator>();
            InitializeComponent();
            Initialize();
        }

        public BTPropertyGrid(String key)
        {
            propList = new List<PropertyEnumerator>();
            this.key = key;
            InitializeComponent();
            Initialize();
            this.Tag = "propertyGrid";
            // Applied after Initialize, so whatever the theme sets is laid over the defaults from
            // Initialize.
            GenericUtility.ThemeParser.ApplyTheme(this);
        }

        #endregion

        #region Properties

        public PropertyEnumerator RootEnum
        {
            get
            {
                return rootEnum;
            }
            set
            {
                rootEnum = value;
            }
        }

        public List<PropertyEnumerator> PropList
        {
            get
            {
                return propList;
            }
            set
            {
                propList = value;
            }
        }

        #endregion

        /// <summary>
        /// genera un nuovo id
        /// </summary>
        /// <returns>id</returns>
        public int NewId()
        {
            // Pre-increments the shared counter, so the first call returns 1, then 2, 3 and so on;
            // the Id of 0 that BTDrawManager treats specially is not handed out unless the int
            // wraps around.
            return id = id + 1;
        }

        #region Inizializzazioni

        /// <summary>
        /// Inizializza delle variabili.
        /// </summary>
        private void Initialize()
        {
            this.DoubleBuffered = true;
            // Sized to the primary screen's working area, though Dock = Fill lets the parent
            // decide the final size once the grid is hosted.
            this.Height = Screen.PrimaryScreen.WorkingArea.Height;
            this.Width = Screen.PrimaryScreen.WorkingArea.Width;
            this.Dock = DockStyle.Fill;
            this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.Margin = new System.Windows.Forms.Padding(0, 0, 10, 6);
            this.ToolTipMode = VisualHint.SmartPropertyGrid.PropertyGrid.ToolTipModes.ToolTipsOnLabels | VisualHint.SmartPropertyGrid.PropertyGrid.ToolTipModes.ToolTipsOnValues;
            this.ReadOnlyVisual = VisualHint.SmartPropertyGrid.PropertyGrid.ReadOnlyVisuals.ForeColorApplied;
            this.DefaultFeel = this.GetRegisteredFeel("list");
            this.DrawManager = new BTDrawManager();
            // Set through the new draw manager's Grid, so it must follow the DrawManager
            // assignment; BTDrawManager fills selected rows with it while the grid has focus.
            this.DrawManager.Grid.SelectedBackColor = System.Drawing.Color.FromArgb(172, 201, 247);
            this.CommentsVisibility = true;
            this.CommentsHeight = 70;
            this.PropertyVerticalMargin = 13;
            this.GridColor = System.Drawing.Color.CornflowerBlue;
            this.GridBackColor = System.Drawing.Color.WhiteSmoke;
            this.LeftColumnWidth = 12;
            this.DrawManager.Grid.LabelColumnWidthRatio = 0.50;
            System.Drawing.Font ff = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Location = new System.Drawing.Point(3, 3);
            this.ColumnsLock = true;
            this.CommentsLock = true;
            this.ReadOnlyForeColor = System.Drawing.Color.SteelBlue;
            // OnValueValidation shows its balloon tip only in this mode.
            this.ValueNotValidBehaviorMode = VisualHint.SmartPropertyGrid.PropertyGrid.ValueNotValidBehaviorModes.LeaveInPropertyAndValidationFails;

            // Balloon tips for invalid values use an office-style renderer with red text, appear
            // while a property is edited and are 87.5% opaque.
            VisualTipOfficeRenderer r = new VisualTipOfficeRenderer();
            r.Preset = VisualTipOfficePreset.XPBlue;
            r.BackgroundEffect = VisualTipOfficeBackgroundEffect.Professional;
            r.TextColor = Color.Red;
            vtp.Renderer = r;
            vtp.DisplayMode = VisualTipDisplayMode.PropertyGridEdit;
            vtp.Opacity = 0.875;
        }

        /// <summary>
        /// funzione di overriding per la gestione delle property con valori non validi.
        /// </summary>
        /// <param name="e"></param>
        /// <remarks>
        /// viene visualizzato un balloon tip che indica l'errore sul valore immesso.
        /// </remarks>
        protected override void OnValueValidation(ValueValidationEventArgs e)
        {
            // Acts only when at least one of the four failure flags is set in the result bit mask.
            if ((e.ValueValidationResult & (ValueValidationResults.TypeNotValid |
                                    ValueValidationResults.ValueNotValid |
                                    ValueValidationResults.LookNotValid |
                                    ValueValidationResults.ValidatorFails)) != 0)
            {
                // the value is not valid, so take in account the desired behaviour

                if (this.ValueNotValidBehaviorMode == ValueNotValidBehaviorModes.LeaveInPropertyAndValidationFails)
                {
                    // No new tip while one is already showing, and none without an in-place editor
                    // to anchor it to.
                    if (!vtp.IsTipDisplayed && InPlaceControl != null)
                    {                      
                        // The one shared visualTip is refilled on each failure with the validation
                        // message, the warning image when it loaded and the property's display
                        // name as title.
                        visualTip.Text = e.Message;
                        visualTip.FooterText = null;

                        if (imgWarning != null)
                        {
                            visualTip.Image = imgWarning;
                        }

                        visualTip.Font = new Font(visualTip.Font, FontStyle.Regular);
                        visualTip.Title = e.PropertyEnum.Property.DisplayName;
                        
                        vtp.SetVisualTip(e.PropertyEnum, visualTip);
                        
                        // The tip is anchored to the editor's client area in screen coordinates
                        // and opens above and to the left of it.
                        Rectangle rect = InPlaceControl.RectangleToScreen(InPlaceControl.ClientRectangle);
                        vtp.ShowTip(visualTip, rect, InPlaceControl, VisualTipDisplayOptions.DisplayUp | VisualTipDisplayOptions.DisplayLeft);
                    }
                }
            }
        }

        protected void ResetTag()
        {
            foreach(PropertyEnumerator pe in propList)
            {
               // Resetting every listed Tag to "OK" removes the red "KO" backgrounds that
               // BTDrawManager paints on labels and sub-categories.
               pe.Property.Tag = "OK";
            }
        }


        #endregion

        #region Eventi

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Immagini di errore per balloontips.
        /// </summary>
        public System.Windows.Forms.ImageList imgListYesNo;
        /// <summary>
        /// Immagine wargning.
        /// </summary>
        public System.Drawing.Image imgWarning;

        /// <summary>
        /// Inizializza le immagini di errore e warning
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BTPropertyGrid));
            this.imgListYesNo = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // imgListYesNo
            // 
            this.imgListYesNo.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListYesNo.ImageStream")));
            this.imgListYesNo.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListYesNo.Images.SetKeyName(0, "check.png");
            this.imgListYesNo.Images.SetKeyName(1, "forbidden.png");
            imgWarning = (System.Drawing.Image)resources.GetObject("imgWarning");

            this.ResumeLayout(false);
        }

        /// <summary>
        /// aggiunge un label per la localizzazione dei displayname delle property.
        /// </summary>
        /// <param name="id">la property id</param>
        /// <param name="nameLabel">nome label</param>
        public void AddPrpNameLabel(int id, String nameLabel)
        {
            // The first label registered for an id wins; later calls with the same id are ignored.
            if (htPrpNameLabel.Contains(id))
            {
                return;
            }

            htPrpNameLabel[id] = nameLabel;
        }

        /// <summary>
        /// aggiunge un label per la localizzazione del commento delle property.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="commentLabel"></param>
        public void AddPrpCommentLabel(int id, String commentLabel)
        {
            // Same first-wins rule as AddPrpNameLabel.
            if (htPrpCommentLabel.Contains(id))
            {
                return;
            }

            htPrpCommentLabel[id] = commentLabel;
        }


        public virtual void SetImages()
        { 
            
        }

        /// <summary>
        /// localizza le properties.
        /// </summary>
        public virtual void Localize()
        {
            foreach (PropertyEnumerator pe in propList)
            {
                // Without a resource manager nothing is localized; the check sits inside the loop
                // but ends the whole call at the first item.
                if (Internationalization.Localize.RM == null)
                {
                    return;
                }

                try
                {                    
                    // Every enumerator in PropList needs both a name and a comment key: a missing
                    // key makes the Hashtable indexer return null, ToString throws, and the
                    // exception leaves Localize.
                    pe.Property.DisplayName = Internationalization.Localize.RM.GetString(HtPrpNameLabel[pe.Property.Id].ToString());
                    pe.Property.Comment = Internationalization.Localize.RM.GetString(HtPrpCommentLabel[pe.Property.Id].ToString());
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        
        }

        public void SetModified()
        {
            // Raises PGModified only when at least one handler is attached.
            if (PGModified != null)
            {
                PGModified();
            }

        }

        /// <summary>
        /// gestisce il dispose.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
       

            if (imgWarning != null)
            {
                imgWarning.Dispose();
            }

            GenericUtility.DisposeImageList(this.imgListYesNo);

            if (components != null)
            {
                if (components.Components != null && components.Components.Count >= 0)
                {
                    foreach (IComponent item in components.Components)
                    {
                        item.Dispose();
                    }                 
                }

                components.Dispose();
            }

            if (vtp != null)
            {
                vtp.Dispose();
            }

            GC.Collect();
        }

        #endregion

        #region Balloon

        /// <summary>
        /// Field initializers, so both the provider and the tip exist before any constructor body
        /// runs.
        /// </summary>
        protected VisualTipProvider vtp = new VisualTipProvider();
        /// <summary>
        /// visualtip utilizzato per visualizzare un balloontips con errore quando viene "abbandonato" 
        /// un TextBox in modalità edit.
        /// </summary>
        protected VisualTip visualTip = new VisualTip();

        #endregion
    }
}
