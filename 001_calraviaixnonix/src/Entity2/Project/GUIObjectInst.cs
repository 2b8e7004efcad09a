using System;
using System.Collections.Generic;
using System.Text;
using calravia.ixnonix.Utility;
using calravia.ixnonix.DataStructure;
using System.Runtime.CompilerServices;
using calravia.ixnonix.PropertyGrids;

namespace calravia.ixnonix.Entity2.Project
{
    /// <summary>
    /// This class represents any object instance in a user's solution.
    /// </summary>
    public abstract class GUIObjectInst
    {
        /// <summary>
        /// Event that occurs when Project was modified
        /// </summary>
        public event ProjectModifiedEventHandler ProjectModified;

        /// <summary>
        /// id
        /// </summary>
        protected int id;

        /// <summary>
        /// cid
        /// </summary>
        protected int cid;

        /// <summary>
        /// sessionId(unique number within a project)
        /// </summary>
        protected int sessionId;

        /// <summary>
        /// IXNONIXObj
        /// </summary>
        protected GUIObject guiObj;

        /// <summary>
        /// Properties List
        /// </summary>
        protected PropertiesList properties;
        

        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>The id.</value>
        public int Id
        {
            get { return this.id; }
            set { this.id = value; }
        }
        
        /// <summary>
        /// Gets or sets the cid.
        /// </summary>
        /// <value>The cid.</value>
        public int Cid
        {
            get { return this.cid; }
            set { this.cid = value; }
        }
        
        /// <summary>
        /// Gets or sets the session id.
        /// </summary>
        /// <value>The session id.</value>
        public int SessionId
        {
            get { return this.sessionId; }
            set
            {
                // The id is marked busy before it is stored, so the ticket manager never hands it
                // out again for this project.
                TicketManager.SetBusyID(value);
                this.sessionId = value;
            }
        }

        /// <summary>
        /// Gets or sets the IXNONIXObj.
        /// </summary>
        /// <value>The IXNONIXObj.</value>
        public GUIObject GUIObj
        {
            get { return this.guiObj; }
            set { this.guiObj = value; }
        }
        
        /// <summary>
        /// Gets or sets the properties.
        /// </summary>
        /// <value>The properties.</value>
        public PropertiesList Properties
        {       
            get { return this.properties; }
            set { this.properties = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:GUIObjectInst"/> class.
        /// </summary>
        public GUIObjectInst()
        {
            this.properties = new PropertiesList();
        }

        /// <summary>
        /// removes all values from the uniquness
        /// </summary>
        public void ResetPropertiesConstraints()
        {
            // Only unique attributes have their values registered with the validator, so only
            // those need removing.
            for(int i=0; i<properties.Count; i++)
                if (properties[i].GUIAttribute.IsUnique)
                    UniqueConstraintValidator.Instance.RemoveIDFromConstraint(properties[i].GUIAttribute.UniqueConstraint, properties[i].SessionId);
        }

        /// <summary>
        /// Gets the name of the property value.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        public string GetPropertyValue(string name)
        {
            // Returns the first property with this name, or null when there is none.
            for(int i=0; i<this.properties.Count; i++)
            {
                if (this.properties[i].PName == name)
                {
                    return this.properties[i].PValue1;
                }
            }

            return null;
        }

        /// <summary>
        /// Sets the name of the property value.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public string SetPropertyValue(string name, string value)
        {
            // Every property with this name is set, not only the first. The return is always null.
            for (int i = 0; i < this.properties.Count; i++)
            {
                if (this.properties[i].PName == name)
                {
                    this.properties[i].PValue1 = value;
                }
            }

            return null;
        }

        /// <summary>
        /// Gets or sets the descr.
        /// </summary>
        /// <value>The descr.</value>
        public string Descr
        {
            get 
            {
                // Falls back to the object's description when no "descr" property exists; if
                // several exist, the last one wins.
                string description = "";
                // default description set to guiObj name
                description = this.GUIObj.Description;
                for (int i = 0; i < this.properties.Count; i++)
                {
                    if (this.properties[i].PName == "descr")
                    {
                        description = this.properties[i].PValue1;
                       

                    }
                }

                return description;
            }

            set
            {
                for (int i = 0; i < this.properties.Count; i++)
                {
                    if (this.properties[i].PName == "descr")
                    {
                        this.properties[i].PValue1 = value;                        
                    }
                }
            }
        }

        /// <summary>
        /// Creates the properties list.
        /// </summary>
        /// <param name="guiObj">The GUI obj.</param>
        protected void CreatePropertiesList(GUIObject guiObj)
        {
            int i = 0;

            IXNONIXHelper.logger.Log("[GUIObjectInst][CreatePropertiesList] start -----------");
            Property prop = null;
            foreach (Attributes.Attribute att in guiObj.Attributes)
            {
                i++;

                prop = new Property(att, this);

                // Each property's change event is forwarded through this instance, so listeners
                // subscribe here once instead of on every property.
                prop.ProjectModified += new ProjectModifiedEventHandler(prop_ProjectModified);
                
                this.properties.AppendProperty(prop);


                // LOG
                IXNONIXHelper.logger.Log("[GUIObjectInst][CreatePropertiesList] #{0}. obj id='{1}' - name='{2}';value='{3}' ",
                    i.ToString(), this.SessionId.ToString(), prop.PName, prop.PValue1);
            }
            IXNONIXHelper.logger.Log("[GUIObjectInst][CreatePropertiesList] end   -----------");

        }

        /// <summary>
        /// Handles the ProjectModified event of the properties control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="sourceType">Type of the source.</param>
        internal void prop_ProjectModified(object sender, ModificationSource sourceType, object args, bool mustCheckProjectValidity)
        {
            // With no subscribers the change is dropped and nothing is logged.
            if (ProjectModified != null)
            {
                IXNONIXHelper.logger.Log("[GUIObjectInst][prop_ProjectModified]");
                ProjectModified(this, sourceType, args, mustCheckProjectValidity);
            }
        }
        
        /// <summary>
        /// Properties the list to XML grid item.
        /// </summary>
        /// <param name="indent">The indent.</param>
        /// <returns></returns>
        internal string PropertiesListToXML(int indent)
        {
            string s = string.Empty;
            // The indent is a count of spaces; for example 4 gives four leading spaces.
            for (int i = 1; i <= indent; i++)
            {
                s += " ";
            }
            StringBuilder sb = new StringBuilder();
            
            for (int i = 0; i < this.Properties.Count; i++)
            {
                // writes the properties of the element; a text is escaped, the other values may be XML
                if (!this.Properties[i].PName.Trim().Equals(string.Empty))
                    sb.AppendLine(s + string.Format("<{0}>{1}</{0}>", this.Properties[i].PName, this.Properties[i].RequiresTextValidation() ? System.Security.SecurityElement.Escape(this.Properties[i].PValue1) : this.Properties[i].PValue1));
            }
            return sb.ToString();
        }
    }
}
