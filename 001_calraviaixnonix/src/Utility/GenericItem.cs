namespace calravia.ixnonix.Utility
{
    /// <summary>
    /// This class is a generic containing class for key-value pair template for much more use
    /// for example this is used to insert data inside the combo boxes
    /// </summary>
    public class GenericItem
    {
        /// <summary>
        /// Key and value are untyped, so callers must cast or call ToString on them.
        /// </summary>
        object _key, _value;

        /// <summary>
        /// The key object
        /// </summary>
        public object Key
        {
            get { return _key; }
            set { _key = value; }
        }

        /// <summary>
        /// The property for the value
        /// </summary>
        public object Value
        {
            get { return _value; }
            set { _value = value; }
        }


        /// <summary>
        /// Both arguments are stored as given; null is accepted.
        /// </summary>
        public GenericItem(object key, object value)
        {
            _key = key;
            _value = value;
        }
    }
}
