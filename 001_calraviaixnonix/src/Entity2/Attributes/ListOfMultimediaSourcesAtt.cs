namespace calravia.ixnonix.Entity2.Attributes
{
    /// <summary>
    /// attributo che rappresenta una lista di sorgenti multimediali
    /// !!!le sorgenti multimediali sono rappresentate come interi!!!
    /// </summary>
    internal class ListOfMultimediaSourcesAtt : WizardAAtt
    {
        /// <summary>
        /// Only passes the tag and id to WizardAAtt; the type alone sets this setting apart.
        /// </summary>
        public ListOfMultimediaSourcesAtt(string confTag, int guiObjCid)
            : base(confTag, guiObjCid)
        {

        }
    }
}
