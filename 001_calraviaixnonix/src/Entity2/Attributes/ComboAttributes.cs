/*
 * Combo-box attributes built on ComboAttribute, whose inherited listItem collection these classes
 * fill. TextualComboAtt turns a caller-supplied list of GenericItem pairs into ComboItems when
 * Build runs and takes the first item's value as the default. ComboDataSource instead gets its
 * pairs by running DataSourceQuery against the configuration XML. ImageComboAtt and NationAtt add
 * image-related strings, LanguageBoxAtt carries a default-value source, and RunEventAtt is an
 * attribute with an empty configuration tag.
 */
using System;
using System.Collections.Generic;
using calravia.ixnonix.Utility;

namespace calravia.ixnonix.Entity2.Attributes
{
    public class TextualComboAtt: ComboAttribute
    {   
        /// <summary>
        /// This field is separate from Attribute's private lblTxt, so assigning it does not change
        /// what the LblTxt property returns.
        /// </summary>
        protected string lblTxt;
        
        private List<GenericItem> _values;

        //Costruttore
        public TextualComboAtt(string confTag, int guiObjCid)
            : base(confTag, guiObjCid)
        {
            this.listItem = new List<ComboItem>();
            this.lblTxt = string.Empty;
        }

        /// <summary>
        /// Only stores the reference; SetValues must be called before Build, which dereferences
        /// _values.
        /// </summary>
        public void SetValues(List<GenericItem> values)
        {
            _values = values;
        }

        public override void Build()
        {
            ComboItem item;
            // Each GenericItem becomes a ComboItem built from its Value and then its Key, both
            // converted with ToString.
            foreach (GenericItem aValue in _values)
            {
                item = new ComboItem(aValue.Value.ToString(), aValue.Key.ToString());
                listItem.Add(item);
            }
            // An empty value list makes listItem[0] throw ArgumentOutOfRangeException, and a
            // second call to Build appends the same items again because listItem is not cleared.
            this.DefValue = listItem[0].Value;
        }
    }

    /// <summary>
    /// Combo box attribute whose items come from a query on the configuration XML at
    /// IXNONIXHelper.confXmlPath.
    /// </summary>
    class ComboDataSource : TextualComboAtt
    {
        private string _dataSourceType;
        private string _dataSourceQuery;
        private List<GenericItem> datasourceNodeList = new List<GenericItem>();
        private string _keyName = "id";
        private string _valueName = "name";
        /// <summary>
        /// These flags are kept as strings and converted with bool.Parse in Build, so any value
        /// other than true or false (in any letter case) throws there.
        /// </summary>
        private string _keyValuesAreAttributes = "true";
        private string _localizeValues = "false";

        //Costruttore
        public ComboDataSource(string confTag, int guiObjCid)
            : base(confTag, guiObjCid)
        {
            this.listItem = new List<ComboItem>();
            this.lblTxt = string.Empty;
        }

        public string DataSourceType
        {
            get { return _dataSourceType; }
            set { _dataSourceType = value; }
        }

        public string DataSourceQuery
        {
            get { return _dataSourceQuery; }
            set { _dataSourceQuery = value; }
        }

        public string KeyName
        {
            get { return _keyName; }
            set { _keyName = value; }
        }

        public string ValueName
        {
            get { return _valueName; }
            set { _valueName = value; }
        }

        public string KeyValuesAreAttributes
        {
            get { return _keyValuesAreAttributes; }
            set { _keyValuesAreAttributes = value; }
        }

        public string LocalizeValues
        {
            get { return _localizeValues; }
            set { _localizeValues = value; }
        }

        /// <summary>
        /// Unlike TextualComboAtt.Build, this override does not set DefValue and does not read
        /// _values, so SetValues has no effect here.
        /// </summary>
        public override void Build()
        {
            //execute the query
            //take the node list from the data source
            datasourceNodeList = DataAccessLayer.GenericConfXMLReader.GetData(
                IXNONIXHelper.confXmlPath, _dataSourceQuery, bool.Parse(_keyValuesAreAttributes), _keyName, _valueName);
            
            //iterate on the returned nodelist to build the corresponding ComboItem list
            //and add them to the this.listItem
            foreach (GenericItem node in datasourceNodeList)
            {
                // The query runs against IXNONIXHelper.confXmlPath, so that path must be set
                // before Build; the returned pairs are added in order without de-duplication.
                listItem.Add(new ComboItem(node.Value.ToString(), node.Key.ToString()));
            }
        }
    }

    class ImageComboAtt: TextualComboAtt
    {


        public string ImgPtr
        {
            get;
            set;
        }

        public string EnableImage
        {
            get;
            set;
        }
        public string DisableImage
        {
            get;
            set;
        }

        public ImageComboAtt(string confTag, int guiObjCid)
            //Chiamata del costruttore della classe base
            : base(confTag, guiObjCid)
        {
            ImgPtr = String.Empty;
            EnableImage = String.Empty;
            DisableImage = String.Empty;
        }

        /// <summary>
        /// 0 selects DisableImage; any other value, negative ones included, selects EnableImage.
        /// </summary>
        public String GetImage(Int32 value)
        {
            //Se il campo ha valore 0 (spento)
            if (value == 0)
                return DisableImage;
            else
                return EnableImage;
        }
    }

    public class LanguageBoxAtt : Attribute
    {
        protected string textId;

        public TextBoxAtt.DefValSrc DefValueSrc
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

        /// <summary>
        /// Defaults to the dictionary source; the enum type belongs to TextBoxAtt.
        /// </summary>
        private TextBoxAtt.DefValSrc _defValSrc = TextBoxAtt.DefValSrc.dictionary;


        public LanguageBoxAtt(string confTag, int guiObjCid)
            //Chiamata del costruttore della classe base
            : base(confTag, guiObjCid)
        {
            // Sets the text fields and the default value to empty, so none of them is null after
            // construction.
            textId = String.Empty;
            DefValue = String.Empty;
            LblTxt = string.Empty;
            PropertyDescription = string.Empty;
        
        }
    }

    class NationAtt: TextualComboAtt
    {
        /// <summary>
        /// Path per visualizzare immagine che descrive la nazione
        /// </summary>
        public String Path
        {
            set;
            get;
        }

        public NationAtt(string confTag, int guiObjCid)
            //Chiamata del costruttore della classe base
            : base(confTag, guiObjCid)
        {
            this.Path = String.Empty;
        }
    }

    class RunEventAtt : Attribute
    {
        public RunEventAtt()
        {

        }
        
        /// <summary>
        /// The attribute gets an empty configuration tag; only the object id is supplied.
        /// </summary>
        public RunEventAtt(int guiObjCid)
            : base(String.Empty, guiObjCid)
        {

        }
    }
}
