using System;

namespace calravia.ixnonix.Entity2.Attributes
{
    /// <summary>
    /// classe base per gli attribute dedicati l'utilizzo del wizard avanzato.
    /// tale classe tipizza le variabili di questo tipo.
    /// </summary>
    internal abstract class WizardAAtt : Attribute
    {
        /// <summary>
        /// ListOfMultimediaSourcesAtt, SchedScenAtt and VCTAddressAtt all call the two-argument
        /// constructor instead of this one.
        /// </summary>
        public WizardAAtt() { }
        public WizardAAtt(string confTag, int guiObjCid)
            : base(confTag, guiObjCid)
        { 
            
        }
    }
}
