using System;
using System.Collections;

namespace calravia.ixnonix.PropertyGrids
{
    /// <summary>
    /// sono sariabili statice
    /// </summary>
    class UniqueConstraintValidator
    {
        private static UniqueConstraintValidator instance = null;
        private static readonly object objLock = new object();

        //id unique property - id unique property istance, and value
        private Hashtable uniquePropertiesValues = null;


        public static UniqueConstraintValidator Instance
        {
            get
            {
                lock (objLock)
                {
                    if (instance == null)
                        instance = new UniqueConstraintValidator();

                    return instance;
                }
            }
        }

        private UniqueConstraintValidator()
        {
            uniquePropertiesValues = new Hashtable();
        }

        public static void Clear()
        {
            if (instance != null)
            {
                instance.RemoveAll();
                instance = null;
            }
        }

        /// <summary>
        ///  
        /// </summary>
        /// <param name="uniquePropertyID">tipologia di proprietà unica ex. "objID ( attributo univoco del guioggetto)"</param>
        /// <param name="uniquePropInstID">id istanza proprietà in prasenza di dubbio null</param>
        /// <param name="value"> valore della proprietà univoca </param>
        /// <returns></returns>
        public bool CheckUnique(string uniquePropertyID, string uniquePropInstID, string value)
        {
            //conainer per le coppie di ogni propertià unica (value, propunique-instID)            
            if (!uniquePropertiesValues.Contains(uniquePropertyID))
                uniquePropertiesValues.Add(uniquePropertyID, new Hashtable());

            //coppie di ogni propertià unica (value, propunique-instID)              
            Hashtable propertyIDUnique = (Hashtable)uniquePropertiesValues[uniquePropertyID];

            //verifica del valore esistente
            if (propertyIDUnique.Contains(value))
            {
                //attenzione potrebbero esserci delle incongruenze
                string secondPropID = (string)(propertyIDUnique[value]);

                if (secondPropID.Equals(uniquePropInstID))
                    return true;
                else
                    return false;
            }
            else
            {
                //serve per ovviare ai problemi di settaggio del campo uqnique riferimento di ogetti GUI. 
                IEnumerator e = propertyIDUnique.Keys.GetEnumerator();
                string keyToRemove = null;
                while (e.MoveNext())
                {
                  string s = e.Current.ToString();
                  if (((string)propertyIDUnique[s]).Equals(uniquePropInstID))
                  {
                    keyToRemove = s;
                    break;
                  }
                }

                //propID non nullo in questo caso corrisponde ad una proprietà precedetemente settata per
                //uniquePropertiesValues. questo return prevede che verrà ridefinita la coppia nella line successiva
                if (keyToRemove != null)
                   propertyIDUnique.Remove(keyToRemove);

                //non esiste aggiunta
                propertyIDUnique.Add(value, uniquePropInstID);
                IXNONIXHelper.logger.Log("[CheckUnique] added prop id={0} (value={1}) for constraint '{2}'",
                    uniquePropInstID, value, uniquePropertyID);
            }

            return true;
        }

        public void RemoveAll()
        {
            uniquePropertiesValues = new Hashtable();
        }

        public void RemoveAll(string id)
        {
        }

        public void Initialize(Entity2.Project.Project prj)
        {
            foreach (Entity2.Project.PageInst page in prj.Pages)
            {
                System.Collections.Generic.List<Entity2.Project.ItemInst> items = page.GetItemsList();

                foreach (Entity2.Project.ItemInst item in items)
                {
                    for (int i = 0; i < item.Properties.Count; i++)
                    {
                        Entity2.Project.Property prop = (Entity2.Project.Property)item.Properties[i];

                        if (prop.GUIAttribute.IsUnique)
                        {
                            CheckUnique(
                                prop.GUIAttribute.UniqueConstraint,
                                prop.SessionId.ToString(),
                                prop.PValue1.ToString());
                        }
                    }
                }
            }
        }

        internal void RemoveIDFromConstraint(string uniquePropertyID, int propertySessionID)
        {
            if (!uniquePropertiesValues.Contains(uniquePropertyID))
                return;

            Hashtable propertyIDUnique = (Hashtable)uniquePropertiesValues[uniquePropertyID];
            if (propertyIDUnique.ContainsValue((object)propertySessionID))
                return;

            IEnumerator e = propertyIDUnique.Keys.GetEnumerator();
            string keyToRemove = null;
            while (e.MoveNext())
            {
                string s = e.Current.ToString();
                if (((string)propertyIDUnique[s]).Equals(propertySessionID.ToString()))
                {
                    keyToRemove = s;
                    break;
                }
            }

            if (keyToRemove != null)
            {
                propertyIDUnique.Remove(keyToRemove);
                IXNONIXHelper.logger.Log("[RemoveIDFromConstraint] removed prop id={0} from constraint '{1}'",
                    propertySessionID, uniquePropertyID);
            }

        }
    }
}
