// Stand-in for VisualHint.SmartPropertyGrid's event arguments and delegates, which can't be had here.
using System;

namespace VisualHint.SmartPropertyGrid
{
    /// <summary>What went wrong when a value was refused.</summary>
    [Flags]
    public enum ValueValidationResults
    {
        Validated = 0,
        TypeNotValid = 1,
        ValueNotValid = 2,
        LookNotValid = 4,
        ValidatorFails = 8
    }

    /// <summary>Base of the grid's event arguments: the property the event is about.</summary>
    public class PropertyEventArgs : EventArgs
    {
        private readonly PropertyEnumerator propEnum;

        public PropertyEventArgs(PropertyEnumerator propEnum)
        {
            this.propEnum = propEnum;
        }

        public PropertyEnumerator PropertyEnum
        {
            get { return propEnum; }
        }
    }

    /// <summary>Raised after an edit was committed to the property.</summary>
    public class PropertyChangedEventArgs : PropertyEventArgs
    {
        public PropertyChangedEventArgs(PropertyEnumerator propEnum) : base(propEnum)
        {
        }
    }

    /// <summary>Raised when the "…" button of a "button" feel is clicked.</summary>
    public class PropertyButtonClickedEventArgs : PropertyEventArgs
    {
        public PropertyButtonClickedEventArgs(PropertyEnumerator propEnum) : base(propEnum)
        {
        }
    }

    /// <summary>Raised when an edited value was refused; the property keeps its old value.</summary>
    public class ValueValidationEventArgs : PropertyEventArgs
    {
        private readonly ValueValidationResults result;
        private readonly string message;

        public ValueValidationEventArgs(PropertyEnumerator propEnum, ValueValidationResults result, string message)
            : base(propEnum)
        {
            this.result = result;
            this.message = message;
        }

        public ValueValidationResults ValueValidationResult
        {
            get { return result; }
        }

        public string Message
        {
            get { return message; }
        }
    }

    /// <summary>
    /// Raised when a "list" feel opens: a handler may set the labels to offer. A label equal to
    /// one given by ResetDisplayedValues pairs stands for that pair's value; any other label is
    /// parsed by the property's TypeConverter when chosen.
    /// </summary>
    public class DisplayedValuesNeededEventArgs : PropertyEventArgs
    {
        public DisplayedValuesNeededEventArgs(PropertyEnumerator propEnum) : base(propEnum)
        {
        }

        public object[] DisplayedValues { get; set; }
    }

    public delegate void PropertyChangedEventHandler(object sender, PropertyChangedEventArgs e);

    public delegate void PropertyButtonClickedEventHandler(object sender, PropertyButtonClickedEventArgs e);

    public delegate void ValueValidationEventHandler(object sender, ValueValidationEventArgs e);

    public delegate void DisplayedValuesNeededEventHandler(object sender, DisplayedValuesNeededEventArgs e);
}
