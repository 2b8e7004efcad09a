namespace calravia.ixnonix.Entity2
{
    /// <summary>
    /// Empty cell; imgName holds the background colour.
    /// </summary>
    class CBoxEmpty : CBox
    {
        public CBoxEmpty(string bkgColor)
        {
            this.imgName = bkgColor;
        }
    }
}
