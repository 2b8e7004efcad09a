// Stand-in for VisualHint.SmartPropertyGrid's PropertyValue, feels, looks and validators, which can't be had here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace VisualHint.SmartPropertyGrid
{
    /// <summary>
    /// The value of a property row: bound to target.member by reflection, or kept in the row
    /// (managed). It is shown and parsed through the member's (or the type's) TypeConverter.
    /// </summary>
    public class PropertyValue
    {
        /// <summary>Where a value is being drawn.</summary>
        public enum DrawValueIn
        {
            Grid,
            InPlaceCtrl
        }

        private readonly Property owner;
        private readonly object target;
        private readonly PropertyDescriptor descriptor;
        private readonly Type valueType;
        private readonly TypeConverter converter;
        private readonly PropertyTypeDescriptorContext context;
        private object managedValue;
        private bool readOnly;
        private object[] pairs;
        private string[] labels;

        internal PropertyValue(Property owner, object target, string memberName)
        {
            this.owner = owner;
            this.target = target;
            descriptor = TypeDescriptor.GetProperties(target)[memberName];
            if (descriptor == null)
            {
                throw new ArgumentException("No property " + memberName + " in " + target.GetType().FullName);
            }
            valueType = descriptor.PropertyType;
            converter = descriptor.Converter;
            context = new PropertyTypeDescriptorContext(owner.Enumerator, target, descriptor);
        }

        internal PropertyValue(Property owner, Type valueType, object initialValue)
        {
            this.owner = owner;
            this.valueType = valueType;
            managedValue = initialValue;
            converter = TypeDescriptor.GetConverter(valueType);
            context = new PropertyTypeDescriptorContext(owner.Enumerator, null, null);
        }

        public object GetValue()
        {
            return descriptor != null ? descriptor.GetValue(target) : managedValue;
        }

        /// <summary>
        /// Sets the value from code (no PropertyChanged, no validator). A string given for a
        /// non-string value is parsed like typed text.
        /// </summary>
        public void SetValue(object value)
        {
            Store(ToValue(value));
            owner.Grid.ValueWritten(owner);
        }

        /// <summary>The text the grid shows for the value.</summary>
        public string DisplayString
        {
            get { return ToDisplay(GetValue()); }
        }

        public bool ReadOnly
        {
            get { return readOnly || (descriptor != null && descriptor.IsReadOnly); }
            set { readOnly = value; owner.Grid.RowsChanged(); }
        }

        /// <summary>Text colour of this value when read-only; Empty means the grid's.</summary>
        public Color ReadOnlyForeColor { get; set; }

        /// <summary>Images drawn before the value: image i for the i-th displayed value.</summary>
        public ImageList ImageList { get; set; }

        public Size ImageSize { get; set; }

        public PropertyLook Look { get; set; }

        /// <summary>Checks every committed edit; a refusal keeps the old value.</summary>
        public PropertyValidatorBase Validator { get; set; }

        /// <summary>
        /// Sets the values a "list" offers. With pairs, the array alternates value and label;
        /// otherwise it holds the labels.
        /// </summary>
        public void ResetDisplayedValues(bool pairs, object[] values)
        {
            if (pairs)
            {
                this.pairs = values;
                labels = null;
            }
            else
            {
                ResetDisplayedValues(Array.ConvertAll(values, v => Convert.ToString(v, CultureInfo.CurrentCulture)));
            }
            owner.Grid.Invalidate();
        }

        /// <summary>Sets the labels a "list" offers; a chosen label is parsed by the TypeConverter.</summary>
        public void ResetDisplayedValues(string[] values)
        {
            labels = values;
            pairs = null;
            owner.Grid.Invalidate();
        }

        internal string MemberName
        {
            get { return descriptor != null ? descriptor.Name : null; }
        }

        internal bool HasStandardValues
        {
            get { return converter != null && converter.GetStandardValuesSupported(context); }
        }

        /// <summary>Writes the value to the bound member or keeps it in the row.</summary>
        internal void Store(object value)
        {
            if (descriptor != null)
            {
                descriptor.SetValue(target, value);
            }
            else
            {
                managedValue = value;
            }
        }

        /// <summary>
        /// Turns what the user chose or typed into a value: the label of a pair gives the pair's
        /// value, other text goes through the TypeConverter; anything else is taken as it is.
        /// </summary>
        internal object ToValue(object input)
        {
            string text = input as string;
            if (text == null)
            {
                return input;
            }

            if (pairs != null)
            {
                for (int i = 0; i + 1 < pairs.Length; i += 2)
                {
                    if (text.Equals(Convert.ToString(pairs[i + 1], CultureInfo.CurrentCulture)))
                    {
                        return pairs[i];
                    }
                }
            }

            if (converter != null && converter.CanConvertFrom(context, typeof(string)))
            {
                return converter.ConvertFrom(context, CultureInfo.CurrentCulture, text);
            }
            return Convert.ChangeType(text, valueType, CultureInfo.CurrentCulture);
        }

        internal string ToDisplay(object value)
        {
            if (pairs != null)
            {
                for (int i = 0; i + 1 < pairs.Length; i += 2)
                {
                    if (object.Equals(pairs[i], value))
                    {
                        return Convert.ToString(pairs[i + 1], CultureInfo.CurrentCulture);
                    }
                }
            }

            if (converter != null)
            {
                return (string)converter.ConvertTo(context, CultureInfo.CurrentCulture, value, typeof(string));
            }
            return value == null ? string.Empty : value.ToString();
        }

        /// <summary>
        /// The values a "list" offers. With ask, the grid first raises DisplayedValuesNeeded; then
        /// the ResetDisplayedValues values; then the TypeConverter's standard values.
        /// </summary>
        internal List<DisplayedValue> GetDisplayedValues(bool ask)
        {
            List<DisplayedValue> list = new List<DisplayedValue>();
            object[] asked = ask ? owner.Grid.AskDisplayedValues(owner) : null;
            if (asked != null)
            {
                foreach (object o in asked)
                {
                    if (o is string)
                    {
                        list.Add(new DisplayedValue(o, (string)o, false));
                    }
                    else
                    {
                        list.Add(new DisplayedValue(o, ToDisplay(o), true));
                    }
                }
            }
            else if (pairs != null)
            {
                for (int i = 0; i + 1 < pairs.Length; i += 2)
                {
                    list.Add(new DisplayedValue(pairs[i], Convert.ToString(pairs[i + 1], CultureInfo.CurrentCulture), true));
                }
            }
            else if (labels != null)
            {
                foreach (string label in labels)
                {
                    list.Add(new DisplayedValue(label, label, false));
                }
            }
            else if (converter != null && converter.GetStandardValuesSupported(context))
            {
                ICollection values = converter.GetStandardValues(context);
                if (values != null)
                {
                    foreach (object o in values)
                    {
                        list.Add(new DisplayedValue(o, ToDisplay(o), true));
                    }
                }
            }
            return list;
        }

        /// <summary>The position of the current value among the displayed values, or -1.</summary>
        internal int IndexOfCurrent(List<DisplayedValue> values)
        {
            object current = GetValue();
            string shown = ToDisplay(current);
            for (int i = 0; i < values.Count; i++)
            {
                if (values[i].IsValue ? object.Equals(values[i].Value, current) : values[i].Label == shown)
                {
                    return i;
                }
            }
            return -1;
        }
    }

    /// <summary>An entry of a "list": a value (or a label still to be parsed) and its label.</summary>
    internal class DisplayedValue
    {
        public readonly object Value;
        public readonly string Label;
        public readonly bool IsValue;

        public DisplayedValue(object value, string label, bool isValue)
        {
            Value = value;
            Label = label;
            IsValue = isValue;
        }
    }

    /// <summary>The context handed to a property's TypeConverter by the grid.</summary>
    public class PropertyTypeDescriptorContext : ITypeDescriptorContext
    {
        private readonly PropertyEnumerator propEnum;
        private readonly object instance;
        private readonly PropertyDescriptor descriptor;

        internal PropertyTypeDescriptorContext(PropertyEnumerator propEnum, object instance, PropertyDescriptor descriptor)
        {
            this.propEnum = propEnum;
            this.instance = instance;
            this.descriptor = descriptor;
        }

        public PropertyEnumerator PropertyEnum
        {
            get { return propEnum; }
        }

        public IContainer Container
        {
            get { return null; }
        }

        /// <summary>The bound object; null for a managed property.</summary>
        public object Instance
        {
            get { return instance; }
        }

        public PropertyDescriptor PropertyDescriptor
        {
            get { return descriptor; }
        }

        public bool OnComponentChanging()
        {
            return true;
        }

        public void OnComponentChanged()
        {
        }

        public object GetService(Type serviceType)
        {
            return null;
        }
    }

    /// <summary>An editor kind: "list", "edit", "maskededit" or "button".</summary>
    public class PropertyFeel
    {
        private readonly string name;

        internal PropertyFeel(string name)
        {
            this.name = name;
        }

        public string Name
        {
            get { return name; }
        }
    }

    /// <summary>How a value looks in its editor.</summary>
    public class PropertyLook
    {
    }

    /// <summary>The mask used by the "maskededit" feel.</summary>
    public class PropertyMaskedEditLook : PropertyLook
    {
        private readonly string mask;
        private readonly char promptChar;

        public PropertyMaskedEditLook(string mask, char promptChar)
        {
            this.mask = mask;
            this.promptChar = promptChar;
        }

        public string Mask
        {
            get { return mask; }
        }

        public char PromptChar
        {
            get { return promptChar; }
        }
    }

    /// <summary>Checks a value before it is committed; Message tells why it was refused.</summary>
    public abstract class PropertyValidatorBase
    {
        public string Message { get; set; }

        public abstract bool Check(object value, bool modify);
    }
}
