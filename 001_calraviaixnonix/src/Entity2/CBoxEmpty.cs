namespace calravia.ixnonix.Entity2
{
    /// <summary>
    /// Empty cell; only the background colour is set.
    /// </summary>
    class CBoxEmpty : CBox
    {
        public CBoxEmpty(string bkgColor)
        {
            this.backColor = bkgColor;
        }
    }
}
