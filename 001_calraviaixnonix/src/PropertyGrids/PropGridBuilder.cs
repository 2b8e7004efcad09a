/*
 * Fills a SmartPropertyGrid with one row per property of a GUIObjectInst, under a root category
 * named after the object's ToString text. Item and page grids each own one builder and call
 * CreateGrid from Initialize before SetData, so each object shown rebuilds the grid from scratch.
 * AppendProperties picks a row style from the runtime type of each property's GUIAttribute. Each
 * Append helper binds the row to the property's PValue1 member, assigns the next id, applies
 * read-only and visibility, and returns the row so it can be stored back on the property.
 */
using System;
using calravia.ixnonix.Entity2.Project;
using calravia.ixnonix.Entity2.Attributes;
using VisualHint.SmartPropertyGrid;
using System.Drawing;
using CalraVia.Core.Exceptions;
using Property = calravia.ixnonix.Entity2.Project.Property;

namespace calravia.ixnonix.PropertyGrids
{
    /// <summary>
    /// Descrive come viene costruita la PGB
    /// </summary>
    class PropGridBuilder
    {
        /// <summary>
        /// La griglia da riempire
        /// </summary>
        PropertyGrid propGrid;
        /// <summary>
        /// Enumerator sulla radice della hierarchica della prt grid
        /// </summary>
        PropertyEnumerator _root;
        /// <summary>
        /// Row id counter shared by CreateRoot and every Append helper. Each appended row takes the
        /// current value and then increments it, so ids are unique only within one CreateGrid pass.
        /// </summary>
        int id;

        /// <summary>
        /// Cstruttore per la classe PropGridBuilder
        /// </summary>
        /// <param name="propGrid"></param>
        public PropGridBuilder(PropertyGrid propGrid)
        {
            this.propGrid = propGrid;
            this.id = 0;
        }

        /// <summary>
        /// Crea la griglia con gli attributi relativi all'item selezionato
        /// </summary>
        /// <param name="guiObjInst"></param>
        public void CreateGrid(GUIObjectInst guiObjInst)
        {
            // Restarting at zero makes ids repeat between rebuilds. The root is always 0, and for
            // an object with three properties the rows get 1, 2 and 3 every time.
            id = 0;

            // Removes the rows left from the previous object, because the same grid instance is
            // reused for each object shown.
            propGrid.Clear();

            _root = CreateRoot(guiObjInst);
            // _root must be set before AppendProperties runs, because AppendTextProperty stores it
            // on the first text property.
            AppendProperties(_root, guiObjInst);
        }

        /// <summary>
        /// Crea la radice della categoria
        /// </summary>
        /// <param name="guiObj"></param>
        /// <returns></returns>
        private PropertyEnumerator CreateRoot(GUIObjectInst guiObj)
        {
            id = 0;
            //Creo enumeratore
           return propGrid.AppendRootCategory(id++, guiObj.ToString());
        }

        /// <summary>
        /// Append a  tutti gli attributi contenuti nell'item passato come parametro
        /// </summary>
        /// <param name="root"></param>
        /// <param name="guiObjInst"></param>
        private void AppendProperties(PropertyEnumerator root, GUIObjectInst guiObjInst)
        {
            string str;
                // Runs the GUI event handler for this object before any row is built.
                IXNONIXHelper.guiEventHandler.RunEvent(guiObjInst, out str);
            // Stays false until the first TextBoxAtt is handled, so only that property gets linked
            // to the root. For properties ordered combo, text, text, only the second one is
            // linked.
            bool first = false;
            PropertyEnumerator pe=null;
 
            //Scorro ciascun attributo
            for (int i = 0; i < guiObjInst.Properties.Count; i++)
            {
                // The type checks below run in order and the first match wins, which matters only
                // for attribute classes that inherit from one another.
                Property attInst=guiObjInst.Properties[i];
                //Check del tipo di attributo
                if (attInst.GUIAttribute is TextBoxAtt)
                {
                    pe = AppendTextProperty(root, attInst.GUIAttribute as TextBoxAtt, attInst,(!first));
                    first = true;
                }
                else if (attInst.GUIAttribute is TextualComboAtt)
                {
                    pe = AppendComboProperty(root, attInst.GUIAttribute as TextualComboAtt, attInst);
                }
                else if (attInst.GUIAttribute is CondTimeAtt)
                {
                    pe = AppendCustomProperty(root, attInst.GUIAttribute as CondTimeAtt, attInst);

                }
                else if (attInst.GUIAttribute is CondDeviceAtt)
                {
                    pe = AppendCustomProperty(root, attInst.GUIAttribute as CondDeviceAtt, attInst); 
                }
                else if (attInst.GUIAttribute is ActionOpenAtt)
                {
                    pe = AppendCustomProperty(root, attInst.GUIAttribute as ActionOpenAtt, attInst);

                }
                else if (attInst.GUIAttribute is AutomationAddressAtt)
                {
                    pe = AppendCustomProperty(root, attInst.GUIAttribute as AutomationAddressAtt, attInst);
                }
                else if(attInst.GUIAttribute is ListOfDiffAddressAtt)
                {
                    pe = AppendCustomProperty(root, attInst.GUIAttribute as ListOfDiffAddressAtt, attInst);
                }
                else if (attInst.GUIAttribute is SchedScenAtt)
                {
                    pe = AppendCustomProperty(root, attInst.GUIAttribute as SchedScenAtt, attInst);
                }
                else if (attInst.GUIAttribute is ListOfMultimediaSourcesAtt)
                {
                    pe = AppendCustomProperty(root, attInst.GUIAttribute as ListOfMultimediaSourcesAtt, attInst);
                }
                else if (attInst.GUIAttribute is VCTAddressAtt)
                {
                    pe = AppendCustomProperty(root, attInst.GUIAttribute as VCTAddressAtt, attInst);
                }
                else if (attInst.GUIAttribute is LanguageBoxAtt)
                {
                    pe = AppendLanguageBoxAtt(root, attInst.GUIAttribute as LanguageBoxAtt, attInst);
                }
                else if (attInst.GUIAttribute is RunEventAtt)
                {
                    pe = AppendCustomProperty(root, attInst.GUIAttribute as RunEventAtt, attInst);
                }

                else
                {
                    // An attribute type not listed here aborts the build with BTException 9014.
                    // Rows appended before it stay in the grid, and earlier properties keep their
                    // links.
                    throw new BTException(9014, new string[] { string.Format("Attribute not supported: {0}",attInst.GUIAttribute.ToString()) });
                }
                

                // Stores the created row on the property so other code can reach its grid row.
                // Every branch that does not throw reassigns pe, so a row from an earlier property
                // is never carried over.
                attInst.LinkedSPGPrp = pe;
                }
            
        }

        private PropertyEnumerator AppendLanguageBoxAtt(PropertyEnumerator fatherEnum, LanguageBoxAtt att, Property attInst)
        {
            PropertyEnumerator pe = propGrid.AppendProperty(fatherEnum, id++, att.LblTxt, attInst, "PValue1", att.PropertyDescription);
            // Attaches an IXNONIXValidator built from the grid, the attribute, the property and
            // the row. Unlike text rows, no feel is set here.
            pe.Property.Value.Validator = new IXNONIXValidator(propGrid, att, attInst, pe.Property);

            pe.Property.Value.ReadOnly = att.ReadOnly;
            SetPropertyVisibility(attInst, pe);

            return pe;
        }

        private PropertyEnumerator AppendTextProperty(PropertyEnumerator fatherEnum, TextBoxAtt att, Property attInst,bool linkPropertyToRootElement)
        {
            if (linkPropertyToRootElement)
            {
                // Gives the first text property a handle on the root category row.
                attInst.LinkedSPGRootPrp = _root;
            }

           
            PropertyEnumerator pe=propGrid.AppendProperty(fatherEnum, id++, att.LblTxt, attInst, "PValue1", att.PropertyDescription);
            pe.Property.Value.Validator = new IXNONIXValidator(propGrid, att, attInst, pe.Property);

            pe.Property.Value.ReadOnly = att.ReadOnly;
            // Text rows use the registered edit feel, combo rows use list, and custom rows use
            // button.
            pe.Property.Feel = propGrid.GetRegisteredFeel("edit");
            SetPropertyVisibility(attInst, pe);
            return pe;

        }


        private PropertyEnumerator AppendComboProperty(PropertyEnumerator fatherEnum, TextualComboAtt att, Property attInst) 
        {
            PropertyEnumerator pe;
            
            pe = propGrid.AppendProperty(fatherEnum, (id++), att.LblTxt, attInst, "PValue1", att.PropertyDescription);
            pe.Property.Feel = propGrid.GetRegisteredFeel("list");
            pe.Property.Value.ReadOnly = att.ReadOnly;
            SetPropertyVisibility(attInst, pe);
            return pe;
            



        }
        

        /// <summary>
        /// Append Attributo custom (Bottono)
        /// </summary>
        /// <param name="fatherEnum"></param>
        /// <param name="att"></param>
        /// <param name="attInst"></param>
        private PropertyEnumerator AppendCustomProperty(PropertyEnumerator fatherEnum, Entity2.Attributes.Attribute att, Property attInst)
        {
            
            PropertyEnumerator pe=propGrid.AppendProperty(fatherEnum, id++, att.LblTxt, attInst, "PValue1", att.PropertyDescription);
            pe.Property.Feel = propGrid.GetRegisteredFeel("button");
            // Keeps the text black when the row is read-only, instead of the grid's read-only
            // color.
            pe.Property.Value.ReadOnlyForeColor = Color.Black;
            pe.Property.Value.ReadOnly = att.ReadOnly;
            SetPropertyVisibility(attInst, pe);
            return pe;
        }
        
        /// <summary>
        /// Mostra non mostra prop per gli attributi hidden
        /// </summary>
        /// <param name="prp"></param>
        /// <param name="propEnum"></param>
        private void SetPropertyVisibility(Property prp, PropertyEnumerator propEnum)
        {
            // Hidden attributes still get a row and consume an id; they are only hidden in the
            // grid. Because of this, the ids of later rows do not depend on visibility.
            propGrid.ShowProperty(propEnum, prp.GUIAttribute.Visible);           
        }

    }
}
