namespace calravia.ixnonix
{
	public class  PanelBox : PanelEx
	{
		public PanelBox()
		{
		}
	}
}
