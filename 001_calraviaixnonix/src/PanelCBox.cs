namespace calravia.ixnonix
{
    class PanelCBox : PanelBox
    {

        public PanelCBox()
        {
        }
    }
}
