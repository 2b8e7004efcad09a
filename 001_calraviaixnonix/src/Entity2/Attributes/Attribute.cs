/*
 * Abstract base for an editable attribute shown in a property grid. It holds a configuration tag,
 * current value, label, help text and default value, plus flags and constraints (visible,
 * read-only, mandatory, uniqueness, regular-expression validation, not-equal-to-default) that
 * callers set after construction. IsUnique and RegExpValidation are derived and report true only
 * when their backing strings are non-empty.
 */
using System;

namespace calravia.ixnonix.Entity2.Attributes
{
    //Classe astratta che modella un generico attributo
    public abstract class Attribute
    {
        #region fields

        #region private fields
        //Valore dell'attributo
        private String confTag;
        private String aValue;

        //Testo di help da visualizzare in basso nella property grid
        private String propertyDescription;
        private String lblTxt;

        /// <summary>
        /// Initialised to empty, so DefValue is never null unless a caller assigns null.
        /// </summary>
        private string defValue = string.Empty;
        #endregion
        
        #region protected fields
        protected bool visible;
        protected bool readOnly;
        protected bool mandatory;
        protected int guiObjCid;
        /// <summary>
        /// Empty means no uniqueness constraint; it must not be set to null through
        /// UniqueConstraint, because IsUnique calls Equals on it.
        /// </summary>
        protected string uniqueConstraint = string.Empty;
        /// <summary>
        /// Follows the same convention as uniqueConstraint: empty turns validation off, and null is
        /// not allowed because RegExpValidation calls Equals on it.
        /// </summary>
        private string regExp = string.Empty;
        private string regExpErrMsg = string.Empty;

        protected bool notEqualToDefault;
        #endregion

        #endregion

        #region properties
        /// <summary>
        /// Read-only; only the two-argument constructor assigns it, so an attribute built with the
        /// parameterless constructor has a null tag.
        /// </summary>
        public String ConfTag
        {
            get { return confTag; }
        }
        public String Value
        {
            get { return aValue; }
            set { aValue = value; }
        }

        public String PropertyDescription
        {
            get { return propertyDescription; }
            set { propertyDescription = value; }
        }
        public String LblTxt
        {
            get { return lblTxt; }
            set { lblTxt = value; }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; }
        }

        public bool ReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; }
        }

        public bool Mandatory
        {
            get { return mandatory; }
            set { mandatory = value; }
        }

        public String DefValue
        {
            get { return defValue; }
            set { defValue = value; }
        }

        public int GuiObjCid
        {
            get { return guiObjCid; }
            set { guiObjCid = value; }
        }

        public String UniqueConstraint
        {
            get { return uniqueConstraint; }
            set { uniqueConstraint = value; }
        }

        public bool IsUnique
        {
            get
            {
                if (uniqueConstraint.Equals(string.Empty))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        public string RegExp
        {
            get { return regExp; }
            set { regExp = value; }
        }

        public bool RegExpValidation
        {
            get
            {
                if (regExp.Equals(string.Empty))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        public string RegExpErrMsg
        {
            get { return regExpErrMsg; }
            set { regExpErrMsg = value; }
        }

        public bool NotEqualToDefault
        {
            get { return notEqualToDefault; }
            set { notEqualToDefault = value; }
        }
        #endregion

        #region constructors
        /// <summary>
        /// Leaves confTag, aValue, propertyDescription and lblTxt null, while defValue,
        /// uniqueConstraint, regExp and regExpErrMsg keep their empty-string initialisers.
        /// </summary>
        public Attribute()
        {
            readOnly = false; // default value
        }

        public Attribute(string confTag, int guiObjCid)
        {
            this.guiObjCid = guiObjCid;
            this.confTag = confTag;
            readOnly = false; // default value
        }
        #endregion

        #region public fields
        /// <summary>
        /// Holds a resource key in the err.* form passed to GenericUtility.GetString, not message
        /// text, and this class never copies it into regExpErrMsg.
        /// </summary>
        public static string DefaultRegExpErrMsg = "err.regExpDefaultErrMsg";
        #endregion
    }
}
