/*
 * Wraps an ordered list of Property objects with lookup by position or by PName. Reads return null
 * when nothing matches, while name-based writes throw a BTException when no property has the name.
 */
using System;
using System.Collections.Generic;
using CalraVia.Core;
using CalraVia.Core.Exceptions;


namespace calravia.ixnonix.Entity2.Project {
    public class PropertiesList {
        List<Property> _properties;

        public List<Property> Properties {
            get { return _properties; }
        }

        public Property this[int index] {
            get
            {
                if (index >= 0 && index < _properties.Count)
                    return _properties[index];
                else
                    return null;

            }
            set
            {
                if (index >= 0 && index < _properties.Count)
                    _properties[index] = value;
            }
        }

        /// <summary>
        /// Returns the first property whose PName equals the key, or null.
        /// </summary>
        public Property this[string key] {
            get
            {
                Property ret = null;
                for (int i = 0; i < _properties.Count; i++) {
                    if (_properties[i].PName.Equals(key)) {
                        ret = _properties[i];
                        break;
                    }
                }

                return ret;
            }
            set
            {
                int index;

                // After the loop, index equals Count when no name matched, which is what the check
                // below detects.
                for (index = 0; index < _properties.Count; index++) {
                    if (_properties[index].PName.Equals(key))
                        break;
                }
                if (index >= _properties.Count) {
                    throw new BTException((int)BTExceptionCode.PropertiesListNoIndexByPropertyName);
                }

                // Replaces the whole Property object at the first matching position.
                _properties[index] = value;
            }
        }

        public int Count {
            get { return _properties.Count; }
        }

        public bool ContainsProperty(string key) {
            for (int i = 0; i < _properties.Count; i++) {
                if (_properties[i].PName.Equals(key))
                    return true;
            }

            return false;
        }

        public PropertiesList() {
            _properties = new List<Property>();
        }

        public void AppendProperty(Property p) {
            IXNONIXHelper.logger.Log("[PropertiesList][AppendProperty] desc='{0}'", p.PName);
            _properties.Add(p);
        }

        /// <summary>
        /// Updates PValue1 in place on the first property whose name compares equal with ==; other
        /// fields stay as they are.
        /// </summary>
        public void SetValue(string pName, string pValue) {
            IXNONIXHelper.logger.Log("[PropertiesList][SetValue] pName='{0}', pValue1='{1}'", pName, pValue);
            foreach (Property p in _properties) {
                if (p.PName == pName) {
                    p.PValue1 = pValue;
                    return;
                }
            }
            // not found
            throw new BTException((int)BTExceptionCode.PropertiesListNoIndexByPropertyName, String.Empty);

        }

        public void SetValue(Property pToSet) {
            if (pToSet == null) {
                throw new BTException((int)BTExceptionCode.PropertiesListNullObject, String.Empty);
            }

            // Only the name and value are copied; pToSet itself is not stored in the list.
            SetValue(pToSet.PName, pToSet.PValue1);
        }
    }
}
