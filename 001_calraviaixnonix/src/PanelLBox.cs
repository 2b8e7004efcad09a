namespace calravia.ixnonix
{

    class PanelLBox : PanelBox
    {
        public PanelLBox()
        {
        }
    }
}
