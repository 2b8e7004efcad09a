/*
 * Holds one attribute value of a GUI object instance together with its links to the
 * SmartPropertyGrid rows that display it. Each instance gets a session id from a static counter,
 * and the unique-constraint validator uses that id to tell this property apart from others sharing
 * a constraint. On construction, BuildPropertyFields takes the name from the attribute's
 * configuration tag and picks a default first value by the concrete attribute type, reading either
 * the string dictionary or the ixnonix configuration. A value passed to the second constructor
 * then replaces that default. Grid edits are reported through NotifyPropertyChangeByPrp, which
 * raises ProjectModified. The file also declares TextBoxAtt, whose default-value source decides
 * where the text box default is looked up.
 */
using System;

using CalraVia.Core.Utils;
using CalraVia.Core.Exceptions;
using calravia.ixnonix.Entity2.Attributes;

using VisualHint.SmartPropertyGrid;
using calravia.ixnonix.Utility;
using calravia.ixnonix.Config;
using calravia.ixnonix.PropertyGrids;
using System.ComponentModel;



namespace calravia.ixnonix.Entity2.Project
{
    public class Property
    {
        /// <summary>
        /// Raised only by NotifyPropertyChangeByPrp. When it has no subscriber, that method logs
        /// and does nothing else.
        /// </summary>
        public event ProjectModifiedEventHandler ProjectModified;

        private GUIObjectInst itemInst;
        /// <summary>
        /// Shared by all Property instances and never reset, so session ids keep growing for the
        /// life of the process.
        /// </summary>
        private static int propertyCounter;
        private VisualHint.SmartPropertyGrid.PropertyEnumerator _root;
        private VisualHint.SmartPropertyGrid.PropertyEnumerator _linkedPrp;

        /// <summary>
        /// Pre-increments, so the first property created receives id 1 and each later one receives
        /// the next integer.
        /// </summary>
        private static int GetNextPropertyId()
        {
            propertyCounter++;
            return propertyCounter;
        }

        public VisualHint.SmartPropertyGrid.PropertyEnumerator LinkedSPGRootPrp
        {
            get { return _root; }
            set { _root = value; }
        }

        /// <summary>
        /// Used by the validator as the anchor row when it shows an invalid-character tooltip. It
        /// stays null until a caller assigns it.
        /// </summary>
        public VisualHint.SmartPropertyGrid.PropertyEnumerator LinkedSPGPrp
        {
            get { return _linkedPrp; }
            set { _linkedPrp = value; }
        }

        private int sessionId;
        private string pName;

        private string pValue1;
        private string pValue2;

        private calravia.ixnonix.Entity2.Attributes.Attribute att;

        private string _itemValidityInfo = string.Empty;

        /// <summary>
        /// Starts as ok and is only changed through ItemValidity.
        /// </summary>
        private Property.Validity _itemValidity = Property.Validity.ok;

        public Property(calravia.ixnonix.Entity2.Attributes.Attribute att, GUIObjectInst itemInst)
        {
            this.att = att;
            this.itemInst = itemInst;

            BuildPropertyFields();
            AssignID();
        }

        public Property(calravia.ixnonix.Entity2.Attributes.Attribute att, string pValue, GUIObjectInst itemInst)
        {
            this.att = att;
            this.itemInst = itemInst;

            BuildPropertyFields();
            // The field is written directly, so the value supplied here replaces the computed
            // default without passing through the unique-constraint check in the PValue1 setter.
            pValue1 = pValue;
            // The id is assigned after the fields are built, so sessionId is still 0 while
            // BuildPropertyFields runs.
            AssignID();
        }

        void AssignID()
        {
            sessionId = GetNextPropertyId();
        }

        /// <summary>
        /// Settable so that a caller can replace the counter-assigned id. The unique-constraint
        /// checks then use whatever value is stored here.
        /// </summary>
        public int SessionId
        {
            get { return sessionId; }
            set { sessionId = value; }
        }

        public string PName
        {
            get { return pName; }
            set { pName = value; }
        }

        [TypeConverter(typeof(calravia.ixnonix.Entity2.Attributes.BTPrpTypeConverter))]
        public string PValue1
        {
            get { return pValue1; }
            set
            {
                // When the new value would break the unique constraint, the setter returns
                // silently and the old value stays. No exception or message reaches the caller.
                if (GUIAttribute.IsUnique)
                    if (!UniqueConstraintValidator.Instance.CheckUnique(GUIAttribute.UniqueConstraint, sessionId.ToString(), value))
                        return;

                pValue1 = value;
            }
        }

        [TypeConverter(typeof(calravia.ixnonix.Entity2.Attributes.BTPrpTypeConverter))]
        public string PValue2
        {
            get { return pValue2; }
            set { pValue2 = value; }
        }

        public calravia.ixnonix.Entity2.Attributes.Attribute GUIAttribute
        {
            get { return att; }
        }

        public GUIObjectInst ItemInst
        {
            get { return itemInst; }
        }

        /// <summary>
        /// Also true for any subclass of TextBoxAtt, because the test uses is.
        /// </summary>
        public bool RequiresTextValidation()
        {
            return att is TextBoxAtt;
        }

        /// <summary>
        /// The type tests run in order, so an attribute that matches an earlier type takes that
        /// branch even if it also matches a later one.
        /// </summary>
        void BuildPropertyFields()
        {
            pName = att.ConfTag;

            // The branches for the list attributes and RunEventAtt assign nothing, so for those
            // types pValue1 stays null after this reset.
            pValue1 = null;

            if (att is TextBoxAtt)
            {
                IXNONIXHelper.logger.Log("[Property][BuildPropertyFields] -> TextBox attribute");

                // With a dictionary source, DefValue is used as a key into the localized strings,
                // and a key that is missing yields an empty value. Any other source treats
                // DefValue as a key into the ixnonix configuration.
                if ((att as TextBoxAtt).DefValueSrc == TextBoxAtt.DefValSrc.dictionary)
                {
                    if ((att as TextBoxAtt).DefValue != null && GenericUtility.ContainsString((att as TextBoxAtt).DefValue))
                        pValue1 = GenericUtility.GetString((att as TextBoxAtt).DefValue);
                    else
                        pValue1 = string.Empty;
                }
                else
                    pValue1 = IXNONIXConfig.GetDefaultValue((att as TextBoxAtt).DefValue);
            }
            else if (att is AutomationAddressAtt)
            {
                IXNONIXHelper.logger.Log("[Property][BuildPropertyFields] -> AutomationAddress attribute");

                bool mult = (att as AutomationAddressAtt).Multiple;
                // The configuration key depends on both the address type and the Multiple flag.
                // For example, a scenario with Multiple true reads the scenario multiple default.
                switch ((att as AutomationAddressAtt).AutomationAddressType)
                {
                    case AutomationAddressAtt.AddressType.scenario:
                        pValue1 = mult ? IXNONIXConfig.GetDefaultValue("gui.AutomationAddressAtt.scenario.multiple.defValue") : IXNONIXConfig.GetDefaultValue("gui.AutomationAddressAtt.scenario.defValue");
                        break;
                    case AutomationAddressAtt.AddressType.groupOfActuators: pValue1 = mult ? IXNONIXConfig.GetDefaultValue("gui.AutomationAddressAtt.groupOfActuators.multiple.defValue") : IXNONIXConfig.GetDefaultValue("gui.AutomationAddressAtt.groupOfActuators.defValue"); break;
                    case AutomationAddressAtt.AddressType.actuator: pValue1 = mult ? IXNONIXConfig.GetDefaultValue("gui.AutomationAddressAtt.actuator.multiple.defValue") : IXNONIXConfig.GetDefaultValue("gui.AutomationAddressAtt.actuator.defValue"); break;
                    // An address type not listed above falls back to the actuator defaults.
                    default:
                        pValue1 = mult ? IXNONIXConfig.GetDefaultValue("gui.AutomationAddressAtt.actuator.multiple.defValue") : IXNONIXConfig.GetDefaultValue("gui.AutomationAddressAtt.actuator.defValue");
                        break;
                }
            }
            else if (att is TextualComboAtt)
            {
                IXNONIXHelper.logger.Log("[Property][BuildPropertyFields] -> Combo attribute");

                // An empty DefValue falls back to the value of the first list item, so this path
                // relies on ListItem having at least one entry.
                if (!(att as TextualComboAtt).DefValue.Equals(string.Empty))
                    pValue1 = (att as TextualComboAtt).DefValue;
                else
                    pValue1 = (att as TextualComboAtt).ListItem[0].Value;
            }
            else if (att is ListOfAutomationAddressAtt)
            {
                IXNONIXHelper.logger.Log("[Property][BuildPropertyFields] -> ListOfAutomationAddressAtt attribute");
            }
            else if (att is ListOfDiffAddressAtt)
            {
                IXNONIXHelper.logger.Log("[Property][BuildPropertyFields] -> ListOfDiffAddress attribute");
            }
            else if (att is SchedScenAtt)
            {
                IXNONIXHelper.logger.Log("[Property][BuildPropertyFields] -> SchedScenAtt attribute");
                pValue1 = IXNONIXConfig.GetDefaultValue("gui.SchedScenAtt.defValue");
            }
            else if (att is ListOfMultimediaSourcesAtt)
            {
                IXNONIXHelper.logger.Log("[Property][BuildPropertyFields] -> ListOfMultimediaSourcesAtt attribute");
            }
            else if (att is VCTAddressAtt)
            {
                IXNONIXHelper.logger.Log("[Property][BuildPropertyFields] -> VCTAddressAtt attribute");
                pValue1 = IXNONIXConfig.GetDefaultValue("gui.VCTAddressAtt.defValue");
            }
            else if (att is CondTimeAtt)
            {
                IXNONIXHelper.logger.Log("[Property][BuildPropertyFields] -> CondTimeAtt attribute");
                pValue1 = IXNONIXConfig.GetDefaultValue("gui.Time.defValue");
            }
            else if (att is LanguageBoxAtt)
            {
                IXNONIXHelper.logger.Log("[Property][BuildPropertyFields] -> LanguageBox attribute");

                // LanguageBoxAtt is compared against the TextBoxAtt.DefValSrc enumeration and then
                // follows the same dictionary-or-configuration rule as text boxes.
                if ((att as LanguageBoxAtt).DefValueSrc == TextBoxAtt.DefValSrc.dictionary)
                {
                    if ((att as LanguageBoxAtt).DefValue != null && GenericUtility.ContainsString((att as LanguageBoxAtt).DefValue))
                        pValue1 = GenericUtility.GetString((att as LanguageBoxAtt).DefValue);
                    else
                        pValue1 = string.Empty;
                }
                else
                    pValue1 = IXNONIXConfig.GetDefaultValue((att as LanguageBoxAtt).DefValue);
            }
            else if (att is RunEventAtt)
            {
                IXNONIXHelper.logger.Log("[Property][BuildPropertyFields] -> RunEventAtt attribute");
            }
            else
            {
                // Any attribute type not handled above makes construction fail, and the
                // attribute's ToString output appears in the error text.
                throw new BTException(9014, new string[] { "Attribute not supported: " + att.ToString() });
            }
        }

        public Validity ItemValidity
        {
            get { return _itemValidity; }
            set { _itemValidity = value; }
        }

        public string ItemValidityInfo
        {
            get { return _itemValidityInfo; }
            set { _itemValidityInfo = value; }
        }

        /// <summary>
        /// Status values exposed through ItemValidity for this property.
        /// </summary>
        public enum Validity
        {
            ok,
            error,
            warning
        }

        // e.g. propertygrid cell value changed
        internal void NotifyPropertyChangeByPrp(object sender, object oldValue, object newValue)
        {
            if (ProjectModified != null)
            {
                IXNONIXHelper.logger.Log("[Property][NotifyPropertyChangeByPrp]");
                // The sender argument is ignored. The property itself is raised as the source, and
                // the payload array carries the attribute, the old value and the new value, in
                // that order.
                ProjectModified(this, calravia.ixnonix.ModificationSource.propertyGrid, new object[] { att, oldValue, newValue }, false);
            }
            else
            {
                IXNONIXHelper.logger.Log("[Property][NotifyPropertyChangeByPrp] event handler NULL");
            }
        }
    }
}

namespace calravia.ixnonix.Entity2.Attributes
{
     /// <summary>
    /// Generic TextBox Attribute
    /// </summary>
    public class TextBoxAtt : Attribute
    {
        /// <summary>
        /// Dictionary is the default, so a text box looks up its DefValue in the localized strings
        /// unless the source is changed to ixnonixCfg.
        /// </summary>
        private DefValSrc _defValSrc = DefValSrc.dictionary;
        public DefValSrc DefValueSrc
        {
            get
            {
                return _defValSrc;
            }

            set
            {
                _defValSrc = value;
            }
        }

        protected string textId;
        private string txtPtr;
        public string TxtPtr
        {
            get
            {
                return txtPtr;
            }

            set
            {
                txtPtr = value;
            }
        }

        public TextBoxAtt(string confTag, int guiObjCid)
            : base(confTag, guiObjCid)
        {
            textId = string.Empty;
            // Text fields start as empty strings rather than null.
            DefValue = string.Empty;
            txtPtr = string.Empty;
            LblTxt = string.Empty;
            PropertyDescription = string.Empty;
        }

        /// <summary>
        /// The explicit values start at 1, so a DefValSrc that is never assigned through the
        /// property still holds dictionary from the field initializer.
        /// </summary>
        public enum DefValSrc
        {
            dictionary = 1,
            ixnonixCfg = 2
        }
    }
}
